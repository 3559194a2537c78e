/*
 * Uploads tours that are waiting for upload, one project at a time. Once internet is available it
 * logs the user in and picks the first pending tour. It marks that tour as preparing, loads its
 * slide container and, on the main thread, sets the access level and starts the upload. Each
 * finished upload looks for the next pending tour, so the chain runs until none are left or
 * something is busy.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using JallaRex;
using ZentaFen;
using UcHoloplayer.DataModel;
using System;
using UnityEngine;
using UcHoloplayer.UI;
using UcRest;
using UcHoloplayer;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using static RenraVo.SimpleUi.TaskExtensions;
using static RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast;
using CaldaDor.DataModel;
using UcJobWalk;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace GalroLia
{
    public class TourSyncHelper
    {
        public static async Task uploadWhenInternetAvailableV2()
        {
            // Waits according to the user's WiFi-only upload setting, then starts the upload with
            // hasInternet set to true.
            await InternetConnectionHelper.waitForInternet(JobWalkSettings.getUploadSettingsWiFiOnlyEnabled());
            await startUploadHelper(true);
        }

        private static async Task startUploadHelper(bool hasInternet)
        {
            var tours = ProjectStatusManager.getToursWithStatus(HoloStatus.pendingUpload);
            if (!tours.isNullOrEmpty<Project>())
            {
                // The toast appears only when this is called with false; the upload attempt runs
                // either way.
                if (!hasInternet)
                {
                    show("Can't connect to internet. Check internet connection!".t());
                }
                await loginUserAndTryToUploadAllToursAsHolos(JobWalkStart.getMainScreen());
            }
        }

        private static async Task loginUserAndTryToUploadAllToursAsHolos(SimpleUiScreen ui)
        {
            ProgressScreen.showProgress("loginUserAndTryToUploadAllToursAsHolos", progressPercentage: 0);

            // A null user makes the method call itself again, requesting the user until one is
            // returned.
            HoloUser user = await UserManager.Instance.getLoggedInUserAndShowLoginScreenIfNotLoggedIn(ui);
            if (user != null)
            {
                if (!JobWalkSettings.getLogoutEnabled())
                {
                    JobWalkSettings.setLogoutEnabled(true);
                }
                // Not awaited: the upload chain continues through callbacks, and the progress is
                // set to 100 as soon as this call returns.
                uploadNextFoundPendingHolo(user);
            }
            else
            {
                await loginUserAndTryToUploadAllToursAsHolos(ui);
            }

            ProgressScreen.showProgress("loginUserAndTryToUploadAllToursAsHolos", progressPercentage: 100);
        }

        private static bool uploadNextFoundPendingHolo(HoloUser holoUser)
        {
            List<Project> pendingUploadProjects = ProjectStatusManager.getToursWithStatus(HoloStatus.pendingUpload);
            if (pendingUploadProjects.isNullOrEmpty())
            {
                return false;
            }
            // A tour in the preparing state means an upload is already being set up, so no second
            // one starts.
            var list1 = ProjectStatusManager.getToursWithStatus(HoloStatus.preparing);
            if (!list1.isNullOrEmpty())
            {
                return false;
            }
            if (queuesAreBusy())
            {
                return false;
            }
            uploadFirstProjectFound(holoUser, pendingUploadProjects);
            return false;
        }

        private static void uploadFirstProjectFound(HoloUser holoUser, List<Project> pendingUploadProjects)
        {
            if (pendingUploadProjects.isNullOrEmpty())
            {
                return;
            }
            if (queuesAreBusy())
            {
                return;
            }
            // The first project is removed from the list so that, if its preparation fails, the
            // recursive call below tries the next one. For example, with tours A, B and C, if A
            // fails then B is prepared next.
            Project proj = pendingUploadProjects[0];

            pendingUploadProjects.Remove(proj);
            if (proj == null) return;
            try
            {
                prepareProjectToUpload(holoUser, proj, (onPreparedUpload) =>
                {
                    if (!onPreparedUpload)
                    {
                        uploadFirstProjectFound(holoUser, pendingUploadProjects);
                    }
                });
            }
            catch (Exception e)
            {
                Log.e(e);
            }
        }

        private static void prepareProjectToUpload(HoloUser holoUser, Project projToUpload, Action<bool> onProjectPreparedUploaded)
        {
            // Marking the tour as preparing before the async load makes uploadNextFoundPendingHolo
            // refuse to start another tour in the meantime.
            projToUpload.setStatus(HoloStatus.preparing);

            TourManager.getSlideContainerAsync(projToUpload, sc =>
            {
                SlideContainer container = sc;
                // Whichever thread delivers the container, status changes and upload setup run on
                // the main thread.
                MainThread.Invoke(() =>
                {
                    if (container != null)
                    {
                        // A tour without slides has nothing to upload, so it is set to ready and
                        // reported as not prepared, which moves on to the next pending tour.
                        if (container.slides.isNullOrEmpty<Slide>())
                        {
                            projToUpload.status = HoloStatus.ready;

                            projToUpload.setStatus(HoloStatus.ready);
                            onProjectPreparedUploaded?.Invoke(false);
                            return;
                        }

                        if (JobWalkSettings.getUploadSettingsWiFiOnlyEnabled())
                        {
                            // With WiFi-only upload enabled, a switch to mobile data drops the
                            // project's upload queue and marks the project with an upload error
                            // that explains how to continue.
                            HoloUploadHelper.addEventListenerOnInetChangedOnDataMode(projToUpload, delegate
                            {
                                HoloUploadHelper.instance(false).removeQueueFromUploadQueuePool(projToUpload);
                                projToUpload.setStatusToUploadError("Upload cancelled.\nJWA is using mobile carrier network.\nPlease connect to internet via WiFi or disable \"Upload/Download via WiFi only\" in JWA's settings.".t());
                            });
                        }

                        if (IElementManager.instance(projToUpload) == null)
                        {
                            IElementManager.initIElementManager(projToUpload);
                        }

                        TourSyncHelper.prepareUpload(holoUser, projToUpload, container);
                        onProjectPreparedUploaded?.Invoke(true);
                        return;
                    }
                    // if container null
                    projToUpload.setStatus(HoloStatus.pendingUpload);
                    onProjectPreparedUploaded?.Invoke(false);
                });
            });

        }

        private static bool queuesAreBusy()
        {
            // Any queue left in the pool counts as busy, and that case is logged.
            if (HoloUploadHelper.instance(true).getUploadQueuePoolSize() > 0)
            {
                Log.e("prepareHoloForUpload canceled because there are still tasks in the queues");
                return true;
            }
            return false;
        }

        private static void prepareUpload(HoloUser holoUser, Project projToUpload, SlideContainer container)
        {
            if (projToUpload.accessLevel.isNullOrEmpty())
            {
                if (holoUser != null)
                {
                    // A user who is allowed unlisted uploads for this project gets "unlisted",
                    // otherwise "public". The recursive call then finds the level set and starts
                    // the upload.
                    projToUpload.accessLevel = holoUser.unlistedAllowed(projToUpload) ? "unlisted" : "public";
                }

                prepareUpload(holoUser, projToUpload, container);
            }
            else
            {
                uploadProject(projToUpload, holoUser).LogTaskErrors();
            }
        }

        internal static async Task uploadProject(Project holoProjToUpload, HoloUser holoUser)
        {
            try
            {
                await UploadHoloV3.startUploadingJWProject(holoProjToUpload);
            }
            catch
            {
                // On failure the project's progress entry is set to 100 before rethrowing, so the
                // error still reaches LogTaskErrors or the awaiting caller.
                ProgressScreen.showProgress(holoProjToUpload.getProjectTaskName(), 100, false);
                throw;
            }
            if (holoProjToUpload.isStatusSynced())
            {
                RateAppManager.showRateAppIfNeeded(new FirstSuccessUploadEventRule());
            }
            SpotMetrics.uploadAllMetricsFor(holoProjToUpload);

            // Chains to the next pending tour once metrics are uploaded.
            uploadNextFoundPendingHolo(holoUser);
        }

    }
}
