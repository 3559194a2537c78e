/*
 * Runs the recording walk screen through three panels: first-time info, walking with a running
 * timer, and stop confirmation. setupUiLinks hooks up the timer component on the prefab, picks the
 * starting panel from a stored flag, wires the buttons and builds the already-recording warning.
 * Starting asks the model whether the camera is recording; if it is, the warning appears,
 * otherwise recording starts and the timer runs. Finishing waits for the model to stop recording,
 * then stops the timer and closes the screen. Model errors come back through didLoadWithError,
 * which also closes the screen and shows a dialog.
 */
using System;
using System.Threading.Tasks;
using UcJobWalk.UI.UiVideoWalk;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using static RenraVo.SimpleUi.TaskExtensions;
using static UiInjectionsExtensions;
using static RenraVo.SimpleUi.UI.Helper.DialogBoxOverlayV2;
using Text = UnityEngine.UI.Text;

namespace UcJobWalk.UI.VideoMode
{
    public class VideoModeWalkingScreen : MenuOverlayV2, IVideoModeWalkModelDelegate
    {
        #region CONSTANTS

        const string GOT_IT_BUTTON = "got-it-button";
        const string END_RECORDING_BUTTON = "end-recording";
        const string NOT_DONE_BUTTON = "button-NotDone";
        const string DONE_BUTTON = "button-Done";
        const string PANEL_INFO_FIRST_TIME = "Panel-InfoFirstTime";
        const string PANEL_WALKING = "Panel-Walking";
        const string PANEL_STOP_WALKING = "Panel-Stop-Walking";
        const string WALKING_TIMER = "walking-timer";
        const string STOP_WALKING_TIMER = "stop-walking-timer";
        
        #endregion
        
        string prefabName;
        UiInjectionLinkMap map;
        SimpleUiScreen ui;

        VideoWalkTimeCounter timerComponent;
        AlreadyRecordingWarningView alreadyRecordingWarningView;

        VideoWalkingScreenModel model;

        /// <summary>
        /// Stored through PlayerPrefsV2 under this key. Once it is true, later setups skip the info
        /// panel and start recording right away.
        /// </summary>
        public static bool readyToGoInfoShown
        {
            get => PlayerPrefsV2.GetBool("readyToGoInfoShown");
            set => PlayerPrefsV2.SetBool("readyToGoInfoShown", value);
        }

        /// <summary>
        /// With this constructor the model stays null, but starting or finishing a walk needs a
        /// model.
        /// </summary>
        public VideoModeWalkingScreen(string prefabName)
            : base(prefabName)
        {
            this.prefabName = prefabName;
        }
        
        public VideoModeWalkingScreen(string prefabName, VideoWalkingScreenModel model)
            : base(prefabName)
        {
            this.prefabName = prefabName;
            this.model = model;
            // Registers this screen as the error delegate, which the model's catch blocks call
            // unconditionally.
            this.model.modelDelegate = this;
        }
        
        public override void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map)
        {
            var prefab = target.aEx_GetOrAddChild("Prefab_" + prefabName);
            // The timer is set up before the map is stored, because it reads only the prefab's
            // component.
            SetupTimer(prefab);
            
            this.map = map;
            this.ui = ui;

            // The flag is read before it is set below. On a first visit the info panel waits for
            // "Got it"; on later visits recording starts at once.
            GetPanelInfoFirstTime().SetActive(!readyToGoInfoShown);
            GetPanelWalking().SetActive(false);
            GetPanelStopWalking().SetActive(false);

            if (readyToGoInfoShown)
                ClickOnStart().LogTaskErrors();
            readyToGoInfoShown = true;

            GetWalkingTimerText().text = "0:00";
            GetStopWalkingTimerText().text = "0:00";

            // Got it
            map.setupButton(
                GOT_IT_BUTTON,
                delegate
                {
                    ClickOnStart().LogTaskErrors();
                });

            // End Recording
            map.setupButton(
                END_RECORDING_BUTTON,
                delegate
                {
                    // End recording only swaps to the confirmation panel. The recording and the
                    // timer keep running until Done.
                    GetPanelWalking().SetActive(false);
                    GetPanelStopWalking().SetActive(true);                    
                });

            // Not Done
            map.setupButton(
                NOT_DONE_BUTTON,
                delegate
                {
                    GetPanelWalking().SetActive(true);
                    GetPanelStopWalking().SetActive(false);
                });

            // Done
            map.setupButton(
                DONE_BUTTON,
                delegate
                {
                    ClickOnDone(ui).LogTaskErrors();
                });

            // The retry action hides the warning and runs the start check again, so a camera that
            // is still recording brings the warning back.
            alreadyRecordingWarningView = new AlreadyRecordingWarningView(prefab, () =>
            {
                alreadyRecordingWarningView.Dismiss();
                ClickOnStart().LogTaskErrors();
            });
        }
        
