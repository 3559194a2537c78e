/*
 * Builds a half-transparent dialog box on a named host screen, lets the caller fill it, then
 * optionally appends a Done button that clears and destroys the host.
 */
using System;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace RenraVo.SimpleUi.UI.Helper
{
    /// An overlay screen on a see-through background, filled by the caller; optionally closed by
    /// the back key (cancelable) and by a Done button.
    public static class TransparentOverlay
    {
        public const string OVERLAY_NAME = "TransparentOverlay";

        public static SimpleUiScreen showOverlay(Action<SimpleUiScreen, SimpleUiFactory, GameObject> fillOverlay,
            bool cancelable = true, bool showDoneButton = true, int paddingInPx = 0, float height = -1)
        {
            var host = SimpleUiScreen.getOrAddScreen(OVERLAY_NAME);
            host.killAppOnLastScreenClosed = false;
            host.show(new UiModifier((ui, f, target) => {
                // Negative padding is clamped to 0; a height of zero or less (the default -1)
                // leaves the box's minimum height alone.
                var box = f.newDefaultDialogBox(target, new Color(0, 0, 0, 0.5f), 8, Math.Max(0, paddingInPx));
                if (height > 0) box.aEx_GetOrAddComponent<UnityEngine.UI.LayoutElement>().minHeight = height;
                fillOverlay(ui, f, box);
                if (showDoneButton) {
                    box.aEx_addChild(f.newButton(Tex.t("Done"), go => close(ui)));
                }
                // The listener closes nothing itself; it only returns the cancelable flag.
                target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () => cancelable;
            }, OVERLAY_NAME));
            return host;
        }

        private static void close(SimpleUiScreen ui)
        {
            ui.clearHistory();
            ui.aEx_destroyGameObject();
        }
    }
}
