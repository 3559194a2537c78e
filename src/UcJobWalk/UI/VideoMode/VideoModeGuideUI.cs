/*
 * Builds the screens of a video recording, transfer and upload flow. Each screen method loads a
 * named prefab under a parent GameObject and wires its buttons through a UI injection link map.
 * Many of these methods return a Task backed by a TaskCompletionSource that a button completes, so
 * an awaiting caller moves through the flow one screen at a time. Some state is shared between
 * calls. The static cancellation parent must be set through SetCancellationParentGameObject before
 * ShowCancellationRequestScreen runs. The new-video panel is kept in a field so
 * CloseNewVideoNamePanel can remove it. OnEnableRecordingButton is reassigned by the start and end
 * recording panels so outside code can pass a tapped position and unlock their button.
 */
using System;
using OscV2 = UcJobWalk.Osc.OscV2;
using System.Threading.Tasks;
using UcGoogleAnalytics;
using UcHoloplayer.DataModel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UcRest;
using UcJobWalk.Osc;
using UcJobWalk.UI.UiVideoWalk;
using RenraVo.SimpleUi.UI.Tooltips;
using UcHoloplayer.Util;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Commands;


/// <summary>
/// 
/// This class is meant to build the UI for the state machine <see cref="VideoModeFlowManager"/> 
/// 
/// It holds entry points for the creation of the screens needed for the VideoMode workflow
/// that need to be plugged from outside.
/// 
/// </summary>
namespace UcJobWalk.UI.VideoMode
{
    public class VideoModeGuideUI
    {
        public const string EVENT_DELETE_VIDEO_TO_UPLOAD_FROM_LIST = "EventDeleteVideoToUploadFromList";

        /// <summary>
        /// Each PREFAB_ constant is a resource name passed to IO.loadPrefab, and the matching
        /// screen method instantiates it under its target.
        /// </summary>
        private const string PREFAB_INFO_SCREEN = "InfoScreen_1 VideoMode";
        private const string PREFAB_WRONG_CAMERA_INFO_SCREEN = "InfoScreen_2 VideoMode";
        private const string PREFAB_WRONG_CAMERA_INFO_SCREEN_INSTA_FIRMWARE = "InfoScreen_2 VideoMode Insta_One_Wrong_Firmware";
        private const string PREFAB_NEWVIDEO = "VideoMode-Popup-NewVideo";
        private const string PREFAB_START_RECORDING = "VideoMode-Panel-StartRecording";
        private const string PREFAB_WALK_MODE = "VideoMode-Walking-Screen";
        private const string PREFAB_CANCEL_UPLOAD = "VideoMode-TwoButton-Cancel";
        private const string PREFAB_EXIT_VIDEO_MODE = "VideoMode-TwoButton-Exit";
        private const string PREFAB_ERROR_VIDEO_MODE_UPLOAD = "VideoMode-TwoButton-Error";
        private const string PREFAB_VIDEO_FILE_TRANSFER_ERROR = "VideoMode-Transfer-Upload-Video-Error";
        private const string PREFAB_VIDEO_FILE_TRANSFER_NOT_ENOUGH_SPACE_ERROR = "VideoMode-Transfer-Upload-Video-Not-Enough-Space-Error";

        private const string PREFAB_VIDEO_UPLOAD = "VideoMode-Upload-Video";

        private const string TOOLTIP_VIDEO_MODE = "TooltipVideoMode";
        private const string TOOLTIP_VIDEO_MODE_BACKGROUND = "TooltipVideoMode_background";

