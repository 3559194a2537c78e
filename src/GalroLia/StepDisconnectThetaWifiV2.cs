/*
 * Guides the user through leaving the camera's WiFi, using a screen built from a prefab. Back
 * cancels and closes, the settings button logs an analytics event and opens the device WiFi
 * settings, and OK hands the screen to the onDone callback, which decides how to close or
 * continue.
 */
using System;
using UcGoogleAnalytics;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

namespace GalroLia
{
    public class StepDisconnectThetaWifiV2 : UiScreen
    {
        private Action<SimpleUiScreen> onDone;

        public StepDisconnectThetaWifiV2(Action<SimpleUiScreen> onDone)
        {
            this.onDone = onDone;
        }

        private GameObject uiGo;
        private UiInjectionLinkMap uiMap;
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            uiGo = target.aEx_addChild(IO.loadPrefab("StepDisconnectThetaWifiV2"));
            uiMap = uiGo.createUiInjectionLinkMap();

            uiMap.setupButton("button-back", (GameObject arg) => ui.cancelAndCloseScreen());

            uiMap.setupButton("button-wifiSettings", (GameObject arg) =>
            {
                AnalyticsHelper.TrackScreenEvent("StepDisconnectThetaWifi", "openWifiSettings");
                ShareHelper.openWifiSettings();
            });

            uiMap.setupButton("button-ok", (GameObject arg) => onDone?.Invoke(ui));

            // Where the platform can open WiFi settings, the button and the first two placeholders
            // are shown and the third is hidden; where it can't, the reverse holds.
            bool isSupported = ShareHelper.isOpenWifiSettingsSupported();
            uiMap.getTargetComp<GameObject>("placeholder1").SetActive(isSupported);
            uiMap.getTargetComp<Button>("button-wifiSettings").gameObject.SetActive(isSupported);
            uiMap.getTargetComp<GameObject>("placeholder2").SetActive(isSupported);
            uiMap.getTargetComp<GameObject>("placeholder3").SetActive(!isSupported);

            InternetConnectionHelper.hasInternet(delegate (bool hasInet)
            {

            });

        }
    }



}
