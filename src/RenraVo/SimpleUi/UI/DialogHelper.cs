/*
 * Static helpers build a DialogBoxUi of question, info, warning or error type and show it on a
 * GameObject named "UiDialog". That object is a child of the given parent, or a singleton object
 * when no parent is given. Before each show, the placer and screen components from a previous
 * dialog are removed, so the same object is reused for every call. When a target object is given,
 * the dialog follows that object in world space, and every shown UI gets a fade-in component.
 */
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

namespace RenraVo.SimpleUi.UI
{
  [System.Obsolete("Use DialogBoxOverlay instead")]
  public static class DialogHelper
  {
    public static void showQuestion(string title, string text, System.Action okClickedCallback,
      string cancelButtonText = "Cancel",
      string closeButtonText = "Ok", GameObject parentGO = null, bool blockUserInput = true,
      System.Action cancelClickedCallback = null,
      GameObject goToAttachUiTo = null)
    {
      // Only the question type passes an ok callback and two button texts; cancelClickedCallback
      // fills the cancel-callback slot.
      var ui = new DialogBoxUi(title, text, okClickedCallback, DialogBoxUi.DialogType.question,
        cancelButtonText, closeButtonText, blockUserInput, cancelClickedCallback);
      createGameObjectAndShowUi(ui, parentGO, goToAttachUiTo);
    }

    public static void showInfo(string title, string text,
      string closeButtonText = "Close", GameObject parentGO = null,
      bool blockUserInput = true, System.Action closeClickedCallback = null, GameObject goToAttachUiTo = null)
    {
      // Info, warning and error pass no ok callback and an empty second button text, and their
      // close callback goes into the cancel-callback slot.
      var ui = new DialogBoxUi(title, text, null, DialogBoxUi.DialogType.info,
        closeButtonText, "", blockUserInput, closeClickedCallback);
      createGameObjectAndShowUi(ui, parentGO, goToAttachUiTo);
    }

    public static void showWarning(string title, string text,
      string closeButtonText = "Close", GameObject parentGO = null,
      bool blockUserInput = true, System.Action closeClickedCallback = null,
      GameObject goToAttachUiTo = null)
    {
      var ui = new DialogBoxUi(title, text, null, DialogBoxUi.DialogType.warning,
        closeButtonText, "", blockUserInput, closeClickedCallback);
      createGameObjectAndShowUi(ui, parentGO, goToAttachUiTo);
    }

    public static void showError(string title, string text,
      string closeButtonText = "Close",
      GameObject parentGO = null, bool blockUserInput = true, System.Action closeClickedCallback = null,
      GameObject goToAttachUiTo = null)
    {
      var ui = new DialogBoxUi(title, text, null, DialogBoxUi.DialogType.error,
        closeButtonText, "", blockUserInput, closeClickedCallback);
      createGameObjectAndShowUi(ui, parentGO, goToAttachUiTo);
    }

    private static void createGameObjectAndShowUi(DialogBoxUi dialogUi, GameObject parentGO = null,
      GameObject goToAttachUiTo = null)
    {
      GameObject dialogGO;
      // A given parent gets its own "UiDialog" child, so dialogs under different parents do not
      // replace each other; without a parent all calls share one singleton object.
      if (parentGO != null)
        dialogGO = parentGO.aEx_GetOrAddChild("UiDialog");
      else
        dialogGO = Singleton.aEx_GetOrAddGOSingleton("UiDialog");
      showDialogInWorldSpace(dialogUi, dialogGO, goToAttachUiTo);
    }

    private static void showDialogInWorldSpace(DialogBoxUi dialogUi, GameObject dialogGO, GameObject goToAttachUiTo)
    {
      // Both components are removed first so a placer left by an earlier attached dialog does not
      // keep moving a later unattached one.
      dialogGO.aEx_RemoveComponent<WorldSpaceUiPlacer>();
      dialogGO.aEx_RemoveComponent<SimpleUiScreen>();

      if (goToAttachUiTo != null) {
        // A thinner border is used only for dialogs attached to a world object.
        dialogUi.borderSizeInPx = 3;
        dialogGO.aEx_GetOrAddComponent<WorldSpaceUiPlacer>().targetToFollow = goToAttachUiTo;
      }

      var sui = dialogGO.aEx_GetOrAddComponent<SimpleUiScreen>();
      sui.show(dialogUi);
      // The fade component goes on the UI object that show just created, not on the "UiDialog"
      // holder.
      sui.getCurrentUi().aEx_GetOrAddComponent<FadeInViaAlpha>();
    }
  }
}
