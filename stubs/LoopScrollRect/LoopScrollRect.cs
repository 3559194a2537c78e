// Stand-in for the LoopScrollRect asset (not served on NuGet): a scroll view that holds cells only
// for the items that fit in its own rect, taken from and given back to a prefab source. Written
// from the program's callers; nothing is drawn and there are no scroll positions.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LoopScrollRect : UIBehaviour
    {
        public RectTransform content;
        public bool horizontal = true;
        public bool vertical = true;
        public Scrollbar horizontalScrollbar;
        public Scrollbar verticalScrollbar;
        public ILoopScrollPrefabSource prefabSource;
        public ILoopScrollDataSource dataSource;

        readonly List<Transform> cells = new List<Transform>();
        int firstItem;

        /// Gives every cell back, then takes cells for the items from startItem on until they fill
        /// this view's length along the scroll axis (all remaining items while sizes are unknown).
        public void RefillCells(int startItem = 0, bool fillViewRect = false)
        {
            foreach (var cell in cells) {
                prefabSource.ReturnObject(cell);
            }
            cells.Clear();
            firstItem = startItem;
            float viewLength = length((RectTransform)transform);
            float filled = 0;
            for (int i = startItem; i < dataSource.NumberOfItems() && (viewLength <= 0 || filled < viewLength); i++) {
                var cell = prefabSource.GetObject(i);
                cell.transform.SetParent(content, false);
                cells.Add(cell.transform);
                dataSource.PrepareCellView(cell, i);
                filled += length(cell.transform as RectTransform);
            }
        }

        /// Fills the cells held again for their items.
        public void RefreshCells()
        {
            for (int i = 0; i < cells.Count; i++) {
                dataSource.PrepareCellView(cells[i].gameObject, firstItem + i);
            }
        }

        float length(RectTransform rectTransform)
        {
            if (rectTransform == null) {
                return 0;
            }
            return horizontal ? rectTransform.rect.width : rectTransform.rect.height;
        }
    }
}
