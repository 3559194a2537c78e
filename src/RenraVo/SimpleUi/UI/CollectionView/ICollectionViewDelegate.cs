namespace RenraVo.SimpleUi.UI.CollectionView
{
    /// Told when a cell of a CollectionView is tapped.
    public interface ICollectionViewDelegate
    {
        void ItemDidSelectAtIndexPath(IndexPath indexPath);
    }
}
