using System;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace RenraVo.SimpleUi.UI.Helper {
    /// <summary>
    /// A dialog box filled by the caller with one button under it. The button closes the box, then
    /// runs its action. With goToAttachTo the box's screen is placed under that object.
    /// </summary>
    public static class DialogBoxOverlay {
        public const string OVERLAY_NAME = "DialogBoxOverlay";

        public static SimpleUiScreen showOverlay(Action<SimpleUiScreen, SimpleUiFactory, GameObject> fillOverlay,
            string buttonText, Action onButtonClicked = null, GameObject goToAttachTo = null) {
            var host = SimpleUiScreen.getOrAddScreen(OVERLAY_NAME);
            host.killAppOnLastScreenClosed = false;
            if (goToAttachTo != null) {
                host.transform.SetParent(goToAttachTo.transform, false);
            }
            host.show(new UiModifier((ui, f, target) => {
                var box = f.newDefaultDialogBox(target);
                fillOverlay(ui, f, box);
                box.aEx_addChild(f.newButton(buttonText, go => {
                    ui.clearHistory();
                    ui.aEx_destroyGameObject();
                    onButtonClicked?.Invoke();
                }));
            }, OVERLAY_NAME));
            return host;
        }
    }
}
