/*
 * Tracks merge state for each element: its label, a conflict flag and the diff string against the
 * base version. hasChanged and Equals are both derived from diff results, so a null diff always
 * means unchanged. MergeableChildBase adds what tree children need on top: the original child
 * order, a replaceable child index map, and abstract structure operations that concrete element
 * types supply.
 */
using System;
using System.Collections.Generic;
using UcRest;
using UcHoloplayer;
using CaldaDor.DataModel;

namespace UcHoloplayer.DataModel
{
    //Implementation of generic operations on all mergable child elements
    public abstract class MergeableClassBase<T> : IMergeable<T>
        where T : IMergeable<T>
    {
        protected DifferenceString diffString;
        private NodeLabel label;
        /// <summary>
        /// Set by addConflict and never cleared in this class, so an element stays marked as
        /// conflicted for the rest of the merge.
        /// </summary>
        private bool conflicted;

        public abstract DifferenceString diff(T other);
        public abstract void mergeAttributes(T localElement, T onlineElement, MergeManager mM);

        public NodeLabel getLabel()
        {
            return label;
        }

        public bool hasConflict()
        {
            return conflicted;
        }

        public void addConflict(MergeConflict conflict)
        {
            // The conflict object itself is not stored; only the flag changes.
            conflicted = true;
        }

        public void setLabel(NodeLabel label)
        {
            this.label = label;
        }

        public DifferenceString getDiffString()
        {
            return diffString;
        }

        public void setDiffString(DifferenceString diffString)
        {
            this.diffString = diffString;
        }

        public virtual bool hasChanged()
        {
            // The tree node sets this from base.diff(version) when a version is attached. A null
            // diff string therefore means the element is unchanged, and any non-null value counts
            // as a change.
            return diffString != null;
        }

        public bool Equals(T other)
        {
            // Equal means the subclass's diff found no difference; this relies on diff returning
            // null, not an empty string, in that case.
            return this.diff(other) == null;
        }
    }

    public abstract class
        MergeableChildBase<X, T, R> : MergeableClassBase<T>, IMergeableTreeChild<X, T, R> where T : IMergeableTreeChild<X, T, R> where R : IMergeableTreeRoot<X, R, T>
    {
        public List<X> childOrder;
        /// <summary>
        /// Replaced as a whole through setChildrenIndexMap. MergeableTreeNode.processChanges
        /// installs a map built from the three child orders before sorting children.
        /// </summary>
        private Dictionary<X, int> childrenIndexMap;
        public abstract void addChild(T node, Dictionary<X, int> order, bool assertNodeAddedToIncorrectParent = true);
        public abstract R getRoot();
        public abstract string getName();
        public abstract T getParent();

        public abstract string getType();
        public abstract X getElementID();

        public bool hasParent()
        {
            return getParent() != null;
        }

        public List<X> getOriginalChildOrder()
        {
            return childOrder;
        }

        public Dictionary<X, int> getChildrenIndexMap()
        {
            return childrenIndexMap;
        }

        public void setChildrenIndexMap(Dictionary<X, int> newIndexMap)
        {
            childrenIndexMap = newIndexMap;
        }

        public abstract List<T> getChildren();

        public abstract void setChildren(List<T> newChildren);

        public abstract bool hasMoved(T baseNode);

        public abstract void removeElement();

        public abstract bool equals(T other);

        public abstract DifferenceString collectElementsInRoots(MergeableTreeNode<X, T, R> treeNode, Version version,
            MergeManager m);
    }
}
