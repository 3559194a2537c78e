/*
 * Defines the serializable shapes for a project's scene graph and for the server's replies. The
 * scene-graph shapes are Node trees with transforms, click commands, markup, animation keyframes
 * and Float4 vectors. The reply shapes cover upload URLs, status and error responses, version
 * history, permissions and context quotas. The JsonProperty Order values fix the order in which
 * Json.NET writes properties, independent of declaration order. At runtime a Node can hold a Unity
 * GameObject, and its visibility methods keep that object's active state in step with the stored
 * flag. Equality on these types compares chosen fields, so two objects can count as equal while
 * other fields differ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using CaldaDor.DataModel;

/// <summary>
/// Each node may hold child nodes in nodes, so a project forms a tree whose group nodes are
/// recognised either by type or by having children.
/// </summary>
[Serializable]
public class Node : IEquatable<Node> {
	public const string TYPE_2D_MODEL = "2dModel";
	public const string TYPE_3D_MODEL = "3dModel";
	public const string TYPE_MODEL_GROUP = "ModelGroup";
	public const string TYPE_DEFAULT_TOOL = "ToolDefault"; //we call it "tool", but it's a node as well...

	// currently, this seems to be the only node type, that is not backed by a model
	public const string SOURCE_DROPPED_2D_TOOL = "dropped_2d_tool";

	public const string nodeGotoSceneDisplayName = "Go to Scene";
	public const string nodeShowImageDisplayName = "Show Image";

	[JsonProperty( Order = 1 )]
	public FileX localSrc;

	[JsonProperty( Order = 2 )]
	public List<Node> nodes;

	/// <summary>
	/// Only filled at runtime; the visibility methods touch the scene only when this reference is
	/// non-null.
	/// </summary>
	[NonSerialized]
	public GameObject linkedGameObjectRef;

	/// <summary>
	/// getID returns this for ModelGroup nodes in place of modelGUID.
	/// </summary>
	[Newtonsoft.Json.JsonProperty( Order = 4 )]
	public string groupId;

	[Newtonsoft.Json.JsonProperty( Order = 8 )]
	public HoloCommand command;

	[Newtonsoft.Json.JsonProperty( Order = 9 )]
	public string color;

	[Newtonsoft.Json.JsonProperty( Order = 10 )]
	public string type; // 2dModel - 3dModel - ModelGroup - ToolDefault


	[Newtonsoft.Json.JsonProperty( Order = 11 )]
	public string modelSource;

	[Newtonsoft.Json.JsonProperty( Order = 12 )]
	public string fileName;

	[Newtonsoft.Json.JsonProperty( Order = 13 )]
	public string fileUrl;

	[Newtonsoft.Json.JsonProperty( Order = 14 )]
	public bool storedOnServer = false;

	[Newtonsoft.Json.JsonProperty( Order = 15 )]
	public string associatedBlobKey;

	/// <summary>
	/// getID returns this for 2dModel, 3dModel and ToolDefault nodes, and Equals uses it as one of
	/// three identity fields.
	/// </summary>
	[Newtonsoft.Json.JsonProperty( Order = 16 )]
	public string modelGUID;

	[Newtonsoft.Json.JsonProperty( Order = 17 )]
	public string objFileName;

	[Newtonsoft.Json.JsonProperty( Order = 18 )]
	public string ressource;

	[Newtonsoft.Json.JsonProperty( Order = 19 )]
	public string mtlFileName;

	[Newtonsoft.Json.JsonProperty( Order = 20 )]
	public string displayName;

	[Newtonsoft.Json.JsonProperty( Order = 21 )]
	public string md5hash;

	[Newtonsoft.Json.JsonProperty( Order = 22 )]
	public AnimationKeyFrames animationKeyFrames;

	/// <summary>
	/// Starts at -1, and that value stays when the JSON omits the property.
	/// </summary>
	[Newtonsoft.Json.JsonProperty( Order = 23 )]
	public int texSide = -1;

	[Newtonsoft.Json.JsonProperty( Order = 24 )]
	public string createdBy;

	[Newtonsoft.Json.JsonProperty( Order = 25 )]
	public long createdAt;

	[Newtonsoft.Json.JsonProperty( Order = 26 )]
	public long modifiedAt;

	//this is only inside a virtual node, no existing project data should show this
	[Newtonsoft.Json.JsonProperty( Order = 27 )]
	public MarkupData markupData;

	//name of the 'Animation Type' this nodes is attached to - niceToHave/UndefinedNow
	[Newtonsoft.Json.JsonProperty( Order = 28 )]
	public string animationType;

	//every node can only have one material
	[Newtonsoft.Json.JsonProperty( Order = 29 )]
	public string materialName;

	/// <summary>
	/// Although declared late, Order 3 writes it between nodes (2) and groupId (4); read and write
	/// it through setGroupVisibility and getGroupVisibility so the linked object follows.
	/// </summary>
	[Newtonsoft.Json.JsonProperty( Order = 3 )]
	[Obsolete( "Don't use this field directly, only via get and set GroupVisibility!" )]
	public bool showOnDefault = true;

	/// <summary>
	/// Created as (0, 0, 0, 0) so the three transforms are non-null when JSON leaves them out;
	/// scale therefore also starts at all zeros.
	/// </summary>
	[JsonProperty( Order = 5 )]
	public Float4 position = new Float4();

	[JsonProperty( Order = 6 )]
	public Float4 scale = new Float4();

	[JsonProperty( Order = 7 )]
	public Float4 rotation = new Float4();

	/// <summary>
	/// Broadcast by setGroupVisibility with the node's displayName and the new flag.
	/// </summary>
	public const string EVENT_SHOW_LAYER = "showLayer";

	/// <summary>
	/// Only modelGUID, displayName and type count, so nodes with different transforms, colours or
	/// children are equal when those three match; string == makes null fields compare equal to
	/// null.
	/// </summary>
	public bool Equals( Node other ) {
		return other != null && this.modelGUID == other.modelGUID && displayName == other.displayName && type == other.type;
	}

	/// <summary>
	/// Calls Equals on type itself, so a null type throws NullReferenceException. A dropped 2D tool
	/// throws NotImplementedException, and any unknown type returns the string "-1". For example,
	/// type "ModelGroup" returns groupId.
	/// </summary>
	public string getID() {
		if (this.type.Equals(Node.TYPE_DEFAULT_TOOL)
		    || this.type.Equals(Node.TYPE_2D_MODEL)
		    || this.type.Equals(Node.TYPE_3D_MODEL)) {
			return this.modelGUID;
		} else if (this.type.Equals(Node.TYPE_MODEL_GROUP)) {
			return this.groupId;
		} else if (this.type.Equals(Node.SOURCE_DROPPED_2D_TOOL)) {
			throw new NotImplementedException();
		} else {
			return "-1";
		}

	}

	/// <summary>
	/// For example, displayName "Door" with type "3dModel" gives "Door (3dModel)".
	/// </summary>
	public override string ToString() {
		return $"{displayName} ({type})";
	}

	public Color getColor() {
		return ColorUtil.HexToColor(this.color);
	}

	public bool is2dObject() {
		return TYPE_2D_MODEL.Equals(this.type);
	}

	public bool is3dObject() {
		return TYPE_3D_MODEL.Equals(this.type);
	}

	public bool isDefaultTool() {
		return TYPE_DEFAULT_TOOL.Equals(this.type);
	}

	/// <summary>
	/// All five conditions must hold. fileType is lowercased so "PNG" matches, and a null fileType
	/// passes null to Contains, which finds nothing and gives false. Only jpg, png and jpeg
	/// qualify, not the wider validImageExtensions list.
	/// </summary>
	public bool isShowImageElement() {
		return TYPE_2D_MODEL.Equals(type) &&
		       command != null &&
		       command.value != null &&
		       HoloCommandValue.FILE_TYPE_2DIMAGE.Contains(command.value.fileType?.ToLower()) &&
		       HoloCommand.CMD_TYPE_ATTACH_FILE.Equals(command.name);
	}

	/// <summary>
	/// The literal equals CMD_TYPE_GOTO; any command value, including null, is accepted.
	/// </summary>
	public bool isGoToScene() {
		return TYPE_2D_MODEL.Equals(type) &&
		       command != null &&
		       "gotoSlide".Equals(command.name);
	}


	public bool isMarkup() {
		return markupData != null && markupData.isMarkup;
	}

	/// <summary>
	/// True just for markup, go-to-scene and show-image nodes; no other node kind passes.
	/// </summary>
	public bool showOnMobile() {
		return isMarkup()
		       || isGoToScene()
		       || isShowImageElement();
	}

	/// <summary>
	/// The flag is stored in every case, but the object is activated or deactivated and the event
	/// sent only when a GameObject is linked.
	/// </summary>
	public void setGroupVisibility( bool groupVisible ) {
		this.showOnDefault = groupVisible;
		if (this.linkedGameObjectRef != null) {
			this.linkedGameObjectRef.aEx_SetActive(showOnDefault);
			EventBus.Broadcast(EVENT_SHOW_LAYER, this.displayName, groupVisible);
		}
	}

	/// <summary>
	/// A getter with a side effect: it also reapplies the stored flag to the linked object, so
	/// calling it resyncs the scene.
	/// </summary>
	public bool getGroupVisibility() {
		if (this.linkedGameObjectRef != null) {
			this.linkedGameObjectRef.aEx_SetActive(this.showOnDefault);
		}

		return this.showOnDefault;
	}

	/// <summary>
	/// Anything that is not 2D, 3D or a group counts, including ToolDefault and unknown types. The
	/// isModelGroupNode call can rewrite type as a side effect.
	/// </summary>
	public bool isIntegratedModel() {
		return !is3dObject() && !is2dObject() && !isModelGroupNode();
	}

	/// <summary>
	/// Repairs data as it checks. A node with children but another type logs an error and has type
	/// rewritten to ModelGroup. For example, a "3dModel" node with two children becomes a group,
	/// and getID then returns groupId.
	/// </summary>
	public bool isModelGroupNode() {
		if (TYPE_MODEL_GROUP.Equals(this.type)) {
			return true;
		} else if (!nodes.isNullOrEmpty()) {
			Debug.LogError($"Node {this} was a group node but didn't have set type to ModelGroup but instead type='{type}'");
			type = TYPE_MODEL_GROUP;
			return true;
		}

		return false;
	}

	/// <summary>
	/// A fresh random GUID in its default hyphenated 36-character form.
	/// </summary>
	public static string generateNewNodeId() {
		return System.Guid.NewGuid().ToString();
	}
}

/// <summary>
/// Groups the upload reply shapes. The first form returns a single upload URL. The V2 form splits
/// the upload into byte-range chunks plus a finalize request.
/// </summary>
public class HoloUpload {
	[Serializable]
	public class GenerateUploadURLResponse {
		public string status;
		public GenerateUploadURLResponseData data;
	}

	[Serializable]
	public class GenerateUploadURLResponseData {
		public string uploadUrl;
		public string method; //default "PUT"
		public string type;
	}


	[Serializable]
	public class UploadFileResponse {
		public string status;
		public string error_v2;
		public ServerAsset data;
	}

	[Serializable]
	public class ServerAsset {
		public long fileSize;
		/// <summary>
		/// These type constants sit beside the fields they describe; the consts are not serialized,
		/// only the instance fields.
		/// </summary>
		public const string TYPE_SLICED_SPHERE_V3_SLICE = "TYPE_SLICED_SPHERE_V3_SLICE";
		public const string TYPE_THUMBNAIL = "Thumbnail";
		public string uploadUrl;
		public string blobKey;
		public const string TYPE_FLOORPLAN = "Floorplan";
		public string md5hash;
		public string type;
	}


	public class UploadFileResponseV2 {
		public string uploadUrl;
		public string md5hash;
		public string errorMessage;
	}

	/// <summary>
	/// Carries error alongside error_v2; the payload in data gives a plain and a large upload URL
	/// with the method and headers to send.
	/// </summary>
	[Serializable]
	public class SignedURLResponse {
		public string status;
		public string error;
		public string error_v2;
		public SignedURLResponseData data;
		[Obsolete( "Always 'unspecified', should not be used" )]
		public string code;
	}

	[Serializable]
	public class SignedURLResponseData {
		public const string PUT_METHOD = "PUT";
		public string uploadUrl;
		public string largeUploadUrl;
		public string method;
		public string type;
		public Dictionary<string, string> headers;
	}

	[Serializable]
	public class SignedURLResponseV2 {
		public string status;
		public string error;
		public string error_v2;
		public SignedURLResponseDataV2 data;
		[Obsolete( "Always 'unspecified', should not be used" )]
		public string code;
	}

	/// <summary>
	/// Describes a chunked upload: chunks lists per-range requests, finalize carries the closing
	/// request with its own body, and downloadUrl names where the result is read from.
	/// </summary>
	[Serializable]
	public class SignedURLResponseDataV2 {
		public const string PUT_METHOD = "PUT";
		public List<ChunkRequest> chunks;
		public FinalizeRequest finalize;
		public string downloadUrl;
		public string expiration;
	}

	[Serializable]
	public class ChunkRequest {
		public string url;
		public Dictionary<string, string> headers;
		public string method;
		public ChunkBytes bytes;
	}

	[Serializable]
	public class FinalizeRequest {
		public string url;
		public Dictionary<string, string> headers;
		public string body;
		public string method;
	}

	/// <summary>
	/// A byte range of the file; for example start 0 and length 5242880 covers bytes 0 through
	/// 5242879.
	/// </summary>
	[Serializable]
	public class ChunkBytes {
		public long start;
		public long length;
	}
}

/// <summary>
/// Reply to project save and load calls, where status is compared against the constants below and
/// data carries the project.
/// </summary>
[Serializable]
public class HoloResponse {
	public const string STATUS_SUCCESS = "success";

	/** regular server error */
	public const string STATUS_ERROR = "error";

	/** business logic error */
	public const string STATUS_WARNING = "warning";

	public const string STATUS_MERGE_NEEDED = "mergeError";

	/// <summary>
	/// Values that status may hold beyond success, error and warning, naming quota, plan, lookup
	/// and permission failures.
	/// </summary>
	public const string STATUS_ERR_NOT_ENOUGH_CREDITS = "not_enough_credits_error";
	public const string STATUS_ERR_NOT_ENOUGH_SQFT = "not_enough_sqrft_error";
	public const string STATUS_ERR_NO_PLAN = "no_meet_plan_was_found";
	public const string STATUS_ERR_NOT_FOUND = "not_found_error";
	public const string STATUS_ERR_NO_WRITE_PERMISSIONS = "no_write_permissions";
	public const string STATUS_ERR_NO_READ_PERMISSIONS = "no_read_permissions";
	public const string STATUS_ERR_ACCESS_LEVEL = "save_accesslevel_error";

	//only sent to update errors
	public const string STATUS_ERR_ARCHIVED = "archived";
	public const string STATUS_ERR_AMBIGOUS_GROUP = "ambiguous_target_group";

	/**
	 * User should first run a merge!
	 * This is an KEY FRAGMENT not the full STATUS REPLY string.
	 *
	 * Most likely cause of this occurring is a user trying to overwrite another user changes.
	 */
	public const string CODE_MERGE_REJECTED = "projectMergeRejected";

	public string status;
	public string error;
	public string error_v2;
	public string message; //generic

	/// <summary>
	/// The project payload, while mergeData describes a conflicting save when status is mergeError.
	/// </summary>
	public Project data;
	public MergeData mergeData;
	public string code;
	public string devMessage;


	/// <summary>
	/// Extra detail for update errors, such as which target group was ambiguous.
	/// </summary>
	public ErrorUploadData errorData;

}


