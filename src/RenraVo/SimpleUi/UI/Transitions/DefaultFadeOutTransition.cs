/*
 * Runs the shared fade routine from alpha 1 to 0 on the closed screen's object and passes onEnd
 * through as its completion callback.
 */
using System;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace RenraVo.SimpleUi.UI.Transitions
{
    /// Fades a closed screen out over fadeDurationInS (canvas group alpha 1 to 0).
    public class DefaultFadeOutTransition : MonoBehaviour, IFadeOutTransition
    {
        public float fadeDurationInS = 0.2f;

        public void setupFadeOutTransition(Pair<UiScreen, GameObject> closedScreen, Action onEnd)
        {
            // With no object for the closed screen there is nothing to fade, so onEnd runs at
            // once.
            if (closedScreen.second == null) {
                onEnd();
                return;
            }
            StartCoroutine(DefaultFadeInTransition.fade(closedScreen.second.aEx_GetOrAddComponent<CanvasGroup>(), 1, 0, fadeDurationInS, onEnd));
        }
    }
}
