/*
 * Builds a popup for one 2D image: a text field holding the title, plus open and delete buttons.
 * Callers chain onRenameImage, onOpenAction and onDeleteAction on the object from create, and
 * setupUiLinks then binds the named elements to those stored callbacks. Each handler reads its
 * callback when it fires, but the open and delete buttons are shown or hidden only once, from
 * whether their callback is set when setupUiLinks runs.
 */
using System;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.UI;

namespace UcJobWalk.UI {
  public class Popup2DImageActions :
    MenuOverlayV2 {
    public Popup2DImageActions(string title) : base("Popup2DImageActions") {
      this.title = title;
    }

    private Action<string> onInputAction;
    private Action onOpenPhotoAction;
    private Action onDeletePhotoAction;

    private Button imputField;
    private Button renameBtn;
    private Button openBtn;
    private Button deleteBtn;

    private string title;

    public static Popup2DImageActions create(
        string title) {
      return new Popup2DImageActions(title);
    }

    public override void setupUiLinks(
      SimpleUiScreen ui,
      SimpleUiFactory f,
      GameObject target,
      UiInjectionLinkMap map) {

      // setup ui
      var inputFieldGO = map.setupInputField("Image-InputField",
          title, _ => {
            // Both input callbacks send their string to the same rename callback, and this one
            // also returns true to setupInputField.
            onInputAction?.Invoke(_);
            return true;
          }, _ => {
            onInputAction?.Invoke(_);
          });

      // rename button
      renameBtn = map
        .setupButton("RenameButton", (unused) => {
          // focus the input field for editing
          inputFieldGO.Select();
          inputFieldGO.ActivateInputField();
        });

      // open button
      openBtn = map.setupButton("OpenButton", _ => {
        // The screen is closed before the callback runs, and the delete handler below keeps the
        // same order.
        ui.saveAndCloseScreen();
        onOpenPhotoAction?.Invoke();
      });

      // delete
      deleteBtn = map.setupButton("DeleteButton", _ => {
        ui.saveAndCloseScreen();
        onDeletePhotoAction?.Invoke();
      });

      // renaming is not available, so the button stays hidden
      renameBtn.gameObject.SetActive(false);

      // show the open button if it's setup to do so
      openBtn.gameObject.SetActive(onOpenPhotoAction != null);

      // show the delete button if it's setup to do so
      deleteBtn.gameObject.SetActive(onDeletePhotoAction != null);
    }

    public Popup2DImageActions onRenameImage(Action<string> action) {
      onInputAction = action;
      return this;
    }

    /// <summary>
    /// Must be called before setupUiLinks runs, or the open button stays hidden.
    /// </summary>
    public Popup2DImageActions onOpenAction(Action action) {
      onOpenPhotoAction = action;
      return this;
    }

    public Popup2DImageActions onDeleteAction(Action action) {
      onDeletePhotoAction = action;
      return this;
    }
  }
}