[Serializable]
public class ContextResponse {
	public string status;
	public string code;
	public string error;
	public string error_v2;
	public Context data;
	public MergeData mergeData;
	public ErrorUploadData errorData;
}

/// <summary>
/// The caller's roles, company and quota usage for a project.
/// </summary>
[Serializable]
public class Context {
	public string[] roles;
	public string projectId;
	public Company company;
	public List<Quotas> quotas;
}

[Serializable]
public class Company {
	public string id;
	public string name;
	public string role;
}

/// <summary>
/// current counts usage against limit; exceededAt and deadline are kept as raw strings.
/// </summary>
[Serializable]
public class Quotas {
	public string identifier;
	public int current;
	public int limit;
	public string exceededAt;
	public string deadline;
	public bool tentative;
}

/// <summary>
/// Error payload: parameters.groupId describes the rejected value and its allowed choices, and
/// details lists the company's groups to pick from.
/// </summary>
[Serializable]
public class ErrorUploadData {
	public string reference;
	public GroupParameter parameters;
	public GroupDetails details;
}
[Serializable]
public class GroupDetails {
	public string companyId;
	public List<GroupDetail> groups;
}
[Serializable]
public class GroupDetail {
	public string id;
	public string name;
	public int numManagers;
	public long sqftAssigned;
	public long sqftUsed;
	public string role;
	public long createdAt;
	public int numProjects;
	public string imageUrl;
}
[Serializable]
public class GroupParameter {
	public GroupId groupId;
}
[Serializable]
public class GroupId {
	public string type;
	public string message;
	public string devMessage;
	/// <summary>
	/// Typed as object so any JSON value can land here.
	/// </summary>
	public object actual;
	public List<string> expectedOneOf;
}

