/*
 * Builds a screen that lists the signed-in user's online projects, so that one can be picked or a
 * new one created and then passed on to AddLabelToProjectUI. createUi loads the prefab, keeps its
 * link map in uiLinks, and wires the sign-out, new-project, sort and end-of-list handlers; every
 * other method reads uiLinks, so createUi must run first. The list itself belongs to the shared
 * ProjectsListCached: refreshProjectList resets and reloads the cache, adopts its onlineProjects
 * list, binds it to the list UI and applies a default sort. A clicked project, once downloaded,
 * and a newly created project both go into NavisworksSheetContainer before the labeling screen is
 * shown.
 */
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using System;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using ZalleVel.Controller;
using UnityEngine;

namespace ZalleVel
{
    public class ChooseProjectToUploadUI : UiScreen
    {
        private const string ChooseProjectToUploadListUIPrefab = "CreateProjectListUI";

        /// <summary>
        /// Link name of the container that the project list UI is built into.
        /// </summary>
        private readonly string ProjectLeftListPrefabName = "LeftListBoxWrapper";

        /// <summary>
        /// Index 0 is the neutral sort button, and 1 and 2 are the two directional buttons. The
        /// click handlers read these arrays by index, so the order matters.
        /// </summary>
        private readonly string[] projectLastUpdateSortIconsUiLinks 
            = new[]{"Button-sort-proj-lastupdate", "Button-asc-sort-proj-lastupdate", "Button-desc-sort-proj-lastupdate"};
        private readonly string[] projectNameSortIconsUiLinks 
            = new[]{"Button-sort-proj-name", "Button-asc-sort-proj-name", "Button-desc-sort-proj-name"};

        /// <summary>
        /// Set once in createUi. Every button setup and icon toggle looks up links through this
        /// map.
        /// </summary>
        private UiInjectionLinkMap uiLinks;
        /// <summary>
        /// Stays null until the first refreshProjectList. After that it is the cache's own
        /// onlineProjects list, so the UI and the cache share one list object.
        /// </summary>
        private FilterableList<Pair<Project, bool>> onlineProjectList;

        private ProjectsListCached projListCached;

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            // The prefab is instantiated under target. Its links are mapped before any button can
            // be set up.
            var el = target.aEx_addChild(IO.loadPrefab(ChooseProjectToUploadListUIPrefab));
            uiLinks = el.createUiInjectionLinkMap();

            projListCached = ProjectsListCached.InstanceV2(this);

            uiLinks.setupButton("Button-SignOut", delegate(GameObject a)
            {
                // On a failed logout nothing happens: the list and the icons stay as they were.
                UserManager.InstanceV2(this).logoutV2(delegate(bool succ)
                {
                    if (succ)
                    {
                        // isNullOrEmpty also covers signing out before any list was loaded, when
                        // onlineProjectList is still null.
                        if (!onlineProjectList.isNullOrEmpty())
                        {
                            onlineProjectList.Clear();
                        }

                        // A user is requested again right after logout. Once that completes, the
                        // icons are reset and the list is rebuilt for whoever is now logged in.
                        UserManager.InstanceV2(this).getLoggedInUser(ui, delegate(HoloUser user)
                        {
                            resetProjectSortIcons();
                            refreshProjectList(ui, f);
                        });
                    }
                });
            });

            uiLinks.setupButton("button-newProject", delegate(GameObject a)
            {
                // A newly created project takes the same route as a downloaded one: it is stored
                // in NavisworksSheetContainer and then the labeling screen is shown.
                ui.show(new CreateNewProjectUI(delegate(Project pro, SlideContainer sc)
                {
                    NavisworksSheetContainer.InstanceV2(this).setDownloadedProject(pro);
                    ui.show(new AddLabelToProjectUI());
                }));
            });
            
            
            // These setups bind handlers to links in uiLinks, so they must come after the link map
            // is created.
            setupProjectNameSorter();
            setupProjectLastUpdateSorter();
            setupLoadMoreProjectsWhenEndOfOnlineProjectsListReached();

            // GetOrAdd keeps a single LifecycleListener on target, even if createUi runs on the
            // same object again.
            target.aEx_GetOrAddComponent<LifecycleListener>()
                .setup(delegate
                {
                    HoloRestHelper.getLoggedInUser(delegate(bool loggedIn, HoloUser user)
                    {
                        // When no user is logged in, the list is refreshed only if the login
                        // request returns a non-null user. Otherwise the list is left untouched.
                        if (!loggedIn)
                        {
                            UserManager.Instance.getLoggedInUser(ui, delegate(HoloUser loggedInUser)
                            {
                                if (loggedInUser != null)
                                {
                                    refreshProjectList(ui, f);
                                }
                            });
                        }
                        else
                        {
                            refreshProjectList(ui, f);
                        }
                    });
                });

