/*
 * Drives 360-camera photo capture over the OSC connection and turns each outcome into UI: progress
 * updates, saving the JPEG into a slide, and error screens. takePhotoOscV3 and
 * takePhotoOscClientMode both give the connection's takePicture three callbacks (image bytes,
 * progress and error) and pass the caller's cancel action by ref. In both, error codes "403" and
 * "disabledCommand" show a switch-to-photo-mode dialog, and "-2" counts as a user cancel. Any
 * other error leads to a reconnect flow. updateProgress is shared by every path and swallows its
 * own failures. The two nested exception types let callers report a lost or cancelled camera
 * connection.
 */
using System;
using System.Threading.Tasks;
using UcCamera.TakePhoto;
using ZentaFen;
using UcHoloplayer.DataModel;
using UcJobWalk.Algorithms;
using UcJobWalk.Osc;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Log = RenraVo.SimpleUi.Util.Log;
using Tex = RenraVo.SimpleUi.Util.Tex;
using Toast = RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast;
using CaldaDor.DataModel;
using GalroLia.Osc;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk
{
    public static class OscApiHelper
    {
        #region New SitePlayer OSC API

        /// <summary>
        /// The percent is truncated to int, so 42.9 shows as 42. Every call uses the same progress
        /// key, and any exception from the progress screen is swallowed so it cannot break a camera
        /// callback.
        /// </summary>
        public static void updateProgress(float percent, bool blockingProgress)
        {
            try
            {
                ProgressScreen.showProgress("OsciApiHelper-takePhotoOscV2", (int) percent, blockingProgress);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts one capture and returns immediately, with the outcome arriving through the
        /// callbacks. cancelRequestCmd is passed by ref into takePicture, so the caller's variable
        /// holds whatever cancel action the connection gives it. targetUI receives the reconnect
        /// screen on connection errors.
        /// </summary>
        public static void takePhotoOscV3(
            Project project,
            Slide currentSlide,
            bool blockingProgress,
            Action OnPhotoTaken,
            ref Action cancelRequestCmd,
            Action OnCancel,
            Action OnPhotoRetake,
            GameObject targetUI,
            Action<Cam360StatusError> OnFailedPhoto = null,
            bool isContiniousCaptureActive = false
        )
        {
            updateProgress(0, blockingProgress);
            Cam360Manager.getConnection().takePicture(
                jpgBytes =>
                {
                    // Null bytes are ignored, so no callback fires for that case. Saving is not
                    // awaited here, and its errors are only logged.
                    if (jpgBytes != null)
                    {
                        continueSavingImageAndJson(project, currentSlide, jpgBytes, blockingProgress, OnPhotoTaken)
                            .LogTaskErrors();
                    }
                }, progress => { updateProgress(progress, blockingProgress); },
                error =>
                {
                    // Progress is closed first on every error path, before the error code decides
                    // the reaction.
                    updateProgress(100, blockingProgress);
                    // These codes are treated as the camera being in video mode: the slide is
                    // removed if allowed, and a dialog asks the user to switch to photo mode.
                    if (error.code == "403" || error.code == "disabledCommand")
                    {
                        if (currentSlide.removeSlideFromHoloIfAllowed())
                        {
                            ZentaFen.TourManager.getSlideContainer(project).updateStatusV2(project);
                        }

                        TransparentOverlay.showOverlay(
                                (warningDialogUi, tf, v) =>
                                {
                                    v.aEx_addChild(
                                        tf.newTextCaption(
                                            Tex.t(
                                                "Error: Your 360 camera is currently in video mode. Please change it to photo mode")
                                        ));
                                    v.aEx_addChild(tf.newButton(Tex.t("CANCEL"), 0.5f, tf.usedColors.colorAccent,
                                        (a) =>
                                        {
                                            // Cancel closes the dialog, reports the error, signals
                                            // cancel, and then drops the current connection
                                            // instance if one still exists.
                                            warningDialogUi.cancelAndCloseScreen();
                                            OnFailedPhoto?.InvokeIfNotNull(error);
                                            OnCancel?.InvokeIfNotNull();
                                            if (Cam360Manager.getConnection() != null)
                                            {
                                                Cam360Manager.destroyInstance(Cam360Manager.getConnection());
                                            }
                                        }));
                                }
                            );
                        // Returning here keeps the reconnect screen below from also appearing.
                        return;
                    }
                    else if (error.code == "-2")
                    {
                        // Code "-2" is handled as a user cancel: only OnCancel runs, OnFailedPhoto
                        // is not called and the slide is kept.
                        OnCancel?.InvokeIfNotNull();
                        return;
                    }

                    // The vibration happens only while continuous capture is active.
                    if (isContiniousCaptureActive == true)
                    {
                        CommandDeviceVibrate.vibrateOnce();
                    }

                    // Any other error shows the WiFiConnectionLostScreen prefab under targetUI; it
                    // stays until the user cancels or the reconnect below succeeds.
                    GameObject prefab = targetUI.aEx_addChild(RenraVo.SimpleUi.Util.IO.loadPrefab("WiFiConnectionLostScreen"));
                    prefab.createUiInjectionLinkMap().setupButton("Cancel", (a) =>
                    {
                        // The finally block closes the OSC connection, removes the screen and
                        // calls OnFailedPhoto even when removing the slide throws.
                        try
                        {
                            if (currentSlide.removeSlideFromHoloIfAllowed())
                            {
                                ZentaFen.TourManager.getSlideContainer(project).updateStatusV2(project);
                            }
                        }
                        catch (Exception cancelError)
                        {
                            Log.e(cancelError);
                        }
                        finally
                        {
                            ConnectCamInfoUIV3.disconnectOscApi();
                            prefab.aEx_destroy();
                            OnFailedPhoto?.InvokeIfNotNull(error);
                        }
                    });
                    // A forced reconnect starts at once, using the connection type read when this
                    // call is made. On success the screen is removed and OnPhotoRetake lets the
                    // caller capture again.
                    ConnectCamInfoUIV3.connectOscForceRestart(forceRestartOsc =>
                    {
                        Toast.show(Tex.t("Camera connected again."), size: 16, durationInSeconds: 3);
                        prefab.aEx_destroy();
                        OnPhotoRetake?.InvokeIfNotNull();
                    }, Cam360Manager.getConnection().connectionType());
                }, ref cancelRequestCmd);
        }

        /// <summary>
        /// Saves the image and refreshes the container on the main thread; the returned task
        /// completes only after onPhotoTaken ran. If saving throws, the progress is closed and the
        /// task faults with that exception.
        /// </summary>
        private static Task continueSavingImageAndJson(
            Project project,
            Slide currentSlide,
            byte[] jpgBytes,
            bool blockingProgress,
            Action onPhotoTaken
        )
        {
            TaskCompletionSource<bool> res = new TaskCompletionSource<bool>();
            // The work runs on the main thread, and the completion source lets the caller await
            // the end of that async body rather than only its start.
            MainThread.Invoke((async () =>
            {
                try
                {
                    await currentSlide
                        .saveToJpgAsync(jpgBytes, LoadProjectExtension.getProjectFolder(project, true));
                    await ZentaFen.TourManager.getSlideContainer(project).updateStatusV2(project);
                    OscApiHelper.updateProgress(100, blockingProgress);
                    // If onPhotoTaken throws, the catch closes progress a second time and the
                    // returned task faults, even though the image was already saved and the
                    // container refreshed.
                    onPhotoTaken?.InvokeIfNotNull();
                    res.SetResult(true);
                }
                catch (Exception e)
                {
                    OscApiHelper.updateProgress(100, blockingProgress);
                    // TrySetException leaves an already completed task unchanged instead of
                    // throwing.
                    res.TrySetException(e);
                }
            }));
            return res.Task;
        }
        #endregion

        #region Old SitePlayer OSC-API with capturing photo in JobWalk client mode
        public class CameraConnectionLostException : Exception
        {
            public CameraConnectionLostException()
            {
            }

            public CameraConnectionLostException(string message) : base(message)
            {
            }

            /// <summary>
            /// The message is built from the status fields, e.g. code "500" and message "busy" give
            /// "Camera connection lost with error code 500 and message busy".
            /// </summary>
            public CameraConnectionLostException(Cam360StatusError cameraStatus)
                : base($"Camera connection lost with error code {cameraStatus.code} and message {cameraStatus.message}")
            {
            }

            public CameraConnectionLostException(string message, Exception inner) : base(message, inner)
            {
            }

            protected CameraConnectionLostException(
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context
            ) : base(info, context)
            {
            }
        }
        
        public class CameraConnectionCanceledException : Exception
        {
            public CameraConnectionCanceledException()
            {
            }

            public CameraConnectionCanceledException(string message) : base(message)
            {
            }

            /// <summary>
            /// The status is ignored, and this constructor always uses the fixed cancel text.
            /// CaptureNewSphere throws this type when the camera check does not return true.
            /// </summary>
            public CameraConnectionCanceledException(Cam360StatusError cameraStatus)
                : base("Camera connection was canceled by user.")
            {
            }

            public CameraConnectionCanceledException(string message, Exception inner) : base(message, inner)
            {
            }

            protected CameraConnectionCanceledException(
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context
            ) : base(info, context)
            {
            }
        }
        #endregion

        #region CaptureModeOsc
        
        /// <summary>
        /// Take photo using the OscApi (ConnectTypes = MobilePhone/Wifi).
        /// </summary>
        public static bool takePhotoOscClientMode(
            SlideContainer slideContainer, 
            Project project,
            Slide currentSlide,
            bool blockingProgress,
            Action OnPhotoTaken,
            ref Action cancelRequestCmd,
            Action OnCancel,
            Action OnPhotoRetake,
            Action<Cam360StatusError> OnFailedPhoto = null
        )
        {
            // Same three-callback flow as takePhotoOscV3, with three differences. Status is
            // refreshed through the passed slideContainer. Toasts report the start and the save.
            // Other errors first try an automatic reconnect before any screen is shown.
            updateProgress(0, blockingProgress);
            Cam360Connection connection = Cam360Manager.getConnection();
            Toast.show(Tex.t("Capturing photo"), size: 16, durationInSeconds: 1.5f);
            // Returns whatever takePicture returns for starting the capture; the photo, progress
            // and errors still arrive through the callbacks.
            return connection.takePicture(
                jpgBytes =>
                {
                    if (jpgBytes != null)
                    {
                        // After the save, the container is refreshed, a toast is shown and
                        // OnPhotoTaken is called before progress is closed, so progress is still
                        // open during that callback.
                        currentSlide.saveToJpgAsync(jpgBytes, LoadProjectExtension.getProjectFolder(project, true))
                            .ContinueWithV2((a) =>
                            {
                                slideContainer.updateStatus(project);
                                Toast.show(Tex.t("Photo Saved"), size: 16, durationInSeconds: 1.5f);
                                OnPhotoTaken?.InvokeIfNotNull();
                                updateProgress(100, blockingProgress);
                            });
                    }
                }, progress =>
                {
                    updateProgress(progress, blockingProgress);
                }, async error =>
                {
                    // The error handler is async so it can await the automatic reconnect in the
                    // last branch.
                    updateProgress(100, blockingProgress);
                    // Video-mode codes get the same dialog and cancel sequence as in
                    // takePhotoOscV3; no return is needed because the three branches exclude each
                    // other.
                    if (error.code == "403" || error.code == "disabledCommand")
                    {
                        if (currentSlide.removeSlideFromHoloIfAllowed())
                        {
                            slideContainer.updateStatus(project);
                        }

                        TransparentOverlay.showOverlay(
                            (warningDialogUi, tf, v) =>
                            {
                                v.aEx_addChild(
                                    tf.newTextCaption(
                                        Tex.t(
                                            "Error: Your 360 camera is currently in video mode. Please change it to photo mode")
                                    ));
                                v.aEx_addChild(tf.newButton(Tex.t("CANCEL"), 0.5f, tf.usedColors.colorAccent,
                                    (a) =>
                                    {
                                        warningDialogUi.cancelAndCloseScreen();
                                        OnFailedPhoto?.InvokeIfNotNull(error);
                                        OnCancel?.InvokeIfNotNull();

                                        if (Cam360Manager.getConnection() != null)
                                        {
                                            Cam360Manager.destroyInstance(Cam360Manager.getConnection());
                                        }
                                    }));
                            }
                        );
                    }

                    else if (error.code == "-2")
                    {
                        OnCancel?.InvokeIfNotNull();
                    }
                    else
                    {
                        Log.e("Failed to capture on SpotWalk, error: " + error + " message:" + error?.message);
                        // An automatic reconnect to the Theta camera is tried first; if it
                        // succeeds, the capture is retried through OnPhotoRetake and no overlay
                        // appears.
                        if (await SpotWalkProgressManager.connectToThetaCamera() == true)
                        {
                            OnPhotoRetake?.InvokeIfNotNull();
                            return;
                        }

                        TransparentOverlay.showOverlay(
                            (ui, factory, uiRoot) =>
                            {
                                // Button text is set to the background color on the factory's
                                // color set, so the buttons created after it in this overlay use
                                // that color.
                                factory.usedColors.colorButtonText = factory.usedColors.colorBg;
                                // The WiFi settings button is added only where opening those
                                // settings is supported.
                                if (ShareHelper.isOpenWifiSettingsSupported() == true)
                                {
                                    uiRoot.aEx_addChild(factory.newButton(Tex.t("OPEN WIFI SETTINGS"), -1,
                                        factory.usedColors.colorAccent, a =>
                                        {
                                            ShareHelper.openWifiSettings();
                                        }));
                                }

                                uiRoot.aEx_addChild(
                                    factory.newTextCaption(
                                        Tex.t("WiFi connection lost! Trying to reconnect...")));
                                uiRoot.aEx_addChild(factory.newButton(Tex.t("CANCEL"), 0.5f,
                                    factory.usedColors.colorAccent, (a) =>
                                    {
                                        // As in takePhotoOscV3, finally disconnects, closes this
                                        // overlay and reports the error even if slide removal
                                        // throws.
                                        try
                                        {
                                            if (currentSlide.removeSlideFromHoloIfAllowed())
                                            {
                                                slideContainer.updateStatus(project);
                                            }
                                        }
                                        catch (Exception cancelError)
                                        {
                                            Log.e(cancelError);
                                        }
                                        finally
                                        {
                                            ConnectCamInfoUIV3.disconnectOscApi();
                                            ui.cancelAndCloseScreen();
                                            OnFailedPhoto?.InvokeIfNotNull(error);
                                        }
                                    }));
                                uiRoot.aEx_addChild(factory.newButton(Tex.t("Connect Camera"), 0.5f,
                                    factory.usedColors.colorAccent, (b) =>
                                    {
                                        // The manual retry is not awaited; its errors are only
                                        // logged, and the overlay stays open when it fails.
                                        connectToCamera(OnPhotoRetake, ui).LogTaskErrors();
                                    }));
                            });
                    }
                }, ref cancelRequestCmd);
        }

        /// <summary>
        /// On success the overlay is closed and the capture retried. On failure only a toast
        /// appears, so the user can press Connect Camera again.
        /// </summary>
        private static async Task connectToCamera(Action OnPhotoRetake, SimpleUiScreen ui)
        {
            if (await SpotWalkProgressManager.connectToThetaCamera() == true)
            {
#pragma warning disable 4014
                ui.cancelAndCloseScreen();
#pragma warning restore 4014
                OnPhotoRetake?.InvokeIfNotNull();
            }
            else
            {
                Toast.show(Tex.t("Failed to reconnect the camera"), size: 16, durationInSeconds: 1.5f);
            }
        }
        #endregion
    }
}
