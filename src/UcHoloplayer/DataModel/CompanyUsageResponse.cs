/*
 * Data shapes for a usage reply. A wrapper holds message, status, code and error strings around
 * nested counts for users, projects and project area. Each count has a total and a used amount,
 * and area also has assigned and assignable.
 */
using System;

namespace UcHoloplayer.DataModel
{
  /// <summary>
  /// {"message":"OK","status":"OK","data":{"UserCount":{"total":1,"used":1},"projectCount":{"total":-1,"used":0},
  /// "projectArea":{"total":-1,"assigned":0,"assignable":0,"used":0}}}
  /// </summary>
  [Serializable]
  public class CompanyUsageResponse
  {
    public string message;
    public string status { get; set; }
    public CompanyUsageData data { get; set; }
    public string code { get; set; }
    
    public string error;
    public string error_v2;
  }

  public class CompanyUsageData
  {
    public CompanyUsageProjectArea projectArea { get; set; }
    public CompanyUsageProjectCount projectCount { get; set; }
    public CompanyUsageUserCount UserCount { get; set; }
  }

  public class CompanyUsageProjectArea
  {
    /// <summary>
    /// The counts are long, so the negative totals seen in the sample above parse without error.
    /// </summary>
    public long total { get; set; }
    public long assigned { get; set; }
    public long assignable { get; set; }
    public long used { get; set; }
  }

  public class CompanyUsageProjectCount
  {
    public long total { get; set; }
    public long used { get; set; }
  }

  public class CompanyUsageUserCount
  {
    public long total { get; set; }
    public long used { get; set; }
  }
}
