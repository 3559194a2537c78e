using UnityEngine.UI;

namespace RenraVo.SimpleUi.UI
{
    /// The scroll view SimpleUiFactory puts around scrollable content.
    public class ScrollRectV2 : ScrollRect
    {
    }
}
