/*
 * Builds and maintains the main "Projects On Device" list screen: a CRUD list of local projects
 * with a header, a login prompt, a footer with an "Online Projects" button and a hidden "no
 * projects" message. showProjectMainList attaches this component to the screen's GameObject and
 * hands it to ui.show; createUi then builds the widgets. Most decisions are handed to the
 * ProjectMainListEvents controller: header and footer content, what a click opens, which online
 * projects may be shown, and how downloads start. One FilterableList instance is captured by the
 * header, the list, the footer button and every refresh closure, so each refreshList call updates
 * the same list. Typing "Debug Mode" into the search field turns on debugMode, which changes what
 * a click on an item does.
 */
using System.Collections.Generic;
using Ionic.Zip;
using ZentaFen.DataModel;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CaldaDor.DataModel;

namespace ZentaFen.Controller {
    /// <summary>
    /// Acts as the list's callback target. Add, remove and multi-select are refused, toggles are
    /// always accepted, and single clicks open a screen or, in debug mode, a report dialog.
    /// </summary>
    public class ProjectMainList : MonoBehaviour, UiScreen, CrudListEvents<Pair<Project, bool>> {
        private ProjectMainListEvents eventController;
        private GameObject horizontalPanelTextNoProj;
        /// <summary>
        /// Written only by onSearchFilterRequest and read by onSingleItemClicked, so the last
        /// search decides what the next click does.
        /// </summary>
        private bool debugMode;

        public bool isControllerNull() {
            return eventController == null;
        }

        /// <summary>
        /// The controller is set only while the field is null, so later calls on the same
        /// GameObject keep the first controller and ignore the one passed in.
        /// </summary>
        public static bool showProjectMainList(SimpleUiScreen ui, ProjectMainListEvents eventController) {
            var projectMainList = ui.gameObject.aEx_GetOrAddComponent<ProjectMainList>();
            if (projectMainList.isControllerNull()) {
                projectMainList.setController(eventController);
            }

            return ui.show(projectMainList);
        }

        public void setController(ProjectMainListEvents controller) {
            eventController = controller;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
            ui.lastScreenCanBeClosed = false;
            // This same list object is captured by the closures below; refreshing it anywhere
            // updates what every part of the screen shows.
            var projectList = ProjectStatusManager.getTours();

            var config = new CrudListFactory.CrudListConfig {
                singleSelectFooter = null,
                onUiForItemUpdated = registerEvents
            };
            string listTitle = "Projects On Device";
            config.header = f.newVerticalPanel();
            var headerWithSettings = config.newDefaultHeader(ui, f, this, projectList, listTitle);
            GameObject header = config.header.aEx_addChild(headerWithSettings);
            // The last argument tells the controller whether the list is empty (null counts as
            // empty), so it can shape the header to match.
            eventController.ConfigureHeader(ui, f, header, projectList.isNullOrEmpty());

            //Login Panel
            GameObject panelWithLoginText = f.newHorizontalPanel(24, 3);
            panelWithLoginText.aEx_addChild(f.newText("You are not logged in"));
            // After a login attempt, a non-null user hides the prompt and reloads the list. A null
            // user leaves the prompt visible.
            panelWithLoginText.aEx_addChild(f.newButton("LOGIN", 0.4f, f.usedColors.colorAccent, delegate(GameObject go) {
                UserManager.Instance.getLoggedInUser(ui, delegate(HoloUser user) {
                    if (user != null) {
                        panelWithLoginText.aEx_SetActive(false);
                        refreshListUI(f, target, projectList);
                    }
                });
            }));
            panelWithLoginText.aEx_SetActive(!UserManager.Instance.isUserLoggedIn());
            config.header.aEx_addChild(panelWithLoginText);

            //Footer
            var footerPanel = f.newHorizontalPanel();
            // The controller fills the footer first, so the Online Projects button is added after
            // its content.
            eventController.fillFooterUi(ui, f, footerPanel, config);

            footerPanel.aEx_addChild(newOnlineProjectsButton(ui: ui, f: f, config: config, shownList: projectList));
            config.nonSelectFooter = footerPanel;

            GameObject resultList =
                CrudListFactory.newCrudList(f, ui, this, projectList, listTitle, config);
            target.aEx_addChild(resultList);

            // Called after the list is added, so the message panel is appended below it in target.
            setupTextNoProjectsPanel(target, f);

            // Uses the same condition as setupTextNoProjectsPanel: only when both the tour list
            // and the list of editable or readable projects are empty.
            if (ProjectStatusManager.getTours().isNullOrEmpty() && ProjectStatusManager.getAllProjCurrentUserAllowedToEditorRead().isNullOrEmpty()) {
                eventController.OnProjectListEmpty(ui);
            }

            // On each enable, the frame rate is set to 24, the login prompt visibility is
            // rechecked and the list is refreshed. The controller's callback asks for one more
            // refresh on the next update; the null check skips it if target was destroyed in the
            // meantime.
            target.aEx_GetOrAddComponent<LifecycleListener>().setup(
                delegate {
                    Application.targetFrameRate = 24;
                    panelWithLoginText.aEx_SetActive(!UserManager.Instance.isUserLoggedIn());
                    refreshListUI(f, target, projectList);
                    eventController.OnEnableMainList(ui, target, () => {
                        if (target != null) {
                            target.execOnNextUpdate(() => {
                                refreshListUI(f, target, projectList);
                            });
                        }
                    });
                },
                () => {
                    eventController.OnDisableMainList(target);
                }
            );
        }

