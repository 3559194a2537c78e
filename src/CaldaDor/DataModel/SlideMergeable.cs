/*
 * Wraps a Slide in a tree element that the merge machinery can compare and merge three ways: base,
 * local and online. The constructor builds the tree by recursion, turning the Slide's nodes into
 * NodeMergeable children and its slideNodesV2 into child SlideMergeable instances that share the
 * same container root. Once the tree exists, initializeOrders records the id order of child slides
 * and nodes, and collectElementsInRoots collects the node dictionary that mergeAttributes later
 * hands to the merge manager as nodeDict. diff returns only the first difference it finds, so the
 * order of its checks decides which change is reported. The other members move a slide between
 * parents and keep its floorplan waypoint in step with its parent.
 */
using System;
using System.Collections.Generic;
using CaldaDor;
using UcHoloplayer.DataModel;
using Version = UcHoloplayer.DataModel.Version;
using RenraVo.SimpleUi.Util;

namespace CaldaDor.DataModel
{
/// <summary>
/// As a child it is keyed by its long sId inside a SlideContainerMergeable. As a tree root it owns
/// NodeMergeable children keyed by string ids.
/// </summary>
public class SlideMergeable : MergeableChildBase<long, SlideMergeable, SlideContainerMergeable>, IMergeableTreeRoot<string, SlideMergeable, NodeMergeable>
{
	/// <summary>
	/// Null for a top-level slide. removeElement uses this to choose between the container's slides
	/// list and the parent's slideNodes.
	/// </summary>
	public SlideMergeable parentSlide;
	public List<SlideMergeable> slideNodes;
	public List<NodeMergeable> nodes;
	/// <summary>
	/// The container root, shared by every slide in one tree. The constructor passes the same root
	/// down to each nested slide.
	/// </summary>
	public SlideContainerMergeable parent;
	public long sId;
	public string slideName;
	public string slideDescription;
	public string thumbnailUrl;
	public Float4 savedCamRot;
	public SlideCam camera;
	public Floorplan floorplanDetails;
	public MarkerV3 markerV3;
	public Labels labels;
	public string waypointColor;
	public long cinematicDuration;
	public string marker;
	public string markerUrl;
	public float markerHeight;
	public float markerWidth;
	public string pointcloudName;
	public string pointcloudUrl;
	public string pointcloudUuid;
	public MeasurementTools measurementTools;
	public MarkerV2 markerV2;
	public GPSData gpsData;
	public SlideMetadata metadata;
	public long timeStamp;
	public Float4 parent_floorplan_pos_temp;
	public string slideType;
	public string markerType;
	public string htmlPath;
	public string origFile;
	public LiveStream livestream;
	public string slideNodesUrl;
	public SlideNodesSummary slideNodesSummary;
	public ChildrenElements childrenUUIDs;

