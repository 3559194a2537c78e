/*
 * Walks a camera over a Wi-Fi client connection through setup. The steps are: check that a plugin
 * is installed, start it, turn off its sleep mode, probe its configuration, ask the user for a
 * slide password and send the configuration. Along the way it broadcasts a connecting-progress
 * percentage (20, 40, 60, 80, then 100) on the event bus. Each step is asynchronous, so each stage
 * runs from the previous stage's success callback, and most failure paths end by broadcasting 100
 * and passing false to the caller's callback. A separate loop checks the camera password, asking
 * the user again after each rejection until a check passes or the user cancels. Progress overlays
 * are opened and completed by task id strings, so both calls for one task must use the same id.
 */
using System;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using UnityEngine;
using RenraVo.SimpleUi;
using UcHoloplayer.UI;
using UcJobWalk;
using static UcJobWalk.FloorplanManagerV2;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

public static class JobWatchPluginHelper {
    
    /// <summary>
    /// Entry point of the setup chain. A session string that fails the isNullOrEmpty test ends the
    /// attempt at once without contacting the camera.
    /// </summary>
    public static void startConfiguringJobWatchPlugin(
        SimpleUiScreen ui,
        CameraWiFiClientConnection camWifiClientConnection,
        string projectId,
        string slideId,
        string cameraJsession,
        Action<bool> onConnected
        ) {
        
        if(cameraJsession.isNullOrEmpty()) {
            failToConnect(onConnected);
            return;
        }
        
        ProgressScreen.showProgress(taskId: "isPluginInstalled_task", blockUi: true);
        camWifiClientConnection.isPluginInstalled(
            installed => {
                EventBus.Broadcast(CameraWiFiClientConnection.EVENT_CONNECTING_PROGRESS, 20f);
                    
                // Completes the blocking overlay opened above before any next step; the error
                // callback repeats this completion so the overlay is closed on both outcomes.
                ProgressScreen.showProgress("isPluginInstalled_task", 100, true);
                if(installed) {
                    ProgressScreen.showProgress(taskId: "startOrStopPlugin_task", timeout:30*1000);
                    camWifiClientConnection.startOrStopPlugin(
                        true,
                        controlPluginResp => {
                            EventBus.Broadcast(CameraWiFiClientConnection.EVENT_CONNECTING_PROGRESS, 40f);
                            ProgressScreen.showProgress("startOrStopPlugin_task", 100);
                            
                            
                            // Only a non-null response whose state equals DONE counts as a started
                            // plugin; a null response or any other state takes the failure branch.
                            if(controlPluginResp != null && controlPluginResp.state == CameraWiFiClientConnection.DONE) {
                                //Camera plugin started successfully; 60% done
                                camWifiClientConnection.disableSleepMode(null, null);
                                // Hands the rest of the chain, including the final onConnected
                                // call, to configurePluginCameraIfNeeded with retry left at its
                                // default 0; note the session comes before the project and slide
                                // ids here.
                                configurePluginCameraIfNeeded(
                                    ui,
                                    camWifiClientConnection,
                                    cameraJsession,
                                    projectId,
                                    slideId,
                                    onConnected);
                            }
                            else {
                                Log.e("Failed to start JobWatch Theta plugin! resp: " + controlPluginResp);
                                Toast.show(Tex.t("Failed to start JobWatch Theta plugin!"));
                                failToConnect(onConnected);
                            }
                        },
                        e => {
                            failToConnect(onConnected);
                            Toast.show(Tex.t("Failed to start JobWatch Theta plugin!"));
                            Log.e(e);
                        });
                }
                else {
                    failToConnect(onConnected);
                }
            },
            e => {
                ProgressScreen.showProgress("isPluginInstalled_task", 100, true);
                Log.e(e);
                failToConnect(onConnected);
            });
    }
    
    /// <summary>
    /// Shared failure ending: progress is driven to 100 so listeners see the attempt finish, then
    /// the callback, if present, gets false.
    /// </summary>
    private static void failToConnect(Action<bool> onConnected) {
        EventBus.Broadcast(CameraWiFiClientConnection.EVENT_CONNECTING_PROGRESS, 100f);
        onConnected?.InvokeIfNotNull(false);
    }
    
