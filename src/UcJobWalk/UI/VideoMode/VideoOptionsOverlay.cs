/*
 * Offers upload, delete and close for one pending video, shown as an overlay. Upload waits for a
 * Wi-Fi check, shows a progress panel fed by a model, and runs the upload with a cancellation
 * token the progress panel can cancel. On success it shows a final panel, closes the overlay and
 * broadcasts "EventDeleteVideoToUploadFromList" so the menu drops the entry; delete removes the
 * video from the project and sends the same broadcast. Errors close the overlay and either show a
 * dialog or offer a retry.
 */
using System;
using System.Threading.Tasks;
using UcGoogleAnalytics;
using static ZentaFen.Controller.ProjectAPIV2Requests;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.UI;
using static RenraVo.SimpleUi.UI.Helper.DialogBoxOverlayV2;
using CaldaDor.DataModel;
using static HoloUploadHelper;

namespace UcJobWalk.UI.VideoMode
{
    public class VideoOptionsOverlay : MenuOverlayV2
    {
        readonly Pair<Project, VideoToUpload> projectAndVideoToUpload;
        public VideoOptionsOverlay(string prefabName, Pair<Project, VideoToUpload> sheetAndVideoToUpload) : base(prefabName, null)
        {
            this.projectAndVideoToUpload = sheetAndVideoToUpload;
        }

        public override void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map)
        {
            var project = projectAndVideoToUpload.first;
            var videoToUpload = projectAndVideoToUpload.second;
            UiInjectionsExtensions.setupText(map, "VideoOptionsHeader", videoToUpload.name);

            UiInjectionsExtensions.setupButton(map, "UploadVideoButton",
                (GameObject a) =>
                {
                    // Not awaited; LogTaskErrors is called on the task so a fault in it is logged.
                    UploadVideoFromVideoModeMenu(ui, videoToUpload, project, target).LogTaskErrors();
                });

            UiInjectionsExtensions.setupButton(map, "DeleteVideoButton",
                (GameObject a) =>
                {
                    AnalyticsHelper.TrackEventV2("videomode", "delete video", null);
                    RemoveVideoToUploadFromList(ui, projectAndVideoToUpload);
                });

            UiInjectionsExtensions.setupButton(map, "CloseButton",
                (GameObject a) =>
                {
                    ui.cancelAndCloseScreen();
                });
        }

        private async Task UploadVideoFromVideoModeMenu(SimpleUiScreen ui, VideoToUpload videoToUpload, Project project, GameObject target)
        {

            instance(true);

            // Nothing happens unless the Wi-Fi check reports true.
            var wifiCheckOK = await VideoModeGuideUI.ShowWiFiCheckPanel(target);
            if (wifiCheckOK)
            {
                var model = new VideoModeTransferUploadScreensModel();
                var cancellationToken = new System.Threading.CancellationTokenSource();
                VideoModeGuideUI.ShowProgressBarPanel(model, true, () => OnCancelUpload(cancellationToken, model));
                // Whole megabytes, rounded down: 5,242,880 bytes / 1024 = 5120, / 1024 = 5.
                int fileSize = (int)(videoToUpload.metaData.sizeInBytes / 1024L) / 1024;
                model.UpdateFileSize(fileSize);
                var justFileSizeAndLengthAnalytics = AnalyticsEventsHelper.getEventProperties_FileSizeAndVideoLength((long)fileSize, TimeSpan.FromSeconds(videoToUpload.metaData.videoLengthInSec));

                VideoModeFlowManager.SetVideoModeFlowState("upload");
                AnalyticsHelper.TrackEventV2("videomode", "start upload", justFileSizeAndLengthAnalytics);

                try
                {
                    // The callback passes each progress total to the model, which updates the
                    // progress panel.
                    await HoloUploadLogicV3.Upload360Video(project, videoToUpload.id, cancellationToken, (float total) =>
                    {
                        model.UpdateTransferPercentage(total);
                    });

                    model.UploadComplete();
                }
                catch (Exception ex)
                {
                    // The overlay closes before any error handling, so a cancelled upload just
                    // leaves quietly.
                    ui.cancelAndCloseScreen();

                    if (ex is OperationCanceledException)
                    {
                        return;
                    }
                    Log.e("VideoMode File Uploading Error:  " + ex.Message);
                    // This error type gets a dialog with the support address and resets the flow
                    // state, and no retry is offered.
                    if (ex is IElementProjectApiV2ProjectNotUsable)
                    {
                        showError(
                            Tex.t("Upload error"),
                            Tex.t("Video can’t be uploaded to the project. Please contact support for help ({0}).", Constants.supportEmail),
                            Tex.t("Close"),
                            () => { }
                        );
                        VideoModeFlowManager.SetVideoModeFlowState("none");
                    }
                    else
                    {
                        // The first callback retries by running this whole method again, Wi-Fi
                        // check included; the second does nothing.
                        VideoModeGuideUI.ShowErrorPanel(target,
                        () =>
                        {
                            UploadVideoFromVideoModeMenu(ui, videoToUpload, project, target).LogTaskErrors();
                        },
                        () =>
                        {

                        });
                    }

                    return;
                }

                // Reached only after a successful upload, since every failure path returns above.
                VideoModeFlowManager.SetVideoModeFlowState("none");
                AnalyticsHelper.TrackEventV2("videomode", "upload complete", justFileSizeAndLengthAnalytics);

                await VideoModeGuideUI.ShowFinalVideoProcessPanel(target);
                ui.cancelAndCloseScreen();
                EventBus.Broadcast("EventDeleteVideoToUploadFromList", projectAndVideoToUpload);
            }
        }

        /// <summary>
        /// Cancelling needs a confirmation; once confirmed, the token is cancelled after 100 ms and
        /// the model is told the upload is complete.
        /// </summary>
        private void OnCancelUpload(System.Threading.CancellationTokenSource cancellationToken, VideoModeTransferUploadScreensModel model)
        {
            VideoModeGuideUI.ShowCancellationRequestScreen(() =>
            {
                cancellationToken.CancelAfter(100);
                model.UploadComplete();
            });
        }

        /// <summary>
        /// Deletes from the project first, then closes the overlay, then tells the menu list to
        /// drop the same pair.
        /// </summary>
        private void RemoveVideoToUploadFromList(SimpleUiScreen ui, Pair<Project, VideoToUpload> projectAndVideoToUpdate)
        {
            projectAndVideoToUpdate.first.DeleteVideoFromVideoList(projectAndVideoToUpdate.second);
            ui.cancelAndCloseScreen();
            EventBus.Broadcast("EventDeleteVideoToUploadFromList", projectAndVideoToUpdate);
        }
    }
}
