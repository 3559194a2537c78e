using System;
using System.Threading.Tasks;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UnityEngine;
using ZentaFen.Controller;
using UcRest;

namespace ZentaFen.BusinessLogic
{
    /// <summary>
    /// What the project details screens do: sync, permissions, upload, time travel on a sheet and
    /// the debug report to support.
    /// </summary>
    public static class ProjectDetails
    {
        /// <summary>
        /// Syncs the project with the server; onSynced or onFailed runs afterwards.
        /// </summary>
        public static void syncProject(Project holo, Action onSynced, Action onFailed)
        {
            holo.syncProject().ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    Log.e(task.Exception);
                    MainThread.InvokeAsync(onFailed);
                }
                else
                {
                    MainThread.InvokeAsync(onSynced);
                }
            });
        }

        /// <summary>
        /// Reads the current user's rights on the project from the server.
        /// </summary>
        public static void updateHoloPermission(Project holo, Action onUpdated, Action<string> onError)
        {
            holo.downloadRemoteHoloProjectV2(null).ContinueWith(task =>
            {
                MainThread.InvokeAsync(() =>
                {
                    if (task.IsFaulted)
                    {
                        onError?.Invoke(task.Exception.InnerException?.Message);
                        return;
                    }
                    holo.currentUserRights = task.Result.data.currentUserRights;
                    holo.saveToJson();
                    onUpdated?.Invoke();
                });
            });
        }

        /// <summary>
        /// A logged-in user without an active plan may not edit.
        /// </summary>
        public static bool isNotEditableForCurrentUser(Project holo)
        {
            return UserManager.Instance.loggedInUser.isInactiveUser();
        }

        /// <summary>
        /// Marks a project with local changes as pending upload. Returns true when the upload can
        /// start now: there is internet and, with uploads on Wi-Fi only, no mobile data connection.
        /// </summary>
        public static async Task<bool> setProjectToPendingUploadifNeeded(Project project, bool uploadViaWifiOnly)
        {
            if (!project.isStatusWhereLocalChangesPossible())
            {
                return false;
            }
            if (!project.isStatusPendingUpload())
            {
                project.setStatus(HoloStatus.PENDING_UPLOAD);
            }
            if (!await InternetConnectionHelper.hasInternetV2(1.5f))
            {
                project.setStatusMessageInUi(Tex.t("Waiting for internet connection"));
                return false;
            }
            if (uploadViaWifiOnly && Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                project.setStatusMessageInUi(Tex.t("Waiting for WiFi connection"));
                return false;
            }
            return true;
        }

        public static void showFloorplanInTimetravelMode(SimpleUiScreen ui, Project holo, SlideContainer slideContainer, Slide floorplanSlide, double maxTimeTravelIntervalInH = 0)
        {
            IoC.inject<HoloDetailsScreenController>(holo).ShowFloorplan(ui, holo, slideContainer, floorplanSlide, maxTimeTravelIntervalInH);
        }

        /// <summary>
        /// Uploads the project's debug files (retrying up to uploadRetries times) and opens a mail to
        /// support with the link.
        /// </summary>
        public static async Task sendDebugCode(SimpleUiScreen ui, Project proj, bool showProgress = false, int uploadRetries = 0)
        {
            if (showProgress)
            {
                ProgressScreen.showProgress("sendDebugCode", 0, true);
            }
            try
            {
                for (var attempt = 0; ; attempt++)
                {
                    try
                    {
                        var response = await proj.uploadDebugZip();
                        ShareHelper.sendMail(Constants.supportEmail, "Debug information for project " + proj,
                            "Debug information: " + response.uploadUrl);
                        return;
                    }
                    catch (Exception e) when (attempt < uploadRetries)
                    {
                        Log.e(e);
                    }
                }
            }
            finally
            {
                if (showProgress)
                {
                    ProgressScreen.showProgress("sendDebugCode", 100, true);
                }
            }
        }
    }
}