    /// <summary>
    /// Same password-and-configure step as in configurePluginCameraIfNeeded, but without the
    /// isConfigured probe or retries. onCameraConfigured goes straight to configureCamera as its
    /// success callback, so no 100% broadcast or toast comes from here on success.
    /// </summary>
    public static void configureRunningPlugin(
        SimpleUiScreen ui,
        CameraWiFiClientConnection camWifiClientConnection,
        string cameraJsession,
        string projectId,
        string slideId,
        Action<bool> onCameraConfigured
        ) {
        ui.show(new SlidePasswordConfiguration(
            //User gave us a password, and we are ready to configure the camera with it; 80% done
            slidePassword => {
                EventBus.Broadcast(CameraWiFiClientConnection.EVENT_CONNECTING_PROGRESS, 80f);
                camWifiClientConnection.configureCamera(
                    projectId,
                    slideId,
                    slidePassword,
                    cameraJsession,
                    onCameraConfigured,
                    e => {
                        //Failed to configure camera; 100% done
                        EventBus.Broadcast(CameraWiFiClientConnection.EVENT_CONNECTING_PROGRESS, 100f);
                        onCameraConfigured?.InvokeIfNotNull(false);
                        Log.e(e);
                    }
                );
            },
            //User did not give us a password, 
            () => {
                Toast.show(Tex.t("Setup password canceled!"));
                failToConnect(onCameraConfigured);
            }
        ));
    }


    
    public static void configurePluginCameraIfNeeded(
            SimpleUiScreen ui,
            CameraWiFiClientConnection camWifiClientConnection,
            string cameraJsession, 
            string projectId,
            string slideId,
            Action<bool> onConnected,
            int retry = 0
        ) {
        
        //Callback called when we are done with configuring the camera
        Action<bool> onCameraConfigured = configured => {
            // Wrapper used as configureCamera's success callback: it finishes the progress bar,
            // forwards the result and shows the toast whatever that result is.
            EventBus.Broadcast(CameraWiFiClientConnection.EVENT_CONNECTING_PROGRESS, 100f);
            onConnected?.InvokeIfNotNull(configured);
            Toast.show("Done with camera configuration!");
        };

        //Camera plugin started successfully; 60% done
        EventBus.Broadcast(CameraWiFiClientConnection.EVENT_CONNECTING_PROGRESS, 60f);
        
        
        // The 60% broadcast above runs again on every retry. Any answer from isConfigured,
        // whatever it holds, leads to the password screen; only the error callback takes the retry
        // path.
        camWifiClientConnection.isConfigured(
            //Check if it's already configured
            isConfiguredResp => {
                ui.show(new SlidePasswordConfiguration(
                    //User gave us a password, and we are ready to configure the camera with it; 80% done
                    slidePassword => {
                        EventBus.Broadcast(CameraWiFiClientConnection.EVENT_CONNECTING_PROGRESS, 80f);
                        camWifiClientConnection.configureCamera(
                            projectId,
                            slideId,
                            slidePassword,
                            cameraJsession,
                            onCameraConfigured,
                                e => {
                                    //Failed to configure camera; 100% done
                                    EventBus.Broadcast(CameraWiFiClientConnection.EVENT_CONNECTING_PROGRESS, 100f);
                                    onConnected?.InvokeIfNotNull(false);
                                    Log.e(e);
                            }
                        );
                    },
                    //User did not give us a password, 
                    () => {
                        Toast.show(Tex.t("Setup password canceled!"));
                        failToConnect(onConnected);
                    }
                ));
            },
            //Plugin not answering: asked again 1.5 s later, up to 5 times, then the connection fails
            err => {
                Log.e(err);
                // retry goes from 0 to 1 on the first error and the probe is rescheduled. A call
                // that starts with retry 4 raises it to 5 and fails, so isConfigured is sent at
                // most five times: the first call plus four re-asks.
                if(++retry < 5) {
                    // The whole method is rescheduled with the same arguments and the raised
                    // retry, so the wrapper and the 60% broadcast are rebuilt on each attempt.
                    MainThread.getInstance().execAfterXSec(1.5f, () => configurePluginCameraIfNeeded(ui, camWifiClientConnection, cameraJsession, projectId, slideId, onConnected, retry));
                }
                else {
                    failToConnect(onConnected);
                }
            }
        );
    }