        /// <summary>
        /// These are keys looked up in the link map of an instantiated prefab, so they have to
        /// match the link names defined in that prefab.
        /// </summary>
        private const string NEW_VIDEO_OK_BUTTON = "OkButton";
        private const string NEW_VIDEO_CANCEL_BUTTON = "CancelButton";
        private const string NEW_VIDEO_NAME = "new-video-name";
        private const string START_RECORDING_BUTTON = "start-recording";
        private const string BUTTON_NEGATIVE_ANSWER = "button-negative-answer";
        private const string BUTTON_POSITIVE_ANSWER = "button-positive-answer";
        /// <summary>
        /// Applied to DateTime.Now, so the default video name is the current local date and time,
        /// with two spaces between the date part and the time part.
        /// </summary>
        private const string DATE_FORMAT_INPUT_FIELD = "yyyy-MM-dd  HH:mm";
        private const string INPUT_FIELD_PLACEHOLDER = "inputfield-placeholder";
        private const string NAME_WARNING = "name-warning";
        private const string INPUT_SHADOW = "InputFieldShadow";


        private const string TRANSFER_UPLOAD_VIDEO_SCREEN = "VideoMode-Transfer-Upload-Video";

        private const string PREFAB_WALK_MODE_COMPLETE = "VideoMode-Walk-complete";
        private const string PROCES_COMPLETE = "VideoMode-Processing-Video";
        private const string WIFI_CHECK_PANEL = "VideoMode-WifiConnection";

        /// <summary>
        /// Free space must be strictly greater than this many GB before the OK button of the name
        /// panel is enabled: exactly 10 keeps it disabled and 11 enables it.
        /// </summary>
        private const long STORAGE_LIMIT_FOR_VIDEOMODE_IN_GB = 10L;

        #region TooltipCache

        /// <summary>
        /// Stored under the key uploadVideosTooltipShown through PlayerPrefsV2 and read as false
        /// until it is first set; ShowVideoModeTooltip both reads it and sets it.
        /// </summary>
        public static bool uploadVideosTooltipShown
        {
            get { return PlayerPrefsV2.GetBool("uploadVideosTooltipShown", false); }
            set { PlayerPrefsV2.SetBool("uploadVideosTooltipShown", value); }
        }

        #endregion

        /// <summary>
        /// Reassigned by every call to ShowStartRecordingPanel or ShowEndRecordingPanel. Invoking
        /// it with a tapped position enables that panel's button and records the position the panel
        /// later returns. It is null until one of those panels has been shown.
        /// </summary>
        public Action<Vector2> OnEnableRecordingButton;

        #region NavigationManagment


        /// <summary>
        /// Static, so it is shared by all instances; ShowCancellationRequestScreen adds its dialog
        /// as a child of this object.
        /// </summary>
        private static GameObject cancellationParentGameObject;
        /// <summary>
        /// Holds the most recently opened cancellation dialog so that the dialog's button callbacks
        /// can destroy it.
        /// </summary>
        private static GameObject cancellationRequestScreenGameObject;
        /// <summary>
        /// Set by ShowNewVideoNamePanel so that the OK button or CloseNewVideoNamePanel can destroy
        /// the panel later.
        /// </summary>
        private GameObject newVideoNamePanelGameObject;

        /// <summary>
        /// Set from the outside which GameObject is the parent for the 
        /// sub ScreenGameObjs controlled by this class.
        /// </summary>
        /// <param name="target">Probably the base screen for the VideoModeFlow</param>
        public static void SetCancellationParentGameObject(GameObject target)
        {
            cancellationParentGameObject = target;
        }

        #endregion

       
      

        #region InfoScreens

		/// <summary>
		/// Completes only when the prefab's Close link is pressed; if the prefab has no "Close"
		/// link, no handler is set up and the returned task never completes.
		/// </summary>
		public async Task ShowInfoScreen(GameObject target)
        {
            var completed = new TaskCompletionSource<bool>();
            var prefab = target.aEx_addChild(IO.loadPrefab(PREFAB_INFO_SCREEN));
            var linkMap = prefab.createUiInjectionLinkMap();

            if (linkMap.ContainsKey("Close"))
            {
                linkMap.setupButton("Close", a =>
                {
                    // The screen is destroyed before the result is set, so awaiting code resumes
                    // with the screen already removed.
                    prefab.aEx_destroy();
                    completed.SetResult(true);
                });
            }

            await completed.Task;
        }


