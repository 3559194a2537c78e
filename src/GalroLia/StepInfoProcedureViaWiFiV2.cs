/*
 * Explains the WiFi capture procedure on a screen loaded from a prefab. Back cancels and closes
 * it, while OK logs an analytics event, switches the floorplan manager to timetravel mode and
 * opens the floorplan HUD for the project.
 */
using UcGoogleAnalytics;
using UcHoloplayer.DataModel;
using GalroLia.UI;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using System.Linq;
using CaldaDor.DataModel;
using UcJobWalk;
using UcJobWalk.UI;


namespace GalroLia
{
    public class StepInfoProcedureViaWiFiV2 : UiScreen
    {
        private Project proj;
        private SlideContainer slideContainer;

        public StepInfoProcedureViaWiFiV2(Project proj, SlideContainer slideContainer)
        {
            this.proj = proj;
            this.slideContainer = slideContainer;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            GameObject go = target.aEx_addChild(IO.loadPrefab("StepInfoProcedureViaWiFiV2"));
            UiInjectionLinkMap uiMap = go.createUiInjectionLinkMap();
            uiMap.setupButton("button-arrow-injection", (GameObject arg) => ui.cancelAndCloseScreen());

            uiMap.setupButton("button-ok", (GameObject btn) =>
            {
                AnalyticsHelper.TrackScreenEvent("StepInfoProcedureViaWiFiV2", "ok");
                FloorplanManagerV2.instance().setMode(FloorplanManagerV2.Mode.timetravel);
                // The HUD opens on the first floorplan slide. Linq First throws
                // InvalidOperationException when there are none, so the container must hold at
                // least one floorplan slide.
                ui.show(new JwaFloorplanHudV3(proj, slideContainer, slideContainer.getFloorplanSlides().First()));
            });
        }


    }
}
