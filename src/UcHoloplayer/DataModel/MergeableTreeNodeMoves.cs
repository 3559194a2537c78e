namespace UcHoloplayer.DataModel
{
    public partial class MergeableTreeNode<X, T, R>
        where T : IMergeableTreeChild<X, T, R> where R : IMergeableTreeRoot<X, R, T>
    {
        /// <summary>
        /// Local and online copies of the element sit under the same parent.
        /// </summary>
        private bool movedToSameParent()
        {
            return localVersion.sameParent(onlineVersion);
        }
    }
}
