using System;
using System.Collections.Generic;
using System.Linq;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI.Helper;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using ZentaFen;
using UnityEngine;

namespace EltaZo {
    /// <summary>
    /// Opens the offline viewer and downloads the assets of a project for the HoloViewer app. A
    /// project is downloaded once at a time: a second request for a running download is ignored.
    /// </summary>
    public static class AfterLifeHelper {
        static readonly HashSet<string> runningDownloads = new HashSet<string>();

        public static void openZenteRioViewer(this SimpleUiScreen ui, Project proj, bool isFreshDownloaded = false) {
            var viewer = ZenterioV2.instance(true);
            viewer.initHoloplayer(ui, proj, isFreshDownloaded);
            viewer.showFirstSlide(ui);
        }

        public static void OnDownloadFailed(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
            f.initTransformStretchMiddle(target.aEx_addChild(f.newText(
                "The download of the project failed. Please try again later...")));
        }

        /// <summary>
        /// The archived projects of the logged-in user whose state is ready to download.
        /// </summary>
        public static void getTheProjectsThatIsReadyToDownload(Action<List<Project>> onProjectsReady, Action onNoProjectReady) {
            HoloRestHelper.getArchivedProjects(projects => {
                var ready = projects?.Where(p => p != null && p.archivingState == Project.STATE_ARCHIVED_READY_TO_DOWNLOAD).ToList();
                if (ready.isNullOrEmpty()) {
                    onNoProjectReady.InvokeIfNotNull();
                } else {
                    onProjectsReady(ready);
                }
            }, err => {
                Log.e(err);
                onNoProjectReady.InvokeIfNotNull();
            });
        }

        /// <summary>
        /// Without a logged-in user nothing happens; otherwise the first project that is ready to
        /// download is downloaded.
        /// </summary>
        public static void downloadProjectIfLoggedIn(this SimpleUiScreen ui) {
            if (UserManager.Instance.loggedInUser == null) {
                return;
            }

            getTheProjectsThatIsReadyToDownload(projects => {
                ui.downloadProjectAssets(projects.First().id);
            }, null);
        }

        /// <summary>
        /// Loads the project's details from the server, stores it on the device and downloads its
        /// assets.
        /// </summary>
        public static async void downloadProjectAssets(this SimpleUiScreen ui, string projId) {
            if (projId.isNullOrEmpty() || runningDownloads.Contains(projId)) {
                return;
            }

            Project proj;
            try {
                proj = await HoloRestHelper.downloadProjectDetailsForIdV2(projId);
            }
            catch (Exception e) {
                Log.e(e);
                TransparentOverlay.showOverlay(OnDownloadFailed);
                return;
            }

            ui.continueDownloadAssets(proj);
        }

        /// <summary>
        /// Downloads the slide container and the assets of the project while the download screen
        /// shows the progress, then marks the download completed on the server and opens the
        /// viewer.
        /// </summary>
        public static async void continueDownloadAssets(this SimpleUiScreen ui, Project proj) {
            if (!runningDownloads.Add(proj.id)) {
                return;
            }

            var downloadQueue = new TaskQueueV3<bool>(5);
            Action closeDownloadScreen = null;

            try {
                var projFolder = proj.getProjectFolder();
                proj.saveProjectToJson(projFolder);
                ProjectStatusManager.addOrReplaceProject(proj);
                ui.show(new DownloadUIScreenV2(proj, downloadQueue, close => closeDownloadScreen = close), false);
                proj.setStatus(HoloStatus.Downloading, Tex.t("Downloading..."));

                var slideContainer = await proj.downloadNeededSlideJsonV3(projFolder, downloadQueue);
                proj.setSlideContainer(slideContainer);
                await proj.downloadSelectedAssetsProjectV2(downloadQueue);
                proj.lastDownloadedAt = DateTime.UtcNow.toUnixTimestamp();
                proj.setStatusToSynced();
                proj.saveProjectToJson(projFolder);
            }
            catch (Exception e) {
                Log.e(e);
                runningDownloads.Remove(proj.id);
                proj.setStatusToDownloadError(Tex.t("Project was not fully downloaded"));
                closeDownloadScreen.InvokeIfNotNull();
                TransparentOverlay.showOverlay(OnDownloadFailed);
                return;
            }

            runningDownloads.Remove(proj.id);
            try {
                await HoloRestHelper.setProjToDownloadCompleted(proj);
            }
            catch (Exception e) {
                Log.e(e);
            }

            closeDownloadScreen.InvokeIfNotNull();
            ui.openZenteRioViewer(proj, true);
        }
    }
}
