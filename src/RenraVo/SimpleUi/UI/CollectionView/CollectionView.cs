/*
 * Turns a GameObject into a recycling scroll list or grid fed by an ICollectionViewDataSource.
 * Start builds everything once: a background Image, a horizontal or vertical LoopScrollRect chosen
 * by layout.direction, a clipping mask, a content object with a layout group and size fitter, and
 * a scrollbar prefab. It then registers itself as the scroll rect's prefab and data source and
 * fills cells from index 0. The scroll rect then pulls cells through GetObject, PrepareCellView
 * and ReturnObject, which share a stack of pooled cells. Layout must be set before Start, and
 * nothing reloads until Start has created the scroll rect.
 */
using System;
using System.Collections.Generic;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RenraVo.SimpleUi.UI.CollectionView
{
    /// <summary>
    /// Bridges the loop scroll rect's callbacks to the data source for cell content and to the
    /// delegate for selection.
    /// </summary>
    [RequireComponent(typeof(RenraVo.SimpleUi.UI.CollectionView.CollectionView))]
    public class CollectionView : MonoBehaviour, ILoopScrollPrefabSource, ILoopScrollDataSource
    {
        /// <summary>
        /// Supplies the item count and fills each cell; when null, NumberOfItems reports zero.
        /// </summary>
        public ICollectionViewDataSource dataSource;
        /// <summary>
        /// Told about cell clicks; when null, clicks do nothing.
        /// </summary>
        public ICollectionViewDelegate collectionDelegate;
        /// <summary>
        /// Read in Start, CreateContent and GetContentSize, so a null layout throws there.
        /// </summary>
        public CollectionViewLayout layout;

        public Color backgroundColor
        {
            get { return _backgroundColor; }
            // Before Start the image is null, so the value is only stored and Start applies it.
            set
            {
                _backgroundColor = value;
                if (backgroundImage != null)
                {
                    backgroundImage.color = _backgroundColor;
                }
            }
        }
        Color _backgroundColor = Color.clear;

        /// <summary>
        /// Index of the most recently prepared cell, or -1 if none; ReloadData restarts from it by
        /// default.
        /// </summary>
        public int lastUpdatedCellIndex = -1;

        UnityEngine.UI.Image backgroundImage;
        /// <summary>
        /// Null until Start, so ReloadData and RefreshData do nothing before then.
        /// </summary>
        LoopScrollRect scrollRect;

        void Start()
        {
            backgroundImage = gameObject.aEx_GetOrAddComponent<UnityEngine.UI.Image>();
            backgroundImage.color = backgroundColor;

            // Direction picks the scroll rect subclass, the only scrolling axis and the scrollbar
            // prefab.
            bool isHorizontal = this.layout.direction == CollectionViewLayout.Direction.horizontal;

            if (isHorizontal)
            {
                scrollRect = gameObject.AddComponent<LoopHorizontalScrollRect>();
            }
            else
            {
                scrollRect = gameObject.AddComponent<LoopVerticalScrollRect>();
            }
            scrollRect.horizontal = isHorizontal;
            scrollRect.vertical = !isHorizontal;

            // call set to reload size
            gameObject.GetComponent<RectTransform>().SetLeft(-0.25f);
            gameObject.GetComponent<RectTransform>().SetRight(-0.25f);

            // Clips cells that scroll outside this view's rect.
            gameObject.AddComponent<RectMask2D>();

            // CreateContent parents the content under scrollRect.gameObject, so it must run after
            // scrollRect is assigned.
            scrollRect.content = this.CreateContent(layout);

            if (isHorizontal)
            {
                scrollRect.horizontalScrollbar = scrollRect.gameObject.aEx_addChild(IO.loadPrefab("CollectionViewScrollbarHorizontal")).GetComponent<Scrollbar>();
            }
            else
            {
                scrollRect.verticalScrollbar = scrollRect.gameObject.aEx_addChild(IO.loadPrefab("CollectionViewScrollbarVertical")).GetComponent<Scrollbar>();
                // Makes the vertical scrollbar run bottom to top.
                scrollRect.verticalScrollbar.direction = Scrollbar.Direction.BottomToTop;
            }
            // Both sources are assigned before RefillCells, which calls back into them for cells
            // and the item count.
            scrollRect.prefabSource = this;
            scrollRect.dataSource = this;
            scrollRect.RefillCells(0, false);
        }

        /// <summary>
        /// Gets or creates the "Content" child. A grid layout uses fixed cell sizes, while a list
        /// layout uses spacing and lets children size themselves without expanding. The pivot and
        /// anchors pin the content to the left edge when horizontal and to the top edge when
        /// vertical.
        /// </summary>
        RectTransform CreateContent(CollectionViewLayout layout)
        {
            var contentGameObject = scrollRect.gameObject.aEx_GetOrAddChild("Content");
            RectTransform content = contentGameObject.aEx_GetOrAddComponent<RectTransform>();

            bool isHorizontal = layout.direction == CollectionViewLayout.Direction.horizontal;
            if (layout.type == CollectionViewLayout.Type.grid)
            {
                var grid = contentGameObject.aEx_GetOrAddComponent<GridLayoutGroup>();
                grid.cellSize = layout.gridCellSize;
                grid.startCorner = GridLayoutGroup.Corner.UpperLeft;
                grid.startAxis = isHorizontal ? GridLayoutGroup.Axis.Horizontal : GridLayoutGroup.Axis.Vertical;
                grid.childAlignment = TextAnchor.UpperLeft;

                if (isHorizontal)
                {
                    content.pivot = new Vector2(0, 0.5f);
                    content.anchorMin = new Vector2(0, 0);
                    content.anchorMax = new Vector2(0, 1);
                }
                else
                {
                    content.pivot = new Vector2(0.5f, 1);
                    content.anchorMin = new Vector2(0, 1);
                    content.anchorMax = new Vector2(1, 1);
                }
            }
            else if (isHorizontal)
            {
                var grid = contentGameObject.aEx_GetOrAddComponent<HorizontalLayoutGroup>();
                grid.spacing = layout.spacing;
                grid.childControlHeight = true;
                grid.childControlWidth = true;
                grid.childForceExpandHeight = false;
                grid.childForceExpandWidth = false;
                grid.childAlignment = TextAnchor.MiddleCenter;

                content.pivot = new Vector2(0, 0.5f);
                content.anchorMin = new Vector2(0, 0);
                content.anchorMax = new Vector2(0, 1);
            }
            else
            {
                var grid = contentGameObject.aEx_GetOrAddComponent<VerticalLayoutGroup>();
                grid.spacing = layout.spacing;
                grid.childControlHeight = true;
                grid.childControlWidth = true;
                grid.childForceExpandHeight = false;
                grid.childForceExpandWidth = false;
                grid.childAlignment = TextAnchor.MiddleCenter;

                content.pivot = new Vector2(0.5f, 1);
                content.anchorMin = new Vector2(0, 1);
                content.anchorMax = new Vector2(1, 1);

            }
            // The fitter sizes the content only along the scroll axis, leaving the other axis to
            // the anchors.
            var contentFitter = contentGameObject.aEx_GetOrAddComponent<ContentSizeFitter>();
            contentFitter.horizontalFit = isHorizontal ? ContentSizeFitter.FitMode.PreferredSize : ContentSizeFitter.FitMode.Unconstrained;
            contentFitter.verticalFit = isHorizontal ? ContentSizeFitter.FitMode.Unconstrained : ContentSizeFitter.FitMode.PreferredSize;

            content.SetLeft(0);
            content.SetRight(0);

            return content;
        }

        // called to load data and refresh UI
        public void ReloadData(int fromIndex = -1)
        {
            // With no argument and lastUpdatedCellIndex 7, cells refill from 7; if both are -1,
            // they refill from 0.
            var loadFromIndex = fromIndex == -1 ? this.lastUpdatedCellIndex : fromIndex;
            loadFromIndex = loadFromIndex == -1 ? 0 : loadFromIndex;
            this.scrollRect?.RefillCells(loadFromIndex, true);
        }
        
        // called to load list data only
        public void RefreshData()
        {
            this.scrollRect?.RefreshCells();
        }

        public void RegisterCellPrefabName(string cellPrefab)
        {
            // GetObject loads this prefab name whenever the pool is empty.
            this.cellPrefab = cellPrefab;
            this.ReloadData();
        }

        /// <summary>
        /// Item size starts at 1x1 and becomes 0x50 if there are items; a content child's size
        /// replaces it. For a vertical list of 10 items whose first cell is 300x50, the result is
        /// (300, 10*50+1) = (300, 501).
        /// </summary>
        public Vector2 GetContentSize()
        {
            var itemSize = Vector2.one;
            if (dataSource.NumberOfItems() > 0)
            {
                itemSize = new Vector2(0, 50);
            }
            if (scrollRect?.content?.childCount > 0)
                itemSize = scrollRect?.content?.GetChild(0)?.GetComponent<RectTransform>()?.GetSize() ?? itemSize;

            if (layout.direction == CollectionViewLayout.Direction.horizontal)
            {
                return new Vector2((itemSize.x) * NumberOfItems() + 1, itemSize.y);
            }
            else
            {
                return new Vector2(itemSize.x, (itemSize.y) * NumberOfItems() + 1);
            }
        }

        /// <summary>
        /// Reuses the most recently returned cell when one is pooled and reactivates it; otherwise
        /// it loads the registered prefab.
        /// </summary>
        public GameObject GetObject(int itemIdx)
        {
            if (pool.Count == 0)
            {
                var prefab = IO.loadPrefab(cellPrefab);
                return prefab;
            }

            var obj = pool.Pop();
            obj.gameObject.SetActive(true);

            return obj.gameObject;
        }

        /// <summary>
        /// Called for each cell shown at index. It rewires the click handler, sets button tints,
        /// records the index and hands the cell to the data source.
        /// </summary>
        public void PrepareCellView(GameObject gameObject, int index)
        {
            UnityEngine.UI.Button button = gameObject.aEx_GetOrAddComponent<UnityEngine.UI.Button>();
            // Listeners are cleared first so a recycled cell does not keep the click handler from
            // its previous index.
            button.onClick?.RemoveAllListeners();
            button.onClick = null;
            button.setOnClickAction<GameObject>((_)=> {
            // Section is 0 because the view has a single section.
            collectionDelegate?.ItemDidSelectAtIndexPath(new IndexPath(0, index));
            });

            ColorBlock cb = button.colors;
            cb.selectedColor = ColorUtil.HexToColor("EDF0FB");
            cb.pressedColor = ColorUtil.HexToColor("EDF0FB");
            cb.highlightedColor = ColorUtil.HexToColor("FFFFFF");
            button.colors = cb;

            // This is the index ReloadData falls back to when called without an argument.
            lastUpdatedCellIndex = index;
            this.dataSource?.PrepareCellView(gameObject, new IndexPath(0, index));
        }

        /// <summary>
        /// With DontRequireReceiver, cells without a ScrollCellReturn handler raise no error. The
        /// cell is hidden, reparented under this view and pooled for GetObject.
        /// </summary>
        public void ReturnObject(Transform trans)
        {
            trans.SendMessage("ScrollCellReturn", null, SendMessageOptions.DontRequireReceiver);
            trans.gameObject.SetActive(false);
            trans.SetParent(transform, false);
            pool.Push(trans);
        }

        // ILoopScrollDataSource Function
        public int NumberOfItems()
        {
            return dataSource?.NumberOfItems() ?? 0;
        }

        public void setupUi(GameObject gameObject, object model)
        {
        }

        public object GetData(int idx)
        {
            return null;
        }

        string cellPrefab;
        Stack<Transform> pool = new Stack<Transform>();
    }

    /// <summary>
    /// Holds a reference to a CollectionView.
    /// </summary>
    public class CollectionViewModel
    {
        public RenraVo.SimpleUi.UI.CollectionView.CollectionView view;
    }
}
