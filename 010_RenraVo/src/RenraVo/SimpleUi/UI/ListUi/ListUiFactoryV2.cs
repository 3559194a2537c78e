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
            scrollRect.execOnNextFrame(items.refreshList);
        }
    }
}
