/*
 * Shows onboarding tip screens over the floorplan HUD; each screen is a prefab with one dismiss
 * button. Building an instance starts a chain: safety tips, then controlling tips, then recording
 * tips. Each button destroys its screen before the next one opens, and the last runs onTipsShown.
 * The static helpers open a single screen and pass the caller's callback straight through.
 */
using System;
using UcJobWalk.Dogwalk;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using UnityEngine;
using UnityEngine.UI;
using RenraVo;
using Util = RenraVo.SimpleUi.Util;

namespace UcJobWalk.UI
{
    class DogWalkFirstTimeTips
    {
        private JwaFloorplanHudV3 floorplanHud;
        private Action onTipsShown;

        const string PREFAB_DOGWALK_SAFETY_TIPS = "TipsUIAssets/DogWalk_Safety_Tips";
        const string PREFAB_DOGWALK_PLAYBACK_TIPS = "TipsUIAssets/DogWalk_Playback_Tips";
        const string PREFAB_DOGWALK_PLACINGWAYPOINT_TIPS = "TipsUIAssets/DogWalk_PlacingWaypoint_Tips";
        const string PREFAB_DOGWALK_WIFI_CLIENT_TIPS = "TipsUIAssets/DogWalk_WifiClient_Tips";

        /// <summary>
        /// These are instance fields rather than constants, so only the instance chain can use
        /// them; the static helpers rely on the const names above.
        /// </summary>
        string PREFAB_DOGWALK_CONTROLLING_TIPS = "TipsUIAssets/DogWalk_Controlling_Tips";
        string PREFAB_DOGWALK_RECORDING_TIPS = "TipsUIAssets/DogWalk_Recording_Tips";
        
         /// <summary>
         /// The first tips screen appears as soon as the object is built.
         /// </summary>
         public DogWalkFirstTimeTips(JwaFloorplanHudV3 floorplanHud,Action onTipsShown = null)
        {
            this.floorplanHud = floorplanHud;
            this.onTipsShown = onTipsShown;

            showSafetyTips();
        }

        private void showSafetyTips(Action onButtonClicked = null)
        {
            showUITips(this.floorplanHud, PREFAB_DOGWALK_SAFETY_TIPS, "GotItButton", () =>
            {
                //hide Safety Tips and then continue showing
                showControllingTips();
            });
        }

        private void showControllingTips()
        {
            showUITips(this.floorplanHud, PREFAB_DOGWALK_CONTROLLING_TIPS, "GotItButton", () =>
            {
                //hide Controlling Tips and then continue showing
                showRecordingTips();
            });
        }

        private void showRecordingTips()
        {
            // Ends the chain. If onTipsShown is null, the button only closes the screen.
            showUITips(this.floorplanHud, PREFAB_DOGWALK_RECORDING_TIPS, "LetsBeginButton", onTipsShown);
        }

        public static void showPlaybackTipsScreen(JwaFloorplanHudV3 floorplanHud,Action onButtonClicked)
        {
            showUITips(floorplanHud, PREFAB_DOGWALK_PLAYBACK_TIPS, "LetsBeginButton", onButtonClicked);
        }
        public static void showPlacingWaypointTipsScreen(JwaFloorplanHudV3 floorplanHud, Action onButtonClicked)
        {
            showUITips(floorplanHud, PREFAB_DOGWALK_PLACINGWAYPOINT_TIPS, "GotItButton", onButtonClicked);
        }

        public static void showWiFiClientTipsScreen(JwaFloorplanHudV3 floorplanHud, Action onButtonClicked)
        {
            showUITips(floorplanHud, PREFAB_DOGWALK_WIFI_CLIENT_TIPS, "BackButton", onButtonClicked);
        }

        public static void showSafetyTipsScreenOnly(JwaFloorplanHudV3 floorplanHud, Action onButtonClicked)
        {
            showUITips(floorplanHud, PREFAB_DOGWALK_SAFETY_TIPS, "GotItButton", onButtonClicked);
        }

        /// <summary>
        /// Each call adds a fresh copy of the prefab under targetUiGo. Its button destroys that
        /// copy, then calls onButtonClicked if one was given.
        /// </summary>
        private static void showUITips(JwaFloorplanHudV3 floorplanHud, string prefabName,string buttonName ,Action onButtonClicked = null)
        {
            GameObject gameobject = floorplanHud.targetUiGo.aEx_addChild(Util.IO.loadPrefab(prefabName));
            UiInjectionLinkMap map = gameobject.createUiInjectionLinkMap();

            map.setupButton(buttonName, a =>
            {
                gameobject.aEx_destroy();
                onButtonClicked?.InvokeIfNotNull();
            });
        }


    }
}
