/*
 * Drives a project list screen with two lists: local projects read from ProjectStatusManager's
 * shared tour list, and online projects kept in this screen, each entry a Project paired with a
 * bool used as its multi-select flag. createUi builds the prefab, wires its buttons, event-bus
 * listeners and internet listener, and then starts loading for the logged-in user. Online entries
 * come from loadAllSharedProjects, are de-duplicated by id and re-sorted, and updateListUiFilters
 * filters both lists by the search text and toggles the empty-state and notice objects. Selecting
 * items switches to a multi-select mode whose footer buttons act on the selected projects and then
 * clear every flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using UcCamera;
using UcGoogleAnalytics;
using ZentaFen;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using static UcHoloplayer.RestV2ProjectsRoute;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using UcJobWalk.Algorithms;
using UcRest;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using Log = RenraVo.SimpleUi.Util.Log;
using Object = UnityEngine.Object;
using CaldaDor.DataModel;
using GalroLia;
using GalroLia.UI;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using ZentaFen.Controller;

namespace UcJobWalk.UI {
	public class JwaProjectListV3_Old : UiScreen {
		/// <summary>
		/// Prefab resource loaded in createUi; every name looked up through uiLinks has to exist
		/// inside it.
		/// </summary>
		private const string jwaProjectPrefabName = "JwaProjectListV3";

		private SimpleUiScreen ui;
		/// <summary>
		/// Named-object lookup into the instantiated prefab; it is null until createUi assigns it,
		/// which is why several helpers check isNullOrEmpty before using it.
		/// </summary>
		private UiInjectionLinkMap uiLinks;

		/// <summary>
		/// Compared by reference in loadProjectsAndUpdateUI to detect a user switch; null means
		/// nobody is logged in, which hides the online list and shows login notices.
		/// </summary>
		private HoloUser currentUser;

		/// <summary>
		/// Owned by this screen, unlike localProjects. A project is added only when no entry with
		/// the same id exists, including filtered-out ones, and the list is cleared when the user
		/// changes.
		/// </summary>
		private readonly FilterableList<Pair<Project, bool>> onlineProjects = new FilterableList<Pair<Project, bool>>(new List<Pair<Project, bool>>());

		/// <summary>
		/// Created lazily by loadNextRecentProjectsPage and set back to null on a user switch or
		/// when the local list shrinks.
		/// </summary>
		private RecentProjectsList recentProjectsRequest;

		/// <summary>
		/// Set by the internet listener registered in createUi; starting at true lets the first
		/// load go ahead before any state is reported.
		/// </summary>
		private bool isInternetAvailable = true;

		/// <summary>
		/// Non-null once the update checker reports an update; it controls the new-version banner
		/// and supplies the URL for the download button.
		/// </summary>
		private AppUpdateInfo.Details appShouldBeUpdatedDetails;

		/// <summary>
		/// Assigned partway through createUi, after the first updateListUiFilters call, so
		/// refreshSearchUI null-checks it and the online counterpart.
		/// </summary>
		private GameObject noLocalProjectsMatch;

		private GameObject noOnlineProjectsMatch;

		/// <summary>
		/// Last value passed to refreshSearchUI, reused after async loads to re-apply the current
		/// search state.
		/// </summary>
		private bool isSearching = false;

		/// <summary>
		/// Each access returns ProjectStatusManager's shared list, so filters, selection flags and
		/// refresh listeners set here act on that shared list, not on a copy owned by this screen.
		/// </summary>
		private FilterableList<Pair<Project, bool>> localProjects {
			get { return ProjectStatusManager.getTours(); }
		}

		private InputField getSearchInputField() {
			if (!uiLinks.isNullOrEmpty()) {
				return uiLinks.getTargetComp<InputField>("SearchInput");
			}
			return null;
		}

		/// <summary>
		/// Falls back to an empty string when the input field isn't available, so callers can use
		/// isNullOrEmpty and ToLower without a null check.
		/// </summary>
		private string currentSearchString {
			get {
				if (null == getSearchInputField()) {
					return "";
				}
				return getSearchInputField().text;
			}
		}

		/// <summary>
		/// Matches "debug mode" ignoring case; for example typing "Debug Mode" makes
		/// onSearchFilterRequest skip the name test and show every project allowed in the main
		/// list.
		/// </summary>
		private bool debugCodeMode {
			get { return currentSearchString != null && "debug mode" == currentSearchString.ToLower(); }
		}

		/// <summary>
		/// Order matters here: uiLinks must exist before any button setup, filters are set on both
		/// lists before their list UIs are built, and the initial load runs last, after every
		/// listener is registered.
		/// </summary>
		public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
			this.ui = ui;

			// Instantiate the prefab
			GameObject jwaProjectPrefab = IO.loadPrefab(jwaProjectPrefabName);
			GameObject uiRoot = target.aEx_addChild(jwaProjectPrefab);

			uiLinks = uiRoot.createUiInjectionLinkMap();

			this.uiLinks.setupButton("SidebarButton", (_a) => { MenuOverlayV2.show(new JwaSideBar(ui)); });

			// Moves every LOCAL project to READY_FOR_INITIAL_UPLOAD and then starts a sync; the
			// button starts hidden until refreshUploadAllButton finds a project with possible
			// local changes.
			this.uiLinks.setupButton("UploadAllButton", (_a) => {
				AnalyticsHelper.TrackEventV2("project", "start upload", AnalyticsEventsHelper.getEventProperties_ProjectUpload(localProjects.First().first, "project-list"));
				foreach (Pair<Project, bool> listProject in localProjects) {
					if (listProject.first.status == HoloStatus.LOCAL) {
						listProject.first.setStatus(HoloStatus.READY_FOR_INITIAL_UPLOAD);
					}
				}
				startProjectSync().LogTaskErrors();
			}).gameObject.aEx_SetActive(false);

			this.updateListUiFilters();

			// The refresh listener is registered right after binding so its captured count starts
			// from the list size at this point.
			NonPooledFilterableListUi.createNonPooledListUi<Pair<Project, bool>, LocalProjItemJwa>(localProjects, ui, f, uiLinks.getGameObject("LocalProjects"));
			this.registerRefreshListenerWhenListContentChanges();

			NonPooledFilterableListUi.createNonPooledListUi<Pair<Project, bool>, OnlineProjItemJwa>(onlineProjects, ui, f, uiLinks.getGameObject("OnlineProjects"));

			// Each change of the search text re-applies both filters and the search empty-state
			// objects.
			this.getSearchInputField().onValueChanged.AddListener((_a) => { updateListUiFilters(); });

			GameObject searchPanel = uiLinks.getGameObject("SearchPanel");
			Button searchCloseButton = null;
			// The variable is declared first so the lambda can reach its own button. It clears the
			// text, keeps keyboard focus in the field, hides the close button's parent and shows
			// the search panel again.
			searchCloseButton = this.uiLinks.setupButton("SearchCloseButton", (_a) => {
				this.getSearchInputField().text = "";
				this.getSearchInputField().Select();
				this.getSearchInputField().ActivateInputField();
				searchCloseButton.gameObject.aEx_GetParent().aEx_SetActive(false);
				searchPanel.aEx_SetActive(true);
			});

			// Only acts when update details exist; otherwise it logs an error and does nothing.
			this.uiLinks.setupButton("DownloadButton", a => {
				if (null == appShouldBeUpdatedDetails) {
					Log.e("AppUpdateDownloadButton visible but update details not available!");
					return;
				}
				ShareHelper.openUrl(appShouldBeUpdatedDetails.updateUrl);
			});
			this.refreshAppUpdateUiVisibility();

			uiLinks.setupButton("LoginButton", (_a) => { this.loginUserIfNeeded().LogTaskErrors(); });

			this.uiLinks.getTargetComp<RefreshProjectListListener>("RefreshListListener").onRefreshRequest.AddListener(() => { this.refreshUI().LogTaskErrors(); });

			GameObject localProjectsWrapperMargin = uiLinks.getTargetComp<GameObject>("LocalProjectsWrapper1");
			GameObject localProjectsWrapper = uiLinks.getTargetComp<GameObject>("LocalProjectsWrapper2");
			GameObject onlineProjectsWrapperMargin = uiLinks.getTargetComp<GameObject>("OnlineProjectsWrapper1");
			GameObject onlineProjectsWrapper = uiLinks.getTargetComp<GameObject>("OnlineProjectsWrapper2");
			GameObject noLoginNotice = uiLinks.getTargetComp<GameObject>("NotLoggedIn");
			GameObject endOfProjects = uiLinks.getTargetComp<GameObject>("NoOnlineProjectsLeft");
			noLocalProjectsMatch = uiLinks.getTargetComp<GameObject>("NoLocalProjectsMatch");
			noOnlineProjectsMatch = uiLinks.getTargetComp<GameObject>("NoOnlineProjectsMatch");
			GameObject multiSelectText = uiLinks.getTargetComp<GameObject>("multi-selected-text");
			GameObject multiSelectOnlineFooter = uiLinks.getTargetComp<GameObject>("MultiSelectOnlineFooter");
			// Turns off multi-select and the layout-only download setting, then starts a download
			// for each selected online project, clearing its flag first. resetMultiSelectionMode
			// afterwards hides the footers and broadcasts the cleared state.
			uiLinks.setupButton("DownloadFullProj", _ => {
				MultiSelectHelper.instance()._isMultiSelectActive = false;
				JobWalkSettings.enableDownloadLayoutOnly(false);
				this.onlineProjects.ForEach(p => {
					if (p.second) {
						p.setSecond(false);
						PopupOnlineProjListJwa.downloadProject(p.first).LogTaskErrors();
					}
				});
				this.resetMultiSelectionMode();
			});
			// Same flow as the full download, but with layout-only download enabled before the
			// downloads start.
			uiLinks.setupButton("DownloadLayoutProj", _ => {
				MultiSelectHelper.instance()._isMultiSelectActive = false;
				JobWalkSettings.enableDownloadLayoutOnly(true);
				this.onlineProjects.ForEach(p => {
					if (p.second) {
						p.setSecond(false);
						PopupOnlineProjListJwa.downloadProject(p.first).LogTaskErrors();
					}
				});
				this.resetMultiSelectionMode();
			});

			GameObject multiSelectLocalFooter = uiLinks.getTargetComp<GameObject>("MultiSelectLocalFooter");
			// For each selected local project, clears the flag and starts deleting its local data
			// that is not needed.
			uiLinks.setupButton("ReduceLocalData", _ => {
				MultiSelectHelper.instance()._isMultiSelectActive = false;
				this.localProjects.ForEach(p => {
					if (p.second) {
						p.setSecond(false);
						AlgoCollectAllNotNeededFiles.deleteLocalDataFromProject(p.first).LogTaskErrors();
					}
				});
				this.resetMultiSelectionMode();
			});

			// Multi-select is switched off before the dialog, while clearing flags, removing
			// projects and resetting the mode happen only inside the DELETE callback.
			uiLinks.setupButton("RemoveFromDeviceButton", _ => {
				MultiSelectHelper.instance()._isMultiSelectActive = false;
				var msg = ("Are you sure you want to remove this project from your mobile device?\nThe project will still be available online.").t();
				DialogBoxOverlayV2.show(("Delete Project").t(), msg, ("DELETE").t(), () => {
					this.localProjects.ForEach(p => {
						if (p.second) {
							p.setSecond(false);
							ProjectStatusManager.deleteHoloFromDevice(p.first);
						}
					});
					this.resetMultiSelectionMode();
				});
			});

			uiLinks.setupButton("button-back", _ => this.resetMultiSelectionMode());
			
			this.setupLoadMoreProjectsWhenEndOfOnlineProjectsListReached();

			// Shows the memory warning if needed, then the upload screen; its callback uploads the
			// new project with an empty slide container before opening the floorplan chooser.
			uiLinks.setupButton("NewProjectButton", (_a) => {
				MemoryWarningUI.showMemoryWarningIfNeeded();
				JobWalkStart.getMainScreen().show(new UploadProjectUIV2(async (proj) => {
					await UploadHoloV3.doInitialProjectUploadWithEmptySlideContainer(proj, ui);
					ui.show(new ChooseFloorplanUIV2(proj), false);
				}), false);
			});

			// onEnable runs every time target becomes enabled, re-registering the update checker
			// and reloading.
			target.aEx_GetOrAddComponent<LifecycleListener>().setup(onEnable, onDisable);

			EventBus.AddEventListener(target, ProjectStatusManager.EVENT_PROJECT_ADDED, () => {
				this.refreshOnlineProjectListUi();
			});
			EventBus.AddEventListener(target, UserManager.EVENT_USER_CHANGED, (HoloUser user) => { this.loadProjectsAndUpdateUI(user).LogTaskErrors(); });
			
			// When online multi-select wasn't already active, local flags are cleared first, so
			// the two lists never hold selections at once. Both flags then follow the online
			// selection count: deselecting the last item gives 0 and ends multi-select.
			EventBus.AddEventListener(target, ListUiItemForProject.EVENT_LEFT_ICON_CLICKED_ONLINE,(Pair<Project, bool> item)=>{
				if (!MultiSelectHelper.instance(true)._onlineMultiSelectActivated) {
					resetLocalProjectSelected();
				}
				
				var itemList = onlineProjects.Where(x => x.second).ToList();
				MultiSelectHelper.instance(true)._onlineMultiSelectActivated = itemList.Count > 0;
				MultiSelectHelper.instance(true)._isMultiSelectActive = (itemList.Count > 0);
				EventBus.Broadcast(ListUiItemForProject.EVENT_MULTI_SELECT_ACTIVE_ONLINE, onlineProjects);
				this.onLeftIconClicked(itemList, true);
			});
			
			EventBus.AddEventListener(target,"Update project status",(Project eventProj, string statusMsg) => {
			  refreshUploadAllButton();
			});
			
			// Mirrors the online handler. The &= keeps the online flag only when nothing local is
			// selected; for example two selected local items turn it off.
			EventBus.AddEventListener(target,ListUiItemForProject.EVENT_LEFT_ICON_CLICKED_LOCAL,(Pair<Project, bool> item)=>{
				  if (MultiSelectHelper.instance(true)._onlineMultiSelectActivated) {
					  resetOnlineProjectSelected();
				  }
				  var itemList = localProjects.Where(x => x.second).ToList();
				  MultiSelectHelper.instance(true)._onlineMultiSelectActivated &= itemList.Count <= 0;
				  MultiSelectHelper.instance(true)._isMultiSelectActive = (itemList.Count > 0);
				  EventBus.Broadcast(ListUiItemForProject.EVENT_MULTI_SELECT_ACTIVE_LOCAL, localProjects);
				  this.onLeftIconClicked(itemList, false);
			  });
					
			// Stores each new state; a reconnect triggers refreshUI only while target is active in
			// the hierarchy.
			InternetConnectionHelper.setupInternetAvailableListenerV2(new object(), newState => {
				isInternetAvailable = newState;
				if ((isInternetAvailable) && target.aEx_isActiveInHierarchy()) {
					refreshUI().LogTaskErrors();
				}
			});

			// currentUser starts as null, so a user who is already logged in counts as a switch
			// and gets a full load with a sync.
			loadProjectsAndUpdateUI(UserManager.InstanceV2(this).loggedInUser).LogTaskErrors();
		}

		/// <summary>
		/// Shows the upload-all button when at least one local project has a status where local
		/// changes are possible, and hides it otherwise.
		/// </summary>
		private void refreshUploadAllButton() {
			if (localProjects.Any(lp => lp.first.isStatusWhereLocalChangesPossible())) {
				uiLinks.getTargetComp<Button>("UploadAllButton").gameObject.aEx_SetActive(true);
				return;
			}
			uiLinks.getTargetComp<Button>("UploadAllButton").gameObject.aEx_SetActive(false);
		}

		/// <summary>
		/// While searching, a no-match object shows only for a list that is empty, and the regular
		/// empty-state notices are hidden. When not searching, the regular list refreshes set those
		/// notices again.
		/// </summary>
		private void refreshSearchUI(bool searching) {
			isSearching = searching;
			if (null != noLocalProjectsMatch) {
				noLocalProjectsMatch.aEx_SetActive(searching && localProjects.isNullOrEmpty());
			}
			if (null != noOnlineProjectsMatch) {
				noOnlineProjectsMatch.aEx_SetActive(searching && onlineProjects.isNullOrEmpty());
			}
			if (searching) {
				if (!uiLinks.isNullOrEmpty()) {
					uiLinks?.getGameObject("NoLocalProjects").aEx_SetActive(false);
					uiLinks?.getGameObject("NoOnlineProjectsLeft").aEx_SetActive(false);
					uiLinks?.getGameObject("NoInternetAvailable").aEx_SetActive(false);
				}
			} else {
				refreshLocalProjectListUi();
				refreshOnlineProjectListUi();
			}
		}

		private void resetMultiSelectionMode() {
			resetOnlineProjectSelected();
			resetLocalProjectSelected();
			activateMultiSelectComponent(false);
		}
		
		/// <summary>
		/// Swaps the sidebar button for the back button and toggles the count text and both footers
		/// together.
		/// </summary>
		private void activateMultiSelectComponent(bool activate) {
			uiLinks.getTargetComp<Button>("SidebarButton").gameObject.aEx_SetActive(!activate);
			uiLinks.getTargetComp<Button>("button-back").gameObject.aEx_SetActive(activate);
			uiLinks.getTargetComp<GameObject>("multi-selected-text").aEx_SetActive(activate);
			uiLinks.getTargetComp<GameObject>("MultiSelectOnlineFooter").aEx_SetActive(activate);
			uiLinks.getTargetComp<GameObject>("MultiSelectLocalFooter").aEx_SetActive(activate);
		}

		/// <summary>
		/// The broadcast is sent even when nothing was selected, but refreshList runs only if at
		/// least one flag actually changed.
		/// </summary>
		private void resetLocalProjectSelected() {
			bool atLeastOneReset = false;
			localProjects.ForEach(x => {
				if (x.second) {
					x.setSecond(false);
					atLeastOneReset = true;
				}
			});
			EventBus.Broadcast(ListUiItemForProject.EVENT_MULTI_SELECT_ACTIVE_LOCAL, localProjects);
			if (atLeastOneReset) {
				localProjects.refreshList();
			}
		}

		private void resetOnlineProjectSelected() {
			bool atLeastOneReset = false;
			onlineProjects.ForEach(x => {
				if (x.second) {
					x.setSecond(false);
					atLeastOneReset = true;
				}
			});
			EventBus.Broadcast(ListUiItemForProject.EVENT_MULTI_SELECT_ACTIVE_ONLINE, onlineProjects);
			if (atLeastOneReset) {
				onlineProjects.refreshList();
			}
		}
		
		/// <summary>
		/// Shows only the footer of the list that was clicked, writes the selection count (three
		/// selected shows "3") and keeps the sidebar visible only while nothing is selected.
		/// </summary>
		private void onLeftIconClicked(List<Pair<Project, bool>> selected, bool isOnlineProject) {
			if (isOnlineProject) {
				uiLinks.getTargetComp<GameObject>("MultiSelectOnlineFooter").aEx_SetActive(!selected.isNullOrEmpty());
				uiLinks.getTargetComp<GameObject>("MultiSelectLocalFooter").aEx_SetActive(false);
			} else {
				uiLinks.getTargetComp<GameObject>("MultiSelectOnlineFooter").aEx_SetActive(false);
				uiLinks.getTargetComp<GameObject>("MultiSelectLocalFooter").aEx_SetActive(!selected.isNullOrEmpty());
			}
			uiLinks.getTargetComp<Button>("button-back").gameObject.aEx_SetActive(!selected.isNullOrEmpty());
			uiLinks.getTargetComp<GameObject>("multi-selected-text").GetComponent<Text>().text = selected.Count().ToString();
			uiLinks.getTargetComp<GameObject>("multi-selected-text").aEx_SetActive(!selected.isNullOrEmpty());
			
			uiLinks.getTargetComp<Button>("SidebarButton").gameObject.aEx_SetActive(selected.isNullOrEmpty());
		}

		/// <summary>
		/// Loads online projects, re-applies filters and then syncs; on any failure it shows an
		/// error toast and rethrows, so the caller's task still faults.
		/// </summary>
		private async Task refreshUI() {
			Toast.show("Refreshing..".t(), UiSize.Huge, 1.5f);

			try {
				await asyncLoadOnlineProjectsForUser(currentUser);
				updateListUiFilters();
				
				await startProjectSync();
			} catch (Exception) {
				Toast.show("Loading projects error. Please try again...".t(), UiSize.Huge, 1.5f);
				throw;
			}
		}

		/// <summary>
		/// Does nothing without a logged-in user or when the local list is empty; otherwise it
		/// syncs with the web first and then runs the upload step.
		/// </summary>
		private async Task startProjectSync() {
			if (UserManager.InstanceV2(this).loggedInUser == null) {
				return;
			}
			if (!localProjects.isNullOrEmpty()) {
				await SyncProjectListLogic.syncToursWithWebV2();
				await TourSyncHelper.uploadWhenInternetAvailableV2();
			}
		}

		private void onEnable() {
			AppUpdateChecker.setupDefaultUpdateChecker(
				"https://uploads.example/apps/jobwalk/jobWalkVersions.txt",
				onAppShouldBeUpdated
			);
			loadProjectsUpdateUIAndRefreshUploadButtons().LogTaskErrors();
		}

		/// <summary>
		/// The upload-all button is refreshed only after the load and sync finish, so it reflects
		/// the statuses they leave behind.
		/// </summary>
		private async Task loadProjectsUpdateUIAndRefreshUploadButtons() {
			await loadProjectsAndUpdateUI(UserManager.InstanceV2(this).loggedInUser);
			refreshUploadAllButton();
		}

		private void onAppShouldBeUpdated(AppUpdateInfo.Details appShouldBeUpdatedDetails) {
			this.appShouldBeUpdatedDetails = appShouldBeUpdatedDetails;
			refreshAppUpdateUiVisibility();
		}

		private void refreshAppUpdateUiVisibility() {
			uiLinks.getGameObject("NewVersionReadyToDownload").aEx_SetActive(appShouldBeUpdatedDetails != null);
		}

		/// <summary>
		/// Checks connectivity before showing the login flow; offline, it shows a no-internet
		/// dialog instead.
		/// </summary>
		private async Task loginUserIfNeeded() {
			if (await InternetConnectionHelper.hasInternetV2()) {
				var user = await UserManager.InstanceV2(this).getLoggedInUserAndShowLoginScreenIfNotLoggedIn(ui);
				await loadProjectsAndUpdateUI(user);
			} else {
				var msg = ("Can't login. Please check if the device is connected to the internet.").t();
				SimpleUiScreen.getOrAddScreen("DialogBoxOverlayV2").show(new NoInternetDialog(msg), false);
			}
		}

		private void onDisable() {
		}

		/// <summary>
		/// A reference change of user, including to or from null, drops the old online entries and
		/// re-filters at once; for a non-null user it then loads online projects, syncs and filters
		/// again. The same user only gets a re-filter.
		/// </summary>
		private async Task loadProjectsAndUpdateUI(HoloUser user) {
			if (user != currentUser) {
				clearStateOfOldUser();

				this.currentUser = user;
				updateListUiFilters();

				if (this.currentUser != null) {
					await asyncLoadOnlineProjectsForUser(currentUser);

					await startProjectSync();
					updateListUiFilters();
				}
			} else {
				updateListUiFilters();
			}
		}

		private void clearStateOfOldUser() {
			recentProjectsRequest = null;
			onlineProjects.Clear();
		}

		/// <summary>
		/// A project that is in the local list is hidden from the online list, so a downloaded
		/// project shows in one list only.
		/// </summary>
		private bool onSearchOnlineFilterRequest(Project first, string currentSearchString) {
			return onSearchFilterRequest(first, currentSearchString) & !localProjects.ContainsProjectV2(first);
		}

		/// <summary>
		/// Null entries never pass either filter. The result is true only when both setFilter calls
		/// succeed, and search mode is on whenever the search text is non-empty.
		/// </summary>
		private bool updateListUiFilters() {
			bool success = localProjects.setFilter(e => e != null && onSearchFilterRequest(e.first, currentSearchString));
			bool success2 = onlineProjects.setFilter(e => e != null && onSearchOnlineFilterRequest(e.first, currentSearchString));
			
			refreshSearchUI(!currentSearchString.isNullOrEmpty());
			return success && success2;
		}

		/// <summary>
		/// The local empty-state notice and the list itself are mutually exclusive, both chosen by
		/// whether localProjects is empty.
		/// </summary>
		private bool refreshLocalProjectListUi() {
			if (!uiLinks.isNullOrEmpty()) {
				uiLinks
					.getGameObject("NotLoggedInNotification")
					.aEx_SetActive(currentUser == null);

				uiLinks
					.getGameObject("NoLocalProjects")
					.aEx_SetActive(localProjects.isNullOrEmpty());
				uiLinks
					.getGameObject("LocalProjects")
					.aEx_SetActive(!localProjects.isNullOrEmpty());
			}
			return localProjects.refreshList();
		}

		/// <summary>
		/// No user with internet shows the login notice. A user with internet and no entries shows
		/// the no-projects-left notice. No internet and no entries shows the no-internet notice.
		/// The list appears only with a user and at least one entry.
		/// </summary>
		private bool refreshOnlineProjectListUi() {
			if (!uiLinks.isNullOrEmpty()) {
				uiLinks
					.getGameObject("NotLoggedIn")
					.aEx_SetActive(currentUser == null && isInternetAvailable);

				uiLinks
					.getGameObject("OnlineProjects")
					.aEx_SetActive(currentUser != null && onlineProjects.Count > 0);

				uiLinks
					.getGameObject("NoOnlineProjectsLeft")
					.aEx_SetActive(currentUser != null && isInternetAvailable && onlineProjects.Count == 0);

				uiLinks
					.getGameObject("NoInternetAvailable")
					.aEx_SetActive(!isInternetAvailable && onlineProjects.Count == 0);
			}
			return onlineProjects.refreshList();
		}

		/// <summary>
		/// oldCount lives in the closure and tracks the last size seen. A shrink, for example from
		/// 5 to 4, resets the recent request and reloads online projects, since a project that is
		/// no longer local can pass the online filter again. Any size change re-applies the
		/// filters.
		/// </summary>
		private void registerRefreshListenerWhenListContentChanges() {
			var oldCount = localProjects.Count;
			localProjects.addRefreshRequestListener((a, b, c) => {
				// new projects we should load online
				if (oldCount > localProjects.Count) {
					recentProjectsRequest = null;
					asyncLoadOnlineProjectsForUser(currentUser).LogTaskErrors();
				}

				if (oldCount != localProjects.Count) {
					oldCount = localProjects.Count;
					updateListUiFilters();
				}
			});
		}

		/// <summary>
		/// A project must first be allowed in the main list. A null search or debug mode skips the
		/// name test, an empty string matches all, and otherwise the match is a case-insensitive
		/// substring, so "flo" matches "Floor 2".
		/// </summary>
		public bool onSearchFilterRequest(Project elem, string searchString) {
			var newValid = ProjectStatusManager.isAllowedInTheMainList(elem);
			if (null == searchString) {
				return newValid;
			}
			if (debugCodeMode) {
				return newValid;
			}
			var nameValid = searchString.isNullOrEmpty() || elem.name.ToLower().Contains(searchString.ToLower());
			
			return newValid && nameValid;
		}

		/// <summary>
		/// True only when both the recent-page step and the shared-project load report success.
		/// </summary>
		private async Task<bool> asyncLoadOnlineProjectsForUser(HoloUser user) {
			var recentWorked = loadNextRecentProjectsPage();
			var sharedWorked = await loadAllSharedProjects();

			return recentWorked && sharedWorked;
		}

		/// <summary>
		/// False without a user or without internet; otherwise it makes sure the request object
		/// exists and returns true.
		/// </summary>
		private bool loadNextRecentProjectsPage() {
			if (currentUser == null) {
				return false;
			}

			if (!isInternetAvailable) {
				return false;
			}

			if (null == recentProjectsRequest) {
				recentProjectsRequest = new RecentProjectsList();
			}

			return true;
		}

		/// <summary>
		/// The end marker is forced active so its visibility listener can report when the bottom of
		/// the online list comes on screen.
		/// </summary>
		private void setupLoadMoreProjectsWhenEndOfOnlineProjectsListReached() {
			var EndOfOnlineProjects = uiLinks.getGameObject("EndOfOnlineProjects");
			EndOfOnlineProjects.aEx_SetActive(true);
			EndOfOnlineProjects.aEx_GetOrAddComponent<IsVisibleOnScreenListener>().onVisibilityChecked = onEndOfOnlineProjectsListUiReached;
		}

		private void onEndOfOnlineProjectsListUiReached(bool isVisibleOnScreen, bool changedStateFromShownToNotShown) {
			if (isVisibleOnScreen) {
				loadNextRecentProjectsPage();
			}
		}

		/// <summary>
		/// currentUser is captured before the await, and if it changed while the request ran the
		/// results are dropped, so one user's projects never land in another user's list. Arguments
		/// to the comparer are swapped (b, a), which reverses compareByDateTimeV2's order.
		/// </summary>
		private async Task<bool> loadAllSharedProjects() {
			Log.e("loadAllSharedProjects");
			if (null == currentUser) {
				return false;
			}

			if (!isInternetAvailable) {
				return false;
			}

			var requestUser = currentUser;
			var sharedProjects = await RestV2ProjectsRoute.loadSharedProjects(null, 5);
			if (requestUser != currentUser) {
				return false;
			}
			foreach (var p in sharedProjects) {
				if (!onlineProjects.AnyIncludingFilterObject(e => e.first.id.Equals(p.id))) {
					onlineProjects.Add(new Pair<Project, bool>(p, false));
				}
			}
			onlineProjects.Sort((a, b) => TourManager.compareByDateTimeV2(b.first, a.first));

			refreshOnlineProjectListUi();
			refreshSearchUI(isSearching);
			return true;
		}

		/// <summary>
		/// Skips projects the current user can't write to and projects whose id is already present,
		/// even when filtered out; otherwise it adds the project, re-sorts and refreshes the same
		/// way as loadAllSharedProjects.
		/// </summary>
		private void onNewOnlineProjectArrived(Project p) {
			if (!p.hasWritePermission(currentUser)) {
				return;
			}
			if (onlineProjects.AnyIncludingFilterObject(e => e.first.id.Equals(p.id))) {
				return;
			}

			onlineProjects.Add(new Pair<Project, bool>(p, false));
			onlineProjects.Sort((a, b) => TourManager.compareByDateTimeV2(b.first, a.first));
			refreshOnlineProjectListUi();
			refreshSearchUI(isSearching);
		}
	}
}