/// <summary>
/// lastEditor and lastModified describe the competing save, and hasBeenSaved reports whether the
/// request was stored anyway.
/// </summary>
[Serializable]
public class MergeData {
	public bool hasBeenSaved;
	public LastEditor lastEditor;
	public HistoryEntry newHistoryEntry;
	public long lastModified;

}

[Serializable]
public class HistoryEntry {
	public long timestamp;
}


/// <summary>
/// Pairs the history entry a version was based on with the project's current version, for comparing
/// the two.
/// </summary>
[Serializable]
public class HoloBaseVersionResponse {
	public const string STATUS_SUCCESS = "success";
	public const string STATUS_ERROR = "error";

	public string status;
	public string error;
	public string message;
	public HoloBaseVersionResponseData data;
}

[Serializable]
public class HoloBaseVersionResponseData {
	public BaseHistory baseHistoryEntry;
	public Project currentVersion;
}

/// <summary>
/// One history entry; slideJsonUrl points at that version's stored project JSON.
/// </summary>
[Serializable]
public class BaseHistory {
	public string slideJsonUrl;
	public string id;
	public string projectId;
	public string userId;
	public long timestamp;
	public long baseVersionTimestamp;
	public string historyEntryType;
	public string userMail;
	public string userAgent;
	public HistoryStats stats;
}

