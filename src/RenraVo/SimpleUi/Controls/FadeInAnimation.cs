/*
 * Base for tweens that start whenever the component is enabled. OnEnable asks the subclass to
 * build a LeanTween animation and keeps it until it completes. OnDisable cancels an unfinished
 * animation and asks the subclass to put the animated property back to its final value.
 * createAnimation must return a non-null tween, or OnEnable throws.
 */
using UnityEngine;

namespace RenraVo.SimpleUi.Controls {
    public abstract class FadeInAnimation : MonoBehaviour {
        public float animDurationInSec = 0.6f;
        public LeanTweenType easeType = LeanTweenType.easeSpring;

        private LTDescr currentActiveAnim;
        
        protected FadeInAnimation() {
        }

        internal abstract LTDescr createAnimation();

        internal abstract void resetAnimatedProperty();

        private void OnEnable() {
            currentActiveAnim = createAnimation();
            if(currentActiveAnim == null) {
                throw new System.Exception("createAnimation returned null, a valid animation has to be created!");
            }
            // The handle is cleared on completion, so a later OnDisable only resets objects whose
            // animation was cut short.
            currentActiveAnim.setOnComplete(clearAnimation);
        }

        private void clearAnimation() {
            currentActiveAnim = null;
        }

        private void OnDisable() {
            // A finished animation has already left the property at its target, so only a running
            // one is cancelled and reset.
            if (currentActiveAnim != null) {
                LeanTween.cancel(currentActiveAnim.id);
                clearAnimation();
                resetAnimatedProperty();
            }
        }

    }
}
