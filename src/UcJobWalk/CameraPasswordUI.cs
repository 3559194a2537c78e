/*
 * Asks for a camera password, prefilled with the old one, using the CameraPasswordUI prefab. The
 * input field keeps the last non-empty value. Connect submits that value only if the screen saves
 * and closes. Cancel and the component's cancel hook both call onCancel.
 */
using UcGoogleAnalytics;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcJobWalk
{

    class CameraPasswordUI : UiScreen
    {

        #region 'Fields'
        private System.Action<string> onCameraPasswordSubmitted;
        private System.Action onCancel;
        private string cameraPassword;

        #endregion
        public CameraPasswordUI(string oldPAssword, System.Action<string> onCameraPasswordSubmitted, System.Action onCancel)
        {
            this.onCameraPasswordSubmitted = onCameraPasswordSubmitted;
            this.onCancel = onCancel;
            this.cameraPassword = oldPAssword;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            var cns = target.aEx_addChild(IO.loadPrefab(nameof(CameraPasswordUI)));

            var uiMap = cns.createUiInjectionLinkMap();

            // If saveAndCloseScreen returns false, nothing is submitted. Otherwise the callback
            // gets the last non-empty value, or the old password.
            uiMap.setupButton("Button:Connect", (a) => {
                if (ui.saveAndCloseScreen())
                {
                    onCameraPasswordSubmitted.InvokeIfNotNull(cameraPassword);
                }

            });

            // This only invokes onCancel and does not close the screen itself, unlike Connect.
            uiMap.setupButton("Button:Cancel", (a) => {

                onCancel.InvokeIfNotNull();
                
            });

            // An empty edit is ignored. For example, with old password "abc", clearing the field
            // keeps "abc" and returns true.
            uiMap.setupInputField("cameraPassword", cameraPassword, (newValue) => {
                if (!newValue.isNullOrEmpty())
                {
                    cameraPassword = newValue;
                }
                return !cameraPassword.isNullOrEmpty();
            });

            // Sends the listener's cancel to the same onCancel callback as the Cancel button.
            target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () => {
                onCancel.InvokeIfNotNull();

                return true;
            };
        }
    }
}
