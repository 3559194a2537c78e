/*
 * Declares field-only data classes for project payloads exchanged with the server, with no
 * behaviour of their own. Most response classes pair a status with optional message, code and
 * error fields and carry the actual payload in a data field. The payload types cover project list
 * pages, single projects and their admin view, the project's company context, user permissions,
 * upload and update requests, and per-project feature flags.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using ZentaFen;
using UcHoloplayer.DataModel;
using Object = UnityEngine.Object;
using CaldaDor.DataModel;

namespace UcHoloplayer.DataModel
{
	#region Holo Objects
	/// <summary>
	/// Server response payloads, deserialized by field name, so renaming a field breaks the
	/// mapping.
	/// </summary>
	[Serializable]
	public class HoloProjectListResponse
	{
	    public string status;
	    public HoloProjectList data;
	}

	/// <summary>
	/// Nested inside HoloProjectListResponse.data, so the project list sits at data.data in the
	/// payload, with its own next and status beside it.
	/// </summary>
	[Serializable]
	public class HoloProjectList
	{
	    public List<Project> data;
	    public string next;
	    public string status;
	}

	/// <summary>
	/// Unlike HoloProjectListResponse, this keeps the project list and next directly on the
	/// response, with no inner wrapper object.
	/// </summary>
	[Serializable]
	public class HoloArchivedProjectResponse
	{
		public List<Project> data;
		public string next;
		public string status;
		public string message;
		public string devMessage;
		public string error;
		public string error_v2;
		public string code;
	}

	[Serializable]
	public class HoloProjectResponse
	{
		public string status;
		public string message;
		public string code;
		public string error;
		public string error_v2;
	    public Project data;
	}

	/// <summary>
	/// Shares the status and error fields of HoloProjectResponse and differs only in carrying a
	/// ProjectAdmin as data.
	/// </summary>
	[Serializable]
	public class HoloProjectAdminResponse
	{
		public string status;
		public string message;
		public string code;
		public string error;
		public string error_v2;
		public ProjectAdmin data;
	}

	[Serializable]
	public class ProjectAdmin
	{
		public string areaUnit;
		public string clientName;
		public long modifiedAt;
		public string projectType;
		public string creatorId;
		public string description;
		public List<BaseHistory> projectHistoryEntries;
		/// <summary>
		/// Untyped maps, so any keys and values the server sends deserialize without a schema.
		/// </summary>
		public Dictionary<object, object> features;
		public Dictionary<object, object> fileUrlVersions;
		public string path;
		public long createdAt;
		public long lastCapturedAt;
		public string fileUrl;
		public string id;
		public long views;
		public int folderDepth;
		public string address;
		public string accessLevel;
		public long sqrftUse;
		public bool standalone;
		public long lastModifiedInDB;
		public string rootFolderId;
		public string archivingState;
		public string parentId;
		public List<string> tags;
		public long totalSize;
		public bool deleted;
		public int awards;
		public string name;
		public string originalCreatorId;
	}

	[Serializable]
	public class ProjectContextResponse
	{
		public string status;
		public string message;
		public string devMessage;
		public string error;
		public string error_v2;
		public string code;
		public ProjectContext data;
	}
	
	[Serializable]
	public class ProjectContext
	{
		public string projectId;
		public ProjectCompany company;
	}

	[Serializable]
	public class ProjectCompany
	{
		public string id;
		public string name;
		public string role;
	}

	[Serializable]
	public class CurrentUserRights
	{
	    public List<string> permissions;
	    public string userId;
	}

	/// <summary>
	/// Inherits every Project field, so a serialized upload carries the whole project plus the
	/// saved asset list.
	/// </summary>
	[Serializable]
	public class ProjectUpload : Project
	{
		public List<HoloUpload.ServerAsset> savedAssets;
	}

	[Serializable]
	public class ProjectUpdateAdminRouteRequest
	{
		public string url;
		public string projectId;
		public long baseVersionTimestamp;
	} 

	[Serializable]
	public class LastEditor
	{
		public string userId;
		public string name;
		public string mailAddress;
	}

	/// <summary>
	/// Each flag is an object rather than a bool, so a key missing from the payload leaves its
	/// field null, not disabled; callers must check for null before reading enabled.
	/// </summary>
	[Serializable]
	public class ProjectFeatures
	{
		public ProjectFeature ft_material_ai;
		public ProjectFeature ft_image_2d;
		public ProjectFeature p6;
		public ProjectFeature ft_spotwalk;
		public ProjectFeature continuous_capture;
		public ProjectFeature jwa_capture_gps;
        /// <summary>
        /// The server key contains a hyphen and cannot be a C# name, so it is mapped explicitly.
        /// </summary>
        [JsonProperty("global-videomode")]
		public ProjectFeature ft_videomode;
	}

	[Serializable]
	public class ProjectFeature
	{
		/// <summary>
		/// Defaults to false when the payload has the flag object but no enabled key.
		/// </summary>
		public bool enabled;
	}

	[Serializable]
	public class ProjectOwner
	{
		public string email;
		public string name;
		public string profileImageUrl;
	}
	#endregion Holo Objects
}
