using System;
using UnityEngine;

namespace RenraVo.SimpleUi.UI.ListUi
{
    /// A list UI with one row object per model of the filtered list (no pooling), rebuilt in the
    /// given container whenever the list is refreshed.
    public static class NonPooledFilterableListUi
    {
        public static void createNonPooledListUi<T, V>(this FilterableList<T> items, SimpleUiScreen ui, SimpleUiFactory f, GameObject container) where V : ListUiItem<T>
        {
            Action rebuild = () => {
                if (container == null) return;
                container.aEx_destroyAllChildren();
                foreach (var model in items.getFilteredList()) {
                    // Each row gets its own item, so an item's state belongs to its row.
                    var itemUi = (V)Activator.CreateInstance(typeof(V));
                    container.aEx_addChild(itemUi.setupUi(null, ui, f, model));
                }
            };
            items.addRefreshRequestListener((newList, oldList, count) => rebuild());
            items.refreshList();
        }
    }
}