[Serializable]
public class HistoryStats {
	public long spheres;
	public long sheets;
	public long collaborators;
}

[Serializable]
public class HoloVersionListResponse {
	public const string STATUS_SUCCESS = "success";
	public const string STATUS_ERROR = "error";


	public string status;
	public string error;
	public string error_v2;
	public string message;
	public HoloVersionListData data;
}


[Serializable]
public class HoloVersionListData {
	public List<BaseHistory> entries;
}


/// <summary>
/// Sharing settings of a project: a private flag and the users with their permission strings.
/// </summary>
[Serializable]
public class PermissionResponse {
	public string status;
	public string code;
	public string error;
	public string error_v2;
	public Permission data;
}

[Serializable]
public class Permission {
	public bool isPrivate;
	public List<User> users;
}

[Serializable]
public class User {
	public string mail;
	public bool isOwner;
	public List<string> permissions;
	public string name;
	public string userId;
	public string authorityType;
}

/// <summary>
/// Present only on markup nodes; Node.isMarkup reads isMarkup from here.
/// </summary>
[Serializable]
public class MarkupData : IEquatable<MarkupData> {
	[JsonProperty( Order = 1 )]
	public bool isMarkup;

	[JsonProperty( Order = 2 )]
	public string markupType;

	[JsonProperty( Order = 3 )]
	public string markupJSON;

