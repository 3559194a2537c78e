/*
 * Shows a one-off info screen that lets the user pick HDR on or off and records that the screen
 * was seen. A static entry point stores the caller's callback and adds this component to a named
 * singleton object; RequireComponent also gives that object a SimpleUiScreen. OK saves, closes,
 * runs the callback and then destroys the singleton, while cancel destroys it without marking the
 * screen as shown or calling back.
 */
using UnityEngine;
using System;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using UcJobWalk;

namespace GalroLia
{
    [RequireComponent(typeof(SimpleUiScreen))]
    internal class HDRInfoScreenUIV2 : MonoBehaviour, UiScreen
    {
        /// <summary>
        /// Static, so a later showHDRInfoScreen call replaces an earlier callback before it has
        /// run.
        /// </summary>
        private static Action m_onSaved;
        public static void showHDRInfoScreen(Action onSaved)
        {
            m_onSaved = onSaved;
            Singleton.aEx_GetOrAddGOSingleton("HDRInfoScreen").aEx_GetOrAddComponent<HDRInfoScreenUIV2>();
        }

        private GameObject uiGo;
        private UiInjectionLinkMap uiMap;
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            uiGo = target.aEx_addChild(IO.loadPrefab("HDRInfoScreenUIV2"));
            uiMap = uiGo.createUiInjectionLinkMap();

            GameObject radioVerticalPanel = uiMap.getTargetComp<GameObject>("radioVerticalPanel");
            f.setupAsToggleRadioGroup(radioVerticalPanel);

            // The two checkboxes sit in a radio group. Unchecking one returns true without
            // touching the settings, while checking one asks the settings to switch HDR and passes
            // back whether that succeeded.
            uiMap.setupToggleCheckbox("checkbox-hdrOff", !JobWalkSettings.getHDREnabled(), delegate (bool turnOffHdr)
            {
                if (!turnOffHdr)
                {
                    return true;
                }
                if (JobWalkSettings.setHDREnabled(!turnOffHdr))
                {
                    return true;
                }
                return false;
            });

            uiMap.setupToggleCheckbox("checkbox-hdrOn", JobWalkSettings.getHDREnabled(), delegate (bool turnOnHdr)
            {
                if (!turnOnHdr)
                {
                    return true;
                }
                if (JobWalkSettings.setHDREnabled(turnOnHdr))
                {
                    return true;
                }
                return false;
            });

            uiMap.setupButton("button-ok", delegate
            {
                JobWalkSettings.setHDRInfoscreenShown(true);

                ui.saveAndCloseScreen(); //only close at button click
                m_onSaved?.Invoke();
                Singleton.aEx_GetOrAddGOSingleton("HDRInfoScreen").aEx_destroy(true); //after closing as it is dependent on this ui object!!!
            });

            target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () => Singleton.aEx_GetOrAddGOSingleton("HDRInfoScreen").aEx_destroy(true);

        }
    }
}
