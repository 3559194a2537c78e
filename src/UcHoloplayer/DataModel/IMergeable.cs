using System;
using CaldaDor.DataModel;

namespace UcHoloplayer.DataModel
{
    /// <summary>
    /// An element that the three-way merge can compare (diff) and merge attribute by attribute.
    /// </summary>
    public interface IMergeable<T> : IEquatable<T>
    {
        DifferenceString diff(T other);
        void mergeAttributes(T localElement, T onlineElement, MergeManager mM);
        NodeLabel getLabel();
        void setLabel(NodeLabel label);
        bool hasConflict();
        void addConflict(MergeConflict conflict);
        DifferenceString getDiffString();
        void setDiffString(DifferenceString diffString);
        bool hasChanged();
    }
}
