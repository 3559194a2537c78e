using UnityEngine.UI;

namespace RenraVo.SimpleUi.UI.ListUi
{
    /// The scroll view of list UIs built by ListUiFactoryV2.
    public class PooledScrollRectV2 : ScrollRect
    {
    }
}