	[JsonProperty( Order = 4 )]
	public string authorName;

	[JsonProperty( Order = 5 )]
	public string authorId;

	[Obsolete("use node displayName instead")]
	[JsonProperty( Order = 6 )]
	public string title;

	[JsonProperty( Order = 7 )]
	public string description;

	[JsonProperty( Order = 8 )]
	public long modifiedAt;

	[JsonProperty( Order = 9 )]
	public MarkupAssigne assignee;

	[JsonProperty( Order = 10 )]
	public MarkupIssue issue;

	[JsonProperty( Order = 11 )]
	public List<MarkupAttachment> attachments;

	/// <summary>
	/// Compares every field including the obsolete title. assignee and issue count as equal when
	/// both are null or when Equals on them succeeds, so a null on one side against a value on the
	/// other gives false.
	/// </summary>
	public bool Equals( MarkupData other ) {
		if (other == null) return false;

		return
			isMarkup == other.isMarkup &&
			markupType == other.markupType &&
			markupJSON == other.markupJSON &&
			authorName == other.authorName &&
			authorId == other.authorId &&
			title == other.title &&
			description == other.description &&
			modifiedAt == other.modifiedAt &&
			attachments.SequenceEqualV2( other.attachments ) &&
			((this.assignee != null && this.assignee.Equals( other.assignee )) || (this.assignee == null && other.assignee == null)) &&
			((this.issue != null && this.issue.Equals( other.issue )) || (this.issue == null && other.issue == null));
	}

