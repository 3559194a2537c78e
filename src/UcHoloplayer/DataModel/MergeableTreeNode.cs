/*
 * Holds the base, local and online versions of one tree element and merges them into the base
 * tree, which is edited in place as the merge result. setBase must run before setLocal and
 * setOnline, because those label an element New when no base exists and otherwise store its diff
 * against base. processChanges is the per-node step: it rebuilds the child order from all three
 * versions, then merges attributes and moves when all versions exist. When one side deleted an
 * element the other side moved or changed, it detaches the base element and registers a
 * MergeConflict. Each conflict gets caption text and useLocalVersion/useOnlineVersion callbacks
 * that later reinsert the chosen version into the base tree, looking up related nodes by ID in the
 * shared nodeDict.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UnityEngine;
using RenraVo.SimpleUi.Util;
using CaldaDor.DataModel;

namespace UcHoloplayer.DataModel
{
    public partial class MergeableTreeNode<X, T, R>
        where T : IMergeableTreeChild<X, T, R> where R : IMergeableTreeRoot<X, R, T>
    {
        /// <summary>
        /// The base element is the merge result: moves and deletions are applied to it directly,
        /// and conflicts detach it until a version is chosen.
        /// </summary>
        public T baseVersion;
        public T localVersion;
        public T onlineVersion;

        private NodeLabel label;

        private Dictionary<X, int> indexMap = new Dictionary<X, int>();

        /// <summary>
        /// Returns default for any Version value other than the three handled.
        /// </summary>
        public T getNode(Version version)
        {
            switch (version)
            {
                case Version.Local:
                    return localVersion;
                case Version.Base:
                    return baseVersion;
                case Version.Online:
                    return onlineVersion;
                default:
                    return default;
            }
        }

        public void setBase(T baseElement)
        {
            baseVersion = baseElement;
        }

        /// <summary>
        /// With no base the online element is new. Otherwise its diff against base is stored so
        /// hasChanged reports whether online edited it, unless base itself is labelled New.
        /// </summary>
        public void setOnline(T onlineElement)
        {
            onlineVersion = onlineElement;
            if (onlineElement != null)
            {
                if (baseVersion == null)
                {
                    baseVersion = default;
                    label = NodeLabel.New;
                    onlineElement.setLabel(NodeLabel.New);
                }
                else if (baseVersion.getLabel() != NodeLabel.New)
                {
                    onlineVersion.setDiffString(baseVersion.diff(onlineVersion));
                }
            }
        }

        public void setLocal(T localElement)
        {
            localVersion = localElement;
            if (localElement != null)
            {
                // No base here means the local side added the element. If setOnline already
                // labelled this node New, both sides added the same ID, so it becomes Error. This
                // detection only works when setOnline is called before setLocal; the reverse order
                // leaves the label New.
                if (baseVersion == null)
                {
                    baseVersion = default;
                    if (label == NodeLabel.New)
                    {
                        label = NodeLabel.Error;
                        localElement.setLabel(NodeLabel.Error);
                    }
                    else
                    {
                        label = NodeLabel.New;
                        localElement.setLabel(NodeLabel.New);
                    }
                }
                else if (baseVersion.getLabel() != NodeLabel.New)
                {
                    // A non-null diff here makes localVersion.hasChanged() true, which decides
                    // between the change-conflict and silent-delete branches in processChanges.
                    localVersion.setDiffString(baseVersion.diff(localVersion));
                }
            }
        }

        /// <summary>
        /// Only New is reported; Error and every other label map to None.
        /// </summary>
        public NodeLabel checkNodeState()
        {
            if (label == NodeLabel.New)
            {
                return NodeLabel.New;
            }

            return NodeLabel.None;
        }

        /// <summary>
        /// Reattaches the base element under newNode without the wrong-parent assertion; a null
        /// newNode puts it at the top level of its root. The root is read before the element is
        /// detached.
        /// </summary>
        public void moveBaseTo(T newNode)
        {
            if (newNode != null)
            {
                baseVersion.removeElementAndWaypoint<X, T, R>();
                newNode.addChild(baseVersion, newNode.getChildrenIndexMap(), false);
            }
            else
            {
                R baseRoot = baseVersion.getRoot();
                baseVersion.removeElementAndWaypoint<X, T, R>();
                baseRoot.addNode(baseVersion, baseRoot.getNodeIndexMap());
            }
        }

        /// <summary>
        /// Runs only when all three versions exist, and is skipped when movedToSameParent() is true
        /// and local shares base's parent. If both sides moved it, a conflict is raised. If only
        /// one side moved it, base follows that side, including its waypoint for slides. Every path
        /// returns false.
        /// </summary>
        public bool handleMoveConflict(MergeManager m, Dictionary<X, MergeableTreeNode<X, T, R>> nodeDict)
        {
            if (baseVersion != null && localVersion != null && onlineVersion != null)
                if (!movedToSameParent() || !baseVersion.sameParent(localVersion))
                    if (onlineVersion.hasMoved(baseVersion))
                    {
                        if (localVersion.hasMoved(baseVersion))
                        {
                            // Detached until the user picks a side; the move callbacks set below
                            // reattach the chosen version.
                            baseVersion.removeElementAndWaypoint<X, T, R>();
                            MergeConflict newConflict = m.registerNewMergeConflict();
                            baseVersion.addConflict(newConflict);
                            setConflictCaption(newConflict, localVersion);
                            setConflictLocalMove(newConflict, nodeDict);
                            setConflictOnlineMove(newConflict, nodeDict);
                        }
                        else
                        {
                            // Moves base under the base version of online's parent (null means the
                            // root) without a conflict, since only online moved it.
                            moveBaseTo(onlineVersion.readBaseVersionOfNodeParentFromDict(nodeDict));
                            if (baseVersion is SlideMergeable mergeable && onlineVersion is SlideMergeable mergeable1)
                            {
                                mergeable.setWaypoint(mergeable1.getWaypoint());
                            }
                        }
                    }
                    else if (localVersion.hasMoved(baseVersion))
                    {
                        moveBaseTo(localVersion.readBaseVersionOfNodeParentFromDict(nodeDict));
                        if (baseVersion is SlideMergeable mergeable && localVersion is SlideMergeable mergeable1)
                        {
                            mergeable.setWaypoint(mergeable1.getWaypoint());
                        }
                    }

            return false;
        }

        public void setConflictCaption(MergeConflict conflict, T obj)
        {
            // Starts the caption as type plus bold name. The local part, ending in " / ", and then
            // the online part are appended, so the local setter must run first. Example: type T
            // and name N give "T <b>N</b>: Moved to P / Removed from Q".
            conflict.mergeCaption = obj.getType() + " <b>" + obj.getName() + "</b>: ";
        }

        /// <summary>
        /// "Moved on" is used when the parent is unchanged (a reorder within it), "Moved to" when
        /// the element was reparented. The target parent's base version is looked up now, while the
        /// callback adds localVersion later.
        /// </summary>
        public void setConflictLocalMove(MergeConflict conflict, Dictionary<X, MergeableTreeNode<X, T, R>> nodeDict)
        {
            if (localVersion.hasParent())
            {
                T parent = localVersion.getParent();
                T newBaseParent = nodeDict[localVersion.getParent().getElementID()].baseVersion;
                if (localVersion.sameParent(baseVersion))
                {
                    conflict.mergeCaption += Tex.t("Moved on {0}", parent.getType()) + " / ";
                    conflict.localInfoText = Tex.t("Moved on {0}", parent.getName());
                }
                else
                {
                    conflict.mergeCaption += Tex.t("Moved to {0}", parent.getType()) + " / ";
                    conflict.localInfoText = Tex.t("Moved to {0}", parent.getName());
                }
                // Uses += so handlers from different setters on the same conflict all run when
                // local is chosen.
                conflict.useLocalVersion += () =>
                {
                    newBaseParent.addChild(localVersion, newBaseParent.getChildrenIndexMap(), true);
                    SwitchVersionOfLocalChildrenToOnlineWhenLocalVersionNotChanged(nodeDict);
                };
            }
            else
            {
                T parent = baseVersion.getParent();
                conflict.mergeCaption += Tex.t("Removed from {0}", parent.getType()) + " / ";
                conflict.localInfoText = Tex.t("Removed from {0}", parent.getName());
                conflict.useLocalVersion += () =>
                {
                    R baseRoot = baseVersion.getRoot();
                    baseRoot.addNode(localVersion, baseRoot.getNodeIndexMap());
                    SwitchVersionOfLocalChildrenToOnlineWhenLocalVersionNotChanged(nodeDict);
                };
            }
        }

        /// <summary>
        /// After the local version is placed, any of its children unchanged locally but changed
        /// online, with neither side conflicted, is swapped for the online child. Choosing local
        /// for the parent then keeps one-sided online edits below it. ToList iterates a snapshot,
        /// because the loop removes and adds children.
        /// </summary>
        private void SwitchVersionOfLocalChildrenToOnlineWhenLocalVersionNotChanged(Dictionary<X, MergeableTreeNode<X, T, R>> nodeDict)
        {
            localVersion.getChildren().ToList().ForEach(x =>
            {
                T y = nodeDict[x.getElementID()].onlineVersion;
                if (y != null && !x.hasConflict() && !y.hasConflict() && !x.hasChanged() && y.hasChanged())
                {
                    x.removeElement();
                    localVersion.addChild(y, localVersion.getChildrenIndexMap());
                }
            });
        }

        /// <summary>
        /// Local deleted the element while online kept it. Base children that still exist locally
        /// are queued to go to the root if local is chosen, since their parent is gone. Children
        /// that exist online but no longer under online's version of this element are queued to go
        /// to their online parent if online is chosen. Example: base P has A and B, local keeps A,
        /// online moves B under Q. Choosing local puts A at the root; choosing online puts online B
        /// under Q's base version, or at the root if Q has no base.
        /// </summary>
        public void setConflictLocalDelete(MergeConflict conflict, Dictionary<X, MergeableTreeNode<X, T, R>> nodeDict)
        {
            conflict.mergeCaption += Tex.t("{0} deleted / ", baseVersion.getType());
            conflict.localInfoText = Tex.t("{0} deleted", baseVersion.getType());
            List<T> children = baseVersion.getChildren().Copy();

            List<T> newLocalChildren = new List<T>();
            List<X> onlineChildIds = MergeExtensions.sIdArrayFromTreeChildArray<X, T, R>(onlineVersion.getChildren());
            List<X> movedOnlineChildren = new List<X>();

            //find new local children
            children.ForEach(x =>
            {
                if (nodeDict[x.getElementID()].localVersion != null)
                {
                    newLocalChildren.Add(x);
                }
                if (!onlineChildIds.Contains(x.getElementID()) && nodeDict[x.getElementID()].onlineVersion != null)
                {
                    movedOnlineChildren.Add(x.getElementID());
                }
            });

            //remove all children from base version so that we can add them once they have been chosen as local version
            children.Copy().ForEach(x => x.removeElement());

            R root = baseVersion.getRoot();
            void AddToRoot(T x)
            {
                root.addNode(x, root.getNodeIndexMap());
            }

            conflict.useLocalVersion += () => newLocalChildren.ForEach(AddToRoot);

            // Handles only the moved children; the online element itself is placed by the online
            // move or change handler on the same conflict.
            conflict.useOnlineVersion += () => movedOnlineChildren.ForEach(x =>
            {
                T xOnline = nodeDict[x].onlineVersion;
                if (xOnline.hasParent() && nodeDict[xOnline.getParent().getElementID()].baseVersion != null)
                {
                    T baseParent = nodeDict[xOnline.getParent().getElementID()].baseVersion;
                    baseParent.addChild(xOnline, baseParent.getChildrenIndexMap());
                }
                else
                {
                    R baseRoot = baseVersion.getRoot();
                    baseRoot.addNode(xOnline, baseRoot.getNodeIndexMap());
                }
            });
        }

        /// <summary>
        /// The caption and info come from the local diff string. Choosing local puts the local
        /// version where base was, either under base's parent or at the root.
        /// </summary>
        public void setConflictLocalChange(MergeConflict conflict, Dictionary<X, MergeableTreeNode<X, T, R>> nodeDict)
        {
            conflict.mergeCaption += localVersion.getDiffString().description + " / ";
            conflict.localInfoText = localVersion.getDiffString().value;
            if (baseVersion.hasParent())
            {
                T baseParent = baseVersion.getParent();
                conflict.useLocalVersion += () =>
                {
                    baseParent.addChild(localVersion, baseParent.getChildrenIndexMap(), true);
                    SwitchVersionOfLocalChildrenToOnlineWhenLocalVersionNotChanged(nodeDict);
                };
            }
            else
            {
                R baseRoot = baseVersion.getRoot();
                conflict.useLocalVersion += () =>
                {
                    baseRoot.addNode(localVersion, baseRoot.getNodeIndexMap());
                    SwitchVersionOfLocalChildrenToOnlineWhenLocalVersionNotChanged(nodeDict);
                };
            }
        }

        /// <summary>
        /// Mirror of setConflictLocalMove for the online side. No " / " is appended, because the
        /// online part ends the caption.
        /// </summary>
        public void setConflictOnlineMove(MergeConflict conflict, Dictionary<X, MergeableTreeNode<X, T, R>> nodeDict)
        {
            if (onlineVersion.hasParent())
            {
                T parent = onlineVersion.getParent();
                T newBaseParent = nodeDict[onlineVersion.getParent().getElementID()].baseVersion;
                if (baseVersion.sameParent(onlineVersion))
                {
                    conflict.mergeCaption += Tex.t("Moved on {0}", parent.getType());
                    conflict.onlineInfoText = Tex.t("Moved on {0}", parent.getName());
                }
                else
                {
                    conflict.mergeCaption += Tex.t("Moved to {0}", parent.getType());
                    conflict.onlineInfoText = Tex.t("Moved to {0}", parent.getName());
                }

                conflict.useOnlineVersion += () =>
                {
                    newBaseParent.addChild(onlineVersion, newBaseParent.getChildrenIndexMap(), true);
                    SwitchVersionOfOnlineChildrenToLocalWhenOnlineVersionNotChanged(nodeDict);
                };
            }
            else
            {
                T parent = baseVersion.getParent();
                conflict.mergeCaption += Tex.t("Removed from {0}", parent.getType());
                conflict.onlineInfoText = Tex.t("Removed from {0}", parent.getName());
                conflict.useOnlineVersion += () =>
                {
                    R baseRoot = baseVersion.getRoot();
                    baseRoot.addNode(onlineVersion, baseRoot.getNodeIndexMap());
                    SwitchVersionOfOnlineChildrenToLocalWhenOnlineVersionNotChanged(nodeDict);
                };
            }
        }

        /// <summary>
        /// Mirror of the local swap: unchanged online children are replaced by locally changed ones
        /// once the online version is chosen.
        /// </summary>
        private void SwitchVersionOfOnlineChildrenToLocalWhenOnlineVersionNotChanged(Dictionary<X, MergeableTreeNode<X, T, R>> nodeDict)
        {
            onlineVersion.getChildren().ToList().ForEach(x =>
            {
                T y = nodeDict[x.getElementID()].localVersion;
                if (y != null && !x.hasConflict() && !y.hasConflict() && !x.hasChanged() && y.hasChanged())
                {
                    x.removeElement();
                    onlineVersion.addChild(y, onlineVersion.getChildrenIndexMap());
                }
            });
        }

        /// <summary>
        /// Mirror of setConflictLocalDelete for an element deleted online but kept locally.
        /// </summary>
        public void setConflictOnlineDelete(MergeConflict conflict, Dictionary<X, MergeableTreeNode<X, T, R>> nodeDict)
        {
            conflict.mergeCaption += Tex.t("{0} deleted", baseVersion.getType());
            conflict.onlineInfoText = Tex.t("{0} deleted", baseVersion.getType());
            List<T> children = baseVersion.getChildren().Copy();

            List<T> newOnlineChildren = new List<T>();
            List<X> localChildIds = MergeExtensions.sIdArrayFromTreeChildArray<X, T, R>(localVersion.getChildren());
            List<X> movedLocalChildren = new List<X>();

            children.ForEach(x =>
            {
                if (nodeDict[x.getElementID()].onlineVersion != null)
                {
                    newOnlineChildren.Add(x);
                }
                if (!localChildIds.Contains(x.getElementID()) && nodeDict[x.getElementID()].localVersion != null)
                {
                    movedLocalChildren.Add(x.getElementID());
                }
            });

            //remove all children from base version so that we can add them once they have been chosen as online version
            children.Copy().ForEach(x => x.removeElement());

            R root = baseVersion.getRoot();
            void AddToRoot(T x)
            {
                root.addNode(x, root.getNodeIndexMap());
            }

            conflict.useOnlineVersion += () => newOnlineChildren.ForEach(AddToRoot);
            conflict.useLocalVersion += () => movedLocalChildren.ForEach(x =>
            {
                T xLocal = nodeDict[x].localVersion;
                if (xLocal.hasParent() && nodeDict[xLocal.getParent().getElementID()].baseVersion != null)
                {
                    T baseParent = nodeDict[xLocal.getParent().getElementID()].baseVersion;
                    baseParent.addChild(xLocal, baseParent.getChildrenIndexMap());
                }
                else
                {
                    R baseRoot = baseVersion.getRoot();
                    baseRoot.addNode(xLocal, baseRoot.getNodeIndexMap());
                }
            });
        }

        public void setConflictOnlineChange(MergeConflict conflict, Dictionary<X, MergeableTreeNode<X, T, R>> nodeDict)
        {
            conflict.mergeCaption += onlineVersion.getDiffString().description;
            conflict.onlineInfoText = onlineVersion.getDiffString().value;
            if (baseVersion.hasParent())
            {
                T baseParent = baseVersion.getParent();
                conflict.useOnlineVersion += () =>
                {
                    baseParent.addChild(onlineVersion, baseParent.getChildrenIndexMap(), true);
                    SwitchVersionOfOnlineChildrenToLocalWhenOnlineVersionNotChanged(nodeDict);
                };
            }
            else
            {
                R baseRoot = baseVersion.getRoot();
                conflict.useOnlineVersion += () =>
                {
                    baseRoot.addNode(onlineVersion, baseRoot.getNodeIndexMap());
                    SwitchVersionOfOnlineChildrenToLocalWhenOnlineVersionNotChanged(nodeDict);
                };
            }
        }

        /// <summary>
        /// True when exactly one side deleted an element that the other side moved or changed;
        /// false in every other combination, including a missing base.
        /// </summary>
        public bool hasDeleteConflict()
        {
            if (baseVersion != null && localVersion != null && onlineVersion == null)
                return localVersion.hasMoved(baseVersion) || localVersion.hasChanged();

            if (baseVersion != null && onlineVersion != null && localVersion == null)
                return onlineVersion.hasMoved(baseVersion) || onlineVersion.hasChanged();

            return false;
        }

        /// <summary>
        /// Attribute merging needs all three versions; otherwise nothing happens.
        /// </summary>
        public void handleInternalConflicts(MergeManager m)
        {
            if (baseVersion != null && onlineVersion != null && localVersion != null)
            {
                baseVersion.mergeAttributes(localVersion, onlineVersion, m);
            }
        }

        /// <summary>
        /// The index map combines the local, base and online child orders, with missing versions
        /// counting as empty. Base children are then sorted by it before any removal or conflict
        /// handling.
        /// </summary>
        public void processChanges(MergeManager m, Dictionary<X, MergeableTreeNode<X, T, R>> nodeDict)
        {
            List<X> localChildOrder = localVersion != null ? localVersion.getOriginalChildOrder() : new List<X>();
            List<X> baseChildOrder = baseVersion != null ? baseVersion.getOriginalChildOrder() : new List<X>();
            List<X> onlineChildOrder = onlineVersion != null ? onlineVersion.getOriginalChildOrder() : new List<X>();

            Dictionary<X, int> indexMap = MergeExtensions.createIndexMap<X, T, R>(localChildOrder, baseChildOrder, onlineChildOrder);
            if (baseVersion != null)
            {
                baseVersion.setChildrenIndexMap(indexMap);
                baseVersion.setChildren(baseVersion.getChildren().sortByIndexMap<X, T, R>(indexMap));
            }

            if (baseVersion != null)
            {
                if (onlineVersion != null)
                {
                    if (localVersion != null)
                    {
                        // Error marks an ID added on both sides; such nodes are not merged.
                        if (label != NodeLabel.Error)
                        {
                            baseVersion.mergeAttributes(localVersion, onlineVersion, m);
                            // A child whose parent is already in conflict gets no separate move
                            // handling.
                            if (!baseVersion.hasParent() || !baseVersion.getParent().hasConflict())
                            {
                                handleMoveConflict(m, nodeDict);
                            }
                        }
                    }
                    else if (label != NodeLabel.New)
                    {
                        if (!baseVersion.hasParent() || !baseVersion.getParent().hasConflict())
                        {
                            if (onlineVersion.hasMoved(baseVersion))
                            {
                                // Online moved what local deleted: base is detached, and the
                                // conflict offers the delete (with its orphaned children) against
                                // the online move.
                                baseVersion.removeElementAndWaypoint<X, T, R>();
                                MergeConflict
                                    newConflict =
                                        m.registerNewMergeConflict();
                                baseVersion.addConflict(newConflict);
                                setConflictCaption(newConflict, baseVersion);
                                setConflictLocalDelete(newConflict, nodeDict);
                                onlineVersion.readBaseVersionOfNodeParentFromDict(nodeDict);
                                setConflictOnlineMove(newConflict, nodeDict);
                            }
                            else if (onlineVersion.hasChanged())
                            {
                                baseVersion.removeElementAndWaypoint<X, T, R>();
                                MergeConflict
                                    newConflict =
                                        m.registerNewMergeConflict();
                                baseVersion.addConflict(newConflict);
                                setConflictCaption(newConflict, baseVersion);
                                setConflictLocalDelete(newConflict, nodeDict);
                                setConflictOnlineChange(newConflict, nodeDict);
                            }
                            else if (!m.locallyOrOnlineDeletedNoDeletionInMerge && (!m.locallyOrOnlineDeletedJustNoDeletionWithSlides || (typeof(T) != typeof(SlideMergeable))))
                            {
                                baseVersion.removeElementAndWaypoint<X, T, R>();
                            }
                        }
                    }
                }
                else if (localVersion != null)
                {
                    // Mirror case: online deleted the element and local kept it.
                    if (label != NodeLabel.New)
                    {
                        if (!baseVersion.hasParent() || !baseVersion.getParent().hasConflict())
                        {
                            if (localVersion.hasMoved(baseVersion))
                            {
                                baseVersion.removeElementAndWaypoint<X, T, R>();
                                MergeConflict
                                    newConflict =
                                        m.registerNewMergeConflict();
                                baseVersion.addConflict(newConflict);
                                setConflictCaption(newConflict, baseVersion);
                                localVersion.readBaseVersionOfNodeParentFromDict(nodeDict);
                                setConflictLocalMove(newConflict, nodeDict);
                                setConflictOnlineDelete(newConflict, nodeDict);
                            }
                            else if (localVersion.hasChanged())
                            {
                                baseVersion.removeElementAndWaypoint<X, T, R>();
                                MergeConflict
                                    newConflict =
                                        m.registerNewMergeConflict();
                                baseVersion.addConflict(newConflict);
                                setConflictCaption(newConflict, baseVersion);
                                setConflictLocalChange(newConflict, nodeDict);
                                setConflictOnlineDelete(newConflict, nodeDict);
                            }
                            else if (!m.locallyOrOnlineDeletedNoDeletionInMerge && (!m.locallyOrOnlineDeletedJustNoDeletionWithSlides || (typeof(T) != typeof(SlideMergeable))))
                            {
                                baseVersion.removeElementAndWaypoint<X, T, R>();
                            }
                        }
                    }
                }
                else
                {
                    baseVersion.removeElementAndWaypoint<X, T, R>();
                }
            }
        }
    }
}
