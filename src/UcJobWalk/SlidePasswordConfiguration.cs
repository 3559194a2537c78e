/*
 * Shows the live-stream password prefab with two password fields and Cancel and Save buttons, and
 * passes the entered password to onCameraConfigured or signals onCancel. Each field validator
 * stores its input in a field and returns whether that input is acceptable. Save passes
 * slidePassword on only when saveAndCloseScreen returns true.
 */
using System;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk
{
    /// <summary>
    ///  UI for configuiring slide password for livestreaming
    /// </summary>
    public class SlidePasswordConfiguration : UiScreen
    {
        private Action<string> onCameraConfigured;

        private Action onCancel;

        private string cameraPassword;
        private string slidePassword;

        private string confirmPassword;


        public SlidePasswordConfiguration(Action<string> onCameraConfig, Action onCancel)
        {
            this.onCameraConfigured = onCameraConfig;
            this.onCancel = onCancel;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            UiInjectionLinkMap map = target.aEx_addChild(RenraVo.SimpleUi.Util.IO.loadPrefab("LiveStreamPassword")).createUiInjectionLinkMap();
            map.setupButton("Button:Cancel", (a) =>
            {
                ui.cancelAndCloseScreen();
                onCancel.InvokeIfNotNull();
            });
            map.setupButton("Button:Save", (a) =>
            {
                if (ui.saveAndCloseScreen())
                {
                    onCameraConfigured.InvokeIfNotNull(slidePassword);
                }
            });
            // An empty first field falls back to a fixed default password, so this validator never
            // fails.
            map.setupInputField("enterPass", "",
                (slidePw) =>
                {
                    if (!slidePw.isNullOrEmpty())
                    {   slidePassword = slidePw;
                    }
                   else 
                  {
                       slidePassword="123456";
                    }
                    return !slidePassword.isNullOrEmpty();
                });
            map.setupInputField("confirmPass", "", (slidePw) =>
            {
                // An empty confirm field keeps the previous value, which starts as null. For
                // example, password "abc" with an empty confirm compares null to "abc", shows the
                // toast and fails.
                if (!slidePw.isNullOrEmpty())
                {   confirmPassword = slidePw;
                  }        
                var isEqual = confirmPassword == slidePassword;
                if (!isEqual)
                {
                    Toast.show(
                        Tex.t("Password doesn't match!"));
                }
                return isEqual;
            });

            // The platform cancel reports onCancel and returns true, but unlike the Cancel button
            // it does not close the screen itself.
            target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () =>
            {
                onCancel.InvokeIfNotNull();
                return true;
            };
        }
    }
}