  /// <summary>
  /// Loops until the camera accepts a password. Each rejected check opens CameraPasswordUI
  /// prefilled with the last password, stores the entered one on the connection and checks again.
  /// onCameraLivestreamConfigured is only ever called with true, from onCameraPasswordChecked.
  /// </summary>
  public static void checkCameraPassword(
            SimpleUiScreen ui, 
            string password,
            CameraWiFiClientConnection camWifiClientConnection,
            Action<bool> onCameraLivestreamConfigured,
            Action onCancel
        ) {
        camWifiClientConnection.checkPassword(
            validPw => {						
                if(validPw == false) {
                    ui.show(new CameraPasswordUI(password,
                        //User gave us a password, and we are ready to configure the camera with it
                        camPassword => {
                            // checkPassword takes no password argument, so setPassword has to run
                            // before the recursive check; the password parameter itself only
                            // prefills the next dialog.
                            camWifiClientConnection.setPassword(camPassword);
                            checkCameraPassword(ui, camPassword, camWifiClientConnection, onCameraLivestreamConfigured, onCancel);
                        },
                        //User did not give us a password, 
                        () => {
                            Log.e("Canceled setting up camera password!");
                            // Cancelling ends the loop; onCameraLivestreamConfigured is not called
                            // on this path.
                            onCancel?.Invoke();
                        }
                    ));
                }
                else {
                    onCameraPasswordChecked(camWifiClientConnection, onCameraLivestreamConfigured);
                }
            }
        );
    }
    
    /// <summary>
    /// Success end of checkCameraPassword: removes the connection's auth header between opening and
    /// completing the isValidForLivestream_task overlay, then reports true.
    /// </summary>
    private static void onCameraPasswordChecked(
            CameraWiFiClientConnection camWifiClientConnection,
            Action<bool> onCameraLivestreamConfigured
        ) {

        Toast.show(Tex.t("camera password checked!"));
        
        ProgressScreen.showProgress("isValidForLivestream_task");        
        camWifiClientConnection.deleteAuthHeader();
        ProgressScreen.showProgress("isValidForLivestream_task", 100);
        onCameraLivestreamConfigured?.Invoke(true);
    }
    
    /// <summary>
    /// Variant of checkCameraPassword that uses CameraWiFiClientConnection.instance(false) rather
    /// than a passed connection. It wraps each check in a blocking overlay and reports success
    /// through a plain Action rather than a bool.
    /// </summary>
    public static void checkCameraPasswordV2(
        SimpleUiScreen ui, 
        string password, 
        Action onPasswordValid,
        Action onCancel
    ) {
        ProgressScreen.showProgress(taskId: "checkingCameraPassword", blockUi: true, message: Tex.t("Checking camera password.."));
            
        CameraWiFiClientConnection.instance(false).checkPassword(
            validPw => {
                // The blocking overlay is completed on both outcomes before the dialog opens or
                // onPasswordValid runs.
                ProgressScreen.showProgress("checkingCameraPassword", 100, true);
                if(validPw == false) {
                    ui.show(new CameraPasswordUI(
                            password,
                            //User gave us a password, and we are ready to configure the camera with it
                            camPassword => {
                                // An empty entry falls back to the password just rejected, so it
                                // is checked again. For example, a rejected "abc" followed by an
                                // empty entry checks "abc" a second time.
                                if(camPassword.isNullOrEmpty()) {
                                    camPassword = password;
                                }
                                
                                CameraWiFiClientConnection.instance(false).setPassword(camPassword);
                                // Each recursive pass opens a fresh checkingCameraPassword
                                // overlay, so the loop leaves no overlay open between rounds.
                                checkCameraPasswordV2(
                                    ui, 
                                    camPassword,
                                    onPasswordValid,
                                    onCancel);
                            },
                            //User did not give us a password, 
                            () => {
                                onCancel?.Invoke();
                            }
                        ));
                }
                else {
                    onPasswordValid?.Invoke();
                }
            });
    }
}
