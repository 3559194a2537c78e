/*
 * Static helpers for the projects and sheets screens. They wire the sign-out and return-to
 * buttons, load a floorplan image scaled to fit its wrapper and place a click marker on it, reload
 * the online project list, and handle two-group sort icons for the project and sheet lists. Sort
 * state is held only in which icon buttons are visible. Each sort list has a name group at index 0
 * and a last-update group at index 1, each holding three link names. Click handlers sort the list
 * and swap the visible icons, and sortOnlineListBasedOnActiveSorting and
 * sortSheetListBasedOnActiveSorting read that visibility back to reapply the order after a reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using UcRest;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Commands;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BraneVio
{
    /// <summary>
    /// Holds no state of its own; every call works on the link map and lists the caller passes in.
    /// </summary>
    public static class UIHelperClass
    {
        /// <summary>
        /// Hides every button named in arraySetInactive, then shows every one in arraySetActive;
        /// because hiding runs first, a name in both lists ends visible. Each name is expected to
        /// resolve to a Button in links, since its gameObject is used directly.
        /// </summary>
        public static void toggleUiLinkButtonActivity(UiInjectionLinkMap links, List<string> arraySetInactive,
            List<string> arraySetActive)
        {
            foreach (var o in arraySetInactive) links.getTargetComp<Button>(o).gameObject.aEx_SetActive(false);

            foreach (var o in arraySetActive) links.getTargetComp<Button>(o).gameObject.aEx_SetActive(true);
        }


        /// <summary>
        /// The sort handlers use this to blank out the opposite sort group before showing that
        /// group's index 0 icon again.
        /// </summary>
        public static void disableAllIcons(UiInjectionLinkMap links, List<string> uiLinkNames)
        {
            toggleUiLinkButtonActivity(links, uiLinkNames, new List<string>());
        }

        /// <summary>
        /// Fakes an upload by queuing 100 tasks on a new upload queue for the project. Each task
        /// sleeps one second, then broadcasts an Update project status event with the queue's done
        /// percentage. When the last task finishes, the project is marked synced and a log line is
        /// written.
        /// </summary>
        public static void simulateProjectUploading(Project projectToUpload)
        {
            var queue = HoloUploadHelper.instance().newUploadQueue(projectToUpload);
            for (var i = 0; i < 100; i++)
                queue.addTask(() =>
                {
                    // Blocks whichever thread runs the task for one second, so if the tasks run
                    // one after another the whole run takes at least 100 seconds.
                    System.Threading.Thread.Sleep(1000); // a long computation, perhaps, for the sake of simulation
                    // The status text is the translated label followed by the percentage read at
                    // that moment, for example Uploading...42%.
                    EventBus.Broadcast("Update project status", projectToUpload,
                        Tex.t("Uploading...") + queue.getPercentageOfTaskDone() + "%");
                    return true;
                });

            // Assigning replaces any earlier finish hook on this queue.
            queue.OnFinishedLastTask = () =>
            {
                projectToUpload.setStatusToSynced();
                Log.e("Broadcast queue is done");
            };
        }

        /// <summary>
        /// Binds button-SignOut to a logout followed by a new login. The click delegate cannot
        /// await, so the returned task goes to LogTaskErrors. beforeLogout runs first, and
        /// onLoginSuccessfull runs once a user is logged in again.
        /// </summary>
        public static void initSignOutButton(UiInjectionLinkMap map, SimpleUiScreen ui, object caller, Func<Task> onLoginSuccessfull = null, Action beforeLogout = null)
        {
            map.setupButton("button-SignOut", a =>
            {
                loginLogout(caller, ui, onLoginSuccessfull, beforeLogout).LogTaskErrors();
            });
        }
        
        /// <summary>
        /// In a Revit build the label reads Return to Revit; in any other build it reads Return to
        /// Navisworks.
        /// </summary>
        public static void initReturnToButton(UiInjectionLinkMap map, SimpleUiScreen ui, object caller)
        {
            map.setupText("ButtonText-ReturnTo", Tex.t("Return to {0}", 
                RevitPluginHelper.isRevitBuild() ? "Revit" : "Navisworks"));
            
            // On click, the handler minimizes the window, sends an AlignmentResponseMessage to the
            // plugin server and unwinds the screen history.
            map.setupButton("button-returnTo", delegate(GameObject a)
            {
                SystemHelper.MinimizeWindow();
                var resp = new AlignmentResponseMessage();
                // The reply delegate resolves the UploaderStateMachine from caller through IoC and
                // switches it to idle. The history unwinding below is started right after the
                // send, not from inside this delegate.
                UploaderWebServer.instance().sendToPluginServer(resp,
                    delegate (SwitchModeResponse response)
                    {
                        (IoC.injectComp<UploaderStateMachine>(caller)).switchToIdleMode();
                    });
                // Drops screens from the history until a NoActionSelectedUI is found.
                ui.clearHistoryUntilScreenFound(false, delegate(UiScreen x)
                {
                    return x is NoActionSelectedUI;
                });
            });
        }
        
        /// <summary>
        /// Runs beforeLogout unconditionally, even with no connection, and then logs out only if
        /// hasInternetV2 reports one. A successful logout continues into loginAndDoAction. A failed
        /// logout and a missing connection both show the same No Internet dialog, whose Close
        /// handler does nothing more.
        /// </summary>
        private static async Task loginLogout(object caller, SimpleUiScreen ui, Func<Task> onLoginSuccessfull, Action beforeLogout)
        {
            beforeLogout?.Invoke();
            
            if (await InternetConnectionHelper.hasInternetV2())
                UserManager.InstanceV2(caller).logoutV2(
                    delegate(bool succ)
                    {
                        if (succ)
                        {
                            // Started fire-and-forget from inside the logout callback, so its
                            // errors reach LogTaskErrors rather than this method's caller.
                            loginAndDoAction(caller, ui, onLoginSuccessfull).LogTaskErrors();
                        }
                        else
                        {
                            DialogBoxOverlayV2.showError(Tex.t("No Internet"),
                                Tex.t("Please check if the device is connected to the internet."),
                                Tex.t("Close"),
                                delegate { });
                        }
                    });
            else
                DialogBoxOverlayV2.showError(Tex.t("No Internet"),
                    Tex.t("Please check if the device is connected to the internet."),
                    Tex.t("Close"),
                    delegate { });
        }

        /// <summary>
        /// Awaits the current user, which shows the login screen on ui when nobody is logged in.
        /// Only after that does it await the optional success callback; a null callback is skipped.
        /// </summary>
        private static async Task loginAndDoAction(object caller, SimpleUiScreen ui, Func<Task> onLoginSuccessfull)
        {
            await UserManager.InstanceV2(caller).getLoggedInUserAndShowLoginScreenIfNotLoggedIn(ui);
            if (onLoginSuccessfull != null)
                await onLoginSuccessfull.Invoke();
        }


        /// <summary>
        /// Loads the floorplan file into the image, fits it into the wrapper's rect and returns
        /// whether the load was started and finished. The loader reports through a callback, so the
        /// result is the value set there.
        /// </summary>
        public static async Task<bool> loadFloorplanImageIntoUI(Image floorplanImageInUI, FileX floorplanFile,
            GameObject nvSheetWrapper, float scale = 1f)
        {
            
            // Turns the loader's sprite callback into the awaited result.
            var taskCompletionSource = new TaskCompletionSource<bool>();
            // Only exceptions thrown while starting the load are caught here, and they turn into
            // false. The result becomes true once the sprite callback has run.
            try
            {
                floorplanImageInUI.loadImageFullProgressive(floorplanFile, delegate(Sprite floorplanSprite)
                    {
                        floorplanImageInUI.gameObject.transform.localScale = 
                            new Vector3(1f, 1f, 1f);
                        floorplanImageInUI.preserveAspect = true;
                        
                        // The wrapper's rect size is the area the floorplan must fit into.
                        var wrapperSize = nvSheetWrapper.GetComponent<RectTransform>().GetSize();
                        var clientWidth = wrapperSize.x;
                        var clientHeight = wrapperSize.y;
                        
                        
                        var imageSize1 = new Vector2(floorplanSprite.textureRect.width,
                            floorplanSprite.textureRect.height);
                        
                        // Each factor is how many wrapper units one image pixel may take on that
                        // axis, times the caller's scale; the smaller one fits the whole image.
                        // Example: a wrapper of 800x600, a sprite of 2000x1000 and scale 1 give
                        // 0.4 and 0.6, so 0.4 is used.
                        var imagePixelToClientWidthFactor = clientWidth / imageSize1.x * scale;
                        var imagePixelToClientHeightFactor = clientHeight / imageSize1.y;
                        imagePixelToClientHeightFactor *= scale;
                        var scaleFactor = Math.Min(imagePixelToClientWidthFactor,
                            imagePixelToClientHeightFactor);

                        // The rect is sized to the sprite's pixel size and then scaled by the
                        // chosen factor, so 2000x1000 at 0.4 shows as 800x400.
                        floorplanImageInUI.gameObject.GetComponent<RectTransform>().SetSize(imageSize1);
                        floorplanImageInUI.GetComponent<RectTransform>().localScale = Vector3.zero.setTo(
                            scaleFactor);

                        // This is the width the image actually takes on screen: the rect width
                        // times the factor.
                        var positionCorrection = floorplanImageInUI.GetComponent<RectTransform>().GetWidth() *
                                                 scaleFactor;
                        
                        // Shifts x by half the wrapper width the image leaves unused. An 800x400
                        // image shown 800 wide gets x 0. A 1000x2000 sprite in the same wrapper
                        // takes factor 0.3, shows 300 wide, and gets x 400 - 150 = 250. Only x
                        // changes; y keeps its anchored value.
                        floorplanImageInUI.GetComponent<RectTransform>().anchoredPosition =
                            floorplanImageInUI.GetComponent<RectTransform>().anchoredPosition
                                .setX(clientWidth / 2 - positionCorrection / 2);
                        taskCompletionSource.SetResult(true);
                    }, useProgressive: true,
                    delegate {});
            }
            catch (Exception ex)
            {
                taskCompletionSource.SetResult(false);
            }


            // Waits until the sprite callback or the catch block sets the result.
            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// Installs a click handler on the image that marks the clicked spot and reports it.
        /// Assigning onClick replaces any handler set before. The image's RectTransform size is
        /// read on every click, so the marker follows the current size.
        /// </summary>
        public static void initializeOnClickHandler(Image floorplanImageInUI, Sprite onClickSprite,
            Action<Vector2> onClick)
        {
            floorplanImageInUI.gameObject.aEx_GetOrAddComponent<OnClickCommand>().onClick =
                delegate(PointerEventData e)
                {
                    // The local point is measured from the rect's pivot.
                    var positionLocationOnRectTransform = e.getLocalPositionOnClickedRectTransform();
                    var co = floorplanImageInUI.gameObject.GetComponent<RectTransform>();
                    // rect.x and rect.y are the rect's lower-left corner relative to its pivot, so
                    // subtracting them moves the origin to that corner. With width 2000 and a
                    // centered pivot, rect.x is -1000, so a click on the pivot becomes x 1000.
                    positionLocationOnRectTransform.x += -1 * co.rect.x;
                    positionLocationOnRectTransform.y += -1 * co.rect.y;
                    
                        // The corner-based point and the image's current size go to toRelativeV2.
                        // The same size is used below to turn its result back into a marker
                        // position.
                        var relativePosition = AlgoFloorplanHelper
                            .toRelativeV2(positionLocationOnRectTransform,
                                floorplanImageInUI.gameObject.GetComponent<RectTransform>().GetSize().x,
                                floorplanImageInUI.gameObject.GetComponent<RectTransform>().GetSize().y);

                        var selectionCircle = AlgoFloorplanHelper.newItemOnCurrentSheet("selection",
                            onClickSprite, 25);
                        // Any earlier child named selection is destroyed before the new marker is
                        // added.
                        var selection =
                            floorplanImageInUI.gameObject.aEx_GetChild("selection");
                        if (selection != null) selection.aEx_destroy();
                        floorplanImageInUI.gameObject.aEx_addChild(selectionCircle);
                        // The marker's anchored position is the relative value multiplied
                        // component-wise by the image size.
                        selectionCircle.GetComponent<RectTransform>().anchoredPosition =
                            Vector2.Scale(new Vector2(relativePosition.x, relativePosition.y),
                                floorplanImageInUI.gameObject.GetComponent<RectTransform>().GetSize());
                        // The callback receives the relative value, not the local pixel position.
                        onClick?.Invoke(new Vector2(relativePosition.x, relativePosition.y));
                };
        }

        /// <summary>
        /// Reloads the online projects. It empties the list, shows the loading message, resets the
        /// cache, awaits the cache refilling onlineProjectList, and then rebuilds the sorted list
        /// UI. The list is refilled in place, so sort buttons bound earlier through
        /// setupAllProjectSorter keep sorting the new entries.
        /// </summary>
        public static async Task refreshProjectList(SimpleUiScreen ui, SimpleUiFactory f, UiInjectionLinkMap uiLinks,
            FilterableList<Pair<Project, bool>> onlineProjectList,
            ProjectsListCached projListCached, List<List<string>> allSortIconsList, string listEntryPrefabName, object caller)
        {
            // Clearing in place keeps the same list object that the sort handlers already hold.
            if (!onlineProjectList.isNullOrEmpty()) onlineProjectList.Clear();
            setInfoMessagesInProjectList(uiLinks, true, false);
            projListCached.resetList();
            await projListCached.initProjectList(onlineProjectList);
            setupProjectList(ui, f, uiLinks, allSortIconsList, onlineProjectList, listEntryPrefabName, caller);
        }
        
        /// <summary>
        /// Sets the project loading and no-projects messages independently, by their link names.
        /// </summary>
        private static void setInfoMessagesInProjectList(UiInjectionLinkMap uiLinks, bool showLoadingMessage,
            bool showNoProjectsFoundMessage)
        {
            uiLinks.getGameObject("ProjectsWillBeLoaded").aEx_SetActive(showLoadingMessage);
            uiLinks.getGameObject("NoProjectsFound").aEx_SetActive(showNoProjectsFoundMessage);
        }

        /// <summary>
        /// Sheet list counterpart of the message toggle, with an extra SelectProject prompt that
        /// stays hidden unless requested.
        /// </summary>
        public static void setInfoMessagesInSheetList(UiInjectionLinkMap uiLinks, bool showLoadingMessage,
            bool showNoSheetsFoundMessage, bool showSelectProject = false)
        {
            uiLinks.getGameObject("SheetsWillBeLoaded").aEx_SetActive(showLoadingMessage);
            uiLinks.getGameObject("NoSheetsFound").aEx_SetActive(showNoSheetsFoundMessage);
            uiLinks.getGameObject("SelectProject").aEx_SetActive(showSelectProject);
        }
        
        /// <summary>
        /// Resets the sort icons to the default and hides the loading message. It shows no-projects
        /// only when the list is empty, applies the order the reset icons imply (descending
        /// modifiedAt), and builds the list UI from listEntryPrefabName only when there are
        /// entries.
        /// </summary>
        private static void setupProjectList(SimpleUiScreen ui, SimpleUiFactory f, UiInjectionLinkMap uiLinks,
            List<List<string>> allProjectSortIconsList,
            FilterableList<Pair<Project, bool>> projectList, string listEntryPrefabName, object caller)
        {
            resetSortIcons(uiLinks, allProjectSortIconsList);
            setInfoMessagesInProjectList(uiLinks, false, projectList.isNullOrEmpty());
            sortOnlineListBasedOnActiveSorting(uiLinks, allProjectSortIconsList, projectList);
            if (!projectList.isNullOrEmpty())
                NonPooledFilterableListUi.createNonPooledListUi<Pair<Project, bool>, ProjectMainListItem>(
                    projectList, ui, f, uiLinks.getGameObject(listEntryPrefabName));
        }

        /// <summary>
        /// Reapplies the order shown by the visible sort icons. Both groups are walked, last-update
        /// group first, keeping icons that are active in the hierarchy and not at index 0, since an
        /// index 0 icon means its group is not in use. In the last-update group, index 1 sorts by
        /// descending modifiedAt and index 2 by ascending. In the name group, index 1 sorts
        /// ascending by name and index 2 descending. Each match sorts in turn, so if icons from
        /// both groups matched, the name group's sort would run last and set the order.
        /// </summary>
        public static void sortOnlineListBasedOnActiveSorting(UiInjectionLinkMap uiLinks, List<List<string>> allProjectSortIconsList,
            FilterableList<Pair<Project, bool>> onlineProjectList)
        {
            if (!onlineProjectList.isNullOrEmpty())
                foreach (var uiLink in allProjectSortIconsList[1].Concat(allProjectSortIconsList[0]).
                           Where(uiLink => uiLinks.getTargetComp<Button>(uiLink).gameObject
                               .aEx_isActiveInHierarchy() && allProjectSortIconsList[1][0] != uiLink &&
                                           allProjectSortIconsList[0][0] != uiLink))
                    if (allProjectSortIconsList[1].Contains(uiLink))
                    {
                        if (allProjectSortIconsList[1][1] == uiLink)
                            onlineProjectList.Sort((x, y) => y.first.modifiedAt.CompareTo(x.first.modifiedAt));
                        if (allProjectSortIconsList[1][2] == uiLink)
                            onlineProjectList.Sort((x, y) => x.first.modifiedAt.CompareTo(y.first.modifiedAt));
                    }
                    else
                    {
                        if (allProjectSortIconsList[0][1] == uiLink)
                            onlineProjectList.Sort((x, y) => x.first.name.CompareTo(y.first.name));
                        if (allProjectSortIconsList[0][2] == uiLink)
                            onlineProjectList.Sort((x, y) => y.first.name.CompareTo(x.first.name));
                    }
        }
        
        /// <summary>
        /// Same rule for sheets, using each slide's GetLatestTimestamp in place of modifiedAt and
        /// slideName in place of the project name.
        /// </summary>
        public static void sortSheetListBasedOnActiveSorting(UiInjectionLinkMap uiLinks, List<List<string>> allSheetSortIconsList,
            FilterableList<SheetListItem> sheetList)
        {
            if (!sheetList.isNullOrEmpty())
                foreach (var uiLink in allSheetSortIconsList[1].Concat(allSheetSortIconsList[0]).
                           Where(uiLink => uiLinks.getTargetComp<Button>(uiLink).gameObject
                               .aEx_isActiveInHierarchy() && allSheetSortIconsList[1][0] != uiLink &&
                                           allSheetSortIconsList[0][0] != uiLink))
                    if (allSheetSortIconsList[1].Contains(uiLink))
                    {
                        if (allSheetSortIconsList[1][1] == uiLink)
                            sheetList.Sort((x, y) => y.getSlide().GetLatestTimestamp()
                                .CompareTo(x.getSlide().GetLatestTimestamp()));
                        if (allSheetSortIconsList[1][2] == uiLink)
                            sheetList.Sort((x, y) => x.getSlide().GetLatestTimestamp()
                                .CompareTo(y.getSlide().GetLatestTimestamp()));
                    }
                    else
                    {
                        if (allSheetSortIconsList[0][1] == uiLink)
                            sheetList.Sort((x, y) => x.getSlide().slideName.CompareTo(y.getSlide().slideName));
                        if (allSheetSortIconsList[0][2] == uiLink)
                            sheetList.Sort((x, y) => y.getSlide().slideName.CompareTo(x.getSlide().slideName));
                    }
        }


        /// <summary>
        /// Shows the EndOfOnlineProjects marker and hands actionWhenEndReached to its visibility
        /// listener, adding the listener if needed. Assigning replaces any callback set by an
        /// earlier call.
        /// </summary>
        public static void actionWhenEndOfOnlineProjectsListReached(UiInjectionLinkMap uiLinks, Action<bool, bool> actionWhenEndReached)
        {
            var endOfListGo = uiLinks.getGameObject("EndOfOnlineProjects");
            endOfListGo.aEx_SetActive(true);
            var isVisibleListener = endOfListGo.aEx_GetOrAddComponent<IsVisibleOnScreenListener>();
            isVisibleListener.onVisibilityChecked = actionWhenEndReached;
        }

        /// <summary>
        /// Binds all six project sort buttons. The handlers capture projectList, so they keep
        /// sorting that same object, which refreshProjectList refills in place.
        /// </summary>
        public static void setupAllProjectSorter(UiInjectionLinkMap uiLinks, List<List<string>> allProjectSortIconsList,
            FilterableList<Pair<Project, bool>> projectList, object caller)
        {
            setupProjectLastUpdateSorter(uiLinks, allProjectSortIconsList, projectList, caller);
            setupProjectNameSorter(uiLinks, allProjectSortIconsList, projectList, caller);
        }

        /// <summary>
        /// Binds all six sheet sort buttons against sheetList.
        /// </summary>
        public static void setupAllSheetSorter(UiInjectionLinkMap uiLinks, List<List<string>> allSheetSortIconsList,
            FilterableList<SheetListItem> sheetList, object caller)
        {
            setupSheetLastUpdateSorter(uiLinks, allSheetSortIconsList, sheetList, caller);
            setupSheetNameSorter(uiLinks, allSheetSortIconsList, sheetList, caller);
        }

        /// <summary>
        /// Name-group buttons: index 0 and index 2 sort ascending by slideName and index 1 sorts
        /// descending; each then swaps which icon is visible.
        /// </summary>
        private static void setupSheetNameSorter(UiInjectionLinkMap uiLinks, List<List<string>> allSheetSortIconsList,
            FilterableList<SheetListItem> sheetList, object caller)
        {
            uiLinks.setupButton(allSheetSortIconsList[0][0],
                a => { sortSheetNameASC(uiLinks, allSheetSortIconsList, sheetList); });

            uiLinks.setupButton(allSheetSortIconsList[0][1],
                a => { sortSheetNameDESC(uiLinks, allSheetSortIconsList, sheetList); });

            uiLinks.setupButton(allSheetSortIconsList[0][2],
                a => { sortSheetNameASC_2(uiLinks, allSheetSortIconsList, sheetList); });
        }

        /// <summary>
        /// Runs from index 2, where the list is descending. It sorts ascending, hides the whole
        /// last-update group, hides index 2 and shows index 1 plus last-update index 0, so the
        /// visible name icon again means ascending.
        /// </summary>
        private static void sortSheetNameASC_2(UiInjectionLinkMap uiLinks, List<List<string>> allSheetSortIconsList,FilterableList<SheetListItem> sheetList)
        {
            if (!sheetList.isNullOrEmpty())
            {
                sheetList.Sort((x, y) => x.getSlide().slideName.CompareTo(y.getSlide().slideName));

                disableAllIcons(uiLinks, allSheetSortIconsList[1]);
                toggleUiLinkButtonActivity(uiLinks,
                    new List<string> {allSheetSortIconsList[0][2]},
                    new List<string> {allSheetSortIconsList[0][1], allSheetSortIconsList[1][0]});
            }
        }

        /// <summary>
        /// Runs from index 1. It sorts descending by slideName and shows index 2 in its place,
        /// which the reapply rule reads as descending. The last-update group falls back to its
        /// index 0 icon.
        /// </summary>
        private static void sortSheetNameDESC(UiInjectionLinkMap uiLinks, List<List<string>> allSheetSortIconsList,
            FilterableList<SheetListItem> sheetList)
        {
            if (!sheetList.isNullOrEmpty())
            {
                sheetList.Sort((x, y) => y.getSlide().slideName.CompareTo(x.getSlide().slideName));

                disableAllIcons(uiLinks, allSheetSortIconsList[1]);
                toggleUiLinkButtonActivity(uiLinks,
                    new List<string> {allSheetSortIconsList[0][1]},
                    new List<string> {allSheetSortIconsList[0][2], allSheetSortIconsList[1][0]});
            }
        }

        /// <summary>
        /// Runs from index 0, the not-in-use state. It sorts ascending, activates the name group
        /// with index 1 and puts the last-update group back at index 0. An empty or null list
        /// leaves the icons unchanged, as in every handler here.
        /// </summary>
        private static void sortSheetNameASC(UiInjectionLinkMap uiLinks, List<List<string>> allSheetSortIconsList,FilterableList<SheetListItem> sheetList)
        {
            if (!sheetList.isNullOrEmpty())
            {
                sheetList.Sort((x, y) => x.getSlide().slideName.CompareTo(y.getSlide().slideName));

                disableAllIcons(uiLinks, allSheetSortIconsList[1]);
                toggleUiLinkButtonActivity(uiLinks,
                    new List<string> {allSheetSortIconsList[0][0]},
                    new List<string> {allSheetSortIconsList[0][1], allSheetSortIconsList[1][0]});
            }
        }

        

        /// <summary>
        /// Last-update buttons: index 0 and index 2 sort by descending GetLatestTimestamp and index
        /// 1 by ascending.
        /// </summary>
        private static void setupSheetLastUpdateSorter(UiInjectionLinkMap uiLinks, List<List<string>> allSheetSortIconsList,
            FilterableList<SheetListItem> sheetList, object caller)
        {
            uiLinks.setupButton(allSheetSortIconsList[1][0],
                a => { sortSheetLastUpdateASC(uiLinks, allSheetSortIconsList, sheetList); });

            uiLinks.setupButton(allSheetSortIconsList[1][1], a => { sortSheetLastUpdateDESC(uiLinks, allSheetSortIconsList, sheetList); });

            uiLinks.setupButton(allSheetSortIconsList[1][2], a => { sortSheetLastUpdateASC_2(uiLinks, allSheetSortIconsList, sheetList); });
        }

        /// <summary>
        /// Runs from index 2. It returns to descending timestamps with index 1 shown, and the name
        /// group returns to index 0.
        /// </summary>
        private static void sortSheetLastUpdateASC_2(UiInjectionLinkMap uiLinks, List<List<string>> allSheetSortIconsList,FilterableList<SheetListItem> sheetList)
        {
            if (!sheetList.isNullOrEmpty())
            {
                sheetList.Sort((x, y) => y.getSlide().GetLatestTimestamp()
                    .CompareTo(x.getSlide().GetLatestTimestamp()));

                disableAllIcons(uiLinks, allSheetSortIconsList[0]);
                toggleUiLinkButtonActivity(uiLinks,
                    new List<string> {allSheetSortIconsList[1][2]},
                    new List<string> {allSheetSortIconsList[1][1], allSheetSortIconsList[0][0]});
            }
        }

        /// <summary>
        /// Runs from index 1, where the list is descending. It sorts by ascending timestamp and
        /// shows index 2, which the reapply rule reads as ascending.
        /// </summary>
        private static void sortSheetLastUpdateDESC(UiInjectionLinkMap uiLinks, List<List<string>> allSheetSortIconsList,
            FilterableList<SheetListItem> sheetList)
        {
            if (!sheetList.isNullOrEmpty())
            {
                sheetList.Sort((x, y) => x.getSlide().GetLatestTimestamp()
                    .CompareTo(y.getSlide().GetLatestTimestamp()));

                disableAllIcons(uiLinks, allSheetSortIconsList[0]);
                toggleUiLinkButtonActivity(uiLinks,
                    new List<string> {allSheetSortIconsList[1][1]},
                    new List<string> {allSheetSortIconsList[1][2], allSheetSortIconsList[0][0]});
            }
        }

        /// <summary>
        /// Runs from index 0. It activates the last-update group with descending timestamps and
        /// index 1 shown, hiding the whole name group except its index 0.
        /// </summary>
        private static void sortSheetLastUpdateASC(UiInjectionLinkMap uiLinks, List<List<string>> allSheetSortIconsList,FilterableList<SheetListItem> sheetList)
        {
            if (!sheetList.isNullOrEmpty())
            {
                sheetList.Sort((x, y) => y.getSlide().GetLatestTimestamp()
                    .CompareTo(x.getSlide().GetLatestTimestamp()));

                disableAllIcons(uiLinks, allSheetSortIconsList[0]);
                toggleUiLinkButtonActivity(uiLinks,
                    new List<string> {allSheetSortIconsList[1][0]},
                    new List<string> {allSheetSortIconsList[1][1], allSheetSortIconsList[0][0]});
            }
        }

        /// <summary>
        /// Project last-update buttons follow the sheet pattern: indices 0 and 2 sort by descending
        /// modifiedAt and index 1 by ascending.
        /// </summary>
        private static void setupProjectLastUpdateSorter(UiInjectionLinkMap uiLinks, List<List<string>> allSortIconsList,
            FilterableList<Pair<Project, bool>> onlineProjectList, object caller)
        {
            uiLinks.setupButton(allSortIconsList[1][0],
                a => { sortProjectsLastUpdateASC(uiLinks, allSortIconsList, onlineProjectList); });

            uiLinks.setupButton(allSortIconsList[1][1],
                a => { sortProjectsLastUpdateDESC(uiLinks, allSortIconsList, onlineProjectList); });

            uiLinks.setupButton(allSortIconsList[1][2],
                a => { sortProjectsLastUpdateASC_2(uiLinks, allSortIconsList, onlineProjectList); });
        }

        /// <summary>
        /// Project name buttons: indices 0 and 2 sort ascending by name and index 1 descending.
        /// </summary>
        private static void setupProjectNameSorter(UiInjectionLinkMap uiLinks, List<List<string>> allSortIconsList,
            FilterableList<Pair<Project, bool>> onlineProjectList, object caller)
        {
            uiLinks.setupButton(allSortIconsList[0][0],
                a => { sortProjectsNameASC(uiLinks, allSortIconsList, onlineProjectList); });

            uiLinks.setupButton(allSortIconsList[0][1],
                a => { sortProjectsNameDESC(uiLinks, allSortIconsList, onlineProjectList); });

            uiLinks.setupButton(allSortIconsList[0][2],
                a => { sortProjectsNameASC_2(uiLinks, allSortIconsList, onlineProjectList); });
        }

        /// <summary>
        /// Runs from index 0. It sorts by descending modifiedAt, shows index 1 and returns the name
        /// group to index 0. Example: dates 3, 1, 2 become 3, 2, 1.
        /// </summary>
        private static void sortProjectsLastUpdateASC(UiInjectionLinkMap uiLinks, List<List<string>> allSortIconsLists,
            FilterableList<Pair<Project, bool>> onlineProjectList)
        {
            if (!onlineProjectList.isNullOrEmpty())
            {
                onlineProjectList.Sort((x, y) => y.first.modifiedAt.CompareTo(x.first.modifiedAt));

                disableAllIcons(uiLinks, allSortIconsLists[0]);
                toggleUiLinkButtonActivity(uiLinks,
                    new List<string> {allSortIconsLists[1][0]},
                    new List<string> {allSortIconsLists[1][1], allSortIconsLists[0][0]});
            }
        }

        /// <summary>
        /// Runs from index 2 and produces the same descending order as index 0; only the icon that
        /// gets hidden differs.
        /// </summary>
        private static void sortProjectsLastUpdateASC_2(UiInjectionLinkMap uiLinks, List<List<string>> allSortIconsLists,
            FilterableList<Pair<Project, bool>> onlineProjectList)
        {
            if (!onlineProjectList.isNullOrEmpty())
            {
                onlineProjectList.Sort((x, y) => y.first.modifiedAt.CompareTo(x.first.modifiedAt));

                disableAllIcons(uiLinks, allSortIconsLists[0]);
                toggleUiLinkButtonActivity(uiLinks,
                    new List<string> {allSortIconsLists[1][2]},
                    new List<string> {allSortIconsLists[1][1], allSortIconsLists[0][0]});
            }
        }

        /// <summary>
        /// Runs from index 1. It sorts by ascending modifiedAt and shows index 2; the next click on
        /// index 2 returns to descending.
        /// </summary>
        private static void sortProjectsLastUpdateDESC(UiInjectionLinkMap uiLinks, List<List<string>> allSortIconsLists,
            FilterableList<Pair<Project, bool>> onlineProjectList)
        {
            if (!onlineProjectList.isNullOrEmpty())
            {
                onlineProjectList.Sort((x, y) => x.first.modifiedAt.CompareTo(y.first.modifiedAt));

                disableAllIcons(uiLinks, allSortIconsLists[0]);
                toggleUiLinkButtonActivity(uiLinks,
                    new List<string> {allSortIconsLists[1][1]},
                    new List<string> {allSortIconsLists[1][2], allSortIconsLists[0][0]});
            }
        }

        /// <summary>
        /// Runs from index 0. It sorts ascending by name, hides the whole last-update group, and
        /// then shows name index 1 and last-update index 0.
        /// </summary>
        private static void sortProjectsNameASC(UiInjectionLinkMap uiLinks, List<List<string>> allSortIconsLists, FilterableList<Pair<Project, bool>> onlineProjectList)
        {
            if (!onlineProjectList.isNullOrEmpty())
            {
                onlineProjectList.Sort((x, y) => x.first.name.CompareTo(y.first.name));

                disableAllIcons(uiLinks, allSortIconsLists[1]);
                
                toggleUiLinkButtonActivity(uiLinks,
                    new List<string> {allSortIconsLists[0][0]},
                    new List<string> {allSortIconsLists[0][1], allSortIconsLists[1][0]});
            }
        }

        /// <summary>
        /// Runs from index 1. It sorts descending by name and swaps index 1 for index 2.
        /// </summary>
        private static void sortProjectsNameDESC(UiInjectionLinkMap uiLinks, List<List<string>> allSortIconsLists,
            FilterableList<Pair<Project, bool>> onlineProjectList)
        {
            if (!onlineProjectList.isNullOrEmpty())
            {
                onlineProjectList.Sort((x, y) => y.first.name.CompareTo(x.first.name));

                disableAllIcons(uiLinks, allSortIconsLists[1]);
                toggleUiLinkButtonActivity(uiLinks,
                    new List<string> {allSortIconsLists[0][1]},
                    new List<string> {allSortIconsLists[0][2], allSortIconsLists[1][0]});
            }
        }

        /// <summary>
        /// Runs from index 2. It returns to ascending by name with index 1 shown.
        /// </summary>
        private static void sortProjectsNameASC_2(UiInjectionLinkMap uiLinks, List<List<string>> allSortIconsLists, FilterableList<Pair<Project, bool>> onlineProjectList)
        {
            if (!onlineProjectList.isNullOrEmpty())
            {
                onlineProjectList.Sort((x, y) => x.first.name.CompareTo(y.first.name));

                disableAllIcons(uiLinks, allSortIconsLists[1]);
                toggleUiLinkButtonActivity(uiLinks,
                    new List<string> {allSortIconsLists[0][2]},
                    new List<string> {allSortIconsLists[0][1], allSortIconsLists[1][0]});
            }
        }

        /// <summary>
        /// Hides every icon of every group, then shows name index 0 and last-update index 1, which
        /// the reapply methods read as descending by last update. It expects at least two groups,
        /// with at least two names in group 1, and only indexes groups 0 and 1; icons in any later
        /// group stay hidden.
        /// </summary>
        public static void resetSortIcons(UiInjectionLinkMap uiLinks, List<List<string>> allSortIconsListsToBeResetted)
        {
            foreach (var sortIconsList in allSortIconsListsToBeResetted)
                disableAllIcons(uiLinks, sortIconsList);

            toggleUiLinkButtonActivity(uiLinks, new List<string>(), new List<string>
            {
                allSortIconsListsToBeResetted[0][0],
                allSortIconsListsToBeResetted[1][1]
            });
        }
    }
}
