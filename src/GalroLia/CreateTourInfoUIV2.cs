/*
 * Shows the same intro screen as the code-built version, but loads it from a prefab whose start
 * button, found by its link-map key, saves and closes the screen. The same lifecycle cleanup of
 * floorplan-choice listeners is attached to the target with get-or-add, so an existing listener
 * component is reused and set up again.
 */
using UnityEngine;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using UnityEngine.Events;

namespace GalroLia
{
    public class CreateTourInfoUIV2 : UiScreen
    {
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            GameObject go = target.aEx_addChild(RenraVo.SimpleUi.Util.IO.loadPrefab("CreateTourInfoUIV2"));
            UiInjectionLinkMap uiMap = go.createUiInjectionLinkMap();
            uiMap.setupButton("button-start", (GameObject arg) =>
            {
                ui.saveAndCloseScreen();
            });

            target.aEx_GetOrAddComponent<RenraVo.SimpleUi.Controls.LifecycleListener>().setup(null, taskOnDisable: delegate
            {
                EventBus.RemoveAllEventListenersForEvent("OnChooseFloorplan");
            }, taskOnDestroy: delegate
            {
                EventBus.RemoveEventListener(target, "OnChooseFloorplan");
            });
        }
    }
}