        /// <summary>
        /// Refreshes the list first so the no-projects panel's visibility is checked after the list
        /// has been reloaded.
        /// </summary>
        private void refreshListUI(SimpleUiFactory f, GameObject target,
            FilterableList<Pair<Project, bool>> projectList) {
            projectList.refreshList();
            setupTextNoProjectsPanel(target, f);
        }

        /// <summary>
        /// Builds the panel once and afterwards only swaps its text. It starts hidden, and its
        /// final visibility is set at the end on every call.
        /// </summary>
        private void setupTextNoProjectsPanel(GameObject target, SimpleUiFactory f) {
            var noProjText = ProjectStatusManager.getTextForNoProjects();

            if (horizontalPanelTextNoProj == null) {
                horizontalPanelTextNoProj = f.newHorizontalPanel(24, 3);
                horizontalPanelTextNoProj.name = "NoProjTextGO";
                horizontalPanelTextNoProj.aEx_addChild(f.newText(noProjText));

                f.initTransformStretchMiddle(horizontalPanelTextNoProj);
                horizontalPanelTextNoProj.SetActive(false);
                target.aEx_addChild(horizontalPanelTextNoProj);
            }
            else {
                // Takes the first Text found under the panel, which is the one added when the
                // panel was built.
                var textField = horizontalPanelTextNoProj.GetComponentInChildren<Text>();
                if (textField != null) {
                    textField.text = noProjText;
                }
            }

            var projectList = ProjectStatusManager.getTours();
            var listOfRead = ProjectStatusManager.getAllProjCurrentUserAllowedToEditorRead();
            //only if there are no projects to show AND there are no projects in the list of projects alloed to be read...
            var showNoProjectPanel = projectList.isNullOrEmpty() && listOfRead.isNullOrEmpty();

            horizontalPanelTextNoProj.aEx_SetActive(showNoProjectPanel);
        }

        private GameObject newOnlineProjectsButton(SimpleUiScreen ui, SimpleUiFactory f,
            CrudListFactory.CrudListConfig config,
            FilterableList<Pair<Project, bool>> shownList) {
            // The click runs a chain of callbacks: get the logged-in user, refresh the local list,
            // fetch online projects, let the controller filter them, show a check list, let the
            // controller confirm the download, sync, and refresh again.
            return config.newIconButtonWithText(f, "RenraVo/SimpleUi/Icons/white/ic_cloud_white",
                "Online Projects",
                delegate(GameObject go) {
                    UserManager.Instance.getLoggedInUser(ui, delegate {
                        shownList.refreshList();

                        SyncProjectListLogic.onOnlineProjectClickedV2(shownList, ui, delegate(List<Pair<Project, bool>> onlineProjects) {
                            List<Pair<Project, bool>> onlineResult = eventController.filterAccessToOnlineProjects(onlineProjects);
                            ui.show(new ProjectCheckListCRUD(onlineResult,
                                delegate(SimpleUiScreen fui, IEnumerable<Pair<CheckListItem, bool>> selectedItems) {
                                    eventController.OnDownloadProjectClicked(fui, selectedItems, delegate(List<Project> selectedProjects, bool isDownloadLayoutOnlyEnabled) {
                                        SyncProjectListLogic.OnOnlineProjectSelectedV3(shownList, selectedProjects, isDownloadLayoutOnlyEnabled,
                                            eventController.forceDownloadAllAssets(),
                                            () => {
                                                shownList.refreshList();
                                            });
                                    });
                                },
                                "UcHoloplayer/Icons/yellow/ic_cloud_download",
                                "RenraVo/SimpleUi/Icons/white/toolbar/download11",
                                "RenraVo/SimpleUi/Icons/white/toolbar/social24",
                                "RenraVo/SimpleUi/Icons/white/toolbar/eye50"), false);
                            });
                    });
                });
        }

