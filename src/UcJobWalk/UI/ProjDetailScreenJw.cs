/*
 * Builds the detail screen for one project from a prefab and fills its texts, buttons, banners and
 * quota labels from the project's status and permissions. updateUi redraws the screen. It runs on
 * first build, after an opening sync succeeds, each time the lifecycle listener enables the
 * screen, and on each "Update project status" event for this project. When a slide container is
 * loaded, it rebuilds the two sheet lists through setupSheetLists. The project and the link map
 * are shared by all methods, and the link map exists only after createUi, so createUi must run
 * before any redraw. The file also defines a per-sheet popup for renaming and removing images, and
 * the list row used for each sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZentaFen;
using ZentaFen.BusinessLogic;
using ZentaFen.Controller;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UcGoogleAnalytics;
using UcJobWalk;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using UcJobWalk.UI;
using Slider = UnityEngine.UI.Slider;
using CaldaDor.DataModel;
using GalroLia.UI;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk.UI
{
    /// <summary>
    /// Screen bound to a single Project for its whole life; every lookup by name goes through
    /// uiLinks.
    /// </summary>
    public class JwaProjDetailScreenV3 : UiScreen
    {
        /// <summary>
        /// Project this screen shows; the status event handler compares incoming projects to it by
        /// reference.
        /// </summary>
        private Project holo;

        private RenraVo.SimpleUi.SimpleUiScreen ui;

        private UiInjectionLinkMap uiLinks;

        private SlideContainer cachedContainer;
        /// <summary>
        /// Sheets sorted by last opened time for the horizontal quick access strip; rebuilt on
        /// every setupSheetLists call.
        /// </summary>
        private FilterableList<ProjectFloorplanItem> quickAccessList;
        /// <summary>
        /// All floorplan sheets in container order; UIhasMissingSlide checks it against the
        /// container.
        /// </summary>
        private FilterableList<ProjectFloorplanItem> fullFloorplanList;

        /// <summary>
        /// Resolved from IoC with the project on every access; nothing is cached here.
        /// </summary>
        private HoloDetailsScreenController controller
        {
            get
            {
                return IoC.inject<HoloDetailsScreenController>(this.holo);
            }
        }

        /// <summary>
        /// Makes sure an element manager exists for the project before any UI is built, creating
        /// one only when none is registered.
        /// </summary>
        public JwaProjDetailScreenV3(Project holo)
        {
            this.holo = holo;
            if (IElementManager.instance(holo) == null)
            {
                IElementManager.initIElementManager(holo, false);
            }
        }

        /// <summary>
        /// Order matters: register the project with SheetMetaDataManager, instantiate the prefab,
        /// build the link map, draw once, then sync and hook the lifecycle callbacks.
        /// </summary>
        public void createUi(RenraVo.SimpleUi.SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            SheetMetaDataManager.getInstance(this).setProject(this.holo);

            this.ui = ui;

            // The prefab is added under target, and the link map is built from this instance, so
            // all later name lookups resolve inside it.
            GameObject ui2 = target.aEx_addChild(RenraVo.SimpleUi.Util.IO.loadPrefab("JwaProjDetailScreenV4"), false, false);

            this.uiLinks = ui2.createUiInjectionLinkMap();

            // The first draw shows local state before any sync; a successful sync draws again and
            // a failed one closes the screen.
            this.updateUi(ui, f, target);

            // Only projects that are both editable and synced are re-synced on open.
            if (this.holo.isStatusEditable() && this.holo.isStatusSynced())
            {
                ProjectDetails.syncProject(this.holo, delegate
                {
                    this.updateUi(ui, f, target, null);
                }, delegate
                {
                    ui.cancelAndCloseScreen();
                });
            }

            // The enable callback redraws and re-registers the status listener; the disable
            // callback is onDisable.
            target.aEx_GetOrAddComponent<LifecycleListener>()
                .setup(
                    (() =>
                    {
                        updateUi(ui, f, target);

                        // Removing before adding keeps one listener on target even when the screen
                        // is enabled repeatedly.
                        EventBus.RemoveEventListener(target, "Update project status");
                        EventBus.AddEventListener<Project, string>(target, "Update project status",
                            (Project eventProj, string updateMessage) =>
                            {
                                // Reference equality, so events raised for another Project
                                // instance are ignored even if it is the same project.
                                if (eventProj == holo)
                                {
                                    // The element manager may be missing when the screen was
                                    // created before the project finished syncing. It is created
                                    // here once the status reports synced. An upload drops it with
                                    // the slide container it sent, so the sheets are drawn again
                                    // from the container loaded from the uploaded files.
                                    if (holo.isStatusSynced() && IElementManager.instance(holo) == null)
                                    {
                                        IElementManager.initIElementManager(holo, false);
                                        // The redraw runs only after the container load completes,
                                        // and it is pushed to the main thread because the load
                                        // callback may run elsewhere.
                                        ZentaFen.TourManager.getSlideContainerAsync(holo, sc => MainThread.InvokeAsync(() => updateUi(ui, f, target)));
                                    }

                                    // This draw shows the event message at once; the later redraw
                                    // from the container load passes no message, so the text falls
                                    // back to the project subtext.
                                    updateUi(ui, f, target, updateMessage);
                                }
                            });

                        // Each time the screen is enabled, a dirty project is moved to pending
                        // upload.
                        if (holo.status.Equals(HoloStatus.dirty))
                        {
                            ProjectStatusManager.setProjToPendingUpload(holo);
                        }
                    }),
                    onDisable);
        }

        /// <summary>
        /// Redraws everything from current project state; a non-empty statusUpdateMessage replaces
        /// the subtext in the status line for this draw only.
        /// </summary>
        private void updateUi(RenraVo.SimpleUi.SimpleUiScreen ui, SimpleUiFactory f, GameObject target, string statusUpdateMessage = null)
        {
            // When no container is loaded, the sheet area is left as it was.
            if (this.holo.isSlideContainerLoaded() && ZentaFen.TourManager.getSlideContainer(this.holo) != null)
            {
                var slideContainer = ZentaFen.TourManager.getSlideContainer(this.holo);
                // An empty floorplan list or a download in progress shows the "NoSheet"
                // placeholder instead of the lists.
                if (slideContainer.getFloorplanSlides().isNullOrEmpty() || holo.isStatusDownloading())
                {
                    showNoSheetText(true);
                }
                else
                {
                    showNoSheetText(false);
                    this.setupSheetLists(ui, f);
                }
            }

            this.uiLinks.setupText("text-project-name", this.holo.name);

            this.uiLinks.setupButton("button-back", delegate (GameObject a)
            {
                ui.cancelAndCloseScreen();
            });

            // Visible only with write permission; a frozen project opens an info popup instead of
            // uploading.
            this.uiLinks.setupButton("button-upload", delegate (GameObject a)
            {
                if (!holo.IsProjectFrozen())
                {
                    AnalyticsHelper.TrackEventV2("project", "start upload", (Dictionary<string, object>)AnalyticsEventsHelper.getEventProperties_ProjectUpload(this.holo, "sheet-overview"));
                    ProjectStatusManager.moveProjectOnTopOfList(this.holo);
                    // Not awaited; errors from the upload task are only logged.
                    this.checkAndUploadIfUploadNeeded().LogTaskErrors();
                }
                else
                {
                    // Both popup buttons just destroy the popup instance.
                    var projectFrozenPopupGameObject = target.aEx_addChild(RenraVo.SimpleUi.Util.IO.loadPrefab("VPMProjectFrozenPopup"), false, false);
                    var uiLinks = projectFrozenPopupGameObject.createUiInjectionLinkMap();
                    uiLinks.setupButton("ConfirmButton", delegate (GameObject b)
                    {
                        projectFrozenPopupGameObject.aEx_destroy();
                    });

                    uiLinks.setupButton("VPMProjectFrozenPopupButton", delegate (GameObject d)
                    {
                        projectFrozenPopupGameObject.aEx_destroy();
                    });
                }

            }).gameObject.aEx_SetActive(this.holo.hasWritePermission());

            // The project menu is refused with a toast while an upload runs.
            this.uiLinks.setupButton("button-menu", delegate (GameObject a)
            {
                if (this.holo.isStatusUploading())
                {
                    Toast.show(Tex.t("Project is currently uploading"));
                    return;
                }
                MenuOverlayV2.show<PopupProjListJwa>(new PopupProjListJwa(ui, this.holo), "MenuOverlayV2");
            }).gameObject.aEx_SetActive(this.holo.hasWritePermission());

            // Example: a null or "" message gives getSubtext(), and "Uploading 3 files" is shown
            // as it is.
            this.getStatusTextUi().text = (statusUpdateMessage.isNullOrEmpty()) ? this.holo.getSubtext() : statusUpdateMessage;

            this.getStatusTextUi().color = (this.holo.isStatusUploadErr()) ? JWConstants.errorColor : f.usedColors.colorContrastToBackground;

            this.uiLinks.setupText("text-lastEdit", calcStatistics());

            // modifiedAt of 0 is treated as never modified, so the created date is shown.
            var lastModified = this.holo.modifiedAt == 0 ? this.holo.getCreatedAtDate() : this.holo.getModifiedAtDate();
            this.uiLinks.setupText("text-last-modified", lastModified);

            // The warning and all three action panels are reset on every redraw; the permission
            // rules below switch them back on.
            Text text = this.uiLinks.setupText("text-warning", "");
            GameObject gameObject = this.uiLinks.getGameObject("warningTextParent").aEx_SetActive(false);
            GameObject downloadButtonPanel = this.uiLinks.getGameObject("downloadBtnPanel").aEx_SetActive(this.holo.isStatusNeedToDownload());
            GameObject mergeButtPanel = this.uiLinks.getGameObject("mergeBtnPanel").aEx_SetActive(this.holo.isStatusPendingMerge());
            GameObject syncedBtnPanel = this.uiLinks.getGameObject("syncedBtnPanel").aEx_SetActive(false);
            // The panel is hidden before the sync starts, so the button cannot be pressed twice;
            // the layout-only setting decides what is downloaded.
            this.uiLinks.setupButton("button-download-project", delegate (GameObject a)
            {
                downloadButtonPanel.aEx_SetActive(false);
                SyncExtensions.syncProjectAndAssetsV2(this.holo, JobWalkSettings.isDownloadLayoutOnlyEnabled()).LogTaskErrors();
                this.controller.AddEventListenerOnDownloadClicked(this.holo);
                this.uiLinks.getGameObject("BannerVpmPlanLimitInfo").aEx_SetActive(false);
            });

            // Status is set to pendingMerge before the async merge starts, and the panel is hidden
            // until it finishes.
            this.uiLinks.setupButton("button-merge-project", (GameObject a) =>
            {
                this.holo.setStatus(HoloStatus.pendingMerge);
                mergeButtPanel.aEx_SetActive(false);
                // The continuation runs on the captured synchronization context, so its status and
                // panel changes happen on the UI side. On failure the status becomes
                // pendingMergeError and the panel reappears so the merge can be retried.
                this.controller.OnMergeButtonClicked(this.holo).ContinueWith((t) =>
                {
                    if (t.IsFaulted)
                    {
                        Log.e(t.Exception);
                        Toast.show(Tex.t("Merging local changes with online project was not successful. Please contact support for help"));
                        this.holo.setStatus(HoloStatus.pendingMergeError);
                        mergeButtPanel.aEx_SetActive(true);
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            });

            // Re-reads permissions; the panel returns if the project is still read-only or not
            // editable, or if the request fails.
            this.uiLinks.setupButton("button-synced-project", (GameObject a) =>
            {
                syncedBtnPanel.aEx_SetActive(false);
                ProjectDetails.updateHoloPermission(this.holo, () =>
                {
                    syncedBtnPanel.aEx_SetActive(!this.holo.hasWritePermission() || !this.holo.isStatusEditable());
                }, (err) =>
                {
                    Toast.show(err);
                    syncedBtnPanel.aEx_SetActive(true);
                });
            });

            // Add sheet can be clicked only when editable and is shown only with write permission.
            this.uiLinks.setupButton("NewAddSheet", (a) =>
            {
                controller.OnAddSheetButtonClicked(ui, holo, ZentaFen.TourManager.getSlideContainer(holo));
            }).interactable = holo.isStatusEditable();

            this.uiLinks.getTargetComp<Button>("NewAddSheet").gameObject.aEx_SetActive(holo.hasWritePermission());

            //If the user has no permission to save the project we should not show the warning and buttons
            if (ProjectDetails.isNotEditableForCurrentUser(holo))
            {
                text.text = Tex.t(
                    "Please subscribe to a plan\n\nYour account has no active plan at the moment. You need to upgrade your plan to continue editing this project. Please contact us to get a quote.");
                gameObject.aEx_SetActive(true);
                // With a valid id the synced panel replaces the download panel, overriding the
                // states set above.
                if (this.holo.hasValidId())
                {
                    syncedBtnPanel.aEx_SetActive(true);
                    downloadButtonPanel.aEx_SetActive(false);
                }
            }
            else if (!this.holo.hasWritePermission())
            {
                downloadButtonPanel.aEx_SetActive(false);
            }

            // While downloading, both banners, the quota values and their warning icons are
            // cleared, because quota data may not be current yet.
            if (holo.isStatusDownloading())
            {
                this.uiLinks.getGameObject("BannerProjectFrozen").aEx_SetActive(false);
                this.uiLinks.getGameObject("BannerVpmPlanLimitInfo").aEx_SetActive(false);
                this.uiLinks.setupText("CaptureLocationsValuesText", "");
                this.uiLinks.setupText("CapturesPerLocationValuesText", "");
                this.uiLinks.getGameObject("CaptureLocationsWarningIcon").aEx_SetActive(false);
                this.uiLinks.getGameObject("CapturesPerLocationWarningIcon").aEx_SetActive(false);
            }
            else if (holo.IsVpmTrackingAvailable())
            {
                // The quota file is loaded before any frozen or limit check reads it.
                holo.LoadProjectQuotasFile();

                var isProjectFrozen = holo.IsProjectFrozen();

                // A frozen project shows only the frozen banner; the plan limit banner is set up
                // only when not frozen.
                if (isProjectFrozen && this.holo.hasWritePermission())
                {
                    var vpmProjectFrozenBanner = this.uiLinks.getGameObject("BannerProjectFrozen").aEx_SetActive(true);
                    this.uiLinks.setupButton("ButtonCloseProjectFrozenBanner", delegate (GameObject a)
                    {
                        vpmProjectFrozenBanner.aEx_SetActive(false);
                    });
                }
                else if (this.holo.hasWritePermission())
                {
                    var vpmPlanLimitInfoBanner = this.uiLinks.getGameObject("BannerVpmPlanLimitInfo")
                        .aEx_SetActive(holo.IsVpmPlanExceeded() || holo.IsVpmPlanNearlyExceeded() || holo.IsVpmPlanLimitReached());

                    this.uiLinks.getGameObject("LabelVpmPlanLimitExceededText").aEx_SetActive(holo.IsVpmPlanExceeded());
                    // Label precedence is exceeded, then reached, then nearly exceeded. Example:
                    // reached and nearly both true, exceeded false, shows only the reached label.
                    this.uiLinks.getGameObject("LabelVpmPlanLimitReachedText").aEx_SetActive(holo.IsVpmPlanLimitReached() && !holo.IsVpmPlanExceeded());
                    this.uiLinks.getGameObject("LabelVpmPlanLimitNearlyExceededText").aEx_SetActive(holo.IsVpmPlanNearlyExceeded() && !holo.IsVpmPlanExceeded() && !holo.IsVpmPlanLimitReached());
                    this.uiLinks.setupButton("ButtonCloseVpmPlanLimitInfoBanner", delegate (GameObject a)
                    {
                        vpmPlanLimitInfoBanner.aEx_SetActive(false);
                    });
                }

                // A limit of 0 means unlimited; otherwise the text is used/limit, e.g. 12 used of
                // 50 gives "12/50  ". It turns red only when frozen and near or over the limit.
                var waypointsLimitText = holo.GetProjectWaypointsLimit() == 0 ? "Unlimited".t() : $"{holo.GetSumOfUsedWaypoints()}/{holo.GetProjectWaypointsLimit()}  ";
                ((Text)this.uiLinks.setupText("CaptureLocationsValuesText", waypointsLimitText).GetComponent<Text>()).color =
                    isProjectFrozen && (holo.IsWaypointsLimitExceeded() || holo.IsWaypointsLimitNearlyExceeded()) ?
                    new Color32(255, 41, 41, 255) :
                    new Color32(0, 0, 0, 255);

                ((Text)this.uiLinks.getGameObject("CaptureLocationsWarningIcon").aEx_SetActive(holo.IsWaypointsWarningIconActive()).GetComponent<Text>()).color = isProjectFrozen ? new Color32(255, 41, 41, 255) : new Color32(255, 214, 0, 255);

                // Same rule per waypoint: 0 shows "Unlimited", otherwise the highest used count
                // over the limit.
                var timeTravelsLimitPerWaypointText = holo.GetProjectTimeTravelsPerWaypointLimit() == 0 ? "Unlimited".t() : $"{holo.GetUsedMaxTimeTravelsPerWaypoint()}/{holo.GetProjectTimeTravelsPerWaypointLimit()}  ";
                ((Text)this.uiLinks.setupText("CapturesPerLocationValuesText", timeTravelsLimitPerWaypointText).GetComponent<Text>()).color =
                    isProjectFrozen && (holo.IsTimeTravelsPerWaypointLimitNearlyExceeded() || holo.IsTimeTravelsPerWaypointLimitExceeded()) ?
                    new Color32(255, 41, 41, 255) :
                    new Color32(0, 0, 0, 255);

                ((Text)this.uiLinks.getGameObject("CapturesPerLocationWarningIcon").aEx_SetActive(holo.IsTimeTravelsPerWaypointWarningIconActive()).GetComponent<Text>()).color = isProjectFrozen ? new Color32(255, 41, 41, 255) : new Color32(255, 214, 0, 255);
            }
            else
            {
                // Without quota tracking, both values read "Unlimited".
                this.uiLinks.setupText("CaptureLocationsValuesText", "Unlimited".t());
                this.uiLinks.setupText("CapturesPerLocationValuesText", "Unlimited".t());
            }
        }

        /// <summary>
        /// Shows progress at 0, asks whether an upload must start (honouring the WiFi-only
        /// setting), closes progress at 100, and uploads through the controller only when started.
        /// </summary>
        private async Task checkAndUploadIfUploadNeeded()
        {
            try
            {
                ProgressScreen.showProgress("OnUploadClicked", 0, true);
                var uploadHasBeenStarted = await ProjectDetails.setProjectToPendingUploadifNeeded(this.holo, JobWalkSettings.getUploadSettingsWiFiOnlyEnabled());
                ProgressScreen.showProgress("OnUploadClicked", 100, true);
                if (uploadHasBeenStarted)
                {
                    await controller.uploadProject();
                }
            }
            catch (Exception e)
            {
                // Progress is closed on failure too, and the exception goes on to the caller,
                // which logs it.
                ProgressScreen.showProgress("OnUploadClicked", 100, true);
                throw e;
            }
        }

        /// <summary>
        /// Switches between the two list wrappers and the placeholder; exactly one side is visible.
        /// </summary>
        private void showNoSheetText(bool showText)
        {
            this.uiLinks.getGameObject("QuickAccessWrapper-Parent").aEx_SetActive(!showText);
            this.uiLinks.getGameObject("SheetsWrapper-Parent").aEx_SetActive(!showText);
            this.uiLinks.getGameObject("NoSheet").aEx_SetActive(showText);
        }

        private Text getStatusTextUi()
        {
            return this.uiLinks.getTargetComp<Text>("text-status");
        }

        /// <summary>
        /// Lists are built only for editable projects; otherwise their containers stay hidden.
        /// </summary>
        private void setupSheetLists(SimpleUiScreen ui, SimpleUiFactory f)
        {
            bool canBeEdited = this.holo.isStatusEditable();

            this.uiLinks.getGameObject("ScrollContent").aEx_SetActive(canBeEdited);
            this.uiLinks.getGameObject("SheetsWrapper2").aEx_SetActive(canBeEdited);

            if (canBeEdited)
            {
                List<Slide> floorplans = ZentaFen.TourManager.getSlideContainer(this.holo).getFloorplanSlides();

                // The old lists are cleared before being replaced, so a redraw rebuilds them.
                this.fullFloorplanList?.Clear();
                // Built before the sort below, so the full list keeps container order.
                this.fullFloorplanList = new FilterableList<ProjectFloorplanItem>(floorplans.ConvertAll(x => new ProjectFloorplanItem(this.holo, x)));
                this.fullFloorplanList.createNonPooledListUi<ProjectFloorplanItem, SheetListItemJwa>(ui, f, this.uiLinks.getGameObject("SheetsWrapper2"));

                SheetMetaDataManager sheetLastOpenedManager = IoC.injectComp<SheetMetaDataManager>(this);
                // Comparing y to x sorts descending, so the most recently opened sheet comes
                // first.
                floorplans.Sort((x, y) => sheetLastOpenedManager.getLastOpenedTime(y).CompareTo(sheetLastOpenedManager.getLastOpenedTime(x)));

                this.quickAccessList?.Clear();
                this.quickAccessList = new FilterableList<ProjectFloorplanItem>(floorplans.ConvertAll(x => new ProjectFloorplanItem(this.holo, x)));
                this.quickAccessList.createLoopListUi<ProjectFloorplanItem, QuickAccessItemJwa>(
                    ui, f, this.uiLinks.getTargetComp<LoopHorizontalScrollRect>("LoopHorizontalScrollRect"));
            }
        }

        /// <summary>
        /// True when the lists were never built, or when any container floorplan is not contained
        /// in the full list.
        /// </summary>
        private bool UIhasMissingSlide(SlideContainer slideContainer)
        {
            if (fullFloorplanList == null)
            {
                return true;
            }
            List<Slide> floorplanUISlides = fullFloorplanList.Map(x => x.getFloorplan()).ToList();
            Slide floorplanSlideMissingInUI = slideContainer.getFloorplanSlides().FirstOrDefault(x => ! floorplanUISlides.Contains(x));

            return (floorplanSlideMissingInUI != null);
        }

        private string calcStatistics()
        {
            return "";
        }

        /// <summary>
        /// Projects that are offline, dirty or hold unsynced changes are moved to the top of the
        /// project list when the screen is disabled.
        /// </summary>
        private void onDisable()
        {
            if (this.holo.hasUnsyncedChanges() ||
                this.holo.status == HoloStatus.offline ||
                this.holo.status == HoloStatus.dirty)
            {
                ProjectStatusManager.moveProjectOnTopOfList(this.holo);
            }
        }
    }

    /// <summary>
    /// Popup menu for one sheet: rename it in place or remove the files it no longer needs.
    /// </summary>
    public class PopupProjDetailsSheets : MenuOverlayV2
    {
        private SimpleUiScreen mainUi;
        private ProjectFloorplanItem projectFloorplan;

        public PopupProjDetailsSheets(ProjectFloorplanItem floorplan, RenraVo.SimpleUi.SimpleUiScreen mainUi) : base("PopupProjDetailsSheets")
        {
            this.projectFloorplan = floorplan;
            this.mainUi = mainUi;
        }

        public override void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map)
        {
            InputField inputFieldGO = map.setupInputField("SheetName-InputField", this.projectFloorplan.getFloorplan().slideName);
            // A change is written only when the name differs, and the container status is then
            // updated for the project.
            inputFieldGO.onEndEdit.AddListener((string newText) => {
                if (newText != this.projectFloorplan.getFloorplan().slideName)
                {
                    this.projectFloorplan.getFloorplan().slideName = newText;
                    ZentaFen.TourManager.getSlideContainer(this.projectFloorplan.getProject()).updateStatus(this.projectFloorplan.getProject());
                }
            });
            inputFieldGO.text = this.projectFloorplan.getFloorplan().slideName;

            // Focuses the input field so editing starts at once; the save happens on end edit.
            map.setupButton("RenameButton", delegate (GameObject a)
            {
                inputFieldGO.Select();
                inputFieldGO.ActivateInputField();
            });

            // The screen is closed only after the file removal finishes.
            map.setupButton("RemoveImagesButton", async delegate (GameObject a)
            {
                await UcJobWalk.Algorithms.AlgoCollectAllNotNeededFiles.removeNotNeededFiles(this.projectFloorplan.getFloorplan(), this.projectFloorplan.getProject());
                ui.cancelAndCloseScreen();
            });
        }
    }

    /// <summary>
    /// Row for one sheet in the full list, reading its counts from the slide and the project.
    /// </summary>
    public class SheetListItemJwa : ListUiItem<ProjectFloorplanItem>
    {
        private const string prefabName = "SheetListItemJwa";
        private UiInjectionLinkMap uiLinks;

        public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, ProjectFloorplanItem projectFloorplan)
        {
            Slide slide = projectFloorplan.getFloorplan();

            // Write permission decides the icon, the subtext and whether the row menu is shown.
            bool showEditButton = projectFloorplan.getProject().hasWritePermission();
            var nums = slide.hotspotsCount();
            // Example: 0 hotspots gives "Empty", 3 gives "3 Photos"; without write permission the
            // synced timestamp replaces this text.
            var subtext = nums <= 0 ? Tex.t("Empty") : Tex.t("{0} Photos", slide.hotspotsCount());

            if (!showEditButton)
            {
                subtext = Tex.t("Synced {0}", slide.getReadableTimeStampString());
            }

            // With no object to reuse, a new one is loaded from the prefab.
            if (reusableObj == null)
            {
                reusableObj = RenraVo.SimpleUi.Util.IO.loadPrefab(SheetListItemJwa.prefabName);
            }

            // The link map is built only once for this item, so its links stay bound to the first
            // object it was built from.
            if (this.uiLinks == null)
            {
                this.uiLinks = reusableObj.createUiInjectionLinkMap();
            }

            this.uiLinks.getGameObject("icon-default").aEx_SetActive(showEditButton);
            this.uiLinks.getGameObject("icon-cloud").aEx_SetActive(!showEditButton);
            this.uiLinks.setupText("Title", slide.slideName);
            this.uiLinks.setupText("SubText", subtext);
            this.uiLinks.setupButton("button-main", delegate (GameObject a)
            {
                projectFloorplan.openFloorplanView( ui );
            });
            this.uiLinks.setupButton("button-menu", delegate (GameObject a)
            {
                MenuOverlayV2.show<PopupProjDetailsSheets>(new PopupProjDetailsSheets(projectFloorplan, ui), "MenuOverlayV2");
            }).gameObject.aEx_SetActive(showEditButton);

            // Counts are shown as plain numbers, and each icon is hidden when its count is 0.
            int locationMarkerSum = slide.getLocationMarkerSum();
            this.uiLinks.setupText("notification-number", locationMarkerSum.ToString());
            int numberOfVideosFromSheet = projectFloorplan.getProject().GetVideoListFromSheetSum(slide.sId);
            this.uiLinks.setupText("video-number", numberOfVideosFromSheet.ToString());

            this.uiLinks.getTargetComp<GameObject>("notification-icon").aEx_SetActive(locationMarkerSum > 0);
            this.uiLinks.getTargetComp<GameObject>("video-icon").aEx_SetActive(numberOfVideosFromSheet > 0);

            return reusableObj;
        }

        public void prepareForReuse(GameObject reusableObj)
        {

        }

    }
}
