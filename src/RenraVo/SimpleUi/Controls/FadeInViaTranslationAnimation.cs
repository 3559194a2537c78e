using UnityEngine;

namespace RenraVo.SimpleUi.Controls {
    public class FadeInViaTranslationAnimation : FadeInAnimation {

        private Vector3 targetPos;
        
        internal override LTDescr createAnimation() {
            // The position at enable time is the end point of the slide.
            targetPos = transform.localPosition;
            // Moves in from the local origin. An object already at the origin instead starts from
            // the offset given by calcFadeDirection, which requires a RectTransform.
            if (targetPos != Vector3.zero) {
                transform.localPosition = Vector3.zero;
            } else {
                transform.localPosition = GetComponent<RectTransform>().calcFadeDirection();
            }


            return LeanTween.moveLocal(gameObject, targetPos, animDurationInSec).setEase(easeType);
        }

        internal override void resetAnimatedProperty() {
            transform.localPosition = targetPos;
        }
    }
}