        /// <summary>
        /// Runs each time an item's UI is updated. The old listener is removed first so repeated
        /// updates on a reused row don't stack handlers.
        /// </summary>
        private void registerEvents(CrudListItem project, Text name, Text descr, Image icon) {
            EventBus.RemoveEventListener(name.gameObject, "Update project status");

            Project tour = project as Project;
            EventBus.AddEventListener<Project, string>(name.gameObject, "Update project status",
                delegate(Project eventProj, string statusMsg) {
                    // The event is global, so each row ignores events for other projects and
                    // reacts only when the sent project equals its own.
                    if (eventProj.Equals(tour)) {
                        updateProjStatusIfNeeded(tour, eventProj);
                        changeSubText(tour, descr, statusMsg);
                        // The icon is read from tour.status after the sync above, so it shows the
                        // event's status.
                        icon.sprite = ProjectStatusManager.getStatusImage(tour.status);
                    }
                });

            // Also registers the project with the status manager if it is still waiting to upload.
            updatePendingUploadProj(project as Project);
        }

        private void updatePendingUploadProj(Project project) {
            if (project.status.Equals(HoloStatus.PENDING_UPLOAD)) {
                ProjectStatusManager.setProjToPendingUpload(project);
            }
        }

        /// <summary>
        /// Copies the event's status onto the row's project when they differ and logs the mismatch.
        /// </summary>
        private static void updateProjStatusIfNeeded(Project tour, Project eventProj) {
            if (tour.status != eventProj.status) {
                Log.e("tour.status != eventProj status, will change tour.status with eventProj.status, proj: " + tour);
                tour.status = eventProj.status;
            }
        }

        private void updateProjectUI(Project tour, Image image, Text mainText, Text subText) {
            image.sprite = ProjectStatusManager.getStatusImage(tour.status);
            mainText.text = tour.name;
            changeSubText(tour, subText);
        }

        private static void changeSubText(Project tour, Text subText, string statusMsg = null) {
            // A null or empty statusMsg falls back to the project's own subtext, so calls without
            // a message show the default.
            subText.text = statusMsg.isNullOrEmpty() ? tour.getSubtext() : statusMsg;
        }

        /// <summary>
        /// Adding is refused; this list only shows projects.
        /// </summary>
        public bool onAddRequest(SimpleUiScreen ui, FilterableList<Pair<Project, bool>> l) {
            return false;
        }

        /// <summary>
        /// Removing is refused as well, whatever items are passed.
        /// </summary>
        public bool onRemoveRequest(SimpleUiScreen ui, FilterableList<Pair<Project, bool>> l,
            IEnumerable<Pair<Project, bool>> itemsToRemove) {
            return false;
        }


        /// <summary>
        /// Multi-selection is refused too; a click on one item goes to onSingleItemClicked.
        /// </summary>
        public bool onItemsSelected(SimpleUiScreen ui, IEnumerable<Pair<Project, bool>> selectedItems) {
            return false;
        }

        /// <summary>
        /// Returns true on both branches. In debug mode it logs the unzipped slide path and offers
        /// to upload a debug zip; otherwise the controller picks the next screen.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> onSingleItemClicked(SimpleUiScreen ui, Pair<Project, bool> clickedItem) {
            if (debugMode) {
                var clickedProj = clickedItem.first;
                Debug.LogWarning("Tour: " + clickedProj.getSlideContainerFileUnzipped() +
                                 ", from a project: " + clickedProj);

                //send debugData.zip for this project
                Singleton.instance<SimpleUiFactory>(false);
                DialogBoxOverlayV2.show("Report a problem", "Do you want to send debug information about this project to our support via email?",
                    "SEND MAIL", () => { clickedProj.uploadDebugZip(); });
            }
            else {
                eventController.NextScreenToShowOnItemClicked(ui, clickedItem.first);
            }

            return true;
        }

        /// <summary>
        /// Runs once for each element on every filter pass, so its side effects repeat per element.
        /// Pending-upload projects are registered again, and debugMode is cleared before the search
        /// string is checked.
        /// </summary>
        public bool onSearchFilterRequest(Pair<Project, bool> elem, string searchString) {
            if (elem.first.isStatusPendingUpload()) {
                updatePendingUploadProj(elem.first);
            }

            if (debugMode) {
                debugMode = false;
            }

            // Case-insensitive substring match on the name; a null or empty search matches every
            // name.
            bool searhFilter = searchString.isNullOrEmpty() || elem.first.name.ToLower().Contains(searchString.ToLower());
            bool isAllowedInList = ProjectStatusManager.isAllowedInTheMainList(elem.first);
            bool value;
            // A null search shows every project allowed in the main list.
            if (searchString == null) {
                value = isAllowedInList;
                return value;
            }

            // The match ignores case: typing "DEBUG MODE" turns on debug mode and shows all
            // allowed projects without filtering by name. Any other search turns it off again on
            // the next element.
            if (searchString.ToLower() == "Debug Mode".ToLower()) {
                debugMode = true;
                value = isAllowedInList;
                return value;
            }

            value = isAllowedInList && searhFilter;
            return value;
        }

        /// <summary>
        /// Every toggle request is accepted whatever the new state.
        /// </summary>
        public bool onItemToggleRequest(SimpleUiScreen ui, Pair<Project, bool> toggeledItem, bool newToggleState) {
            return true;
        }

    }
}