	/// <summary>
	/// Copies the Slide's values, then recurses into nodes and slideNodesV2. Each nested slide gets
	/// this instance as its parentSlide and the same root, so a whole slide tree is built in one
	/// call.
	/// </summary>
	public SlideMergeable(Slide slideObject, SlideContainerMergeable root, SlideMergeable parentSlide)
	{
		this.parent = root;
		this.parentSlide = parentSlide;

		sId = slideObject.sId;
		slideName = slideObject.slideName;
		slideDescription = slideObject.slideDescription;
		thumbnailUrl = slideObject.thumbnailUrl;
		savedCamRot = slideObject.savedCamRot;
		camera = slideObject.camera;
		floorplanDetails = slideObject.floorplanDetails;
		markerV3 = slideObject.markerV3;
		labels = slideObject.labels;
		cinematicDuration = slideObject.cinematicDuration;
		marker = slideObject.marker;
		markerUrl = slideObject.markerUrl;
		markerHeight = slideObject.markerHeight;
		markerWidth = slideObject.markerWidth;
		pointcloudName = slideObject.pointcloudName;
		pointcloudUrl = slideObject.pointcloudUrl;
		pointcloudUuid = slideObject.pointcloudUuid;
		measurementTools = slideObject.measurementTools;
		markerV2 = slideObject.markerV2;
		gpsData = slideObject.gpsData;
		timeStamp = slideObject.timeStamp;
		parent_floorplan_pos_temp = null;
		slideType = slideObject.slideType;
		markerType = slideObject.markerType;
		htmlPath = slideObject.htmlPath;
		livestream = slideObject.livestream;
		slideNodesUrl = slideObject.slideNodesUrl;
		slideNodesSummary = slideObject.slideNodesSummary;
		metadata = slideObject.metadata;
		childrenUUIDs = slideObject.childrenUUIDs;
		waypointColor = slideObject.waypointColor;

		nodes = new List<NodeMergeable>();
		if (slideObject.nodes != null)
		{
			// The null-entry cleanup runs before wrapping, so each element passed to NodeMergeable
			// comes from the cleaned list.
			slideObject.nodes.removeAllNullEntries();
			foreach (Node node in slideObject.nodes)
			{
				nodes.Add(new NodeMergeable(node, this));
			}
		}

		// The list is created even when slideNodesV2 is null, so getChildren returns an empty list
		// rather than null for a slide without children.
		slideNodes = new List<SlideMergeable>();
		if (slideObject.slideNodesV2 != null)
		{
			slideObject.slideNodesV2.removeAllNullEntries();
			foreach (Slide slide in slideObject.slideNodesV2)
			{
				slideNodes.Add(new SlideMergeable(slide, root, this));
			}
		}
	}

	/// <summary>
	/// Must run before getOriginalNodeOrder is read, because nodeOrder is assigned only here.
	/// Recursion fills childOrder for every nested slide, then fills nodeOrder and calls
	/// initializeOrders on each node of this slide.
	/// </summary>
	public void initializeOrders()
    {
		childOrder = getChildren().sIdArrayFromTreeChildArray<long, SlideMergeable, SlideContainerMergeable>();

		foreach (SlideMergeable slideNode in getChildren())
        {
			slideNode.initializeOrders();
        }

		nodeOrder = getNodes().sIdArrayFromTreeChildArray<string, NodeMergeable, SlideMergeable>();
		foreach (NodeMergeable node in getNodes())
        {
			node.initializeOrders();
        }
    }

	/// <summary>
	/// Acts only when the parent slide is a floorplan; otherwise the call does nothing. A non-null
	/// waypoint is placed at (x, y) with the z and w components set to 0. A null waypoint removes
	/// the slide's floorplan item.
	/// </summary>
	public void setWaypoint(FloorplanItem waypoint)
	{
		if (parentSlide != null && parentSlide.isFloorplanSlide())
		{
			if (waypoint != null)
			{
				this.setPositionOnFp(new Float4(waypoint.x, waypoint.y, 0f, 0f), parentSlide);
			}
			else
			{
				this.removeFloorplanItemOfSlide();
			}
		}
	}

	/// <summary>
	/// Returns the node id order captured by initializeOrders, or null if that has not run yet.
	/// </summary>
	public List<string> getOriginalNodeOrder()
	{
		return nodeOrder;
	}

    Dictionary<string, int> nodeIndexMap;
	public void setNodeIndexMap(Dictionary<string, int> map)
	{
		nodeIndexMap = map;
	}

	public Dictionary<string, int> getNodeIndexMap()
    {
		return nodeIndexMap;
    }

	List<string> nodeOrder;

	/// <summary>
	/// Returns null when the slide has no parent floorplan, so a slide that is not on a floorplan
	/// has no waypoint to merge.
	/// </summary>
	public FloorplanItem getWaypoint()
	{
		if (this.getParentFloorplan() == null)
		{
			return null;
		}
		else
		{
			return this.getFloorplanItem();
		}
	}

