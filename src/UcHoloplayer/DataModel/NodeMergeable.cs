/*
 * Wraps a slide's scene node tree so it can be compared and merged across local, own and online
 * versions. The constructor copies each field from a Node and recursively wraps its non-null
 * children, giving every child the same slide and this node as its group. getID supplies the
 * identity used for matching, diff reports the first attribute that differs, and mergeAttributes
 * writes merged values back into this instance through setter lambdas. hasMoved, removeElement,
 * moveToOnline and addToNode move a node between a group's nodes list and the slide's nodes list,
 * keeping parent and parentSlide in step with the list that holds it.
 */
using System;
using System.Collections.Generic;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using static System.String;
using CaldaDor.DataModel;

namespace UcHoloplayer.DataModel
{
    public class NodeMergeable : MergeableChildBase<string, NodeMergeable, SlideMergeable>
    {
        public SlideMergeable parentSlide;
        /// <summary>
        /// Enclosing group node, or null when the node sits directly in parentSlide.nodes;
        /// removeElement, hasMoved and the add helpers all branch on this null.
        /// </summary>
        public NodeMergeable parent;
        
        /// <summary>
        /// Child nodes; the constructor and setChildren both leave this as a list rather than null.
        /// </summary>
        public List<NodeMergeable> nodes;

        public string type;
        public string groupId;
        public string modelGUID;
        public string displayName;
        public FileX localSrc;
        public string modelSource;
        public Float4 position;
        public Float4 scale;
        public Float4 rotation;
        public GameObject linkedGameObjectRef;
        /// <summary>
        /// Visibility flag that getGroupVisibility and setGroupVisibility mirror onto
        /// linkedGameObjectRef when one is linked.
        /// </summary>
        public bool showOnDefault;
        public HoloCommand command;
        public string color;
        public AnimationKeyFrames animationKeyFrames;
        public string fileUrl;
        public bool storedOnServer;
        public string createdBy;
        public long createdAt;
        public long modifiedAt;
        public MarkupData markupData;
        
        public string fileName;
        public string associatedBlobKey;
        public string objFileName;
        public string ressource;
        public string mtlFileName;
        public int texSide;
        internal bool destroyed;


        public NodeMergeable(Node nodeObject, SlideMergeable parentSlide, NodeMergeable group = null)
        {
            this.parentSlide = parentSlide;
            this.parent = group;
            this.type = nodeObject.type;
            this.groupId = nodeObject.groupId;
            this.modelGUID = nodeObject.modelGUID;
            this.displayName = nodeObject.displayName;
            this.localSrc = nodeObject.localSrc;
            this.modelSource = nodeObject.modelSource;
            this.position = nodeObject.position;
            this.scale = nodeObject.scale;
            this.rotation = nodeObject.rotation;
            this.linkedGameObjectRef = nodeObject.linkedGameObjectRef;
            // Visibility comes from the Node's getGroupVisibility method rather than from a plain
            // field copy.
            this.showOnDefault = nodeObject.getGroupVisibility();
            this.command = nodeObject.command;
            this.color = nodeObject.color;
            this.animationKeyFrames = nodeObject.animationKeyFrames;
            this.fileUrl = nodeObject.fileUrl;
            this.storedOnServer = nodeObject.storedOnServer;
            this.createdBy = nodeObject.createdBy;
            this.createdAt = nodeObject.createdAt;
            this.modifiedAt = nodeObject.modifiedAt; 
            this.markupData = nodeObject.markupData;
            this.fileName = nodeObject.fileName;
            this.associatedBlobKey = nodeObject.associatedBlobKey;
            this.objFileName = nodeObject.objFileName;
            this.ressource = nodeObject.ressource;
            this.mtlFileName = nodeObject.mtlFileName;
            this.texSide = nodeObject.texSide;


            this.nodes = new List<NodeMergeable>();
            if (nodeObject.nodes != null)
            {
                // Null entries are stripped from the source Node's list first, so no wrapper is
                // built for a null child; this changes nodeObject.nodes itself.
                nodeObject.nodes.removeAllNullEntries();
                foreach (Node node in nodeObject.nodes)
                {
                    // Each child shares this node's slide and records this node as its group, so
                    // the whole subtree points at one parentSlide.
                    nodes.Add(new NodeMergeable(node, this.parentSlide, this));
                }
            }
        }
        
