using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;
using CaldaDor.DataModel;

/// <summary>
/// All serialization is done with the Newtonsoft json lib now and only public properties which are acompanied by a JsonProperty(Order = x) attribute will be serialized
/// </summary>
[Serializable]
public class Slide: IEquatable<Slide>
{
	[Obsolete("Use EVENT_SLIDE_CHANGED_FROM_OLD_TO_NEW instead which fires at the same time but also passed the old active slide")]
	public const string EVENT_ENTERED_NEW_SLIDE = "enteredNewSlide";

	public const string EVENT_SLIDE_CHANGED_FROM_OLD_TO_NEW = "slideChanged";

	public const String SLIDE_TYPE_3D = "ar";
	public const String SLIDE_TYPE_CHECKLIST = "checklist";
	public const String SLIDE_TYPE_HTML = "html";
	public const String SLIDE_TYPE_FLOORPLAN_SLIDE = "floorplan";

	public const string MARKER_SPHERE = "TYPE_SPHERE";
	public const string MARKER_TYPE_CUBE = "TYPE_CUBE";
	public const string MARKER_2D = "TYPE_2D";
	public const string MARKER_3D = "TYPE_3D";
	public const string MARKER_NO_MARKER = "NONE";
	public const string MARKER_SELECTION_CANCELED = "-1";

