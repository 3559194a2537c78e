using System.Collections.Generic;
using System.Threading.Tasks;

namespace RenraVo.SimpleUi.UI.ListUi
{
    /// The controller of a CRUD list (CrudListFactory): decides on adds, removes, selection,
    /// search filtering, clicks and toggles of its items.
    public interface CrudListEvents<T>
    {
        bool onAddRequest(SimpleUiScreen ui, FilterableList<T> l);
        bool onItemsSelected(SimpleUiScreen ui, IEnumerable<T> selectedItems);
        bool onRemoveRequest(SimpleUiScreen ui, FilterableList<T> l, IEnumerable<T> itemsToRemove);
        bool onSearchFilterRequest(T elem, string searchString);
        Task<bool> onSingleItemClicked(SimpleUiScreen ui, T clickedItem);
        bool onItemToggleRequest(SimpleUiScreen ui, T toggeledItem, bool newToggleState);
    }
}
