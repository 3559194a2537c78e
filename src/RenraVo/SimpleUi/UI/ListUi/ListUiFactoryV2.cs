using UnityEngine;
using UnityEngine.UI;

namespace RenraVo.SimpleUi.UI.ListUi
{
    /// Fills a scroll view with one row per model of the filtered list, rebuilding the rows
    /// whenever the list is refreshed.
    public static class ListUiFactoryV2
    {
        public static void createPooledListUi<T, V>(FilterableList<T> items, SimpleUiScreen ui, SimpleUiFactory f, ScrollRect scrollRect) where V : ListUiItem<T>
        {
            var itemUi = (V)System.Activator.CreateInstance(typeof(V));
            var content = scrollRect.content != null ? scrollRect.content.gameObject : scrollRect.gameObject;
            System.Action rebuild = () => {
                if (content == null) return; // a destroyed list view no longer follows its items
                content.aEx_destroyAllChildren();
                foreach (var model in items.getFilteredList()) {
                    content.aEx_addChild(itemUi.setupUi(null, ui, f, model));
                }
            };
            items.addRefreshRequestListener((newList, oldList, count) => rebuild());
            // The first rows are built on the next frame, once the caller has set up what the
            // rows read (a list refreshed before builds them at once).
            scrollRect.execOnNextFrame(() => items.refreshList());
        }

        /// Shows the filtered list in a loop scroll view, which keeps cells only for the visible
        /// rows and fills a reused cell through the item's setupUi.
        public static void createLoopListUi<T, V>(this FilterableList<T> items, SimpleUiScreen ui, SimpleUiFactory f, LoopScrollRect scrollRect) where V : ListUiItem<T>
        {
            var source = new LoopListSource<T>(items, (V)System.Activator.CreateInstance(typeof(V)), ui, f);
            scrollRect.prefabSource = source;
            scrollRect.dataSource = source;
            items.addRefreshRequestListener((newList, oldList, count) => scrollRect.RefillCells());
            items.refreshList();
        }

        class LoopListSource<T> : ILoopScrollPrefabSource, ILoopScrollDataSource
        {
            readonly FilterableList<T> items;
            readonly ListUiItem<T> itemUi;
            readonly SimpleUiScreen ui;
            readonly SimpleUiFactory f;

            public LoopListSource(FilterableList<T> items, ListUiItem<T> itemUi, SimpleUiScreen ui, SimpleUiFactory f)
            {
                this.items = items;
                this.itemUi = itemUi;
                this.ui = ui;
                this.f = f;
            }

            public GameObject GetObject(int index) { return itemUi.setupUi(null, ui, f, items.getFilteredList()[index]); }

            public void ReturnObject(Transform trans) { Object.Destroy(trans.gameObject); }

            public int NumberOfItems() { return items.getFilteredList().Count; }

            public void PrepareCellView(GameObject cell, int index) { itemUi.setupUi(cell, ui, f, items.getFilteredList()[index]); }
        }
    }
}
