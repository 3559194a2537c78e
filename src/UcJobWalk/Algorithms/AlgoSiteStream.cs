/*
 * Configures a 360 camera for site streaming and uploads the resulting project, plus a one-button
 * overlay screen. setupSiteStream runs as a chain: reset the camera connection, ensure a logged-in
 * user, exchange the session for a site-stream one, ask whether the camera plugin is running, then
 * start or reconfigure it. Each stage advances one progress key, and the final callback hands off
 * to onCameraConfigured, which flags the slide's live stream, saves container status and uploads
 * the project before showing the connected screen.
 */
using System;
using System.Threading.Tasks;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcJobWalk.Osc;
using UcJobWalk.SiteStream;
using RenraVo;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using RenraVo.SimpleUi;
using ZentaFen;


using UcJobWalk.UI;
using CaldaDor.DataModel;
using GalroLia.Osc;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk.Algorithms
{
    class SiteStreamHowToOverlayUI : UiScreen
    {
        Action OnOKClicked;

        public SiteStreamHowToOverlayUI(Action OnOKClicked)
        {
            this.OnOKClicked = OnOKClicked;
        }

        /// <summary>
        /// Loads the overlay prefab under target; its OK button closes the screen before invoking
        /// the stored callback.
        /// </summary>
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            var go = target.aEx_addChild(RenraVo.SimpleUi.Util.IO.loadPrefab("SiteStreamHowToOverlay"));
            var layoutMap = go.createUiInjectionLinkMap();

            layoutMap.setupButton("button-ok", (a) =>
            {
                ui.cancelAndCloseScreen();
                OnOKClicked.InvokeIfNotNull();
            });
        }
    }

    public static class AlgoSiteStream
    {
        /// <summary>
        /// Progress goes 0, 10, 20, 30, then 100 on the setupSiteStream key, and the error path
        /// also sends 100. The returned task completes once the first delayed step is scheduled, so
        /// awaiting it does not wait for camera configuration.
        /// </summary>
        public static async Task setupSiteStream(SimpleUiScreen ui, Project project, Slide currentSlide)
        {
            Cam360Manager.destroyInstance(Cam360Manager.getConnection());
            var camWifiClientConnection = CameraWiFiClientConnection.instance();
            ProgressScreen.showProgress("setupSiteStream", 0, true, null);

            await UserManager.Instance.getLoggedInUserAndShowLoginScreenIfNotLoggedIn(ui);
            // Read after login, so the session belongs to the user who is now logged in.
            var validJsession = UserManager.Instance.getJsessionFromCookie();

            ProgressScreen.showProgress("setupSiteStream", 10, true, null);

            // must wait a little bit for camera connection reestablished to "camera.local" to upload new credentials
            MainThread.getInstance().execAfterXSec(.3f, () =>
            {
                ProgressScreen.showProgress("setupSiteStream", 20, true, null);

                SiteStreamHelper.getJsessionViaToken(validJsession, (jsessionForSiteStream) =>
                {
                    ProgressScreen.showProgress("setupSiteStream", 30, true, null);
                    MainThread.getInstance().execAfterXSec(.3f, () =>
                    {
                        // A stopped plugin is started and configured, while a running one is only
                        // reconfigured, both with project id, slide id and site-stream session.
                        camWifiClientConnection.isPlugginRunning((isRunning) =>
                        {
                            ProgressScreen.showProgress("setupSiteStream", 100, true, null);

                            if (!isRunning)
                            {
                                JobWatchPluginHelper.startConfiguringJobWatchPlugin(ui, camWifiClientConnection, project.id, currentSlide.sId.ToString(), jsessionForSiteStream, (connected) =>
                                {
                                    onCameraConfigured(ui, project, currentSlide, jsessionForSiteStream, connected).LogTaskErrors();
                                });
                            }
                            else
                            {
                                JobWatchPluginHelper.configureRunningPlugin(ui, camWifiClientConnection, jsessionForSiteStream, project.id, currentSlide.sId.ToString(), (connected) =>
                                {
                                    onCameraConfigured(ui, project, currentSlide, jsessionForSiteStream, connected).LogTaskErrors();
                                });
                            }
                        });
                    });
                }, (e) =>
                {
                    Log.e(e, null);
                    Toast.show(e.Message, lengthLong: true);
                    ProgressScreen.showProgress("setupSiteStream", 100, true, null);
                });
            });
        }

        /// <summary>
        /// On failure, shows a toast and logs only whether the session was empty, never its value.
        /// On success, creates the live stream if missing, flags it configured, saves container
        /// status, sets the project to CREATED then READY_TO_UPLOAD and uploads it. Upload errors
        /// update progress and status text and are rethrown, so the connected screen appears only
        /// after a successful upload.
        /// </summary>
        static async Task onCameraConfigured(SimpleUiScreen ui, Project project, Slide currentSlide, string jsessionForSiteStream, bool connected)
        {
            if (!connected)
            {
                Toast.show(Tex.t("Configuration failed!"), lengthLong: true);
                Log.e("Configuration failed, jsessionForSiteStream is " + (string.IsNullOrEmpty(jsessionForSiteStream) ? "empty" : "set"));
            }
            else
            {
                if (currentSlide.livestream == null)
                {
                    currentSlide.livestream = new LiveStream();
                }

                currentSlide.livestream.isConfigured = true;
                ProgressScreen.showProgress("uploading-site-stream", 0, true, Tex.t("Please wait\nuploading configuration..."));
                await TourManager.getSlideContainer(project).updateStatusV2(project);
                ProgressScreen.showProgress("uploading-site-stream", 50, true, Tex.t("Please wait\nuploading configuration..."));

                project.setStatus(HoloStatus.CREATED);
                project.setStatus(HoloStatus.READY_TO_UPLOAD);
                HoloUploadHelper.instance(true);
                try
                {
                    await UploadHoloV3.startUploadingJWProject(project);
                    EventBus.Broadcast<Project, string>("Update project status", project, Tex.t("Uploading...") + " 100 %");
                    ProgressScreen.showProgress("uploading-site-stream", 100, true, Tex.t("Please wait\nuploading configuration..."));

                }
                catch (Exception)
                {
                    // Both the project task progress and the site-stream progress are closed at
                    // 100 before the exception is rethrown.
                    ProgressScreen.showProgress(project.getProjectTaskName(), 100, false);
                    ProgressScreen.showProgress("uploading-site-stream", 100, true, Tex.t("Please wait\nuploading configuration..."));
                    EventBus.Broadcast<Project, string>("Update project status", project, Tex.t("Upload Error! Please try again later"));
                    throw;
                }

                ui.show(new SiteStreamConnectedUI(project, currentSlide.sId), false);
            }
        }
    }
}
