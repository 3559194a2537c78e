/*
 * Offers two ways to show a message box. As a UiScreen instance, createUi either loads the named
 * style prefab or builds a default box, then looks up named links in it to fill the text and wire
 * the confirm button, and finally hands the link map to onCreateUi. The static helpers all funnel
 * into showDialog, which gets or adds a separate host screen by name, builds the box inline and
 * destroys that host when a button is clicked.
 */
using System;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace RenraVo.SimpleUi.UI.Helper
{
    /// Modal message boxes: a title, a message and one or two buttons, shown on their own screen
    /// host above the other screens. A button closes the box, then runs its action.
    /// An instance is a screen of its own (ui.show(dialog)): dialogStyle names a prefab that
    /// replaces the default box, onCreateUi gets that prefab's links.
    public class DialogBoxOverlayV2 : UiScreen
    {
        /// <summary>
        /// When null or empty, createUi builds the default box from title, message and positiveText
        /// instead of loading a prefab.
        /// </summary>
        public string dialogStyle;
        /// <summary>
        /// Runs last in createUi, after the default links are wired, so it can override or extend
        /// them.
        /// </summary>
        public Action<SimpleUiScreen, SimpleUiFactory, UiInjectionLinkMap> onCreateUi;
        private readonly string title, message, positiveText;

        public DialogBoxOverlayV2(string title, string message, string positiveText)
        {
            this.title = title;
            this.message = message;
            this.positiveText = positiveText;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            GameObject box;
            if (!string.IsNullOrEmpty(dialogStyle)) {
                box = target.aEx_addChild(IO.loadPrefab(dialogStyle));
            } else {
                box = f.newDefaultDialogBox(target);
                if (!string.IsNullOrEmpty(title)) box.aEx_addChild(f.newTextCaption(title));
                if (!string.IsNullOrEmpty(message)) box.aEx_addChild(f.newText(message));
                box.aEx_addChild(f.newButton(positiveText, go => ui.cancelAndCloseScreen()));
            }
            // The lookups below run for the default box too; keys absent from the map are skipped.
            var map = box.createUiInjectionLinkMap();
            // An empty message leaves the prefab's own DialogText content in place.
            if (map.ContainsKey("DialogText") && !string.IsNullOrEmpty(message)) map.setupText("DialogText", message);
            if (map.ContainsKey("ConfirmButton")) map.setupButton("ConfirmButton", go => ui.cancelAndCloseScreen());
            if (onCreateUi != null) onCreateUi(ui, f, map);
        }
        public const string DEFAULT_DIALOG_BOX_NAME = "DialogBoxOverlay";

        public static SimpleUiScreen show(string title, string message, string positiveText, Action positiveAction,
            Action negativeAction = null, bool setListener = false, string dialogBoxName = DEFAULT_DIALOG_BOX_NAME,
            bool isTopMost = false, string negativeText = null)
        {
            // Without an explicit negativeText, a negative button appears only when negativeAction
            // is given, labelled with Tex.t("CANCEL"); with neither, the box has a single button.
            return showDialog(title, message, positiveText, positiveAction, negativeText ?? (negativeAction != null ? Tex.t("CANCEL") : null),
                negativeAction, setListener, dialogBoxName, isTopMost);
        }

        public static SimpleUiScreen showWithTwoOptions(string title, string message, string positiveText, Action positiveAction,
            string negativeText, Action negativeAction, string dialogBoxName = DEFAULT_DIALOG_BOX_NAME, bool isTopMost = false)
        {
            // Passing true also installs the cancel listener that runs negativeAction.
            return showDialog(title, message, positiveText, positiveAction, negativeText, negativeAction, true, dialogBoxName, isTopMost);
        }

        /// The same choice as showWithTwoOptions, laid out as an action sheet.
        public static SimpleUiScreen showActionSheetWithTwoOptions(string title, string message, string positiveText, Action positiveAction,
            string negativeText, Action negativeAction, string dialogBoxName = DEFAULT_DIALOG_BOX_NAME, bool isTopMost = false)
        {
            return showDialog(title, message, positiveText, positiveAction, negativeText, negativeAction, true, dialogBoxName, isTopMost);
        }

        public static SimpleUiScreen showInfo(string title, string message, string buttonText, Action onButton = null)
        {
            return showDialog(title, message, buttonText, onButton, null, null, false, DEFAULT_DIALOG_BOX_NAME, false);
        }

        public static SimpleUiScreen showError(string title, string message, string buttonText, Action onButton = null)
        {
            // Differs from showInfo only in passing isTopMost, so the error canvas sorts above
            // others.
            return showDialog(title, message, buttonText, onButton, null, null, false, DEFAULT_DIALOG_BOX_NAME, true);
        }

        private static SimpleUiScreen showDialog(string title, string message, string positiveText, Action positiveAction,
            string negativeText, Action negativeAction, bool cancelRunsNegativeAction, string dialogBoxName, bool isTopMost)
        {
            var host = SimpleUiScreen.getOrAddScreen(dialogBoxName);
            // Set before show, so the flag already holds when closeThen clears this host's
            // history.
            host.killAppOnLastScreenClosed = false;
            // Shared by both buttons; the action, which may be null, runs only after the host has
            // been cleared and destroyed.
            Action<Action> closeThen = action => {
                host.clearHistory();
                host.aEx_destroyGameObject();
                if (action != null) action();
            };
            host.show(new UiModifier((ui, f, target) => {
                var box = f.newDefaultDialogBox(target);
                box.name = "DialogBox";
                if (!string.IsNullOrEmpty(title)) box.aEx_addChild(f.newTextCaption(title));
                if (!string.IsNullOrEmpty(message)) box.aEx_addChild(f.newText(message));
                var buttons = box.aEx_addChild(f.newHorizontalPanel());
                if (negativeText != null) {
                    // The negative button is borderless and added before the positive one in the
                    // horizontal row.
                    buttons.aEx_addChild(f.newBorderlessButton(negativeText, go => closeThen(negativeAction)));
                }
                buttons.aEx_addChild(f.newButton(positiveText, go => closeThen(positiveAction)));
                if (cancelRunsNegativeAction) {
                    target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () => {
                        if (negativeAction != null) negativeAction();
                        return true;
                    };
                }
            }, dialogBoxName));
            if (isTopMost) {
                // The guard covers a host with no current UI; short.MaxValue - 1 puts the canvas
                // just below the top of the range a sorting order holds.
                var canvas = host.getCurrentUi() == null ? null : host.getCurrentUi().GetComponent<Canvas>();
                if (canvas != null) canvas.sortingOrder = short.MaxValue - 1;
            }
            return host;
        }
    }
}
