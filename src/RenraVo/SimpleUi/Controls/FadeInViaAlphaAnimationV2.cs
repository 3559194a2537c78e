/*
 * Fades the object in from alpha 0 to whatever alpha it had when enabled. It tries three sources
 * in order: a UI Graphic, then a Renderer's material, then a CanvasGroup. The first one found has
 * its current alpha recorded as the target and set to 0. A closure that restores the target alpha
 * is stored, and a tween from 0 back to the target is returned. A UI object with none of these
 * throws. Any other object returns null, which the base class turns into an exception.
 */
using UnityEngine.UI;
using System;
using UnityEngine;
using RenraVo.SimpleUi.Util;

namespace RenraVo.SimpleUi.Controls {
    public class FadeInViaAlphaAnimationV2 : FadeInAnimation {
        public float delayInSec = 0f;
        
        private Action resetAlphaValueOfColor;

        internal override LTDescr createAnimation() {
            //Graphic:
            Graphic graphic = gameObject.GetComponent<Graphic>();
            if (graphic != null) {
                // Example: a Graphic at alpha 0.8 is set to 0 and then tweened back to 0.8.
                float targetAlpha = graphic.color.a;
                graphic.color = graphic.color.withAlpha(0f);
                resetAlphaValueOfColor = () => { graphic.color = graphic.color.withAlpha(targetAlpha); };
                //Needs RectTransform and CanvasRenderer component, which are required via UI.Graphics
                return LeanTween.alpha(gameObject.GetComponent<RectTransform>(), targetAlpha, animDurationInSec);
            }

            //Renderer (Mesh)
            Renderer meshR = gameObject.GetComponent<Renderer>();
            if (meshR != null && meshR.material != null) {
                float targetAlpha = meshR.material.color.a;
                meshR.material.color = meshR.material.color.withAlpha(0f);
                resetAlphaValueOfColor = () => { meshR.material.color = meshR.material.color.withAlpha(targetAlpha); };
                return LeanTween.alpha(gameObject, targetAlpha, animDurationInSec).setDelay(delayInSec);
            }

            //CanvasGroupAlpha
            CanvasGroup canvasGroup = gameObject.GetComponent<CanvasGroup>();
            if(canvasGroup != null) {
                float targetAlpha = canvasGroup.alpha;
                canvasGroup.alpha = 0f;
                resetAlphaValueOfColor = () => { canvasGroup.alpha = targetAlpha; };
                // A CanvasGroup has no built-in LeanTween alpha helper here, so a value tween
                // writes each step into canvasGroup.alpha.
                return LeanTween.value(gameObject, (float current) => {canvasGroup.alpha = current;}, 0f, targetAlpha, animDurationInSec);
            }

            if (gameObject.GetComponent<RectTransform>() != null) {
                throw Log.e("UI object has no own graphic, add a CanvasGroup to fade via alpha(each ui elem can have a canvas group, this allows to fade UI subtrees via alpha)", gameObject);
            }
            //Not valid!
            return null;
        }

        internal override void resetAnimatedProperty() {
            // The base only calls this when createAnimation returned a tween, and each such branch
            // assigns the closure first.
            resetAlphaValueOfColor.Invoke();
        }
    }

}