        private async Task ClickOnDone(SimpleUiScreen ui)
        {
            // Both confirmation buttons are disabled first, so further taps cannot start another
            // stop while the model waits.
            map.getTargetComp<Button>(DONE_BUTTON).interactable = false;
            map.getTargetComp<Button>(NOT_DONE_BUTTON).interactable = false;
            // OnFinishedWalk catches its own errors and reports them through didLoadWithError,
            // which already stops the timer and closes the screen; the two lines below still run
            // afterwards.
            await model.OnFinishedWalk();
            timerComponent.StopTimer();
            ui.cancelAndCloseScreen();
        }

        private async Task ClickOnStart()
        {
            // A failed query counts as not recording, because IsCameraRecording returns false on
            // any exception.
            if (await model.IsCameraRecording())
            {
                alreadyRecordingWarningView.Show();
            }
            else
            {
                GetPanelInfoFirstTime()?.SetActive(false);
                GetPanelWalking()?.SetActive(true);
                // The timer starts only once OnStartRecording has returned.
                await model.OnStartRecording();
                timerComponent.StartTimer();
            }
        }

        private void SetupTimer(GameObject prefab)
        {
            // Expects a VideoWalkTimeCounter on the prefab object itself. Init gives it a
            // stopwatch and the two label callbacks.
            timerComponent = prefab.GetComponent<VideoWalkTimeCounter>();
            timerComponent.Init(UpdateTimer, UpdateFinalTimer);
        }

        /// <summary>
        /// The counter passes the same seconds value to both callbacks; this one feeds the walking
        /// label.
        /// </summary>
        public void UpdateTimer(int timerValue)
        {
            GetWalkingTimerText().text = ConvertIntToStringTime(timerValue);
        }
        
        /// <summary>
        /// Feeds the stop-confirmation label, and StopTimer calls it once more with the last value.
        /// </summary>
        public void UpdateFinalTimer(int timerValue)
        {
            GetStopWalkingTimerText().text = ConvertIntToStringTime(timerValue);
        }

        private GameObject GetPanelInfoFirstTime()
        {
            return map.getTargetComp<GameObject>(PANEL_INFO_FIRST_TIME);
        }

        private GameObject GetPanelWalking()
        {
            return map.getTargetComp<GameObject>(PANEL_WALKING);
        }

        private GameObject GetPanelStopWalking()
        {
            return map.getTargetComp<GameObject>(PANEL_STOP_WALKING);
        }

        private Text GetWalkingTimerText()
        {
            return map.getTargetComp<Text>(WALKING_TIMER);
        }
        
        private Text GetStopWalkingTimerText()
        {
            return map.getTargetComp<Text>(STOP_WALKING_TIMER);
        }

        /// <summary>
        /// Formats whole seconds as minutes:seconds, zero-padding each part below 10. For example,
        /// 125 gives 2 and 5, so "02:05"; 754 gives "12:34". Minutes are not capped, so 3600 gives
        /// "60:00".
        /// </summary>
        private string ConvertIntToStringTime(int value)
        {
            var minutes = value / 60;

            var seconds = value % 60;

            var timeString = "";

            if (minutes <= 9)
            {
                timeString += "0" + minutes;
            }
            else
            {
                timeString += minutes;
            }

            timeString += ":";

            if (seconds <= 9)
            {
                timeString += "0" + seconds;
            }
            else
            {
                timeString += seconds;
            }

            return timeString;
        }

        /// <summary>
        /// Stops the timer and closes the screen before the dialog appears. The message is the full
        /// exception text, and the unsupported-recording case gets its own title.
        /// </summary>
        public void didLoadWithError(Exception e)
        {
            timerComponent.StopTimer();
            ui.cancelAndCloseScreen();
            var title = "Error".t();
            if (e is RecordingExceptions.VideoRecordingNotSupportedException)
            {
                title = RecordingExceptions.VideoRecordingNotSupportedException.EXCEPTION_TITLE;
            }
            showError(title, e.ToString(), "Okay".t(), () => {});
        }

    }
}
