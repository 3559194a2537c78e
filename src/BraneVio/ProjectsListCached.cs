using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UcHoloplayer;
using ZentaFen;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace BraneVio
{
    /// <summary>
    /// Holds Tour projects previously loaded from server. Keeps it saved so we don't have to load it from server every time menu is opened.
    /// </summary>
    public class ProjectsListCached : MonoBehaviour
    {
        /// <summary>
        /// Null means the next loadNextRecentProjectsPage starts a fresh paging request.
        /// initProjectList resets it.
        /// </summary>
        private RestV2ProjectsRoute.RecentProjectsList recentProjectsRequest = null;


        //we store the local project list here once?! so we can check at all times for not uploaded stuff!
        private FilterableList<Pair<Project, bool>> localProjectList;
        public static ProjectsListCached InstanceV2(object caller)
        {
            return IoC.injectComp<ProjectsListCached>(caller, true);
        }

        /// <summary>
        /// inits the projectlist, not loading anything yet
        /// </summary>
        public async Task initProjectList(FilterableList<Pair<Project, bool>> onlineProjectList)
        {
            // Without a logged-in user nothing is loaded and the lists stay as they were.
            if (UserManager.InstanceV2(this).loggedInUser == null)
                return;
            localProjectList = ProjectStatusManager.getTours();

            // The caller's list is filled in place, so any UI holding it sees the updates.
            onlineProjects = onlineProjectList;
            recentProjectsRequest = null;

            //this starts loading in 0
            await asyncLoadOnlineProjectsForUser();
        }

        public FilterableList<Pair<Project, bool>> onlineProjects
        {
            get; private set;
        }

        public void resetList()
        {
            if(onlineProjects == null)
            {
                onlineProjects = new FilterableList<Pair<Project, bool>>(new List<Pair<Project, bool>>());
            } else
            {
                onlineProjects.Clear();
            }
        }

        public async Task<bool> asyncLoadOnlineProjectsForUser()
        {
            if (UserManager.InstanceV2(this).loggedInUser == null)
                return false;

            //this goes into onNewOnlineProjectArrived
            bool recentWorked = await loadNextRecentProjectsPage();

            bool sharedWorked = false;
            try
            {
                sharedWorked = await loadAllSharedProjects();
            }
            catch (Exception e)
            {
                Toast.show("Loading projects error. Please try again...", 16, 1.5f, false);
                // The error is shown and then rethrown, so the caller's task faults instead of
                // returning false.
                throw Log.e(e);
            }
            return recentWorked && sharedWorked;
        }

        /// <summary>
        /// Get's all online projects created by the logged in user.
        /// By relaying on the ToursRoute.OnScroll to get the tours it can't differentiate between tours loaded before and loads them twice. 
        /// This issue gets solved in the addNewProject method where we check if it exists already.
        /// This method also takes a bit longer than normal, because it doesn't rely on the ToursRoute.OnScroll.
        /// </summary>
        private async Task<bool> loadAllSharedProjects()
        {
            if (UserManager.InstanceV2(this).loggedInUser == null)
                return false;

            // Instead of relying on the ToursRoute.OnScroll we load the projects ourselves this time. 
            // The two downsides of this approach are:
            // We can't differentiate between projects loaded with the ToursRoute.OnScroll or not
            // And we have no idea how many projects there are left to load, so it just to be faster than using the ToursRoute, because it's daisy-chained into a request and only fires when neccessary.
            var projectsList = await RestV2ProjectsRoute.loadSharedProjects(null, 5);
            foreach (Project p in projectsList)
            {
                addNewProject(p);
            }
            return true;
        }


        /// <summary>
        /// Loads the recent projects this user loged into the zenterio platform. Either via website or ios or android.
        /// We can get a specific page number here. We get 5 tours / pages per standard router.
        /// Increase it via paging.setLoadSize
        /// </summary>
        public async Task<bool> loadNextRecentProjectsPage()
        {
            if (UserManager.InstanceV2(this).loggedInUser == null)
                return false;
            
            if (recentProjectsRequest == null)
            {
                recentProjectsRequest = new RestV2ProjectsRoute.RecentProjectsList();
            }
            List<Project> page = null;
            try
            {
                // This catches only errors of the request; the page is taken over below.
                await recentProjectsRequest.loadNextPageV2(
                    (List<Project> listOfProjects) =>
                    {
                        page = listOfProjects;
                    });
            }
            catch (Exception e)
            {
                Toast.show("Loading projects error. Please try again...", 16, 1.5f, false);
                Log.e(e);
            }
            onNewOnlineProjectArrived(page);
            return true;
        }

        private void onConnectionError(Exception exception, string err)
        {
        }


        private void onNewOnlineProjectArrived(List<Project> projects)
        {
            if (projects.isNullOrEmpty())
                return;

            // A page's projects are added to those already listed, shared ones included.
            foreach (Project p in projects)
            {
                addNewProject(p);
            }
        }

        private void addNewProject(Project p)
        {
            // Projects the user can't write to are never listed.
            if (p.hasWritePermission(UserManager.InstanceV2(this).loggedInUser) == false)
                return;

            // Duplicates are checked by id, so the shared and recent loads can both add without
            // listing a project twice.
            if (onlineProjects.isNullOrEmpty() == false && onlineProjects.AnyIncludingFilterObject((e) => { return e.first.id.Equals(p.id); }))
                return;

            onlineProjects.Add(new Pair<Project, bool>(p, false));
            onlineProjects.refreshList();
        }

        /// <summary>
        /// This is not cached yet, because it's really local status it doesn't harm querying it again.
        /// The cached part is actually getting the online shared list.
        /// </summary>
        internal FilterableList<Project> getPendingProjectList()
        {

            // The local tours are reloaded when empty. If they are still empty, an empty list is
            // returned, never null.
            if (localProjectList.isNullOrEmpty())
            {
                localProjectList = ProjectStatusManager.getTours();
            }
            if (localProjectList.isNullOrEmpty())
            {
                return new FilterableList<Project>(new List<Project>());
            }
            List<Project> projectList = new List<Project>();
            // The list is grouped by status in this order. A tour in none of these four states
            // does not appear.
            projectList.AddRange(ProjectStatusManager.getToursWithStatus(HoloStatus.UPDATE_PENDING));
            projectList.AddRange(ProjectStatusManager.getToursWithStatus(HoloStatus.UPLOADING));
            projectList.AddRange(ProjectStatusManager.getToursWithStatus(HoloStatus.UPDATING));
            projectList.AddRange(ProjectStatusManager.getToursWithStatus(HoloStatus.WAITING));

            return new FilterableList<Project>(projectList);
        }
    }
}
