/*
 * Shows camera-choice dialogs for a dog walk, each built from a loaded prefab whose named parts
 * are reached through a UiInjectionLinkMap. Both dialogs fill the same "dropdown" with two
 * entries: SpotCam at index 0 and Ricoh Theta V at index 1. Their handlers write cameraToStartWith
 * and swap which buttons and info parts are visible. Continue destroys the dialog and passes the
 * stored index to the caller. Because the field lives on the instance, a later dialog from the
 * same object opens on the last choice.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using UnityEngine.UI;
using RenraVo.SimpleUi.Util;
using Util = RenraVo.SimpleUi.Util;
using static RenraVo.SimpleUi.UI.DropdownExt;

namespace UcJobWalk.UI
{

    public class DogWalkChooseCameraUI
    {
        /// <summary>
        /// Index of the chosen camera, reported to callers: 0 for SpotCam and 1 for Ricoh Theta V,
        /// matching the order in which setupCameraOptionDropDown adds the items. Starting at 1
        /// opens the dropdown on Theta V.
        /// </summary>
        int cameraToStartWith = 1;

        public DogWalkChooseCameraUI()
        {
        }

public void showCameraOptionsDropDown(GameObject target, Action onPowerOff, Action<int> onCameraPicked, Action onCancel)
        {
            GameObject prefab = target.aEx_addChild(Util.IO.loadPrefab("DogWalkPlayRecording/DogWalkPlayRecording_Step0"));
            UiInjectionLinkMap map = prefab.createUiInjectionLinkMap();

            SimpleUiFactory f = new SimpleUiFactory();
            setupCameraOptionDropDown(f, map, cameraToStartWith);
            map.getTargetComp<Text>("ThetaVInfoText");
            map.getTargetComp<Button>("ThetaVInfoLink");

            map.getTargetComp<Button>("CancelButton");
            // Cancel and Power Off each destroy the dialog first and then call their own callback;
            // neither reports a camera index.
            map.setupButton("CancelButton", a =>
            {
                prefab.aEx_destroy();
                onCancel?.InvokeIfNotNull();
            });

            map.setupButton("PowerOffButton", a =>
            {
                prefab.aEx_destroy();
                onPowerOff?.Invoke();
            });

            map.setupButton("ContinueButton", a =>
            {
                prefab.aEx_destroy();

                onCameraPicked?.Invoke(cameraToStartWith);
            });

            // An "event_play_button" event on the bus closes the dialog without calling any of the
            // caller's callbacks.
            EventBus.AddEventListener<string>(prefab, "event_play_button", buttonClicked =>
            {
                prefab.aEx_destroy();
            });
        }

        public void showCameraOptionsDropDownAfterPoweringOff(GameObject target, Action<int> onPowerOn)
        {
            var f = new SimpleUiFactory();
            GameObject prefabThetaVDialogBox = target.aEx_addChild(Util.IO.loadPrefab("DogWalkPlayRecording/DogWalkPlayRecording_Step_Cam_DropDown_Center"));
            UiInjectionLinkMap map = prefabThetaVDialogBox.createUiInjectionLinkMap();

            setupCameraOptionDropDown(f, map, cameraToStartWith);

            // Power Off has no action in this dialog and starts hidden. Choosing Ricoh Theta V
            // afterwards runs onThetaVClicked, which shows it again and hides Cancel.
            var powerOffButton = map.setupButton("PowerOffButton", a =>
            {
            });
            powerOffButton.gameObject.aEx_SetActive(false);

            // Cancel here only closes the dialog; onPowerOn is not called.
            map.setupButton("CancelButton", a =>
            {
                prefabThetaVDialogBox.aEx_destroy();
            }).gameObject.aEx_SetActive(true);
            map.getTargetComp<Text>("ThetaVInfoText");
            map.getTargetComp<Button>("ThetaVInfoLink");
            map.setupButton("ContinueButton", a =>
            {
                prefabThetaVDialogBox.aEx_destroy();
                onPowerOn?.Invoke(cameraToStartWith);
            });


        }


        void setupCameraOptionDropDown(SimpleUiFactory f, UiInjectionLinkMap map, int startIndex)
        {
            var go = map.getGameObject("dropdown");

            List<Pair<Dropdown.OptionData, Action>> dropdownItems = new List<Pair<Dropdown.OptionData, Action>>();
            var remoteContr = new RemoteContr();

            dropdownItems.Add(newDropdownItem("SpotCam", () =>
            {
                onSpotCamClicked(map);
            }));
            dropdownItems.Add(newDropdownItem("Ricoh Theta V", () =>
            {
                onThetaVClicked(map);
            }));

            // startIndex picks the entry shown first; with the field's initial value of 1, that is
            // Ricoh Theta V.
            f.setDropdownFromUiInjection(go, dropdownItems, startIndex, null);
        }


        /// <summary>
        /// The index written here must match SpotCam's position in the list, because Continue
        /// reports it as the chosen camera.
        /// </summary>
        void onSpotCamClicked(UiInjectionLinkMap map)
        {
            map.getTargetComp<Text>("ThetaVInfoText").gameObject.aEx_SetActive(false);
            map.getTargetComp<Button>("ThetaVInfoLink").gameObject.aEx_SetActive(false);
            cameraToStartWith = 0;

            map.getTargetComp<Button>("CancelButton").gameObject.aEx_SetActive(true);
            map.getTargetComp<Button>("PowerOffButton").gameObject.aEx_SetActive(false);
        }

        /// <summary>
        /// Counterpart of onSpotCamClicked for entry 1: Theta V shows its info text and link, and
        /// offers Power Off in place of Cancel.
        /// </summary>
        void onThetaVClicked(UiInjectionLinkMap map)
        {
            map.getTargetComp<Text>("ThetaVInfoText").gameObject.aEx_SetActive(true);
            map.getTargetComp<Button>("ThetaVInfoLink").gameObject.aEx_SetActive(true);
            cameraToStartWith = 1;

            map.getTargetComp<Button>("CancelButton").gameObject.aEx_SetActive(false);
            map.getTargetComp<Button>("PowerOffButton").gameObject.aEx_SetActive(true);
        }


        /// <summary>
        /// The label is wrapped in &lt;b&gt; rich-text tags, so "SpotCam" shows as bold. The action
        /// only runs once the entry is chosen.
        /// </summary>
        Pair<Dropdown.OptionData, Action> newDropdownItem(string cameraName, Action onClicked)
        {
            return new Pair<Dropdown.OptionData, Action>(
                new Dropdown.OptionData("<b>" + cameraName + "</b>"),
                () =>
                {
                    onClicked();
                });
        }
    }
}
