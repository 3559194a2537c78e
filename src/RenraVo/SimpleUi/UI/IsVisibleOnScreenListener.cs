using System;
using UnityEngine;

namespace RenraVo.SimpleUi.UI
{
    /// <summary>
    /// Watches how much of its rect lies on the screen (a screen-space canvas) every frame. When it
    /// turns visible (at least visiblePercentage of its area on screen) or not visible, and at the
    /// first check, it calls onVisibilityChecked(isVisibleOnScreen, changedStateFromShownToNotShown).
    /// </summary>
    public class IsVisibleOnScreenListener : MonoBehaviour
    {
        public float visiblePercentage = 0f;
        public Action<bool, bool> onVisibilityChecked;

        private bool? wasVisible;
        private readonly Vector3[] corners = new Vector3[4];

        void Update()
        {
            var rt = transform as RectTransform;
            if (rt == null) return;
            rt.GetWorldCorners(corners);
            float w = corners[2].x - corners[0].x, h = corners[2].y - corners[0].y;
            float visibleW = Mathf.Min(corners[2].x, Screen.width) - Mathf.Max(corners[0].x, 0f);
            float visibleH = Mathf.Min(corners[2].y, Screen.height) - Mathf.Max(corners[0].y, 0f);
            bool visible = visibleW >= 0f && visibleH >= 0f
                && (w * h <= 0f || visibleW * visibleH / (w * h) >= visiblePercentage);
            if (wasVisible == visible) return;
            bool hidden = wasVisible == true && !visible;
            wasVisible = visible;
            onVisibilityChecked?.Invoke(visible, hidden);
        }
    }
}
