/*
 * Drives one overlay screen for a recorded video that switches among four panels: transfer/upload
 * progress, walk complete, reconnect to Wi-Fi and processing in the cloud. The constructor stores
 * the caller's button callbacks. setupUiLinks receives the link map and screen, stores them, puts
 * the panels in their starting state and binds each button to its callback, closing the screen
 * first where needed. The owner then calls the public methods to switch panels and feed progress
 * text and fill values. Every lookup goes through the stored map, so none of these methods work
 * before setupUiLinks has run.
 */
using System;
using UcJobWalk.UI.VideoMode;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.UI;
using static UiInjectionsExtensions;
using static RenraVo.SimpleUi.UI.Helper.DialogBoxOverlayV2;
using Text = UnityEngine.UI.Text;

namespace UcJobWalk.UI.VideoMode
{
    public class VideoModeTransferUploadScreens : MenuOverlayV2, IVideoModeTransferUploadScreensModelDelegate
    {
        /// <summary>
        /// Keys into the injection link map. The first four name panels; the rest name buttons,
        /// texts and the progress bar image.
        /// </summary>
        private const string MapTransferUploadVideo = "transfer-upload-video";
        private const string MapWalkComplete = "walk-complete";
        private const string MapVideoProcessInCloud = "video-process-in-cloud";
        private const string MapReconnectToWifi = "video-connect-to-wifi";
        private const string LabelTransferUpload = "label-transfer-upload";
        private const string VideoProgressBar = "video-progress-bar";
        private const string CancelUpload = "cancel-upload";
        private const string PercentageSizeIndicator = "percentage-size-indicator";
        private const string TimeRemaining = "time-remaining";
        private const string AddAnotherVideo = "video-upload-complete-add-another-video";
        private const string UploadAndProcess = "upload-and-process";
        private const string VideoLength = "video-length";
        private const string ReturnToSheet = "return-to-sheet";
        private const string BackToWalkComplete = "back-no-internet-connection";
        private const string CancelTransferUploadLabel = "cancel-transfer-upload-label";
        private const string ReturnToSheetLink = "video-upload-complete-return-to-sheet-link";

        /// <summary>
        /// Used in setupUiLinks to find or add the child named "Prefab_" plus this name.
        /// </summary>
        private readonly string prefabName;
        private readonly Action OnUploadAndProcess;
        private readonly Action OnAddAnotherVideo;
        private readonly Action OnCancelUpload;
        private readonly Action OnReturnToSheetButton;
        private readonly Action OnReturnToSheetLink;
        /// <summary>
        /// Assigned in setupUiLinks, and every Get helper below reads through it.
        /// </summary>
        private UiInjectionLinkMap map;
        private GameObject uiGameObject;
        private SimpleUiScreen ui;

        public VideoModeTransferUploadScreens(string prefabName, Action onUploadAndProcess,
            Action onAddAnotherVideo, Action onCancelUpload, Action onReturnToSheetButton,
            Action onReturnToSheetLink)
            : base(prefabName)
        {
            this.prefabName = prefabName;
            OnUploadAndProcess = onUploadAndProcess;
            OnAddAnotherVideo = onAddAnotherVideo;
            OnCancelUpload = onCancelUpload;
            OnReturnToSheetButton = onReturnToSheetButton;
            OnReturnToSheetLink = onReturnToSheetLink;
        }

        public override void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target,
            UiInjectionLinkMap map)
        {
            // Setup runs only after this.map is assigned, because its panel getters read from the
            // map.
            uiGameObject = target.aEx_GetOrAddChild("Prefab_" + prefabName);
            this.map = map;
            this.ui = ui;
            Setup(uiGameObject);

            // Upload complete
            map.setupButton(AddAnotherVideo,
                delegate
                {
                    // Here and in both return-to-sheet handlers, the screen close is requested
                    // before the caller's callback runs.
                    ui.cancelAndCloseScreenV2(this);
                    OnAddAnotherVideo?.Invoke();
                });

            // Process video in cloud
            map.setupButton(UploadAndProcess,
                delegate { OnUploadAndProcess?.Invoke(); });

            // Cancel Upload
            map.setupButton(
                CancelUpload,
                delegate { OnCancelUpload?.Invoke(); });

            // Return To Sheet
            map.setupButton(
                ReturnToSheet,
                delegate
                {
                    ui.cancelAndCloseScreenV2(this);
                    OnReturnToSheetButton?.Invoke();
                });

            // return to sheet link
            map.setupButton(
                ReturnToSheetLink,
                delegate
                {
                    ui.cancelAndCloseScreenV2(this);
                    OnReturnToSheetLink?.Invoke();
                });

            // Back to walk complete
            map.setupButton(
                BackToWalkComplete,
                delegate { SetTransferUploadProcessComplete(); });
        }

        /// <summary>
        /// This stays null until setupUiLinks has run.
        /// </summary>
        public GameObject GetUiGameObject()
        {
            return uiGameObject;
        }

        /// <summary>
        /// This stays null until setupUiLinks has run.
        /// </summary>
        public SimpleUiScreen GetUi()
        {
            return ui;
        }

