/*
 * Builds and runs a two-pane picker screen: a left list of the user's online projects and a right
 * list of the selected project's floor-plan sheets, with a confirm button that opens an OverlayHud
 * for the chosen sheet. createUi loads the prefab, wires the buttons, the project-click event and
 * the lifecycle and cancel listeners, then fills the project list from ProjectsListCached.
 * Clicking a project downloads it into a folder under the projects root and rebuilds the sheet
 * list. Clicking a sheet stores it and enables confirm. Sort buttons reorder either list in place,
 * and reaching the end marker of the project list asks the cache for another page.
 */
using System.Collections.Generic;
using CaldaDor;
using CaldaDor.DataModel;
using CaldaDor.UI;
using ZalleVel.Controller;
using JalmeRia;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.ExampleCode.SampleUI._108.ListUi.FilterableList;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace ZalleVel {
	public class UploaderMainList : UiScreen {
		private readonly string UploaderMainListPrefabName = "NavisworksMainListUI";
		private readonly string SheetRightListPrefabName = "RightListBoxWrapper";
		private readonly string ProjectLeftListPrefabName = "LeftListBoxWrapper";

		/// <summary>
		/// Lookup of named objects inside the loaded prefab; every button, list host and marker
		/// below is found through it, so createUi must run before any other method.
		/// </summary>
		private UiInjectionLinkMap uiLinks;
		/// <summary>
		/// Set only by onSheetClicked; the confirm handler reads it together with selectedProject.
		/// </summary>
		private Slide selectedSlide;
		/// <summary>
		/// Set when a project item is clicked, before its download finishes, so it can name a
		/// project whose sheets are not yet listed; confirm stays disabled until a sheet is
		/// clicked.
		/// </summary>
		private Project selectedProject;
		/// <summary>
		/// Stays null until a project with at least one floor-plan slide is opened, which is why
		/// callers check for null or empty before using it.
		/// </summary>
		private FilterableList<SheetListItem> currentFloorplanList;
		/// <summary>
		/// Not owned here: refreshProjectList points it at the cache's onlineProjects list, so
		/// clearing or sorting it acts on the cache's list.
		/// </summary>
		private FilterableList<Pair<Project, bool>> onlineProjectList;
		private ProjectsListCached projListCached;
		private FileX rootFolder;


		public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
			rootFolder = LoadProjectExtension.getHoloProjectsFolder();
			GameObject targetScreen = target.aEx_addChild(IO.loadPrefab(UploaderMainListPrefabName), false, false);
			uiLinks = targetScreen.createUiInjectionLinkMap();

			projListCached = ProjectsListCached.InstanceV2(this);
			

			// confirm button, opens overlayHud
			uiLinks.setupButton("Button:Confirm", delegate (GameObject _) {
				// Both selections are dereferenced without checks; the button is only made
				// interactable in onSheetClicked, so a sheet has been picked by the time this
				// runs.
				FileX projFolder = selectedProject.getProjectFolder(true);
				FileX floorplanFile = selectedSlide.floorplanDetails.getUploadedFloorplanFilename(selectedSlide.floorplanDetails.getFloorplanFolder(projFolder));
				ui.show(new OverlayHud(selectedSlide, floorplanFile, projFolder.getFullPath()));
			});
			
			uiLinks.setupButton("Button-SignOut", delegate(GameObject _) {
				// On a failed logout nothing happens; on success the logged-in user is fetched
				// again and the project list is rebuilt for whoever that is.
				InternetConnectionHelper.hasInternet(delegate(bool inetAvailable) {
					if(inetAvailable) {
						UserManager.InstanceV2(this).logoutV2(delegate(bool succ) {
							if(succ) {
								UserManager.InstanceV2(this).getLoggedInUser(ui, delegate(HoloUser user) {
									refreshProjectList(ui, f);
								});
							}
						}); ;
					} else {
						DialogBoxOverlayV2.showError("No Internet", "Please check if the device is connected to the internet.", "Close", delegate { });
					}
				}, 1.5f);
			});

			// icon button for sorting projects and sheet by name and last updated.
			setupProjectNameSorter();
			setupProjectLastUpdateSorter();
			setupSheetNameSorter();
			setupSheetLastUpdateSorter();

			refreshProjectList(ui, f);
			// Must follow refreshProjectList, because the end-of-list handler pages through
			// projListCached.
			setupLoadMoreProjectsWhenEndOfOnlineProjectsListReached();


			EventBus.AddEventListener<Project>(target, "EVENT_PROJECT_ITEM_CLICKED", delegate (Project clickedProj) {
				selectedProject = clickedProj;
				this.uiLinks.getTargetComp<Button>("Button:Confirm").interactable = false;

				// Each project gets its own folder under the root, named by its id, e.g. id 42
				// gives the child folder "42".
				FileX projFolder = rootFolder.getChild(clickedProj.id + "", true);
				// The sheet list is only rebuilt in the download callback, so the right pane keeps
				// the previous project's sheets until the download completes.
				clickedProj.downloadClickedProject(projFolder, delegate (Project downloadedProj) {
					NavisworksSheetContainer.InstanceV2(this).setDownloadedProject(downloadedProj);
					setupSheetLists(ui, f, downloadedProj._jwSlideContainer);
				});
			});

			// Only the second callback does work here: it clears the sheet list so stale sheets
			// are not shown again.
			target.aEx_GetOrAddComponent<LifecycleListener>().setup(delegate {
				UserManager.InstanceV2(this).getLoggedInUser(ui, delegate(HoloUser user) {

				});
			}, delegate {
				if(currentFloorplanList != null) {
					currentFloorplanList.Clear();
				}
			});

			target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = delegate {
				// Leaving full screen consumes the cancel (returns false); when not in full screen
				// the cancel is passed on (returns true).
				if (Screen.fullScreen) {
					Screen.fullScreen = false;
					return false;
				}
				return true;
			};
		}

		private void setupLoadMoreProjectsWhenEndOfOnlineProjectsListReached() {
			GameObject endOfScrollObj = uiLinks.getGameObject("EndOfOnlineProjects");
			endOfScrollObj.aEx_SetActive(true);
			// The handler is called on each visibility check, not only on changes, so a marker
			// that stays visible can request further pages.
			endOfScrollObj.aEx_GetOrAddComponent<IsVisibleOnScreenListener>().onVisibilityChecked = this.onEndOfOnlineProjectsListUiReached;
		}

		/// <summary>
		/// The second flag is ignored; only the current visibility decides whether the next page is
		/// requested.
		/// </summary>
		private void onEndOfOnlineProjectsListUiReached(bool isVisibleOnScreen, bool changedStateFromShownToNotShown) {
			if (isVisibleOnScreen) {
				projListCached.loadNextRecentProjectsPage();
			}
		}

		/// <summary>
		/// Rebuilds the left pane from scratch: empties both lists, disables confirm, resets the
		/// cache, restarts the online load, then builds the list UI.
		/// </summary>
		private void refreshProjectList(SimpleUiScreen ui, SimpleUiFactory f) {
			if(!currentFloorplanList.isNullOrEmpty()) {
				currentFloorplanList.Clear();
			}

			if (!onlineProjectList.isNullOrEmpty()) {
				onlineProjectList.Clear();
			}

			this.uiLinks.getTargetComp<Button>("Button:Confirm").interactable = false;

			projListCached.resetList();
			projListCached.initProjectList();
			projListCached.asyncLoadOnlineProjectsForUser();
			// Must be assigned before setupProjectList, which sorts this list and binds it to the
			// UI.
			onlineProjectList = projListCached.onlineProjects;

			setupProjectList(ui, f);
		}
		
		/// <summary>
		/// Index 0 is the plain icon, 1 and 2 the two directional icons; each handler passes the
		/// clicked icon in the first array and the icon for the next click plus the other sorter's
		/// plain icon in the second.
		/// </summary>
		private readonly string[] sheetLastUpdateSortIconsUiLinks = new string[] { "Button-sort-sheet-lastupdate", "Button-asc-sort-sheet-lastupdate", "Button-desc-sort-sheet-lastupdate" };
		private void setupSheetLastUpdateSorter() {
			// Cycle for the sheet date sorter: icon 0 sorts newest first and passes icon 1; icon 1
			// sorts oldest first and passes icon 2; icon 2 sorts newest first and passes icon 1
			// again. After the first click the cycle alternates between icons 1 and 2.
			this.uiLinks.setupButton(sheetLastUpdateSortIconsUiLinks[0], delegate (GameObject _) {
				if (!currentFloorplanList.isNullOrEmpty()) {
					currentFloorplanList.Sort(delegate (SheetListItem x, SheetListItem y) {
						// Arguments are swapped (y before x) to get a descending order, so later
						// timestamps come first.
						return y.getSlide().GetLatestTimestamp().CompareTo(x.getSlide().GetLatestTimestamp());
					});
					// Clears the name sorter's icons so only one sorter shows a direction at a
					// time.
					uiLinks.disableAllIcons(sheetNameSortIconsUiLinks);
					uiLinks.toggleUiLinkButtonActivity(new string[] { sheetLastUpdateSortIconsUiLinks[0] }, new string[] { sheetLastUpdateSortIconsUiLinks[1], sheetNameSortIconsUiLinks[0] });
				}
			});
			this.uiLinks.setupButton(sheetLastUpdateSortIconsUiLinks[1], delegate (GameObject _) {
				if (!currentFloorplanList.isNullOrEmpty()) {
					currentFloorplanList.Sort(delegate (SheetListItem x, SheetListItem y) {
						return x.getSlide().GetLatestTimestamp().CompareTo(y.getSlide().GetLatestTimestamp());
					});
					uiLinks.disableAllIcons(sheetNameSortIconsUiLinks);
					uiLinks.toggleUiLinkButtonActivity(new string[] { sheetLastUpdateSortIconsUiLinks[1] }, new string[] { sheetLastUpdateSortIconsUiLinks[2], sheetNameSortIconsUiLinks[0] });
				}
			});
			this.uiLinks.setupButton(sheetLastUpdateSortIconsUiLinks[2], delegate (GameObject _) {
				if (!currentFloorplanList.isNullOrEmpty()) {
					currentFloorplanList.Sort(delegate (SheetListItem x, SheetListItem y) {
						return y.getSlide().GetLatestTimestamp().CompareTo(x.getSlide().GetLatestTimestamp());
					});
					uiLinks.disableAllIcons(sheetNameSortIconsUiLinks);
					uiLinks.toggleUiLinkButtonActivity(new string[] { sheetLastUpdateSortIconsUiLinks[2] }, new string[] { sheetLastUpdateSortIconsUiLinks[1], sheetNameSortIconsUiLinks[0] });
				}
			});
		}
		
		private readonly string[] sheetNameSortIconsUiLinks = new string[] { "Button-sort-sheet-name", "Button-asc-sort-sheet-name", "Button-desc-sort-sheet-name" };
		private void setupSheetNameSorter() {
			// Cycle for the sheet name sorter: icon 0 sorts A to Z, icon 1 sorts Z to A, icon 2
			// sorts A to Z; each passes the next icon as in the date sorter.
			this.uiLinks.setupButton(sheetNameSortIconsUiLinks[0], delegate (GameObject _) {
				if (!currentFloorplanList.isNullOrEmpty()) {
					currentFloorplanList.Sort(delegate (SheetListItem x, SheetListItem y) {
						// String.CompareTo is culture-sensitive and throws if the first slide's
						// name is null.
						return x.getSlide().slideName.CompareTo(y.getSlide().slideName);
					});
					uiLinks.disableAllIcons(sheetLastUpdateSortIconsUiLinks);
					uiLinks.toggleUiLinkButtonActivity(new string[] { sheetNameSortIconsUiLinks[0] }, new string[] { sheetNameSortIconsUiLinks[1], sheetLastUpdateSortIconsUiLinks[0] });
				}
			});
			this.uiLinks.setupButton(sheetNameSortIconsUiLinks[1], delegate (GameObject _) {
				if (!currentFloorplanList.isNullOrEmpty()) {
					currentFloorplanList.Sort(delegate (SheetListItem x, SheetListItem y) {
						return y.getSlide().slideName.CompareTo(x.getSlide().slideName);
					});
					uiLinks.disableAllIcons(sheetLastUpdateSortIconsUiLinks);
					uiLinks.toggleUiLinkButtonActivity(new string[] { sheetNameSortIconsUiLinks[1] }, new string[] { sheetNameSortIconsUiLinks[2], sheetLastUpdateSortIconsUiLinks[0] });
				}
			});
			this.uiLinks.setupButton(sheetNameSortIconsUiLinks[2], delegate (GameObject _) {
				if (!currentFloorplanList.isNullOrEmpty()) {
					currentFloorplanList.Sort(delegate (SheetListItem x, SheetListItem y) {
						return x.getSlide().slideName.CompareTo(y.getSlide().slideName);
					});
					uiLinks.disableAllIcons(sheetLastUpdateSortIconsUiLinks);
					uiLinks.toggleUiLinkButtonActivity(new string[] { sheetNameSortIconsUiLinks[2] }, new string[] { sheetNameSortIconsUiLinks[1], sheetLastUpdateSortIconsUiLinks[0] });
				}
			});
		}

		private readonly string[] projectLastUpdateSortIconsUiLinks = new string[] { "Button-sort-proj-lastupdate", "Button-asc-sort-proj-lastupdate", "Button-desc-sort-proj-lastupdate" };
		private void setupProjectLastUpdateSorter() {
			// Each project sort handler first restarts the online load and then sorts what the
			// list holds right now.
			this.uiLinks.setupButton(projectLastUpdateSortIconsUiLinks[0], delegate (GameObject _) {
				projListCached.asyncLoadOnlineProjectsForUser();

				if (!onlineProjectList.isNullOrEmpty()) {
					onlineProjectList.Sort(delegate (Pair<Project, bool> x, Pair<Project, bool> y) {
						// Newest modifiedAt first; icon 1 below reverses this and icon 2 repeats
						// it, following the same cycle as the sheet date sorter.
						return y.first.modifiedAt.CompareTo(x.first.modifiedAt);
					});
					uiLinks.disableAllIcons(projectNameSortIconsUiLinks);
					uiLinks.toggleUiLinkButtonActivity(new string[] { projectLastUpdateSortIconsUiLinks[0] }, new string[] { projectLastUpdateSortIconsUiLinks[1], projectNameSortIconsUiLinks[0] });
				}
			});
			this.uiLinks.setupButton(projectLastUpdateSortIconsUiLinks[1], delegate (GameObject _) {
				projListCached.asyncLoadOnlineProjectsForUser();

				if (!onlineProjectList.isNullOrEmpty()) {
					onlineProjectList.Sort(delegate (Pair<Project, bool> x, Pair<Project, bool> y) {
						return x.first.modifiedAt.CompareTo(y.first.modifiedAt);
					});
					uiLinks.disableAllIcons(projectNameSortIconsUiLinks);
					uiLinks.toggleUiLinkButtonActivity(new string[] { projectLastUpdateSortIconsUiLinks[1] }, new string[] { projectLastUpdateSortIconsUiLinks[2], projectNameSortIconsUiLinks[0] });
				}
			});
			this.uiLinks.setupButton(projectLastUpdateSortIconsUiLinks[2], delegate (GameObject _) {
				projListCached.asyncLoadOnlineProjectsForUser();

				if (!onlineProjectList.isNullOrEmpty()) {
					onlineProjectList.Sort(delegate (Pair<Project, bool> x, Pair<Project, bool> y) {
						return y.first.modifiedAt.CompareTo(x.first.modifiedAt);
					});
					uiLinks.disableAllIcons(projectNameSortIconsUiLinks);
					uiLinks.toggleUiLinkButtonActivity(new string[] { projectLastUpdateSortIconsUiLinks[2] }, new string[] { projectLastUpdateSortIconsUiLinks[1], projectNameSortIconsUiLinks[0] });
				}
			});
		}

		private readonly string[] projectNameSortIconsUiLinks = new string[] { "Button-sort-proj-name", "Button-asc-sort-proj-name", "Button-desc-sort-proj-name" };
		private void setupProjectNameSorter() {
			// Name sorter for projects: icon 0 sorts A to Z, icon 1 sorts Z to A, icon 2 sorts A
			// to Z again.
			this.uiLinks.setupButton(projectNameSortIconsUiLinks[0], delegate (GameObject _) {
				projListCached.asyncLoadOnlineProjectsForUser();

				if (!onlineProjectList.isNullOrEmpty()) {
					onlineProjectList.Sort(delegate (Pair<Project, bool> x, Pair<Project, bool> y) {
						return x.first.name.CompareTo(y.first.name);
					});
					uiLinks.disableAllIcons(projectLastUpdateSortIconsUiLinks);
					uiLinks.toggleUiLinkButtonActivity(new string[] { projectNameSortIconsUiLinks[0] }, new string[] { projectNameSortIconsUiLinks[1], projectLastUpdateSortIconsUiLinks[0] });
				}
			});
			this.uiLinks.setupButton(projectNameSortIconsUiLinks[1], delegate (GameObject _) {
				projListCached.asyncLoadOnlineProjectsForUser();

				if (!onlineProjectList.isNullOrEmpty()) {
					onlineProjectList.Sort(delegate (Pair<Project, bool> x, Pair<Project, bool> y) {
						return y.first.name.CompareTo(x.first.name);
					});
					uiLinks.disableAllIcons(projectLastUpdateSortIconsUiLinks);
					uiLinks.toggleUiLinkButtonActivity(new string[] { projectNameSortIconsUiLinks[1] }, new string[] { projectNameSortIconsUiLinks[2], projectLastUpdateSortIconsUiLinks[0] });
				}
			});
			this.uiLinks.setupButton(projectNameSortIconsUiLinks[2], delegate (GameObject _) {
				projListCached.asyncLoadOnlineProjectsForUser();

				if (!onlineProjectList.isNullOrEmpty()) {
					onlineProjectList.Sort(delegate (Pair<Project, bool> x, Pair<Project, bool> y) {
						return x.first.name.CompareTo(y.first.name);
					});
					uiLinks.disableAllIcons(projectLastUpdateSortIconsUiLinks);
					uiLinks.toggleUiLinkButtonActivity(new string[] { projectNameSortIconsUiLinks[2] }, new string[] { projectNameSortIconsUiLinks[1], projectLastUpdateSortIconsUiLinks[0] });
				}
			});
		}


		/// <summary>
		/// Called from the download callback with the downloaded project's slide container; it
		/// resets the sheet sort icons first so they match the newest-first order applied at the
		/// end.
		/// </summary>
		private void setupSheetLists(SimpleUiScreen ui, SimpleUiFactory f, SlideContainer slideContainer) {
			resetSheetSortIcons();
			this.uiLinks.getTargetComp<Button>("Button:Confirm").interactable = false;

			List<Slide> slides = slideContainer.getFloorplanSlides();
			// A project without floor-plan slides builds no new sheet list, and
			// currentFloorplanList is emptied.
			if (slides.isNullOrEmpty()) {
				if (currentFloorplanList != null) {
					currentFloorplanList.Clear();
				}
			} else {
				// Each slide becomes a SheetListItem that calls onSheetClicked, so clicking any
				// row selects that slide.
				currentFloorplanList = new FilterableList<SheetListItem>(slides.ConvertAll(x => new SheetListItem(x, onSheetClicked)));
				// A new list UI is built under the right-hand host on every project load.
				NonPooledFilterableListUi.createNonPooledListUi<SheetListItem, SheetMainListItem>(currentFloorplanList, ui, f, uiLinks.getGameObject(SheetRightListPrefabName));

				// Sorted after the UI is created, newest first, which is the default order that
				// resetSheetSortIcons assumes.
				currentFloorplanList.Sort(delegate (SheetListItem x, SheetListItem y) {
					return y.getSlide().GetLatestTimestamp().CompareTo(x.getSlide().GetLatestTimestamp());
				});
			}
		}

		/// <summary>
		/// The only place that enables confirm; every list rebuild disables it again, so confirm
		/// always refers to a sheet of the list on screen.
		/// </summary>
		private void onSheetClicked(Slide slide) {
			selectedSlide = slide;
			uiLinks.getTargetComp<Button>("Button:Confirm").interactable = true;
		}

		private void setupProjectList(SimpleUiScreen ui, SimpleUiFactory f) {
			resetProjectSortIcons();
			this.uiLinks.getTargetComp<Button>("Button:Confirm").interactable = false;

			// Binds the cache's list to the left-hand host, so projects the cache adds later land
			// in the same list.
			NonPooledFilterableListUi.createNonPooledListUi<Pair<Project, bool>, ProjectMainListItem>(onlineProjectList, ui, f, uiLinks.getGameObject(ProjectLeftListPrefabName));			
			// Default order is newest modifiedAt first, matching the icon state set by
			// resetProjectSortIcons.
			onlineProjectList.Sort(delegate (Pair<Project, bool> x, Pair<Project, bool> y) {
				return y.first.modifiedAt.CompareTo(x.first.modifiedAt);
			});
		}

		/// <summary>
		/// Clears all six project icons and passes only the name sorter's plain icon and the date
		/// sorter's icon 1, whose handler sorts oldest first, the reverse of the default.
		/// </summary>
		private void resetProjectSortIcons() {
			this.uiLinks.disableAllIcons(projectNameSortIconsUiLinks);
			this.uiLinks.disableAllIcons(projectLastUpdateSortIconsUiLinks);
			this.uiLinks.toggleUiLinkButtonActivity(new string[0], new string[] { projectNameSortIconsUiLinks[0], projectLastUpdateSortIconsUiLinks[1] });
		}

		/// <summary>
		/// Same reset for the sheet icons: name icon 0 and date icon 1 are passed, so the next date
		/// click reverses the newest-first default.
		/// </summary>
		private void resetSheetSortIcons() {
			this.uiLinks.disableAllIcons(sheetNameSortIconsUiLinks);
			this.uiLinks.disableAllIcons(sheetLastUpdateSortIconsUiLinks);
			this.uiLinks.toggleUiLinkButtonActivity(new string[0], new string[] { sheetNameSortIconsUiLinks[0], sheetLastUpdateSortIconsUiLinks[1] });
		}
	}
}
