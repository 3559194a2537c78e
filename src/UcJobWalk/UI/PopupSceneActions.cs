/*
 * Builds a popup of up to seven scene actions: retaking the image, setting categories, linking,
 * adding a 2D image or markup, deleting, and opening in a browser. Callers chain the on* setters
 * on the object from create, and setupUiLinks then wires each named button so that a click first
 * closes the screen with saveAndCloseScreen and then calls the stored action. A button is shown
 * only if its action was set when setupUiLinks ran, so the setters must come first.
 */
using System;
using UcJobWalk;
using UcJobWalk.Osc;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.UI;
using GalroLia.Osc;

namespace UcJobWalk.UI {
  public class PopupSceneActions :
    MenuOverlayV2 {

    // actions
    private Action onRetakeImageAction;
    private Action onSetCategoriesAction;
    private Action onLinkSceneAction;
    private Action onAdd2DImageAction;
    private Action onAdd2DMarkupAction;
    private Action onDeleteSceneAction;
    private Action onOpenBrowserAction;

    private Button retakeBtn;
    private Button categoriesBtn;
    private Button linkBtn;
    private Button imageBtn;
    private Button markupBtn;
    private Button deleteBtn;
    private Button openBrowserBtn;

    public PopupSceneActions() : base("PopupSceneActions") { }

    public static PopupSceneActions create() {
      return new PopupSceneActions();
    }

    public override void setupUiLinks(
      SimpleUiScreen ui,
      SimpleUiFactory f,
      GameObject target,
      UiInjectionLinkMap map) {

      // retake
      retakeBtn = map.setupButton("retake-image", _ => {
        // Closing comes before the call in every handler here, so an action runs with this popup
        // already closed, and each handler reads its field at click time.
        ui.saveAndCloseScreen();
        onRetakeImageAction?.Invoke();
      });

      // categories
      categoriesBtn = map.setupButton("set-categories", _ => {
        ui.saveAndCloseScreen();
        onSetCategoriesAction?.Invoke();
      });

      // link scene
      linkBtn = map.setupButton("link-scene", _ => {
        ui.saveAndCloseScreen();
        onLinkSceneAction?.Invoke();
      });

      // add 2d image
      imageBtn = map.setupButton("add-image", _ => {
        ui.saveAndCloseScreen();
        onAdd2DImageAction?.Invoke();
      });

      // add 2d markup
      markupBtn = map.setupButton("add-markup", _ => {
        ui.saveAndCloseScreen();
        onAdd2DMarkupAction?.Invoke();
      });

      // delete
      deleteBtn = map.setupButton("delete-scene", _ => {
        ui.saveAndCloseScreen();
        onDeleteSceneAction?.Invoke();
      });

      // open in browser
      openBrowserBtn = map.setupButton("open-in-browser", _ => {
        ui.saveAndCloseScreen();
        onOpenBrowserAction?.Invoke();
      });

      // The camera connection is checked once, at setup. When it is down, only the retake button's
      // look changes: children carrying a ThemeColorEnforcer get the DISABLED color, while the
      // click handler stays attached.
      if (!Cam360Manager.getConnection().isConnectedToCamera()) {
        retakeBtn.gameObject.ForEachChild((go) => {
          var tcem = go.GetComponent<ThemeColorEnforcer>();
          if (tcem != null) {
            tcem.selectedColor = ThemeColorEnforcer.MaterialColorElem.DISABLED;
          }
        });
      }

      // Visibility is decided only here, so an action set after setup changes what a click does
      // but never reveals its button.
      retakeBtn.gameObject
        .SetActive(onRetakeImageAction != null);
      categoriesBtn.gameObject
        .SetActive(onSetCategoriesAction != null);
      linkBtn.gameObject
        .SetActive(onLinkSceneAction != null);
      imageBtn.gameObject
        .SetActive(onAdd2DImageAction != null);
      markupBtn.gameObject
        .SetActive(onAdd2DMarkupAction != null);
      deleteBtn.gameObject
        .SetActive(onDeleteSceneAction != null);
      openBrowserBtn.gameObject
        .SetActive(onOpenBrowserAction != null);
    }

    /// <summary>
    /// Each setter stores its action and returns this so that calls chain, and a null argument
    /// hides that button if it is given before setup.
    /// </summary>
    public PopupSceneActions onRetakeImage(Action action) {
      this.onRetakeImageAction = action;
      return this;
    }

    public PopupSceneActions onSetCategories(Action action) {
      this.onSetCategoriesAction = action;
      return this;
    }

    public PopupSceneActions onLinkScene(Action action) {
      this.onLinkSceneAction = action;
      return this;
    }

    public PopupSceneActions onAdd2DImage(Action action) {
      this.onAdd2DImageAction = action;
      return this;
    }

    public PopupSceneActions onAdd2DMarkup(Action action) {
      this.onAdd2DMarkupAction = action;
      return this;
    }

    public PopupSceneActions onDeleteScene(Action action) {
      this.onDeleteSceneAction = action;
      return this;
    }

    public PopupSceneActions onOpenInBrowser(Action action) {
      this.onOpenBrowserAction = action;
      return this;
    }
  }
}
