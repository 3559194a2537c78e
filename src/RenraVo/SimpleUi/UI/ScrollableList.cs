/*
 * At Start, the component creates itemCount copies of itemPrefab in a grid with columnCount
 * columns. Each cell is one column wide, and its height is scaled to keep the prefab's aspect
 * ratio. The component resizes its own RectTransform vertically to fit every row, centered on its
 * anchors. For example, with a width of 300, 3 columns and a 50x80 prefab, each cell is 100x160.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.EventSystems;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

namespace RenraVo.SimpleUi.UI
{
  [Obsolete("Use ListUiFactoryV2 instead", true)]
  public class ScrollableList : MonoBehaviour
  {
    public GameObject itemPrefab;
    public int itemCount;

    public int columnCount;

    private void Start()
    {
      RectTransform itemRt = itemPrefab.GetComponent<RectTransform>();
      RectTransform rt = gameObject.GetComponent<RectTransform>();

      // This is the width of one column, and it becomes each cell's width.
      float itemWidthFactor = rt.rect.width / columnCount;
      float itemScale = itemWidthFactor / itemRt.rect.width;
      float itemHeight = itemRt.rect.height * itemScale;

      // Rows are rounded up, so 7 items in 3 columns gives 2 and then 3 rows.
      int rowCount = itemCount / columnCount;
      if (itemCount % columnCount > 0) rowCount++;
      float neededHeight = itemHeight * rowCount;
      // The offsets are set symmetrically around the anchors, so the list grows equally up and
      // down.
      rt.offsetMin = new Vector2(rt.offsetMin.x, -neededHeight / 2);
      rt.offsetMax = new Vector2(rt.offsetMax.x, neededHeight / 2);

      int currentRow = 0;
      for (int i = 0; i < itemCount; i++) {
        // currentRow becomes 1 at the first item, so row n's bottom edge sits n cell heights below
        // the top edge.
        if (i % columnCount == 0)
          currentRow += 1;

        GameObject cell = Object.Instantiate(itemPrefab);
        cell.name = gameObject.name + " item at (" + i + "," + currentRow + ")";
        cell.transform.parent = gameObject.transform;
        RectTransform cellRt = cell.GetComponent<RectTransform>();
        // The column index i % columnCount steps x from the left edge in column-width units.
        var xPos = -rt.rect.width / 2 + itemWidthFactor * (i % columnCount);
        var yPos = rt.rect.height / 2 - itemHeight * currentRow;
        cellRt.offsetMin = new Vector2(xPos, yPos);
        // The top-right corner is the bottom-left corner plus one cell size, taken from the
        // offsetMin just assigned.
        xPos = cellRt.offsetMin.x + itemWidthFactor;
        yPos = cellRt.offsetMin.y + itemHeight;
        cellRt.offsetMax = new Vector2(xPos, yPos);
      }
    }
  }
}