        /// <summary>
        /// Same pattern as ShowInfoScreen, using the wrong-camera prefab; pressing Close also calls
        /// ConnectCamInfoUIV3.disconnectOscApi after the task has been completed.
        /// </summary>
        public async Task ShowWrongCameraInfoScreen(GameObject target)
        {
            var completed = new TaskCompletionSource<bool>();
            var prefab = target.aEx_addChild(IO.loadPrefab(PREFAB_WRONG_CAMERA_INFO_SCREEN));
            var linkMap = prefab.createUiInjectionLinkMap();

            if (linkMap.ContainsKey("Close"))
            {
                linkMap.setupButton("Close", a =>
                {
                    prefab.aEx_destroy();
                    completed.SetResult(true);
                    ConnectCamInfoUIV3.disconnectOscApi();
                });
            }

            await completed.Task;
        }


        //Insta_One_Wrong_Firmware
        public async Task ShowWrongCameraInfoScreenInstaFirmware(GameObject target)
        {
            // Uses the firmware-specific wrong-camera prefab and is otherwise wired exactly like
            // ShowWrongCameraInfoScreen.
            var completed = new TaskCompletionSource<bool>();
            var prefab = target.aEx_addChild(IO.loadPrefab(PREFAB_WRONG_CAMERA_INFO_SCREEN_INSTA_FIRMWARE));
            var linkMap = prefab.createUiInjectionLinkMap();

            if (linkMap.ContainsKey("Close"))
            {
                linkMap.setupButton("Close", a =>
                {
                    prefab.aEx_destroy();
                    completed.SetResult(true);
                    ConnectCamInfoUIV3.disconnectOscApi();
                });
            }

            await completed.Task;
        }


        #endregion
        #region VideoModeMenuPopup

        /// <summary>
        /// Resolves true when VideoModeMenu calls its completed callback and false when its
        /// background is clicked; the menu content is built by VideoModeMenu on the given prefab.
        /// </summary>
        public async Task<bool> ShowVideoModeMenuPopup(Project project, Slide sheet, GameObject prefab)
        {
            TaskCompletionSource<bool> completed = new TaskCompletionSource<bool>();


            // Both callbacks call SetResult on the same source, and a TaskCompletionSource can be
            // completed only once, so the first callback to fire decides the result.
            VideoModeMenu videoModeMenu = new VideoModeMenu(
                project,
                sheet,
                completed: () => { completed.SetResult(true); },
                onBackGroundClicked: () => { completed.SetResult(false); }
                );

            videoModeMenu.initializeVideoModeMenuUI(prefab);

            return await completed.Task;
        }

        #endregion

        #region CameraSelectionPopup

        /// <summary>
        /// Opens the "Connect Cam Info" screen with a ConnectCamInfoUIV3 whose screen callback does
        /// nothing, and returns at once without waiting for the user.
        /// </summary>
        public void ShowCameraSelectionPopup()
        {
            var connectCamInfoUi = new ConnectCamInfoUIV3(screen => { }, null, false);
            SimpleUiScreen.getOrAddScreen("Connect Cam Info").show(connectCamInfoUi, false);
        }

        #endregion

        #region NewVideoNamePanel Methods