        /// <summary>
        /// Each getter looks its target up by key on every call rather than caching it.
        /// </summary>
        private GameObject GetPanelTransferUploadVideo()
        {
            return map.getTargetComp<GameObject>(MapTransferUploadVideo);
        }

        private GameObject GetPanelWalkComplete()
        {
            return map.getTargetComp<GameObject>(MapWalkComplete);
        }

        private GameObject GetPanelReconnectToWifi()
        {
            return map.getTargetComp<GameObject>(MapReconnectToWifi);
        }

        private GameObject GetPanelVideoProcessInCloud()
        {
            return map.getTargetComp<GameObject>(MapVideoProcessInCloud);
        }

        private Image GetProgressBarImage()
        {
            return map.getTargetComp<Image>(VideoProgressBar);
        }

        private Button GetCancelUploadButton()
        {
            return map.getTargetComp<Button>(CancelUpload);
        }

        private Text GetLabelTransferAndUpload()
        {
            return map.getTargetComp<Text>(LabelTransferUpload);
        }

        private Text GetLabelCancelTransferUploadLabel()
        {
            return map.getTargetComp<Text>(CancelTransferUploadLabel);
        }

        private Text GetPercentageSizeIndicatorText()
        {
            return map.getTargetComp<Text>(PercentageSizeIndicator);
        }

        private Text GetTimeRemainingText()
        {
            return map.getTargetComp<Text>(TimeRemaining);
        }

        private Text GetVideoLengthText()
        {
            return map.getTargetComp<Text>(VideoLength);
        }

        /// <summary>
        /// Starting state: only the transfer panel is visible, and the cancel button stays hidden
        /// until ShowUploadAndProcess reveals it.
        /// </summary>
        private void Setup(GameObject prefab)
        {
            GetPanelTransferUploadVideo().SetActive(true);
            GetPanelWalkComplete().SetActive(false);
            GetPanelReconnectToWifi().SetActive(false);
            GetPanelVideoProcessInCloud().SetActive(false);
            GetCancelUploadButton().gameObject.SetActive(false);

            GetLabelTransferAndUpload().text = "Transferring video...".t();
            TextFieldsReset();
        }

        /// <summary>
        /// Clears the progress value and restores the placeholder texts. Both stages call it, so
        /// numbers from the transfer stage do not carry over into the upload stage.
        /// </summary>
        private void TextFieldsReset()
        {
            GetPercentageSizeIndicatorText().text = "";
            GetProgressBarImage().fillAmount = 0;
            GetTimeRemainingText().text = "Initializing time remaining...".t();
            GetVideoLengthText().text = "Initializing video Length...".t();
            GetLabelCancelTransferUploadLabel().text = "Cancel Upload".t();
        }

        /// <summary>
        /// Uses the same panel layout as Setup, but shows the cancel button and switches the label
        /// to the uploading text.
        /// </summary>
        public void ShowUploadAndProcess()
        {
            GetProgressBarImage().fillAmount = 0;
            GetPanelTransferUploadVideo().SetActive(true);
            GetPanelWalkComplete().SetActive(false);
            GetPanelReconnectToWifi().SetActive(false);
            GetPanelVideoProcessInCloud().SetActive(false);
            GetCancelUploadButton().gameObject.SetActive(true);
            GetLabelTransferAndUpload().text = "Uploading video...".t();
            TextFieldsReset();
        }

        /// <summary>
        /// value is shown as given, and size sets the bar fill. Unity clamps Image.fillAmount to
        /// 0..1, so callers pass a fraction; for example, 0.25 gives a quarter-full bar.
        /// </summary>
        public void UpdatePercentageSizeIndicator(string value, float size)
        {
            GetPercentageSizeIndicatorText().text = value;
            GetProgressBarImage().fillAmount = size;
        }

        public void UpdateTimeRemaining(string value)
        {
            GetTimeRemainingText().text = value;
        }

        /// <summary>
        /// Shows only the walk-complete panel. It is also the target of the back button on the
        /// Wi-Fi panel.
        /// </summary>
        public void SetTransferUploadProcessComplete()
        {
            GetPanelTransferUploadVideo().SetActive(false);
            GetPanelWalkComplete().SetActive(true);
            GetPanelReconnectToWifi().SetActive(false);
            GetPanelVideoProcessInCloud().SetActive(false);
        }

        /// <summary>
        /// Shows only the cloud-processing panel once uploading has finished.
        /// </summary>
        public void UploadingVideoComplete()
        {
            GetPanelTransferUploadVideo().SetActive(false);
            GetPanelWalkComplete().SetActive(false);
            GetPanelReconnectToWifi().SetActive(false);
            GetPanelVideoProcessInCloud().SetActive(true);
        }

        /// <summary>
        /// Every other panel is hidden either way. Passing false leaves all four panels hidden, so
        /// the caller has to show another one afterwards.
        /// </summary>
        public void ToggleWifiScreen(bool activate)
        {
            GetPanelTransferUploadVideo().SetActive(false);
            GetPanelWalkComplete().SetActive(false);
            GetPanelReconnectToWifi().SetActive(activate);
            GetPanelVideoProcessInCloud().SetActive(false);
        }
    }
}
