/*
 * Runs the guided robot walk screen, from the preparation prefab to the live progress screen and
 * on to a completed, lost or error screen, all added as children of the same target object. The
 * constructor configures a SpotWalkProgressManager, and every walk command (start, pause, resume,
 * capture progress, errors) goes through it. The UI changes only in the status handler registered
 * with its onUpdate, not in the button handlers. Countdown ticks and capture counts reach the
 * on-screen widgets through EventBus events tied to the target, and the running countdown
 * coroutine is kept in a field so that cancel and emergency stop can halt it.
 */
using System;
using System.Collections;
using JallaRex;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZentaFen;
using System.Collections.Generic;
using UcJobWalk;
using UcJobWalk.UI;
using System.Runtime.InteropServices;
using Google.Protobuf;
using Elraria.Api.Mission;
using Elraria.Api.GraphNav;
using Elraria.Api;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using CaldaDor.DataModel;
using GalroLia;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk.UI
{
    /// <summary>
    /// UI screen for one walk. It owns the progress manager and the callback run when the user
    /// leaves from the done, lost or error screen.
    /// </summary>
    public class DogWalkProgressUI : UiScreen
    {
        /// <summary>
        /// Event name broadcast once per remaining second by RunProgressCountdown and read by the
        /// countdown text listener.
        /// </summary>
        private string EVENT_COUNTDOWN_RESUME = "event count down resume";
        /// <summary>
        /// Event name carrying the captured and total counts from the manager's progress callback
        /// to updateSlider.
        /// </summary>
        private string EVENT_CAPTURED = "event captured";
        private string DOGWALK_PREFAB_PREPARATION = "DogWalkAutomatedSpotWalkRessources/DogWalk_SpotWalkPreparation";
        private string DOGWALK_PREFAB_PROGRESS_SCREEN = "DogWalkAutomatedSpotWalkRessources/DogWalk_SpotWalkProgressScreen";
        private string SPOTWALK_AUTOWALK_LOST_PREFAB = "DogWalkAutomatedSpotWalkRessources/SpotWalkAutoWalkLost";
        private string SPOTWALK_AUTOWALK_ERROR_PREFAB = "DogWalkAutomatedSpotWalkRessources/DogWalk_SpotWalkErrorScreen";

        private Boolean paused = false;
        private SimpleUiScreen ui;

        /// <summary>
        /// Running countdown coroutine, started on the main-thread helper so it can also be stopped
        /// there. Cancel and emergency stop halt it, so its final action (starting or resuming the
        /// walk) never runs.
        /// </summary>
        private Coroutine countdownCR;

        SpotWalkProgressManager spotWalkManager;

        string totalTimeForSpotWalk = "TODO: HH:mm:ss";

        bool useSpotCamera = false;
        System.Action onDone;
        GameObject target;

        /// <summary>
        /// Configures the manager straight away with the project, floorplan and map data. The UI
        /// itself is not built until createUi.
        /// </summary>
        public DogWalkProgressUI(Project project, SlideContainer slideContainer, Slide floorplan, string robotMapID, List<long> floorplanIDs, System.Action onDone, bool useSpotCamera)
        {
            spotWalkManager = new SpotWalkProgressManager();
            this.useSpotCamera = useSpotCamera;
            spotWalkManager.setup(project, slideContainer, floorplan, robotMapID, floorplanIDs, useSpotCamera);
            this.onDone = onDone;
        }

        // UiScreen

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            // Kept so later handlers can open, show and close screens through the same host.
            this.ui = ui;
            initUI(target);
        }

        /// <summary>
        /// Delegates the preparation step to the manager. initUI calls it right after the
        /// preparation prefab is added.
        /// </summary>
        public void initSpotPrepareStepAction()
        {
            spotWalkManager.initSpotPrepareStep();
        }

        /// <summary>
        /// Stops any pending countdown first, so a walk that has not started yet will not start
        /// after the cancel. Then it shows the completed state, which also records the play time
        /// and opens the rating UI.
        /// </summary>
        public void cancelSpotWalkAction(UiInjectionLinkMap mapSpotAutoWalk)
        {
            if (countdownCR != null)
            {
                MainThread.getInstance().StopCoroutine(countdownCR);
            }

            completedSpotWalkUI(mapSpotAutoWalk);
        }

        /// <summary>
        /// Only passes the status to the manager. The visible change happens in the status handler
        /// registered in showDogWalkProgressScreen.
        /// </summary>
        public void startSpotWalkAction()
        {
            spotWalkManager.setStatus(SpotWalkProgressStatus.start);
        }
        public void pauseSpotWalkAction()
        {
            spotWalkManager.setStatus(SpotWalkProgressStatus.pause);
        }

        public void resumeSpotWalkAction()
        {
            spotWalkManager.setStatus(SpotWalkProgressStatus.resume);
        }

        /// <summary>
        /// Builds the preparation step. The Continue button replaces it with the progress screen,
        /// and Cancel closes the whole screen.
        /// </summary>
        private void initUI(GameObject target)
        {
            this.target = target;
            GameObject dw_preparation_go = target.aEx_addChild(IO.loadPrefab(DOGWALK_PREFAB_PREPARATION));
            UiInjectionLinkMap map = dw_preparation_go.createUiInjectionLinkMap();


            initSpotPrepareStepAction();


            // Ties BLE listening to the target being active, so listening stops whenever the
            // screen object is disabled and starts again when it is enabled.
            LifecycleListener listener = target.aEx_GetOrAddComponent<LifecycleListener>();
            listener.taskOnEnable = () =>
            {
                spotWalkManager.startBLEListening();


            };

            listener.taskOnDisable = () =>
            {
                spotWalkManager.stopBleListening();
            };

            map.setupButton("CancelButton", (go) =>
            {
                ui.cancelAndCloseScreenV2(this);
            });
            // Continue locks itself while waiting. When the robot's own camera is not used, it
            // first connects to the Theta camera. On failure it shows a toast and keeps the
            // preparation step, so the user can retry.
            map.setupButton("ContinueButton",async (go) =>
            {
                Button continueButton = go.GetComponent<Button>();
                map.setupTextLocalized("ContinueText", "Connecting to camera...");

                continueButton.interactable = false;
                // Passed to the manager before connecting, so the choice is in place whichever
                // branch runs.
                spotWalkManager.setUseSpotCamera(useSpotCamera);

                if (!useSpotCamera)
                {
                    var connectionSuccess = await SpotWalkProgressManager.connectToThetaCamera();
                    continueButton.interactable = true;
                    map.setupTextLocalized("ContinueText", "Continue");
                    if(!connectionSuccess)
                    {
                        Toast.show(Tex.t("Camera is not connected!"));
                        return;
                    }
                }

               

                // The preparation view is destroyed before the progress screen is added, so only
                // one of them is shown.
                dw_preparation_go.aEx_destroy();
                showDogWalkProgressScreen(target);
            });
        }


        /// <summary>
        /// Builds the progress screen and connects every control to the manager. The onUpdate
        /// handler below maps each status to a view state: start and resume show a countdown and
        /// then act, pause acts at once, and completed shows the end view.
        /// </summary>
        private void showDogWalkProgressScreen(GameObject target)
        {
            GameObject progress_go = target.aEx_addChild(IO.loadPrefab(DOGWALK_PREFAB_PROGRESS_SCREEN));
            UiInjectionLinkMap mapSpotAutoWalk = progress_go.createUiInjectionLinkMap();

            // Both listeners are registered with the target, so they are tied to this screen
            // object.
            EventBus.AddEventListener<int>(target, EVENT_COUNTDOWN_RESUME, (int index) =>
            {
                mapSpotAutoWalk.setupText("CountDown-Text", index.ToString());
            });

            EventBus.AddEventListener<int, int>(target, EVENT_CAPTURED, (int currentIndex, int maxTasks) =>
            {
                updateSlider(mapSpotAutoWalk, currentIndex, maxTasks);
            });

            mapSpotAutoWalk.setupButton("SpotOptionsButton", (go) =>
            {
                ui.show(new SpotWalkSettingsUI());

            });

            mapSpotAutoWalk.setupButton("TapToStart", (a) =>
            {
                startSpotWalkAction();

            });
            mapSpotAutoWalk.setupTextLocalized("Text-line-2", "x SpotWalk");
            mapSpotAutoWalk.setupButton("DogWalk-Image", (a) =>
            {
                startSpotWalkAction();

            });

            GameObject countDownImg = mapSpotAutoWalk.getGameObject("CountDown-Image");

            mapSpotAutoWalk.setupButton("Pause-Image", (a) =>
            {
                pauseSpotWalkAction();
            });

            mapSpotAutoWalk.setupButton("Play-Image", (a) =>
            {
                resumeSpotWalkAction();
            });

            Text countdownText = mapSpotAutoWalk.getTargetComp<Text>("CountDown-Text");
            Text textLine1 = mapSpotAutoWalk.getTargetComp<Text>("Text-line-1");
            // Local flag captured by the handler below, so each progress screen has its own
            // two-step emergency stop.
            Boolean wasEstopClickedOnce = false;
            // First press halts the countdown and pauses the walk. A second press sends the
            // emergency stop and resets the flag, so a third press pauses again.
            mapSpotAutoWalk.setupButton("EstopButton", (a) =>
            {
                if (countdownCR != null)
                {
                    MainThread.getInstance().StopCoroutine(countdownCR);
                }
                if (wasEstopClickedOnce == false)
                {
                    wasEstopClickedOnce = true;
                    spotWalkManager.pauseSpotWalk();
                }
                else
                {
                    wasEstopClickedOnce = false;
                    spotWalkManager.eStop();
                }
            });
            GameObject sliderParent = mapSpotAutoWalk.getGameObject("SliderParent");
            GameObject captureProgressText = mapSpotAutoWalk.getGameObject("capture-progress-text-panel");
            Text captureProgressCountText = mapSpotAutoWalk.getTargetComp<Text>("progress-text-number");

            mapSpotAutoWalk.setupButton("CancelSpotWalkButton", (a) =>
            {
                cancelSpotWalkAction(mapSpotAutoWalk);
            });

            mapSpotAutoWalk.setupButton("DoneSpotWalkButton", (a) =>
            {
                ui.cancelAndCloseScreenV2(this);
                onDone?.InvokeIfNotNull();
            });

            GameObject totalTimeGO = mapSpotAutoWalk.getGameObject("TotalTime");
            Text totalTimeValue = mapSpotAutoWalk.getTargetComp<Text>("TotalTimeValue");

            spotWalkManager.onUpdate((status) =>
            {
                switch (status)
                {
                    case SpotWalkProgressStatus.start:
                        startSpotWalkUI(mapSpotAutoWalk);
                        // The start view appears at once. After the countdown, the progress view
                        // is shown and the walk starts, in that order.
                        countdownCR = MainThread.getInstance().StartCoroutine(RunProgressCountdown(() =>
                        {
                            progressSpotWalkUI(mapSpotAutoWalk);
                            spotWalkManager.startSpotWalk();
                        }));
                        break;
                    case SpotWalkProgressStatus.pause:
                        pauseSpotWalkUI(mapSpotAutoWalk);
                        spotWalkManager.pauseSpotWalk();
                        break;
                    case SpotWalkProgressStatus.resume:
                        resumeSpotWalkUI(mapSpotAutoWalk);
                        // Same countdown path as start, but it ends by resuming the walk instead
                        // of starting it.
                        countdownCR = MainThread.getInstance().StartCoroutine(RunProgressCountdown(() =>
                       {
                           progressSpotWalkUI(mapSpotAutoWalk);
                           spotWalkManager.resumeSpotWalk();
                       }));
                        break;
                    case SpotWalkProgressStatus.completed:

                        completedSpotWalkUI(mapSpotAutoWalk);
                        break;
                }
            }, (captured, total) =>
            {
                EventBus.Broadcast(EVENT_CAPTURED, captured, total);
            }, (error) =>
            {

                Toast.show(Tex.t("SpotWalk Error: {0}", error));
                Log.e($"SpotWalk Error: {error}");
                showError(target, error);
            });

            mapSpotAutoWalk.setupButton("ReportButton", (a) =>
            {
                ToggleFeedbackButtonsContainerVisibility(mapSpotAutoWalk);
            });

            // Each feedback button records a warning in the metrics, confirms with a toast and
            // hides the feedback buttons again.
            mapSpotAutoWalk.setupButton("SpotWalkInterventionNeeded", (a) =>
            {
                BotManager.shared().addWarningToMetricsAsync("User reported: Intervention needed");
                Toast.show(Tex.t("Feedback recorded"));
                ToggleFeedbackButtonsContainerVisibility(mapSpotAutoWalk);
            });

            mapSpotAutoWalk.setupButton("SpotWalkRobotGotStuck", (a) =>
            {
                BotManager.shared().addWarningToMetricsAsync("User reported: Robot got stuck");
                Toast.show(Tex.t("Feedback recorded"));
                ToggleFeedbackButtonsContainerVisibility(mapSpotAutoWalk);
            });

            mapSpotAutoWalk.setupButton("SpotWalkRobotGotLost", (a) =>
            {
                BotManager.shared().addWarningToMetricsAsync("User reported: Robot got lost");
                Toast.show(Tex.t("Feedback recorded"));
                ToggleFeedbackButtonsContainerVisibility(mapSpotAutoWalk);
            });

            mapSpotAutoWalk.setupButton("RobotHadCollision", (a) =>
            {
               BotManager.shared().addWarningToMetricsAsync("User reported: Robot had collision");
               Toast.show(Tex.t("Feedback recorded"));
                ToggleFeedbackButtonsContainerVisibility(mapSpotAutoWalk);
            });
        }

        /// <summary>
        /// Picks the lost screen when the robot's navigation state is Lost, and the generic error
        /// screen, showing the robot status text, otherwise. The error itself is not shown on
        /// either screen. Going back from either one closes this screen and runs onDone.
        /// </summary>
        private void showError(GameObject target, BotError error)
        {
            if (BotManager.shared().spotModel.navigationState.Status == NavigationFeedbackResponse.Types.Status.Lost)
            {
                GameObject lostScreen = target.aEx_addChild(IO.loadPrefab(SPOTWALK_AUTOWALK_LOST_PREFAB));
                UiInjectionLinkMap lostHashtable = lostScreen.createUiInjectionLinkMap();
                lostHashtable.setupButton("GoBackButton", (go) =>
                {
                    ui.cancelAndCloseScreenV2(this);
                    onDone?.InvokeIfNotNull();

                });

                // Returns so the generic error screen is not stacked over the lost screen.
                return;
            }



            GameObject errorScreen = target.aEx_addChild(IO.loadPrefab(SPOTWALK_AUTOWALK_ERROR_PREFAB));
            UiInjectionLinkMap map = errorScreen.createUiInjectionLinkMap();
            var status = BotManager.shared().spotModel.getStatusString();
            map.setupText("Status", status);
           

            map.setupButton("GoBackButton", (go) =>
            {
                ui.cancelAndCloseScreenV2(this);
                onDone?.InvokeIfNotNull();

            });
        }

        /// <summary>
        /// Flips the container by its current activeInHierarchy, so one button both opens and
        /// closes it.
        /// </summary>
        private static void ToggleFeedbackButtonsContainerVisibility(UiInjectionLinkMap mapSpotAutoWalk)
        {
            GameObject feedbackButtonsContainer = mapSpotAutoWalk.getGameObject("FeedbackButtonsContainer");
            feedbackButtonsContainer.aEx_SetActive(!feedbackButtonsContainer.aEx_isActiveInHierarchy());
        }

        /// <summary>
        /// Shows capture progress as text and a slider. For example, index 3 and maxTasks 10 show
        /// "3 / 10" with the slider at 3 of 10.
        /// </summary>
        private void updateSlider(UiInjectionLinkMap mapSpotAutoWalk, int index, int maxTasks)
        {
            mapSpotAutoWalk.setupText("progress-text-number", $"{index} / {maxTasks}");

            Slider slider = mapSpotAutoWalk.getGameObject("SliderParent").GetComponent<Slider>();

            // The maximum is set before the value, so a new index above the old maximum is not
            // limited by the old range.
            slider.maxValue = maxTasks;
            slider.minValue = 0;
            try
            {

                slider.value = index;
            }
            catch (Exception f)
            {
                Log.e(f);
            }

            // The fill image is hidden at zero captures, so an empty slider shows no fill.
            mapSpotAutoWalk.getGameObject("FillImage").aEx_SetActive(index > 0);
        }

        private void progressSpotWalkUI(UiInjectionLinkMap mapSpotAutoWalk)
        {
            paused = false;
            mapSpotAutoWalk.setupTextLocalized("Text-line-1", "SpotWalk");
            mapSpotAutoWalk.setupTextLocalized("Text-line-2", "In Progress...");
            mapSpotAutoWalk.getTargetComp<Text>("Text-line-2").gameObject.aEx_SetActive(true);
            mapSpotAutoWalk.getTargetComp<Button>("Pause-Image").gameObject.aEx_SetActive(true);
            mapSpotAutoWalk.getGameObject("CountDown-Image").aEx_SetActive(false);
            mapSpotAutoWalk.getGameObject("SliderParent").aEx_SetActive(true);
            mapSpotAutoWalk.getGameObject("capture-progress-text-panel").aEx_SetActive(true);
            mapSpotAutoWalk.getTargetComp<Button>("EstopButton").gameObject.aEx_SetActive(true);
            mapSpotAutoWalk.getTargetComp<Button>("TapToStart").gameObject.aEx_SetActive(false);
            mapSpotAutoWalk.getTargetComp<Button>("CancelSpotWalkButton").gameObject.aEx_SetActive(false);
            mapSpotAutoWalk.getTargetComp<Button>("SpotOptionsButton").gameObject.aEx_SetActive(false);

        }

        /// <summary>
        /// Used both for normal completion and for user cancel. It measures play time from the
        /// manager's startDate.
        /// </summary>
        private void completedSpotWalkUI(UiInjectionLinkMap mapSpotAutoWalk)
        {
            mapSpotAutoWalk.setupTextLocalized("Text-line-1", "SpotWalk");
            mapSpotAutoWalk.setupTextLocalized("Text-line-2", "Complete!");
            mapSpotAutoWalk.getGameObject("CountDown-Image").aEx_SetActive(false);
            mapSpotAutoWalk.getTargetComp<Button>("Pause-Image").gameObject.aEx_SetActive(false);
            mapSpotAutoWalk.getTargetComp<Button>("EstopButton").gameObject.aEx_SetActive(false);
            mapSpotAutoWalk.getTargetComp<Button>("CancelSpotWalkButton").gameObject.aEx_SetActive(false);
            mapSpotAutoWalk.getTargetComp<Button>("DoneSpotWalkButton").gameObject.aEx_SetActive(true);
            mapSpotAutoWalk.getGameObject("TotalTime").aEx_SetActive(true);

            TimeSpan totalTime = (System.DateTime.Now - this.spotWalkManager.startDate);

            // Whole seconds, truncated. For example, 3725.9 seconds is logged as
            // MissionPlayTimeInSeconds=3725.
            BotManager.shared().addInfoToMetricsAsync("MissionPlayTimeInSeconds=" + ((long)totalTime.TotalSeconds).ToString());

            // The hh format shows only the hours component, so 3725 seconds shows as 01:02:05, and
            // full days are not shown.
            mapSpotAutoWalk.setupText("TotalTimeValue", totalTime.ToString(@"hh\:mm\:ss"));

            // The rating prompt opens on the same target each time the end view is shown.
            new DogWalkRatingUI().showDogWalkRatingUI(ui, target);
        }

        /// <summary>
        /// Countdown view before the first start: it hides the start image, shows the countdown and
        /// keeps cancel and emergency stop available.
        /// </summary>
        public void startSpotWalkUI(UiInjectionLinkMap mapSpotAutoWalk)
        {
            mapSpotAutoWalk["DogWalk-Image"].gameObject.aEx_SetActive(false);
            mapSpotAutoWalk.getGameObject("CountDown-Image").aEx_SetActive(true);
            mapSpotAutoWalk.getTargetComp<Button>("TapToStart").gameObject.GetComponent<Text>().text = Tex.t("Please Stand Back");
            mapSpotAutoWalk.getTargetComp<Text>("Text-line-2").gameObject.aEx_SetActive(false);
            mapSpotAutoWalk.setupTextLocalized("Text-line-1", "SpotWalk will begin in:");
            mapSpotAutoWalk.getTargetComp<Button>("CancelSpotWalkButton").gameObject.aEx_SetActive(true);
            mapSpotAutoWalk.getTargetComp<Button>("EstopButton").gameObject.aEx_SetActive(true);
            mapSpotAutoWalk.getTargetComp<Button>("SpotOptionsButton").gameObject.aEx_SetActive(false);

        }

        public void pauseSpotWalkUI(UiInjectionLinkMap mapSpotAutoWalk)
        {
            paused = true;

            mapSpotAutoWalk.setupTextLocalized("Text-line-1", "SpotWalk");
            mapSpotAutoWalk.setupTextLocalized("Text-line-2", "Paused");
            mapSpotAutoWalk.getTargetComp<Button>("Pause-Image").gameObject.aEx_SetActive(false);
            mapSpotAutoWalk.getTargetComp<Button>("Play-Image").gameObject.aEx_SetActive(true);
            mapSpotAutoWalk.getTargetComp<Button>("EstopButton").gameObject.aEx_SetActive(true);
            mapSpotAutoWalk.getTargetComp<Button>("CancelSpotWalkButton").gameObject.aEx_SetActive(true);
            mapSpotAutoWalk.getTargetComp<Button>("SpotOptionsButton").gameObject.aEx_SetActive(true);
        }

        public void resumeSpotWalkUI(UiInjectionLinkMap mapSpotAutoWalk)
        {

            mapSpotAutoWalk.setupTextLocalized("Text-line-1", "SpotWalk will resume in:");
            mapSpotAutoWalk.getTargetComp<Text>("Text-line-2").gameObject.aEx_SetActive(false);
            mapSpotAutoWalk.getTargetComp<Button>("Play-Image").gameObject.aEx_SetActive(false);
            mapSpotAutoWalk.getGameObject("CountDown-Image").aEx_SetActive(true);
            mapSpotAutoWalk.getTargetComp<Button>("CancelSpotWalkButton").gameObject.aEx_SetActive(true);
            mapSpotAutoWalk.getGameObject("capture-progress-text-panel").aEx_SetActive(false);
            mapSpotAutoWalk.getGameObject("SliderParent").aEx_SetActive(false);
            // This text is set without Tex.t, unlike the same text in startSpotWalkUI.
            mapSpotAutoWalk.getTargetComp<Button>("TapToStart").gameObject.GetComponent<Text>().text = "Please Stand Back";
            mapSpotAutoWalk.getTargetComp<Button>("TapToStart").gameObject.aEx_SetActive(true);
            mapSpotAutoWalk.getTargetComp<Button>("SpotOptionsButton").gameObject.aEx_SetActive(false);
        }

        /// <summary>
        /// Broadcasts the remaining seconds once per second, then runs onDone. For example, a
        /// setting of 3 broadcasts 3, 2 and 1 and calls onDone about 3 seconds later. A setting of
        /// 0 or below calls onDone at once.
        /// </summary>
        IEnumerator RunProgressCountdown(System.Action onDone)
        {
            var i = SpotSettingsPrefs.autoWalkCountdownSeconds;
            while (i >= 1)
            {
                EventBus.Broadcast(EVENT_COUNTDOWN_RESUME, i);
                yield return new WaitForSeconds(1);
                i--;
            }
            onDone.InvokeIfNotNull();
        }

    }
}