        /// <summary>
        /// Identity depends on type. "ToolDefault", "2dModel" and "3dModel" use modelGUID,
        /// "ModelGroup" uses groupId, and any other type yields "-1". A null type throws here,
        /// because Equals is called on it.
        /// </summary>
        public string getID() {
            if (type.Equals("ToolDefault") || type.Equals("2dModel") || type.Equals("3dModel"))
            {
                return modelGUID;
            }
            if (type.Equals("ModelGroup"))
            {
                return groupId;
            }
            return "-1";
        }

        /// <summary>
        /// Besides returning the flag, this pushes it onto the linked GameObject, so simply reading
        /// visibility (as mergeAttributes does for all three versions) also syncs each object's
        /// active state.
        /// </summary>
        internal bool getGroupVisibility()
        {
            if (linkedGameObjectRef != null)
                linkedGameObjectRef.aEx_SetActive(showOnDefault);
            return showOnDefault;
        }
        
        /// <summary>
        /// The GameObject update and the "showLayer" broadcast happen only when a GameObject is
        /// linked; otherwise only the flag changes.
        /// </summary>
        internal void setGroupVisibility(bool groupVisible)
        {
            showOnDefault = groupVisible;
            if (linkedGameObjectRef != null)
            {
                linkedGameObjectRef.aEx_SetActive(showOnDefault);
                EventBus.Broadcast("showLayer", displayName, groupVisible);
            }
        }

        public bool isMarkup() => this.markupData != null && this.markupData.isMarkup;

        /// <summary>
        /// Initialized order of this node and childnodes from current children.
        /// </summary>
        public void initializeOrders() {
            // Builds childOrder from the current children's IDs, then recurses depth-first so
            // every descendant gets its own order too.
            this.childOrder = getChildren().sIdArrayFromTreeChildArray<string, NodeMergeable, SlideMergeable>();
            foreach (NodeMergeable c in getChildren()) c.initializeOrders();
        }

        public override DifferenceString collectElementsInRoots(
            MergeableTreeNode<string, NodeMergeable, SlideMergeable> treeNode,
            Version version, MergeManager m)
        {
            return null;
        }

        public override SlideMergeable getRoot()
        {
            return parentSlide;
        }

        public override NodeMergeable getParent()
        {
            return parent;
        }

        public override string getName()
        {
            return displayName;
        }

        public override string getType()
        {
            return this.typeStringFromNode();
        }

