/*
 * Builds an intro screen in code with the UI factory. It has an action bar, then a padded panel
 * holding an icon, two captions and a START button that saves and closes the screen. A lifecycle
 * listener on the target clears floorplan-choice event listeners when the screen is disabled or
 * destroyed.
 */
using UnityEngine;
using RenraVo.SimpleUi;
using UnityEngine.Events;
using RenraVo.SimpleUi.Util;

namespace GalroLia
{
    public class CreateTourInfoUI : UiScreen
    {
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            GameObject v = f.newDefaultVerticalContainer(target);

            v.aEx_addChild(f.newActionbar("JobWalk App", f.usedColors.colorPrimary, ui));

            // add app icon plus description
            GameObject panel = v.aEx_addChild(f.newVerticalPanel(padding: 32));
            panel.aEx_addChild(f.newImage("GalroLia/Icons/ic_theta_waypoint_white", 200));

            panel.aEx_addChild(f.newTextCaption(Tex.t("Easily create virtual tours on site while you are there."), alignment: TextAnchor.MiddleLeft));
            panel.aEx_addChild(f.newTextCaption(Tex.t("Take 360° images, mark their positions on a sheet and lean back while your virtual tour is created automatically."),
                alignment: TextAnchor.MiddleLeft));

            panel.aEx_addChild(f.newButton("START", 0.6f, f.usedColors.colorAccent, (GameObject arg) => {
                ui.saveAndCloseScreen();
            }));

            // On disable every listener for the event is dropped, not only this target's; on
            // destroy only the target's own listener is removed.
            target.aEx_GetOrAddComponent<RenraVo.SimpleUi.Controls.LifecycleListener>().setup(null, taskOnDisable: delegate {
                EventBus.RemoveAllEventListenersForEvent("OnChooseFloorplan");
            }, taskOnDestroy: delegate {
                EventBus.RemoveEventListener(target, "OnChooseFloorplan");
            });
        }
    }
}
