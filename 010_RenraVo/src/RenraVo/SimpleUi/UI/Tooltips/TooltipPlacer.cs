using UnityEngine;

namespace RenraVo.SimpleUi.UI.Tooltips
{
    /// Placement settings of a tooltip container: its distance to the target.
    public class TooltipPlacer : MonoBehaviour
    {
        public float targetPadding;
    }
}
