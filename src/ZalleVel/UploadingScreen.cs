/*
 * Shows upload progress for a single project. createUi builds the upload prefab, resets the
 * progress slider and title, and subscribes to two events on the target. "Update project status"
 * events for other projects are ignored; for this project they switch the slider and title to a
 * done or failed state and set the uploader to idle, or else apply the progress text and queue
 * percentage on the main thread. A new sheet path event clears the screen history and shows the
 * main list instead.
 */
using System;
using UcHoloplayer.DataModel;
using ZalleVel.Controller;
using UcRevitPluginUploader;
using RenraVo._Libs.Internal;
using RenraVo.Extensions;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

namespace ZalleVel
{
    public class UploadingScreen : UiScreen
    {
        private readonly string prefabName = "UploadScreenUI";
        private Project projToUpload;
        /// <summary>
        /// Link map built in createUi; the status handler reads the slider and title through it.
        /// </summary>
        private UiInjectionLinkMap uiLinks;

        public UploadingScreen(Project projToUpload)
        {
            this.projToUpload = projToUpload;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            var upldGameObject = target.aEx_addChild(IO.loadPrefab(prefabName));
            uiLinks = upldGameObject.createUiInjectionLinkMap();

            uiLinks.getTargetComp<Slider>("upload-progress-slider").value = 0;

            // CloseButton quits the application; the reference is kept so the synced branch can
            // show it.
            var closeButton = uiLinks.setupButton("CloseButton", a =>
            {
                Application.Quit();
            });

            var defaultText = $"Uploading to {projToUpload.name}";
            uiLinks.setupText("text-title", defaultText + " (0%) ");

            // Each listener is removed before it is added, so building the screen again on the
            // same target does not register it twice.
            EventBus.RemoveEventListener(target, NavisworksSheetContainer.EVENT_NEW_SHEET_PATH);
            EventBus.AddEventListener(target, NavisworksSheetContainer.EVENT_NEW_SHEET_PATH, () =>
            {
                // Clears the history, then shows a new UploaderMainList on the "MainScreen"
                // screen.
                ui.clearHistory(false);
                SimpleUiScreen
                    .getOrAddScreen("MainScreen")
                    .show(new UploaderMainList());
            });

            EventBus.RemoveEventListener(target, "Update project status");
            EventBus.AddEventListener<Project, string>(target, "Update project status", (eventProj, message) =>
            {
                // Status events for any other project are ignored.
                if (eventProj.Equals(projToUpload))
                {
                    if (eventProj.isStatusSynced())
                    {
                        uiLinks.getTargetComp<Slider>("upload-progress-slider").value = 100;
                        uiLinks.setupText("text-title", "Done Uploading project: " + eventProj.name);
                        // Only a successful sync reveals the close button; a failed upload does
                        // not change it.
                        closeButton.gameObject.aEx_SetActive(true);
                        IoC.injectComp<UploaderStateMachine>(this, true).switchToIdleMode();
                    }
                    else if (eventProj.isStatusUploadErr())
                    {
                        uiLinks.getTargetComp<Slider>("upload-progress-slider").value = 100;
                        uiLinks.setupText("text-title", "Failed to upload project: " + message);
                        IoC.injectComp<UploaderStateMachine>(this, true).switchToIdleMode();
                    }
                    else
                    {
                        try
                        {
                            // Intermediate progress is applied through MainThread.InvokeAsync, and
                            // the surrounding try covers that call.
                            MainThread.InvokeAsync(() =>
                            {
                                var nowAsInteger = message.SubstringAfter("Uploading.. ");
                                if (HoloUploadHelper.instance().getUploadQueue(eventProj) != null)
                                {
                                    // A queue percentage of exactly 100 is shown as 5 on the
                                    // slider.
                                    var progress = HoloUploadHelper.instance().getUploadQueue(eventProj).getPercentageOfTaskDone();
                                    if (progress == 100)
                                        progress = 5;

                                    uiLinks.getTargetComp<Slider>("upload-progress-slider").value = (float)progress;
                                }

                                // The title shows what follows "Uploading.. " in the message, or
                                // "0 %" when that part is empty.
                                if (nowAsInteger == "")
                                    nowAsInteger = "0 %";
                                uiLinks.setupText("text-title", defaultText + $" ({nowAsInteger}) ");
                            });
                        }
                        catch
                        {
                            Log.e("failed parsing: " + message + ", to int");
                        }
                    }
                }
            });

            target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () =>
            {
                // While fullscreen, the first cancel only leaves fullscreen and returns false; a
                // later cancel returns true.
                if (Screen.fullScreen)
                {
                    Screen.fullScreen = false;
                    return false;
                }

                return true;
            };
        }
    }
}
