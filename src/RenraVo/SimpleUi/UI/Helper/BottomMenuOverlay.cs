/*
 * Shows a bottom-stretched vertical panel inside a SnackBar overlay and hands it to a
 * caller-supplied fill callback. The target fades in, the panel gets a transparent Image, and
 * SnackBar sets up the fade-out logic that the callback can trigger.
 */
using System;
using RenraVo.SimpleUi.UI.ListUi;
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi.Controls;

namespace RenraVo.SimpleUi.UI.Helper {
    /// <summary>
    /// Relies on stack ui panel and so the container it self should be too.
    /// </summary>
    [Obsolete("Use MenuOverlayV2 instead")]
    public class BottomMenuOverlay {
        
        public static void showOverlay(Action<SimpleUiScreen, SimpleUiFactory, GameObject, Action> fillOverlay, bool fadeOutOnFirstUserInteraction = true) {
            SnackBar.show(delegate (
                SimpleUiScreen ui,
                SimpleUiFactory f,
                GameObject target) {

                target.fadeInFromTransparent(0.5f, 0.1f);
                
                var resPanel = target.aEx_addChild( f.newVerticalPanel(f.defaultSpacing, f.defaultPadding));
                // The close action is created before fillOverlay runs, so the callback's controls
                // can use it to dismiss the overlay.
                var closeAction = SnackBar.setupMenuOverlayFadeoutLogic(resPanel, ui, fadeOutOnFirstUserInteraction);
                f.initTransformStretchBottom(resPanel);
                resPanel.aEx_GetOrAddComponent<Image>().aEx_setColor(f.usedColors.colorTransparent);
                fillOverlay.Invoke(ui, f, resPanel, closeAction);
            }, 1);
        }
        
    }
}
