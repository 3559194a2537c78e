using System.Collections.Generic;
using CaldaDor.DataModel;

namespace UcHoloplayer.DataModel
{
    /// <summary>
    /// An element of a merge tree with id type X, its own type T and the root type R that holds the
    /// top-level elements.
    /// </summary>
    public interface IMergeableTreeChild<X, T, R> : IMergeable<T>
        where T : IMergeableTreeChild<X, T, R> where R : IMergeableTreeRoot<X, R, T>
    {
        void addChild(T node, Dictionary<X, int> order, bool assertNodeAddedToIncorrectParent = true);
        R getRoot();
        string getName();
        T getParent();
        string getType();
        X getElementID();
        bool hasParent();
        List<X> getOriginalChildOrder();
        Dictionary<X, int> getChildrenIndexMap();
        void setChildrenIndexMap(Dictionary<X, int> newIndexMap);
        List<T> getChildren();
        void setChildren(List<T> newChildren);
        bool hasMoved(T baseNode);
        void removeElement();
        bool equals(T other);
        DifferenceString collectElementsInRoots(MergeableTreeNode<X, T, R> treeNode, Version version, MergeManager m);
    }
}
