/*
 * Two-pane picker with online projects on the left and the selected project's floorplan sheets on
 * the right. Next opens TutorialTwoPointAlignment for the plugin image. Clicking a project row
 * triggers a bus event; its listener downloads that project, reports it through
 * onProjectDownloaded, and fills the sheet list. Clicking a sheet stores it and enables Next, and
 * every reload or clearing of the sheet list disables Next again. Sorting, paging and the sign-out
 * refresh are delegated to UIHelperClass, which operates on the two shared FilterableLists.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI.Helper;
using UnityEngine;

namespace BraneVio
{
    public class UploaderMainList : UiScreen
    {
        private UiInjectionLinkMap uiLinks;

        private Slide selectedSheet = null;
        private Project selectedProject = null;
        /// <summary>
        /// Incremented on every project click so that stale downloads can be recognised. For
        /// example, clicking A gives id 1 and clicking B gives id 2; when A finishes, 1 != 2, so
        /// its result is dropped.
        /// </summary>
        private int sheetListRequestId = 0;

        private FilterableList<SheetListItem> currentFloorplanList = new FilterableList<SheetListItem>(new List<SheetListItem>());
        private FilterableList<Pair<Project, bool>> onlineProjectList = new FilterableList<Pair<Project, bool>>(new List<Pair<Project, bool>>());
        private ProjectsListCached projListCached;

        private readonly string UploaderMainListPrefabName = "NavisworksMainListUI";
        private readonly string SheetRightListPrefabName = "RightListBoxWrapper";
        private readonly string ProjectLeftListPrefabName = "LeftListBoxWrapper";
        /// <summary>
        /// Each list groups the three button links of one sort column; they are always passed to
        /// UIHelperClass in pairs of columns.
        /// </summary>
        private readonly List<string> projectLastUpdateSortIconsUiLinks = new List<string> { "Button-sort-proj-lastupdate", "Button-asc-sort-proj-lastupdate", "Button-desc-sort-proj-lastupdate" };
        private readonly List<string> projectNameSortIconsUiLinks = new List<string> { "Button-sort-proj-name", "Button-asc-sort-proj-name", "Button-desc-sort-proj-name" };
        private readonly List<string> sheetLastUpdateSortIconsUiLinks = new List<string> { "Button-sort-sheet-lastupdate", "Button-asc-sort-sheet-lastupdate", "Button-desc-sort-sheet-lastupdate" };
        private readonly List<string> sheetNameSortIconsUiLinks = new List<string> { "Button-sort-sheet-name", "Button-asc-sort-sheet-name", "Button-desc-sort-sheet-name" };
        private FileX rootFolder;

        private Action<Project> onProjectDownloaded;
        private FileX pluginSheetImageFile;
        public UploaderMainList(FileX pluginSheetImageFile, Action<Project> onProjectDownloaded)
        {
            this.onProjectDownloaded = onProjectDownloaded;
            this.pluginSheetImageFile = pluginSheetImageFile;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            rootFolder = LoadProjectExtension.getHoloProjectsFolder();

            //Setup main UI linkmap
            var uploadMainList = target.aEx_addChild(IO.loadPrefab(UploaderMainListPrefabName));
            uiLinks = uploadMainList.createUiInjectionLinkMap();
            projListCached = ProjectsListCached.InstanceV2(this);
            // Setup next button click behaviors
            uiLinks.setupButton("Button:Next", arg0 =>
            {
                // Next is only enabled by onSheetClicked, which runs after a project download, so
                // selectedProject and selectedSheet are set here. The sheet's upload file is
                // located inside its floorplan folder under the project folder.
                var currentProjFolder = LoadProjectExtension.getProjectFolder(selectedProject);
                var sheetToUploadFile = LoadProjectExtension.getUploadedFloorplanFilename(selectedSheet.floorplanDetails,
                                                                                                        LoadProjectExtension.getFloorplanFolder(selectedSheet.floorplanDetails, currentProjFolder));

                ui.show(new TutorialTwoPointAlignment(pluginSheetImageFile, selectedProject, selectedSheet, sheetToUploadFile, currentProjFolder.getFullPath()));
            });

            // Setup refresh button behaviors
            UIHelperClass.initSignOutButton(uiLinks, ui, target, async () =>
            {
                if (!onlineProjectList.isNullOrEmpty())
                {
                    onlineProjectList.Clear();
                }

                UIHelperClass.resetSortIcons(uiLinks, new List<List<string>> { projectNameSortIconsUiLinks, projectLastUpdateSortIconsUiLinks });
                await refreshProjectAndSheetList(ui, f);
            });

            // Setup sorters
            UIHelperClass.setupAllProjectSorter(uiLinks, new List<List<string>> { projectNameSortIconsUiLinks, projectLastUpdateSortIconsUiLinks }, onlineProjectList, this);
            UIHelperClass.setupAllSheetSorter(uiLinks, new List<List<string>> { sheetNameSortIconsUiLinks, sheetLastUpdateSortIconsUiLinks }, currentFloorplanList, this);

            // The initial load is not awaited, so the remaining setup runs while projects are
            // fetched; errors are only logged.
            refreshProjectAndSheetList(ui, f).LogTaskErrors();
            UIHelperClass.actionWhenEndOfOnlineProjectsListReached(uiLinks, onEndOfOnlineProjectsListUiReached);

            // Registered on target, so only project clicks broadcast while this screen exists
            // reach it.
            EventBus.AddEventListener<Project>(target, ProjectMainListItem.EVENT_PROJECT_CLICKED_CLICKED_LOCAL, clickedProj =>
            {
                selectedProject = clickedProj;
                // The local folder is named after the project id under the projects root; for
                // example, id 42 gives the child "42".
                var projFolder = rootFolder.getChild(clickedProj.id.ToString());
                downloadProjectAndSetupSheetList(ui, f, clickedProj, projFolder).LogTaskErrors();
            });

            // onDisable -> reset project and floorplan list
            target.aEx_GetOrAddComponent<LifecycleListener>().setup(() =>
            {
                // onEnable -> load user, may bring up SignIn UI
                UserManager.InstanceV2(this).getLoggedInUserAndShowLoginScreenIfNotLoggedIn(ui).LogTaskErrors();
            }, () =>
            {
                // On disable, only the sheet list is emptied; projects stay loaded.
                if (currentFloorplanList != null)
                {
                    currentFloorplanList.Clear();
                }
            }, null);

            target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () =>
            {
                // While fullscreen, a cancel only leaves fullscreen and returns false; otherwise
                // it returns true.
                if (Screen.fullScreen == true)
                {
                    Screen.fullScreen = false;
                    return false;
                }
                return true;
            };
        }

        private async Task downloadProjectAndSetupSheetList(SimpleUiScreen ui, SimpleUiFactory f, Project clickedProj, FileX projFolder)
        {
            // Next is disabled and old sheets are cleared before the await, so no sheet from the
            // previous project can be chosen during the download.
            int requestId = ++sheetListRequestId;
            uiLinks.getTargetComp<UnityEngine.UI.Button>("Button:Next").interactable = false;
            UIHelperClass.setInfoMessagesInSheetList(uiLinks, true, false, false);
            if (!currentFloorplanList.isNullOrEmpty())
            {
                currentFloorplanList.Clear();
            }
            Project downloadedProject = await clickedProj.downloadClickedProject(projFolder);
            // A newer project click has started another download, so this result is not applied.
            if (requestId != sheetListRequestId)
            {
                return;
            }
            onProjectDownloaded?.Invoke(downloadedProject);

            // The sheet list is reloaded, so Next stays disabled until a sheet is clicked.
            uiLinks.getTargetComp<UnityEngine.UI.Button>("Button:Next").interactable = false;
            setupSheetList(ui, f, downloadedProject._jwSlideContainer);
        }

        private void onEndOfOnlineProjectsListUiReached(bool isVisibleOnScreen, bool changedStateFromShownToNotShown)
        {
            if (isVisibleOnScreen)
            {
                // After the next page is requested, the active sort is reapplied so that appended
                // projects follow the current order.
                projListCached.loadNextRecentProjectsPage();
                UIHelperClass.sortOnlineListBasedOnActiveSorting(uiLinks, new List<List<string>> { projectNameSortIconsUiLinks, projectLastUpdateSortIconsUiLinks }, onlineProjectList);
            }
        }

        private async Task refreshProjectAndSheetList(SimpleUiScreen ui, SimpleUiFactory f)
        {
            UIHelperClass.setInfoMessagesInSheetList(uiLinks, false, false, true);
            await UIHelperClass.refreshProjectList(ui, f, uiLinks, onlineProjectList, projListCached, new List<List<string>> { projectNameSortIconsUiLinks, projectLastUpdateSortIconsUiLinks }, ProjectLeftListPrefabName, this);

            // After a refresh, no project is selected, so Next is disabled and any sheets are
            // cleared.
            uiLinks.getTargetComp<UnityEngine.UI.Button>("Button:Next").interactable = false;
            if (!currentFloorplanList.isNullOrEmpty())
            {
                currentFloorplanList.Clear();
            }
        }

        private void onSheetClicked(Slide slide)
        {
            selectedSheet = slide;
            // Only a sheet click enables Next.
            uiLinks.getTargetComp<UnityEngine.UI.Button>("Button:Next").interactable = true;
        }

        private void setupSheetList(SimpleUiScreen ui, SimpleUiFactory f, SlideContainer slideContainer)
        {
            UIHelperClass.resetSortIcons(uiLinks, new List<List<string>> { sheetNameSortIconsUiLinks, sheetLastUpdateSortIconsUiLinks });

            var slideList = slideContainer.getFloorplanSlides();

            // An empty or null slide list only shows the info message; no list UI is built.
            UIHelperClass.setInfoMessagesInSheetList(uiLinks, false, slideList.isNullOrEmpty(), false);

            if (!slideList.isNullOrEmpty())
            {
                // The sheets are appended to the shared list, which the download path empties
                // beforehand, and are sorted before the rows are created so they appear in the
                // active order.
                currentFloorplanList.AddRange(new FilterableList<SheetListItem>(
                    slideList.ConvertAll(x => new SheetListItem(x, onSheetClicked)))
                );
                UIHelperClass.sortSheetListBasedOnActiveSorting(uiLinks, new List<List<string>> { sheetNameSortIconsUiLinks, sheetLastUpdateSortIconsUiLinks }, currentFloorplanList);

                NonPooledFilterableListUi.createNonPooledListUi<SheetListItem, SheetMainListItem>(
                    currentFloorplanList, ui, f, uiLinks.getGameObject(SheetRightListPrefabName)
                );
            }
        }
    }
}
