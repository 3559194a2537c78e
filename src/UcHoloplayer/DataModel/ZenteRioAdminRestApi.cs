/*
 * Reads project details, including version history entries, from an admin endpoint and maps them
 * onto a Project. There are two request paths. The callback form logs errors and passes two admin
 * page URLs to ShareHelper.openUrl. The async form turns the callback-style request into a Task
 * through a TaskCompletionSource. The remaining classes are the shapes the response JSON is read
 * into.
 */
using Newtonsoft.Json;
using RenraVo.SimpleUi.Util;
using UnityEngine.Networking;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using CaldaDor.DataModel;

namespace UcHoloplayer.DataModel
{
  public static class ZenteRioAdminRestApi
  {
    [System.Obsolete("Use GetProjectIncludingVersionHistoryAsync")]
    public static UnityWebResponse getProjectIncludingVersionHistory(string projectId, System.Action<AdminGetProjectDetailsResponse> onResponse) {
      var response = UnityWebRequest.Get(Constants.secureAppURL + "/v1/admin/getProjectDetails?projectId=" + projectId)
                          .SendV2(61000)
                          .onSuccess<AdminGetProjectDetailsResponse>(onResponse);
      response.onError = (e) => {
        Log.e(e);
        ShareHelper.openUrl(Constants.secureAppURL + "/user-module/");
        ShareHelper.openUrl(Constants.secureAppURL + "/admin/index.jsp");
      };
      return response;
    }
    
    public async static Task<AdminGetProjectDetailsResponse> GetProjectIncludingVersionHistoryAsync(string projectId)
    {
      var taskSource = new TaskCompletionSource<AdminGetProjectDetailsResponse>();
      
      // Builds the same path and query as the callback form, but on secureURL instead of
      // secureAppURL.
      UnityWebRequest.Get(Constants.secureURL + "/v1/admin/getProjectDetails?projectId=" + projectId)
      .SendV2(61000)
      .onSuccess<AdminGetProjectDetailsResponse>((AdminGetProjectDetailsResponse response) => { taskSource.SetResult(response); }).onError = (e) => {
        taskSource.SetException(e);
        Log.e(e);
      };
      return await taskSource.Task;
    }

    /// <summary>
    /// Copies only eight fields. The version history, name, tags and other details are dropped, and
    /// every other Project member keeps its default.
    /// </summary>
    public static Project ConvertAdminProjectDetailToProject(AdminProjectDetails adminData)
    {
      return new Project() {
        id = adminData.id,
        fileUrl = adminData.fileUrl,
        modifiedAt = adminData.modifiedAt,
        createdAt = adminData.createdAt,
        description = adminData.description,
        creatorId = adminData.creatorId,
        accessLevel = adminData.accessLevel,
        projectType = adminData.projectType,
      };
    }
  }

  public class AdminGetProjectDetailsResponse
  {
    public AdminProjectDetails data { get; set; }
    public string status { get; set; }
  }

  public class AdminProjectDetails
  {
    public FileUrlVersions fileUrlVersions { get; set; }
    public long modifiedAt { get; set; }
    public string projectType { get; set; }
    public string creatorId { get; set; }
    public string description { get; set; }
    public Constraints constraints { get; set; }
    public List<ProjectHistoryEntry> projectHistoryEntries { get; set; }
    public long createdAt { get; set; }
    public string fileUrl { get; set; }
    public List<object> categories { get; set; }
    public string id { get; set; }
    public int views { get; set; }
    public string thumbnailUrl { get; set; }
    public int folderDepth { get; set; }
    public string address { get; set; }
    public string accessLevel { get; set; }
    public int sqrftUse { get; set; }
    public long lastModifiedInDB { get; set; }
    public string rootFolderId { get; set; }
    public string archivingState { get; set; }
    public List<string> tags { get; set; }
    public int totalSize { get; set; }
    public bool deleted { get; set; }
    public int awards { get; set; }
    public bool paid { get; set; }
    public string name { get; set; }
    public string originalCreatorId { get; set; }
  }

  /// <summary>
  /// These empty classes let the fileUrlVersions and constraints fields bind without mapping any of
  /// their content.
  /// </summary>
  public class FileUrlVersions
  {
  }

  public class Constraints
  {
  }

  public class ProjectHistoryEntry
  {
    public string slideJsonUrl { get; set; }
    public string appVersion { get; set; }
    public string userAgent { get; set; }
    public string id { get; set; }
    /// <summary>
    /// projectId and baseVersionTimestamp are typed object, so they accept whatever JSON type the
    /// reply holds.
    /// </summary>
    public object projectId { get; set; }
    public string userId { get; set; }
    public string historyEntryType { get; set; }
    public object baseVersionTimestamp { get; set; }
    public long timestamp { get; set; }
  }
}
