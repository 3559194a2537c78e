using UnityEngine;

namespace RenraVo.SimpleUi.UI.CollectionView
{
    /// What a CollectionView shows: the number of items and the content of each cell.
    public interface ICollectionViewDataSource
    {
        int NumberOfItems();

        void PrepareCellView(GameObject cell, IndexPath indexPath);
    }
}