	private String _slideName;
	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 1)]
	public String slideName { 
		get {
			throwExceptionWhenDestroyed ();
			return _slideName;
		}
		set {
			throwExceptionWhenDestroyed ();
			_slideName = value;
		}
	}

	[JsonProperty(Order = 2)]
	public string slideType;

	private long _sId;
	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 3)]
	public long sId {
		get {
			throwExceptionWhenDestroyed ();
			return _sId;
		}
		set {
			throwExceptionWhenDestroyed ();
			_sId = value;
		}
	}

	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 4)]
	public string markerType;

	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 5)]
	public string slideDescription;

	[JsonProperty(Order = 6)]
	public string createdBy;

	[JsonProperty(Order = 7)]
	public long cinematicDuration;

	[JsonProperty(Order = 8)]
	[Obsolete ("not used anymore, should be null normally")]
	public FileX localThumbnail;

	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty (Order = 9)]
	public string thumbnailUrl;

	/// <summary>
	/// Rotation of the camera when this slide was created by the user (in quaternion form)
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 10)]
	public Float4 savedCamRot;

	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 11)]
	public SlideCam camera;

	/// <summary>
	/// only for serialization because of old ios versions
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 12)]
	[Obsolete("Use getters and setters instead, only public for serialization")]
	public long timeStamp;

	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty (Order = 13)]
	public string marker;

	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty (Order = 14)]
	public string markerUrl;

	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 15)]
	public float markerHeight;

	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 16)]
	public float markerWidth;

	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 17)]
	public string pointcloudName;

	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 18)]
	public string pointcloudUuid;

	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 19)]
	public string pointcloudUrl;
	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 20)]
	public MeasurementTools measurementTools { get; set; }

	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 21)]
	public string htmlPath;

	[JsonProperty (Order = 22)]
	public LiveStream livestream;

	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 23)]
	public MarkerV2 markerV2;

	private MarkerV3 _markerV3 = null;
	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 24)]
	public MarkerV3 markerV3 {
		get {
			throwExceptionWhenDestroyed ();
			return _markerV3;
		}
		set {
			throwExceptionWhenDestroyed ();
			_markerV3 = value;
		}
	}

	/// <summary>
	/// GPSData is the gps location from the device that created the slide.
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	///
	/// can be null
	///
	/// </summary>
	[JsonProperty(Order = 25)]
	public GPSData gpsData;

	/// <summary>
	/// Miscellaneous Stuff like the device that did create the slide.
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	///
	/// could also be null or empty when connect less slides
	///
	/// </summary>
	[JsonProperty(Order = 26)]
	public SlideMetadata metadata;

	private List<Slide> _slideNodes;

	[Obsolete("use V2 instead", true)]
	[JsonProperty(Order = 27)]
	public List<Slide> slideNodes {
		get {
			throwExceptionWhenDestroyed ();
			return _slideNodes;
		}
		set {
			throwExceptionWhenDestroyed ();
			_slideNodes = value;
		}
	}
	/// <summary>
	/// Guards both the lazy load in getSlideNodes and the setter, so two threads never trigger the
	/// loader for the same slide at once.
	/// </summary>
	private object threadLockForslideNodesV2Access = new object();
	/// <summary>
	/// Thread safe version, use this instead of plain slideNodes unless you know what you are doing and cannot copy the content twice to other slides
	/// </summary>
	[JsonFx.Json.JsonIgnore]
	[Newtonsoft.Json.JsonIgnore]
	public List<Slide> slideNodesV2 {
		get {
			throwExceptionWhenDestroyed ();
			return getSlideNodes ();
		}
		set {
			throwExceptionWhenDestroyed ();
			lock (threadLockForslideNodesV2Access) {
				setSlideNodes (value);
			}
		}
	}

	[Obsolete ("set to obsolete so that the slideNodes field can be used")]
	private void setSlideNodes(List<Slide> value)
	{
		// Assigns the children before parenting them, so assignParentToEachSlide sees the new
		// list; a null list is stored but never parented.
		slideNodes = value;
		if (slideNodes != null) {
			// Without a parent container the children are kept but get no parent assigned.
			if(parent!=null)
				parent.assignParentToEachSlide (slideNodes);
		}
	}

	[Obsolete ("set to obsolete so that the slideNodes field can be used")]
	private List<Slide> getSlideNodes()
	{
		// The null check and the load run under one lock; without it two callers could both see
		// null and load the children twice.
		lock (threadLockForslideNodesV2Access) {
			if (slideNodes == null) {
				// try to load childslideNodes from local or remote source
				SlideNodesLoader.ifPossibleLoadSlideNodesInto (this);
			}
		}
		// Read outside the lock, so a concurrent set may be seen here; the result can still be
		// null when the loader found nothing.
		return this.slideNodes;
	}

	private string _slideNodesUrl = null;
	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 28)]
	public string slideNodesUrl {
		get {
			throwExceptionWhenDestroyed ();
			return _slideNodesUrl;
		}
		set {
			throwExceptionWhenDestroyed ();
			_slideNodesUrl = value;
		}
	}

	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 29)]
	public UcHoloplayer.DataModel.SlideNodesSummary slideNodesSummary {
		get {
			throwExceptionWhenDestroyed ();
			return _slideNodesSummary;
		}
		set {
			throwExceptionWhenDestroyed ();
			_slideNodesSummary = value;
		}
	}
	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 30)]
	public List<Node> nodes = new List<Node> ();

	/// <summary>
	/// Backing field for slideNodesSummary, which is declared above it.
	/// </summary>
	private SlideNodesSummary _slideNodesSummary = null;

	private ChildrenElements _childrenUUIDs = null;
	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 31)]
	public ChildrenElements childrenUUIDs {
		get {
			throwExceptionWhenDestroyed ();
			return _childrenUUIDs;
		}
		set {
			throwExceptionWhenDestroyed ();
			_childrenUUIDs = value;
		}
	}

	private Floorplan _floorplanDetails = null;
	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 32)]
	public Floorplan floorplanDetails {
		get {
			throwExceptionWhenDestroyed ();
			return _floorplanDetails;
		}
		set {
			throwExceptionWhenDestroyed ();
			_floorplanDetails = value;
		}
	}

	private Labels _labels;

	/// <summary>
	/// do not change the order of this element, otherwise Jsonconvert will serialize in another order
	/// </summary>
	[JsonProperty(Order = 33)]
	public Labels labels {
		get {
			throwExceptionWhenDestroyed ();
			return _labels;
		}
		set {
			throwExceptionWhenDestroyed ();
			_labels = value;
		}
	}

	/// <summary>
	/// Do not change the order of this field, as it would break the serialization.
	/// </summary>
	[JsonProperty(Order = 34)]
	public bool allowOnlyOneActiveLayer;

	/// <summary>
	/// Do not change the order of this field, as it would break the serialization.
	/// </summary>
	[JsonProperty(Order = 35)]
	public string waypointColor;

	/// <summary>
	/// The directory where this slide was loaded from or saved at
	/// </summary>
	[NonSerialized]
	public SlideContainer parent;

	/// <summary>
	/// The file containing the marker (only for markerV2!).
	/// it can either contain the marker image files in the root folder or a zip (both work),
	/// </summary>
	internal FileX markerPathAbsolute;

	[NonSerialized]
	public GameObject createdSlideObject;
	internal UnityAction onHideAction;

	/// <summary>
	/// Constructor used for serialization only, use Slide (SlideContainer parent) instead
	/// </summary>
	[Obsolete ("Only for serialization, use the other constructor", true)]
	public Slide ()
	{
	}

	/// <summary>
	/// Fills metadata from the running application and device, so a new slide always starts with
	/// non-null metadata.
	/// </summary>
	public Slide (SlideContainer parent)
	{
		this.parent = parent;
		this.metadata = new SlideMetadata ();
		metadata.createdWith = SystemHelper.applicationInfo;
		metadata.deviceInformation = SystemHelper.deviceInformation;
	}

	#region Cleanup
	[NonSerialized]
	internal bool destroyed;

	public bool isDestroyed()
	{
		return destroyed;
	}

	/// <summary>
	/// Every guarded accessor calls this, so any read or write after the slide is flagged destroyed
	/// throws.
	/// </summary>
	public void throwExceptionWhenDestroyed() {
		if (destroyed) {
			throw Log.e ("The slide was destroyed but still used");
		}
	}
	#endregion

	public bool hasSlideNodes(){
		throwExceptionWhenDestroyed ();
		// True also when children are only summarized and not yet loaded, so it does not trigger
		// the lazy load.
		return hasLoadedSlideNodes () || !CollectionExtensions.isNullOrEmpty(slideNodesSummary);
	}

	public bool hasLoadedSlideNodes(){
		throwExceptionWhenDestroyed ();
		return internalIsSlideNodesNotNull ();
	}

	[Obsolete ("set to obsolete so that the slideNodes field can be used")]
	private bool internalIsSlideNodesNotNull()
	{
		// Reads the raw field, so unlike slideNodesV2 it never starts a load.
		var result = this.slideNodes != null;
		if (result) {
			// Loaded children alongside a url or summary is logged as an invalid format, but the
			// result is still returned.
			if (slideNodesUrl != null || !CollectionExtensions.isNullOrEmpty(slideNodesSummary)) {
				Log.e ("internalIsSlideNodesNotNull: Slide has an invalid format. SlideID: " + sId);
			}
		}
		return result;
	}

	internal bool hasAnimations()
	{
		return containsAnimations(nodes);
	}

	/// <summary>
	/// Recurses through child nodes depth-first and stops at the first node with keyframes; a null
	/// list counts as none.
	/// </summary>
	public static bool containsAnimations(List<Node> nodes)
	{
		if (nodes == null)
		{
			// fast fail if no elements are present anymore
			return false;
		}
		foreach (Node node in nodes)
		{
			if (node.animationKeyFrames != null)
			{
				return true;
			}
			else if (node.nodes != null && containsAnimations(node.nodes))
			{
				return true;
			}
		}
		return false;
	}

	public override string ToString() {
		// Shown as "[ar]Hall (id=42)" for a 3D slide named Hall with sId 42.
		return "[" + slideType + "]" + (slideName ?? "") + " (id=" + sId + ")";
	}

	[Obsolete ("Only for loading old serialized models, use slideName instead!", true)]
	public string name {set{slideName = value;}}

	[Obsolete ( "Only for loading old serialized models, use getters and setters now!", true )]
	public long id {
		set {
			throwExceptionWhenDestroyed ();
			// An id of zero from an old model is ignored so it does not overwrite an id already
			// set.
			if (value != 0) {
				this.sId = value;
			}
		}
	}

	[Obsolete("only for serialization of old tours, Use localPhotosForMarkerV3 now!", true)]
	public List<FileX> relatedPhotos {
		set {
			foreach (var relatedPhoto in value) {
				this.addRelatedPhoto (relatedPhoto);
			}
		}
	}

	[Obsolete( "Only for loading old serialized models, use getters and setters now!", true )]
	public DateTime timestamp {
		set {
			// DateTime.MinValue means the old model had no timestamp, so it is skipped.
			if (!value.Equals (DateTime.MinValue))
				this.setTimeStamp (value);
		}
	}

	[Obsolete( "Only for loading old serialized models, use getters and setters now!", true )]
	public Float4 position {
		set {
			this.setPositionOnFp (value, null);
		}
	}

	public Node getOuterGroupNode(string groupId)
	{
		// An empty or null groupId never matches and returns null after logging.
		if (CoreStringExtensions.isNullOrEmpty (groupId)) {
			Debug.LogError ("Passed groupId was emtpy");
			return null;
		}
		foreach (Node node in this.nodes) {
			if (groupId.Equals (node.groupId)) {
				return node;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns a list of all group nodes (=layers) in this slide which do have a non-null and non-empty groupID
	/// </summary>
	public List<Node> getOuterGroupNodes()
	{
		List<Node> layers = new List<Node> ();
		foreach (Node node in this.nodes) {
			if (node.isModelGroupNode ()) {
				layers.Add (node);
			}
		}
		return layers;
	}

	public bool switchActiveGroupTo(Node targetGroup, bool layerEnabled)
	{
		targetGroup.setGroupVisibility (layerEnabled);
		// Only enabling a layer in single-layer mode hides the others; disabling never touches
		// other layers.
		if(layerEnabled && this.allowOnlyOneActiveLayer){
			//disable all others
			foreach (Node innerNode in getOuterGroupNodes()) {
				// Compares with Equals, so a node equal to the target but a different instance is
				// not hidden either.
				if(!innerNode.Equals(targetGroup)){
					innerNode.setGroupVisibility (false);
				}
			}
		}
		return true;
	}


	public static long generateNewSlideId()
	{
		// Ids from this are only as unique as the timestamp resolution; two slides made in the
		// same tick collide.
		return DateTime.UtcNow.toUnixTimestamp ();
	}

	public static long GenerateNewSlideIdWithOffset () {
		// Adds a random value in the range 0 to int.MaxValue minus one to lower the chance of
		// collisions when many slides are made at once.
		return Slide.generateNewSlideId () + UnityEngine.Random.Range (0, int.MaxValue);
	}

	/// <summary>
	/// Equality uses only sId and slideName; two slides with the same id and name but different
	/// content compare equal.
	/// </summary>
	public bool Equals(Slide other)
	{
		return ReferenceEquals(other, this) || other!=null && sId == other.sId && slideName == other.slideName;
	}
}