        /// <summary>
        /// First UI shown when the VideoModeFlow is entered.
        /// 
        /// It contains a predefined name and the option to change it.
        /// </summary>
        /// <param name="target">GameObject to bind the UI to => sheet base canvas?</param>
        public void ShowNewVideoNamePanel(GameObject target, Action<string> onNameSubmitted, Action onCanceledNameSubmission,
                                          Action<string> onError = null)
        {
            newVideoNamePanelGameObject = target.aEx_addChild(IO.loadPrefab(PREFAB_NEWVIDEO));
            var linkMap = newVideoNamePanelGameObject.createUiInjectionLinkMap();

            Text placeholderInputFieldText = linkMap.getTargetComp<Text>(INPUT_FIELD_PLACEHOLDER);
            GameObject inputFieldWarning = linkMap.getGameObject(NAME_WARNING);
            ThemeColorEnforcer inputFieldShadowColor = linkMap.getTargetComp<ThemeColorEnforcer>(INPUT_SHADOW);

            // The generated timestamp is passed to setupInputField and also kept as
            // inputFieldResult, so pressing OK without typing submits that timestamp.
            placeholderInputFieldText.text = "";
            var placeholderVideoName = DateTime.Now.ToString(DATE_FORMAT_INPUT_FIELD);
            var inputFieldResult = placeholderVideoName;

            // On every edit the latest text is stored; the warning is hidden for non-empty text
            // and shown for empty text.
            InputField inputField = linkMap.setupInputField(NEW_VIDEO_NAME, placeholderVideoName, null, result =>
                {
                    inputFieldResult = result;
                    showInputWarning(!CoreStringExtensions.isNullOrEmpty(result));
                });

            // The warning starts hidden because the field begins holding the generated name.
            showInputWarning(true);

            var okButton = linkMap.setupButton(NEW_VIDEO_OK_BUTTON, a =>
            {
                // The check reads inputField.text rather than inputFieldResult; an empty field is
                // reported through onError and the panel stays open.
                if (CoreStringExtensions.isNullOrEmpty(inputField.text))
                {
                    onError?.Invoke(Tex.t("InputField of the video naming panel was wrongly set"));
                    return;
                }

                // tracking
                AnalyticsHelper.TrackEventV2("videomode", "set video name",
                                             AnalyticsEventsHelper.getEventProperties_useDefault(inputFieldResult == placeholderVideoName));
                
                // The callback runs before the panel is destroyed, so the handler runs while the
                // panel is still in place.
                onNameSubmitted?.Invoke(inputFieldResult);
                newVideoNamePanelGameObject.aEx_destroy();
            });

            // Cancel only notifies the caller; the panel stays until CloseNewVideoNamePanel is
            // called.
            linkMap.setupButton(NEW_VIDEO_CANCEL_BUTTON, a =>
            {
                onCanceledNameSubmission?.Invoke();
            });

            // With 25 GB free, the grey label shows and OK is enabled. With 4 GB, the red label
            // shows and OK is disabled. With 0 or less, both labels are hidden and OK stays
            // disabled.
            var availableMemory = MemoryWarningUI.getFreeSpaceInGB();
            string storageText = Tex.t("Available storage: {0} GB", availableMemory);
            bool isEnoughMemory = availableMemory > STORAGE_LIMIT_FOR_VIDEOMODE_IN_GB;
            bool isNoMemory = availableMemory <= 0;
            linkMap.setupText("StorageText-Red", storageText).gameObject.aEx_SetActive(!isEnoughMemory && !isNoMemory);
            linkMap.setupText("StorageText-Grey", storageText).gameObject.aEx_SetActive(isEnoughMemory && !isNoMemory);
            okButton.interactable = isEnoughMemory;
            okButton.gameObject.GetComponent<ThemeColorEnforcer>().selectedColor =
                isEnoughMemory ? ThemeColorEnforcer.MaterialColorElem.colorPrimary : ThemeColorEnforcer.MaterialColorElem.colorWarningText;

            // Local function whose argument means "hide". True hides the warning and gives the
            // shadow colorWarningText; false shows the warning and gives the shadow colorAccent.
            void showInputWarning(bool isHidden)
            {
                inputFieldWarning.aEx_SetActive(!isHidden);
                inputFieldShadowColor.selectedColor =
                    isHidden ? ThemeColorEnforcer.MaterialColorElem.colorWarningText : ThemeColorEnforcer.MaterialColorElem.colorAccent;
            }
        }

