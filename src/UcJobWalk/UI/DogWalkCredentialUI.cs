/*
 * Shows the robot login form, fills it from saved settings and authenticates through
 * DogWalkUtil.authenticateSpot. Each edit in the two input fields is written into the locals
 * username and password and also saved: the username in plain PlayerPrefs, the password through
 * PlayerPrefsV2 encryption. Connect first asks each field's OnSaveListener for a flag and stops
 * with the failure text if either is false. On success the form is destroyed, the power reminder
 * on the main UI appears and onAuthenticated(true) runs. Cancel destroys the form, reports false,
 * then calls onSetupCancel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using UcJobWalk.Dogwalk;
using JallaRex;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.Util;
using Util = RenraVo.SimpleUi.Util;

namespace UcJobWalk.UI
{
    public class DogWalkCredentialUI
    {
        private string PREFAB_DOGWALK_SETUP_NAME = "DogWalk_Setup";

        public DogWalkCredentialUI()
        {
        }

        public void setupDogWalkCredentialUI(

                            BotManager spotManager,
                            UiInjectionLinkMap mainMap,
                            GameObject mainUi,
                            Action<bool> onAuthenticated,
                            Action onSetupCancel
        )
        {

            // Shared between the input-field handlers, which assign them, and the Connect handler,
            // which sends them. Both are filled from settings before the form is shown.
            string username = null;
            string password = null;

            GameObject prefab = mainUi.aEx_addChild(Util.IO.loadPrefab(PREFAB_DOGWALK_SETUP_NAME));
            UiInjectionLinkMap map = prefab.createUiInjectionLinkMap();

            var cancelButton = map.setupButton("CancelDogWalkSetupButton", a =>
            {
                prefab.aEx_destroy();
                onAuthenticated?.InvokeIfNotNull(false);
                onSetupCancel?.Invoke();
            });
            var setupConnectButton = map.setupButton("SetupConnectButton", a =>
            {
                var b1 = map.getTargetComp<InputField>("UserName").gameObject.GetComponent<OnSaveListener>().onSave();
                var b2 = map.getTargetComp<InputField>("Password").gameObject.GetComponent<OnSaveListener>().onSave();

                if (!b1 || !b2)
                {
                    map.getTargetComp<Text>("AuthenticationFailedText").gameObject.aEx_SetActive(true);
                    return;
                }

                DogWalkUtil.authenticateSpot(spotManager, username, password, (error) =>
                {
                    // On failure the form stays open for another try. The failure text shows only
                    // for an unauthorized status and is hidden for any other error, while every
                    // error message appears both as a toast and in an error dialog.
                    if (error != null)
                    {
                        map.getTargetComp<Text>("AuthenticationFailedText").gameObject.aEx_SetActive(error.statusCode == BotErrorCode.unauthorized);

                        Toast.show(error.message);
                        DialogBoxOverlayV2.showError(Tex.t("Authentication error"), error.message, Tex.t("Close"));
                        return;
                    }

                    prefab.aEx_destroy();

                    //Remind user about powering the dog
                    mainMap.getGameObject("TooltipPoweringSpot").aEx_SetActive(true);

                    onAuthenticated?.InvokeIfNotNull(true);
                });
            });

            // Disabled first. The password field's second callback turns it on, and the check
            // further down overrides this using the stored values.
            setupConnectButton.interactable = false;

            var textEnterDogWalkCredentials = map.getGameObject("EnterSpotCredentialText");

            var authenticationFailedText = map.getTargetComp<Text>("AuthenticationFailedText");

            username = getLastStoredUserName();
            map.setupInputField("UserName", username, value =>
            {
                username = value;
                saveUsernameToSettings(username);
                // Returning false marks an empty value as invalid, but the empty value has already
                // been written to settings.
                return !string.IsNullOrEmpty(username);
            });

            password = getLastStoredPassword();
            map.setupInputField("Password", password, value =>
            {
                password = value;
                savePasswordToSettings(password);
                return !string.IsNullOrEmpty(password);
            }, a =>
            {
                setupConnectButton.interactable = true;
            });

            var spotSetupConnectButton = map.getTargetComp<Button>("SetupConnectButton");
            // Enabled at once only when both saved values are non-empty. For example, a saved
            // username with an empty saved password leaves Connect off until the password field's
            // callback fires.
            spotSetupConnectButton.interactable =
                !string.IsNullOrEmpty(username)
                && !string.IsNullOrEmpty(password);

            var spotSetupConnectButtonGo = spotSetupConnectButton.gameObject;
            spotSetupConnectButtonGo.aEx_SetActive(true);

            map.getGameObject("EnterSpotCredentialText").aEx_SetActive(true);
            map.getTargetComp<InputField>("UserName").gameObject.aEx_SetActive(true);
            map.getTargetComp<InputField>("Password").gameObject.aEx_SetActive(true);
        }

        private static string getLastStoredUserName()
        {
            // Returns "" when nothing was saved, which leaves Connect disabled at start.
            return PlayerPrefs.GetString("spot_username", "");
        }

        private static void saveUsernameToSettings(string username)
        {
            PlayerPrefs.SetString("spot_username", username);
        }

        private static string getLastStoredPassword()
        {
            // Must use the same key name and key argument as savePasswordToSettings, or a saved
            // password cannot be read back.
            return PlayerPrefsV2.GetStringDecrypted("spot_password", "", "ENCRYPTION_KEY_PLACEHOLDER");
        }

        private static void savePasswordToSettings(string pw)
        {
            PlayerPrefsV2.SetStringEncrypted("spot_password", pw, "ENCRYPTION_KEY_PLACEHOLDER");
        }
    }
}