	/// <summary>
	/// The lowercase name means it does not override object.ToString, so interpolating a MarkupData
	/// will not use this text.
	/// </summary>
	public string toString() {
		return Tex.t( "title: {0},\nauthorName: {1},\ndescription: {2},\n", new object[] { title, authorName, description} );
	}
}

[Serializable]
public class MarkupAttachment : IEquatable<MarkupAttachment> {
	public const string TYPE_IMG2D = "Img2d";

	public string type;
	public string url;
	public string fileName;

	public bool Equals( MarkupAttachment other ) {
		if (other == null) return false;

		return
			type == other.type &&
			url == other.url &&
			fileName == other.fileName;
	}

}

/// <summary>
/// Equality covers only status and dueDate, ignoring both thumbnail fields.
/// </summary>
[Serializable]
public class MarkupIssue : IEquatable<MarkupIssue> {
	/// <summary>
	/// The lowercase values are stored, and the capitalised _UI variants are the matching labels,
	/// such as "in_progress" beside "In Progress".
	/// </summary>
	public const string MARKUP_STATUS_UNDEFINED = "-";
	public const string MARKUP_STATUS_OPEN = "open";
	public const string MARKUP_STATUS_IN_PROGRESS = "in_progress";
	public const string MARKUP_STATUS_TO_REVIEW = "to_review";
	public const string MARKUP_STATUS_RESOLVED = "resolved";
	public const string MARKUP_STATUS_OPEN_UI = "Open";
	public const string MARKUP_STATUS_IN_PROGRESS_UI = "In Progress";
	public const string MARKUP_STATUS_TO_REVIEW_UI = "To Review";
	public const string MARKUP_STATUS_RESOLVED_UI = "Resolved";

	public string status;

	public long dueDate;
	public string thumbnail;
	public FileX thumbnailLocalSource;

	public bool Equals( MarkupIssue other ) {
		if (other == null) return false;

		return
			status == other.status &&
			dueDate == other.dueDate;
	}
}

/// <summary>
/// Equality rests on id alone.
/// </summary>
[Serializable]
public class MarkupAssigne : IEquatable<MarkupAssigne> {
	public string id;

	public bool Equals( MarkupAssigne other ) {
		if (other == null) return false;

		return id == other.id;
	}
}

/**
 * A structure to communicate with the surrounding JavaScript.
 *
 * This action should be executed when the element is clicked.
 */
[Serializable]
public class HoloCommand : IEquatable<HoloCommand> {
	/// <summary>
	/// Thirteen lowercase extensions without a dot, wider than HoloCommandValue.FILE_TYPE_2DIMAGE,
	/// which decides show-image nodes.
	/// </summary>
	public static readonly string[] validImageExtensions = {
		"jpg",
		"jpeg",
		"jif",
		"jfif",
		"jp2",
		"jpx",
		"j2k",
		"j2c",
		"bmp",
		"gif",
		"png",
		"tif",
		"tiff"
	};

	public const string CMD_TYPE_GOTO = "gotoSlide";
	public const string CMD_TYPE_OPEN_URL = "openUrl";
	public const string CMD_TYPE_SHOW_INFO = "showInfoText";
	public const string CMD_TYPE_SHOW_WARNING = "showWarningText";
	public const string CMD_TYPE_SWITCH_VISIBILITY = "showHide";
	public const string CMD_TYPE_ATTACH_FILE = "attachFile";
	public const string CMD_TYPE_SEND_MAIL = "sendMail";
	public const string CMD_TYPE_CALL_NUMBER = "callNumber";
	public const string CMD_TYPE_ADD_SOUND = "addSound";
	public const string CMD_TYPE_BIM_360_FIELD_ISSUE = "b360_field_issue";

	[JsonProperty( Order = 1 )]
	public string name;

	[JsonProperty( Order = 2 )]
	public HoloCommandValue value;

	/// <summary>
	/// Writes the command as JSON through the IO writer, so its text follows the JsonProperty
	/// order.
	/// </summary>
	public override string ToString() {
		return IO.newDefaultJsonWriter().Write( this );
	}