            EventBus.AddEventListener<Project>(target, "EVENT_PROJECT_ITEM_CLICKED", 
                    delegate(Project clickedProj)
                    {
                        // The download folder is named after the project id turned into a string,
                        // so project id 42 goes into the child folder "42".
                        FileX targetDir = LoadProjectExtension.getHoloProjectsFolder().getChild(clickedProj.id + "");

                        RevitProjectExtension.downloadClickedProject(clickedProj, targetDir, 
                            delegate(Project downloadedProj)
                            {
                                NavisworksSheetContainer.InstanceV2(this).setDownloadedProject(downloadedProj);
                                ui.show(new AddLabelToProjectUI());
                            });
                    });
            
            //prefetching user might take a few seconds, so do it at the end of the scripts
            //so that all other content can be loaded already and does not have to wait
            HoloRestHelper.getLoggedInUser(delegate(bool loggedIn, HoloUser user)
            {
                if (!loggedIn)
                {
                    UserManager.Instance.getLoggedInUser(ui, delegate(HoloUser loggedInUser) { });
                }
            });
        }

        /// <summary>
        /// The order matters: the cache is cleared and re-initialised before the load starts, and
        /// only then is its onlineProjects list adopted and bound to the UI.
        /// </summary>
        private void refreshProjectList(SimpleUiScreen ui, SimpleUiFactory f)
        {
            // The old list is emptied before the reset so that the list UI bound to it is left
            // with no stale entries.
            if (!onlineProjectList.isNullOrEmpty())
            {
                onlineProjectList.Clear();
            }

            projListCached.resetList();
            projListCached.initProjectList();
            projListCached.asyncLoadOnlineProjectsForUser();
            // The reference is taken after the load call, so the list UI is bound to the cache's
            // current list object.
            onlineProjectList = projListCached.onlineProjects;

            setupProjectList(ui, f);
        }

        private void setupProjectList(SimpleUiScreen ui, SimpleUiFactory f)
        {
            // A freshly built list starts in its default sort order, so the name and last-update
            // icons go back to their initial state.
            resetProjectSortIcons();
            NonPooledFilterableListUi.createNonPooledListUi<Pair<Project, bool>, ProjectMainListItem>(onlineProjectList, ui, f,
                uiLinks.getGameObject(ProjectLeftListPrefabName));
            
            //sort in render
            onlineProjectList.Sort(delegate(Pair<Project, bool> x, Pair<Project, bool> y)
            {
                return x.first.modifiedAt.CompareTo(y.first.modifiedAt);
            });
        }

        /// <summary>
        /// The three last-update buttons form a cycle. Button 0 sorts newest first and shows button
        /// 1. Button 1 sorts oldest first and shows button 2. Button 2 sorts newest first and shows
        /// button 1 again. Each click also hides the name icons and shows the neutral name button.
        /// </summary>
        private void setupProjectLastUpdateSorter()
        {
            uiLinks.setupButton(projectLastUpdateSortIconsUiLinks[0], delegate(GameObject a)
            {
                // A load is started before sorting. The sort applies to whatever entries the list
                // holds at that moment.
                projListCached.asyncLoadOnlineProjectsForUser();

                // With a null or empty list the click does nothing, and the icons stay unchanged.
                if (!onlineProjectList.isNullOrEmpty())
                {
                    onlineProjectList.Sort(delegate(Pair<Project, bool> x, Pair<Project, bool> y)
                    {
                        // The arguments are swapped (y before x), which gives a descending sort,
                        // newest first.
                        return y.first.modifiedAt.CompareTo(x.first.modifiedAt);
                    });
                    
                    UIHelperClass.disableAllIcons(uiLinks, projectNameSortIconsUiLinks);
                    // The clicked button is passed in the first array and the buttons to show in
                    // the second, so exactly one directional button plus the neutral button of the
                    // other sorter stays visible.
                    UIHelperClass.toggleUiLinkButtonActivity(uiLinks, 
                        new [] {projectLastUpdateSortIconsUiLinks[0]}, 
                    new [] {projectLastUpdateSortIconsUiLinks[1], projectNameSortIconsUiLinks[0]});
                }
            });
            
            uiLinks.setupButton(projectLastUpdateSortIconsUiLinks[1], delegate(GameObject a)
            {
                projListCached.asyncLoadOnlineProjectsForUser();
                
                if (!onlineProjectList.isNullOrEmpty())
                {
                    onlineProjectList.Sort(delegate(Pair<Project, bool> x, Pair<Project, bool> y)
                    {
                        return x.first.modifiedAt.CompareTo(y.first.modifiedAt);
                    });
                    
                    UIHelperClass.disableAllIcons(uiLinks, projectNameSortIconsUiLinks);
                    UIHelperClass.toggleUiLinkButtonActivity(uiLinks, 
                        new [] {projectLastUpdateSortIconsUiLinks[1]}, 
                        new [] {projectLastUpdateSortIconsUiLinks[2], projectNameSortIconsUiLinks[0]});
                }
            });
            
            uiLinks.setupButton(projectLastUpdateSortIconsUiLinks[2], delegate(GameObject a)
            {
                projListCached.asyncLoadOnlineProjectsForUser();
                
                if (!onlineProjectList.isNullOrEmpty())
                {
                    onlineProjectList.Sort(delegate(Pair<Project, bool> x, Pair<Project, bool> y)
                    {
                        return y.first.modifiedAt.CompareTo(x.first.modifiedAt);
                    });
                    
                    UIHelperClass.disableAllIcons(uiLinks, projectNameSortIconsUiLinks);
                    UIHelperClass.toggleUiLinkButtonActivity(uiLinks, 
                        new [] {projectLastUpdateSortIconsUiLinks[2]}, 
                        new [] {projectLastUpdateSortIconsUiLinks[1], projectNameSortIconsUiLinks[0]});
                }
            });
        }

