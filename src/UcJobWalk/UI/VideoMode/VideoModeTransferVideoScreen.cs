/*
 * Shows the progress screen for transferring and uploading a video. setupUiLinks stores the link
 * map and screen, hides the cancel button and sets the starting texts; every getter below looks
 * its element up in that map, so none may be called before it. The public update methods write
 * progress text, bar fill and remaining time, and the completion method closes the screen.
 */
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi.Util;

namespace UcJobWalk.UI.VideoMode
{
    /// <summary>
    /// The interface's members are met by the public update and completion methods below.
    /// </summary>
    public class VideoModeTransferVideoScreen : MenuOverlayV2, IVideoModeTransferUploadScreensModelDelegate
    {
        private string prefabName;
        public GameObject prefab;
        private UiInjectionLinkMap map;
        private SimpleUiScreen ui;

        private const string LabelTransferUpload = "label-transfer-upload";
        private const string VideoProgressBar = "video-progress-bar";
        private const string CancelUpload = "cancel-upload";
        private const string PercentageSizeIndicator = "percentage-size-indicator";
        private const string TimeRemaining = "time-remaining";
        private const string CancelTransferUploadLabel = "cancel-transfer-upload-label";

        public VideoModeTransferVideoScreen(string prefabName) : base(prefabName, null)
        {
            this.prefabName = prefabName;
        }

        public override void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map)
        {
            // The child is named after the prefab name given to the constructor.
            prefab = target.aEx_GetOrAddChild("Prefab_" + prefabName);
            this.map = map;
            this.ui = ui;
            // The cancel button starts hidden, and callers can reach it through
            // GetCancelUploadButton.
            GetCancelUploadButton().gameObject.SetActive(false);
            GetLabelTransferAndUpload().text = Tex.t("Transferring video...");
            TextFieldsReset();
        }

        public Button GetCancelUploadButton()
        {
            return UiInjectionsExtensions.getTargetComp<Button>(map, CancelUpload);
        }

        private Text GetTimeRemainingText()
        {
            return UiInjectionsExtensions.getTargetComp<Text>(map, TimeRemaining);
        }

        private Text GetLabelTransferAndUpload()
        {
            return UiInjectionsExtensions.getTargetComp<Text>(map, LabelTransferUpload);
        }

        public void CancelAndCloseScreen()
        {
            ui.cancelAndCloseScreen();
        }

        private Text GetPercentageSizeIndicatorText()
        {
            return UiInjectionsExtensions.getTargetComp<Text>(map, PercentageSizeIndicator);
        }

        private Image GetProgressBarImage()
        {
            return UiInjectionsExtensions.getTargetComp<Image>(map, VideoProgressBar);
        }

        /// <summary>
        /// Clears the percentage text, empties the bar and shows a placeholder until the first time
        /// estimate arrives.
        /// </summary>
        private void TextFieldsReset()
        {
            GetPercentageSizeIndicatorText().text = "";
            GetProgressBarImage().fillAmount = 0;
            GetTimeRemainingText().text = Tex.t("Initializing...");
        }

        /// <summary>
        /// size goes straight into Image.fillAmount, which Unity keeps in 0 to 1, so 0.25 fills a
        /// quarter of the bar.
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
        /// Finishing does no more than close the screen, the same as cancelling.
        /// </summary>
        public void SetTransferUploadProcessComplete()
        {
            CancelAndCloseScreen();
        }
    }
}
