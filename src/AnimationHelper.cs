/*
 * Builds LeanTween tweens for UI objects: one slides an object down by its own height, and two
 * fade its alpha in. Each helper returns the LTDescr so callers can chain more settings. The fade
 * helpers create the tween first and then set the starting alpha at once. The object is therefore
 * already at its start value while the tween's delay runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class AnimationHelper
{
    [Obsolete("Use FadeInViaTranslation instead")]
    public static LTDescr fadeOutToBottom(GameObject uiObject, float duration = 1f)
    {
        // The target Y is the current world Y minus the RectTransform height. For example, y=500
        // with height 120 tweens to 380.
        return LeanTween.moveY(uiObject, uiObject.transform.position.y - uiObject.GetComponent<RectTransform>().GetHeight(), duration).setEase(LeanTweenType.easeOutQuad);
    }

    [Obsolete("Use .fadeAlpha() instead")]
    public static LTDescr fadeInFromTransparent(this GameObject uiObject, float durationInSec = 0.5f, float delayInSec = 0.1f)
    {
        var cg = uiObject.GetComponent<CanvasGroup>();
        var anim = LeanTween.value(uiObject, (float current) => {
            cg.alpha = current;
        }, 0f, cg.alpha, durationInSec).setDelay(delayInSec).setEase(LeanTweenType.easeInOutQuad);
        // The reset comes after the end value is captured. If the alpha was already 0, the tween
        // runs from 0 to 0.
        cg.alpha = 0f;
        return anim;
    }

    [Obsolete("Use FadeInViaAlphaAnimation instead")]
    public static LTDescr animateFadeViaAlpha(this GameObject gameObject, float durationInSec = 0.5f, float delayInSec = 0.05f, Action onComplete = null, float endAlphaValue = -1f, float startAlphaValue = 0f)
    {
        LTDescr anim = null;
        var canvasGroup = gameObject.GetComponent<CanvasGroup>();
        if (canvasGroup != null)
        {
            // A negative end value, such as the default -1, means "fade to whatever alpha the
            // object has now".
            if (endAlphaValue < 0f)
            {
                endAlphaValue = canvasGroup.alpha;
            }
            anim = LeanTween.value(gameObject, (float current) => {
                canvasGroup.alpha = current;
            }, startAlphaValue, endAlphaValue, durationInSec);
            canvasGroup.alpha = startAlphaValue;
        }
        else
        {
            var image = gameObject.GetComponent<Image>();
            if (image != null)
            {
                var color = image.color;
                if (endAlphaValue < 0f)
                {
                    endAlphaValue = color.a;
                    // A fully transparent image would otherwise fade from 0 to 0, so it falls back
                    // to fully opaque.
                    if (endAlphaValue == 0f)
                    {
                        endAlphaValue = 1f;
                    }
                }
                anim = LeanTween.alpha(gameObject.GetComponent<RectTransform>(), endAlphaValue, durationInSec);
                color.a = startAlphaValue;
                image.color = color;
            }
            else
            {
                var meshRenderer = gameObject.GetComponent<MeshRenderer>();
                if (meshRenderer != null && meshRenderer.material != null)
                {
                    var color = meshRenderer.material.color;
                    // The mesh branch ignores endAlphaValue and fades to the material's current
                    // alpha, or to 1 when that alpha is 0.
                    if (color.a == 0f)
                    {
                        color.a = 1f;
                    }
                    anim = LeanTween.alpha(gameObject, color.a, durationInSec);
                    color.a = startAlphaValue;
                    meshRenderer.material.color = color;
                }
            }
        }

        // The result is null when the object has no CanvasGroup, no Image and no MeshRenderer with
        // a material.
        if (anim == null)
        {
            return null;
        }
        anim.setEase(LeanTweenType.easeInOutQuad).setDelay(delayInSec);
        if (onComplete != null)
        {
            anim.setOnComplete(onComplete);
        }
        return anim;
    }
}
