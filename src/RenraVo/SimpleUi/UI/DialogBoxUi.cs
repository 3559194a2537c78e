/*
 * Builds a message box on the target object through the factory: a caption, the text (warning
 * styling for warning and error), and a row of buttons. Both buttons go through close, which
 * clears the screen's history before running the chosen callback. The constructor only stores its
 * arguments, so nothing is built until createUi is called.
 */
using System;
using UnityEngine;

namespace RenraVo.SimpleUi.UI
{
    /// A message box screen: title, text and one button (info, warning, error) or two (question:
    /// the first cancels, the second confirms). A button closes the box, then runs its callback.
    public class DialogBoxUi : UiScreen
    {
        public enum DialogType { question, info, warning, error }

        public int borderSizeInPx = 8;

        private readonly string title, text, firstButtonText, secondButtonText;
        private readonly Action okClickedCallback, otherClickedCallback;
        private readonly DialogType type;
        private readonly bool blockUserInput;

        public DialogBoxUi(string title, string text, Action okClickedCallback, DialogType type,
            string firstButtonText, string secondButtonText, bool blockUserInput, Action otherClickedCallback)
        {
            this.title = title;
            this.text = text;
            this.okClickedCallback = okClickedCallback;
            this.type = type;
            this.firstButtonText = firstButtonText;
            this.secondButtonText = secondButtonText;
            this.blockUserInput = blockUserInput;
            this.otherClickedCallback = otherClickedCallback;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            // With blockUserInput the backdrop is 80% black and the target's canvas group catches
            // raycasts; otherwise the backdrop is clear and clicks pass through to what lies
            // behind.
            var behindBox = blockUserInput ? new Color(0, 0, 0, 0.8f) : Color.clear;
            var box = f.newDefaultDialogBox(target, behindBox, borderSizeInPx);
            target.GetComponent<CanvasGroup>().blocksRaycasts = blockUserInput;
            box.aEx_addChild(f.newTextCaption(title));
            if (type == DialogType.warning || type == DialogType.error) {
                box.aEx_addChild(f.newWarningText(text));
            } else {
                box.aEx_addChild(f.newText(text));
            }
            var buttons = box.aEx_addChild(f.newHorizontalPanel());
            // The first button always runs otherClickedCallback; only a question adds a second
            // button, which runs okClickedCallback.
            buttons.aEx_addChild(f.newButton(firstButtonText, go => close(ui, otherClickedCallback)));
            if (type == DialogType.question) {
                buttons.aEx_addChild(f.newButton(secondButtonText, go => close(ui, okClickedCallback)));
            }
        }

        private static void close(SimpleUiScreen ui, Action then)
        {
            // A null callback is allowed; the history is still cleared.
            ui.clearHistory();
            if (then != null) then();
        }

        public string getScreenName()
        {
            return "DialogBox:" + title;
        }
    }
}
