/*
 * Slides a RectTransform between a remembered resting position and a spot one element-height below
 * it by animating anchoredPosition in a coroutine; fadeOut and fadeIn flip the shown flag and each
 * starts a new slide from wherever the element now is.
 */
using System.Collections;
using UnityEngine;

namespace RenraVo.SimpleUi.UI.Animations
{
    /// Slides a UI element out of view (down by its height) and back in.
    public class UiTranslateAnimation : MonoBehaviour
    {
        public float durationInS = 0.2f;
        private Vector2? shownPosition;
        private bool shown = true;

        public void fadeOut()
        {
            if (!shown) return;
            shown = false;
            var rt = GetComponent<RectTransform>();
            // The resting position is captured on the first fadeOut only; e.g. resting at (0, 50)
            // with height 100 hides at (0, -50).
            if (shownPosition == null) shownPosition = rt.anchoredPosition;
            moveTo(shownPosition.Value - new Vector2(0, rt.rect.height));
        }

        public void fadeIn()
        {
            if (shown || shownPosition == null) return;
            shown = true;
            moveTo(shownPosition.Value);
        }

        private void moveTo(Vector2 target)
        {
            // Stopping any running slide lets a reversal halfway through start from the current
            // position.
            StopAllCoroutines();
            StartCoroutine(move(GetComponent<RectTransform>(), target));
        }

        private IEnumerator move(RectTransform rt, Vector2 target)
        {
            var start = rt.anchoredPosition;
            var t = 0f;
            while (t < durationInS) {
                rt.anchoredPosition = Vector2.Lerp(start, target, t / durationInS);
                yield return null;
                t += Time.deltaTime;
            }
            rt.anchoredPosition = target;
        }
    }
}
