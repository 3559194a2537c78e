/*
 * Shows camera and device error screens, each returned as a Task that completes when the user
 * dismisses it. showOscErrorsToTheUser fetches the camera's error codes. showErrors then awaits
 * one screen at a time in a fixed order: compass calibration, low battery, video mode, and finally
 * one overlay listing any codes that remain. A static flag stops a second run while one is active.
 * Screens are built either from named prefabs wired through an injection link map or as overlays
 * assembled with the UI factory.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI.Helper;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk.Osc
{
    public static class OscErrorScreens
    {
        /// <summary>
        /// If a run is already active, this returns an already-completed task instead of stacking
        /// screens. The flag is set only once the error list arrives in the callback. ContinueWith
        /// clears it whether showErrors finished normally or faulted.
        /// </summary>
        public static Task showOscErrorsToTheUser(Cam360Connection oscapi)
        {
            if (!currentlyShowingErrors)
            {
                var s = new TaskCompletionSource<bool>();
                oscapi.getAllCamErrors(errors =>
                {
                    currentlyShowingErrors = true;
                    showErrors(errors).ContinueWith(_ =>
                    {
                        currentlyShowingErrors = false;
                        s.SetResult(true);
                    });
                });
                return s.Task;
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Each recognized code is removed from the caller's list after its screen is dismissed, so
        /// showOtherErrors only lists codes that have no dedicated screen.
        /// </summary>
        private static async Task showErrors(List<string> errors)
        {
            if (errors.isNullOrEmpty()) return;
            if (errors.Contains("COMPASS_CALIBRATION"))
            {
                await ShowCalibrationScreenV2();
                errors.Remove("COMPASS_CALIBRATION");
            }

            if (errors.Contains("BATTERY_LOW"))
            {
                await ShowErrorScreenV2("LowCameraBatteryError", "button-ok");
                errors.Remove("BATTERY_LOW");
            }

            if (errors.Contains("VIDEO_ON"))
            {
                await ShowErrorScreenV2("InVideoModeError", "button-close");
                errors.Remove("VIDEO_ON");
            }

            await showOtherErrors(errors);
        }

        /// <summary>
        /// Tex.t runs once for these texts, when the static fields are initialized, not each time a
        /// screen opens.
        /// </summary>
        private static string textOtherErrs = Tex.t("Your 360 camera reported error(s)!");
        private static string textMoreInfoErrs = Tex.t("If the camera is unresponsive or does not react anymore, please consider restarting the camera and the app.");
        private static string textLowMemoryCap = Tex.t("Low Memory");
        private static string textLowMemoryInfo =
            Tex.t("Your device is low on memory. This can affect the performance of Job Walk App");

        /// <summary>
        /// The task from showErrorScreen is discarded, so callers cannot wait for the dismissal.
        /// </summary>
        public static void showLowMemorySizeScreen()
        {
            showErrorScreen(textLowMemoryCap, textLowMemoryInfo);
        }

        /// <summary>
        /// Adds one " - code" line per remaining error, and the task completes on OK. An empty list
        /// completes at once without opening an overlay.
        /// </summary>
        private static Task showOtherErrors(List<string> errors)
        {
            var s = new TaskCompletionSource<bool>();
            if (errors.isNullOrEmpty())
            {
                s.SetResult(true); return s.Task;
            }
            TransparentOverlay.showOverlay((ui, f, target) =>
            {
                var v = target.aEx_addChild(f.newVerticalPanel(24f, 24));
                v.aEx_addChild(newWarningIconPlusText(f, textOtherErrs));
                v.aEx_addChild(f.newTextCaption(textMoreInfoErrs, f.defaultFontSize));
                v.aEx_addChild(f.newText(Tex.t("Camera reported errors:"), f.defaultFontSize));
                foreach (var err in errors)
                {
                    v.aEx_addChild(f.newText(" - " + err, f.defaultFontSize));
                }
                v.aEx_addChild(f.newButton("OK", command: a =>
                {
                    s.SetResult(true);
                    ui.cancelAndCloseScreen();
                }));
            });

            return s.Task;
        }

        /// <summary>
        /// prefabName is used both as the screen key and as the prefab to load. Pressing the button
        /// found under buttonIdName completes the task, closes the screen and destroys the screen's
        /// game object.
        /// </summary>
        private static Task ShowErrorScreenV2(string prefabName, string buttonIdName)
        {
            TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();
            SimpleUiScreen uiScreen = SimpleUiScreen.getOrAddScreen(prefabName);
            uiScreen.show(prefabName, (ui, factory, targetGameObject) =>
            {
                var pref = targetGameObject.aEx_addChild(IO.loadPrefab(prefabName));
                var errorMap = pref.createUiInjectionLinkMap();
                errorMap.setupButton(buttonIdName, action =>
                {
                    taskCompletionSource.TrySetResult(true);
                    ui.cancelAndCloseScreen();
                    uiScreen.aEx_destroyGameObject();
                });
            });
            return taskCompletionSource.Task;
        }

        /// <summary>
        /// Counts calibration errors for the life of the process and is never reset here.
        /// </summary>
        private static int calibScreenCounter = 0;
        private static bool currentlyShowingErrors = false;

        /// <summary>
        /// Example: the first and second calibration errors show the prefab screen and wait for its
        /// button. From the third on, only a toast appears, and the method returns without waiting
        /// for the user.
        /// </summary>
        private static async Task ShowCalibrationScreenV2()
        {
            calibScreenCounter++;
            if (calibScreenCounter <= 2)
            {
                await ShowErrorScreenV2("ShowCalibrationErrorV2", "button-ok");
                return;
            } 
           
            Toast.show(Tex.t("Camera compass not calibrated!"), 16, 1.5f);
        }

        /// <summary>
        /// Unlike the other screens, this prefab is attached under the caller's targetUI rather
        /// than in its own screen. Cancel completes the task and destroys the prefab.
        /// </summary>
        public static Task ShowNoSDCardScreen(GameObject targetUI)
        {
            var s = new TaskCompletionSource<bool>();
            var prefab = targetUI.aEx_addChild(IO.loadPrefab("SDCardNotInsertedWarning"));
            prefab.createUiInjectionLinkMap().setupButton("Cancel", action =>
            {
                s.SetResult(true);
                prefab.destroy();
            });
            return s.Task;
        }

        private static Task showErrorScreen(string cap, string info)
        {
            var s = new TaskCompletionSource<bool>();
            TransparentOverlay.showOverlay((ui, f, target) =>
            {
                var v = target.aEx_addChild(f.newVerticalPanel(24f, 24));
                v.aEx_addChild(newWarningIconPlusText(f, cap));
                v.aEx_addChild(f.newTextCaption(info, f.defaultFontSize));
                v.aEx_addChild(f.newButton("OK", command: a =>
                {
                    s.TrySetResult(true);
                    ui.cancelAndCloseScreen();
                }));
            });
            return s.Task;
        }


        /// <summary>
        /// The icon takes the factory's relative icon width and the caption fills the rest; for
        /// example, an icon width of 0.15 leaves 0.85 for text drawn at size 32.
        /// </summary>
        private static GameObject newWarningIconPlusText(SimpleUiFactory f, string text)
        {
            var h = f.newHorizontalPanel(8, 3);
            var remainingRelWidth = 1f - f.defaultRelativeIconWidth;
            h.aEx_addChild(f.newImage("RenraVo/SimpleUi/Icons/white/ic_warning", f.defaultRelativeIconWidth, null, f.defaultElementHeight));
            h.aEx_addChild(f.newTextCaption(text, 32, relativeWidth: remainingRelWidth));
            return h;
        }
    }
}