        /// <summary>
        /// Closes the UI when the right time comes
        /// </summary>
        public void CloseNewVideoNamePanel()
        {
            // Returns early when no panel has been shown by this instance.
            if (newVideoNamePanelGameObject == null)
                return;

            newVideoNamePanelGameObject.aEx_destroy();
        }

        #endregion


        #region LIVE RECORDING

        /// <summary>
        /// The button starts disabled and is enabled only once OnEnableRecordingButton is invoked.
        /// The returned Vector2 is the last position passed to it before the button was pressed.
        /// </summary>
        public async Task<Vector2> ShowStartRecordingPanel(GameObject target)
        {
            var onConfirmStartRecordingSource = new TaskCompletionSource<Vector2>();

            var prefab = target.aEx_addChild(IO.loadPrefab(PREFAB_START_RECORDING));
            var linkMap = prefab.createUiInjectionLinkMap();
            var recordingButton = linkMap.getTargetComp<Button>(START_RECORDING_BUTTON);
            recordingButton.interactable = false;
            // Starts as the zero vector and is overwritten by each later OnEnableRecordingButton
            // call, so the latest tap wins.
            Vector2 vector2Tap = new Vector2();

            OnEnableRecordingButton = vec =>
            {
                recordingButton.interactable = true;
                vector2Tap = vec;
            };

            linkMap.setupButton(START_RECORDING_BUTTON, a =>
            {
                onConfirmStartRecordingSource.SetResult(vector2Tap);
                prefab.aEx_destroy();
            });

            return await onConfirmStartRecordingSource.Task;
        }


        /// <summary>
        /// Shows the video walking UI to record, preview and record again
        /// </summary>
        public VideoModeWalkingScreen ShowWalkingMode(TaskCompletionSource<OscV2.CameraCaptureResult> cameraCaptureResult)
        {
            // Wraps the capture-result source in a VideoWalkingScreenModel and shows the screen
            // through MenuOverlayV2. The screen is returned so the caller can keep driving it.
            var model = new VideoWalkingScreenModel(cameraCaptureResult);
            var screen = new VideoModeWalkingScreen(PREFAB_WALK_MODE, model);
            MenuOverlayV2.show(screen, "MenuOverlayV2");
            return screen;
        }

        /// <summary>
        /// Need to call explicitly before showing other screens on top of it.
        /// <see cref="VideoModeWalkingScreen.ShowVideoModeTutorial"/>
        /// </summary>
        public async Task<bool> ShowVideoModeTutorial(GameObject parent)
        {
            // Returns false without showing anything once the tutorial-shown flag is set;
            // otherwise it returns whatever StartVideoModeTutorial yields.
            if (VideoModeTutorial.videoModeTutorialShown)
                return false;

            var onVideoModeTutorialDone = new TaskCompletionSource<bool>();
            var videoModeTutorial = new VideoModeTutorial(parent);
            // The completion source is already finished when it is awaited, so the result equals
            // the tutorial's own result.
            onVideoModeTutorialDone.SetResult(await videoModeTutorial.StartVideoModeTutorial());
            return await onVideoModeTutorialDone.Task;
        }


        //From "start Position selected" UI we start again to test the walking mode with the timer and drawing lines
        public async Task<Vector2> ShowEndRecordingPanel(GameObject target)
        {
            // Reuses the start-recording prefab, relabelling its button "Confirm" and its CaptionA
            // text to ask for the end position. Otherwise it works like ShowStartRecordingPanel,
            // including replacing OnEnableRecordingButton.
            var onConfirmEndRecordingSource = new TaskCompletionSource<Vector2>();

            var prefab = target.aEx_addChild(IO.loadPrefab(PREFAB_START_RECORDING));
            var linkMap = prefab.createUiInjectionLinkMap();
            var confirmationButton = linkMap.getTargetComp<Button>(START_RECORDING_BUTTON);
            confirmationButton.interactable = false;
            Vector2 vector2Tap = new Vector2();

            // Reads the label from the Text component on the button's first child.
            confirmationButton.transform.GetChild(0).GetComponent<Text>().text = Tex.t("Confirm");
            linkMap.getTargetComp<Text>("CaptionA").text = Tex.t("Select your end position on the sheet.");

            OnEnableRecordingButton = vec =>
            {
                confirmationButton.interactable = true;
                vector2Tap = vec;
            };

            linkMap.setupButton(START_RECORDING_BUTTON, a =>
            {
                onConfirmEndRecordingSource.SetResult(vector2Tap);
                prefab.aEx_destroy();
            });

            return await onConfirmEndRecordingSource.Task;
        }

