/*
 * Runs a multi-step onboarding guide inside one prefab under the floorplan HUD, changing steps by
 * toggling which icons, guide paragraphs and panels are active rather than loading new prefabs.
 * The steps are get started, place QR codes, an optional camera setup, and connect device. Each
 * step method sets its title and visibility, then binds ContinueToCredentialButton and BackButton
 * to its neighbours, so the step that ran last decides where navigation goes. The constructor
 * binds the buttons that stay the same across steps and caches the first title; setupOnBoardingUI
 * puts the prefab into the get-started state.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;

namespace UcJobWalk.UI
{
    public class DogWalkGuideUI
    {
        private JwaFloorplanHudV3 floorplanHud;
        private Action onFinishOnboarding;
        private Action onCancel;

        const string PREFAB_DOGWALK_GUIDE_NAME = "DogWalkGuideUIV2";

        /// <summary>
        /// Created once in the constructor and shared by every step; it is destroyed only by Cancel
        /// or by the final Continue.
        /// </summary>
        GameObject prefab;
        UiInjectionLinkMap map;
        /// <summary>
        /// The title as set in the prefab, kept because later steps overwrite Text-Title with
        /// localized strings and the get-started step has no other way to restore it.
        /// </summary>
        string getStartedTitle;

        public DogWalkGuideUI(JwaFloorplanHudV3 floorplanHud, Action onFinishOnboarding, Action onCancel)
        {
            this.floorplanHud = floorplanHud;
            this.onFinishOnboarding = onFinishOnboarding;
            this.onCancel = onCancel;

            //Load prefab
            prefab = floorplanHud.targetUiGo.aEx_addChild(RenraVo.SimpleUi.Util.IO.loadPrefab(PREFAB_DOGWALK_GUIDE_NAME));
            map = prefab.createUiInjectionLinkMap();


            // Get started leads to the place-QR-codes step.
            var getStartedButton = map.setupButton("GetStartedButton", a =>
            {
                //Go to place_qr_codes step
                showPlaceQRCodes();
            });

            // Bound with no action here; showPlaceQRCodes, showConnectToCameraUI and
            // showConnectToDeviceUI each bind it for their own step.
            var ContinueToCredentialButton = map.setupButton("ContinueToCredentialButton", a =>
            {
            });

            var cancelButton = map.setupButton("CancelButton", a =>
            {
                //Destroy Onboarding prefab.
                prefab.aEx_destroy();
                onCancel?.Invoke();
            });

            // The question icon is visible only in the camera step. It opens the Wi-Fi client tips
            // above the guide with an empty callback, so closing the tips leaves the guide on the
            // same step.
            var iconQuestionButton = map.setupButton("IconQuestion", a =>
            {
                //Go to show Wifi client tips
                DogWalkFirstTimeTips.showWiFiClientTipsScreen(this.floorplanHud,()=> { });
            });

            var textTitle = map.getTargetComp<Text>("Text-Title");
            getStartedTitle = textTitle.text;
            var textGuide = map.getTargetComp<Text>("Text-Guide");
            var textGuideConnectCamera = map.getGameObject("Text-Guide-Connect-Camera");
            var textGuideConnectDevice = map.getTargetComp<Text>("Text-Guide-Connect-Device");
            var textGuidePlaceQrCode = map.getTargetComp<Text>("Text-Guide-Place-QRCode");

            var backButton = map.getTargetComp<Button>("BackButton");
        }

        /// <summary>
        /// Also the target of Back from the QR step. Hides the HUD's BottomBar and replaces
        /// BottomBarPanel with GetStartedPanel, which holds GetStartedButton.
        /// </summary>
        public void setupOnBoardingUI()
        {
            //Hide Bottom Toobar
            this.floorplanHud.map.getGameObject("BottomBar").aEx_SetActive(false);

            //Hide other buttons
            enableImageIcon(this.map, "IconWalk", true);
            enableImageIcon(this.map, "IconPlaceQRCode", false);
            enableImageIcon(this.map, "IconStay", false);
            enableImageIcon(this.map, "IconWifi", false);
            enableImageIcon(this.map, "IconCamera", false);
            enableImageIcon(this.map, "IconSmallphone", false);
            enableImageIcon(this.map, "IconTablet", false);

            this.map.getTargetComp<Button>("IconQuestion").gameObject.aEx_SetActive(false);

            //Show get_started texts
            this.map.getTargetComp<Text>("Text-Title").text = getStartedTitle;
            this.map.getTargetComp<Text>("Text-Guide").gameObject.aEx_SetActive(true);
            this.map.getGameObject("Text-Guide-Connect-Camera").aEx_SetActive(false);
            this.map.getTargetComp<Text>("Text-Guide-Connect-Device").gameObject.aEx_SetActive(false);
            this.map.getTargetComp<Text>("Text-Guide-Place-QRCode").gameObject.aEx_SetActive(false);

            //Show get_started layout
            this.map.getGameObject("BottomBarPanel").aEx_SetActive(false);
            this.map.getGameObject("GetStartedPanel").aEx_SetActive(true);
        }

        /// <summary>
        /// Reached from GetStartedButton and from Back in the camera and device steps. Only
        /// IconPlaceQRCode stays visible, and Continue now leads to the device step.
        /// </summary>
        private void showPlaceQRCodes()
        {
            //Show texts
            this.map.setupTextLocalized("Text-Title", "Place QR Codes");

            //Show Icon Place Qr Code
            enableImageIcon(this.map, "IconWalk", false);
            enableImageIcon(this.map, "IconPlaceQRCode", true);
            enableImageIcon(this.map, "IconStay", false);
            enableImageIcon(this.map, "IconWifi", false);
            enableImageIcon(this.map, "IconCamera", false);
            enableImageIcon(this.map, "IconSmallphone", false);
            enableImageIcon(this.map, "IconTablet", false);

            //Hide Question
            this.map.getTargetComp<Button>("IconQuestion").gameObject.aEx_SetActive(false);

            //GuideParagraph
            this.map.getTargetComp<Text>("Text-Guide").gameObject.aEx_SetActive(false);
            this.map.getGameObject("Text-Guide-Connect-Camera").aEx_SetActive(false);
            this.map.getTargetComp<Text>("Text-Guide-Connect-Device").gameObject.aEx_SetActive(false);

            this.map.getTargetComp<Text>("Text-Guide-Place-QRCode").gameObject.aEx_SetActive(true);

            //Toggle layout
            this.map.getGameObject("GetStartedPanel").aEx_SetActive(false);
            this.map.getGameObject("BottomBarPanel").aEx_SetActive(true);

            var ContinueToCredentialButton = map.setupButton("ContinueToCredentialButton", a =>
            {
                //Go to connect_to_device step
                showConnectToDeviceUI();
             });

            var backButton = map.setupButton("BackButton", a =>
            {
                //Go Back to getstarted step
                setupOnBoardingUI();
            });

        }

        /// <summary>
        /// No button in this class opens this step. It shows the stay, Wi-Fi and camera icons plus
        /// the question icon, and its Continue and Back lead to the device step and the QR step.
        /// </summary>
        public void showConnectToCameraUI()
        {
            //ShowTexts
            this.map.setupTextLocalized("Text-Title", "Configure Your 360 Camera");

            //Show connect to camera icons and hide some icons
            enableImageIcon(this.map, "IconWalk", false);
            enableImageIcon(this.map, "IconPlaceQRCode", false);
            enableImageIcon(this.map, "IconStay", true);
            enableImageIcon(this.map, "IconWifi", true);
            enableImageIcon(this.map, "IconCamera", true);
            enableImageIcon(this.map, "IconSmallphone", false);
            enableImageIcon(this.map, "IconTablet", false);

            //Show Question
            this.map.getTargetComp<Button>("IconQuestion").gameObject.aEx_SetActive(true);

            //GuideParagraph
            this.map.getTargetComp<Text>("Text-Guide").gameObject.aEx_SetActive(false);
            this.map.getGameObject("Text-Guide-Connect-Camera").aEx_SetActive(true);
            // Text-Guide-Connect-Device is not touched, so it keeps whatever state the previous
            // step left.
            this.map.getTargetComp<Text>("Text-Guide-Place-QRCode").gameObject.aEx_SetActive(false);

            //Toggle layout
            this.map.getGameObject("GetStartedPanel").aEx_SetActive(false);
            this.map.getGameObject("BottomBarPanel").aEx_SetActive(true);

            var ContinueToCredentialButton = map.setupButton("ContinueToCredentialButton", a =>
            {
                //Go to connect_to_device step
                showConnectToDeviceUI();
            });

            var backButton = map.setupButton("BackButton", a =>
            {
                //Go Back to place_qrcode step
                showPlaceQRCodes();
            });
        }

        /// <summary>
        /// The last step. It leaves the panels as they are, because both steps that lead here have
        /// already switched to BottomBarPanel.
        /// </summary>
        private void showConnectToDeviceUI()
        {
            //Show texts
            this.map.setupTextLocalized("Text-Title", "Connect Your Device");

            //Show onBoardingDevice
            enableImageIcon(this.map, "IconWalk", false);
            enableImageIcon(this.map, "IconPlaceQRCode", false);
            enableImageIcon(this.map, "IconStay", true);
            enableImageIcon(this.map, "IconWifi", true);
            enableImageIcon(this.map, "IconCamera", false);
            enableImageIcon(this.map, "IconSmallphone", true);
            enableImageIcon(this.map, "IconTablet", true);

            //HideQuestion
            this.map.getTargetComp<Button>("IconQuestion").gameObject.aEx_SetActive(false);

            //GuideParagraph
            this.map.getGameObject("Text-Guide-Connect-Camera").aEx_SetActive(false);
            this.map.getTargetComp<Text>("Text-Guide").gameObject.aEx_SetActive(false);
            this.map.getTargetComp<Text>("Text-Guide-Place-QRCode").gameObject.aEx_SetActive(false);
            this.map.getTargetComp<Text>("Text-Guide-Connect-Device").gameObject.aEx_SetActive(true);

            // Here Continue closes the whole guide instead of moving on; the prefab is destroyed
            // before onFinishOnboarding runs.
            var ContinueToCredentialBtn = map.setupButton("ContinueToCredentialButton", a =>
            {
                //Destroy Onboarding prefab
                prefab.aEx_destroy();

                onFinishOnboarding?.Invoke();
            });


            // Back always returns to the QR step, even when the device step was reached from the
            // camera step.
            var backButton = map.setupButton("BackButton", a =>
            {
                //Go Back to place_qrcode step
                showPlaceQRCodes();
            });
        }

        /// <summary>
        /// Shows or hides an icon by activating or deactivating the GameObject that holds the named
        /// Image.
        /// </summary>
        static void enableImageIcon(UiInjectionLinkMap map, string iconName, bool enable)
        {
            map.getTargetComp<Image>(iconName).gameObject.aEx_SetActive(enable);
        }
    }
}
