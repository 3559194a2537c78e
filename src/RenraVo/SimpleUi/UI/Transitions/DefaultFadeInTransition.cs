/*
 * setupFadeInTransition ignores both screens and only fades animationWrapper. The fade routine is
 * internal so DefaultFadeOutTransition can run it in reverse.
 */
using System;
using System.Collections;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace RenraVo.SimpleUi.UI.Transitions
{
    /// Fades a new screen in over fadeDurationInS (canvas group alpha 0 to 1), then ends the old one.
    public class DefaultFadeInTransition : MonoBehaviour, IFadeInTransition
    {
        public float fadeDurationInS = 0.2f;

        public void setupFadeInTransition(GameObject animationWrapper, Pair<UiScreen, GameObject> newScreen, Pair<UiScreen, GameObject> oldScreen, Action onFadeOutComplete)
        {
            StartCoroutine(fade(animationWrapper.aEx_GetOrAddComponent<CanvasGroup>(), 0, 1, fadeDurationInS, onFadeOutComplete));
        }

        internal static IEnumerator fade(CanvasGroup group, float from, float to, float duration, Action onDone)
        {
            var t = 0f;
            // Alpha is linear in elapsed time, e.g. 0.5 after 0.1 s of 0.2 s; the end value is set
            // exactly, and a zero duration skips straight to it before onDone.
            while (t < duration) {
                group.alpha = Mathf.Lerp(from, to, t / duration);
                yield return null;
                t += Time.deltaTime;
            }
            group.alpha = to;
            onDone();
        }
    }
}
