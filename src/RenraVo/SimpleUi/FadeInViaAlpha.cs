/*
 * Starts an alpha fade on its own GameObject when Unity calls Start, and passes a callback that
 * removes the object from its parent when the helper invokes it.
 */
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi;

namespace RenraVo.SimpleUi
{
    [System.Obsolete("Use FadeInViaAlphaAnimationV2 instead")]
    public class FadeInViaAlpha : MonoBehaviour
    {
        public float duration = 2;
        public float targetAlpha = -1;
        public float delayInSec = 0;

        public void Start()
        {
            AnimationHelper.animateFadeViaAlpha(gameObject, duration, delayInSec, () => {
                this.aEx_RemoveFromParent();
            }, targetAlpha);
        }
    }
}
