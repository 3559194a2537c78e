/*
 * Shows the online projects so the user can pick an upload target. The result is exposed through
 * the selectProject task. The task completes when a clicked project has been downloaded or when a
 * new project is created from this screen. Signing out clears and reloads the list. Scrolling to
 * the end of the list loads the next page and re-sorts it with the active sorting. The lifecycle
 * callback logs in and refreshes the list unless the create-project flow has switched that off.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

namespace BraneVio
{
    public class ChooseProjectToUploadUI : UiScreen
    {
        private const string ChooseProjectToUploadListUIPrefab = "CreateProjectListUI";
        private readonly string ProjectLeftListPrefabName = "LeftListBoxWrapper";
        private UiInjectionLinkMap uiLinks;
        /// <summary>
        /// Each entry pairs a project with a flag. This list instance is shared with the helper
        /// methods for sorting, refreshing and paging.
        /// </summary>
        private FilterableList<Pair<Project, bool>> onlineProjectList = new FilterableList<Pair<Project, bool>>(
            new List<Pair<Project, bool>>());

        private ProjectsListCached projListCached;

        /// <summary>
        /// Each column has three link names for its sort icons. Both lists are always passed
        /// together, so resetting or sorting covers both columns.
        /// </summary>
        private readonly List<string> projectLastUpdateSortIconsUiLinks = new List<string>
            {"Button-sort-proj-lastupdate", "Button-asc-sort-proj-lastupdate", "Button-desc-sort-proj-lastupdate"};

        private readonly List<string> projectNameSortIconsUiLinks =
            new List<string> {"Button-sort-proj-name", "Button-asc-sort-proj-name", "Button-desc-sort-proj-name"};


        /// <summary>
        /// Completes only once. A second SetResult call on a TaskCompletionSource throws
        /// InvalidOperationException.
        /// </summary>
        private TaskCompletionSource<Project> taskCompletionSource = new TaskCompletionSource<Project>();
        private SimpleUiScreen ui;
        public Task<Project> selectProject => taskCompletionSource.Task;

        /// <summary>
        /// Set to false once the create-project screen opens, so the lifecycle callback no longer
        /// reloads the list.
        /// </summary>
        private bool projectListNeedsToBeRefreshed = true;

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            this.ui = ui;
            GameObject uiWrapper =
                CoreUnityExtensions.aEx_addChild(target.gameObject,
                    IO.loadPrefab(ChooseProjectToUploadListUIPrefab), false);
            uiLinks = uiWrapper.createUiInjectionLinkMap();

            projListCached = ProjectsListCached.InstanceV2(this);

            // On sign-out, clears the list and resets the sort icons before reloading, so no
            // entries or sort state from the previous user remain.
            UIHelperClass.initSignOutButton(uiLinks, ui, target, async () =>
            {
                if (!onlineProjectList.isNullOrEmpty())
                {
                    onlineProjectList.Clear();
                }

                UIHelperClass.resetSortIcons(uiLinks,
                    new List<List<string>> {projectNameSortIconsUiLinks, projectLastUpdateSortIconsUiLinks});
                await UIHelperClass.refreshProjectList(ui, f, uiLinks, onlineProjectList, projListCached,
                    new List<List<string>> {projectNameSortIconsUiLinks, projectLastUpdateSortIconsUiLinks},
                    ProjectLeftListPrefabName, this);
            }, () => { return; });

            uiLinks.setupButton("button-newProject", delegate(GameObject a)
            {
                projectListNeedsToBeRefreshed = false;
                // The created project completes selectProject directly, without the download step
                // that clicked projects go through.
                ui.show(new CreateNewProjectUI((pro => { taskCompletionSource.SetResult(pro); })));
            });


            UIHelperClass.setupAllProjectSorter(uiLinks,
                new List<List<string>> {projectNameSortIconsUiLinks, projectLastUpdateSortIconsUiLinks},
                onlineProjectList, this);

            UIHelperClass.actionWhenEndOfOnlineProjectsListReached(uiLinks, onEndOfOnlineProjectsListUiReached);

            target.gameObject.aEx_GetOrAddComponent<LifecycleListener>().setup(() =>
            {
                if (projectListNeedsToBeRefreshed)
                {
                    loginAndRefreshProjectList(ui, f).LogTaskErrors();
                }
            });

            EventBus.AddEventListener<Project>(target.gameObject, "EVENT_PROJECT_ITEM_CLICKED",
                (Project clickedProj) =>
                {
                    // Each project's local folder is a child of the holo projects folder, named by
                    // the project id.
                    FileX projFolder = LoadProjectExtension.getHoloProjectsFolder().getChild($"{clickedProj.id}");
                    downloadProjectAndShowUIToAddLabel(clickedProj, projFolder).LogTaskErrors();
                });

            // Makes sure a user is logged in, or shows the login screen. The call is not awaited.
            UserManager.InstanceV2(this).getLoggedInUserAndShowLoginScreenIfNotLoggedIn(ui).LogTaskErrors();
        }

        private async Task downloadProjectAndShowUIToAddLabel(Project clickedProj, FileX projFolder)
        {
            // The waiting caller gets the downloaded project's result, not the clicked list item.
            var selectedProject = await clickedProj.downloadClickedProject(projFolder);
            taskCompletionSource.SetResult(selectedProject);
        }

        private async Task loginAndRefreshProjectList(SimpleUiScreen ui, SimpleUiFactory f)
        {
            await UserManager.InstanceV2(this).getLoggedInUserAndShowLoginScreenIfNotLoggedIn(ui);
            UIHelperClass.resetSortIcons(uiLinks,
                new List<List<string>> {projectNameSortIconsUiLinks, projectLastUpdateSortIconsUiLinks});
            await UIHelperClass.refreshProjectList(ui, f, uiLinks, onlineProjectList, projListCached,
                new List<List<string>> {projectNameSortIconsUiLinks, projectLastUpdateSortIconsUiLinks},
                ProjectLeftListPrefabName, this);
        }

        /// <summary>
        /// Only visibility matters: the second flag is ignored. The next page is requested and the
        /// list is re-sorted with the active sorting, so the new entries follow the current order.
        /// </summary>
        private void onEndOfOnlineProjectsListUiReached(bool isVisibleOnScreen, bool changedStateFromShownToNotShown)
        {
            if (isVisibleOnScreen)
            {
                ProjectsListCached.InstanceV2(this).loadNextRecentProjectsPage();
                UIHelperClass.sortOnlineListBasedOnActiveSorting(uiLinks,
                    new List<List<string>> {projectNameSortIconsUiLinks, projectLastUpdateSortIconsUiLinks},
                    onlineProjectList);
            }
        }
    }
}
