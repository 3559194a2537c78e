/*
 * Builds small reusable pieces of UI with the SimpleUi factory: padded rows in a vertical panel, a
 * captioned note block, radio buttons with text and optionally an icon, and direct changes to
 * layout padding and preferred size. Each helper either returns the new GameObject or attaches it
 * to the panel passed in.
 */
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RenraVo.SimpleUi.Util;

namespace UcJobWalk {
  public static class UIHelperClass {
    /// <summary>
    /// Adds a horizontal row that holds middleGO between two placeholders of the given size, 0.1 by
    /// default.
    /// </summary>
    public static void addRowOnVerticalPanel(RenraVo.SimpleUi.SimpleUiFactory f, GameObject vPanel, GameObject middleGO,
      float padding = 0.1f) {
      var horizontalP = vPanel.aEx_addChild(f.newHorizontalPanel());
      horizontalP.aEx_addChild(f.newPlaceholder(padding));
      horizontalP.aEx_addChild(middleGO);
      horizontalP.aEx_addChild(f.newPlaceholder(padding));
    }

    /// <summary>
    /// The icon sits to the left of middleGO, and a placeholder of default size fills the right
    /// side.
    /// </summary>
    public static void addRowOnVerticalPanelWithIcon(RenraVo.SimpleUi.SimpleUiFactory f, GameObject vPanel,
      GameObject middleGO, GameObject iconGO) {
      var horizontalP = vPanel.aEx_addChild(f.newHorizontalPanel());
      horizontalP.aEx_addChild(iconGO);
      horizontalP.aEx_addChild(middleGO);
      horizontalP.aEx_addChild(f.newPlaceholder());
    }

    /// <summary>
    /// Only the heading goes through Tex.t; the text is shown as given. Both captions use size 14.
    /// </summary>
    public static GameObject getPleaseNoteGO(RenraVo.SimpleUi.SimpleUiFactory f, string text) {
      var vPanelV3 = f.newVerticalPanel();
      vPanelV3.aEx_addChild(f.newTextCaption(Tex.t("Please note:"), 14));
      vPanelV3.aEx_addChild(f.newTextCaption(text, 14));
      return vPanelV3;
    }

    public static GameObject newRadioButton(RenraVo.SimpleUi.SimpleUiFactory f, GameObject textGo, bool currentValue,
      System.Func<bool, bool> saveCallback) {
      // The first factory argument is null. The visible text comes from textGo, which is added
      // between two 0.1 placeholders.
      var button = f.newRadioButton(null, currentValue, saveCallback);
      button.aEx_addChild(f.newPlaceholder(0.1f), true);
      button.aEx_addChild(textGo, true);
      button.aEx_addChild(f.newPlaceholder(0.1f), true);

      return button;
    }

    public static GameObject newRadioButtonWithIcon(RenraVo.SimpleUi.SimpleUiFactory f, GameObject textGo, GameObject iconGo,
      bool currentValue,
      System.Func<bool, bool> saveCallback) {
      var button = f.newRadioButton(null, currentValue, saveCallback);
      button.aEx_addChild(textGo, true);
      button.aEx_addChild(iconGo, true);
      return button;
    }

    public static void setTopBottomPaddingHorPanel(GameObject horizontalP, int top = 0, int bott = 0) {
      var hlg = horizontalP.aEx_GetOrAddComponent<HorizontalLayoutGroup>();
      // RectOffset is a reference type, so changing these fields edits the layout group's own
      // padding.
      var padding = hlg.padding;
      padding.top = top;
      padding.bottom = bott;
    }

    public static void setLeftRightPaddingHorPanel(GameObject horizontalP, int left = 0, int right = 0) {
      var hlg = horizontalP.aEx_GetOrAddComponent<HorizontalLayoutGroup>();
      var padding = hlg.padding;
      padding.left = left;
      padding.right = right;
    }

    public static void setContentSizeFitter(GameObject target, float preferredHeight, float preferredWidth) {
      // Both axes fit to their preferred size, and the LayoutElement carries the preferred height
      // and width. Because these are get-or-add calls, repeat calls reuse one component of each
      // type.
      target.aEx_GetOrAddComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
      target.aEx_GetOrAddComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
      target.aEx_GetOrAddComponent<LayoutElement>().preferredHeight = preferredHeight;
      target.aEx_GetOrAddComponent<LayoutElement>().preferredWidth = preferredWidth;
    }
  }
}
