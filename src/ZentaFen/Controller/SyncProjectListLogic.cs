/*
 * Syncs the device's project list with the server and adds chosen online projects to the device.
 * Background work runs as tasks whose continuations log any failure and then post callbacks to the
 * main thread through MainThread.InvokeAsync. Listing walks every page of recent projects and
 * drops those already in the shown list. Downloading registers each selected project with
 * ProjectStatusManager and syncs it in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcRest;
using RenraVo.SimpleUi.UI.ListUi;


namespace ZentaFen.Controller
{
    public static class SyncProjectListLogic
    {
        public static async Task syncToursWithWebV2()
        {
            // When the check reports no connection, nothing is synced and the login state is left
            // unchanged.
            var hasInternet = await InternetConnectionHelper.hasInternetV2(1.5f);
            if (hasInternet)
            {
                // Key of the returned pair says whether the logged-in user is still valid. A user
                // who is not valid is logged out with an empty callback instead of syncing.
                var isUserValid = (await HoloRestHelper.getLoggedInUserV2()).Key;
                if (isUserValid)
                    ProjectStatusManager.syncHolos();
                else
                    UserManager.InstanceV2(null).logoutV2(_ => { });
            }
        }

        /// <summary>
        /// Loads all pages of the user's online projects and hands on those not yet in shownList
        /// (the projects on the device), each unselected.
        /// </summary>
        public static void onOnlineProjectClickedV2(FilterableList<Pair<Project, bool>> shownList, SimpleUiScreen ui, Action<List<Pair<Project, bool>>> onOnlineProjectsLoaded)
        {
            loadOnlineProjectsNotOnDevice(shownList).ContinueWith(task =>
            {
                // On failure the error is logged and onOnlineProjectsLoaded is never called.
                if (task.IsFaulted)
                {
                    Log.e(task.Exception);
                    return;
                }
                MainThread.InvokeAsync(() => onOnlineProjectsLoaded(task.Result));
            });
        }

        private static async Task<List<Pair<Project, bool>>> loadOnlineProjectsNotOnDevice(FilterableList<Pair<Project, bool>> shownList)
        {
            var recentProjects = new RestV2ProjectsRoute.RecentProjectsList();
            var onlineProjects = new List<Project>();
            // Pages load one after another until none is left, and the callback appends each
            // page's projects.
            while (recentProjects.isNewPageAvailable)
            {
                await recentProjects.loadNextPageV2(page => onlineProjects.AddRange(page));
            }
            return onlineProjects.Where(p => !shownList.ContainsProjectV2(p))
                .Select(p => new Pair<Project, bool>(p, false)).ToList();
        }

        /// <summary>
        /// Adds the selected online projects to the device list and downloads them, only their
        /// layout when downloadLayoutOnly is set and not all assets are forced; onDone runs after
        /// the last one.
        /// </summary>
        public static void OnOnlineProjectSelectedV3(FilterableList<Pair<Project, bool>> shownList, List<Project> selectedProjects,
            bool downloadLayoutOnly, bool forceDownloadAllAssets, Action onDone)
        {
            // Only the layout is downloaded when that is requested and not forced.
            // downloadLayoutOnly true with forceDownloadAllAssets true still downloads everything.
            downloadProjects(selectedProjects, downloadLayoutOnly && !forceDownloadAllAssets).ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    Log.e(task.Exception);
                }
                // onDone runs on the main thread even when a download failed, after the error has
                // been logged.
                MainThread.InvokeAsync(onDone);
            });
        }

        private static async Task downloadProjects(List<Project> projects, bool downloadLayoutOnly)
        {
            // Sequential: a failing sync ends the loop, so later projects are neither added nor
            // downloaded.
            foreach (var project in projects)
            {
                ProjectStatusManager.addOrReplaceProject(project);
                await project.syncProjectAndAssetsV2(downloadLayoutOnly);
            }
        }
    }
}
