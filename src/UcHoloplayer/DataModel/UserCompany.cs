/*
 * Describes a company the user belongs to, with an id, a name, a logo URL and a role string named
 * by the constants below.
 */
namespace UcHoloplayer.DataModel
{
  public class UserCompany
  {
    public const string COMPANY_EXECUTIVE = "COMPANY_EXECUTIVE";
    public const string COMPANY_MANAGER = "COMPANY_MANAGER";
    public const string COMPANY_VIEWER = "COMPANY_VIEWER";
    public const string PROJECT_MANAGER = "PROJECT_MANAGER";

    public string id { get; set; }
    public string name { get; set; }
    public string role { get; set; }
    public string logoUrl;
    // comapany role. Viewer, manager, executive
  }
}
