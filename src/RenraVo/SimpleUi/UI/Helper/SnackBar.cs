using System;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace RenraVo.SimpleUi.UI.Helper
{
    /// A bar at the bottom of the screen above the other screens, on its own screen host.
    public static class SnackBar
    {
        public const string SNACKBAR_NAME = "SnackBar";

        public static SimpleUiScreen show(Action<SimpleUiScreen, SimpleUiFactory, GameObject> fill, int sortingOrderOffset = 0)
        {
            var host = SimpleUiScreen.getOrAddScreen(SNACKBAR_NAME);
            host.killAppOnLastScreenClosed = false;
            host.show(new UiModifier(fill, SNACKBAR_NAME));
            var canvas = host.getCurrentUi() == null ? null : host.getCurrentUi().GetComponent<Canvas>();
            if (canvas != null) canvas.sortingOrder += sortingOrderOffset;
            return host;
        }

        /// The action that closes the bar; with fadeOutOnFirstUserInteraction the bar also closes
        /// on the first click or touch.
        public static Action setupMenuOverlayFadeoutLogic(GameObject panel, SimpleUiScreen ui, bool fadeOutOnFirstUserInteraction)
        {
            Action close = () => {
                if (ui != null) {
                    ui.clearHistory();
                    ui.aEx_destroyGameObject();
                }
            };
            if (fadeOutOnFirstUserInteraction) {
                panel.aEx_GetOrAddComponent<CloseOnFirstInteraction>().onInteraction = close;
            }
            return close;
        }

        /// A bar with a text and an icon button; a click runs onClick, which closes the bar by
        /// returning true.
        public static SimpleUiScreen showDefaultSnackbar(string text, string iconPath, Func<bool> onClick)
        {
            return show((ui, f, target) => {
                var bar = target.aEx_addChild(f.newHorizontalPanel());
                f.initTransformStretchBottom(bar);
                bar.aEx_addChild(f.newText(text));
                bar.aEx_addChild(f.newIcon(iconPath, go => {
                    if (onClick == null || onClick()) {
                        ui.clearHistory();
                        ui.aEx_destroyGameObject();
                    }
                }));
            });
        }

        public class CloseOnFirstInteraction : MonoBehaviour
        {
            public Action onInteraction;

            private void Update()
            {
                if (Input.GetMouseButtonDown(0) || Input.touchCount > 0) {
                    var action = onInteraction;
                    onInteraction = null;
                    if (action != null) action();
                }
            }
        }
    }
}
