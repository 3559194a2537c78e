/*
 * Shows the upload progress for one video in a single overlay. setupUiLinks finds or creates the
 * prefab child, registers it with the guide UI, resets the progress fields and wires the cancel
 * button to the supplied action. Callers then push progress through UpdatePercentageSizeIndicator
 * and UpdateTimeRemaining, and each call looks up its widget in the link map again.
 * SetTransferUploadProcessComplete ends the flow by unregistering the prefab and closing the
 * screen. Every getter reads map, so calling the update methods before setupUiLinks would
 * dereference a null map.
 */
using System;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.UI;
using static UiInjectionsExtensions;
using static RenraVo.SimpleUi.UI.Helper.DialogBoxOverlayV2;
using Text = UnityEngine.UI.Text;

namespace UcJobWalk.UI.VideoMode
{
    /// <summary>
    /// This is the standalone upload screen: a single progress view with a cancel button and no
    /// panel switching.
    /// </summary>
    public class VideoModeUploadVideoScreen : MenuOverlayV2, IVideoModeTransferUploadScreensModelDelegate
    {
        private const string LabelTransferUpload = "label-transfer-upload";
        private const string VideoProgressBar = "video-progress-bar";
        private const string CancelUpload = "cancel-upload";
        private const string PercentageSizeIndicator = "percentage-size-indicator";
        private const string TimeRemaining = "time-remaining";
        private const string CancelTransferUploadLabel = "cancel-transfer-upload-label";
        private string prefabName;
        private UiInjectionLinkMap map;
        private SimpleUiScreen ui;
        private GameObject target;
        private Action OnCancelUpload;
        /// <summary>
        /// This field is public and stays null until setupUiLinks assigns the prefab child. The
        /// same object is handed to the guide UI as the cancellation parent.
        /// </summary>
        public GameObject prefab;
        
        public SimpleUiScreen GetUi()
        {
            return ui;
        }
        
        public GameObject GetUiGameObject()
        {
            // This returns the target passed to setupUiLinks, which is the parent of the prefab
            // child, not prefab itself.
            return target;
        }

        public VideoModeUploadVideoScreen(string prefabName, Action OnCancelUpload)
            : base(prefabName)
        {
            this.prefabName = prefabName;
            // A null action is tolerated, because the cancel button invokes it with ?. and the tap
            // then does nothing.
            this.OnCancelUpload = OnCancelUpload;
        }

        public override void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map)
        {
            prefab = target.aEx_GetOrAddChild("Prefab_" + prefabName);
            // The prefab is registered as the cancellation parent.
            // SetTransferUploadProcessComplete clears it again before the screen closes.
            VideoModeGuideUI.SetCancellationParentGameObject(prefab);
            this.map = map;
            this.ui = ui;
            this.target = target;
            // map is assigned just above, and the label and field lookups here depend on it. Keep
            // the assignment before them.
            GetLabelTransferAndUpload().text = "Uploading video...".t();
            TextFieldsReset();
            
            // Cancel Upload
            map.setupButton(
            CancelUpload,
            delegate { OnCancelUpload?.Invoke(); });
        }

        private Text GetTimeRemainingText()
        {
            return map.getTargetComp<Text>(TimeRemaining);
        }

        private Text GetLabelTransferAndUpload()
        {
            return map.getTargetComp<Text>(LabelTransferUpload);
        }

        public void CancelAndCloseScreen()
        {
            // ui is only set in setupUiLinks, so calling this earlier fails on a null reference.
            ui.cancelAndCloseScreen();
        }

        private Text GetPercentageSizeIndicatorText()
        {
            return map.getTargetComp<Text>(PercentageSizeIndicator);
        }

        private Image GetProgressBarImage()
        {
            return map.getTargetComp<Image>(VideoProgressBar);
        }

        private Text GetLabelCancelTransferUploadLabel()
        {
            return map.getTargetComp<Text>(CancelTransferUploadLabel);
        }
        
        private void TextFieldsReset()
        {
            // The percentage is cleared and the fill zeroed, so no earlier values show before the
            // first progress update arrives.
            GetPercentageSizeIndicatorText().text = "";
            GetProgressBarImage().fillAmount = 0;
            GetTimeRemainingText().text = "Initializing...".t();
            GetLabelCancelTransferUploadLabel().text = "Cancel Upload".t();
        }

        public void UpdatePercentageSizeIndicator(string value, float size)
        {
            GetPercentageSizeIndicatorText().text = value;
            // size goes to fillAmount unchanged, and Unity clamps it to 0..1. For example, 0.25
            // fills a quarter of the bar and 1.5 shows a full bar.
            GetProgressBarImage().fillAmount = size;
        }

        public void UpdateTimeRemaining(string value)
        {
            // The text is shown exactly as passed, with no formatting applied here.
            GetTimeRemainingText().text = value;
        }

        /// <summary>
        /// Completing the upload clears the cancellation parent first and then closes this screen.
        /// </summary>
        public void SetTransferUploadProcessComplete()
        {
            VideoModeGuideUI.SetCancellationParentGameObject(null);
            CancelAndCloseScreen();
        }
    }
}