    /// <summary>
    /// Private field, assigned only by collectElementsInRoots and read by getNodeDictionary and
    /// mergeAttributes.
    /// </summary>
    Dictionary<string, MergeableTreeNode<string, NodeMergeable, SlideMergeable>> nodeDict;
	/// <summary>
	/// Takes the node dictionary from the first version that exists, in the order base, local,
	/// online. If base exists but its dictionary is null, local and online are not consulted. In
	/// that case, or when no version exists, a new dictionary is created and stored on the node for
	/// the requested version. The nodes of this slide are then collected into it against
	/// treeNode.baseVersion.
	/// </summary>
	public override DifferenceString collectElementsInRoots(MergeableTreeNode<long, SlideMergeable, SlideContainerMergeable> treeNode, Version version, MergeManager m)
	{
		Dictionary<string, MergeableTreeNode<string, NodeMergeable, SlideMergeable>> dict = null;
		if (treeNode.baseVersion != null)
		{
			dict = treeNode.baseVersion.getNodeDictionary();
		}
		else
		{
			if (treeNode.localVersion != null)
			{
				dict = treeNode.localVersion.getNodeDictionary();
			}
			else
			{
				if (treeNode.onlineVersion != null)
				{
					dict = treeNode.onlineVersion.getNodeDictionary();
				}
			}
		}

		if (dict == null)
        {
			dict = new Dictionary<string, MergeableTreeNode<string, NodeMergeable, SlideMergeable>>();
			// Storing the new dictionary on the version's node lets later getNodeDictionary calls
			// and mergeAttributes see the same instance.
			treeNode.getNode(version).nodeDict = dict;
		}

		return dict.collectAndProcessTreeChildren(getNodes(), version, m, treeNode.baseVersion);
	}

	public Dictionary<string, MergeableTreeNode<string, NodeMergeable, SlideMergeable>> getNodeDictionary()
    {
		return nodeDict;
    }

	public override string getType()
	{
		return this.typeFromSlide();
	}

	public override string getName()
	{
		return this.nameFromSlide();
	}

	public override SlideContainerMergeable getRoot()
	{
		return parent;
	}

    public override SlideMergeable getParent()
    {
		return parentSlide;
    }

    public override List<SlideMergeable> getChildren()
	{
		return slideNodes;
	}

	/// <summary>
	/// A null argument is replaced by an empty list, so later Add and Find calls on slideNodes do
	/// not hit null.
	/// </summary>
	public override void setChildren(List<SlideMergeable> newChildren)
	{
		if (newChildren != null)
		{
			slideNodes = newChildren;
		}
		else
		{
			slideNodes = new List<SlideMergeable>();
		}
	}

	public List<NodeMergeable> getNodes()
	{
		return nodes;
	}

	public void setNodes(List<NodeMergeable> newNodes)
	{
		if (newNodes != null)
		{
			nodes = newNodes;
		}
		else
		{
			nodes = new List<NodeMergeable>();
		}
	}

	/// <summary>
	/// The node's own parent field is cleared and parentSlide points here, so the node is attached
	/// to this slide rather than to a root.
	/// </summary>
	public void addNode(NodeMergeable newNode, Dictionary<string, int> order)
	{
		nodes.Add(newNode);
		newNode.parentSlide = this;
		newNode.parent = null;
	}

	/// <summary>
	/// addSlideOnParent runs first, using the slide's current floorplan item. The parent links are
	/// updated only afterwards, so that call still sees the slide's old parent links.
	/// </summary>
	public override void addChild(SlideMergeable slideToAdd, Dictionary<long, int> order, bool assertSlideAddedToIncorrectParent = true)
	{
		slideToAdd.addSlideOnParent(slideToAdd.getFloorplanItem(), this, order, assertSlideAddedToIncorrectParent);
		slideToAdd.parent = parent;
		slideToAdd.parentSlide = this;
	}

