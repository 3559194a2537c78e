/*
 * Represents one project as a list entry: server fields, local sync state and in-memory objects,
 * plus the text and icon shown for its HoloStatus. getIconPath, getSubtext and getTitle derive the
 * entry's icon, subtitle and title from status and name through the two static status mappers. The
 * projectFileName getter repairs its stored value when the project folder holds both
 * projectDescr.json and slides.json. hasValidId treats null, empty, "-1" and "0" as having no
 * server id, and that check gates the repair. featureRoles and creatorRoles are what
 * HoloUserExtensions tests for collaboration projects.
 */
using System.Collections.Generic;
using System;
using Newtonsoft.Json;
using RenraVo.SimpleUi.Util;
using System.Linq;
using LiteDB;

using RenraVo.SimpleUi.UI.ListUi;
using UcHoloplayer.DataModel;

namespace CaldaDor.DataModel
{
	[Serializable]
	public class Project : CrudListItem
	{

        /// <summary>
        /// Marked obsolete with error set to true, so any reference to this constant fails to
        /// compile; use EVENT_UPDATE_STATUS instead.
        /// </summary>
        [Obsolete("use EVENT_UPDATE_STATUS instead", true)]
        public const string EVENT_JSON_UPDATED = "Update Project";
        public const string EVENT_UPDATE_STATUS = "Update project status";
        internal const string EVENT_PROJECT_SYNCED = "Project synced";
		public const string EVENT_PROCESSING_SLICES = "Processing slices";

        public const string ACCESS_LEVEL_PUBLIC = "public";
        public const string ACCESS_LEVEL_UNLISTED = "unlisted";
        public const string ACCESS_LEVEL_PRIVATE = "private";

        public const string PERMISSION_READ = "read";
        public const string PERMISSION_WRITE = "write";
        public const string PERMISSION_OWNER = "*";
        public const string PERMISSION_ADMIN = "admin";

        public const string TYPE_COLLAB = "COLLAB";
        public const string TYPE_DEFAULT = "DEFAULT";

        public const string STATE_UNARCHIVED = "UNARCHIVED";
        public const string STATE_ARCHIVED = "ARCHIVED";
        public const string STATE_ARCHIVED_READY_TO_DOWNLOAD = "ARCHIVED_READY_TO_DOWNLOAD";
        public const string STATE_ARCHIVED_DOWNLOADED = "ARCHIVED_DOWNLOADED";

        /// <summary>
        /// DEFAULT_FILE_NAME is one of the two files the projectFileName getter looks for in the
        /// project folder; the other is slides.json.
        /// </summary>
        public const string DEFAULT_FILE_NAME = "projectDescr.json";
        public const string USER_LIST_FILE_NAME = "userList.json";
        public const string MARKUP_DATA_DICT_FILE_NAME = "markupDataDictionary.json";
        public const string BASE_VERSION_FILE_NAME = "project_baseVersion.json";

        public string id;

		public long modifiedAt;
		public long lastDownloadedAt = 0;
		public long awards = 0;
		[Obsolete("Use views variable instead")]
		public long view;
		public long createdAt;
		public string description;
		public string thumbnailUrl;
		public string name;
		//this is true as long as there is no valid id on the server
		public bool isNew;
		public bool isDeleted = false;
		public string clientName;
		public string rootFolderId;
		public string parentId;
		public string companyId;
		public string uuid;
		public bool standalone;
		public double totalSize;
		public string fileUrl;
		public string creatorId;
		public string originalCreatorId;
		public string accessLevel;
        [Obsolete("use getter instead")]
		public bool paid;
		[Obsolete ("use project.totalSize instead")]
        public long projectZipSize = 0;
		public List<string> tags;
		public long views;
		public CurrentUserRights currentUserRights;
		/// <summary>
		/// For a collab project, HoloUserExtensions.isInAllowedList merges featureRoles and
		/// creatorRoles and tests them in place of the user's own roles; either list may be null.
		/// </summary>
		public List<string> featureRoles;
		public List<string> creatorRoles;
		public string projectType;
		public long lastModifiedInDB = 0;
		public List<string> categories;

		public ProjectFeatures features;
		[Obsolete]
		public Dictionary<string, object> authorities;
		[Obsolete]
		public Dictionary<string, object> fileUrlVersions;
		[Obsolete]
		public long sqrftUse;

		/// <summary>
		/// sqftUsed reads and writes the obsolete sqrftUse field, so both names share one stored
		/// value.
		/// </summary>
		public long sqftUsed { set => sqrftUse = value; get => sqrftUse; }

        public string address;
        public string archivingState;
        public bool deleted;
        /// <summary>
        /// Backing field of projectFileName; the getter may reset it to null.
        /// </summary>
        private string _slideContainerFileName;

        public List<BaseHistory> projectHistoryEntries;

        public List<Quotas> quotas;
        /// <summary>
        /// The [NonSerialized] fields below are skipped by serializers that honor that attribute,
        /// so such serializers do not write their values with the rest of the project.
        /// </summary>
        [NonSerialized]
        public List<VideoToUpload> _videoToUploadList;
        public Action onItemInListReached;

