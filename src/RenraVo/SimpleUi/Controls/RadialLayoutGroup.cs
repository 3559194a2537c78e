using UnityEngine;

namespace RenraVo.SimpleUi.Controls
{
    /// Places the children of a UI element on a circle (or collapses them into its centre).
    public class RadialLayoutGroup : MonoBehaviour
    {
        public float radius = 100f;

        public void arangeChildrenInCircle()
        {
            var count = transform.childCount;
            for (var i = 0; i < count; i++) {
                var angle = 2 * Mathf.PI * i / count;
                setPos(transform.GetChild(i), new Vector2(Mathf.Sin(angle), Mathf.Cos(angle)) * radius);
            }
        }

        public void collapseChildren()
        {
            foreach (Transform child in transform) {
                setPos(child, Vector2.zero);
            }
        }

        /// Puts the element into the centre of the circle.
        public static GameObject placeInCenter(GameObject element)
        {
            setPos(element.transform, Vector2.zero);
            return element;
        }

        private static void setPos(Transform t, Vector2 pos)
        {
            var rt = t as RectTransform;
            if (rt != null) {
                rt.anchoredPosition = pos;
            } else {
                t.localPosition = pos;
            }
        }
    }
}