        #endregion

        #region CancellationRequest

        /// <summary>
        /// Static and synchronous. The negative button just destroys the dialog. The positive
        /// button runs the callback, resets the flow state to "none" and then destroys the dialog.
        /// </summary>
        public static void ShowCancellationRequestScreen(Action cancellationConfirmed)
        {
            cancellationRequestScreenGameObject =
                cancellationParentGameObject.aEx_addChild(IO.loadPrefab(PREFAB_CANCEL_UPLOAD));
            var linkMap = cancellationRequestScreenGameObject.createUiInjectionLinkMap();

            linkMap.setupButton(BUTTON_NEGATIVE_ANSWER, a => { cancellationRequestScreenGameObject.aEx_destroy(); });

            // pressing yes, confirms cancellation of the current node
            linkMap.setupButton(BUTTON_POSITIVE_ANSWER, a =>
            {
                cancellationConfirmed?.Invoke();
                VideoModeFlowManager.SetVideoModeFlowState("none");
                cancellationRequestScreenGameObject.aEx_destroy();
            });
        }

        /// <summary>
        /// Resolves false on the negative button after destroying the dialog, and true on the
        /// positive button. In the positive case the result is set before onResetFloorPlanHud runs
        /// and before the dialog is destroyed.
        /// </summary>
        public async Task<bool> ShowExitRequestScreen(SimpleUiScreen ui, GameObject target, Action onResetFloorPlanHud)
        {
            TaskCompletionSource<bool> completed = new TaskCompletionSource<bool>();
            var prefab = target.aEx_addChild(IO.loadPrefab(PREFAB_EXIT_VIDEO_MODE));
            var linkMap = prefab.createUiInjectionLinkMap();

            linkMap.setupButton(BUTTON_NEGATIVE_ANSWER, a =>
            {
                prefab.aEx_destroy();
                completed.SetResult(false);
            });

            linkMap.setupButton(BUTTON_POSITIVE_ANSWER, a =>
            {
                completed.SetResult(true);
                onResetFloorPlanHud?.Invoke();
                prefab.aEx_destroy();
            });

            return await completed.Task;
        }

        #endregion

        

        #region ProgressBars


        /// <summary>
        /// First showing the transfer video progress, then swapping to upload video progress.
        /// </summary>
        public static IVideoModeTransferUploadScreensModelDelegate ShowProgressBarPanel(VideoModeTransferUploadScreensModel model,
                                                                                        bool isUpload,
                                                                                        Action OnCancelUpload = null)
        {
            // When isUpload is false, the transfer screen is used; when true, the upload screen is
            // used and receives the cancel callback. Both are built from the same prefab name.
            IVideoModeTransferUploadScreensModelDelegate modelDelegate;

            if (!isUpload)
                modelDelegate = new VideoModeTransferVideoScreen(TRANSFER_UPLOAD_VIDEO_SCREEN);
            else
                modelDelegate = new VideoModeUploadVideoScreen(TRANSFER_UPLOAD_VIDEO_SCREEN, OnCancelUpload);


            // The same screen object becomes the model's delegate, is shown as an overlay and is
            // returned to the caller.
            model.modelDelegate = modelDelegate;

            MenuOverlayV2.show(modelDelegate as MenuOverlayV2, "MenuOverlayV2");

            return modelDelegate;
        }

        #endregion

        #region Walk Complete

