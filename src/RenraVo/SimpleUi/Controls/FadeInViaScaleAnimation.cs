/*
 * On Start, records the current local scale and sets the scale to zero. On the next frame it
 * tweens the scale back and, when finished, calls aEx_RemoveFromParent(false). A delay from
 * getDelayInMs is applied if that callback is set.
 */
using UnityEngine;
using RenraVo.SimpleUi;

namespace RenraVo.SimpleUi.Controls {
    [System.Obsolete("Use FadeInViaScaleAnimationV2 instead!")]
    public class FadeInViaScaleAnimation : MonoBehaviour {
        public float duration = 1;
        public LeanTweenType easeType = LeanTweenType.easeSpring;
        public System.Func<float> getDelayInMs;

        // Initialization
        public void Start() {
            System.Action onComplete = () => {
                this.aEx_RemoveFromParent(false);
            };

            Vector3 targetScale = transform.localScale;
            //Hack because animation sets scale to one, without targetscale is set the object is not visible
            if (targetScale.magnitude > 0) {
                this.execOnNextFrame(() => {
                    //Destoryed? seems kind of foolish?
                    if (this == null) {
                        return;
                    }
                    var anim = LeanTween.scale(gameObject, targetScale, duration).setEase(easeType).setOnComplete(onComplete);
                    
                    if(getDelayInMs != null) {
                        anim.setDelay(getDelayInMs());
                    }
                });
                // Runs right after scheduling, so the object is hidden during the frame before the
                // tween starts.
                transform.localScale = Vector3.zero;
            }
        }
    }
}