        private void setupLoadMoreProjectsWhenEndOfOnlineProjectsListReached()
        {
            // The end-of-list marker is switched on so that its visibility listener can report
            // when it scrolls into view.
            var endProjViewGameObject = uiLinks.getGameObject("EndOfOnlineProjects");
            endProjViewGameObject.aEx_SetActive(true);

            endProjViewGameObject.aEx_GetOrAddComponent<IsVisibleOnScreenListener>()
                .onVisibilityChecked = onEndOfOnlineProjectsListUiReached;
        }

        /// <summary>
        /// Each report where the marker is visible requests the next page. The second flag is not
        /// checked here.
        /// </summary>
        private void onEndOfOnlineProjectsListUiReached(bool isVisibleOnScreen, bool changedStateFromShownToNotShown)
        {
            if (isVisibleOnScreen)
            {
                ProjectsListCached.InstanceV2(this).loadNextRecentProjectsPage();
            }
        }

        /// <summary>
        /// The name buttons mirror the last-update cycle. Button 0 sorts A to Z and shows button 1.
        /// Button 1 sorts Z to A and shows button 2. Button 2 sorts A to Z and shows button 1.
        /// </summary>
        private void setupProjectNameSorter()
        {
            uiLinks.setupButton(projectNameSortIconsUiLinks[0], delegate(GameObject a)
            {
                projListCached.asyncLoadOnlineProjectsForUser();
                
                if (!onlineProjectList.isNullOrEmpty())
                {
                    onlineProjectList.Sort(delegate(Pair<Project, bool> x, Pair<Project, bool> y)
                    {
                        // string.CompareTo compares by the current culture, and it throws if the
                        // name on x is null.
                        return x.first.name.CompareTo(y.first.name);
                    });
                    
                    UIHelperClass.disableAllIcons(uiLinks, projectLastUpdateSortIconsUiLinks);
                    UIHelperClass.toggleUiLinkButtonActivity(uiLinks, 
                        new [] {projectNameSortIconsUiLinks[0]}, 
                        new [] {projectNameSortIconsUiLinks[1], projectLastUpdateSortIconsUiLinks[0]});
                }
            });
            
            uiLinks.setupButton(projectNameSortIconsUiLinks[1], delegate(GameObject a)
            {
                projListCached.asyncLoadOnlineProjectsForUser();
                
                if (!onlineProjectList.isNullOrEmpty())
                {
                    onlineProjectList.Sort(delegate(Pair<Project, bool> x, Pair<Project, bool> y)
                    {
                        // The arguments are swapped (y before x), which gives a descending sort, Z
                        // to A.
                        return y.first.name.CompareTo(x.first.name);
                    });
                    
                    UIHelperClass.disableAllIcons(uiLinks, projectLastUpdateSortIconsUiLinks);
                    UIHelperClass.toggleUiLinkButtonActivity(uiLinks, 
                        new [] {projectNameSortIconsUiLinks[1]}, 
                        new [] {projectNameSortIconsUiLinks[2], projectLastUpdateSortIconsUiLinks[0]});
                }
            });
            
            uiLinks.setupButton(projectNameSortIconsUiLinks[2], delegate(GameObject a)
            {
                projListCached.asyncLoadOnlineProjectsForUser();
                
                if (!onlineProjectList.isNullOrEmpty())
                {
                    onlineProjectList.Sort(delegate(Pair<Project, bool> x, Pair<Project, bool> y)
                    {
                        return x.first.name.CompareTo(y.first.name);
                    });
                    
                    UIHelperClass.disableAllIcons(uiLinks, projectLastUpdateSortIconsUiLinks);
                    UIHelperClass.toggleUiLinkButtonActivity(uiLinks, 
                        new [] {projectNameSortIconsUiLinks[2]}, 
                        new [] {projectNameSortIconsUiLinks[1], projectLastUpdateSortIconsUiLinks[0]});
                }
            });
        }

        /// <summary>
        /// All six icons are turned off first. Then only the neutral name button and last-update
        /// button 1 are shown, which is the state the default sort starts in.
        /// </summary>
        private void resetProjectSortIcons()
        {
            UIHelperClass.disableAllIcons(uiLinks, projectNameSortIconsUiLinks);
            UIHelperClass.disableAllIcons(uiLinks, projectLastUpdateSortIconsUiLinks);
            
            UIHelperClass.toggleUiLinkButtonActivity(uiLinks, new string[0], 
                new [] {projectNameSortIconsUiLinks[0], projectLastUpdateSortIconsUiLinks[1]});
        }
    }
}