        public override void mergeAttributes(
            NodeMergeable localElement, 
            NodeMergeable onlineElement,
            MergeManager mM)
        {
            // Opens a named context on the merge manager that the leaveObject call at the end of
            // this method closes, so any attribute merges added here must stay between the two.
            mM.visitObject(localElement.getType(), $"<b>{localElement.getName()}</b>");
            // handle File Objects:
            if (localElement.localSrc.isNotNullAndExists() && !localElement.localSrc.Equals(onlineElement.localSrc))
            {
                // A changed local file is only logged; localSrc itself is not merged, so this node
                // keeps its own value.
                Log.e("File in Node " + localElement.getID() + " was changed.");
            }

            // Local, own and online visibility are passed with a setter that goes through
            // setGroupVisibility, so a merged value also toggles the linked GameObject and
            // broadcasts "showLayer".
            MergeExtensions.mergeAttribute(
                localElement.getGroupVisibility(),
                this.getGroupVisibility(),
                onlineElement.getGroupVisibility(),
                mM,
                "show on default", x => this.setGroupVisibility(x));
            { // position, rotation and scale:
                // 2d objects have no Rotation in their node: position.w holds Rotation)
                if (localElement.type == "2dModel" || localElement.modelSource == "dropped_2d_tool") {
                    // The three arrays and the setter array are matched by index, so position and
                    // scale must stay in the same order in all four.
                    MergeExtensions.mergeAttribute(
                        new[] { localElement.position, localElement.scale },
                        new[] { this.position, this.scale },
                        new[] { onlineElement.position, onlineElement.scale },
                        mM,
                        Tex.t("Orientation"),
                        new Action<Float4>[]
                        {
                            x => this.position = x,
                            x => this.scale = x
                        });
                } else {
                    // Same index-aligned layout as the 2D branch, with rotation placed second in
                    // every array.
                    MergeExtensions.mergeAttribute(
                        new[] { localElement.position, localElement.rotation, localElement.scale },
                        new[] { this.position, this.rotation, this.scale },
                        new[] { onlineElement.position, onlineElement.rotation, onlineElement.scale },
                        mM,
                        Tex.t("Orientation"),
                        new Action<Float4>[]
                        {
                            x => this.position = x,
                            x => this.rotation = x,
                            x => this.scale = x
                        });
                }
            }


            // Command and markup data use their own merge helpers and receive modelGUID, unlike
            // the plain attributes below.
            MergeExtensions.merge(localElement.command, this.command, onlineElement.command, x => this.command = x, localElement.modelGUID, mM);
            MergeExtensions.mergeMarkupData(localElement.markupData, this.markupData, onlineElement.markupData, x => this.markupData = x, localElement.modelGUID, mM);

            MergeExtensions.mergeAttribute(localElement.color, this.color, onlineElement.color, mM, Tex.t("color"), x => this.color = x);
            MergeExtensions.mergeAttribute(localElement.fileUrl, this.fileUrl, onlineElement.fileUrl, mM, "fileUrl", x => this.fileUrl = x);
            MergeExtensions.mergeAttribute(localElement.displayName, this.displayName, onlineElement.displayName, mM, Tex.t("Title"), x => this.displayName = x);
            MergeExtensions.mergeAttribute(localElement.animationKeyFrames, this.animationKeyFrames, onlineElement.animationKeyFrames, mM, Tex.t("animation"), x => this.animationKeyFrames = x);
            MergeExtensions.mergeAttribute(localElement.fileName, this.fileName, onlineElement.fileName, mM, Tex.t("file name"), x => this.fileName = x);
            MergeExtensions.mergeAttribute(localElement.associatedBlobKey, this.associatedBlobKey, onlineElement.associatedBlobKey, mM, "associated blob key", x => this.associatedBlobKey = x);
            MergeExtensions.mergeAttribute(localElement.createdBy, this.createdBy, onlineElement.createdBy, mM, "created by", x => this.createdBy = x);
            MergeExtensions.mergeAttribute(localElement.createdAt, this.createdAt, onlineElement.createdAt, mM, "created at", x => this.createdAt = x);
            MergeExtensions.mergeAttribute(localElement.objFileName, this.objFileName, onlineElement.objFileName, mM, "obj file name", x => this.objFileName = x);
            MergeExtensions.mergeAttribute(localElement.ressource, this.ressource, onlineElement.ressource, mM, Tex.t("resource"), x => this.ressource = x);
            MergeExtensions.mergeAttribute(localElement.mtlFileName, this.mtlFileName, onlineElement.mtlFileName, mM, "mtl file name", x => this.mtlFileName = x);


            // Not merged three-way: the result is true if any version is true. For example, own
            // false, local false and online true gives true.
            this.storedOnServer = this.storedOnServer || localElement.storedOnServer || onlineElement.storedOnServer;
            // Takes the latest timestamp of the three. For example, local 100, own 90 and online
            // 120 gives 120.
            this.modifiedAt = Math.Max(Math.Max(localElement.modifiedAt, this.modifiedAt), onlineElement.modifiedAt);
            mM.leaveObject();
        }