	/// <summary>
	/// value counts as equal when both sides are null or when value.Equals succeeds.
	/// </summary>
	public bool Equals( HoloCommand other ) {
		if (other == null) return false;

		return
			name == other.name &&
			((value == null && other.value == null) || (value != null && value.Equals( other.value )));
	}

	/// <summary>
	/// Sets only slideNr on the value; every other value field keeps its default.
	/// </summary>
	public static HoloCommand newGotoCommand( long targetForLink ) {
		var cmd = new HoloCommand();
		cmd.name = HoloCommand.CMD_TYPE_GOTO;
		cmd.value = new HoloCommandValue();
		cmd.value.slideNr = targetForLink;
		return cmd;
	}

	public static HoloCommand newShowInfoCommand( String infoText ) {
		var cmd = new HoloCommand();
		cmd.name = HoloCommand.CMD_TYPE_SHOW_INFO;
		cmd.value = new HoloCommandValue();
		cmd.value.info = infoText;

		return cmd;
	}
	/** graph node will be attached to the source of the specified holo command */
	public static HoloCommand newAttachFileCommand( FileX image ) {
		var cmd = new HoloCommand();
		cmd.name = HoloCommand.CMD_TYPE_ATTACH_FILE;
		cmd.value = new HoloCommandValue();
		cmd.value.fileName = image.getFileName();
		cmd.value.fileType = image.extension;
		cmd.value.localSrc = image;

		return cmd;
	}
}


/**
 * Helper structure to make the GsonCommand more readable
 * Remarks:
 * values for "warningText", "info" must be a key to a language resource value in "content".
 */
[Serializable]
public class HoloCommandValue : IEquatable<HoloCommandValue> {
	// only mountable images atm
	public static readonly string[] FILE_TYPE_2DIMAGE = {
		FILE_TYPE_JPG,
		FILE_TYPE_PNG,
		FILE_TYPE_JPEG
	};

	public const string FILE_TYPE_JPG = "jpg";

	public const string FILE_TYPE_PNG = "png";

	public const string FILE_TYPE_JPEG = "jpeg";
	/// <summary>
	/// A MIME-style string, unlike the bare extensions above.
	/// </summary>
	public const string FILE_TYPE_AUDIO_MP3 = "audio/mp3";

	/// <summary>
	/// Obsolete with error set to true, so any code that reads or writes it fails to compile.
	/// </summary>
	[JsonProperty( Order = 1 )]
	[Obsolete("do not use, never existed in the web editor", true)]
	public string classname;//needed to be able to parse classes to clear methods. Nobody does this yet. Common use is URL

	[JsonProperty( Order = 2 )]
	public long slideNr;

	[JsonProperty( Order = 3 )]
	public string info;

	[JsonProperty( Order = 4 )]
	public string warningText;

	[JsonProperty( Order = 5 )]
	public string fileName;

	[JsonProperty( Order = 6 )]
	public bool autoplay;

	[JsonProperty( Order = 7 )]
	public bool repeat;

	[JsonProperty( Order = 8 )]
	public List<string> groupIDs;

	[Obsolete( "use holoCommand.getUrl() helper method instead" )]
	[JsonProperty( Order = 9 )]
	public string url;

	[Obsolete( "use holoCommand.getUrl() helper method instead" )]
	[JsonProperty( Order = 10 )]
	public string urlToAudio;

	[Obsolete( "use holoCommand.getUrl() helper method instead" )]
	[JsonProperty( Order = 11 )]
	public string urlToFile;

	[JsonProperty( Order = 12 )]
	public FileX localSrc;

	[Obsolete( "use holoCommand.getUrl() helper method instead" )]
	[JsonProperty( Order = 13 )]
	public string snapshotUrl;

	[JsonProperty( Order = 14 )]
	public string issueId;

	[JsonProperty( Order = 15 )]
	public string fileType;

	[JsonProperty( Order = 16 )]
	public string mailAddress;

	[JsonProperty( Order = 17 )]
	public bool newIframe;

	[JsonProperty( Order = 18 )]
	public string telNumber;

	[JsonProperty( Order = 19 )]
	public string mode;

	/// <summary>
	/// Returns slideNr, the target that newGotoCommand stored.
	/// </summary>
	public long getGotoCmdTargetSlideId() {
		return this.slideNr;
	}