        /// <summary>
        /// "upload-and-process" resolves true and leaves the panel alive, which is why the panel is
        /// returned alongside the flag. "add another video" resolves false after destroying the
        /// panel. The return-to-sheet link destroys the panel and calls returnToSheet without
        /// completing the task.
        /// </summary>
        public async Task<Tuple<bool, GameObject>> ShowWalkCompletePanel(GameObject target, string videoLengthText, Action returnToSheet)
        {
            var completed = new TaskCompletionSource<bool>();
            var prefab = target.aEx_addChild(IO.loadPrefab(PREFAB_WALK_MODE_COMPLETE));

            var linkMap = prefab.createUiInjectionLinkMap();
            // Only the label is translated; the length text is appended after translation.
            linkMap.getTargetComp<Text>("video-length").text = Tex.t("Video length: ") + videoLengthText;

            linkMap.setupButton("upload-and-process", a =>
            {
                completed.SetResult(true);
            });

            linkMap.setupButton("video-upload-complete-add-another-video", a =>
            {
                completed.SetResult(false);
                prefab.aEx_destroy();
            });

            linkMap.setupButton("video-upload-complete-return-to-sheet-link", a =>
            {
                AnalyticsHelper.TrackEventV2("videomode", "skip video upload");

				prefab.aEx_destroy();
                returnToSheet?.Invoke();
            });

            return new Tuple<bool, GameObject>(await completed.Task, prefab);
        }


        /// <summary>
        /// Resolves once "return-to-sheet" is pressed, and the panel is destroyed right after the
        /// result is set.
        /// </summary>
        public static async Task ShowFinalVideoProcessPanel(GameObject target)
        {
            var completed = new TaskCompletionSource<bool>();
            var prefab = target.aEx_addChild(IO.loadPrefab(PROCES_COMPLETE));

            var linkMap = prefab.createUiInjectionLinkMap();

            linkMap.setupButton("return-to-sheet", a =>
            {
                completed.SetResult(true);
                prefab.aEx_destroy();
            });

            await completed.Task;
        }

        #endregion



        #region WiFi

        /// <summary>
        /// Returns true at once if the first hasInternetV2 check succeeds. Otherwise it shows a
        /// panel and resolves only when a later check from the Continue button succeeds.
        /// </summary>
        public static async Task<bool> ShowWiFiCheckPanel(GameObject target, Action onReturnToSheet = null)
        {
            TaskCompletionSource<bool> res = new TaskCompletionSource<bool>();

            // The progress screen is set to 0 before the check and to 100 after it.
            ProgressScreen.showProgress("checking internet...", 0, true);
            var hasInternet = await InternetConnectionHelper.hasInternetV2(1.5f);
            ProgressScreen.showProgress("checking internet...", 100, true);

            if (hasInternet)
                return true;

            // Reached only while offline: the panel is shown and the helper's repeated connection
            // checks are started.
            var prefab = target.aEx_addChild(IO.loadPrefab(WIFI_CHECK_PANEL));

            var linkMap = prefab.createUiInjectionLinkMap();

            InternetConnectionHelper.instance().StartInternetConnectionChecks();

            // Continue runs hasInternetV2 again. If still offline, the click does nothing and the
            // panel stays; if online, the task resolves true and the panel is removed.
            var continueButton = linkMap.setupButton("continue-to-upload-button", async a =>
            {
                hasInternet = await InternetConnectionHelper.hasInternetV2(3);
                if (!hasInternet)
                    return;

                res.SetResult(hasInternet);

                prefab.aEx_destroy();
            });

            // This button destroys the panel and calls onReturnToSheet but never sets res, so the
            // caller awaiting this method does not resume.
            var returnToSheetButton = linkMap.setupButton("video-upload-complete-return-to-sheet-link", a =>
            {
                prefab.aEx_destroy();
                onReturnToSheet?.Invoke();
            });

            // The listener is registered with the prefab and enables or disables Continue
            // according to the reported connection state.
            InternetConnectionHelper.setupInternetAvailableListenerV2(prefab, isInternetConnectionEstablished =>
            {
                continueButton.interactable = isInternetConnectionEstablished;
            });

            return await res.Task;
        }

