/*
 * Runs AR-tracked capture on a floorplan sheet: a toggle starts an AR session, a guided
 * calibration asks the user for two sheet positions around a short walk, and live tracking then
 * moves a user marker and fires capture flows when the user reaches a waypoint. Floorplan taps
 * reach the calibration steps through speedModeOnFloorplanClicked, which forwards them to
 * whichever onUserInput callback the current step installed while isWaitingForUserInput is set.
 * After calibration, single-shot mode runs a per-waypoint countdown and capture, and continuous
 * capture hands CaptureNew360ImgAt and captureWaypoint to the speed mode manager. Countdown timers
 * and progress coordinators are kept per waypoint id and must be removed on capture or exit so the
 * same waypoint can be entered again.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UcArFoundationExtensions;
using UcCamera.TakePhoto;
using UcGoogleAnalytics;
using ZentaFen;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UcInput;
using UcJobWalk.Algorithms;
using UcJobWalk.Osc;
using UcJobWalk.SpeedMode;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.Helper;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CaldaDor.DataModel;
using GalroLia.Osc;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.Commands;
using RenraVo.SimpleUi.Util;

namespace UcJobWalk.UI
{
    internal class SpeedModeFloorplanUi
    {
        public const string SPEEDMODE_START_CAPTURE = "SpeedMode start capture";
        private readonly JwaFloorplanHudV3 fpHud;
        private readonly Project project;
        /// <summary>
        /// While true, floorplan taps are consumed and routed to onUserInput instead of the normal
        /// HUD handling, and tracked position updates do not move the user marker.
        /// </summary>
        private bool isWaitingForUserInput = false;
        /// <summary>
        /// Replaced by each calibration step; step 1 and step 4 store the tapped position and show
        /// a marker, step 3 installs a no-op so taps are swallowed.
        /// </summary>
        private Action<Vector2> onUserInput = null;
        /// <summary>
        /// Set while the user drags the user marker so tracking callbacks neither overwrite its
        /// position nor re-center the map during the drag.
        /// </summary>
        private bool isAdjustinUserPosition = false;
        private GameObject targetGameObject;
        private Toggle arToggle;
        /// <summary>
        /// Guards single-shot capture so a second waypoint entry cannot start a countdown or
        /// capture while one is still running; cleared after capture or when the counted-down
        /// waypoint is exited.
        /// </summary>
        private bool isCapturingInProgress = false;
        private GameObject speedModeUserGO = null;
        private SpeedModeTrackingButtons speedModeTrackingButton;
        private GameObject speedMode1UserTapGO;
        private GameObject speedMode2UserTapGO;
        private DottedLine dottedLine;
        /// <summary>
        /// Read once from settings at construction; it decides whether calibration skips the
        /// hold-forward step and whether the continuous-capture button and its tutorial are
        /// offered.
        /// </summary>
        private bool continuousCaptureEnabled;
        private ContinuousCaptureProgressUi smWaypointView = null;
        /// <summary>
        /// Keyed by slide id; Dictionary.Add throws on a duplicate key, so an entry must be removed
        /// by captureWaypoint, exitWaypoint or stopCountdountTime before the same waypoint starts a
        /// new countdown.
        /// </summary>
        private Dictionary<long, Timer> captureCountdownTimers = new Dictionary<long, Timer>();
        /// <summary>
        /// Keyed by slide id like the timers; each coordinator shows countdown progress on one
        /// waypoint and is removed when that waypoint is captured or exited.
        /// </summary>
        private Dictionary<long, ARCaptureWaypointCoordinator> arCoordinators = new Dictionary<long, ARCaptureWaypointCoordinator>();

        public SpeedModeFloorplanUi(JwaFloorplanHudV3 jwaFloorplanHudV3, Project project)
        {
            fpHud = jwaFloorplanHudV3;
            this.project = project;
            continuousCaptureEnabled = JobWalkSettings.IsContinuousModeEnabled();
        }

        /// <summary>
        /// Builds the AR toggle on the HUD. GPS and AR tracking are treated as mutually exclusive,
        /// so enabling the toggle first turns GPS off. On devices without AR support the toggle is
        /// forced off and the call below takes the disable path, and the toggle is only shown when
        /// AR is supported and the project is writable.
        /// </summary>
        internal void setupARModeUI(GameObject jwaFloorplaHudGameobject)
        {
            targetGameObject = jwaFloorplaHudGameobject;
            arToggle = fpHud.map.setupToggleCheckbox("ARToggle", ARTrackingManager.shared().isARSessionRunning(), null, isNowChecked =>
            {
                if (fpHud.GPSFeatureIsActive())
                {
                    fpHud.DisableGPSFeature();
                }
                if (!ARTrackingManager.isARSupported())
                {
                    DialogBoxOverlayV2.showInfo(Tex.t("Device is not supported"),
                        Tex.t("Your device doesn't support automatic position tracking.\nPlease contact {0} for more information.",
                            Constants.supportEmail),
                        Tex.t("Close"));
                    isNowChecked = false;
                    arToggle.isOn = false;
                }
                fpHud.deselectCurrentWaypointInUi();
                setArSpeedmodeEnabled(isNowChecked).LogTaskErrors();
                return true;
            });
            arToggle.gameObject.SetActive(ARTrackingManager.isARSupported() && project.hasWritePermission());
        }

        /// <summary>
        /// Turns speed mode on or off and then brings the toggle in line with the requested state.
        /// Enabling needs camera permission and a camera-connection check before the AR session
        /// starts; without permission only an error dialog is shown. The toggle is only written
        /// when its value differs from the request.
        /// </summary>
        internal async Task setArSpeedmodeEnabled(bool isArSpeedmodeEnabled)
        {
            var floorplanContainer = fpHud.getFloorplanImage().transform.parent.gameObject;

            if (isArSpeedmodeEnabled)
            {
                if (!await TakePhoto.hasCameraPermissionAsync())
                {
                    DialogBoxOverlayV2.showError(Tex.t("Camera Access Error"), Tex.t("SpeedMode needs to use your phones camera to track the movement. Please allow the app to use the camera in the device settings."), Tex.t("Close"), () => { });
                }
                else
                {
                    await AlgoFloorplanManagerHud.checkIfCameraConnectedAndShowConnectionScreen(isContinuousCapturingActive());
                    EnableSpeedMode(floorplanContainer);
                }
            }
            else
            {
                await DisableSpeedModeIfActive(floorplanContainer);
            }

            if (arToggle != null && arToggle.isOn != isArSpeedmodeEnabled)
            {
                arToggle.isOn = isArSpeedmodeEnabled;
            }
        }

        /// <summary>
        /// Tints the AR icon, replaces any previously registered SpeedModeGuideUI with a fresh one,
        /// and starts an AR session on a new wrapper object for the current floorplan slide. The
        /// calibration instructions start one frame after the session reports success on that
        /// wrapper; an init failure only shows a toast.
        /// </summary>
        private void EnableSpeedMode(GameObject floorplanContainer)
        {
            fpHud.map.getTargetComp<Image>("ARMode-icon").color = ColorUtil.HexToColor("F4E83E");
            IoC.unregisterAllProviders<SpeedModeGuideUI>();
            var speedModeGuideUI = new SpeedModeGuideUI(targetGameObject, continuousCaptureEnabled, fpHud.isCurrentFloorplanScaled());
            IoC.registerDefaultSingletonProvider(speedModeGuideUI);

            var goOfFloorplan = new GameObject("Floorplan Wrapper in 3D");

            ARTrackingManager.shared().initializeARSession(goOfFloorplan, fpHud.currentFloorplanSlide,
                () =>
                {
                    goOfFloorplan.execOnNextFrame(() =>
                        {
                            startArSpeedmodeSetupInstructionsFromBeginning(speedModeGuideUI);
                        });
                }, () =>
                {
                    Toast.show(Tex.t("Init tracking error"));
                });
        }

        /// <summary>
        /// Speed mode counts as active only when a manager can be resolved and is active and
        /// enabled; with no manager the answer is false.
        /// </summary>
        internal bool isArSpeedmodeCurrentlyActive()
        {
            var speedModeManager = GetSpeedModeMngrOrNull();
            if (speedModeManager == null) return false;
            return speedModeManager.isActiveAndEnabled;
        }

        internal bool isContinuousCapturingActive()
        {
            var speedModeManager = GetSpeedModeMngrOrNull();
            if (speedModeManager == null) return false;
            return speedModeManager.isContinuousCapture;
        }

        /// <summary>
        /// Resolves the manager through IoC; callers still check the result for null and treat that
        /// as speed mode not running.
        /// </summary>
        private JwaSpeedModeManager GetSpeedModeMngrOrNull()
        {
            return IoC.inject<JwaSpeedModeManager>(this, optional: false);
        }

        /// <summary>
        /// For paths that cannot continue without a manager: a null result becomes an exception
        /// instead of a NullReferenceException later.
        /// </summary>
        private JwaSpeedModeManager GetSpeedModeMngrRequired()
        {
            var speedModeManager = GetSpeedModeMngrOrNull();
            if (speedModeManager == null) throw new Exception("Speedmode manager was required but returned null!");
            return speedModeManager;
        }

        /// <summary>
        /// Tear-down order matters: continuous capture is stopped first so it no longer uses the
        /// session, waypoint enter/exit monitoring is detached, then the AR session is deleted and
        /// the markers, guide and bottom bar are removed. The toggle and icon are reset even when
        /// speed mode was not active.
        /// </summary>
        private async Task DisableSpeedModeIfActive(GameObject floorplanContainer)
        {
            isWaitingForUserInput = false;
            if (isArSpeedmodeCurrentlyActive())
            {
                floorplanContainer.GetComponent<ArImagesAlphaAutoMode>().aEx_setEnabled(false);
                if (continuousCaptureEnabled)
                {
                    await toggleContinuousCaptureTracking(false);
                }
                ARTrackingManager.shared().stopMonitorEventWaypointEnterExit();
                ARTrackingManager.shared().deleteARSession();
                hideEstimationUserPos();
                removeSpeedModeUserGo();
                SpeedModeGuideUI.instance(null)?.hide();

                if (targetGameObject.aEx_GetChild("Prefab_SpeedModeBottomBar") != null)
                {
                    targetGameObject.aEx_GetChild("Prefab_SpeedModeBottomBar").aEx_destroy();
                }
            }

            arToggle.isOn = false;
            fpHud.map.getTargetComp<Image>("ARMode-icon").color = Color.white;
        }

        /// <summary>
        /// Returns true when a calibration step consumed the tap so the caller skips its normal
        /// floorplan click handling; with no step waiting the tap is left to the caller.
        /// </summary>
        internal bool speedModeOnFloorplanClicked(Vector2 posOnFloorPlan)
        {
            if (isWaitingForUserInput)
            {
                onUserInput?.Invoke(posOnFloorPlan);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Entry point of calibration: the intro step either cancels, turning the toggle off and
        /// deleting the AR session, or continues to step 1.
        /// </summary>
        private void startArSpeedmodeSetupInstructionsFromBeginning(SpeedModeGuideUI ui)
        {
            isWaitingForUserInput = false;
            ui.showInitialStep(onCancel: () =>
                {
                    arToggle.isOn = false;
                    ui.hide();
                    ARTrackingManager.shared().deleteARSession();
                }, onSuccess: () =>
                {
                    showEstimationStep1PlaceUserPosOnSheet(ui);
                });
        }

        /// <summary>
        /// Step 1: the user taps their current position on the sheet. Any running estimation and
        /// old markers are cleared first so a restart from a later step begins clean. The guide UI
        /// receives onDone by ref and can assign it; because the tap lambda captures the variable
        /// itself, a tap calls whatever the UI stored there.
        /// </summary>
        internal void showEstimationStep1PlaceUserPosOnSheet(SpeedModeGuideUI ui)
        {
            ARTrackingManager.shared().cancelEstimation();
            hideEstimationUserPos();

            isWaitingForUserInput = true;

            Action onDone = () => { };
            var startPos = Vector2.zero;
            onUserInput = (pos) =>
            {
                startPos = pos;
                show1TapUserUI(startPos);
                onDone?.Invoke();
            };

            ui.showEstimationFirstStep(onCancel: () =>
            {
                showEstimationFirstStepCanceled(ui).LogTaskErrors();
            }, onSuccess: () =>
            {
                // The tap marker is draggable, so the final position is read back from the marker
                // in 0..1 sheet space instead of using the original tap position.
                if (speedMode1UserTapGO != null)
                {
                    var posInSheet = fpHud.getGoPosInSheet0to1Space(speedMode1UserTapGO);
                    startPos = new Vector2(posInSheet.x, posInSheet.y);
                }

                // Continuous capture skips the hold-device-forward check and goes straight to the
                // walking step.
                if (!continuousCaptureEnabled)
                {
                    showEstimationStep2HoldDeviceForward(ui, startPos);
                }
                else
                {
                    showEstimationStep3NowWalk(ui, startPos);
                }

            }, onActionDone: ref onDone);
        }

        private async Task showEstimationFirstStepCanceled(SpeedModeGuideUI ui)
        {
            isWaitingForUserInput = false;
            ui.hide();
            hideEstimationUserPos();
            await setArSpeedmodeEnabled(false);
        }

        /// <summary>
        /// Step 2: waits until the device pitch is in (0°, 45°] before the guide's continue action
        /// is released. Pitch comes from Unity euler angles in 0..360, so 30° passes while 0° and a
        /// backwards tilt such as 350° do not. The check runs through MainThread, and the returned
        /// coroutine is stopped once the pitch passes; the lambda reads cr through its closure, so
        /// it sees the value assigned after scheduling.
        /// </summary>
        internal void showEstimationStep2HoldDeviceForward(SpeedModeGuideUI ui, Vector2 startPos)
        {
            Action onDone = () => { };
            Coroutine cr = null;
            Action action = () =>
            {
                var rot = ARTrackingManager.shared().trackerManager.getCurrentUserWorldRot().eulerAngles;
                if (rot.x > 0 && rot.x <= 45)
                {
                    onDone?.Invoke();
                    if (cr != null)
                    {
                        MainThread.getInstance().StopCoroutine(cr);
                    }
                }
            };

            try
            {
                cr = MainThread.getInstance().execOnNextFrame(action, -1, 24f);
                ui.showEstimationHoldDeviceStep(() =>
                {
                    isWaitingForUserInput = false;
                    showEstimationStep1PlaceUserPosOnSheet(ui);
                }, () =>
                {
                    showEstimationStep3NowWalk(ui, startPos);
                }, ref onDone);
            }
            catch (Exception e)
            {
                Log.e($"Failed doing estimation for speedmode, exception={e}");
                isWaitingForUserInput = false;
                ui.hide();
                hideEstimationUserPos();
                setArSpeedmodeEnabled(false).LogTaskErrors();
            }
        }

        /// <summary>
        /// Step 3: the user walks while the AR manager estimates the path from startPos. Distance
        /// updates drive the progress UI until minTutorialStep2DistanceInMeters is exceeded. With a
        /// 3 m minimum, 1.2 shows 1.2 of 3, 3.4 pins the bar at 3 of 3 and opens step 4, and
        /// isDoneTriggered makes later updates do nothing so step 4 opens only once.
        /// </summary>
        internal void showEstimationStep3NowWalk(SpeedModeGuideUI ui, Vector2 startPos)
        {
            isWaitingForUserInput = true;
            bool isDoneTriggered = false;
            ARTrackingManager.shared().startEstimation(startPos, -1,
                onSuccess: () =>
                {

                }, status =>
                {
                    Toast.show(status.ToString(), 16, 3f);
                }, error =>
                {
                    Toast.show(error.message, 16, 3f);
                }, distanceInMeters =>
                {
                    if (distanceInMeters > ARTrackingManager.minTutorialStep2DistanceInMeters &&
                        !isDoneTriggered)
                    {
                        ui.setDistanceUI(ARTrackingManager.minTutorialStep2DistanceInMeters, ARTrackingManager.minTutorialStep2DistanceInMeters);
                        isDoneTriggered = true;
                        showEstimationStep4PlaceUserAgain(ui);
                    }
                    else if (!isDoneTriggered)
                    {
                        ui.setDistanceUI(distanceInMeters, ARTrackingManager.minTutorialStep2DistanceInMeters);
                    }
                });

            onUserInput = (pos) => { }; // nothing should happen when the user clicks on the floorplan

            // Cancelling here resets AR tracking before calibration restarts at step 1, so the
            // partly walked path is not reused.
            ui.showEstimationSecondStep(() =>
            {
                ARTrackingManager.shared().resetAR();
                showEstimationStep1PlaceUserPosOnSheet(ui);
            });
        }

        /// <summary>
        /// Step 4: the user taps where they stand after the walk, and the dotted line from the
        /// first marker shows the walked segment. Cancel restarts at step 1. Success closes the
        /// estimation with the end position, refreshes the project's slide status, turns on AR
        /// image alpha handling aimed at the AR camera, and moves on to tracking.
        /// </summary>
        internal void showEstimationStep4PlaceUserAgain(SpeedModeGuideUI ui)
        {
            isWaitingForUserInput = true;
            Action onDone = () => { };
            var endPos = Vector2.zero;
            onUserInput = (pos) =>
            {
                endPos = pos;
                show2TapUserUI(endPos);
                onDone?.Invoke();
            };

            ui.showEstimationLastStep(onCancel: 
                () =>
                {
                    showEstimationStep1PlaceUserPosOnSheet(ui);
                }, 
                onSuccess: () =>
                {
                    // As in step 1, the dragged marker position wins over the raw tap.
                    if (speedMode2UserTapGO != null)
                    {
                        var posInSheet = fpHud.getGoPosInSheet0to1Space(speedMode2UserTapGO);
                        endPos = new Vector2(posInSheet.x, posInSheet.y);
                    }

                    // finishEstimation can throw when the two positions cannot be aligned; the
                    // rest of the setup is skipped and the user is offered to configure the sheet
                    // again.
                    try
                    {
                        ARTrackingManager.shared().finishEstimation(endPos);
                    }
                    catch (Exception e)
                    {
                        disableSpeedmodeAndShowInfoForFailedConfiguration(ui, e).LogTaskErrors();
                        return;
                    }
                    
                    TourManager.getSlideContainerAsync(project, (sc) =>
                    {
                        sc.updateStatus(project);
                    });

                    var floorplanContainer = fpHud.getFloorplanImage().transform.parent.gameObject;
                    floorplanContainer.aEx_GetOrAddComponent<ArImagesAlphaAutoMode>().enabled = true;
                    floorplanContainer.aEx_GetOrAddComponent<ArImagesAlphaAutoMode>().targetCameraTransform = ARTrackingManager.shared().trackerManager.arCamera.transform;

                    hideEstimationUserPos();
                    
                    showEstimationDoneAndStartSpeedModeTracking(ui).LogTaskErrors() ;

                    AnalyticsHelper.TrackEventV2("speedmode", "setup done", null, sendInstantly: false);
                }
                , ref onDone);
        }

        /// <summary>
        /// Switches speed mode off and shows a dialog. The returned task only completes after the
        /// user taps Setup Sheet and re-enabling finishes, and it then either restarts calibration
        /// at step 1 or faults. The continuation uses the current synchronization context so the UI
        /// calls run on the caller's thread.
        /// </summary>
        private async Task disableSpeedmodeAndShowInfoForFailedConfiguration(SpeedModeGuideUI ui, Exception e)
        {
            Log.e("Failed doing estimation of full alignment, err=" + e);
            await setArSpeedmodeEnabled(false);
            var s = new TaskCompletionSource<bool>();
            DialogBoxOverlayV2.showInfo(Tex.t("Configuration Failed"),
                Tex.t("Failed setting up the sheet. \nPlease configure the sheet again."),
                Tex.t("Setup Sheet"), () =>
                {
                    setArSpeedmodeEnabled(true).ContinueWith((task) =>
                    {
                        if (task.IsFaulted || task.IsCanceled)
                        {
                            s.SetException(task.Exception);
                        }
                        else
                        {
                            showEstimationStep1PlaceUserPosOnSheet(ui);
                            s.SetResult(true);
                        }
                    }, TaskScheduler.FromCurrentSynchronizationContext());
                });
            await s.Task;
        }

        /// <summary>
        /// Order matters: the done screen and tutorials finish first, startTracking then creates
        /// the user marker and starts position updates, and only afterwards are waypoint enter/exit
        /// events wired up.
        /// </summary>
        private async Task showEstimationDoneAndStartSpeedModeTracking(SpeedModeGuideUI ui)
        {
            await showEstimationDoneUiScreenAndTriggerTutorial(ui);
            startTracking();
            await enableArSpeedModeUserPositionMonitoring();
        }

        /// <summary>
        /// Shows the done screen, builds the tracking buttons and shows tutorials while the success
        /// counters are below their thresholds. The tips tutorial runs only if the user confirmed
        /// the done screen; the continuous-capture button tutorial runs whenever continuous capture
        /// is enabled.
        /// </summary>
        internal async Task showEstimationDoneUiScreenAndTriggerTutorial(SpeedModeGuideUI ui)
        {
            isWaitingForUserInput = false;

            var userClickedOK = await ui.showEstimationDone();

            // Below the continuous-capture success threshold, switching it on first shows an info
            // dialog whose two choices switch it off or on. Switching off, or switching on after
            // the threshold is reached, applies directly.
            Action<bool> onToggleContiniousCapture = (enabled) =>
            {
                if (SpeedModeGuideUI.countOfSuccessfullCapturesCC < SpeedModeGuideUI.COUNT_OF_SUCCESSFULL_CAPTURE_CC_UNTIL_SHOW_TUTORIAL && enabled)
                {
                    var speedModeGuideUI = SpeedModeGuideUI.instance(null);
                    speedModeGuideUI.infoContinuousCapture(() =>
                    {
                        toggleContinuousCaptureTracking(false).LogTaskErrors();
                        speedModeGuideUI.hide();
                    }, ()=> 
                    {
                        toggleContinuousCaptureTracking(true).LogTaskErrors();
                        speedModeGuideUI.hide();
                    });
                }
                else
                {
                    toggleContinuousCaptureTracking(enabled).LogTaskErrors();
                }
            };

            await AlgoFloorplanManagerHud.checkIfCameraConnectedAndShowConnectionScreen(false);

            var IsInstaOneCameraConnected = Cam360Manager.IsInstaOneCameraConnected();

            speedModeTrackingButton = new SpeedModeTrackingButtons(targetGameObject, continuousCaptureEnabled, onToggleContiniousCapture, IsInstaOneCameraConnected);
            if (SpeedModeGuideUI.countOfSuccessfullCapturesSpeedmode < SpeedModeGuideUI.COUNT_OF_SUCCESSFULL_CAPTURE_SPEEDMODE_UNTIL_SHOW_TUTORIAL)
            {
                if (userClickedOK)
                {
                    await startTutorialWithSpeedmodeTips(ui);
                    if (continuousCaptureEnabled)
                    {
                        await speedModeTrackingButton.showTutorial();   
                    }
                }
                else if (continuousCaptureEnabled)
                {
                    await speedModeTrackingButton.showTutorial();
                }
            }
        }

        /// <summary>
        /// Shows the tips tooltip on top of its siblings and completes when the user either opens
        /// the tips via LearnMore and they finish, or taps the background, which hides the tooltip.
        /// </summary>
        private Task<bool> startTutorialWithSpeedmodeTips(SpeedModeGuideUI ui)
        {
            var s = new TaskCompletionSource<bool>();
            var nameOfSpeedmodeTip = "TooltipSpeedModeTips";

            fpHud.map.getGameObject("TooltipSpeedModeTips").aEx_SetActive(true);
            fpHud.map.getGameObject("TooltipSpeedModeTips").transform.SetAsLastSibling();

            fpHud.map.setupButton("LearnMore", (go) =>
            {
                AnalyticsHelper.TrackEventV2("speedmode", "click learn-more", null, sendInstantly: false);
                fpHud.map.getGameObject(nameOfSpeedmodeTip).aEx_SetActive(false);
                ui.startTips().ContinueWith((task) =>
                {
                    if (task.IsCanceled || task.IsCompleted)
                    {
                        s.SetResult(true);
                    }
                });
            });
            fpHud.map.getGameObject("SpeedModeTipsTutorialBackground").aEx_GetOrAddComponent<OnClickCommand>().onClick = (a) =>
            {
                fpHud.map.getGameObject(nameOfSpeedmodeTip).aEx_SetActive(false);
                s.SetResult(true);
            };
            return s.Task;
        }

        /// <summary>
        /// Creates the countdown coordinator for a waypoint and stores it by slide id; if the
        /// waypoint has no GameObject in the HUD list, no coordinator is made and progress updates
        /// for it do nothing.
        /// </summary>
        private void prepareWaypointCountdownUI(Slide enteredSlide, Timer captureCountdownTimer)
        {
            var go = fpHud.getWaypointGOFromList(enteredSlide);
            if (go == null) return; // can happen if the user was outside the sheet at the time of starting countdown
            var coordinator = new ARCaptureWaypointCoordinator(fpHud.targetUiGo, go, fpHud.map.getGameObject("VerticalMenu"));
            coordinator.start(captureCountdownTimer);
            arCoordinators.Add(enteredSlide.sId, coordinator);
        }

        private void updateWaypointUI(Slide enteredSlide, float secondsPassed, int totalSeconds)
        {
            arCoordinators.getValue(enteredSlide.sId, null)?.setProgress(secondsPassed, totalSeconds);
        }

        /// <summary>
        /// Captures a photo for the waypoint once a camera connection is confirmed. Coordinator and
        /// timer are removed before awaiting the image task, so the countdown UI is gone while the
        /// image is still stored. The counter tooltip shows only until the static flag is set on
        /// the first capture. If the connection is cancelled, the waypoint is removed, its state is
        /// cleaned up and CameraConnectionCanceledException is thrown to the caller.
        /// </summary>
        private async Task captureWaypoint(Slide enteredSlide)
        {
            if (await AlgoFloorplanManagerHud.checkIfCameraConnectedAndShowConnectionScreen(isContinuousCapturingActive()))
            {
                if (isContinuousCapturingActive())
                {
                    fpHud.changeIconToHotspotDoneSpriteForWaypoint(enteredSlide);
                }
                fpHud.setNewSelectedWaypoint(enteredSlide, true);
                var t = fpHud.addImageToCurrentlySelectedWaypoint();
                arCoordinators.getValue(enteredSlide.sId, null)?.photoCaptured();
                arCoordinators.getValue(enteredSlide.sId, null)?.hide();
                arCoordinators.Remove(enteredSlide.sId);
                captureCountdownTimers.getValue(enteredSlide.sId, null)?.destroy();
                captureCountdownTimers.Remove(enteredSlide.sId);

                fpHud.map.getGameObject("TooltipCounterTips").aEx_SetActive(!JwaSpeedModeManager.speedModeTimerTooltipsShown);
                JwaSpeedModeManager.speedModeTimerTooltipsShown = true;
                await t;
                fpHud.deselectCurrentWaypointInUi();
            }
            else
            {
                EventBus.Broadcast("REMOVE_AR_WAYPOINT", enteredSlide);
                arCoordinators.getValue(enteredSlide.sId, null)?.hide();
                arCoordinators.Remove(enteredSlide.sId);
                captureCountdownTimers.getValue(enteredSlide.sId, null)?.destroy();
                captureCountdownTimers.Remove(enteredSlide.sId);
                throw new OscApiHelper.CameraConnectionCanceledException();
            }
        }

        /// <summary>
        /// Handles arrival at a waypoint in single-shot mode: after the camera check, a positive
        /// countdown setting runs the countdown UI and a zero or negative setting only vibrates,
        /// then the capture runs. The flag check sits after the camera check, so a second entry
        /// during a running capture returns without touching it.
        /// </summary>
        private async Task enterWaypoint(Slide enteredSlide)
        {
            if (GetSpeedModeMngrRequired().isContinuousCapture)
            {
                return; // no singleshot capture guide in CC
            }
            AnalyticsHelper.TrackEventV2("sheet", "capture location", AnalyticsEventsHelper.getEventProperties_CaptureLocation(false, "360Sphere", false), sendInstantly: false);

            if (await AlgoFloorplanManagerHud.checkIfCameraConnectedAndShowConnectionScreen(false))
            {
                if (isCapturingInProgress)
                {
                    return;
                }
                isCapturingInProgress = true;
                if (JwaSpeedModeManager.speedModeAutoCaptureCountdown > 0)
                {
                    await ShowAndUpdateSpeedmodeCountdownUi(enteredSlide);
                }
                else
                {
                    CommandDeviceVibrate.vibrateTwice();
                }

                await captureWaypointAndSetFlag(enteredSlide);
            }

        }

        /// <summary>
        /// The returned task completes when the countdown timer finishes; ticks update the
        /// waypoint's progress display. The timer must be registered before the coordinator is
        /// created because the coordinator is started with it.
        /// </summary>
        private Task ShowAndUpdateSpeedmodeCountdownUi(Slide enteredSlide)
        {
            var tcs = new TaskCompletionSource<bool>();
            var startCaptureTimer = startCountdownTimer(enteredSlide,
                (secondsLeft, totalSeconds) =>
                {
                    updateWaypointUI(enteredSlide, secondsLeft, totalSeconds);
                },
                () =>
                {
                    tcs.SetResult(true);
                });
            prepareWaypointCountdownUI(enteredSlide, startCaptureTimer);
            return tcs.Task;
        }

        /// <summary>
        /// The flag is cleared on both success and failure, and failures are rethrown. The capture
        /// counter goes up while it is at or below the threshold, so with a threshold of 3 it stops
        /// at 4, which keeps the below-threshold tutorial checks false from then on.
        /// </summary>
        private async Task captureWaypointAndSetFlag(Slide enteredSlide)
        {
            try
            {
                await captureWaypoint(enteredSlide);

                if (SpeedModeGuideUI.countOfSuccessfullCapturesSpeedmode <= SpeedModeGuideUI.COUNT_OF_SUCCESSFULL_CAPTURE_SPEEDMODE_UNTIL_SHOW_TUTORIAL)
                {
                    SpeedModeGuideUI.countOfSuccessfullCapturesSpeedmode++;
                }

                isCapturingInProgress = false;
            }
            catch (Exception)
            {
                isCapturingInProgress = false;
                throw;
            }
        }

        /// <summary>
        /// Leaving a waypoint in single-shot mode destroys its coordinator and timer. The
        /// in-progress flag is cleared only if that waypoint still had a countdown, i.e. the user
        /// walked away before capture.
        /// </summary>
        private void exitWaypoint(Slide exitSlide)
        {
            if (GetSpeedModeMngrRequired().isContinuousCapture)
            {
                return; // no singleshot capture guide in CC
            }

            arCoordinators.getValue(exitSlide.sId, null)?.destroy();
            arCoordinators.Remove(exitSlide.sId);
            if (captureCountdownTimers.ContainsKey(exitSlide.sId))
            {
                isCapturingInProgress = false;
            }
            stopCountdountTime(exitSlide);
            EventBus.Broadcast("REMOVE_AR_WAYPOINT", exitSlide);
        }

        /// <summary>
        /// Subscribes the enter and exit handlers to AR waypoint events; the camera check comes
        /// first so a missing camera is dealt with before any capture can be triggered.
        /// </summary>
        private async Task enableArSpeedModeUserPositionMonitoring()
        {
            await AlgoFloorplanManagerHud.checkIfCameraConnectedAndShowConnectionScreen(isContinuousCapturingActive());
            ARTrackingManager.shared().monitorEventWaypointEnterExit(enterWaypoint, exitWaypoint);
            var speedModeMngr = GetSpeedModeMngrOrNull();
            if (speedModeMngr != null)
            {
                var slide = speedModeMngr.currentSlideTheUserIsCloseTo;
                if (slide != null)
                {
                    await enterWaypoint(slide); // user tracking is already activated. So the current slide the user is close to is loaded immeadiatly
                }
            }
        }

        /// <summary>
        /// Creates and registers the countdown timer for one waypoint. Each tick forwards progress
        /// and vibrates once whenever the reported seconds value lands on a whole number (2.0
        /// vibrates, 2.5 does not, within 0.00001); the end vibrates twice and then completes.
        /// </summary>
        private Timer startCountdownTimer(Slide enteredSlide, Action<float, int> progressAction, Action completion)
        {
            var timer = Timer.createTimer(JwaSpeedModeManager.speedModeAutoCaptureCountdown, (currentSeconds, totalSeconds) =>
            {
                progressAction?.Invoke(currentSeconds, totalSeconds);
                if (Math.Abs(currentSeconds % 1) < 0.00001f)
                {
                    CommandDeviceVibrate.vibrateOnce();
                }
            }, () =>
            {
                CommandDeviceVibrate.vibrateTwice();
                completion?.Invoke();
            });
            captureCountdownTimers.Add(enteredSlide.sId, timer);
            return timer;
        }

        /// <summary>
        /// Safe to call for a waypoint without a timer: the lookup yields null and Remove on a
        /// missing key does nothing.
        /// </summary>
        private void stopCountdountTime(Slide exitSlide)
        {
            captureCountdownTimers.getValue(exitSlide.sId, null)?.destroy();
            captureCountdownTimers.Remove(exitSlide.sId);
        }

        /// <summary>
        /// Accepts a manual position correction only when the manager is set to adjust the user
        /// position on capture and continuous capture is off; returns whether the correction was
        /// applied.
        /// </summary>
        internal bool correctSpeedModeUserPosOnSheet(Vector2 correctedNewUserPos)
        {
            var speedModeMngr = GetSpeedModeMngrOrNull();
            if (speedModeMngr != null && speedModeMngr.speedModeAdjustUserPosWhenCaptured && !speedModeMngr.isContinuousCapture)
            {
                ARTrackingManager.shared().adjustUserPositionWhileTracking(correctedNewUserPos);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Keeps the floorplan centered on the user marker while the tracking button is on and the
        /// user is not dragging the marker.
        /// </summary>
        private void updateMapPosition()
        {
            if (!isAdjustinUserPosition && (speedModeTrackingButton?.isOn ?? false))
            {
                AlgoFloorplanHelper.focusFloorplanOnTarget(fpHud.getFloorplanImage().gameObject.GetComponent<RectTransform>(), speedModeUserGO.transform);
            }
        }

        /// <summary>
        /// Removes the user marker and the tracking buttons; the buttons field is cleared so later
        /// null-conditional calls become no-ops.
        /// </summary>
        internal void removeSpeedModeUserGo()
        {
            if (speedModeUserGO != null)
            {
                speedModeUserGO.aEx_destroy();
            }

            speedModeTrackingButton?.destroy();
            speedModeTrackingButton = null;
        }

        /// <summary>
        /// Capture callback used by continuous capture: places a new capture icon at the 0..1 sheet
        /// position and captures a 360 slide there, or throws when the camera connection is
        /// cancelled.
        /// </summary>
        private async Task CaptureNew360ImgAt(Vector2 p0To1)
        {
            if (await AlgoFloorplanManagerHud.checkIfCameraConnectedAndShowConnectionScreen(isContinuousCapturingActive()))
            {
                var iconGo = fpHud.NewCapturePosIconInSheetUi(p0To1);
                await fpHud.CaptureNew360SlideOnSheet(iconGo);
            }
            else 
            {
                throw new OscApiHelper.CameraConnectionCanceledException();
            }
        }

        /// <summary>
        /// Creates the draggable user marker on the sheet once; a second call while a marker exists
        /// only logs. Dragging it a distance of 10 px or more sends the new position to the tracker
        /// as a correction; shorter presses count as taps, which toast and forward a click at the
        /// marker position to the HUD. The marker is added under the floorplan image and shown at
        /// half its scale.
        /// </summary>
        internal void initUiAfterUserPosTrackingStarted()
        {
            if (speedModeUserGO != null)
            {
                Log.e("speedModeUserGO was not null");
                return;
            }

            var floorplanIm = fpHud.getFloorplanImage();
            speedModeUserGO = AlgoFloorplanHelper.newItemOnCurrentSheet("SpeedModeUserMarker", Resources.Load<Sprite>("UcJobWalk/Icons/SpeedMode/ic_speedmode_user"), 240);

            var userIconDragLogic = speedModeUserGO.aEx_GetOrAddComponent<DraggableV3>();
            userIconDragLogic.minLongPressDurationInS = 0;
            userIconDragLogic.adjustRotation = false;

            userIconDragLogic.onLongPressStart.AddListener(() =>
            {
                Toast.show(Tex.t("Drag arrow to fix your position"));
                CommandDeviceVibrate.vibrateOnce();
                isAdjustinUserPosition = true;
            });

            userIconDragLogic.onLongPressEnd.AddListener(() =>
            {
                isAdjustinUserPosition = false;
                if (userIconDragLogic.distanceBetweenDownAndUpInPixel < 10)
                    return;

                var posInSheet = fpHud.getGoPosInSheet0to1Space(speedModeUserGO);
                ARTrackingManager.shared().adjustUserPositionWhileTracking(new Vector2(posInSheet.x, posInSheet.y));
                AnalyticsHelper.TrackEventV2("speedmode", "move arrow", null, sendInstantly: false);
            });

            speedModeUserGO.aEx_GetOrAddComponent<OnClickCommand>().onClick = (a) =>
            {
                Toast.show(Tex.t("Drag arrow to fix your position"));
                fpHud.clickOnFloorplanPos(speedModeUserGO.transform.position).LogTaskErrors();
            };

            floorplanIm.gameObject.aEx_addChild(speedModeUserGO, true, true);
            speedModeUserGO.transform.localScale = speedModeUserGO.transform.localScale / 2f;
        }

        /// <summary>
        /// Sets the manager's continuous-capture flag and the waypoints' raycast targets, then
        /// starts or stops continuous capture. Enabling creates the progress view on the user
        /// marker and awaits the manager's capture loop; if that throws, the button is disabled and
        /// this method calls itself with false to reset. Disabling removes the progress view and
        /// resets the manager's counters.
        /// </summary>
        private async Task toggleContinuousCaptureTracking(bool enabled)
        {
            var speedModeManager = GetSpeedModeMngrRequired();

            speedModeManager.isContinuousCapture = enabled;
            fpHud.toggleRaycastTargetOfAllWaypoints(enabled);
            if (enabled)
            {
                smWaypointView = new ContinuousCaptureProgressUi(speedModeUserGO);
                try
                {
                    await speedModeManager.StartContinuousCapture(CaptureNew360ImgAt, captureWaypoint);
                }
                catch(Exception e)
                {
                    speedModeTrackingButton.enableContinuousCaptureButton(false);
                    await toggleContinuousCaptureTracking(false);
                    Log.e("Continious Capture was exited because of Exception", e);
                }
            }
            else
            {
                speedModeTrackingButton?.enableContinuousCaptureButton(false);
                smWaypointView?.destroyWaypointView();
                speedModeManager.resetContiniousCaptureValues();
            }
        }

        /// <summary>
        /// The user marker is created before tracking starts so position and rotation callbacks
        /// have an object to move.
        /// </summary>
        internal void startTracking()
        {
            initUiAfterUserPosTrackingStarted();
            ARTrackingManager.shared().startTracking(Vector2.zero,
                onStatusChanged: (status) =>
                {
                    // Losing tracking is not handled right away: after 10 seconds the status is
                    // read again, and only if it is still lost or error is tracking cancelled and
                    // speed mode switched off.
                    if (status == ARTrackingStatus.lost || status == ARTrackingStatus.error)
                    {
                        MainThread.getInstance().execAfterXSec(10, () =>
                        {
                            var statusOnTimeout = ARTrackingManager.getStatus(ARTrackingManager.shared().trackerState());
                            if (statusOnTimeout == ARTrackingStatus.lost
                                || statusOnTimeout == ARTrackingStatus.error)
                            {
                                fpHud.map.getTargetComp<SpeedModeGuideUI>("SpeedModeGuideUI");
                                ARTrackingManager.shared().cancelTracking();
                                Log.e("SpeedMode Lost Timeout!");
                                setArSpeedmodeEnabled(false).LogTaskErrors();
                            }
                        });
                    }
                },
                onPositionChanged: (userPos) =>
                {
                    // Position updates are ignored while the marker is dragged or a calibration
                    // step waits for a tap, so the tracker does not fight the user.
                    if (!isAdjustinUserPosition && !isWaitingForUserInput)
                    {
                        fpHud.setItemPositionOnCurrentSheet(speedModeUserGO, userPos);
                        updateMapPosition();
                    }
                },
                onRotationChanged: (userRot) =>
                {
                    if (speedModeUserGO != null)
                    {
                        // The yaw around world Y becomes a rotation about the UI Z axis with the
                        // sign flipped, so a yaw of 90° shows as -90° (clockwise on screen).
                        speedModeUserGO.transform.rotation = Quaternion.Euler(0, 0, -userRot.eulerAngles.y);
                    }
                },
                onError: (error) =>
                {
                    Toast.show(error.message, 16, 3f);
                });
        }

        /// <summary>
        /// Lazily creates the first calibration marker as a draggable, raycastable image under the
        /// floorplan and reuses it on later taps, which only move it.
        /// </summary>
        private void show1TapUserUI(Vector2 pos)
        {
            if (speedMode1UserTapGO == null)
            {
                var floorplanIm = fpHud.getFloorplanImage();
                speedMode1UserTapGO = AlgoFloorplanHelper.newItemOnCurrentSheet("SpeedMode1Tap", Resources.Load<Sprite>("UcJobWalk/Icons/SpeedMode/ic_speedmode_tap"), 240);
                var sprite = speedMode1UserTapGO.aEx_GetOrAddComponent<Image>();

                sprite.raycastTarget = true;
                floorplanIm.gameObject.aEx_addChild(speedMode1UserTapGO, true, false);
                sprite.rectTransform.sizeDelta = new Vector2(1.8f, 1.8f);

                var userIconDragLogic = speedMode1UserTapGO.aEx_GetOrAddComponent<DraggableV3>();
                userIconDragLogic.minLongPressDurationInS = 0;
                userIconDragLogic.adjustRotation = false;

                userIconDragLogic.onLongPressStart.AddListener(() =>
                {
                    CommandDeviceVibrate.vibrateOnce();
                });
            }

            fpHud.setItemPositionOnCurrentSheet(speedMode1UserTapGO, pos);
        }
        
        /// <summary>
        /// Same as the first marker, plus a dotted line drawn from the first marker, so
        /// show1TapUserUI must have run before this for the line to have a start.
        /// </summary>
        private void show2TapUserUI(Vector2 pos)
        {
            if (speedMode2UserTapGO == null)
            {
                var floorplanIm = fpHud.getFloorplanImage();
                speedMode2UserTapGO = AlgoFloorplanHelper.newItemOnCurrentSheet("SpeedMode2Tap", Resources.Load<Sprite>("UcJobWalk/Icons/SpeedMode/ic_speedmode_tap"), 240);
                var sprite = speedMode2UserTapGO.aEx_GetOrAddComponent<Image>();

                sprite.raycastTarget = true;
                floorplanIm.gameObject.aEx_addChild(speedMode2UserTapGO, true, false);
                sprite.rectTransform.sizeDelta = new Vector2(1.8f, 1.8f);

                var userIconDragLogic = speedMode2UserTapGO.aEx_GetOrAddComponent<DraggableV3>();
                userIconDragLogic.minLongPressDurationInS = 0;
                userIconDragLogic.adjustRotation = false;
                userIconDragLogic.onLongPressStart.AddListener(() =>
                {
                    CommandDeviceVibrate.vibrateOnce();
                });
                
                dottedLine = speedMode2UserTapGO.aEx_GetOrAddComponent<DottedLine>();
                dottedLine.startGO = speedMode1UserTapGO;
            }

            fpHud.setItemPositionOnCurrentSheet(speedMode2UserTapGO, pos);
        }

        /// <summary>
        /// Destroys both calibration markers if present; used when calibration restarts, is
        /// cancelled or completes.
        /// </summary>
        private void hideEstimationUserPos()
        {
            if (speedMode1UserTapGO != null)
            {
                speedMode1UserTapGO.aEx_destroy();
            }

            if (speedMode2UserTapGO != null)
            {
                speedMode2UserTapGO.aEx_destroy();
            }
        }
    }
}
