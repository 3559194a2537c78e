using UnityEngine;

namespace RenraVo.SimpleUi.UI.ListUi
{
    /// Builds (or, given reusableObj, refills) the row UI of one list model.
    public interface ListUiItem<T>
    {
        GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, T model);
    }
}