	/// <summary>
	/// Returns the first difference found, as a short title and a detail, or null when none is
	/// found. The checks run in this order: id, name, description, thumbnail, default view, date,
	/// waypoint, waypoint colour, floorplan or marker details, labels, child slides, then nodes.
	/// For example, a slide that was both renamed and re-dated reports only "Scene renamed".
	/// </summary>
	public override DifferenceString diff(SlideMergeable other)
	{
		DifferenceString result = null;

		if (this == other)
		{
			return null;
		}

		if (this == null)
		{
			return new DifferenceString(Tex.t("{0} added", other.stringFromSlide()), null);
		}

		if (other == null)
		{
			return new DifferenceString(Tex.t("{0} deleted", this.stringFromSlide()), null);
		}         

		if (this.sId != other.sId)
		{
			return new DifferenceString(Tex.t("SlideID changed"), Tex.t("New SlideID: {0}", other.sId));
		}

		if (this.slideName != other.slideName)
		{
			return new DifferenceString(Tex.t("Scene renamed"), Tex.t("New name: {0}", other.slideName));
		}

		if (this.slideDescription != other.slideDescription)
		{
			return new DifferenceString(Tex.t("Description changed"), Tex.t("New description: {0}", other.slideDescription));
		}

		if (this.thumbnailUrl != other.thumbnailUrl)
		{
			return new DifferenceString(Tex.t("Thumbnail changed"), Tex.t("New thumbnail image"));
		}

		if (this.savedCamRot != other.savedCamRot)
		{
			return new DifferenceString(Tex.t("Default view changed"), Tex.t("Default view changed"));
		}

		if (this.camera != null)
		{
			if (!this.camera.Equals(other.camera))
			{
				return new DifferenceString(Tex.t("Default view changed"), Tex.t("Default view changed"));
			}
		}
		else
		{
			if (other.camera != null)
			{
				return new DifferenceString(Tex.t("Default view of Slide {0} deleted", this.stringFromSlide()), Tex.t("Default view of Slide {0} deleted", this.stringFromSlide()));
            }
        }

		if (this.timeStamp != other.timeStamp)
		{
			// A timestamp of 0 is shown as the literal "0" rather than converted to a UTC date.
			return new DifferenceString(Tex.t("Date changed"), Tex.t("New date: {0}", other.timeStamp != 0L ? other.getTimeStampUtc().ToString() : "0"));
		}

		if (!this.sameWaypoint(other))
		{
			return new DifferenceString(Tex.t("Waypoint changed"), Tex.t("Waypoint changed"));
		}

		if (this.waypointColor != other.waypointColor)
		{
			return new DifferenceString(Tex.t("Waypoint color changed"), (other.waypointColor.isNullOrEmpty() ? Tex.t("Waypoint color deleted") : Tex.t("New waypoint color: {0}", Tex.t("<color={0}>{1}</color>", other.waypointColor, Tex.t("color")))));
		}

		// floorplanDetails is compared only for floorplan slides, and markerV3 only for 360 or
		// AR-with-marker slides. Otherwise those fields are ignored by diff.
		if (this.isFloorplanSlide())
		{
			result = this.floorplanDetails.findFirstDifferentVariable(other.floorplanDetails);
			if (result != null)
			{
				return result;
			}
		}

		if (this.is360Slide() || this.isArWithMarkerSlide())
		{
			result = this.markerV3.findFirstDifferentVariable(other.markerV3);
			if (result != null)
			{
				return result;
			}
		}

        result = this.labels.findFirstDifferentVariable(other.labels);
		if (result != null)
		{
			return result;
		}

        // Child slides are matched by sId. Children labelled New are skipped on this side, so a
        // newly added child is not reported as deleted. The first child that is missing on the
        // other side, or that differs there, ends the comparison.
        if (this.slideNodes != null && this.slideNodes.Count > 0)
        {
            if (other.slideNodes != null)
            {
                foreach (SlideMergeable s in this.slideNodes)
                {
                    if (s.getLabel() != NodeLabel.New)
                    {
                        SlideMergeable bS = other.slideNodes.Find(x => x.sId.Equals(s.sId));
                        if (bS != null)
                        {
                            result = s.findFirstDifferentVariable(bS);
                            if (result != null)
                            {
                                return result;
                            }
                        }
                        else
                        {
                            return new DifferenceString(Tex.t("{0} deleted", s.typeFromSlide()), Tex.t("{0} deleted from {1}", s.stringFromSlide(), this.stringFromSlide()));
                        }
                    }
                }
            }
            else
            {
                return new DifferenceString(Tex.t("Elements of type {0} deleted", this.childTypeOfSlide()), Tex.t("Elements from type {0} deleted from {1}", this.childTypeOfSlide(), this.stringFromSlide()));
            }
        }

        // Second pass, from the other side: a child present only in other is reported as added.
        // Children found on both sides are compared again with the arguments swapped, and no
        // New-label filter applies here.
        if (other.slideNodes != null && other.slideNodes.Count > 0)
        {
            if (this.slideNodes != null)
            {
                foreach (SlideMergeable s in other.slideNodes)
                {
                    SlideMergeable bS = this.slideNodes.Find(x => x.sId.Equals(s.sId));
                    if (bS != null)
                    {
                        result = s.findFirstDifferentVariable(bS);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                    else
                    {
                        return new DifferenceString(Tex.t("{0} added", s.typeFromSlide()), Tex.t("{0} added to {1}", s.stringFromSlide(), other.stringFromSlide()));
                    }
                }
            }
            else
            {
                return new DifferenceString(Tex.t("Elements of type {0} added", this.childTypeOfSlide()), Tex.t("Elements of type {0} added to {1}", this.childTypeOfSlide(), this.stringFromSlide()));
            }
        }

        // Nodes are matched by getID. When several nodes in other share an id, an error is logged
        // and only the first match is diffed. For example, with nodes A and B here and only A in
        // other, A is diffed, and B then yields "deleted".
        if (nodes != null && nodes.Count > 0)
        {
            if (other.nodes != null)
            {
                foreach (NodeMergeable n in nodes)
                {
                    List<NodeMergeable> bN = other.nodes.FindAll(x => x.getID().Equals(n.getID()));
                    if (!bN.isNullOrEmpty())
                    {
                        if (bN.Count > 1)
                        {
                            Log.e("Slide " + other.sId + " has " + bN.Count + " nodes with the same guid " + n.getID());
                        }
                        result = n.diff(bN[0]);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                    else
                    {
                        return new DifferenceString(Tex.t("{0} deleted", n.typeStringFromNode()), Tex.t("{0} deleted from {1}", n.typeStringFromNode(), this.stringFromSlide()));
                    }
                }
            }
            else
            {
                return new DifferenceString(Tex.t("Objects deleted"), Tex.t("Objects deleted in {0}", this.stringFromSlide()));
            }
        }

        // Mirror pass over other's nodes, where a node with no match here is reported as added.
        // The log message names other's sId even though the duplicates it counts are in this
        // slide's list.
        if (other.nodes != null && other.nodes.Count > 0)
        {
            if (nodes != null)
            {
                foreach (NodeMergeable n in other.nodes)
                {
                    List<NodeMergeable> tN = nodes.FindAll(x => x.getID().Equals(n.getID()));
                    if (!tN.isNullOrEmpty())
                    {
                        if (tN.Count > 1)
                        {
                            Log.e("Slide " + other.sId + " has " + tN.Count + " nodes with the same guid " + n.getID());
                        }
                        result = n.diff(tN[0]);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                    else
                    {
                        return new DifferenceString(Tex.t("{0} added", n.typeStringFromNode()), Tex.t("{0} added to {1}", n.typeStringFromNode(), other.stringFromSlide()));
                    }
                }
            }
            else
            {
                return new DifferenceString(Tex.t("Objects added"), Tex.t("Objects added to {0}", this.stringFromSlide()));
            }
        }

        return result;
	}

	public override long getElementID()
	{
		return this.sId;
	}

	/// <summary>
	/// Three-way merge onto this instance, where this holds the base values, localElement the local
	/// copy and onlineElement the online copy. Values that are merged are written back to this
	/// through the setter lambdas, except cinematicDuration, which is assigned to this directly.
	/// </summary>
	public override void mergeAttributes(SlideMergeable localElement, SlideMergeable onlineElement, MergeManager mM)
	{
		mM.visitObject(localElement.getType(), localElement.getName());

		// This branch is taken only when this base slide is a location marker and both local and
		// online are 360 slides with a markerV3 but are not equal. Per-attribute merging is then
		// skipped in favour of copying one whole side.
		if (this.isLocationMarkerSlide() && onlineElement.is360Slide() && onlineElement.markerV3 != null && localElement.is360Slide() && localElement.markerV3 != null && !onlineElement.Equals(localElement))
		{
			// local and online version differ on a location marker (real 360)
			// always use the newer version of this 360 location marker
			// this is required because it may have annotations attached to it that we cannot process in the merge algorithm
			SlideMergeable newerVersion = onlineElement.timeStamp > localElement.timeStamp ? onlineElement : localElement;

            cinematicDuration = newerVersion.cinematicDuration;
            slideName = newerVersion.slideName;
            slideDescription = newerVersion.slideDescription;
            thumbnailUrl = newerVersion.thumbnailUrl;
            camera = newerVersion.camera;
            savedCamRot = newerVersion.savedCamRot;
            timeStamp = newerVersion.timeStamp;
            marker = newerVersion.marker;
            markerUrl = newerVersion.markerUrl;
            htmlPath = newerVersion.htmlPath;
            origFile = newerVersion.origFile;
            markerHeight = newerVersion.markerHeight;
            markerWidth = newerVersion.markerWidth;
            pointcloudName = newerVersion.pointcloudName;
            pointcloudUrl = newerVersion.pointcloudUrl;
            pointcloudUuid = newerVersion.pointcloudUuid;
            markerType = newerVersion.markerType;

            measurementTools = newerVersion.measurementTools;
            markerV2 = newerVersion.markerV2;
            markerV3 = newerVersion.markerV3;
			labels = newerVersion.labels;
			gpsData = newerVersion.gpsData;
			metadata = newerVersion.metadata;
            childrenUUIDs = newerVersion.childrenUUIDs;
		}
		else
		{
		// cinematicDuration is assigned to this directly, not through a setter lambda like the
		// other attributes below.
		MergeRes durationMergeRes = localElement.cinematicDuration.checkAutomergeAttribute(this.cinematicDuration, onlineElement.cinematicDuration, mM, "Slide " + localElement.sId);
		// Starts from the local value and switches to online only for onlineUsed or conflict. For
		// example, with base 10, local 12 and online 15 in conflict, the result is 15.
		cinematicDuration = localElement.cinematicDuration;

		if (durationMergeRes == MergeRes.onlineUsed)
		{
			cinematicDuration = onlineElement.cinematicDuration;
		}

		if (durationMergeRes == MergeRes.conflict)
		{
			// merge conflict, always use higher duration
			if (cinematicDuration < onlineElement.cinematicDuration)
			{
				cinematicDuration = onlineElement.cinematicDuration;
			}
		}

		localElement.slideName.mergeAttribute(this.slideName, onlineElement.slideName, mM, Tex.t("Name"), (string x) => { slideName = x; });
		localElement.slideDescription.mergeAttribute(this.slideDescription, onlineElement.slideDescription, mM, Tex.t("Description"), (string x) => { slideDescription = x; });
		localElement.thumbnailUrl.mergeAttribute(this.thumbnailUrl, onlineElement.thumbnailUrl, mM, "Thumbnail URL", (string x) => { thumbnailUrl = x; }, isImageURL: true);
		localElement.camera.mergeAttribute(this.camera, onlineElement.camera, mM, Tex.t("Default view"), (SlideCam x) => { camera = x; });
		localElement.savedCamRot.mergeAttribute(this.savedCamRot, onlineElement.savedCamRot, mM, Tex.t("Default view"), (Float4 x) => { savedCamRot = x; });
		localElement.timeStamp.mergeAttribute(this.timeStamp, onlineElement.timeStamp, mM, Tex.t("Date"), (long x) => { timeStamp = x; });
		localElement.marker.mergeAttribute(this.marker, onlineElement.marker, mM, Tex.t("Sphere"), (string x) => { marker = x; });
		localElement.markerUrl.mergeAttribute(this.markerUrl, onlineElement.markerUrl, mM, Tex.t("Sphere image"), (string x) => { markerUrl = x; }, isImageURL: true);
		localElement.htmlPath.mergeAttribute(this.htmlPath, onlineElement.htmlPath, mM, "htmlPath", (string x) => { this.htmlPath = x; });
		localElement.origFile.mergeAttribute(this.origFile, onlineElement.origFile, mM, "origFile", (string x) => { origFile = x; });
		// Height and width are merged as one pair under a single label, each value written back
		// through its own setter, in that order.
		new float[] { localElement.markerHeight, localElement.markerWidth }.mergeAttribute(new float[] { this.markerHeight, this.markerWidth }, new float[] { onlineElement.markerHeight, onlineElement.markerWidth }, mM, Tex.t("Sphere image dimensions"), new Action<float>[] { (float x) => { this.markerHeight = x; }, (float x) => { this.markerWidth = x; } });
		localElement.pointcloudName.mergeAttribute(this.pointcloudName, onlineElement.pointcloudName, mM, Tex.t("point cloud name"), (string x) => { pointcloudName = x; });
		// The point cloud URL and UUID are merged together as a pair, the same way as the marker
		// dimensions.
		new string[] { localElement.pointcloudUrl, localElement.pointcloudUuid }.mergeAttribute(new string[] { this.pointcloudUrl, this.pointcloudUuid }, new string[] { onlineElement.pointcloudUrl, onlineElement.pointcloudUuid }, mM, "point cloud URL", new Action<string>[] { (string x) => { pointcloudUrl = x; }, (string x) => { pointcloudUuid = x; } });
		localElement.markerType.mergeAttribute(this.markerType, onlineElement.markerType, mM, "", (string x) => { markerType = x; });
		localElement.measurementTools.merge(this.measurementTools, onlineElement.measurementTools, (MeasurementTools x) => this.measurementTools = x, mM, localElement.slideName);
		localElement.markerV2.merge(this.markerV2, onlineElement.markerV2, (MarkerV2 x) => this.markerV2 = x, mM);

		// When the base has no markerV3 but both sides do, an empty MarkerV3 is created so that
		// merge gets a non-null base object.
		if (this.markerV3 == null && localElement.markerV3 != null && onlineElement.markerV3 != null)
		{
			this.markerV3 = new MarkerV3();
		}

		localElement.markerV3.merge(this.markerV3, onlineElement.markerV3, (MarkerV3 x) => this.markerV3 = x, this.sId.ToString(), mM);

		localElement.labels.merge(this.labels, onlineElement.labels, (Labels x) => this.labels = x, this.sId.ToString(), mM);

		localElement.mergeLivestream(this, onlineElement, mM);

		localElement.gpsData.mergeAttribute(this.gpsData, onlineElement.gpsData, mM, Tex.t("GPS data"), (GPSData x) => { this.gpsData = x; });

		localElement.metadata.merge(this.metadata, onlineElement.metadata, (SlideMetadata x) => { this.metadata = x; }, mM);

		localElement.floorplanDetails.merge(this.floorplanDetails, onlineElement.floorplanDetails, (Floorplan x) => { this.floorplanDetails = x; }, mM, localElement.slideName);

		// A missing childrenUUIDs on the base, local or online side is replaced by an empty
		// element list before merging. This writes into the localElement and onlineElement
		// instances as well as this one.
		if (childrenUUIDs == null)
		{
			childrenUUIDs = new ChildrenElements()
			{
				elements = new List<ChildrenElement>()
			};
		}

		if (localElement.childrenUUIDs == null)
		{
            localElement.childrenUUIDs = new ChildrenElements()
            {
                elements = new List<ChildrenElement>()
            };
        }

		if (onlineElement.childrenUUIDs == null)
        {
            onlineElement.childrenUUIDs = new ChildrenElements()
            {
                elements = new List<ChildrenElement>()
            };
        }

        localElement.childrenUUIDs.mergeChildrenUUIDs(childrenUUIDs, onlineElement.childrenUUIDs, mM, (ChildrenElements x) => { this.childrenUUIDs = x; });

        // Unlike the calls above, this call passes three extra false arguments to mergeAttribute.
        localElement.waypointColor.mergeAttribute(this.waypointColor, onlineElement.waypointColor, mM, Tex.t("waypoint color"), (string x) => { this.waypointColor = x; }, false, false, false);
		}

        // The waypoint is merged only when local and online share the same parent, and the result
        // is applied through setWaypoint. This also runs after the whole-copy branch above.
        if (MergeExtensions.sameParent<long, SlideMergeable, SlideContainerMergeable>(localElement, onlineElement))
		{
			localElement.getWaypoint().merge(getWaypoint(), onlineElement.getWaypoint(), mM, localElement.getName(), (FloorplanItem value) => setWaypoint(value));
		}

		// Uses the nodeDict that collectElementsInRoots stored, so that must have run on this
		// instance first. Otherwise null is passed here.
		mM.processChangesInIndexMap(nodeDict, this, localElement, onlineElement);
		mM.leaveObject();
	}

	internal bool destroyed;

	public string toString()
	{
		return this.typeFromSlide() + " " + this.nameFromSlide();
	}

	/// <summary>
	/// Does nothing when onlineRoot is null. If the parent is a floorplan and the slide kept the
	/// same parent, only its position is moved to the online floorplan item.
	/// </summary>
	public void moveToOnline(SlideMergeable parent, SlideMergeable online, SlideContainerMergeable onlineRoot)
	{
        if (onlineRoot != null)
		{
			if (parent != null && parent.isFloorplanSlide() && MergeExtensions.sameParent<long, SlideMergeable, SlideContainerMergeable>(this, online))
			{
                FloorplanItem onlineItem = online.getFloorplanItem();
                this.setPositionOnFp(onlineItem.GetPositionF4(), parent);
            }
            else
            {
                // The online item is read before enforceRemoveSlideFromHolo runs, and is then used
                // to re-attach the slide under the parent. With no parent, the slide is instead
                // added to the online root.
                FloorplanItem onlineItem = online.getFloorplanItem();
                this.enforceRemoveSlideFromHolo();

                if (parent != null)
                {
                    this.addSlideOnParent(onlineItem, parent, MergeManager.SlideContainerOrder);
                }
                else
                {
                    onlineRoot.addSlide(this);
                }
            }
        }
    }

    /// <summary>
    /// True when the parent differs from the base or the waypoint differs. Either change counts as
    /// a move.
    /// </summary>
    public override bool hasMoved(SlideMergeable baseNode)
	{
		return !MergeExtensions.sameParent<long, SlideMergeable, SlideContainerMergeable>(this, baseNode) || !this.sameWaypoint(baseNode);
	}

	/// <summary>
	/// Removes the first occurrence from the container's slides for a top-level slide, or from the
	/// parent slide's slideNodes otherwise. Nothing happens if the slide is not in that list.
	/// </summary>
	public override void removeElement()
	{
		if (parentSlide == null)
		{
			if (this.parent.slides.IndexOf(this) > -1)
			{
				this.parent.slides.RemoveAt(this.parent.slides.IndexOf(this));
			}
		}
		else
		{
			if (parentSlide.slideNodes.IndexOf(this) > -1)
			{
				parentSlide.slideNodes.RemoveAt(parentSlide.slideNodes.IndexOf(this));
			}
		}
	}

	/// <summary>
	/// The floorplan item is read before attaching to the new parent, and the same item is used for
	/// placement there. With a null parent, the slide goes to the root container instead.
	/// </summary>
	public void addToNode(SlideMergeable parent)
	{
		FloorplanItem fpItem = this.getFloorplanItem();

		// Add to the new parent
		if (parent != null)
		{
			this.addSlideOnParent(fpItem, parent, MergeManager.SlideContainerOrder);
		}
		else
		{
			// Scene
			this.getRoot().addSlide(this);
		}

		// Child slides are dropped after the slide is attached, so it arrives at the new parent
		// without nested slides.
		slideNodes = new List<SlideMergeable>();

		// Special handling for floorplan slides
		// We don't want to add the old hotspots as slides to the floorplan - they are panoramas
		// which will be added as actual new slides.
		if (this.isFloorplanSlide() && floorplanDetails != null)
		{
			floorplanDetails.hotspotsV2 = new List<FloorplanItem>();
		}
	}

	/// <summary>
	/// Two slides are equal exactly when findFirstDifferentVariable finds no difference.
	/// </summary>
	public override bool equals(SlideMergeable other)
	{
		return this.findFirstDifferentVariable(other) == null;
	}
}
}
