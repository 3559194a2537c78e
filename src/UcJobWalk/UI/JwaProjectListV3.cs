/*
 * Builds and runs a project list screen. It loads a prefab, finds the prefab's named children
 * through a link map, and binds three list views (local, online and online search results) to the
 * model's collections. The model reports changes back through the delegate methods, and each of
 * those recomputes which lists, placeholders and messages are visible. Selection state lives in
 * the bool half of each Pair in the model's lists and in flags on the shared MultiSelectHelper
 * instance. EventBus events from list items switch the multi-select footers on and off, and footer
 * buttons act on the selected items and then clear the selection. createUi must run before any
 * other member, because it sets ui, uiLinks and the cached GameObject fields.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UcGoogleAnalytics;
using ZentaFen;
using ZentaFen.UI;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UcJobWalk.Algorithms;
using RenraVo;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.ListUi;
using UcRest;
using UnityEngine;
using UnityEngine.UI;
using CaldaDor.DataModel;
using GalroLia.UI;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk.UI
{
    /// <summary>
    /// The screen is also the model's delegate. The model exists as soon as the screen is
    /// constructed, but the view fields stay unset until createUi runs.
    /// </summary>
    public class JwaProjectListV3 : UiScreen, IJwaProjectListModelDelegate
    {
        /// <summary>
        /// Name of the prefab that createUi loads with IO.loadPrefab and attaches under the target
        /// object.
        /// </summary>
        const string jwaProjectPrefabName = "JwaProjectListV3";

        /// <summary>
        /// Each screen owns its own model. createUi points the model's delegate back at this
        /// screen.
        /// </summary>
        JwaProjectListModel model = new JwaProjectListModel();

        SimpleUiScreen ui;
        UiInjectionLinkMap uiLinks;

        /// <summary>
        /// These three objects are looked up once in createUi and then toggled by the search and
        /// loading refreshes.
        /// </summary>
        GameObject noLocalProjectsMatch;
        GameObject noOnlineProjectsMatch;
        GameObject searchProjectMessage;

        /// <summary>
        /// Returns null when the link map is empty, so callers can test for a missing search field
        /// before they touch it.
        /// </summary>
        InputField getSearchInputField()
        {
            if(!uiLinks.isNullOrEmpty())
            {
                return uiLinks.getTargetComp<InputField>("SearchInput");
            }

            return null;
        }

        /// <summary>
        /// Falls back to an empty string when there is no search field, so model.search always
        /// receives a non-null query.
        /// </summary>
        string currentSearchString
        {
            get
            {
                if(getSearchInputField() != null)
                {
                    return getSearchInputField().text;
                }
                return "";
            }
        }

        /// <summary>
        /// Order matters here: the delegate is set first, then the prefab and link map are created,
        /// then every button and listener is wired, and only at the end does model.refresh start
        /// loading. That way any callback the model makes finds the UI ready.
        /// </summary>
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            this.ui = ui;
            model.modelDelegate = this;

            GameObject prefab = target.aEx_addChild(IO.loadPrefab(jwaProjectPrefabName), false);

            uiLinks = UiInjectionsExtensions.createUiInjectionLinkMap(prefab);

            uiLinks.setupButton("SidebarButton", a =>
            {
                MenuOverlayV2.show<JwaSideBar>(new JwaSideBar(ui), "MenuOverlayV2");
            });

            // The first local project is used only for the analytics properties, and null is
            // passed when there are no local projects. The button starts hidden, and
            // refreshUploadAllButton shows it later.
            uiLinks.setupButton("UploadAllButton", async a =>
            {
                var projectForAnalytics = model.localProjects.Count > 0 ? model.localProjects.First().first : null;
                AnalyticsHelper.TrackEventV2("project", "start upload", AnalyticsEventsHelper.getEventProperties_ProjectUpload(projectForAnalytics, "project-list"));
                await model.uploadAll();
            }).gameObject.aEx_SetActive(false);

            // All three lists use Pair<Project, bool> items, where the bool is that row's
            // selection flag. Local rows use LocalProjItemJwa, and the online and search lists
            // share OnlineProjItemJwa.
            NonPooledFilterableListUi.createNonPooledListUi<Pair<Project, bool>, LocalProjItemJwa>(model.localProjects, ui, f, uiLinks.getGameObject("LocalProjects"));
            NonPooledFilterableListUi.createNonPooledListUi<Pair<Project, bool>, OnlineProjItemJwa>(model.onlineProjects, ui, f, uiLinks.getGameObject("OnlineProjects"));
            NonPooledFilterableListUi.createNonPooledListUi<Pair<Project, bool>, OnlineProjItemJwa>(model.searchOnlineProjects, ui, f, uiLinks.getGameObject("SearchOnlineProjects"));

            // Every change to the field reruns model.search with the full current text, not just
            // the changed characters.
            getSearchInputField().onValueChanged.AddListener(a =>
            {
                model.search(currentSearchString);
            });

            // The variable is declared before it is assigned so the lambda can refer to the button
            // that setupButton returns. Clearing the text raises onValueChanged in Unity, which
            // reruns the search with an empty string. The lambda then hides the search bar (the
            // button's parent) and shows TopBar again.
            Button searchCloseButton = null;
            searchCloseButton = uiLinks.setupButton("SearchCloseButton", a =>
            {
                getSearchInputField().text = "";
                getSearchInputField().ActivateInputField();
                searchCloseButton.gameObject.aEx_GetParent().aEx_SetActive(false);
                uiLinks.getGameObject("TopBar").aEx_SetActive(true);
            });

            uiLinks.setupButton("DownloadButton", a =>
            {
                // When no update details exist, this only logs. The URL is opened either way.
                if(model.appUpdateIsAvailable() == false)
                {
                    Log.e("AppUpdateDownloadButton visible but update details not available!");
                }
                ShareHelper.openUrl(model.appUpdateURL());
            });

            uiLinks.setupButton("LoginButton", a =>
            {
                model.loginUserIfNeeded(ui).LogTaskErrors();
            });

            // Pull-to-refresh. The "Refreshing.." toast always appears, but the refresh is skipped
            // while a load is already running. An error toast appears only when refresh returns
            // false.
            uiLinks.getTargetComp<RefreshProjectListListener>("RefreshListListener").onRefreshRequest.AddListener(async () =>
            {
                Toast.show(Tex.t("Refreshing.."), 16, 1.5f);
                if(!model.isLoading)
                {
                    if(!await model.refresh(false))
                    {
                        Toast.show(Tex.t("Loading projects error. Please try again..."), 16, 1.5f);
                    }
                }
            });

            var localWrapper1 = uiLinks.getTargetComp<GameObject>("LocalProjectsWrapper1");
            var localWrapper2 = uiLinks.getTargetComp<GameObject>("LocalProjectsWrapper2");
            var onlineWrapper1 = uiLinks.getTargetComp<GameObject>("OnlineProjectsWrapper1");
            var onlineWrapper2 = uiLinks.getTargetComp<GameObject>("OnlineProjectsWrapper2");

            var noInternet = uiLinks.getTargetComp<GameObject>("NotLoggedIn");
            var noOnlineProjects = uiLinks.getTargetComp<GameObject>("NoOnlineProjectsLeft");
            noLocalProjectsMatch = uiLinks.getTargetComp<GameObject>("NoLocalProjectsMatch");
            noOnlineProjectsMatch = uiLinks.getTargetComp<GameObject>("NoOnlineProjectsMatch");
            searchProjectMessage = uiLinks.getTargetComp<GameObject>("SearchProjectMessage");

            var currentListText = uiLinks.getTargetComp<GameObject>("multi-selected-text");

            var multiSelectOnlineFooter = uiLinks.getTargetComp<GameObject>("MultiSelectOnlineFooter");

            // Clears the shared multi-select flag and switches off layout-only downloads. It then
            // unselects each selected online project and starts its download without awaiting it,
            // so failures are only logged. resetMultiSelectionMode restores the normal header
            // afterwards.
            uiLinks.setupButton("DownloadFullProj", a =>
            {
                MultiSelectHelper.instance()._isMultiSelectActive = false;
                JobWalkSettings.enableDownloadLayoutOnly(false);
                model.getCurrentOnlineList().ForEach(p =>
                {
                    if(p.second)
                    {
                        p.setSecond(false);
                        PopupOnlineProjListJwa.downloadProject(p.first).LogTaskErrors();
                    }
                });
                resetMultiSelectionMode();
            });

            // Same flow as DownloadFullProj, except that the layout-only setting is switched on
            // before the downloads start.
            uiLinks.setupButton("DownloadLayoutProj", a =>
            {
                MultiSelectHelper.instance()._isMultiSelectActive = false;
                JobWalkSettings.enableDownloadLayoutOnly(true);
                model.getCurrentOnlineList().ForEach(p =>
                {
                    if(p.second)
                    {
                        p.setSecond(false);
                        PopupOnlineProjListJwa.downloadProject(p.first).LogTaskErrors();
                    }
                });
                resetMultiSelectionMode();
            });

            var multiSelectLocalFooter = uiLinks.getTargetComp<GameObject>("MultiSelectLocalFooter");

            // For each selected local project, clears its flag and starts deleting the local files
            // collected as not needed, without awaiting.
            uiLinks.setupButton("ReduceLocalData", a =>
            {
                MultiSelectHelper.instance()._isMultiSelectActive = false;
                model.localProjects.ForEach(p =>
                {
                    if(p.second)
                    {
                        p.setSecond(false);
                        AlgoCollectAllNotNeededFiles.deleteLocalDataFromProject(p.first).LogTaskErrors();
                    }
                });
                resetMultiSelectionMode();
            });
            // The prompt starts as plural text and changes to the plural warning if any selected
            // project has unsynced changes. A single selection replaces it with singular text,
            // again the warning version if unsynced. For example, two selected with one unsynced
            // gives the plural warning, while one clean project gives the plain singular prompt.
            uiLinks.setupButton("RemoveFromDeviceButton", a =>
            {
                MultiSelectHelper.instance()._isMultiSelectActive = false;
                var title = Tex.t("Are you sure you want to remove these projects from your mobile device?\nThe projects will still be available online.");
                // The selection is copied into this list before the dialog opens, so a confirmed
                // delete acts on exactly these projects. Their flags are not cleared until
                // resetMultiSelectionMode runs in the confirm handler.
                var selectedProjects = new List<Project>();
                model.localProjects.ForEach(p =>
                {
                    if(p.second)
                    {
                        selectedProjects.Add(p.first);
                        if(p.first.hasUnsyncedChanges())
                        {
                            title = Tex.t("Are you sure you want to remove these projects from your mobile device? At least one of the projects has unsynced changes, if removed from the device all changes will be lost.\nThe online version will stay available");
                        }
                    }
                });

                if(selectedProjects.Count == 1)
                {
                    title = Tex.t("Are you sure you want to remove this project from your mobile device?\nThe project will still be available online.");
                    if(selectedProjects.First().hasUnsyncedChanges())
                    {
                        title = Tex.t("Are you sure you want to remove this project from your mobile device? This project has unsynced changes, if removed from the device all changes will be lost.\nThe online version will stay available");
                    }
                }

                DialogBoxOverlayV2.show(Tex.t("Delete Project"), title, Tex.t("DELETE"), () =>
                {
                    selectedProjects.ForEach(ProjectStatusManager.deleteHoloFromDevice);
                    resetMultiSelectionMode();
                }, null, true);
            });

            // The back arrow shown during multi-select leaves that mode and clears both lists.
            uiLinks.setupButton("button-back", a =>
            {
                resetMultiSelectionMode();
            });

            setupLoadMoreProjectsWhenEndOfOnlineProjectsListReached();

            uiLinks.setupButton("NewProjectButton", a =>
            {
                MemoryWarningUI.showMemoryWarningIfNeeded();
                if(!model.hasUser())
                {
                    DialogBoxOverlayV2.showInfo(Tex.t("Please Log in"), Tex.t("Please log in first, before creating a new project."), Tex.t("Close"), () =>
                    {
                    });
                    return;
                }

                projectCreationAsync(ui).LogTaskErrors();
            });

            // Ties onEnable and onDisable to the target's lifecycle through a LifecycleListener
            // component.
            target.aEx_GetOrAddComponent<LifecycleListener>().setup(onEnable, onDisable);

            EventBus.AddEventListener<Pair<Project, bool>>(target, ListUiItemForProject.EVENT_LEFT_ICON_CLICKED_ONLINE, item =>
            {
                // If online multi-select was not already active, local selections are cleared
                // first, so only one list holds selected items at a time.
                if(!MultiSelectHelper.instance()._onlineMultiSelectActivated) resetLocalProjectSelected();

                var selected = model.getCurrentOnlineList().Where(x => x.second).ToList();
                // Both flags are recomputed from the current selection, so unselecting the last
                // online row ends multi-select.
                MultiSelectHelper.instance()._onlineMultiSelectActivated = !selected.isNullOrEmpty();
                MultiSelectHelper.instance()._isMultiSelectActive = !selected.isNullOrEmpty();
                EventBus.Broadcast(ListUiItemForProject.EVENT_MULTI_SELECT_ACTIVE_ONLINE, model.getCurrentOnlineList());
                onLeftIconClicked(selected, true);
            });

            // Any project status update re-checks whether the upload-all button should be shown.
            EventBus.AddEventListener<Project, string>(target, "Update project status", (loadedProj, statusMsg) =>
            {
                refreshUploadAllButton();
            });

            EventBus.AddEventListener<Pair<Project, bool>>(target, ListUiItemForProject.EVENT_LEFT_ICON_CLICKED_LOCAL, item =>
            {
                // Selecting locally clears any online selection first.
                if(MultiSelectHelper.instance()._onlineMultiSelectActivated) resetOnlineProjectSelected();

                var selected = model.localProjects.Where(x => x.second).ToList();
                // Uses &= so the online flag can only stay true, never turn true. It stays set
                // only while no local project is selected.
                MultiSelectHelper.instance()._onlineMultiSelectActivated &= selected.isNullOrEmpty();
                MultiSelectHelper.instance()._isMultiSelectActive = !selected.isNullOrEmpty();
                EventBus.Broadcast(ListUiItemForProject.EVENT_MULTI_SELECT_ACTIVE_LOCAL, model.localProjects);
                onLeftIconClicked(selected, false);
            });

            refreshAppUpdateUiVisibility();

            // Started without awaiting. Results arrive through the delegate callbacks.
            model.refresh(false).LogTaskErrors();
        }

        /// <summary>
        /// Requires an internet connection before opening the creation presenter. After creation,
        /// the callback hands the new project to UploadCreatedProject.
        /// </summary>
        private async Task projectCreationAsync(SimpleUiScreen ui)
        {
            if(await InternetConnectionHelper.hasInternetV2())
            {
                JobWalkStart.getMainScreen().show(new CreateProjectWithCompanyPresenter(project =>
                {
                    UploadCreatedProject(project);
                }, new CreateProjectWithCompanyController()), false);
            }
            else
            {
                DialogBoxOverlayV2.showError(Tex.t("Project Creation Failed"), Tex.t("Check your internet connection and try again."), Tex.t("Close"), () =>
                {

                });
            }
        }

        /// <summary>
        /// Shows progress at 0, downloads the created project, sets progress to 100 and opens the
        /// floorplan chooser with the downloaded copy. On any exception, progress is set to 100 and
        /// a dialog offers Retry, which calls this method again without awaiting it, so each failed
        /// retry shows a new dialog.
        /// </summary>
        private async Task UploadCreatedProject(Project project)
        {
            try
            {
                ProgressScreen.showProgress("Create Project", 0, true, Tex.t("Please wait..."), 30000);
                var downloadedProject = await PopupOnlineProjListJwa.downloadProject(project);

                ProgressScreen.showProgress("Create Project", 100, true, Tex.t("Please wait..."), 30000);
                ui.show(new ChooseFloorplanUIV2(downloadedProject), false);
            }
            catch(Exception)
            {
                ProgressScreen.showProgress("Create Project", 100, true, Tex.t("Please wait..."), 30000);
                DialogBoxOverlayV2.showWithTwoOptions(Tex.t("Project Download Failed"), Tex.t("Download project failed. Please try again."), "Close", null, "Retry", () =>
                {
                    UploadCreatedProject(project);
                }, null);
            }
        }

        /// <summary>
        /// The button is visible when at least one local project is in a status that allows local
        /// changes. An empty local list hides it.
        /// </summary>
        void refreshUploadAllButton()
        {
            if(model.localProjects.Any(lp => lp.first.isStatusWhereLocalChangesPossible()))
            {
                uiLinks.getTargetComp<Button>("UploadAllButton").gameObject.aEx_SetActive(true);
            }
            else
            {
                uiLinks.getTargetComp<Button>("UploadAllButton").gameObject.aEx_SetActive(false);
            }
        }

        /// <summary>
        /// Each no-match placeholder appears only while searching and when its own list is empty.
        /// </summary>
        void refreshSearchUI(bool searching)
        {
            if(noLocalProjectsMatch != null)
            {
                noLocalProjectsMatch.aEx_SetActive(searching && model.localProjects.isNullOrEmpty());
            }

            if(noOnlineProjectsMatch != null)
            {
                noOnlineProjectsMatch.aEx_SetActive(searching && model.getCurrentOnlineList().isNullOrEmpty());
            }

            updateSearchMessage();

            // While searching, the non-search placeholders are hidden so they don't stack with the
            // no-match ones. Outside search, the local list's placeholders are recomputed instead.
            if(searching)
            {
                if(!uiLinks.isNullOrEmpty())
                {
                    uiLinks?.getGameObject("NoLocalProjects").aEx_SetActive(false);
                    uiLinks?.getGameObject("NoOnlineProjectsLeft").aEx_SetActive(false);
                    uiLinks?.getGameObject("NoInternetAvailable").aEx_SetActive(false);
                }
            }
            else
            {
                refreshLocalProjectListUi();
            }

            // Runs on every call. The Task is not awaited, so online visibility updates after the
            // internet check finishes.
            refreshOnlineProjectListUi();
        }

        /// <summary>
        /// The caption is shown only while searching and only when the model has a non-empty
        /// response message.
        /// </summary>
        private void updateSearchMessage()
        {
            if(model.isSearching && !model.searchResponseMessage.isNullOrEmpty())
            {
                searchProjectMessage.aEx_SetActive(true);
                uiLinks?.setupText("SearchProjectMessageCaption", model.searchResponseMessage);
            }
            else
            {
                searchProjectMessage.aEx_SetActive(false);
            }
        }

        /// <summary>
        /// Clears the selections in both lists and then hides all multi-select controls.
        /// </summary>
        private void resetMultiSelectionMode()
        {
            resetOnlineProjectSelected();
            resetLocalProjectSelected();
            activateMultiSelectComponent(false);
        }

        /// <summary>
        /// true hides the sidebar button and shows the back button, the count text and both
        /// footers. false reverses all of these.
        /// </summary>
        private void activateMultiSelectComponent(bool activate)
        {
            uiLinks.getTargetComp<Button>("SidebarButton").gameObject.aEx_SetActive(!activate);
            uiLinks.getTargetComp<Button>("button-back").gameObject.aEx_SetActive(activate);
            uiLinks.getTargetComp<GameObject>("multi-selected-text").aEx_SetActive(activate);
            uiLinks.getTargetComp<GameObject>("MultiSelectOnlineFooter").aEx_SetActive(activate);
            uiLinks.getTargetComp<GameObject>("MultiSelectLocalFooter").aEx_SetActive(activate);
        }

        /// <summary>
        /// The broadcast always goes out so the rows can update their selection mode. refreshList
        /// runs only when at least one flag was actually cleared.
        /// </summary>
        private void resetLocalProjectSelected()
        {
            var atLeastOneReset = false;
            model.localProjects.ForEach(x =>
            {
                if(x.second)
                {
                    x.setSecond(false);
                    atLeastOneReset = true;
                }
            });
            EventBus.Broadcast(ListUiItemForProject.EVENT_MULTI_SELECT_ACTIVE_LOCAL, model.localProjects);
            if(atLeastOneReset)
            {
                model.localProjects.refreshList();
            }
        }
        /// <summary>
        /// Same as resetLocalProjectSelected, but applied to the online list currently in use,
        /// whether normal or search.
        /// </summary>
        private void resetOnlineProjectSelected()
        {
            var atLeastOneReset = false;
            model.getCurrentOnlineList().ForEach(x =>
            {
                if(x.second)
                {
                    x.setSecond(false);
                    atLeastOneReset = true;
                }
            });
            EventBus.Broadcast(ListUiItemForProject.EVENT_MULTI_SELECT_ACTIVE_ONLINE, model.getCurrentOnlineList());
            if(atLeastOneReset)
            {
                model.getCurrentOnlineList().refreshList();
            }
        }
        /// <summary>
        /// Only the footer for the list that owns the selection can appear, and only when that
        /// selection is non-empty. The count text shows the number of selected items; for example,
        /// three selected rows show "3". The sidebar and back buttons swap places depending on
        /// whether anything is selected.
        /// </summary>
        private void onLeftIconClicked(List<Pair<Project, bool>> selected, bool isOnlineProject)
        {
            if(isOnlineProject)
            {
                uiLinks.getTargetComp<GameObject>("MultiSelectOnlineFooter").aEx_SetActive(!selected.isNullOrEmpty());
                uiLinks.getTargetComp<GameObject>("MultiSelectLocalFooter").aEx_SetActive(false);
            }
            else
            {
                uiLinks.getTargetComp<GameObject>("MultiSelectOnlineFooter").aEx_SetActive(false);
                uiLinks.getTargetComp<GameObject>("MultiSelectLocalFooter").aEx_SetActive(!selected.isNullOrEmpty());
            }
            uiLinks.getTargetComp<Button>("button-back").gameObject.aEx_SetActive(!selected.isNullOrEmpty());
            uiLinks.getTargetComp<GameObject>("multi-selected-text").GetComponent<Text>().text = selected.Count().ToString();
            uiLinks.getTargetComp<GameObject>("multi-selected-text").aEx_SetActive(!selected.isNullOrEmpty());
            uiLinks.getTargetComp<Button>("SidebarButton").gameObject.aEx_SetActive(selected.isNullOrEmpty());
        }
        /// <summary>
        /// When the screen becomes enabled again, it reruns the active search with the field's
        /// current text, or otherwise asks the model to update the normal list.
        /// </summary>
        void onEnable()
        {
            loadProjectsUpdateUIAndRefreshUploadButtons().LogTaskErrors();

            if(model.isSearching)
            {
                model.search(currentSearchString);
            }
            else
            {
                model.updateList();
            }
        }

        /// <summary>
        /// Only refreshes the upload-all button. It contains no await.
        /// </summary>
        private async Task loadProjectsUpdateUIAndRefreshUploadButtons()
        {
            refreshUploadAllButton();
        }

        /// <summary>
        /// The banner follows model.appUpdateIsAvailable, both at setup and on every update-status
        /// callback.
        /// </summary>
        void refreshAppUpdateUiVisibility()
        {
            uiLinks.getGameObject("NewVersionReadyToDownload").aEx_SetActive(model.appUpdateIsAvailable());
        }

        void onDisable()
        {

        }

        /// <summary>
        /// The not-logged-in notice depends on the user only. Exactly one of NoLocalProjects and
        /// LocalProjects is active, chosen by whether the local list is empty.
        /// </summary>
        void refreshLocalProjectListUi()
        {
            if(!uiLinks.isNullOrEmpty())
            {
                uiLinks.getGameObject("NotLoggedInNotification").aEx_SetActive(!model.hasUser());
                uiLinks.getGameObject("NoLocalProjects").aEx_SetActive(model.localProjects.isNullOrEmpty());
                uiLinks.getGameObject("LocalProjects").aEx_SetActive(!model.localProjects.isNullOrEmpty());
            }
        }

        /// <summary>
        /// Awaits the internet check and then sets visibility. OnlineProjects and
        /// SearchOnlineProjects are mutually exclusive through isSearching. For example, a
        /// logged-in user with internet, an empty list and no load running sees
        /// NoOnlineProjectsLeft. With no internet and an empty list, NoInternetAvailable appears
        /// instead.
        /// </summary>
        async Task refreshOnlineProjectListUi()
        {
            if(!uiLinks.isNullOrEmpty())
            {
                var hasInternet = await InternetConnectionHelper.hasInternetV2();

                uiLinks.getGameObject("NotLoggedIn").aEx_SetActive(!model.hasUser() && hasInternet);
                uiLinks.getGameObject("OnlineProjects").aEx_SetActive(!model.isSearching && model.hasUser() && !model.isCurrentOnlineProjectListEmpty());
                uiLinks.getGameObject("SearchOnlineProjects").aEx_SetActive(model.isSearching && model.hasUser() && !model.isCurrentOnlineProjectListEmpty());
                uiLinks.getGameObject("NoOnlineProjectsLeft").aEx_SetActive(model.hasUser() && hasInternet && model.isCurrentOnlineProjectListEmpty() && !model.isLoading);
                uiLinks.getGameObject("NoInternetAvailable").aEx_SetActive(!hasInternet && model.isCurrentOnlineProjectListEmpty());
            }
        }

        /// <summary>
        /// A marker object at the end of the online list is kept active so its visibility listener
        /// can request the next page.
        /// </summary>
        void setupLoadMoreProjectsWhenEndOfOnlineProjectsListReached()
        {
            var endOfOnlineProjectsList = uiLinks.getGameObject("EndOfOnlineProjects");
            endOfOnlineProjectsList.aEx_SetActive(true);
            endOfOnlineProjectsList.aEx_GetOrAddComponent<IsVisibleOnScreenListener>().onVisibilityChecked = onEndOfOnlineProjectsListUiReached;
        }

        /// <summary>
        /// Loads the next page only when the marker is on screen, no load is running and no search
        /// is active. This keeps scrolling search results or a load in progress from triggering
        /// paging.
        /// </summary>
        void onEndOfOnlineProjectsListUiReached(bool isVisibleOnScreen, bool changedStateFromShownToNotShown)
        {
            if(isVisibleOnScreen && !model.isLoading && !model.isSearching)
            {
                model.loadNextOnlineProjectsPage();
            }
        }

        /// <summary>
        /// Model load errors are shown as a short toast.
        /// </summary>
        public void didLoadWithError(string error)
        {
            Toast.show(error, 16, 1.5f);
        }

        public void modelDidUpdate()
        {
            refreshSearchUI(model.isSearching);
        }

        /// <summary>
        /// The loading spinner follows isLoading, and the visibility recomputation runs after every
        /// change in loading state.
        /// </summary>
        public void loadingStateDidUpdate()
        {
            uiLinks.getTargetComp<GameObject>("LoadingMoreOnline").aEx_SetActive(model.isLoading);
            refreshSearchUI(model.isSearching);
            if(model.isLoading)
            {
                noOnlineProjectsMatch.aEx_SetActive(false); //hides it while Loading, so user does not see "No Search result" display
            }
        }

        /// <summary>
        /// Asks the screen stack for its current screen as this type. The no-internet dialog opens
        /// only when the connection is lost while that screen exists and its ui is active and
        /// enabled.
        /// </summary>
        public void internetStatusDidUpdate(bool hasInternet)
        {
            JwaProjectListV3 projListScreen = ui.getCurrentScreenAs<JwaProjectListV3>();
            if(!hasInternet && projListScreen != null && projListScreen.ui.isActiveAndEnabled)
            {
                var errMsg = Tex.t("Please check if the device is connected to the internet.");
                SimpleUiScreen.getOrAddScreen("DialogBoxOverlayV2").show(new NoInternetDialog(errMsg), false);
            }
        }

        /// <summary>
        /// Visibility is read again from the model rather than from the passed details.
        /// </summary>
        public void appUpdateStatusDidUpdate(AppUpdateInfo.Details appShouldBeUpdatedDetails)
        {
            refreshAppUpdateUiVisibility();
        }
    }
}
