using System.Linq;
using UnityEngine;

namespace RenraVo.SimpleUi.UI.Transitions
{
    public static class CanvasHelper
    {
        /// True if no other active canvas is sorted above this one.
        public static bool isOnTopOfAllOtherCanvas(Canvas canvas)
        {
            if (canvas == null) return false;
            return Object.FindObjectsOfType<Canvas>().Where(c => c != canvas && c.isActiveAndEnabled)
                .All(c => c.sortingOrder <= canvas.sortingOrder);
        }
    }
}
