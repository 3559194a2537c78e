/*
 * Reply wrapper holding a status, a code and the user's companies.
 */
using System;

namespace UcHoloplayer.DataModel
{
  [Serializable]
  public class UserCompanyResponse
  {
    public string status { get; set; }
    public UserCompany[] data { get; set; }
    public string code { get; set; }

  }
}