        /// <summary>
        /// Only a "ModelGroup" accepts children; for any other type the call does nothing. The
        /// order map and the assert flag are ignored, and the child is appended at the end.
        /// </summary>
        public override void addChild(NodeMergeable node, Dictionary<string, int> order,
            bool assertNodeAddedToIncorrectParent = true)
        {
            if (type == "ModelGroup")
            {
                this.addNodeToGroup(node, this);
            }
        }

        public override DifferenceString diff(NodeMergeable other) {
            // The same reference means no difference (null); a missing other node is reported as a
            // deletion of this node's type.
            if (this==other) return null;
            if (other == null) return new DifferenceString(Tex.t("{0} deleted", this.typeStringFromNode()));
            // Cases: 
            // -> same:         return no difference (string not null)
            // -> deleted:      return just the string object with "not null" as message
            // -> modified:     return string with something about what was changed.

            // nodes ( assuming display name and type are NOT allowed to be empty! )
            if (nodes != null) {
                if (other.nodes != null) {
                    // The comparison is positional, so the same children in a different order can
                    // count as a change.
                    if (!sequenceCompare(nodes, other.nodes)) {
                        return new DifferenceString(Tex.t("Objects in Group changed"));
                    }
                } else {
                    return new DifferenceString(Tex.t("Objects in Group deleted"));
                }
            } else {
                if (other.nodes != null) return new DifferenceString(Tex.t("Objects in Group added"));
            }
            // Rotation is skipped for 2D nodes, matching mergeAttributes, where rotation is not
            // merged for them.
            if (type != "2dModel" && this.modelSource != "dropped_2d_tool") {
                // Two nulls count as equal; a null on only one side counts as a change.
                if (this.rotation != null || other.rotation != null) {
                    if (rotation == null || other.rotation == null || !rotation.Equals(other.rotation)) return new DifferenceString(Tex.t("Rotation changed"));
                }
            }
            // Checks run in a fixed order and return on the first mismatch, so only one change is
            // ever reported even if several fields differ.
            if (this.position != null || other.position != null) {
                if (this.position == null || other.position == null || !this.position.Equals(other.position)) return new DifferenceString(Tex.t("Position changed"));
            }
            if (this.scale != null || other.scale != null) {
                if (this.scale == null || other.scale == null || !this.scale.Equals(other.scale)) return new DifferenceString(Tex.t("Scale changed"));
            }

            // String != in C# compares contents, so two equal colour strings are not a change.
            if (this.color != other.color) return new DifferenceString(Tex.t("Color changed"));
            // A null on only one side or unequal contents count as a change, so two distinct
            // but equal keyframe objects are not reported as changed.
            if ((this.animationKeyFrames == null) != (other.animationKeyFrames == null) || (animationKeyFrames != null && !animationKeyFrames.Equals(other.animationKeyFrames) )) return new DifferenceString(Tex.t("Animation changed"));
            if (this.createdBy != other.createdBy) return new DifferenceString(Tex.t("Creator changed"), Tex.t("New creator: {0}", other.createdBy));
            if (this.createdAt!= other.createdAt) return new DifferenceString(Tex.t("Creation timestamp changed"));
            if (this.modifiedAt != other.modifiedAt) return new DifferenceString(Tex.t("Modification timestamp changed"));
            if (this.displayName != other.displayName) return new DifferenceString(Tex.t("Title changed"), Tex.t("New title: {0}", other.displayName));

            DifferenceString d;
            // Markup data is compared before the command, so a markup change hides any command
            // change.
            d = MergeExtensions.findFirstDifferentVariable(this.markupData, other.markupData); // the markup data has prune and recursivity functions.
            if (d != null) {
                return d;
            }

            d = MergeExtensions.differenceWithEquals(this.command, other.command, Tex.t("Action"), this.stringFromNode());
            if(d!=null) return d;

            // Null means no difference was found in any checked field.
            return null;
        }

        public override string getElementID()
        {
            return getID();
        }

        public override List<NodeMergeable> getChildren()
        {
            return nodes;
        }

        /// <summary>
        /// A null argument is replaced by an empty list, so getChildren does not return null after
        /// this call.
        /// </summary>
        public override void setChildren(List<NodeMergeable> newChildren)
        {
            if (newChildren != null)
                this.nodes = newChildren;
            else
            {
                this.nodes = new List<NodeMergeable>();
            }
        }
        
