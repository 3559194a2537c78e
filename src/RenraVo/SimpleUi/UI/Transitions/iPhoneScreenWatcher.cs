/*
 * Stretches this object's own RectTransform anchors to the screen's safe area and anchors up to
 * four bars over the edge strips left outside it. setTopAndBottomBar stores the bars and applies
 * the layout once; apply is private and runs only from there.
 */
using UnityEngine;

namespace RenraVo.SimpleUi.UI.Transitions
{
    /// Keeps the UI inside the screen's safe area on iPhones: the bars fill the unsafe edges.
    public class iPhoneScreenWatcher : MonoBehaviour
    {
        private RectTransform topBar, bottomBar, leftBar, rightBar;

        public void setTopAndBottomBar(RectTransform top, RectTransform bottom, RectTransform left, RectTransform right)
        {
            topBar = top;
            bottomBar = bottom;
            leftBar = left;
            rightBar = right;
            apply();
        }

        private void apply()
        {
            var safe = Screen.safeArea;
            // Width and height are clamped to at least 1, so the anchor fractions never divide by
            // zero.
            var w = Mathf.Max(1, Screen.width);
            var h = Mathf.Max(1, Screen.height);
            var own = GetComponent<RectTransform>();
            if (own != null) {
                own.anchorMin = new Vector2(safe.xMin / w, safe.yMin / h);
                own.anchorMax = new Vector2(safe.xMax / w, safe.yMax / h);
            }
            // Each bar covers the strip between a safe edge and the screen edge. For example, on a
            // 2436-pixel-high screen with a safe yMax of 2358, the top bar's anchors run from y
            // 0.968 to 1. The left and right bars span the full height.
            setBar(topBar, 0, safe.yMax / h, 1, 1);
            setBar(bottomBar, 0, 0, 1, safe.yMin / h);
            setBar(leftBar, 0, 0, safe.xMin / w, 1);
            setBar(rightBar, safe.xMax / w, 0, 1, 1);
        }

        private static void setBar(RectTransform bar, float minX, float minY, float maxX, float maxY)
        {
            if (bar == null) return;
            bar.anchorMin = new Vector2(minX, minY);
            bar.anchorMax = new Vector2(maxX, maxY);
            // Zero offsets make the bar fill exactly its anchor rectangle. A null bar was already
            // skipped above.
            bar.offsetMin = Vector2.zero;
            bar.offsetMax = Vector2.zero;
        }
    }
}