        #endregion
        #region UploadVideoTooltip

        public void ShowVideoModeTooltip(GameObject parent, RectTransform tooltipTarget)
        {
            // Shown at most once, controlled by the persisted flag, which is set as soon as the
            // tooltip opens rather than when it is dismissed.
            if (uploadVideosTooltipShown)
                return;

            var videoModeTooltip = parent.aEx_addChild(IO.loadPrefab(TOOLTIP_VIDEO_MODE));
            // Gives the TooltipPlacer found among the tooltip's children the target rect passed in
            // by the caller.
            videoModeTooltip.GetComponentInChildren<TooltipPlacer>().targetRt = tooltipTarget;
            var linkMap = videoModeTooltip.createUiInjectionLinkMap();

            videoModeTooltip.SetActive(true);

            uploadVideosTooltipShown = true;

            // A click on the background element removes the whole tooltip.
            linkMap.getGameObject(TOOLTIP_VIDEO_MODE_BACKGROUND).aEx_GetOrAddComponent<OnClickCommand>().onClick = a =>
            {
                videoModeTooltip.aEx_destroy();
            };
        }

        #endregion
        #region Upload Video

        /// <summary>
        /// The retry button runs its callback and closes the panel. The back button also resets the
        /// flow state to "none", which the two transfer error panels do not do.
        /// </summary>
        public static void ShowErrorPanel(GameObject target, Action OnRetry, Action OnBack)
        {
            var prefab = target.aEx_addChild(IO.loadPrefab(PREFAB_ERROR_VIDEO_MODE_UPLOAD));
            var linkMap = prefab.createUiInjectionLinkMap();

            linkMap.setupButton(BUTTON_POSITIVE_ANSWER, a =>
            {
                OnRetry?.Invoke();
                prefab.aEx_destroy();
            });

            linkMap.setupButton(BUTTON_NEGATIVE_ANSWER, a =>
            {
                OnBack?.Invoke();
                VideoModeFlowManager.SetVideoModeFlowState("none");
                prefab.aEx_destroy();
            });
        }

        /// <summary>
        /// Same two-button wiring as ShowErrorPanel, but neither button touches the flow state.
        /// </summary>
        public static void ShowVideoTransferErrorPanel(GameObject target, Action OnRetry, Action OnCancel)
        {
            var prefab = target.aEx_addChild(IO.loadPrefab(PREFAB_VIDEO_FILE_TRANSFER_ERROR));
            var linkMap = prefab.createUiInjectionLinkMap();

            linkMap.setupButton(BUTTON_POSITIVE_ANSWER, a =>
            {
                OnRetry?.Invoke();
                prefab.aEx_destroy();
            });

            linkMap.setupButton(BUTTON_NEGATIVE_ANSWER, a =>
            {
                OnCancel?.Invoke();
                prefab.aEx_destroy();
            });
        }

        /// <summary>
        /// Identical wiring to ShowVideoTransferErrorPanel, applied to the not-enough-space prefab.
        /// </summary>
        public static void ShowVideoTransferNotEnoughSpaceError(GameObject target, Action OnRetry, Action OnCancel)
        {
            var prefab = target.aEx_addChild(IO.loadPrefab(PREFAB_VIDEO_FILE_TRANSFER_NOT_ENOUGH_SPACE_ERROR));
            var linkMap = prefab.createUiInjectionLinkMap();

            linkMap.setupButton(BUTTON_POSITIVE_ANSWER, a =>
            {
                OnRetry?.Invoke();
                prefab.aEx_destroy();
            });

            linkMap.setupButton(BUTTON_NEGATIVE_ANSWER, a =>
            {
                OnCancel?.Invoke();
                prefab.aEx_destroy();
            });
        }

        #endregion
    }
}