        /// <summary>
        /// Lists of different length differ at once. Otherwise each pair at the same index must be
        /// Equals or show no diff. For example, [a, b] against [b, a] fails if a and b differ.
        /// Neither list may be null, which diff checks before calling this.
        /// </summary>
        public static bool sequenceCompare(List<NodeMergeable> sequence, List<NodeMergeable> otherSequence) {
            if (sequence.Count != otherSequence.Count) return false;
            for (int i = 0; i < sequence.Count; i++) {
                if (!sequence[i].Equals(otherSequence[i]) && sequence[i].diff(otherSequence[i]) != null) {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Lowercase method, not an override of ToString. It formats as "name (type)", for example
        /// "Chair (3dModel)".
        /// </summary>
        public string toString()
        {
            return this.displayName +
                   " (" + this.type + ")";
        }

        /// <summary>
        /// Does nothing when onlineRoot is null. Otherwise the node is removed from its current
        /// container before parent is replaced, then placed in the given group or, with no group,
        /// at the top level of onlineRoot.
        /// </summary>
        public void moveToOnline(
            NodeMergeable parent,
            NodeMergeable online, 
            SlideMergeable onlineRoot
            )
        {
            if(onlineRoot != null)
            {
                this.removeElement();
                if(parent != null)
                    this.addNodeToGroup(this, parent);
                else
                    this.addNodeToSlide(this, onlineRoot);
            }
        }

        /// <summary>
        /// Compares only the enclosing groups, by ID. Both top-level means not moved, only one
        /// top-level means moved, and otherwise the groups' IDs decide the result.
        /// </summary>
        public override bool hasMoved(NodeMergeable baseNode)
        {
            var parentI = this.parent;
            var onlineParentI = baseNode.parent;
            if (parentI == null && onlineParentI == null) return false;
            if (parentI == null || onlineParentI == null) return true;
            return parentI.getID() != onlineParentI.getID();
        }

        
        /// <summary>
        /// Removes by ID, not by reference, so any sibling whose getID matches is removed too. It
        /// uses the current parent to find the list, so it must run before parent is reassigned.
        /// </summary>
        public override void removeElement()
        {
            var parent = this.parent;
            var id = this.getID();
            if(parent != null)
                parent.nodes.RemoveAll(x => x.getID() == id);
            else
            {
                this.parentSlide.nodes.RemoveAll(x => x.getID() == id);
            }
        }

        /// <summary>
        /// No-op when the node has no root slide. After attaching to the group (or to the root
        /// slide when parent is null), its own children list is replaced with an empty one, so it
        /// arrives without children. It is not removed from any previous container.
        /// </summary>
        public void addToNode(
            NodeMergeable parent
            )
        {
            var root = this.getRoot();
            if(root != null)
            {
                if (parent != null)
                    this.addNodeToGroup(this, parent);
                else
                    this.addNodeToSlide(this, root);
                this.nodes = new List<NodeMergeable>();
            }
        }

        /// <summary>
        /// A null other is never equal; otherwise the result comes from object Equals.
        /// </summary>
        public override bool equals(NodeMergeable other)
        {
            return other != null && this.Equals(other);
        }

        #region private helpers

        /// <summary>
        /// The node takes the group's slide as its own, keeping parentSlide consistent with where
        /// the node now lives.
        /// </summary>
        private void addNodeToGroup(NodeMergeable n, NodeMergeable group)
        {
            group.nodes.Add(n);
            n.parentSlide = group.parentSlide;
            n.parent = group;
        }

        /// <summary>
        /// Clearing parent marks the node as top-level, which removeElement and hasMoved rely on.
        /// </summary>
        private void addNodeToSlide(NodeMergeable n, SlideMergeable slide)
        {
            slide.nodes.Add(n);
            n.parentSlide = slide;
            n.parent = null;
        }

       
        #endregion

    }
}
