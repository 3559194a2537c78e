/*
 * Shows a help screen by putting the LocationMarkerHowTo prefab under the target and wiring its
 * Button-Back to cancel and close the screen.
 */
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcJobWalk {
  public class HowToLocationMarker : UiScreen {
    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
      var prefab = IO.loadPrefab("LocationMarkerHowTo");
      var root = target.aEx_addChild(prefab);

      root.createUiInjectionLinkMap().setupButton("Button-Back", (go) => { ui.cancelAndCloseScreen(); });
    }
  }
}