        public HoloStatus status;
        [NonSerialized]
        public SlideContainer _jwSlideContainer;
        [NonSerialized]
        public FileX _projectPathV2;
		[NonSerialized]
		public object slideNodesLoaderProvider;

		/**
		 * this value is updated when loading the project
		 * the Project_v2 json is a better alternative
		 */
		public string projectFileName
        {
            set
            {
                _slideContainerFileName = value;
            }
            // This applies only when a name is stored and the id is valid. If both
            // projectDescr.json and slides.json exist in the project folder, the stored name is
            // logged and cleared, null is returned, and the clearing holds for later reads. With
            // id "0" or no stored name, the value comes back unchanged.
            get
            {
                //fix for IF-459 cloud/mobile
                //watch out: on desktop, hasValidId == false.
                if (_slideContainerFileName != null && hasValidId())
                {
                    var descrFile = this.getProjectFolder().getChild(Project.DEFAULT_FILE_NAME);
                    var legacyDescrFile = this.getProjectFolder().getChild("slides.json");
                    if (descrFile.exists && legacyDescrFile.exists) {
                        Log.e("Setting projectFileName from "+_slideContainerFileName+" to null, autofixing this..");
                        _slideContainerFileName = null;
                    }
                }

                return _slideContainerFileName;
            }
        }


        public override string ToString () {
			return id + " (" + name + ")";
		}

        /// <summary>
        /// Example: "42" is valid, while null, "", "-1" and "0" return false; any other non-empty
        /// string, even a non-numeric one, passes.
        /// </summary>
        public bool hasValidId()
        {

            if (id.isNullOrEmpty())
                return false;
            if (id == "-1")
                return false;
            if (id == "0")
                return false;

            return true;
        }


        public string getIconPath()
        {
            return getStatusImageString(this.status);
        }

        public string getSubtext()
        {
            return getStatusText(this, this.status);
        }

        public string getTitle()
        {
            return this.name;
        }

        /// <summary>
        /// Takes the project explicitly because only the Synced text needs it, filling {0} with
        /// getModifiedAtDate(). Every other case returns a fixed string passed through Tex.t, and
        /// statuses without a case fall to "Please click Refresh".
        /// </summary>
        private static String getStatusText(Project self, HoloStatus status)
        {
            switch (status)
            {
                case HoloStatus.TOUR_STATUS_INIT:
                    return Tex.t("Local changes, sync to cloud");
                case HoloStatus.TOUR_STATUS_COPYING:
                    return Tex.t("Copying photos to device..");
                case HoloStatus.PENDING_UPLOAD:
                    return Tex.t("Pending upload...");
                case HoloStatus.TOUR_STATUS_UPLOADING:
                    return Tex.t("Uploading...");
                case HoloStatus.TOUR_STATUS_FINISHED:
                    return Tex.t("Synced");
                case HoloStatus.Synced:
                    return Tex.t("Synced {0}", self.getModifiedAtDate());
				case HoloStatus.HasOnlineChanges:
                    return Tex.t("This project has online changes. Tap to download.");
				case HoloStatus.Downloading:
                    return Tex.t("Downloading...");
                case HoloStatus.UPLOAD_FAILURE:
                    return Tex.t("Upload failed");
				case HoloStatus.IsNotFullyDownloaded:
                    return Tex.t("Download failed");
				case HoloStatus.PendingDownload:
                    return Tex.t("Pending download...");
                case HoloStatus.Merging:
                    return Tex.t("Merging local & online version. Please wait...");
                case HoloStatus.PendingMerge:
                    return Tex.t("Pending merge. Click here to merge");
                default:
                    return Tex.t("Please click Refresh");

            }
        }

        /// <summary>
        /// Several statuses share an icon: TOUR_STATUS_INIT and PENDING_UPLOAD both use
        /// ic_progress1, and statuses with no case, such as Downloading or UPLOAD_FAILURE, also
        /// fall back to ic_progress1. Only Synced uses the white icon set.
        /// </summary>
        public static string getStatusImageString(HoloStatus status)
        {
            switch (status)
            {
                case HoloStatus.TOUR_STATUS_INIT:
                    return "CaldaDor/Icons/yellow/ic_progress1";
                case HoloStatus.TOUR_STATUS_COPYING:
                    return "CaldaDor/Icons/yellow/ic_progress2";
                case HoloStatus.PENDING_UPLOAD:
                    return "CaldaDor/Icons/yellow/ic_progress1";
                case HoloStatus.HasOnlineChanges:
                    return "CaldaDor/Icons/yellow/ic_cloud_download";
                case HoloStatus.TOUR_STATUS_UPLOADING:
                    return "CaldaDor/Icons/yellow/ic_progress3";
                case HoloStatus.TOUR_STATUS_FINISHED:
                    return "CaldaDor/Icons/yellow/ic_progress4";
                case HoloStatus.Synced:
                    return "CaldaDor/Icons/white/ic_hotspot_check";
                default:
                    return "CaldaDor/Icons/yellow/ic_progress1";
            }


        }

    }
}
