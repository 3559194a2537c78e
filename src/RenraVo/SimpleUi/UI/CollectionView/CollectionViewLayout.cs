using UnityEngine;

namespace RenraVo.SimpleUi.UI.CollectionView
{
    /// How a CollectionView lays out its cells: a list or a grid, scrolling along one direction.
    public class CollectionViewLayout
    {
        public enum Direction { horizontal, vertical }

        public enum Type { linear, grid }

        public Direction direction;
        public Type type;
        public float spacing;
        public Vector2 gridCellSize;
    }
}
