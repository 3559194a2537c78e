/*
 * Drives the floor plan screen: it shows one sheet image, puts a marker GameObject over it for
 * each hotspot of that sheet, and turns taps into selecting, creating, moving or capturing
 * waypoints. createUi instantiates the big-screen prefab and wires its buttons, then starts
 * loadSheetAndSetupSpeedmodeDogWalk2DImageShare, while onEnableUi re-registers EventBus listeners
 * each time the target is enabled. Three pieces of state are read and rewritten by the selection,
 * deselection and refresh methods: the bidirectional map waypointListGO between marker GameObjects
 * and slides, waypointSelected and currentFloorplanSlide. A tap is offered to speed mode and video
 * mode before normal selection. Captures go through onNewSlideCreated and
 * triggerPhotoWithoutPreview, where a TaskCompletionSource waits for the camera callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.zenterio.model;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using JallaRex;
using UcGoogleAnalytics;
using ZentaFen;
using ZentaFen.BusinessLogic;
using ZentaFen.UI;
using UcHoloplayer;
using UcHoloplayer.Controller;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using UcInput;
using UcJobWalk.Algorithms;
using UcJobWalk.JWUi;
using UcJobWalk.Osc;
using UcJobWalk.SpeedMode;
using UcJobWalk.UI.FloorplanHud;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.EventSystems;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.Tooltips;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CaldaDor.DataModel;
using GalroLia;
using GalroLia.Osc;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.Commands;

namespace UcJobWalk.UI
{
    /// <summary>
    /// Implements BottomBarV2Presenter.ContextBottomBar; createBottomBarForSelectedWaypoint passes
    /// this instance to BottomBarV2Presenter, so the public methods near the end of the class are
    /// what the bottom bar calls back into.
    /// </summary>
    public class JwaFloorplanHudV3 : UiScreen, BottomBarV2Presenter.ContextBottomBar
    {
        /// <summary>
        /// Name of the child GameObject that marks a selected waypoint.
        /// deselectCurrentWaypointOnlyOnSheet finds and destroys children by this name. Outside
        /// continuous capture, NewCapturePosIconInSheetUi gives the temporary capture icon the same
        /// name, so one deselect removes both.
        /// </summary>
        private const string WAYPOINT_SELECTED_NAME = "selected";
        /// <summary>
        /// Static fields, so Tex.t runs once when the type is initialized; these texts are passed
        /// to setCamConnectionStatusText from createUi, onEnableUi, setModeUI and the
        /// EVENT_CAM_CONNECT listener.
        /// </summary>
        private static string CAM_CONNECTED_TEXT = Tex.t("360 camera connected");
        private static string CAM_NOT_CONNECTED_TEXT = Tex.t("360 camera not connected");
        public const string USER_POS_GAMEOBJECT = "User Position";
        /// <summary>
        /// Broadcast by newDogwalkWaypoint when, after a capture, exactly one slide of the current
        /// sheet has no marker and carries the dog walk marker label.
        /// </summary>
        public const string EVENT_FIRST_WAYPOINT = "event_first_waypoint_clicked";
        /// <summary>
        /// Broadcast by setupNewGameObjectAndBroadcastEvent with three arguments: the new marker
        /// GameObject, its FloorplanItem and this screen.
        /// </summary>
        public const string EVENT_NEW_WAYPOINT = "event_new_waypoint_created";

        /// <summary>
        /// Prefab names passed to IO.loadPrefab: the main screen in createUi, the bottom bar in
        /// createBottomBarForSelectedWaypoint and the popup in ShowUpdateProjectScreen.
        /// </summary>
        private const string PREFAB_BIG_SCREEN = "JwaFloorplanHudV3_BigScreen";
        private const string PREFAB_BOTTOMBAR = "BottomBarV2";
        private const string PREFAB_UPDATE_POPUP = "UpdateProjectDialog";

        /// <summary>
        /// Broadcast each time the More button is clicked, before PopupFloorplanHudOptions is
        /// shown.
        /// </summary>
        public static string EVENT_FLOORPLAN_MORE_BUTTON = "event floorplan more button clicked";
        /// <summary>
        /// Keys into map; the three ActivateDeactivate callbacks given to VideoModeFlowManager look
        /// these up, so the prefab must contain objects with these names.
        /// </summary>
        private const string VERTICAL_MENU = "VerticalMenu";
        private const string MORE_BUTTON = "MoreButton";
        private const string UPLOAD_BUTTON = "UploadButton";

        private SpeedModeFloorplanUi speedModeUi;
        private DogWalkPresenter dogwalkPresenter;
        private JWGPSManager gpsManager;
        internal SimpleUiScreen ui;
        internal GameObject targetUiGo;
        internal UiInjectionLinkMap map;
        private GameObject gpsLocationOnSheetGameObject;
        private GameObject userPosGo;
        private Project project;
        private SlideContainer slideContainer;
        internal Slide currentFloorplanSlide;
        /// <summary>
        /// Two-way map between marker GameObjects and their slides. getWaypointGOFromList looks up
        /// by slide through Reverse, and the loops walk it by index with getForwardElementAt.
        /// Entries are added through AlgoFloorplanManager.addtoWPList, pruned when a slide is
        /// destroyed or leaves the container, and cleared on destroy or when the sheet image fails
        /// to load.
        /// </summary>
        private BidirectionalDictionary<GameObject, Slide> waypointListGO = new BidirectionalDictionary<GameObject, Slide>();
        public Project Project { get { return project; } }
        public SlideContainer SlideContainer { get { return slideContainer; } }

        /// <summary>
        /// One pair per category label with its checked flag. It stays null until initFilterManager
        /// runs on a container that has allowed labels, and isFilterActive then returns false.
        /// </summary>
        private List<Pair<Label, bool>> filterLabels { get; set; }

        /// <summary>
        /// Stored in PlayerPrefsV2 under a fixed key, so the flag holds across projects and app
        /// runs. It is set true the first time video mode is turned on, and after that the beta
        /// badge stays hidden.
        /// </summary>
        private static bool videomodeBadgeShown
        {
            get { return PlayerPrefsV2.GetBool("videomodeBadgeShown", false); }
            set { PlayerPrefsV2.SetBool("videomodeBadgeShown", value); }
        }

        /// <summary>
        /// Slide of the currently selected waypoint, or null. Most UI methods read it, and
        /// deselectCurrentWaypointOnlyOnSheet clears it.
        /// </summary>
        internal Slide waypointSelected;
        /// <summary>
        /// Set true only by setupAndSelectNewWaypointGameObject and reset by
        /// setNewSelectedWaypoint. When the screen is enabled again, updateUIForSelectedWaypoint
        /// reads it to reselect a freshly captured waypoint.
        /// </summary>
        internal bool waypointSelectedWasNewCreated;
        /// <summary>
        /// Marker icons, loaded once in the constructor; getSpriteForWaypoint picks one of these
        /// for each slide.
        /// </summary>
        private Sprite hotspotSprite;
        private Sprite hotspotDoneSprite;
        private Sprite hotspotLocationMarkerSprite;
        private Sprite hotspotWith2dImageSprite;
        private Sprite hotspot2dImgOnlySprite;
        /// <summary>
        /// Set from outside this class; exitFloorplanHUD awaits it when the screen is destroyed,
        /// and only when it is not null.
        /// </summary>
        internal Func<Task> exitDogWalkMode;
        private VideoModeFlowManager videoModeFlowManager;

        /// <summary>
        /// Only prepares state; the map and every UI object come later in createUi.
        /// VideoModeFlowManager gets three callbacks that reach map, so they must not fire before
        /// createUi has run.
        /// </summary>
        public JwaFloorplanHudV3(Project project, SlideContainer slideContainer, Slide currentFloorplanSlide)
        {
            this.project = project;
            this.slideContainer = slideContainer;
            this.currentFloorplanSlide = currentFloorplanSlide;
            speedModeUi = new SpeedModeFloorplanUi(this, project);
            // A project found pending upload is put back to pendingSave as soon as the screen is
            // built; checkAndUploadIfUploadNeeded sets it pending again when the user uploads.
            if (project.isStatusPendingUpload())
            {
                project.setStatus(HoloStatus.pendingSave);
            }
            hotspotSprite = IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_waypoint");
            hotspotDoneSprite = IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_waypoint_checked");
            hotspotLocationMarkerSprite = IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_white_selected_360");
            hotspot2dImgOnlySprite = IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_2dImg_only");
            hotspotWith2dImageSprite = IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_waypoint_2d_img");
            // Stores, in UTC, the moment this screen was built on a static field of
            // FloorplanManagerV2.
            FloorplanManagerV2.timeTravelStartTime = ServerDate.getLocalDateTime().ToUniversalTime();
            dogwalkPresenter = new DogWalkPresenter(this, project, slideContainer);
            videoModeFlowManager = new VideoModeFlowManager(this, ActivateDeactivateVerticalMenu,
                ActivateDeactivateMoreButton, ActivateDeactivateUploadButton);
        }

        /// <summary>
        /// Builds the UI into target. It instantiates the big-screen prefab, wires the buttons,
        /// registers lifecycle and destroy hooks, and starts the sheet load without awaiting it.
        /// Everything after that start, such as the video mode toggle, runs before the sheet,
        /// waypoints and filter labels are ready.
        /// </summary>
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            this.ui = ui;
            targetUiGo = target;
            var bigScreen = target.aEx_addChild(IO.loadPrefab(PREFAB_BIG_SCREEN));
            map = bigScreen.createUiInjectionLinkMap();

            // The returned instance is discarded; only the call itself matters here.
            MainThread.getInstance();
            map.setupButton("BackButton", a => { BackButtonSetup().LogTaskErrors(); });
            // For an editable project the upload click tracks the event, navigates back to project
            // details and then uploads in the background. A frozen project shows a popup instead,
            // and both of its buttons destroy it. The button is visible only with write permission
            // and outside photo2dShare mode.
            map.setupButton(UPLOAD_BUTTON, a =>
            {
                if (!project.IsProjectFrozen())
                {
                    AnalyticsHelper.TrackEventV2("project", "start upload", AnalyticsEventsHelper.getEventProperties_ProjectUpload(project, "sheet-view"));
                    backToProjectDetailsScreen(ui);
                    checkAndUploadIfUploadNeeded().LogTaskErrors();
                }
                else
                {
                    var projectFrozenPopupGameObject = target.aEx_addChild(IO.loadPrefab("VPMProjectFrozenPopup"));
                    var projectFrozenPopupGOMap = projectFrozenPopupGameObject.createUiInjectionLinkMap();
                    projectFrozenPopupGOMap.setupButton("ConfirmButton", b => projectFrozenPopupGameObject.aEx_destroy());
                    projectFrozenPopupGOMap.setupButton("VPMProjectFrozenPopupButton", d => projectFrozenPopupGameObject.aEx_destroy());
                }
            }).gameObject.SetActive(project.hasWritePermission() && fpm.getMode() != FloorplanManagerV2.Mode.photo2dShare);

            map.setupButton(MORE_BUTTON, a =>
            {
                // Both tip tooltips are hidden before the options popup opens; the popup gets the
                // current location marker count and the live speed mode flags.
                map.getGameObject("TooltipCounterTips").SetActive(false);
                map.getGameObject("TooltipSpeedModeTips").SetActive(false);
                EventBus.Broadcast(EVENT_FLOORPLAN_MORE_BUTTON);
                var locationMarkerSum = currentFloorplanSlide.getLocationMarkerSum();
                PopupFloorplanHudOptions popUp = new PopupFloorplanHudOptions(ui, project, locationMarkerSum, currentFloorplanSlide, speedModeUi.isArSpeedmodeCurrentlyActive(),
                    speedModeUi.isContinuousCapturingActive());
                // Filter changes from the popup refresh every marker's icon and apply filter
                // visibility.
                popUp.onFilterUpdate = () => { RefreshAllWaypointIconsAndVisibility(true); };
                popUp.onSpeedmodeResetClicked = () =>
                {
                    speedModeUi.setArSpeedmodeEnabled(false).LogTaskErrors();
                    AnalyticsHelper.TrackEventV2("speedmode", "reset");
                };
                popUp.onSpotWalkTipsClicked = () =>
                {
                    popUp.closeUI();
                    new DogWalkFirstTimeTips(this);
                };
                popUp.showSpeedModeTips = () =>
                {
                    popUp.closeUI();
                    SpeedModeGuideUI.instance(null).startTips().LogTaskErrors();
                };
                MenuOverlayV2.show(popUp);
            }).gameObject.SetActive(project.hasWritePermission());

            map.setupButton("SheetsButton", a =>
            {
                // A sheet without loaded slide nodes gets a slide nodes loader provider registered
                // first, and only if the project has none yet. The chosen sheet then replaces the
                // current one through setAndLoadSheetIntoUI.
                MenuOverlayV2.show(new PopupSelectSheet(slideContainer, selectedSheet =>
                {
                    if (!selectedSheet.hasLoadedSlideNodes() && project.slideNodesLoaderProvider == null)
                    {
                        project.registerSlideNodesLoaderProvider(TourManager.getSlideContainer(project));
                        var nodesLoaded = selectedSheet.slideNodesV2;
                    }

                    setAndLoadSheetIntoUI(selectedSheet).LogTaskErrors();
                }));
            });
            // selectNewSlideOnFloorplan, clickOnPositionWithoutWaypoint and
            // setupWaypointOptionsPrefab call setupButton again on these names with the handlers
            // used once a waypoint or position is chosen.
            map.setupButton("CaptureButton", a =>
            {
                Log.e("CaptureButton clicked! this is wrong!");
            });
            map.setupButton("OptionsButton", a =>
            {
                Log.e("OptionsButton clicked! this is wrong!");
            });
            // Starts non-interactable; setupWaypointOptionsPrefab makes it interactable for 360
            // slides.
            map.setupButton("HistoryButton", a =>
            {
            }).interactable = false;

            // Hidden at first; selectNewSlideOnFloorplan shows it only when the selected waypoint
            // is a location marker slide.
            var helpButton = map.setupButton("HelpButton", a =>
            {
                ui.show(new HowToLocationMarker());
            });
            helpButton.gameObject.SetActive(false);

            var filterIco = map.getTargetComp<Text>("Filter-icon");
            var captureButton = map.getTargetComp<GameObject>("CaptureButtonParent");
            var waypointOptions = map.getTargetComp<GameObject>("WaypointOptions");
            var sitestreamButton = map.getTargetComp<GameObject>("button-sitestream");
            // The site stream button is shown only with write permission.
            activateSiteStreamButtonIfNeeded();
            var moveButton = map.getTargetComp<GameObject>("button-move");
            moveButton.SetActive(project.hasWritePermission());
            var moveButtonText = map.getTargetComp<Text>("Label-move");

            // Clicking hides the location marker tooltip and its arrow. It builds the filter
            // labels if the async sheet load has not done so yet, then opens the filter menu. The
            // button is interactable only when the container has labels with a non-empty
            // allowedToUse list.
            map.setupButton("FiltersButton", a =>
            {
                map.getTargetComp<GameObject>("LocationMarkerTooltip").SetActive(false);
                map.getTargetComp<GameObject>("Arrow").SetActive(false);
                if (this.slideContainer.labels != null && !slideContainer.labels.allowedToUse.isNullOrEmpty())
                {
                    if (filterLabels == null)
                    {
                        initFilterManager();
                    }

                    AnalyticsHelper.TrackEventV2("categories", "show filters");
                    ShowFilterMenu();
                }
            }).interactable = slideContainer.labels != null && !slideContainer.labels.allowedToUse.isNullOrEmpty();

            map.setupButton("TutorialButton", a =>
            {
                ui.show(new JwaHelpFeedbackUI());
            });

            map.setupButton("TimeTravelButton", a =>
            {
                ui.show(new JwaHelpFeedbackUI());
            });

            // Sets the initial status text from the current camera connection; onEnableUi and the
            // EVENT_CAM_CONNECT listener update it afterwards.
            var camStatusIco = Cam360Manager.getConnection().isConnectedToCamera() ? CAM_CONNECTED_TEXT : CAM_NOT_CONNECTED_TEXT;
            setCamConnectionStatusText(camStatusIco);

            // onEnableUi runs every time the target becomes enabled, including after returning
            // from another screen.
            target.aEx_GetOrAddComponent<LifecycleListener>().setup(() => { onEnableUi(ui, target); }, () => { }, null);

            // On destroy, the waypoint container and the GameObject-slide map are cleared and any
            // camera connection is destroyed. exitFloorplanHUD is started but not awaited, so the
            // AR, dog walk and GPS teardown can finish after the object is gone.
            target.aEx_GetOrAddComponent<OnDestroyListener>().onDestroy = () =>
            {
                getWaypointContainer().aEx_destroy();
                waypointListGO.Clear();
                if (Cam360Manager.getConnection() != null)
                {
                    Cam360Manager.destroyInstance(Cam360Manager.getConnection());
                }

                exitFloorplanHUD().LogTaskErrors();
            };
            // Not awaited; errors are only logged through LogTaskErrors.
            loadSheetAndSetupSpeedmodeDogWalk2DImageShare(ui, bigScreen).LogTaskErrors();

            // Declared before assignment so the lambda can call SetIsOnWithoutNotify on the toggle
            // it belongs to.
            UnityEngine.UI.Toggle videoModeButton = null;
            videoModeButton = map.setupToggleCheckbox("VideoModeButton", false, null, (bool turnedOn) =>
            {
                // Turning the toggle off resets the flow. Turning it on needs a non-empty
                // floorplan URL on the current sheet; otherwise the update popup appears and the
                // toggle is put back to off without notification, so this handler does not run
                // again. The handler returns true on every path.
                if (!turnedOn)
                {
                    videoModeFlowManager.Reset();
                    AnalyticsHelper.addGlobalDimensions("appMode", "default");
                }
                else if (!string.IsNullOrEmpty(currentFloorplanSlide.floorplanDetails.url))
                {
                    map.getTargetComp<GameObject>("LocationMarkerTooltip").SetActive(false);
                    map.getTargetComp<GameObject>("Arrow").SetActive(false);
                    deselectCurrentWaypointInUi();
                    AnalyticsHelper.addGlobalDimensions("appMode", "videomode");
                    // Only the first activation ever writes the flag and hides the beta badge.
                    if (!videomodeBadgeShown)
                    {
                        videomodeBadgeShown = true;
                        ToggleVideoModeBetaBadge(false);
                    }
                    StartVideoModeFlow().LogTaskErrors();
                }
                else
                {
                    ShowUpdateProjectScreen();
                    videoModeButton.SetIsOnWithoutNotify(false);
                }
                return true;
            });
            videoModeFlowManager.SetToggleButton(videoModeButton);
            // The toggle exists only for projects with video mode enabled, and the badge shows
            // until video mode has been used once.
            videoModeButton.gameObject.SetActive(project.HasProjectVideoModeEnabled());
            if (project.HasProjectVideoModeEnabled())
            {
                ToggleVideoModeBetaBadge(!videomodeBadgeShown);
            }

            // Debug menu only in the Unity editor or when debug mode is enabled.
            if (SystemHelper.isRunningInUnityEditor() || SystemHelper.isDebugModeEnabled())
            {
                new FloorplanDebugMenu(bigScreen, map.getGameObject(VERTICAL_MENU), new FloorplanDebugModel(this));
            }
        }

        private void ToggleVideoModeBetaBadge(bool activate)
        {
            map.getGameObject("VideoModeBetaBadge").SetActive(activate);
        }

        /// <summary>
        /// Any exception from the flow is logged and the flow is reset, so a failed start does not
        /// leave video mode half active.
        /// </summary>
        private async Task StartVideoModeFlow()
        {
            try
            {
                await videoModeFlowManager.StartFlow();
            }
            catch (Exception e)
            {
                Log.e(e);
                videoModeFlowManager.Reset();
            }
        }

        /// <summary>
        /// The Update button closes the popup, returns to project details and starts the upload;
        /// Cancel only closes it. The local map here shadows the field and refers to the popup's
        /// own link map.
        /// </summary>
        private void ShowUpdateProjectScreen()
        {
            var updateProjectScreen = SimpleUiScreen.getOrAddScreen(PREFAB_UPDATE_POPUP);
            updateProjectScreen.show(PREFAB_UPDATE_POPUP, (gui, f, target) =>
            {
                var map = target.aEx_addChild(IO.loadPrefab(PREFAB_UPDATE_POPUP))
                    .createUiInjectionLinkMap();
                map.setupButton("UpdateProjectButton", a =>
                {
                    updateProjectScreen.aEx_destroyGameObject();
                    backToProjectDetailsScreen(ui);
                    checkAndUploadIfUploadNeeded().LogTaskErrors();
                });
                map.setupButton("CancelButton", a =>
                {
                    updateProjectScreen.aEx_destroyGameObject();
                });
            }, false);
        }

        private async Task BackButtonSetup()
        {
            // While the video mode flow is active, the user must confirm leaving; declining keeps
            // the screen open.
            if(videoModeFlowManager.StatusCheck() && !await videoModeFlowManager.ShowExitRequestScreen())
            {
                return;
            }
            backToProjectDetailsScreen(ui);
        }

        /// <summary>
        /// Callbacks handed to VideoModeFlowManager in the constructor; they go through map, so
        /// they depend on createUi having run.
        /// </summary>
        private void ActivateDeactivateVerticalMenu(bool status)
        {
            map.getGameObject(VERTICAL_MENU).SetActive(status);
        }
        private void ActivateDeactivateMoreButton(bool status)
        {
            map.getTargetComp<Button>(MORE_BUTTON).interactable = status;
        }
        private void ActivateDeactivateUploadButton(bool status)
        {
            map.getTargetComp<Button>(UPLOAD_BUTTON).interactable = status;
        }

        /// <summary>
        /// The steps run in a fixed order: the AR speed mode UI is built and turned off, dog walk
        /// is set up, the sheet is loaded and awaited, and only then are the filter labels built
        /// from the loaded container.
        /// </summary>
        private async Task loadSheetAndSetupSpeedmodeDogWalk2DImageShare(SimpleUiScreen ui, GameObject prefab)
        {
            speedModeUi.setupARModeUI(prefab);
            await speedModeUi.setArSpeedmodeEnabled(false);
            dogwalkPresenter.setupDogWalk();
            await setAndLoadSheetIntoUI(currentFloorplanSlide);
            initFilterManager();

            var estopButton = map.getTargetComp<Button>("MainEstopButton");

            // When less than 15% of the floorplan image remains on screen, onFloorplanNotVisible
            // ends the drag and repositions the plan.
            var visibleOnScreenListener = ((Component) getFloorplanImage()).gameObject.aEx_GetOrAddComponent<IsVisibleOnScreenListener>();
            visibleOnScreenListener.visiblePercentage = 0.15f;
            visibleOnScreenListener.onVisibilityChecked = onFloorplanNotVisible;
            // The returned container is not used here.
            getWaypointContainer();

            // In photo2dShare mode the vertical menu and More button are hidden and the right
            // close button is shown. Closing during an import asks for confirmation, clears the
            // share data and switches back to timetravel mode.
            if (fpm.getMode() == FloorplanManagerV2.Mode.photo2dShare)
            {
                AnalyticsEventsHelper.addProjectGlobalDimensions(project);
                AnalyticsHelper.addGlobalDimensions("appMode", "default");
                map.getGameObject(VERTICAL_MENU).SetActive(false);
                map.getTargetComp<Button>(MORE_BUTTON).gameObject.SetActive(false);
                map.setupButton("RightCloseButton", go =>
                {
                    if (fpm.getMode() != FloorplanManagerV2.Mode.photo2dShare)
                    {
                        ui.cancelAndCloseScreen();
                        EventBus.Broadcast(AlgoFloorplanManagerHud.EVENT_ON_REFRESH_ALL_WAYPOINTS);
                    }
                    else
                    {
                        DialogBoxOverlayV2.showWithTwoOptions("Abort Import", "Are you sure that you want to abort importing 2d photos?",
                            "Abort", () =>
                            {
                                ShareManager.instance().clearShareData();
                                fpm.setMode(FloorplanManagerV2.Mode.timetravel);
                                ui.cancelAndCloseScreen();
                            }, "Cancel", () => { }, null);
                    }
                }).gameObject.SetActive(true);

                // The back button is hidden during the import; add2DPhotoAndClearShareData shows
                // it again. It is rebound to refresh all waypoints before leaving.
                map.getTargetComp<Button>("BackButton").gameObject.SetActive(false);
                map.setupButton("BackButton", a =>
                {
                    EventBus.Broadcast(AlgoFloorplanManagerHud.EVENT_ON_REFRESH_ALL_WAYPOINTS);
                    backToProjectDetailsScreen(ui);
                });
            }
            else
            {
                // Outside photo2dShare mode the right close button is never shown.
                map.getGameObject("RightCloseButton").SetActive(false);
            }
        }

        /// <summary>
        /// Called from the destroy hook. It deletes the AR session, awaits the dog walk exit hook
        /// when one is set, and stops and destroys the GPS listener. instance(true) is the same
        /// call used to obtain the listener in both lines.
        /// </summary>
        private async Task exitFloorplanHUD()
        {
            ARTrackingManager.shared().deleteARSession();
            if (exitDogWalkMode != null)
            {
                await exitDogWalkMode();
            }

            GpsLocationListener.instance(true).StopGpsListener();
            GpsLocationListener.instance(true).aEx_destroyGameObject();
        }

        /// <summary>
        /// The progress indicator opens at 0 and closes at 100 on both success and failure. The
        /// upload is queued only when the project was actually moved to pending upload, and it uses
        /// the Wi-Fi-only setting. Errors are rethrown so the caller's LogTaskErrors records them.
        /// </summary>
        private async Task checkAndUploadIfUploadNeeded()
        {
            try
            {
                ProgressScreen.showProgress("OnUploadClicked", 0);
                var isPendingUpload = await ProjectDetails.setProjectToPendingUploadifNeeded(project, JobWalkSettings.getUploadSettingsWiFiOnlyEnabled());
                ProgressScreen.showProgress("OnUploadClicked", 100);
                if (isPendingUpload)
                {
                    await TourSyncHelper.uploadWhenInternetAvailableV2();
                }
            }
            catch (Exception e)
            {
                ProgressScreen.showProgress("OnUploadClicked", 100);
                throw e;
            }
        }

        /// <summary>
        /// Thumbnails are downloaded first, and only when there is internet. A failed download
        /// closes the progress indicator, is logged, and does not stop the bottom bar from being
        /// built. onImgCaptured is handed to the presenter as onImageCaptured.
        /// </summary>
        private async Task createBottomBarForSelectedWaypoint(Slide selectedWaypoint, Action<Slide> onImgCaptured = null)
        {
            try
            {
                var hasInternet = await InternetConnectionHelper.hasInternetV2();
                if (hasInternet)
                {
                    await downloadIElementThumbnailsIfNeeded(selectedWaypoint);
                }
            }
            catch (Exception e)
            {
                ProgressScreen.showProgress("download ielements", 100);
                Log.e("Failed download iElement thumbnail for waypoint " + selectedWaypoint.slideName + ".Exception: " + e);
            }

            var bottomBarGo = targetUiGo.aEx_addChild(IO.loadPrefab(PREFAB_BOTTOMBAR));
            await new BottomBarV2Presenter(this) {onImageCaptured = onImgCaptured}
                .initializeBottomBarUI(project, selectedWaypoint, bottomBarGo, ui);
        }

        /// <summary>
        /// Returns false without showing progress when the slide or its child element list is null
        /// or empty, and returns true after the download has finished. Each progress value is
        /// posted through MainThread.InvokeAsync before it reaches ProgressScreen.
        /// </summary>
        private async Task<bool> downloadIElementThumbnailsIfNeeded(Slide selectedWaypoint)
        {
            if (selectedWaypoint == null || selectedWaypoint.childrenUUIDs == null || selectedWaypoint.childrenUUIDs.elements.isNullOrEmpty())
            {
                return false;
            }

            ProgressScreen.showProgress("download ielements", 0);
            await IElementDownloader.executeAllImage2dsThumbnailsTasks(project, selectedWaypoint.childrenUUIDs.elements, progress =>
            {
                MainThread.InvokeAsync(() => { ProgressScreen.showProgress("download ielements", (int) progress); });
            });
            ProgressScreen.showProgress("download ielements", 100);
            return true;
        }

        /// <summary>
        /// Runs on every enable. It clears the photo sphere object and makes sure a camera
        /// connection exists and is connecting. Each EventBus listener is removed before it is
        /// added, so repeated enables leave only one registration per event. It then reconciles the
        /// selected waypoint and re-enables the dog walk button.
        /// </summary>
        private void onEnableUi(SimpleUiScreen ui, GameObject target)
        {
            PhotoSphereUIV3.getSphereObjSingleton().aEx_destroyAllChildren();
            var connection = Cam360Manager.getConnection();
            if (connection == null)
            {
                connection = Cam360Manager.createNewConnection(false, "osc connection");
            }

            if (!connection.isConnectedToCamera())
            {
                connection.connect(() => { setCamConnectionStatusText(CAM_CONNECTED_TEXT); });
            }

            EventBus.RemoveEventListener(target, AlgoFloorplanManagerHud.EVENT_ON_ITEM_SELECTED_PLACEHOLDER);
            // Filter selections from elsewhere arrive as label-flag pairs and are routed to
            // onItemSelected.
            EventBus.AddEventListener<IEnumerable<Pair<TagItem, bool>>>(target, AlgoFloorplanManagerHud.EVENT_ON_ITEM_SELECTED_PLACEHOLDER, selectedItems =>
            {
                onItemSelected(selectedItems);
            });
            EventBus.RemoveEventListener(target, Cam360Manager.EVENT_CAM_CONNECT);
            EventBus.AddEventListener<bool>(target, Cam360Manager.EVENT_CAM_CONNECT, connected =>
            {
                var txt = connected ? CAM_CONNECTED_TEXT : CAM_NOT_CONNECTED_TEXT;
                setCamConnectionStatusText(txt);
            });

            deleteWaypointGameObjectsAndUpdateUIForSelectedWaypoint().LogTaskErrors();
            EventBus.RemoveEventListener(target, AlgoFloorplanManagerHud.EVENT_ON_REFRESH_ALL_WAYPOINTS);
            // A refresh broadcast reloads markers for the current sheet's hotspots; loadWaypoints
            // reuses any marker that already exists.
            EventBus.AddEventListener(target, AlgoFloorplanManagerHud.EVENT_ON_REFRESH_ALL_WAYPOINTS, () =>
            {
                loadWaypoints();
            });
            dogwalkPresenter.enableDogWalkButton();
        }

        /// <summary>
        /// First drops the marker of a selected slide that was deleted, then deselects or reselects
        /// as needed, and finally redraws the selected marker's icon with the current filter state.
        /// </summary>
        private async Task deleteWaypointGameObjectsAndUpdateUIForSelectedWaypoint()
        {
            removeWaypointGOSlideIfneeded(waypointSelected);
            await updateUIForSelectedWaypoint();
            if (waypointSelected != null)
            {
                updateIconAndVisibilityForWaypoint(waypointSelected, isFilterActive());
            }
        }

        internal void toggleRaycastTargetOfAllWaypoints(bool enabled)
        {
            for (var i = 0; i < waypointListGO.Count(); i++)
            {
                var element = waypointListGO.getForwardElementAt(i);
                if (element.Key != null)
                {
                    element.Key.GetComponent<Image>().raycastTarget = !enabled;
                }
            }
        }

        /// <summary>
        /// A selected slide with no marker is deselected. A newly created one is selected again,
        /// which rebuilds its bottom bar. Any other selected slide stays untouched.
        /// </summary>
        private async Task updateUIForSelectedWaypoint()
        {
            if (waypointSelected != null)
            {
                if (getWaypointGOFromList(waypointSelected) == null)
                {
                    deselectCurrentWaypointInUi();
                }
                else if (waypointSelectedWasNewCreated)
                {
                    await selectNewSlideOnFloorplan(waypointSelected);
                }
            }
        }

        /// <summary>
        /// The FilterManager list is updated only when the floorplan image has a GameObject;
        /// markers are refreshed with filtering either way.
        /// </summary>
        private void onItemSelected(IEnumerable<Pair<TagItem, bool>> selectedItems)
        {
            if (getFloorplanImage().gameObject != null)
            {
                FilterManager.instance(false).updateList(selectedItems);
            }

            RefreshAllWaypointIconsAndVisibility(true);
        }

        /// <summary>
        /// Skips entries whose GameObject key is null. filterWaypoint decides whether the filter
        /// visibility rule is applied as well as the icon update.
        /// </summary>
        internal void RefreshAllWaypointIconsAndVisibility(bool filterWaypoint = false)
        {
            if (waypointListGO.isNullOrEmpty())
            {
                return;
            }

            for (var i = 0; i < waypointListGO.Count(); i++)
            {
                var element = waypointListGO.getForwardElementAt(i);
                if (element.Key != null)
                {
                    var wpSlide = element.Value;
                    updateIconAndVisibilityForWaypoint(wpSlide, filterWaypoint);
                }
            }
        }

        /// <summary>
        /// The sprite is reassigned only when it differs from the one the marker already shows.
        /// Visibility is changed only when filtering is requested, through
        /// AlgoFloorplanManager.filterWaypointVisibility.
        /// </summary>
        private void updateIconAndVisibilityForWaypoint(Slide wpSlide, bool filterWaypoint = false)
        {
            GameObject waypointGo = getWaypointGOFromList(wpSlide);

            if (waypointGo != null)
            {
                Sprite hotspotSprite = getSpriteForWaypoint(wpSlide);
                if (waypointGo.aEx_GetOrAddComponent<Image>().sprite != hotspotSprite)
                {
                    waypointGo.aEx_GetOrAddComponent<Image>().sprite = hotspotSprite;
                }

                if (filterWaypoint)
                {
                    AlgoFloorplanManager.filterWaypointVisibility(slideContainer, waypointGo, wpSlide);
                }
            }
        }

        /// <summary>
        /// Before switching to the done sprite, the marker image is taken out of the transparency
        /// list of the ArImagesAlphaAutoMode component on the floorplan image's parent.
        /// </summary>
        public void changeIconToHotspotDoneSpriteForWaypoint(Slide wpSlide)
        {
            var waypointGo = getWaypointGOFromList(wpSlide);

            if (waypointGo != null)
            {
                getFloorplanImage().transform.parent.gameObject.GetComponent<UcArFoundationExtensions.ArImagesAlphaAutoMode>().RemoveFromTransparencyList(waypointGo.aEx_GetOrAddComponent<Image>());
                waypointGo.aEx_GetOrAddComponent<Image>().sprite = hotspotDoneSprite;
            }
        }

        private void ShowFilterMenu()
        {
            int locationMarkerSum = currentFloorplanSlide.getLocationMarkerSum();
            // Each toggle updates the matching pair in filterLabels, found by label identity, and
            // ignores labels that are not in the list. It then colors the filter icon F4E83E while
            // any filter is active or white otherwise, and refreshes all markers with filtering.
            MenuOverlayV2.show(new PopupSelectFilter(filterLabels, locationMarkerSum, (selectedFilter, isChecked) =>
            {
                AnalyticsHelper.TrackEventV2("categories", "toggle filter", AnalyticsEventsHelper.getEventProperties_CategoriesToggleFilter(selectedFilter, isChecked));
                var filterIndex = filterLabels.FindIndex(x => x.first == selectedFilter);
                if (filterIndex >= 0)
                {
                    filterLabels[filterIndex].setSecond(isChecked);
                }

                map.getTargetComp<Text>("Filter-icon").color = isFilterActive() ?
                    ColorUtil.HexToColor("F4E83E") : ColorUtil.HexToColor("FFFFFF");
                RefreshAllWaypointIconsAndVisibility(true);
            }, Tex.t("Filter")));
        }

        /// <summary>
        /// A filter counts as active when at least one label is unchecked. With 5 labels and 4
        /// checked, 4 != 5 gives true; with all 5 checked it gives false. With no labels at all, 0
        /// == 0 also gives false.
        /// </summary>
        private bool isFilterActive()
        {
            if (filterLabels == null)
            {
                return false;
            }

            return filterLabels.Where(x => x.second).Count() != filterLabels.Count;
        }

        /// <summary>
        /// The tooltip and its arrow are shown only when the sheet has at least one location
        /// marker, but the number text is written even when it is 0.
        /// </summary>
        private void activateLocationMarkerTooltipIfneeded()
        {
            var locationMarkerSum = currentFloorplanSlide.getLocationMarkerSum();
            map.getTargetComp<GameObject>("LocationMarkerTooltip")
                .SetActive(locationMarkerSum > 0);

            map.getTargetComp<GameObject>("Arrow")
                .SetActive(locationMarkerSum > 0);

            map.setupText("locationMarker-number", locationMarkerSum.ToString());
        }

        /// <summary>
        /// Returns true on the first floorplan slide with a non-empty scales list and false when
        /// none has one.
        /// </summary>
        internal bool projectHasScaledFloorplans()
        {
            foreach (var slide in slideContainer.getFloorplanSlides())
            {
                if (!slide.floorplanDetails.scales.isNullOrEmpty())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Switches the FloorplanManagerV2 mode. Dog walk mode destroys any 360 camera connection
        /// and shows only the capture icon. Every other mode makes sure a connection exists and is
        /// connecting, and shows the Capture 360 text.
        /// </summary>
        internal void setModeUI(FloorplanManagerV2.Mode newMode)
        {
            fpm.setMode(newMode, 1);
            if (newMode == FloorplanManagerV2.Mode.dogwalk)
            {
                if (Cam360Manager.getConnection() != null)
                {
                    Cam360Manager.destroyInstance(Cam360Manager.getConnection());
                }

                map.getTargetComp<Text>("CaptureButtonText").text = "";
                map.getTargetComp<Image>("CaptureIcon").gameObject.SetActive(true);
            }
            else
            {
                var connection = Cam360Manager.getConnection();
                if (connection == null)
                {
                    connection = Cam360Manager.createNewConnection(false, "osc connection");
                }

                if (!connection.isConnectedToCamera())
                {
                    connection.connect(() => { setCamConnectionStatusText(CAM_CONNECTED_TEXT); });
                }

                map.getTargetComp<Text>("CaptureButtonText").text = Tex.t("Capture 360");
                map.getTargetComp<Image>("CaptureIcon").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Resets the analytics app mode and removes history back to the project details or project
        /// list screen. When the list is what remains, a details screen for this project is pushed
        /// on top of it.
        /// </summary>
        private void backToProjectDetailsScreen(SimpleUiScreen ui)
        {
            AnalyticsHelper.addGlobalDimensions("appMode", "default");
            ui.clearHistoryUntilScreenFound(false, x => x is JwaProjDetailScreenV3 || x is JwaProjectListV3);
            if (ui.getCurrentScreenAs<JwaProjectListV3>() != null)
            {
                ui.show(new JwaProjDetailScreenV3(project));
            }
        }

        /// <summary>
        /// When the plan has been dragged mostly off screen, the drag is ended with a null event
        /// and AlgoFloorplanHelper.setFloorplanPosition repositions the image. The second argument
        /// is not used.
        /// </summary>
        private void onFloorplanNotVisible(bool isVisibleOnScreen, bool changedStateFromShownToNotShown)
        {
            var floorplanImage = getFloorplanImage();
            if (!isVisibleOnScreen)
            {
                floorplanImage.gameObject.GetComponent<DraggableV3>().OnEndDrag(null);
                AlgoFloorplanHelper.setFloorplanPosition(floorplanImage.gameObject.GetComponent<RectTransform>());
            }
        }

        /// <summary>
        /// Does nothing when the container has no allowed labels. Otherwise it creates the
        /// FilterManager instance, resets its label pairs and stores the freshly built category
        /// labels, so any earlier checked state is discarded.
        /// </summary>
        private void initFilterManager()
        {
            if (this.slideContainer.labels != null && !slideContainer.labels.allowedToUse.isNullOrEmpty())
            {
                var filterManager = FilterManager.instance(true);
                filterManager.init(project, this.slideContainer);
                filterManager.resetFilterLabelPairs();
                filterLabels = filterManager.setFilterLabels(filterManager.createCategoryLabels());
            }
        }

        /// <summary>
        /// The old selection is cleared before currentFloorplanSlide is replaced, so the
        /// selected-state child and bottom bar of the previous sheet do not carry over. The
        /// location marker tooltip is skipped in photo2dShare mode, and EventSheetOpened is
        /// broadcast with the new sheet.
        /// </summary>
        private async Task setAndLoadSheetIntoUI(Slide newCurrentSheet)
        {
            if (waypointSelected != null)
            {
                deselectCurrentWaypointInUi();
            }

            currentFloorplanSlide = newCurrentSheet;
            setSheetNameText(currentFloorplanSlide.slideName);
            loadCurrentFloorplanIntoUi();
            if (fpm.getMode() != FloorplanManagerV2.Mode.photo2dShare)
            {
                activateLocationMarkerTooltipIfneeded();
            }

            EventBus.Broadcast("EventSheetOpened", currentFloorplanSlide);
        }

        private void loadCurrentFloorplanIntoUi()
        {
            Image floorplanImage = getFloorplanImage();
            // The file comes from getFloorplanToShow with the project folder;
            // loadImageFullProgressive invokes the first callback on success and the last one on
            // failure.
            var fpFile = currentFloorplanSlide.floorplanDetails.getFloorplanToShow(project.getProjectFolder(true));

            floorplanImage.loadImageFullProgressive(fpFile, floorplanSprite =>
            {
                // Once the image is loaded, the stored sheet size is corrected to the texture size
                // and the image rect is set up. The initial scale becomes the minimum zoom.
                updateFloorplanDetailsSizeIfNeeded(currentFloorplanSlide, floorplanSprite);
                var newRect = AlgoFloorplanHelper.initFloorplanImgRectTransform(floorplanImage);

                float minSizeX = newRect.transform.localScale.x;
                ((Component) floorplanImage).gameObject.GetComponent<ZoomableViaScale>().minZoom = minSizeX;
                // Taps on the plan create a new capture position only with write permission, and
                // never while continuous capture is active. The tap position is taken in the
                // clicked rect's local space.
                if (project.hasWritePermission())
                {
                    floorplanImage.gameObject.aEx_GetOrAddComponent<OnClickCommand>().onClick = e =>
                    {
                        if (!isContinuousCaptureActive())
                        {
                            Vector2 posOnSheet = e.getLocalPositionOnClickedRectTransform();
                            clickOnPositionWithoutWaypoint(posOnSheet).LogTaskErrors();
                        }
                    };
                }
                
                // Existing marker children are destroyed before the markers are recreated; then
                // all icons are refreshed without filtering, and GPS is set up.
                getWaypointContainer().aEx_destroyAllChildren();
                loadWaypoints();
                RefreshAllWaypointIconsAndVisibility();
                SetupGpsLogicIfNeededV2(floorplanImage);
            }, true, a =>
            {
                // If the image fails to load, the rect is still initialized and both the marker
                // children and the map are emptied, so the UI keeps no markers from the previous
                // sheet.
                AlgoFloorplanHelper.initFloorplanImgRectTransform(floorplanImage);
                getWaypointContainer().aEx_destroyAllChildren();
                waypointListGO.Clear();
            });
        }

        /// <summary>
        /// Replaces the stored size with a new FloorplanSize when it is missing or does not match
        /// the texture. For example, a stored 1000x800 with a 2000x1600 texture becomes 2000x1600.
        /// </summary>
        private static void updateFloorplanDetailsSizeIfNeeded(Slide floorplanSlide, Sprite floorplanSprite)
        {
            if (!IsFloorplanDetailsSizeSetCorrectly(floorplanSlide, floorplanSprite))
            {
                floorplanSlide.floorplanDetails.size = new FloorplanSize();
                floorplanSlide.floorplanDetails.size.x = floorplanSprite.texture.width;
                floorplanSlide.floorplanDetails.size.y = floorplanSprite.texture.height;
            }
        }

        /// <summary>
        /// Returns true only when a size object exists and both x and y equal the texture width and
        /// height.
        /// </summary>
        private static bool IsFloorplanDetailsSizeSetCorrectly(Slide floorplanSlide, Sprite floorplanSprite)
        {
            if (floorplanSlide.floorplanDetails.size == null)
            {
                return false;
            }

            if (floorplanSlide.floorplanDetails.size.x != floorplanSprite.texture.width)
            {
                return false;
            }

            if (floorplanSlide.floorplanDetails.size.y != floorplanSprite.texture.height)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the GPS manager lazily and sets up the location service. Turning the toggle on
        /// places the GPS position marker and opens the GPS bottom bar, and returns false when no
        /// marker could be placed. Turning it off removes the bottom bar.
        /// </summary>
        private void SetupGpsLogicIfNeededV2(Image floorplanImage)
        {
            if (gpsManager == null)
            {
                gpsManager = new JWGPSManager();
            }

            JWGPSManager.SetupGpsLocationServiceLogicIfNeeded();

            var toggleGPSButton = map.setupToggleCheckbox("LocationButton", false, null, newValue =>
            {
                if (gpsManager == null)
                {
                    gpsManager = new JWGPSManager();
                }

                ChangeGPSButtonIconColor(newValue);
                if (newValue)
                {
                    SetupGpsPositionOnSheetGameobject(floorplanImage);
                    if (gpsLocationOnSheetGameObject == null)
                    {
                        return false;
                    }

                    gpsManager.InitializeGPSBottomBar(targetUiGo, this, project, ui);
                    return true;
                }

                gpsManager.DestroyGPSBottomBar();
                return true;
            });
            // The toggle and its wrapper are visible only when the sheet has GPS data and the
            // project has the GPS feature plan. The data-present tooltip is shown once per
            // project, and a flag stored through JWGPSManager records that it was shown.
            toggleGPSButton.gameObject.SetActive(JWGPSManager.HasSheetGPSDataAndGPSFeaturePlan(project, currentFloorplanSlide));

            map.getGameObject("LocationButtonWrapper").SetActive(JWGPSManager.HasSheetGPSDataAndGPSFeaturePlan(project,
                currentFloorplanSlide));

            if (JWGPSManager.HasSheetGPSDataAndGPSFeaturePlan(project, currentFloorplanSlide))
            {
                if (!JWGPSManager.GetWasTooltipGPSToggleDataPresentShown(project))
                {
                    JWGPSManager.SetWasTooltipGPSToggleDataPresentShown(project, true);
                    map.getGameObject("TooltipGPSToggleDataPresent").SetActive(true);
                }
            }
            else
            {
                // Without the feature plan, a sheet that has GPS data still shows the position
                // marker, but there is no toggle.
                if (currentFloorplanSlide.HasFloorplanGPSData())
                {
                    SetupGpsPositionOnSheetGameobject(floorplanImage);
                }
            }
        }

        /// <summary>
        /// Stores whatever ShowGpsPositionOnSheetIfPossible returns, null included, so
        /// SetupGpsLogicIfNeededV2 can check it. A non-null object gets the same scale as the
        /// existing markers.
        /// </summary>
        private void SetupGpsPositionOnSheetGameobject(Image floorplanImage)
        {
            gpsLocationOnSheetGameObject =
                gpsManager.ShowGpsPositionOnSheetIfPossible(currentFloorplanSlide, floorplanImage, getSheetSize());
            if (gpsLocationOnSheetGameObject != null)
            {
                setupWaypointGameObjectScale(gpsLocationOnSheetGameObject);
            }
        }

        /// <summary>
        /// The GPS icon uses the same active color as the filter icon, F4E83E, and white when off.
        /// </summary>
        private void ChangeGPSButtonIconColor(bool enabled)
        {
            var locationIcon = map.getTargetComp<Text>("LocationButtonIcon");
            locationIcon.color = enabled ? 
              ColorUtil.HexToColor("F4E83E") : 
              ColorUtil.HexToColor("FFFFFF");
        }

        /// <summary>
        /// Returns early when the sheet or its hotspot list is missing or empty. Each hotspot is
        /// handled in its own try block, so one hotspot without a slide is logged and the rest
        /// still load.
        /// </summary>
        private void loadWaypoints()
        {
            if (currentFloorplanSlide == null || currentFloorplanSlide.floorplanDetails == null ||
                currentFloorplanSlide.floorplanDetails.hotspotsV2.isNullOrEmpty())
            {
                return;
            }

            int wpCount = currentFloorplanSlide.floorplanDetails.hotspotsV2.Count;
            if (wpCount == 0)
            {
                return;
            }

            foreach (FloorplanItem wp in currentFloorplanSlide.floorplanDetails.hotspotsV2)
            {
                try
                {
                    Slide waypointSlide = currentFloorplanSlide.getSlideForId(wp.sId);
                    if (waypointSlide == null)
                    {
                        throw new Exception("Hotspot has no associated Slide for sID " + wp.sId);
                    }

                    // Existing markers are reused and only get a new sprite and a new maximum
                    // scale; missing ones are created. The total hotspot count is passed so every
                    // marker gets the same size.
                    GameObject waypointGo = getWaypointGOFromList(waypointSlide);

                    Sprite hotspotSprite = getSpriteForWaypoint(waypointSlide);
                    if (waypointGo == null)
                    {
                        waypointGo = addNewWaypointOnPlan(wp, hotspotSprite, wpCount, waypointSlide);
                    }
                    else
                    {
                        waypointGo.aEx_GetOrAddComponent<Image>().sprite = hotspotSprite;
                        setupMaxScaleIfNeeded(wpCount, waypointGo);
                    }

                    // If the selected waypoint's marker has lost its selected child, for example
                    // after a reload, the child is added again and the capture tooltip is anchored
                    // to the marker.
                    if (waypointSelected == waypointSlide && waypointGo != null && waypointGo.aEx_GetChild(WAYPOINT_SELECTED_NAME) == null)
                    {
                        addBlockSelectedGameObject(waypointGo);
                        var tooltipPlacer = showCaptureButtonTooltip();
                        tooltipPlacer.targetRt = waypointGo.GetComponent<RectTransform>();
                        tooltipPlacer.enabled = true;
                    }
                }
                catch (Exception e)
                {
                    Log.e(e);
                }
            }
        }

        /// <summary>
        /// A tap is checked in this order: speed mode may consume it; active video mode turns it
        /// into placing or moving the blue target indicator; otherwise tapping the selected
        /// waypoint deselects it and tapping any other selects it.
        /// </summary>
        internal async Task clickOnWaypoint(Slide wpForItem, bool showBottomBar = true)
        {
            bool isForwarded = speedModeUi.speedModeOnFloorplanClicked(wpForItem.getFloorplanItem().GetPosition());
            if (isForwarded)
            {
                return;
            }

            if (videoModeFlowManager.StatusCheck())
            {
                if (videoModeFlowManager.CanPlaceBlueTargetIndicator())
                {
                    videoModeFlowManager.AddNewBlueTargetIndicatorOnHud(wpForItem.getFloorplanItem().GetPosition());
                }
                else
                {
                    videoModeFlowManager.MoveExistingActiveBlueTargetIndicator(wpForItem.getFloorplanItem().GetPosition());
                }
                return;
            }

            if (waypointSelected != null && waypointSelected.sId == wpForItem.sId)
            {
                deselectCurrentWaypointInUi();
            }
            else
            {
                await selectNewSlideOnFloorplan(wpForItem, showBottomBar);
            }
        }

        /// <summary>
        /// Cancelling the dialog deselects the waypoint. Attaching tracks whether the target is a
        /// new scene (null parent) and adds the shared photos.
        /// </summary>
        public void attach2dPhoto(Slide waypointParent, Action<Slide> onAdded)
        {
            DialogBoxOverlayV2.showWithTwoOptions(
                Tex.t("Import 2D Photos"),
                Tex.t("Do you want to attach your 2D Photos to this Scene?"),
                Tex.t("Attach"), () =>
                {
                    AnalyticsHelper.TrackEventV2("sheet", "capture location", AnalyticsEventsHelper.getEventProperties_CaptureLocation(waypointParent == null, "2DPhoto", true));
                    add2DPhotoAndClearShareData(waypointParent, onAdded).LogTaskErrors();
                }, Tex.t("Cancel"), deselectCurrentWaypointInUi);
        }

        /// <summary>
        /// After the import, the share data is cleared and the back button hidden in photo2dShare
        /// mode is shown again.
        /// </summary>
        private async Task add2DPhotoAndClearShareData(Slide waypointParent, Action<Slide> onAdded)
        {
            await add2dPhoto(waypointParent, onAdded);
            ShareManager.instance().clearShareData();

            map.getTargetComp<Button>("BackButton").gameObject.SetActive(true);
        }

        /// <summary>
        /// A null parent gets a new slide object first. Each shared image is copied into the
        /// project's image2D folder under a local-time stamp plus its index, such as the stamp
        /// followed by _0 and _1. The index keeps names apart when several files are copied in the
        /// same second, and the copy keeps the photo-taken time as its creation time.
        /// </summary>
        internal async Task add2dPhoto(Slide waypointParent, Action<Slide> onAdded)
        {
            if (waypointParent == null)
            {
                waypointParent = createNewSlideObj();
            }

            var numberOfImages = 0;
            for (var i = 0; i < ShareManager.instance().shareContainer.imageURLs.Length; i++)
            {
                var origImageFileX = new FileX(ShareManager.instance().shareContainer.imageURLs[i]);
                var fileName = origImageFileX.getFileName();
                var copiedFileName = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + $"_{i}";

                var copiedImageFile =
                    IElementManager.instance(project).getImage2DFolder().getChild(copiedFileName + ".jpg");

                origImageFileX.copyTo(copiedImageFile);
                copiedImageFile.setCreationTime(origImageFileX.getPhotoTakenTimeUtc());

                if (copiedImageFile.isNotNullAndExists())
                {
                    var notesOfPhoto = ShareManager.instance().shareContainer.notes;
                    try
                    {
                        // onAdded runs after the thumbnail for each saved image, so it can fire
                        // once per image. numberOfImages counts only saves that did not throw.
                        var savedImg2d = await IElementManager.instance(project)
                            .saveImage(copiedImageFile, fileName, notesOfPhoto, waypointParent);
                        var savedImg2dFileX = IElementManager.instance(project)
                            .getIElementFileX(savedImg2d);
                        IoC.injectComp<ImageLoader>(savedImg2dFileX, true).createThumbnailFor(savedImg2dFileX, () =>
                        {
                            onAdded?.Invoke(waypointParent);
                        });
                        numberOfImages++;
                    }
                    catch (IElementManager.SaveImage2DToLocalDatabaseException e)
                    {
                        DialogBoxOverlayV2.showError(Tex.t("Error"),
                            Tex.t("New captured image not correctly saved! Please capture again."),
                            Tex.t("Close"), () => { });

                        IElementManager.instance(project).deleteIElement(e.image2DToSave,
                            waypointParent, new List<IElement> {e.image2DToSave}, deleted => { });
                        Log.e(e);
                        waypointParent.removeSlideFromHoloIfAllowed();
                        onAdded?.Invoke(waypointParent);
                    }
                }
            }

            // Tracks how many images were added and moves the project to the top of the list, even
            // when none succeeded.
            AnalyticsHelper.TrackEventV2("2d-images", "add image from native", AnalyticsEventsHelper.getEventProperties("numberOfImages", numberOfImages));
            ProjectStatusManager.moveProjectOnTopOfList(project);
        }

        /// <summary>
        /// Deselects the previous waypoint and records the new one. Nothing more happens when the
        /// slide has no marker on this sheet. With a marker, photo2dShare mode opens the attach
        /// dialog and normal mode rewires the capture, help, history and options controls and may
        /// open the bottom bar.
        /// </summary>
        internal async Task selectNewSlideOnFloorplan(Slide wpForItem, bool showBottomBar = true)
        {
            if (waypointSelected != null)
            {
                deselectCurrentWaypointInUi();
            }

            setNewSelectedWaypoint(wpForItem);
            GameObject waypointGo = getWaypointGOFromList(wpForItem);
            
            if (waypointGo != null)
            {
                addBlockSelectedGameObject(waypointGo);

                if (fpm.getMode() == FloorplanManagerV2.Mode.photo2dShare)
                {
                    map.getGameObject("Photo2dShareStatusBar").SetActive(true);
                    map.setupText("Photo2dShareStatusBarText", wpForItem.slideName);

                    map.getGameObject("StatusBar").SetActive(false);

                    // After the photos are attached, a location marker slide becomes a normal
                    // scene, the container status is updated, the mode goes back to timetravel,
                    // and the slide is selected again so the normal branch runs.
                    attach2dPhoto(wpForItem, slide =>
                    {
                        if (waypointSelected.isLocationMarkerSlide())
                        {
                            waypointSelected.removeLocationMarker();
                        }

                        slideContainer.updateStatus(project);
                        fpm.setMode(FloorplanManagerV2.Mode.timetravel);
                        updateIconAndVisibilityForWaypoint(slide);
                        selectNewSlideOnFloorplan(slide).LogTaskErrors();
                    });
                }
                else
                {
                    map.getTargetComp<Button>("HelpButton").gameObject.SetActive(waypointSelected.isLocationMarkerSlide());
                    map.getTargetComp<Button>("HistoryButton").gameObject.SetActive(!waypointSelected.isLocationMarkerSlide());

                    // Capture checks write permission for the logged-in user. When speed mode
                    // moves its user position onto this waypoint, REMOVE_AR_WAYPOINT is broadcast
                    // before the image is added.
                    map.setupButton("CaptureButton", a =>
                    {
                        AnalyticsHelper.TrackEventV2("sheet", "capture location", AnalyticsEventsHelper.getEventProperties_CaptureLocation(false, "360Sphere", true));
                        if (project.hasWritePermission(UserManager.InstanceV2(this).loggedInUser))
                        {
                            if (speedModeUi.correctSpeedModeUserPosOnSheet(waypointSelected.getFloorplanItem().GetPosition()))
                            {
                                EventBus.Broadcast("REMOVE_AR_WAYPOINT", waypointSelected);
                            }

                            addImageToCurrentlySelectedWaypoint().LogTaskErrors();
                        }
                        else
                        {
                            Toast.show("You don't have permission to edit this project", 16, 1.5f);
                        }
                    });
                    var waypointTooltipPlacer = showCaptureButtonTooltip();
                    waypointTooltipPlacer.targetRt = waypointGo.GetComponent<RectTransform>();
                    waypointTooltipPlacer.enabled = true;
                    // The capture tooltip anchors to the selected marker but is visible only with
                    // write permission.
                    waypointTooltipPlacer.gameObject.SetActive(projectHasWritePermission());
                    setupWaypointOptionsPrefab(wpForItem);
                    // With showBottomBar false, as in AR speed mode or GPS, only the on-sheet
                    // selection is shown.
                    if (showBottomBar)
                    {
                        waypointSelected = wpForItem;
                        await createBottomBarForSelectedWaypoint(wpForItem, (a) =>
                        {
                            on2DImageCaptured(wpForItem).LogTaskErrors();
                        });
                    }
                }
            }
        }

        internal async Task on2DImageCaptured(Slide wpForItem)
        {
            if (waypointSelected.isLocationMarkerSlide())
            {
                waypointSelected.removeLocationMarker();
                // Refresh Bottom Bar after waypoint slide type changed.
                await selectNewSlideOnFloorplan(waypointSelected);
            }

            // Redraws the icon because capturing a 2D image changes which sprite
            // getSpriteForWaypoint returns.
            updateIconAndVisibilityForWaypoint(wpForItem);
        }

        /// <summary>
        /// Clears the marker and, by default, the bottom bar of the previous selection, then marks
        /// the new slide as selected but not newly created.
        /// </summary>
        public void setNewSelectedWaypoint(Slide newSelectedWaypoint, bool hideBottomBarOfCurrentWaypoint = true)
        {
            deselectCurrentWaypointOnlyOnSheet(hideBottomBarOfCurrentWaypoint);
            waypointSelected = newSelectedWaypoint;
            waypointSelectedWasNewCreated = false;
        }

        internal async Task addImageToCurrentlySelectedWaypoint()
        {
            var waypointGo = getWaypointGOFromList(waypointSelected);
            map.getTargetComp<GameObject>("LocationMarkerTooltip")?.SetActive(false);
            map.getTargetComp<GameObject>("Arrow").SetActive(false);

            // Location marker and empty 2D marker slides are captured in place: they get a time
            // stamp, a photo is taken, and the marker type is removed. The TaskCompletionSource
            // turns the callback-based capture into something this method can await, so capture
            // errors reach the caller.
            if (waypointSelected.isLocationMarkerSlide() || waypointSelected.isEmpty2dMarkerSlide())
            {
                waypointSelected.setTimeStamp(ServerDate.getLocalDateTime());
                var taskCompletionSource = new TaskCompletionSource<bool>();
                var wasLocationMarkerBeforeCapturing = waypointSelected.isLocationMarkerSlide();
                onNewSlideCreated(waypointSelected, async () =>
                {
                    try
                    {
                        await triggerPhotoWithoutPreview(waypointSelected);
                        waypointSelected.removeLocationMarker();
                        updateIconAndVisibilityForWaypoint(waypointSelected);
                        
                        // The check runs after the marker was removed, so an invalid result goes
                        // through the catch block below, which restores the marker state.
                        if (!waypointSelected.isValidCapturedSlide())
                        {
                            throw new Exception("Location Marker / 2D Image Slide was not valid captured!");
                        }

                        if (speedModeUi.isContinuousCapturingActive())
                        {
                            waypointSelected.AddContinuousCaptureLabel(slideContainer);
                        }
                        taskCompletionSource.TrySetResult(true);
                    }
                    catch (Exception e)
                    {
                        Toast.show(e is OscApiHelper.CameraConnectionLostException ? Tex.t("Connection to camera failed! Please try again.") 
                            : Tex.t("Image capture failed! Please try again."), 16, 5f);
                        // On failure the slide falls back to no marker. It gets back its location
                        // marker label if it had one, and the container status is saved before the
                        // icon is redrawn.
                        waypointSelected.markerV3 = null;
                        waypointSelected.markerType = "NONE";
                        if (wasLocationMarkerBeforeCapturing)
                        {
                            waypointSelected.addLocationMarkerLabel(slideContainer);
                        }
                        
                        await slideContainer.updateStatusV2(project);
                        updateIconAndVisibilityForWaypoint(waypointSelected);
                        Log.e(e);
                        taskCompletionSource.TrySetException(e);
                    }
                });
                // Outside continuous capture the icon is redrawn right away, before the capture
                // finishes.
                if (!speedModeUi.isContinuousCapturingActive())
                {
                    updateIconAndVisibilityForWaypoint(waypointSelected);
                }

                await taskCompletionSource.Task;
            }
            else
            {
                // Any other slide gets a new time travel child capture attached to it.
                await addNewTimeTravelChildToSelectedWaypoint(waypointSelected, waypointGo);
            }
        }

        private void setupWaypointOptionsPrefab(Slide wpForItem)
        {
            // The Options button toggles the options panel and wires its buttons for this
            // waypoint. Deleting through the panel prunes markers whose slide is gone, reloads the
            // markers and deselects.
            var OptionsButton = map.setupButton("OptionsButton", a =>
            {
                var waypointOptions = map.getTargetComp<GameObject>("WaypointOptions");
                waypointOptions.SetActive(!waypointOptions.activeInHierarchy);

                setupWaypointOptionsForLargeScreen(ui, wpForItem, () =>
                {
                    removeWaypointGOwithNoSlide();
                    loadWaypoints();
                    deselectCurrentWaypointInUi();
                });
            });
            OptionsButton.gameObject.SetActive(false);

            // Opens the latest image of the waypoint in the photo sphere UI; it is interactable
            // only for 360 slides.
            var historyButton = map.setupButton("HistoryButton", a =>
            {
                AlgoFloorplanManagerHud.openLatestImageInPhotoSphereUIOrTakeNewImage(ui, project, slideContainer, wpForItem,
                    false, is360PreviewDisabled());
            });
            historyButton.interactable = wpForItem.is360Slide();
        }

        private void setupWaypointOptionsForLargeScreen(SimpleUiScreen ui, Slide selectedWaypoint, Action onDeleted)
        {
            var sitestreamButton =
                map.getTargetComp<GameObject>("button-sitestream").GetComponent<Button>();
            // Site stream starts camera discovery; setup runs only if the camera Wi-Fi client
            // connection still exists when discovery finishes.
            sitestreamButton.setOnClickAction(delegate(GameObject a)
            {
                AlgoFloorplanManagerHud.startSiteStreamDiscovery(ui, () =>
                {
                    if (CameraWiFiClientConnection.instance(false) != null)
                    {
                        AlgoSiteStream.setupSiteStream(ui, project, selectedWaypoint).LogTaskErrors();
                    }
                    else
                    {
                        Log.e("CameraWiFiClientConnection has been destroyed");
                    }
                });
            });
            activateSiteStreamButtonIfNeeded();
            var moveButton = map.getTargetComp<GameObject>("button-move").GetComponent<Button>();
            // Moving is done by long-press dragging, so this button only shows that hint and
            // deselects.
            moveButton.setOnClickAction(a =>
            {
                Toast.show(Tex.t("Please press & hold the waypoint to move it"), 16, 3f);
                deselectCurrentWaypointInUi();
            });

            map.getGameObject("button-move").SetActive(projectHasWritePermission());
            var text = selectedWaypoint.isLocationMarkerSlide() ? Tex.t("Move location marker") : Tex.t("Move waypoint");
            map.setupTextLocalized("Label-move", text);

            // Cancelling a Spot capture on a waypoint that already has photos only clears its
            // waypoint name and keeps the slide. Otherwise the slide is forcibly removed, and
            // onDeleted runs whether or not the removal succeeded. The button is shown only for
            // slides with a dog walk waypoint name.
            var cancelButton = map.setupButton("button-cancel-spot-button", delegate(GameObject a)
            {
                DialogBoxOverlayV2.show(
                    Tex.t("Cancel Spot capture"),
                    Tex.t("Do you want to cancel Spot capture?"),
                    Tex.t("Yes"),
                    () =>
                    {
                        if (selectedWaypoint.hasOneOrMorePhotos())
                        {
                            selectedWaypoint.metadata.waypointName = "";
                            slideContainer.updateStatus(project);
                            return;
                        }

                        if (selectedWaypoint.enforceRemoveSlideFromHolo())
                        {
                            slideContainer.updateStatus(project);
                        }
                        else
                        {
                            Log.e("Could not remove slide: " + selectedWaypoint);
                        }

                        onDeleted?.InvokeIfNotNull();
                    });
            });
            cancelButton.gameObject.SetActive(selectedWaypoint.hasDogWalkWaypointNameSlide());
        }

        private void activateSiteStreamButtonIfNeeded()
        {
            map.getTargetComp<GameObject>("button-sitestream").SetActive(project.hasWritePermission());
        }

        /// <summary>
        /// Shows the capture box and returns its TooltipPlacer, which callers anchor to a marker's
        /// RectTransform.
        /// </summary>
        private TooltipPlacer showCaptureButtonTooltip()
        {
            map.getTargetComp<GameObject>("CaptureButtonParent").SetActive(true);
            return map.getTargetComp<GameObject>("CaptureButtonParent").GetComponent<TooltipPlacer>();
        }

        private void deselectCurrentWaypointOnlyOnSheet(bool hideBottomBarOfCurrentWaypoint = true)
        {
            // Destroys the selected child of the selected marker. Then it destroys any direct
            // child of the container named selected, which is the temporary capture icon from
            // NewCapturePosIconInSheetUi.
            if (waypointSelected != null && getWaypointGOFromList(waypointSelected) != null)
            {
                getWaypointGOFromList(waypointSelected).aEx_GetChild(WAYPOINT_SELECTED_NAME).aEx_destroy(true);
            }
            getWaypointContainer().aEx_GetChild(WAYPOINT_SELECTED_NAME).aEx_destroy();

            waypointSelected = null;
            // The bottom bar is removed when requested, and always while AR speed mode or the GPS
            // feature is active.
            if (hideBottomBarOfCurrentWaypoint || speedModeUi.isArSpeedmodeCurrentlyActive() || GPSFeatureIsActive())
            {
                destroyBottomBarIfNeeded();
            }
        }

        public void destroyBottomBarIfNeeded()
        {
            // Removal is by the child name Prefab_BottomBarV2 under the target.
            targetUiGo.aEx_GetChild("Prefab_BottomBarV2").aEx_destroy();
        }

        /// <summary>
        /// Drops each entry whose slide is destroyed or no longer found in the container by sId,
        /// destroying its GameObject when it is still a child of the container.
        /// </summary>
        private void removeWaypointGOwithNoSlide()
        {
            for (int i = 0; i < waypointListGO.Count(); i++)
            {
                var element = waypointListGO.getForwardElementAt(i);
                if ((element.Key != null && element.Value.isDestroyed()) || slideContainer.getSlideForId(element.Value.sId) == null)
                {
                    if (getWaypointContainer().aEx_contains(element.Key))
                    {
                        getWaypointContainer().aEx_GetChild(element.Key.name).aEx_destroy();
                    }
                    waypointListGO.RemoveForwardElement(element);
                }
            }
        }

        /// <summary>
        /// Does nothing for null. A slide that is destroyed or missing from the container loses its
        /// marker and its map entry.
        /// </summary>
        private void removeWaypointGOSlideIfneeded(Slide slideToCheck)
        {
            if (slideToCheck == null)
            {
                return;
            }
            if (slideToCheck.isDestroyed() || slideContainer.getSlideForId(slideToCheck.sId) == null)
            {
                GameObject go = getWaypointGOFromList(slideToCheck);
                if (go != null)
                {
                    if (getWaypointContainer().aEx_contains(go))
                    {
                        getWaypointContainer().aEx_GetChild(go.name).aEx_destroy();
                    }

                    waypointListGO.RemoveForwardElement(new KeyValuePair<GameObject, Slide>(go, slideToCheck));
                }
            }
        }

        /// <summary>
        /// Looks up the marker by slide through the Reverse side of the bidirectional map; callers
        /// check the result for null.
        /// </summary>
        internal GameObject getWaypointGOFromList(Slide selectedWpSlide)
        {
            return waypointListGO.Reverse[selectedWpSlide];
        }

        /// <summary>
        /// Adds a 1x1 child named selected with the block-selected icon and color; deselection
        /// finds it again by that name.
        /// </summary>
        private static void addBlockSelectedGameObject(GameObject key)
        {
            GameObject selectedPrefab = new GameObject(WAYPOINT_SELECTED_NAME);
            selectedPrefab.aEx_GetOrAddComponent<Image>().sprite = Resources.Load<Sprite>("UcHoloplayer/Icons/white/ic_waypoint_block_selected");
            selectedPrefab.aEx_GetOrAddComponent<Image>().color = Constants.colorWaypointBlockSelected;
            key.aEx_addChild(selectedPrefab);
            selectedPrefab.GetComponent<RectTransform>().SetWidth(1f);
            selectedPrefab.GetComponent<RectTransform>().SetHeight(1f);
        }

        /// <summary>
        /// Sprites are picked in priority order. An AR slide without marker that is also a location
        /// marker gets the location marker icon. A 360 or AR time travel slide captured in the
        /// current time travel mode gets the dog walk or done icon. After that come the empty 2D
        /// marker icon, then the icon for slides with any 2D image, and finally the plain waypoint
        /// icon.
        /// </summary>
        private Sprite getSpriteForWaypoint(Slide selectedWpSlide)
        {
            if (selectedWpSlide.isArWithoutMarkerSlide() && selectedWpSlide.isLocationMarkerSlide())
            {
                return hotspotLocationMarkerSprite;
            }
            var wasCapturedOutsideOfDogWalk = fpm.wasSlideCapturedDuringCurrentTimeTravelMode(selectedWpSlide);
            var isCompletedDogwalkWaypoint = DogWalkLogic.isInDogwalkMode(selectedWpSlide, fpm.getMode());
            
            if (wasCapturedOutsideOfDogWalk)
            {
                if (selectedWpSlide.is360Slide() || selectedWpSlide.isArWithoutMarkerSlideWithTT())
                {
                    if (isCompletedDogwalkWaypoint)
                    {
                        return dogwalkPresenter.hotspotDogWalkSprite;
                    }
                    return hotspotDoneSprite;
                }
            }

            if (selectedWpSlide.isEmpty2dMarkerSlide())
            {
                return hotspot2dImgOnlySprite;
            }

            if (selectedWpSlide.hasAtLeastOneImage2dIncludeNodes())
            {
                return hotspotWith2dImageSprite;
            }
            else
            {
                return hotspotSprite;
            }
        }

        /// <summary>
        /// Converts a world position into the waypoint container's local space and handles it like
        /// a tap at that point.
        /// </summary>
        internal async Task clickOnFloorplanPos(Vector3 userGoGlobalPosition)
        {
            Vector2 posOnSheet =
                getWaypointContainer().GetComponent<RectTransform>().InverseTransformPoint(userGoGlobalPosition);
            await clickOnPositionWithoutWaypoint(posOnSheet);
        }

        internal Vector2 GetPosOnSheet(Vector3 userGoGlobalPos)
        {
            return getWaypointContainer().GetComponent<RectTransform>().InverseTransformPoint(userGoGlobalPos);
        }

        /// <summary>
        /// Converts the tap from container pixels to 0-to-1 sheet coordinates. Video mode and speed
        /// mode may consume the tap, and the method then returns null. Otherwise it places a
        /// temporary icon that deselects on click and returns it.
        /// </summary>
        internal async Task<GameObject> clickOnPositionWithoutWaypoint(Vector2 clickedPosOnSheetInPixels)
        {
            var pos0to1 = AlgoFloorplanHelper.toRelativeV2(clickedPosOnSheetInPixels, getSheetSize().x, getSheetSize().y);
            Vector2 vec0to1 = new Vector2(pos0to1.x, pos0to1.y);
            if (videoModeFlowManager.StatusCheck())
            {
                if (videoModeFlowManager.CanPlaceBlueTargetIndicator())
                {
                    videoModeFlowManager.AddNewBlueTargetIndicatorOnHud(vec0to1);
                }
                else
                {
                    videoModeFlowManager.MoveExistingActiveBlueTargetIndicator(vec0to1);
                }
                return null;
            }
            bool isForwarded = speedModeUi.speedModeOnFloorplanClicked(vec0to1);
            if (isForwarded)
            {
                return null;
            }

            deselectCurrentWaypointOnlyOnSheet();
            var userPosGo = NewCapturePosIconInSheetUi(vec0to1);
            userPosGo.AddComponent<DraggableV3>().onClick.AddListener(() => { deselectCurrentWaypointInUi(); });
            // In photo2dShare mode the status bar reads New Scene, and the shared photos are
            // attached to a new slide placed at the tapped position.
            if (fpm.getMode() == FloorplanManagerV2.Mode.photo2dShare)
            {
                var photo2dShareStatusBar = map.getGameObject("Photo2dShareStatusBar");
                photo2dShareStatusBar.SetActive(true);
                map.setupTextLocalized("Photo2dShareStatusBarText", "New Scene");

                var statusBar = map.getGameObject("StatusBar");
                statusBar.SetActive(false);

                attach2dPhoto(null, new2dimgSlide =>
                {
                    updateNewCaptured2DImage(new2dimgSlide, pos0to1).LogTaskErrors();
                });

                return userPosGo;
            }

            var tooltipPlacer = showCaptureButtonTooltip();
            tooltipPlacer.targetRt = userPosGo.GetComponent<RectTransform>();
            tooltipPlacer.enabled = true;
            // The capture button starts a new 360 capture at the icon. Options is hidden and
            // History disabled because no slide exists yet. A 2D capture from the empty bottom bar
            // creates a marker at the tapped position.
            var captureBut = map.setupButton("CaptureButton", a =>
            {
                AnalyticsHelper.TrackEventV2("sheet", "capture location", AnalyticsEventsHelper.getEventProperties_CaptureLocation(true, "360Sphere", true));
                CaptureNew360SlideOnSheet(userPosGo).LogTaskErrors();
            });
            captureBut.interactable = true;
            var options = map.setupButton("OptionsButton", a => { });
            options.gameObject.SetActive(false);

            var historyButton = map.setupButton("HistoryButton", a => { });
            historyButton.interactable = false;
            await createBottomBarForSelectedWaypoint(null, new2dimgSlide =>
            {
                createGameObjectForNewCaptured2DImage(new2dimgSlide, pos0to1).LogTaskErrors();
            });

            return userPosGo;
        }

        /// <summary>
        /// Marks the new 2D image slide as having no marker, places it at the tapped position and
        /// then creates and selects its marker.
        /// </summary>
        internal async Task createGameObjectForNewCaptured2DImage(Slide new2dimgSlide, Float4 pos0to1)
        {
            new2dimgSlide.markerType = "NONE";

            new2dimgSlide.setPositionOnFp(pos0to1, currentFloorplanSlide);

            await setupNewGameObjectForNewCreatedSlideItem(new2dimgSlide);
        }

        /// <summary>
        /// Like createGameObjectForNewCaptured2DImage, but also destroys the userPosGo field, saves
        /// the container status and switches the mode back to timetravel before the marker is
        /// created.
        /// </summary>
        private async Task updateNewCaptured2DImage(Slide new2dimgSlide, Float4 pos0to1)
        {
            new2dimgSlide.markerType = "NONE";

            new2dimgSlide.setPositionOnFp(pos0to1, currentFloorplanSlide);
            
            userPosGo.aEx_destroy();

            await slideContainer.updateStatusV2(project);
            updateIconAndVisibilityForWaypoint(new2dimgSlide);
            fpm.setMode(FloorplanManagerV2.Mode.timetravel);

            await setupNewGameObjectForNewCreatedSlideItem(new2dimgSlide);
        }

        /// <summary>
        /// When capture finishes, the new slide becomes the selection and the temporary icon is
        /// destroyed. With preview disabled, the location marker status is stripped, and a marker
        /// is created and announced.
        /// </summary>
        public async Task CaptureNew360SlideOnSheet(GameObject userPosGo)
        {
            var onCaptureFinished = new Action<Slide>(new3dslide =>
            {
                waypointSelected = new3dslide;
                userPosGo.aEx_destroy();
                if (is360PreviewDisabled() && new3dslide.isLocationMarkerSlide())
                {
                    new3dslide.removeLocationMarker();
                }
                setupNewGameObjectAndBroadcastEvent(new3dslide).LogTaskErrors();
            });

            await CaptureNew360SlideOnSheet(userPosGo, onCaptureFinished);
        }

        /// <summary>
        /// Continuous capture slides get their label after the marker exists, then
        /// EVENT_NEW_WAYPOINT carries the marker, its FloorplanItem and this screen.
        /// </summary>
        private async Task setupNewGameObjectAndBroadcastEvent(Slide new3dslide)
        {
            GameObject waypointGo = await setupNewGameObjectForNewCreatedSlideItem(new3dslide);
            if (isContinuousCaptureActive())
            {
                new3dslide.AddContinuousCaptureLabel(slideContainer);
            }

            var floorplanItem = new3dslide.getFloorplanItem();
            EventBus.Broadcast(EVENT_NEW_WAYPOINT, waypointGo, floorplanItem, this);
        }

        /// <summary>
        /// During continuous capture the icon looks like a finished waypoint, is named after its
        /// position and keeps the active color. Otherwise it uses the placed icon and is named
        /// selected, so the next deselect removes it. Scale and position are set after it joins the
        /// container.
        /// </summary>
        public GameObject NewCapturePosIconInSheetUi(Vector2 vec0to1)
        {
            var hotspotSprite = isContinuousCaptureActive() ? hotspotDoneSprite :
                IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_waypoint_placed");
            var name = isContinuousCaptureActive() ? "WP_" + vec0to1 : WAYPOINT_SELECTED_NAME;
            var go = AlgoFloorplanHelper.newItemOnCurrentSheet(name, hotspotSprite);

            if (isContinuousCaptureActive())
            {
                go.GetComponent<Image>().color = AlgoFloorplanManager.getActiveWaypointColor(slideContainer);
            }

            setupMaxScaleIfNeeded(waypointListGO.Count(), go);
            getWaypointContainer().aEx_addChild(go, true);
            setupWaypointGameObjectScale(go);
            setItemPositionOnCurrentSheet(go, vec0to1);
            return go;
        }

        private bool isContinuousCaptureActive()
        {
            return speedModeUi.isContinuousCapturingActive();
        }

        internal  bool isCurrentFloorplanScaled()
        {
            return !this.currentFloorplanSlide.floorplanDetails.scales.isNullOrEmpty();
        }

        /// <summary>
        /// Without write permission only a toast appears. The icon's local position is turned into
        /// sheet coordinates; a point outside the floorplan discards the icon, and a point inside
        /// starts the capture.
        /// </summary>
        private async Task CaptureNew360SlideOnSheet(GameObject userPosGo,
            Action<Slide> on360ImageCapturedPreviewDisabled)
        {
            if (project.hasWritePermission())
            {
                var map = this.map;
                map.getTargetComp<GameObject>("LocationMarkerTooltip").SetActive(false);
                map.getTargetComp<GameObject>("Arrow").SetActive(false);
                Float4 pos0to1OnSheet = GetPos0to1OnSheetFor(userPosGo);
                if (AlgoFloorplanHelper.IsRelativePosOnFloorplan(pos0to1OnSheet))
                {
                    await captureFirstSphereOnSheet(userPosGo, pos0to1OnSheet, on360ImageCapturedPreviewDisabled);
                }
                else
                {
                    userPosGo.aEx_destroy();
                }
            }
            else
            {
                Toast.show("You don't have permission to edit this project", 16, 1.5f);
            }
        }

        /// <summary>
        /// Passes the icon's local position with the sheet width and height to
        /// AlgoFloorplanHelper.toRelativeV2.
        /// </summary>
        private Float4 GetPos0to1OnSheetFor(GameObject userPosGo)
        {
            return AlgoFloorplanHelper.toRelativeV2(userPosGo.transform.localPosition, getSheetSize().x,
                getSheetSize().y);
        }

        /// <summary>
        /// Copies scale and LockToScreenSizeV2 settings from the container's first child so a new
        /// icon matches the markers already shown; with an empty container nothing is copied.
        /// </summary>
        private void setupWaypointGameObjectScale(GameObject userPosGo)
        {
            var lts = userPosGo.aEx_GetOrAddComponent<LockToScreenSizeV2>();
            var preExistingWpGo = getWaypointContainer().aEx_GetChild(0);

            if (preExistingWpGo != null)
            {
                userPosGo.transform.localScale = preExistingWpGo.transform.localScale;
                var preExistingWpLts = preExistingWpGo.GetComponent<LockToScreenSizeV2>();
                if (preExistingWpLts != null)
                {
                    lts.maxScaleFactor = preExistingWpLts.maxScaleFactor;
                    lts.initialLocalScale = preExistingWpLts.initialLocalScale;
                    lts.initialGlobalScale = preExistingWpLts.initialGlobalScale;
                }
            }
        }

        /// <summary>
        /// Builds the marker using the sheet's hotspot count for scaling. In AR speed mode or with
        /// GPS active it selects without a bottom bar and then deselects at once.
        /// </summary>
        private async Task<GameObject> setupNewGameObjectForNewCreatedSlideItem(Slide selectedWaypoint)
        {
            FloorplanItem waypoint = selectedWaypoint.getFloorplanItem();
            var go = addNewWaypointOnPlan(waypoint, getSpriteForWaypoint(selectedWaypoint),
                currentFloorplanSlide.floorplanDetails.hotspotsV2.Count, selectedWaypoint);

            var hideBottomBar = speedModeUi.isArSpeedmodeCurrentlyActive() || GPSFeatureIsActive();
            await selectNewSlideOnFloorplan(selectedWaypoint, !hideBottomBar);
            if (hideBottomBar)
            {
                deselectCurrentWaypointInUi();
            }

            return go;
        }

        internal void deselectCurrentWaypointInUi()
        {
            deselectCurrentWaypointOnlyOnSheet();
            hideWpCaptureBoxUiForLargeScreens();
        }

        private void hideWpCaptureBoxUiForLargeScreens()
        {
            map.getTargetComp<GameObject>("CaptureButtonParent").SetActive(false);
        }

        private async Task captureFirstSphereOnSheet(GameObject waypointGo, Float4 pos0to1OnSheet,
            Action<Slide> onImageCapturedPreviewDisabled)
        {
            // Dog walk mode creates an empty slide and asks the bot for a location. Other modes
            // create the slide at the relative position, then capture and wait for the result.
            if (fpm.getMode() == FloorplanManagerV2.Mode.dogwalk)
            {
                newDogwalkWaypoint(waypointGo, pos0to1OnSheet, onImageCapturedPreviewDisabled);
            }
            else
            {
                var taskCompletionSource = new TaskCompletionSource<bool>();
                // Outside continuous capture, the speed mode user position is moved to the capture
                // point.
                if (!isContinuousCaptureActive())
                {
                    speedModeUi.correctSpeedModeUserPosOnSheet(new Vector2(pos0to1OnSheet.x, pos0to1OnSheet.y));
                }

                var newCreatedSlide = await AlgoFloorplanManager.createSlideWithRelativePos
                    (currentFloorplanSlide, slideContainer, pos0to1OnSheet, 
                        isContinuousCaptureActive()
                    );
                if (newCreatedSlide != null)
                {
                    // On success the temporary icon becomes the permanent marker and is selected.
                    // On failure the slide is removed if allowed, or if it is already destroyed,
                    // and in that case the icon is destroyed as well. The failure then goes to the
                    // awaiting caller.
                    onNewSlideCreated(newCreatedSlide, async () =>
                    {
                        try
                        {
                            await triggerPhotoWithoutPreview(newCreatedSlide);
                            setupAndSelectNewWaypointGameObject(waypointGo, newCreatedSlide);
                            
                            onImageCapturedPreviewDisabled?.InvokeIfNotNull(newCreatedSlide);
                            if (speedModeUi.isArSpeedmodeCurrentlyActive() || GPSFeatureIsActive())
                            {
                                deselectCurrentWaypointInUi();
                            }

                            taskCompletionSource.TrySetResult(true);
                        }
                        catch (Exception e)
                        {
                            if (newCreatedSlide.removeSlideFromHoloIfAllowed() || newCreatedSlide.isDestroyed())
                            {
                                Toast.show(e is OscApiHelper.CameraConnectionLostException ? 
                                               Tex.t("Connection to camera failed! Please try again.") : 
                                               Tex.t("Image capture failed! Please try again."), 16, 5f);
                                deselectCurrentWaypointInUi();
                                waypointGo.aEx_destroy();
                            }
                            Log.e(e);
                            taskCompletionSource.TrySetException(e);
                        }
                    });
                    // With preview enabled the marker is finalized straight away instead of
                    // waiting for the capture.
                    if (!is360PreviewDisabled())
                    {
                        setupAndSelectNewWaypointGameObject(waypointGo, newCreatedSlide);
                    }
                }

                await taskCompletionSource.Task;
            }
        }

        /// <summary>
        /// Turns a temporary icon into the slide's marker: sprite, color, name WP_ plus sId, click
        /// handlers and map entry. It then selects the slide and flags it as newly created.
        /// </summary>
        private void setupAndSelectNewWaypointGameObject(GameObject waypointGo, Slide selectedWaypoint)
        {
            waypointGo.GetComponent<Image>().sprite = getSpriteForWaypoint(selectedWaypoint);
            waypointGo.GetComponent<Image>().color = GetWaypointColorForSlide(selectedWaypoint);
            waypointGo.name = "WP_" + selectedWaypoint.sId;

            setAllClickListenerForWaypointOnSheet(waypointGo, selectedWaypoint);

            AlgoFloorplanManager.addtoWPList(waypointListGO, waypointGo, selectedWaypoint);

            waypointSelected = selectedWaypoint;
            waypointSelectedWasNewCreated = true;
        }

        private void setAllClickListenerForWaypointOnSheet(GameObject waypointGo, Slide selectedWaypoint)
        {
            // The old DraggableV3 is removed first so its listeners are not added a second time on
            // this marker.
            waypointGo.aEx_RemoveComponent<DraggableV3>(true);
            var waypointDraggableScript = waypointGo.aEx_GetOrAddComponent<DraggableV3>();

            // Without write permission a marker only reacts to plain clicks and cannot be dragged.
            // Clicks are ignored during continuous capture.
            if (!projectHasWritePermission())
            {
                waypointGo.AddComponent<OnClickCommand>().onClick = a =>
                {
                    if (!isContinuousCaptureActive())
                    {
                        AnalyticsHelper.TrackEventV2("sheet", "select existing wp", AnalyticsEventsHelper.getEventProperties_SelectLocation(selectedWaypoint));
                        clickOnWaypoint(selectedWaypoint).LogTaskErrors();
                    }
                };
                return;
            }

            waypointDraggableScript.onClick.AddListener(() =>
            {
                if (!isContinuousCaptureActive())
                {
                    AnalyticsHelper.TrackEventV2("sheet", "select existing wp", AnalyticsEventsHelper.getEventProperties_SelectLocation(selectedWaypoint));
                    clickOnWaypoint(selectedWaypoint).LogTaskErrors();
                }
            });
            // Editable markers start dragging after a long press, vibrate when the press starts,
            // and store their new position when it ends.
            waypointDraggableScript.startDragAfterLongpress = true;

            waypointDraggableScript.onLongPressStart.AddListener(() => { CommandDeviceVibrate.vibrateOnce(); });
            waypointDraggableScript.onLongPressEnd.AddListener(() =>
            {
                onWaypointMovedOnSheet(waypointGo, selectedWaypoint);
            });
        }

        /// <summary>
        /// The dropped position is converted to sheet coordinates and saved only when it lies on
        /// the floorplan; saving marks the project pendingSave and updates the container status.
        /// </summary>
        private void onWaypointMovedOnSheet(GameObject newWpPosGo, Slide waypoint)
        {
            var oldPosWithOrigianlValues = waypoint.getPositionOnFp(currentFloorplanSlide);

            Float4 newRelativePos = getGoPosInSheet0to1Space(newWpPosGo);
            if (AlgoFloorplanHelper.IsRelativePosOnFloorplan(newRelativePos))
            {
                waypoint.setPositionOnFp(newRelativePos, currentFloorplanSlide);

                project.setStatus(HoloStatus.pendingSave);
                slideContainer.updateStatus(project);
            }
        }

        /// <summary>
        /// Converts a GameObject's local position to sheet coordinates using the current container
        /// size.
        /// </summary>
        internal Float4 getGoPosInSheet0to1Space(GameObject newWpPosGo)
        {
            float width = getSheetSize().x;
            float height = getSheetSize().y;
            Float4 newRelativePos = AlgoFloorplanHelper.toRelativeV2(newWpPosGo.transform.localPosition, width, height);
            return newRelativePos;
        }

        /// <summary>
        /// Dog walk mode goes through the bot location flow. Otherwise the camera must be
        /// connected; the new child slide is captured, and a failed capture removes it when
        /// allowed.
        /// </summary>
        private async Task addNewTimeTravelChildToSelectedWaypoint(Slide selectedWpSlide, GameObject go)
        {
            if (fpm.getMode() == FloorplanManagerV2.Mode.dogwalk)
            {
                addDogwalkTimetravel(ui, selectedWpSlide, go);
            }
            else
            {
                var connected = await AlgoFloorplanManagerHud.checkIfCameraConnectedAndShowConnectionScreen(
                    isContinuousCaptureActive());
                var taskCompletionSource = new TaskCompletionSource<bool>();
                if (connected)
                {
                    AlgoFloorplanManagerHud.createNewTimetravelChildSlide(ui, project, slideContainer, selectedWpSlide,
                        fpm.getMode(), async newTimeTravelSlide =>
                        {
                            try
                            {
                                await triggerPhotoWithoutPreview(newTimeTravelSlide);
                                updateIconAndVisibilityForWaypoint(selectedWpSlide);
                                if (speedModeUi.isContinuousCapturingActive())
                                {
                                    newTimeTravelSlide.AddContinuousCaptureLabel(slideContainer);
                                }
                                
                                taskCompletionSource.TrySetResult(true);
                            }
                            catch (Exception e)
                            {
                                if (newTimeTravelSlide.removeSlideFromHoloIfAllowed() || newTimeTravelSlide.isDestroyed())
                                {
                                    Toast.show(e is OscApiHelper.CameraConnectionLostException ? Tex.t("Connection to camera failed! Please try again.") : Tex.t("Image capture failed! Please try again."), 16, 5f);
                                }

                                updateIconAndVisibilityForWaypoint(selectedWpSlide);
                                Log.e(e);
                                taskCompletionSource.TrySetException(e);
                            }
                            
                        }, is360PreviewDisabled());
                }
                // The completion source is awaited even when the camera is not connected.
                await taskCompletionSource.Task;
            }
        }

        /// <summary>
        /// In dog walk mode, a slide that has no dog walk waypoint name first gets a bot location
        /// and then the capture action. Every other slide goes through the camera check and the
        /// photo sphere UI.
        /// </summary>
        private void onNewSlideCreated(Slide selectedWpSlide, Action triggerPhotoWithoutPreview)
        {
            if (fpm.getMode() == FloorplanManagerV2.Mode.dogwalk && !selectedWpSlide.hasDogWalkWaypointNameSlide())
            {
                newImageForEmtpyDogwalkWaypoint(selectedWpSlide, triggerPhotoWithoutPreview);
            }
            else
            {
               checkCameraAndTriggerPhotoSphereUI(selectedWpSlide, triggerPhotoWithoutPreview).LogTaskErrors();
            }
        }

        /// <summary>
        /// When the camera is not connected, neither the photo sphere UI nor the capture action
        /// runs.
        /// </summary>
        private async Task checkCameraAndTriggerPhotoSphereUI(Slide selectedWpSlide, Action triggerPhotoWithoutPreview)
        {
            var connected = await AlgoFloorplanManagerHud.checkIfCameraConnectedAndShowConnectionScreen(isContinuousCaptureActive());
            if (connected)
            {
                AlgoFloorplanManagerHud.openLatestImageInPhotoSphereUIOrTakeNewImage(ui, project, slideContainer, selectedWpSlide, false, is360PreviewDisabled(), triggerPhotoWithoutPreview);
            }
        }

        #region SpotWalk logic

        /// <summary>
        /// After the bot location is saved, the temporary icon becomes the marker, all icons are
        /// refreshed and the callback runs. EVENT_FIRST_WAYPOINT fires only when exactly one dog
        /// walk slide without marker exists on the sheet.
        /// </summary>
        private void newDogwalkWaypoint(GameObject waypointGo, Float4 pos0to1OnSheet,
            Action<Slide> onImageCapturedPreviewDisabled)
        {
            AlgoFloorplanManager.createEmptySlideWithRelativePos(currentFloorplanSlide, slideContainer, pos0to1OnSheet,
                selectedWaypoint =>
                {
                    if (selectedWaypoint != null)
                    {
                        this.onNewSlideCreated(selectedWaypoint, () =>
                        {
                            setupAndSelectNewWaypointGameObject(waypointGo, selectedWaypoint);
                            deselectCurrentWaypointInUi();
                            RefreshAllWaypointIconsAndVisibility();

                            onImageCapturedPreviewDisabled?.InvokeIfNotNull(selectedWaypoint);
                            var dogWalkWaypointsWithNoMarkerSlide =
                                currentFloorplanSlide.slideNodesV2?.Where(x =>
                                    x.hasNoMarker() && x.hasDogWalkMarkerLabel());
                            if (dogWalkWaypointsWithNoMarkerSlide?.Count() == 1)
                            {
                                EventBus.Broadcast(EVENT_FIRST_WAYPOINT);
                            }
                        });
                    }
                });
        }

        /// <summary>
        /// The slide is marked as having no marker and attached to the container. The bot's
        /// location result decides the next step: an error only shows a toast and skips the status
        /// update; a name sets up the dog walk data and runs the capture action; an empty name
        /// shows an error.
        /// </summary>
        private void newImageForEmtpyDogwalkWaypoint(Slide selectedWpSlide, Action triggerPhotoWithoutPreview)
        {
            selectedWpSlide.setNoMarkerType();
            selectedWpSlide.setParent(slideContainer);
            ProgressScreen.showProgress("saveLocation", 0, true, Tex.t("Please wait..."));
            BotManager.shared().saveLocation((waypointName, mapID, error) =>
            {
                ProgressScreen.showProgress("saveLocation", 100, true, Tex.t("Please wait..."));
                if (error != null)
                {
                    Toast.show(Tex.t("Can't capture, first start a map recording"), 16, 1.5f);
                    return;
                }

                if (!waypointName.isNullOrEmpty())
                {
                    BotManager.shared().addIfNotExistFloorplanIDToDogWalkMap(currentFloorplanSlide);
                    selectedWpSlide.setAsDogWalk(slideContainer, waypointName, mapID, BotManager.shared().getCurrentMapName());
                    triggerPhotoWithoutPreview?.InvokeIfNotNull();
                    Toast.show(Tex.t("Waypoint saved:") + waypointName, 16, 6f);
                }
                else
                {
                    Toast.show(Tex.t("Error saving location: {0}", error), 16, 1.5f);
                }

                slideContainer.updateStatus(project);
            });
        }

        /// <summary>
        /// Same bot location flow for a time travel child. A saved name also switches the marker to
        /// the dog walk icon, and an empty name forcibly removes the new child slide.
        /// </summary>
        private void addDogwalkTimetravel(SimpleUiScreen ui, Slide selectedWpSlide, GameObject go)
        {
            AlgoFloorplanManagerHud.createNewTimetravelChildSlide(ui, project, slideContainer, selectedWpSlide,
                fpm.getMode(), wp =>
                {
                    ProgressScreen.showProgress("saveLocation", 0, true,
                            Tex.t("Please wait..."));
                    BotManager.shared().saveLocation((waypointName, mapID, error) =>
                        {
                            ProgressScreen.showProgress("saveLocation", 100, true,
                                Tex.t("Please wait..."));
                            if (error != null)
                            {
                                Toast.show(Tex.t("Error saving location: {0}", error), 16, 1.5f);
                                return;
                            }

                            if (!waypointName.isNullOrEmpty())
                            {
                                BotManager.shared().addIfNotExistFloorplanIDToDogWalkMap(currentFloorplanSlide);
                                wp.setAsDogWalk(slideContainer, waypointName, mapID, BotManager.shared().getCurrentMapName());
                                go.aEx_GetOrAddComponent<Image>().sprite = dogwalkPresenter.hotspotDogWalkSprite;;
                            }
                            else
                            {
                                wp.enforceRemoveSlideFromHolo();
                                
                                Toast.show(Tex.t("Error saving location: {0}", error), 16, 1.5f);
                            }

                            slideContainer.updateStatus(project);
                        });
                },
                is360PreviewDisabled());
        }
        #endregion

        /// <summary>
        /// Fails early with an exception when the camera reports its SD card missing and required.
        /// The OSC capture callbacks then complete one TaskCompletionSource: success, a retry that
        /// recursively captures again, or a connection error wrapped as
        /// CameraConnectionLostException, which callers check when picking their toast text.
        /// </summary>
        private async Task triggerPhotoWithoutPreview(Slide wp)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            // Passed by ref to takePhotoOscV3; invoking it cancels the task, so awaiting callers
            // receive a cancellation exception.
            var cancelPhoto = (Action) (() => { taskCompletionSource.TrySetCanceled(); });
            if (await Cam360Manager.getConnection().IsSDCardMissingAndRequired())
            {
                await OscErrorScreens.ShowNoSDCardScreen(targetUiGo);
                throw new Exception("SD Card is missing. Capturing will be aborted.");
            }

            OscApiHelper.takePhotoOscV3(project, wp, false, () =>
            {
                // On success the default label is copied and the bottom bar removed. Unless GPS is
                // active, the task completes only after the toast or new bottom bar.
                FilteringExtensions.copyDefaultLabelIfNeeded(slideContainer, wp);
                destroyBottomBarIfNeeded();
                if (!GPSFeatureIsActive())
                {
                    ShowToastDuringSpeedmodeOrShowBottomBar(wp, taskCompletionSource).LogTaskErrors();
                }
                else
                {
                    taskCompletionSource.TrySetResult(true);
                }
            }, ref cancelPhoto, null, async () =>
            {
                try
                {
                    await triggerPhotoWithoutPreview(wp);
                    taskCompletionSource.TrySetResult(true);
                }
                catch (Exception e)
                {
                    Log.e(e);
                    taskCompletionSource.TrySetException(e);
                }
            }, targetUiGo, error =>
            {
                taskCompletionSource.TrySetException(new OscApiHelper.CameraConnectionLostException(error));
            }, isContinuousCaptureActive());
            await taskCompletionSource.Task;
        }

        /// <summary>
        /// AR speed mode gets a short toast instead of a bottom bar; the task completes in both
        /// cases.
        /// </summary>
        private async Task ShowToastDuringSpeedmodeOrShowBottomBar(Slide wp, TaskCompletionSource<bool> taskCompletionSource)
        {
            if (speedModeUi.isArSpeedmodeCurrentlyActive())
            {
                Toast.show(Tex.t("Image captured"), 16, 1.5f);
            }
            else
            {
                await createBottomBarForSelectedWaypoint(wp, null);
            }

            taskCompletionSource.TrySetResult(true);
        }

        /// <summary>
        /// Creates a marker named WP_ plus sId in the container at the hotspot position, colors and
        /// scales it, adds the click handlers and registers it in the map.
        /// </summary>
        private GameObject addNewWaypointOnPlan(FloorplanItem wp, Sprite waypointIcon, int wpCount, Slide waypointSlide)
        {
            GameObject waypointGo = AlgoFloorplanHelper.newItemOnCurrentSheet("WP_" + wp.sId, waypointIcon);
            getWaypointContainer().aEx_addChild(waypointGo, true);
            setItemPositionOnCurrentSheet(waypointGo, wp.GetPosition());

            waypointGo.GetComponent<Image>().color = GetWaypointColorForSlide(waypointSlide);
            setupMaxScaleIfNeeded(wpCount, waypointGo);
            setAllClickListenerForWaypointOnSheet(waypointGo, waypointSlide);

            AlgoFloorplanManager.addtoWPList(waypointListGO, waypointGo, waypointSlide);
            return waypointGo;
        }

        /// <summary>
        /// A slide's own waypointColor hex wins; otherwise the container's active waypoint color is
        /// used.
        /// </summary>
        private Color GetWaypointColorForSlide(Slide waypointSlide)
        {
            if (!waypointSlide.waypointColor.isNullOrEmpty())
            {
                return ColorUtil.HexToColor(waypointSlide.waypointColor);
            }

            return AlgoFloorplanManager.getActiveWaypointColor(slideContainer);
        }

        /// <summary>
        /// Starts from the configured waypoint size and shrinks it once there are 20 or more
        /// waypoints. An unset initial scale is copied from the container's first child when the
        /// map has more than one entry.
        /// </summary>
        private void setupMaxScaleIfNeeded(int wpCount, GameObject waypointItemGo)
        {
            float maxScale = JobWalkSettings.getWpSize();
            if (wpCount >= 20)
            {
                maxScale *= getMaxScale(wpCount);
            }

            var scaleScript = waypointItemGo.aEx_GetOrAddComponent<LockToScreenSizeV2>();
            scaleScript.maxScaleFactor = maxScale;
            if (scaleScript.initialLocalScale == 0 && waypointListGO.Count() > 1 &&
                getWaypointContainer().aEx_GetChildCount() > 0)
            {
                var firstEntryLts = getWaypointContainer().aEx_GetChild(0).GetComponent<LockToScreenSizeV2>();
                scaleScript.initialLocalScale = firstEntryLts.initialLocalScale;
                scaleScript.initialGlobalScale = firstEntryLts.initialGlobalScale;
            }
        }

        /// <summary>
        /// Quadratic shrink factor applied to the maximum scale. For 20 waypoints it is about
        /// 0.859, for 50 about 0.596 and for 100 about 0.279.
        /// </summary>
        private static float getMaxScale(int wpCount)
        {
            return 1.065325f + wpCount * (-0.01090952f) +
                   Mathf.Pow(wpCount, 2) * 0.00003043290f;
        }

        /// <summary>
        /// Multiplies sheet coordinates by the container size component-wise; (0.25, 0.5) on a
        /// 2000x1000 container gives (500, 500) as anchored position. A null item is ignored.
        /// </summary>
        internal void setItemPositionOnCurrentSheet(GameObject itemGo, Vector2 vec0To1)
        {
            if (itemGo == null)
            {
                return;
            }

            Vector2 positionInPixel = Vector2.Scale(vec0To1, getSheetSize());
            itemGo.GetComponent<RectTransform>().anchoredPosition = positionInPixel;
        }

        /// <summary>
        /// Sheet size is the waypoint container's rect size, so every 0-to-1 position in this class
        /// is relative to that container.
        /// </summary>
        internal Vector2 getSheetSize()
        {
            var rectTransform = getWaypointContainer().GetComponent<RectTransform>();
            return rectTransform.GetSize();
        }

        private GameObject getWaypointContainer()
        {
            return map.getGameObject("WaypointContainer");
        }

        public Image getFloorplanImage()
        {
            return map.getTargetComp<Image>("FloorplanImage");
        }

        private void setSheetNameText(string sheetName)
        {
            map.setupText("SheetNameCaption", sheetName);
        }

        private void setCamConnectionStatusText(string camConnectionStatus)
        {
            map.setupText("CamConnectionStatusText", camConnectionStatus);
        }
        // implement the public interface

        public void openSlideInPhotoSphereUI(SimpleUiScreen ui)
        {
            // Opens the selected waypoint's latest image or starts a new capture, using the same
            // preview setting as the other capture paths.
            AlgoFloorplanManagerHud.openLatestImageInPhotoSphereUIOrTakeNewImage(ui, project, slideContainer, waypointSelected, false, is360PreviewDisabled());
        }

        /// <summary>
        /// AR speed mode and an active GPS feature always disable the 360 preview; otherwise the
        /// user setting decides.
        /// </summary>
        public bool is360PreviewDisabled()
        {
            if (speedModeUi.isArSpeedmodeCurrentlyActive())
            {
                return true;
            }

            if (GPSFeatureIsActive())
            {
                return true;
            }
            return JobWalkSettings.isPreviewDisabled();
        }

        internal bool GPSFeatureIsActive()
        {
            // False when the GPS manager has not been created yet.
            return gpsManager?.GPSFeatureIsActive() == true;
        }

        /// <summary>
        /// Resets the icon color and removes the GPS bottom bar; does nothing before the manager
        /// exists.
        /// </summary>
        internal void DisableGPSFeature()
        {
            if (gpsManager == null)
            {
                return;
            }

            ChangeGPSButtonIconColor(false);
            gpsManager.DestroyGPSBottomBar();
        }

        /// <summary>
        /// After the options popup deletes or changes the waypoint, its marker and selection are
        /// reconciled.
        /// </summary>
        public void showWaypointOptions()
        {
            MenuOverlayV2.show(new PopupWaypointOptions(ui, project, slideContainer, waypointSelected, () =>
            {
                deleteWaypointGameObjectsAndUpdateUIForSelectedWaypoint().LogTaskErrors();
            }));
        }

        /// <summary>
        /// Returns the selected slide's name; without a selection the name comes from
        /// AlgoFloorplanManager.getAutoSceneName for the current sheet.
        /// </summary>
        public string getSphereName()
        {
            if (waypointSelected != null)
            {
                return waypointSelected.slideName;
            }

            return AlgoFloorplanManager.getAutoSceneName(currentFloorplanSlide, waypointSelected);
        }

        public Slide createNewSlideObj()
        {
            return AlgoFloorplanManager.createNewSlideObj(currentFloorplanSlide, slideContainer);
        }

        /// <summary>
        /// Expects a selected waypoint that has a marker on this sheet.
        /// </summary>
        public void updateSelectedWaypointSpriteIfNeeded()
        {
            getWaypointGOFromList(waypointSelected).GetComponent<Image>().sprite = getSpriteForWaypoint(waypointSelected);
        }

        /// <summary>
        /// Deselects and prunes markers only when the slide was actually removed; returns whether
        /// it was.
        /// </summary>
        public bool removeSelectedSlideFromHoloAndDeselectIfAllowed()
        {
            if (waypointSelected.removeSlideFromHoloIfAllowed())
            {
                deselectCurrentWaypointInUi();
                removeWaypointGOwithNoSlide();
                return true;
            }

            return false;
        }

        public bool projectHasWritePermission()
        {
            return project.hasWritePermission();
        }

        internal bool projectHasDogwalkPlan()
        {
            return project.hasDogWalkPlanEnabled();
        }

        public bool isImage2dFeatureEnabled()
        {
            // True when the project has the 2D image feature or the selected waypoint already
            // contains 2D images; the second check needs a selected waypoint.
            return project.isImage2dProjectFeatureEnabled() || waypointSelected.hasAtLeastOneImage2dIncludeNodes();
        }

        public bool isImage2dEditingAllowed()
        {
            return project.isImage2dProjectFeatureEnabled() && project.hasWritePermission();
        }

        /// <summary>
        /// The search radius is the world distance from the user marker to maxDistancePosGO. Each
        /// slide is recorded once with its distance when within that radius. Sorting descending and
        /// taking the last entry yields the closest: with distances 3, 1 and 2 and radius 5 it
        /// returns the slide at 1. Returns null when nothing is in range.
        /// </summary>
        internal Slide GetWaypointCloseToGpsPos(GameObject userPositionGameObject, GameObject maxDistancePosGO)
        {
            if (waypointListGO.isNullOrEmpty())
            {
                return null;
            }

            Slide closestSlide = null;
            var maxDistance = GetDistanceBetween2GO(userPositionGameObject, maxDistancePosGO);
            Dictionary<Slide, float> slideWithDistances = new Dictionary<Slide, float>();
            for (int i = 0; i < waypointListGO.Count(); i++)
            {
                var waypointGo = waypointListGO.getForwardElementAt(i).Key;
                if (waypointGo != null)
                {
                    var currentDistance = GetDistanceBetween2GO(userPositionGameObject, waypointGo);
                    if (currentDistance <= maxDistance)
                    {
                        if (!slideWithDistances.ContainsKey(waypointListGO.getForwardElementAt(i).Value))
                        {
                            slideWithDistances
                                .Add(waypointListGO.getForwardElementAt(i).Value, currentDistance);
                        }
                    }
                }
            }

            if (slideWithDistances.isNullOrEmpty())
            {
                return closestSlide;
            }
            closestSlide = slideWithDistances.OrderByDescending(x => x.Value).Last().Key;
            return closestSlide;
        }

        private static float GetDistanceBetween2GO(GameObject userPositionGameObject, GameObject maxDistancePosGO)
        {
            return (userPositionGameObject.transform.position - maxDistancePosGO.transform.position).magnitude;
        }

        #region replacement for static classes further down

        /// <summary>
        /// Fetched from FloorplanManagerV2.instance(true) on every access rather than cached.
        /// </summary>
        private FloorplanManagerV2 fpm => FloorplanManagerV2.instance(true);

        #endregion
    }
}
