using System.Collections.Generic;

namespace UcHoloplayer.DataModel
{
    /// <summary>
    /// The holder of the top-level elements T of a merge tree (the container for slides, a slide
    /// for its nodes), with the merged order of those elements.
    /// </summary>
    public interface IMergeableTreeRoot<X, R, T>
        where R : IMergeableTreeRoot<X, R, T> where T : IMergeableTreeChild<X, T, R>
    {
        List<T> getNodes();
        void setNodes(List<T> newNodes);
        void addNode(T newNode, Dictionary<X, int> order);
        Dictionary<X, int> getNodeIndexMap();
        void setNodeIndexMap(Dictionary<X, int> map);
    }
}
