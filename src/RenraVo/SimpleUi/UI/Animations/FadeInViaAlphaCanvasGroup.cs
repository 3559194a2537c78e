/*
 * Fades the CanvasGroup's alpha along animCurve from a Start coroutine, advancing the curve time
 * by each frame's delta and waiting for the end of every frame.
 */
using System;
using System.Collections;
using UnityEngine;

namespace RenraVo.SimpleUi.UI.Animations
{
    [Obsolete("Use FadeInViaAlphaAnimationV2 instead")]
    [RequireComponent(typeof(CanvasGroup))]
    public class FadeInViaAlphaCanvasGroup : MonoBehaviour
    {
        public AnimationCurve animCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
        private float time;

        private IEnumerator Start()
        {
            var cg = GetComponent<CanvasGroup>();
            // One WaitForEndOfFrame instance is reused for every frame rather than allocating a
            // new one each time.
            var waitForEndOfFrame = new WaitForEndOfFrame();
            while (time < animCurve.length)
            {
                var val = animCurve.Evaluate(time);
                cg.alpha = val;
                time += Time.deltaTime;
                yield return waitForEndOfFrame;
            }

            yield return null;
        }
    }
}
