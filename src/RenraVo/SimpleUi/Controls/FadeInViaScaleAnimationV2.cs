/*
 * Pops the object in by setting its local scale to zero on enable and tweening back to the
 * recorded scale. The recorded scale is restored if the component is disabled mid-tween.
 */
using UnityEngine;

namespace RenraVo.SimpleUi.Controls {
    public class FadeInViaScaleAnimationV2 : FadeInAnimation {

        private Vector3 targetScale;

        internal override LTDescr createAnimation() {
            targetScale = transform.localScale;
            transform.localScale = Vector3.zero;
            return LeanTween.scale(gameObject, targetScale, animDurationInSec).setEase(easeType);
        }

        internal override void resetAnimatedProperty() {
            transform.localScale = targetScale;
        }
    }

}