	/// <summary>
	/// Leaves out localSrc and mode, so values that differ only there compare equal. groupIDs match
	/// when both are null or both sequences are equal.
	/// </summary>
	public bool Equals( HoloCommandValue other ) {
		if (other == null) return false;

		return
			slideNr == other.slideNr &&
			url == other.url &&
			info == other.info &&
			warningText == other.warningText &&
			urlToAudio == other.urlToAudio &&
			fileName == other.fileName &&
			autoplay == other.autoplay &&
			repeat == other.repeat &&
			((groupIDs != null && other.groupIDs != null && groupIDs.SequenceEqualV2( other.groupIDs )) || groupIDs == null && other.groupIDs == null) &&
			urlToFile == other.urlToFile &&
			snapshotUrl == other.snapshotUrl &&
			issueId == other.issueId &&
			fileType == other.fileType &&
			mailAddress == other.mailAddress &&
			newIframe == other.newIframe &&
			telNumber == other.telNumber;
	}
}

/// <summary>
/// Keyframe tracks for position, rotation and scale, each a list of Float4.
/// </summary>
[Serializable]
public class AnimationKeyFrames : IEquatable<AnimationKeyFrames> {
	[JsonProperty( Order = 1 )]
	public List<Float4> position;

	[JsonProperty( Order = 2 )]
	public List<Float4> rotation;

	[JsonProperty( Order = 3 )]
	public List<Float4> scale;

	/// <summary>
	/// Calls SequenceEqualV2 on the other object's lists, comparing all three tracks.
	/// </summary>
	public bool Equals( AnimationKeyFrames other ) {
		return
			other != null &&
			other.position.SequenceEqualV2( this.position ) &&
			other.rotation.SequenceEqualV2( this.rotation ) &&
			other.scale.SequenceEqualV2( this.scale );
	}
}

/// <summary>
/// A four-component vector whose fourth value, t, is carried through the arithmetic and equality
/// but dropped by toVector3.
/// </summary>
[Serializable]
public class Float4 : IEquatable<Float4> {
	[JsonProperty( Order = 1 )]
	public float x;

	[JsonProperty( Order = 2 )]
	public float y;

	[JsonProperty( Order = 3 )]
	public float z;

	[JsonProperty( Order = 4 )]
	public float t;

	/// <summary>
	/// Float4 does not overload ==, so the null test compares references. A null operand logs an
	/// error and returns null rather than throwing.
	/// </summary>
	public static Float4 operator +( Float4 a, Float4 b ) {
		if (a == null || b == null) {
			Debug.LogError( a + " + " + b + " invalid" );
			return null;
		}

		return new Float4( b.x + a.x, b.y + a.y, b.z + a.z, b.t + a.t );
	}

	/// <summary>
	/// Component-wise a minus b; for example (5, 3, 0, 0) - (1, 1, 0, 0) gives (4, 2, 0, 0).
	/// </summary>
	public static Float4 operator -( Float4 a, Float4 b ) {
		if (a == null || b == null) {
			Debug.LogError( a + " - " + b + " invalid" );
			return null;
		}

		return new Float4( -b.x + a.x, -b.y + a.y, -b.z + a.z, -b.t + a.t );
	}

	public Float4() { }

	/// <summary>
	/// t defaults to 0, so three-argument calls build plain positions.
	/// </summary>
	public Float4( float x, float y, float z, float t = 0 ) {
		this.x = x;
		this.y = y;
		this.z = z;
		this.t = t;
	}

	public Vector3 toVector3() {
		return new Vector3( x, y, z );
	}

	public override string ToString() {
		return "(" + this.x + ", " + this.y + ", " + this.z + ", " + this.t + ")";
	}

	/// <summary>
	/// Exact float comparison; values that differ by rounding, such as 0.1f + 0.2f against 0.3f,
	/// may compare unequal.
	/// </summary>
	public bool Equals( Float4 other ) {
		return
			other != null &&
			this.x == other.x &&
			this.y == other.y &&
			this.z == other.z &&
			this.t == other.t;
	}

	/// <summary>
	/// Tolerant comparison with a fixed margin of 0.0001; for example 1.00005 and 1.0 are within
	/// it, while 1.0002 and 1.0 are not.
	/// </summary>
	public static bool isWithinMargin( float x, float y ) {
		return System.Math.Abs( x - y ) <= .0001;
	}
}
