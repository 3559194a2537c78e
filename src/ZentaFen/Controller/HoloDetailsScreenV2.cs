/*
 * Builds the detail screen for one project from a prefab and wires each named button, input field
 * and text through a UiInjectionLinkMap. It shows or hides the upload, download, merge and
 * permission panels according to the project's plan, permissions and status. createUi must run
 * first, because it fills the panel, button and text fields that refreshUi, activateEditButtons
 * and the click handlers read later. After setup, status changes reach the screen through the
 * "Update project status" event, and refreshUi recomputes panels, warning and status text for the
 * matching project only. Edit, add-sheet and time-travel actions first require an editable status,
 * then check the logged-in user's allowance, and then hand off to the controller resolved through
 * IoC.
 */
using System;
using System.Linq;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using ZentaFen.BusinessLogic;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CaldaDor.DataModel;

namespace ZentaFen.Controller
{
    /// <summary>
    /// The second Obsolete argument is true, so any reference to this type from other code is a
    /// compile error rather than a warning.
    /// </summary>
    [Obsolete("Use JWAProjectDetailScreen instead", true)]
    public class HoloDetailsScreenV2 : UiScreen
    {
        /// <summary>
        /// Resolved through IoC.inject with the current project on every read; nothing is cached
        /// here, so each use in the handlers below makes a new inject call.
        /// </summary>
        private HoloDetailsScreenController controller
        {
            get
            {
                return IoC.inject<HoloDetailsScreenController>(this.holo, true);
            }
        }

        /// <summary>
        /// Tags each button event with this screen's name; the same fixed label and value are
        /// passed for every event.
        /// </summary>
        private void trackEvent(string eventName)
        {
            UcGoogleAnalytics.AnalyticsHelper.TrackScreenEvent(this.getScreenName(), eventName, "", -1);
        }

        /// <summary>
        /// Stores the project only; no UI exists until createUi runs, and every method that touches
        /// the panel fields depends on that having happened.
        /// </summary>
        public HoloDetailsScreenV2(Project holo)
        {
            this.holo = holo;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            // A missing slide container is only logged and setup continues; hasFloorPlanToShow
            // treats a null container as having no sheet.
            SlideContainer sc = TourManager.getSlideContainer(this.holo);
            if(sc == null)
            {
                Log.e("holo.getSlideContainer() returned null", null);
            }
            else
            {
                sc.settings.isParsableProjectVersion();
            }
            // Instantiates the prefab under target and builds the lookup that every setupButton,
            // setupInputField and getTargetComp call below uses to find children by name.
            UiInjectionLinkMap injectionLinks = target.aEx_addChild(IO.loadPrefab("HoloDetailsScreenV2", false), false, false).createUiInjectionLinkMap();
            injectionLinks.setupButton("button-back", delegate(GameObject a)
            {
                ui.cancelAndCloseScreen(null);
            });
            // The name field is interactable only for users allowed to edit properties; the
            // end-edit listener writes back only when the text actually changed.
            InputField inputFieldGO = injectionLinks.setupInputField("input-project-name", this.holo.name, null, null);
            inputFieldGO.interactable = (this.holo.isCurrentUserAllowedToEditProperties(null));
            inputFieldGO.onEndEdit.AddListener(delegate(string newText)
            {
                if(newText != this.holo.name)
                {
                    this.holo.name = newText;
                    // Any rename resets the status to TOUR_STATUS_INIT, which getTextToShow
                    // displays as "Local changes".
                    this.holo.setStatus(HoloStatus.TOUR_STATUS_INIT, null, null);
                }
            });
            injectionLinks.setupButton("button-edit-name", delegate(GameObject a)
            {
                this.trackEvent("button-edit-name");
                inputFieldGO.Select();
                inputFieldGO.ActivateInputField();
            });
            // Kept in a field so activateEditButtons can switch its interactable state later.
            this.editButtonBtn = injectionLinks.setupButton("button-edit-project", delegate(GameObject a)
            {
                this.OnEditProjClicked(ui);
            });
            // Sharing uses the project's share URL, so the button starts disabled for projects
            // without a valid id.
            injectionLinks.setupButton("button-share", delegate(GameObject a)
            {
                this.trackEvent("button-share");
                ShareHelper.shareUrl(this.holo.getShareUrlForHolo(), null, "Share..");
            }).interactable = (this.holo.hasValidId());
            // Starts disabled without a valid id; refreshUi enables it once the project reports
            // synced status and has an id.
            this.openInBrowserBtn = injectionLinks.setupButton("button-view-online", delegate(GameObject a)
            {
                this.trackEvent("button-view-online");
                ShareHelper.openUrl(this.holo.getShareUrlForHolo(), false);
            });
            this.openInBrowserBtn.interactable = (this.holo.hasValidId());
            injectionLinks.setupButton("button-timetravel", delegate(GameObject a)
            {
                this.trackEvent("button-timetravel");
                this.OnTimeTravelButtonClicked(ui, f);
            });
            injectionLinks.setupButton("help-button-timetravel", delegate(GameObject a)
            {
                this.trackEvent("help-bttn-tt");
                TimeTravelInfoScreenHelpIcon.show();
            });
            injectionLinks.setupButton("button-sitestream", delegate(GameObject a)
            {
                this.trackEvent("button-sitestream");
                SlideContainer slideContainer = TourManager.getSlideContainer(this.holo);
                // Checks for a sheet first, then for an id; each failing check shows its own
                // toast.
                if(!this.hasFloorPlanToShow(slideContainer))
                {
                    Toast.show("Please add a sheet first!", 16, 1.5f);
                }
                else
                {
                    if(!this.holo.hasValidId())
                    {
                        Toast.show("Please upload this project first!", 16, 1.5f);
                    }
                }
            });
            injectionLinks.setupButton("help-button-sitestream", delegate(GameObject a)
            {
                this.trackEvent("help-bttn-sitestream");
            });
            injectionLinks.setupButton("button-add-sheet", delegate(GameObject a)
            {
                this.trackEvent("add-sheet-bttn");
                this.OnAddSheetButtonClicked(ui, f);
            });
            injectionLinks.setupButton("help-button-add-sheet", delegate(GameObject a)
            {
                this.trackEvent("help-bttn-add-sheet");
                HoloDetailsScreenV2.showInfo(f, "RenraVo/SimpleUi/Icons/white/questions1", "Click \"Add additional Sheet\" to upload a new Sheet to your project and take images in a new area.");
            });
            // Stored so activateEditButtons and the status checks below can show or hide it.
            this.openProjectGO = injectionLinks.setupButton("button-open-project", delegate(GameObject a)
            {
                this.trackEvent("open-project-bttn");
                this.controller.onOpenProjectClicked(ui, this.holo);
            }).gameObject;
            // Hidden when the controller allows editing, visible in read mode; the read-mode
            // branch below may set it active again for synced projects.
            this.openProjectGO.aEx_SetActive(!this.controller.allowEditProject());
            injectionLinks.setupButton("button-delete", delegate(GameObject a)
            {
                this.trackEvent("delete-bttn");
                // Uploading projects cannot be deleted; other statuses get a confirmation dialog,
                // and a running download is cancelled before the files are removed and the screen
                // closes.
                if(!this.holo.isStatusUploading())
                {
                    DialogBoxOverlayV2.show("Delete Project", "Do you want to delete this project from your phone? It will still be available online.", "DELETE", delegate
                    {
                        if(this.holo.isStatusDownloading())
                        {
                            HoloUploadHelper.instance(false).cancelDownloadQueue(this.holo, true);
                        }
                        ProjectStatusManager.deleteHoloFromDevice(this.holo);
                        ui.saveAndCloseScreen(null);
                    }, null);
                }
                else
                {
                    TransparentOverlay.showOverlay(delegate(SimpleUiScreen db_ui, SimpleUiFactory db_f, GameObject vP)
                    {
                        vP.aEx_addChild(db_f.newTextCaption("Project is busy, can't delete project right now. \nTry again later...", -1, TextAnchor.MiddleCenter, 1f), false, false);
                    }, true, true, 200);
                }
            });
            GameObject vWarning = injectionLinks.getTargetComp<GameObject>("warningTextParent");
            // The blocked-by-server text is preloaded and the warning hidden at once, so the
            // blocked-content branch below only has to activate it.
            HoloDetailsScreenV2.setWarningText(vWarning, ProjectDetails.BLOCKED_BY_SERVER);
            vWarning.aEx_SetActive(false);
            injectionLinks.setupInputField("input-description", this.holo.description, null, delegate(string newText)
            {
                // The description field stays editable regardless of permission, so the permission
                // check lives inside the callback; unchanged text or a disallowed user leaves the
                // project untouched.
                if(newText != this.holo.description && this.holo.isCurrentUserAllowedToEditProperties(null))
                {
                    this.holo.description = newText;
                    this.holo.setStatus(HoloStatus.TOUR_STATUS_INIT, null, null);
                }
            });
            this.projectStatusTextGO = injectionLinks.setupText("text-status", this.getTextToShow(this.holo.status, null));
            // This listener is attached to the status text object and only rewrites the text; the
            // lifecycle callback registers a second listener on target that runs the full
            // refreshUi.
            EventBus.AddEventListener<Project, string>(this.projectStatusTextGO, "Update project status", delegate(Project eventProj, string statusMsg)
            {
                if(eventProj.Equals(this.holo))
                {
                    this.projectStatusTextGO.text = statusMsg;
                }
            });
            injectionLinks.setupText("text-created-at", this.holo.getCreatedAtDate());
            injectionLinks.setupText("text-last-modified-at", this.holo.getModifiedAtDate());
            // All four action panels start hidden; the status checks after them decide which, if
            // any, becomes visible.
            this.uploadButtPanel = injectionLinks.getTargetComp<GameObject>("uploadBtnPanel");
            this.uploadButtPanel.aEx_SetActive(false);
            injectionLinks.setupButton("help-button-upload-project", delegate(GameObject a)
            {
                this.trackEvent("help-upload-bttn");
                string vUploadInfo = "This project will be enqueued for upload. \nAt the moment it is only possible to upload one project at the same time.";
                vUploadInfo += " \nProject status will change to Uploading as soon as the upload process for this project starts";
                HoloDetailsScreenV2.showInfo(f, "UcHoloplayer/Icons/white/ic_cloud_upload_white", vUploadInfo);
            });
            injectionLinks.setupButton("button-upload-project", delegate(GameObject a)
            {
                this.trackEvent("upload-bttn");
                // The controller's upload handler and a callback that hides the upload panel are
                // both passed to ProjectDetails, which decides when each runs.
                ProjectDetails.OnUploadClicked(this.holo, false, new Action(this.controller.OnUploadClicked), delegate
                {
                    this.uploadButtPanel.aEx_SetActive(false);
                });
            });
            this.downloadButtPanel = injectionLinks.getTargetComp<GameObject>("downloadBtnPanel");
            this.downloadButtPanel.aEx_SetActive(false);
            injectionLinks.setupButton("button-download-project", delegate(GameObject a)
            {
                this.trackEvent("download-bttn");
                this.downloadButtPanel.aEx_SetActive(false);
                // The panel is hidden first so download cannot be pressed twice; the project syncs
                // with the controller's layout-only setting, then the controller subscribes to the
                // result.
                this.holo.syncProjectAndAssets(this.controller.isDownloadLayoutOnlyEnabled(), null);
                this.controller.AddEventListenerOnDownloadClicked(this.holo);
            });
            injectionLinks.setupButton("help-button-download-project", delegate(GameObject a)
            {
                this.trackEvent("help-download-bttn");
                // The integer cast truncates: a totalSize of 25999 gives 25.999, shown as 25.
                int totalSizeMegabyte = (int)(this.holo.totalSize / 1000.0);
                string downloadText = string.Concat(new object[]
                {
                    "Downloading this ZenteRio project: <b>",
                    this.holo.name,
                    "</b>, will use about ",
                    totalSizeMegabyte,
                    " MB of storage on this device."
                });
                HoloDetailsScreenV2.showInfo(f, "UcHoloplayer/Icons/yellow/ic_cloud_download", downloadText);
            });
            this.mergeButtPanel = injectionLinks.getTargetComp<GameObject>("mergeBtnPanel");
            this.mergeButtPanel.aEx_SetActive(false);
            injectionLinks.setupButton("help-button-merge-project", delegate(GameObject a)
            {
                this.trackEvent("help-merge-bttn");
                string vMergeInfo = "Can't upload project. \nThis project has online changes! \nPlease merge all conflicts first, before you can upload this project";
                HoloDetailsScreenV2.showInfo(f, "RenraVo/SimpleUi/Icons/white/ic_compare_arrows_white", vMergeInfo);
            });
            injectionLinks.setupButton("button-merge-project", delegate(GameObject a)
            {
                this.trackEvent("merge-bttn");
                this.OnMergeClicked();
            });
            // Shown by the checks below for an inactive plan or missing write permission, and by
            // refreshUi for missing write permission.
            this.updatePermissionButtPanel = injectionLinks.getTargetComp<GameObject>("updatePermissionButtPanel");
            this.updatePermissionButtPanel.aEx_SetActive(false);
            injectionLinks.setupButton("help-button-sync-project", delegate(GameObject a)
            {
                this.trackEvent("help-sync-bttn");
                string vSyncInfo = "SYNC PROJECT to refresh your access permissions and contact " + Constants.supportEmail + " if you need further assistance.";
                HoloDetailsScreenV2.showInfo(f, "UcHoloplayer/Icons/yellow/ic_cloud_download", vSyncInfo);
            });
            injectionLinks.setupButton("button-sync-project", delegate(GameObject a)
            {
                this.trackEvent("sync-bttn");
                // The panel hides while the permission request runs; refreshUi shows it again if
                // the user still lacks write permission.
                this.updatePermissionButtPanel.aEx_SetActive(false);
                ProjectDetails.updateHoloPermission(this.holo, delegate
                {
                    this.refreshUi(f, this.holo, null, vWarning, this.openInBrowserBtn);
                }, null);
            });
            this.horizontalPanelGridBottom = injectionLinks.getTargetComp<GameObject>("horizontalPanelGridBottom");
            // Edit mode checks in order: plan allows editing, write permission, server block, then
            // status; the first match decides which warning or panel appears.
            if(this.controller.allowEditProject())
            {
                if(ProjectDetails.isNotEditableForCurrentUser(this.holo))
                {
                    HoloDetailsScreenV2.setWarningText(vWarning, ProjectDetails.NO_ACTIVE_PLAN_TEXT);
                    vWarning.aEx_SetActive(true);
                    // Only projects with a valid id get the permission-sync panel; others see the
                    // warning alone.
                    if(this.holo.hasValidId())
                    {
                        this.updatePermissionButtPanel.aEx_SetActive(true);
                    }
                }
                else
                {
                    if(!this.holo.hasWritePermission(null))
                    {
                        HoloDetailsScreenV2.setWarningText(vWarning, ProjectDetails.READ_PERMISSION_TEXT);
                        vWarning.aEx_SetActive(true);
                        this.updatePermissionButtPanel.aEx_SetActive(true);
                    }
                    else
                    {
                        // The preloaded blocked-by-server text is shown, and the project status is
                        // set to download error with the same text.
                        if(this.holo.isContentBlockedByBackend())
                        {
                            vWarning.aEx_SetActive(true);
                            this.holo.setStatusToDownloadError(ProjectDetails.BLOCKED_BY_SERVER);
                        }
                        else
                        {
                            if(this.holo.isStatusEditable())
                            {
                                if(this.holo.isStatusSynced())
                                {
                                    // An editable project that is already synced is synced again
                                    // on open; success refreshes the UI and failure closes the
                                    // screen.
                                    ProjectDetails.syncProject(this.holo, delegate
                                    {
                                        this.refreshUi(f, this.holo, null, vWarning, this.openInBrowserBtn);
                                    }, delegate
                                    {
                                        ui.cancelAndCloseScreen(null);
                                    });
                                }
                                else
                                {
                                    // Editable and not synced: edit buttons are enabled and the
                                    // upload panel is offered.
                                    this.activateEditButtons(true);
                                    this.uploadButtPanel.aEx_SetActive(true);
                                }
                            }
                            else
                            {
                                // Not editable: a pending merge shows the merge panel and hides
                                // upload, while an upload error shows upload alone.
                                if(this.holo.isStatusPendingMerge())
                                {
                                    this.mergeButtPanel.aEx_SetActive(true);
                                    this.uploadButtPanel.aEx_SetActive(false);
                                }
                                else
                                {
                                    if(this.holo.isStatusUploadErr())
                                    {
                                        this.uploadButtPanel.aEx_SetActive(true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // In read mode, setup only considers the download panel and the open button.
                if(this.holo.isStatusNeedToDownload())
                {
                    this.downloadButtPanel.aEx_SetActive(true);
                }
                else if (holo.isStatusSynced())
                {
                    this.openProjectGO.aEx_SetActive(true);
                }
            }
            injectionLinks.setupButton("button-open-folder", delegate(GameObject a)
            {
                ShareHelper.openFile(this.holo.getProjectFolder(true));
            }).gameObject.aEx_SetActive(SystemHelper.isRunningInUnityEditor() || !this.controller.allowEditProject());
            // The lifecycle callback brings the UI and the name field back in line with the
            // project, then swaps the target's status listener; removing before adding keeps
            // repeated runs from registering it more than once.
            target.AddComponent<LifecycleListener>().setup(delegate
            {
                this.refreshUi(f, this.holo, null, vWarning, this.openInBrowserBtn);
                if(inputFieldGO != null)
                {
                    inputFieldGO.text = this.holo.name;
                }
                EventBus.RemoveEventListener(target, "Update project status");
                EventBus.AddEventListener<Project, string>(target, "Update project status", delegate(Project eventProj, string message)
                {
                    this.refreshUi(f, eventProj, message, vWarning, this.openInBrowserBtn);
                });
                // A project still marked PENDING_UPLOAD is handed to ProjectStatusManager again on
                // each run of this callback.
                if(this.holo.status.Equals(HoloStatus.PENDING_UPLOAD))
                {
                    ProjectStatusManager.setProjToPendingUpload(this.holo);
                }
            }, null, null);
            // On cancel, the project JSON is written only when the project folder exists; the
            // listener returns true in every case.
            target.AddComponent<OnCancelListener>().onCancel = delegate()
            {
                if(this.holo.getProjectFolder(true).isNotNullAndExists())
                {
                    this.holo.updateJson();
                }
                return true;
            };
        }

        /// <summary>
        /// Ignores events for other projects. Download, merge and upload panels follow the event
        /// project's status; the warning is hidden and then shown again only for read-only access
        /// or an upload error with a message. message is null when called from the lifecycle, sync
        /// and permission callbacks.
        /// </summary>
        private void refreshUi(SimpleUiFactory f, Project eventProj, string message, GameObject vWarning, Button openInBrowserGO)
        {
            if(eventProj.Equals(this.holo))
            {
                this.downloadButtPanel.aEx_SetActive(eventProj.isStatusNeedToDownload());
                this.mergeButtPanel.aEx_SetActive(eventProj.isStatusPendingMerge());
                this.activateUploadButtonIfNeeded(eventProj);
                vWarning.aEx_SetActive(false);
                if(!this.holo.hasWritePermission(null))
                {
                    HoloDetailsScreenV2.setWarningText(vWarning, ProjectDetails.READ_PERMISSION_TEXT);
                    this.updatePermissionButtPanel.aEx_SetActive(true);
                }
                else
                {
                    // While uploading, downloading or merging, the edit controls are disabled and
                    // this method leaves the status text unchanged.
                    if(eventProj.isStatusUploading() || eventProj.isStatusDownloading() || eventProj.isStatusMerging())
                    {
                        this.activateEditButtons(false);
                    }
                    else
                    {
                        // Computed before the branches so the same string feeds both the warning
                        // and the status text.
                        string vTextToShow = this.getTextToShow(eventProj.status, message);
                        if(eventProj.isStatusSynced())
                        {
                            if(this.holo.hasValidId())
                            {
                                openInBrowserGO.interactable = true;
                            }
                            else
                            {
                                Log.e("Project status is synced, but it has no valid id", null);
                            }
                            if(this.controller.allowEditProject())
                            {
                                this.activateEditButtons(true);
                            }
                        }
                        else
                        {
                            if(eventProj.isStatusUploadErr())
                            {
                                // Only an upload error that carries a message shows a warning,
                                // using the text from getTextToShow.
                                if(!message.isNullOrEmpty())
                                {
                                    HoloDetailsScreenV2.setWarningText(vWarning, vTextToShow);
                                    if(this.controller.allowEditProject())
                                    {
                                        this.activateEditButtons(true);
                                    }
                                }
                            }
                        }
                        this.projectStatusTextGO.text = vTextToShow;
                    }
                }
            }
        }

        /// <summary>
        /// Upload is offered only when the status is none of: synced, uploading, needs download,
        /// downloading, merging, pending merge.
        /// </summary>
        private void activateUploadButtonIfNeeded(Project eventProj)
        {
            if(!eventProj.isStatusSynced() && !eventProj.isStatusUploading() && !eventProj.isStatusNeedToDownload() && !eventProj.isStatusDownloading() && !eventProj.isStatusMerging() && !eventProj.isStatusPendingMerge())
            {
                this.uploadButtPanel.aEx_SetActive(true);
                return;
            }
            this.uploadButtPanel.aEx_SetActive(false);
        }

        /// <summary>
        /// Writes into the first Text found under the warning object and always makes the warning
        /// visible, so callers that only want new text must hide it afterwards, as createUi does.
        /// </summary>
        private static void setWarningText(GameObject vWarning, string textToShow)
        {
            vWarning.GetComponentInChildren<Text>().text = textToShow;
            vWarning.aEx_SetActive(true);
        }

        /// <summary>
        /// Maps a status to the line shown under the project. Example: UPLOAD_FAILURE with message
        /// "Timeout" returns "Timeout"; with a null message, or one equal to getSubtext, it returns
        /// the upload prompt. Statuses without a case fall back to getSubtext.
        /// </summary>
        private string getTextToShow(HoloStatus status, string message)
        {
            switch(status)
            {
                // These three statuses share the download prompt.
                case HoloStatus.HasOnlineChanges:
                case HoloStatus.TOUR_STATUS_DOWNLOAD_FAILED:
                case HoloStatus.TOUR_STATUS_UPDATE_FAILED:
                    {
                        return "Click DOWNLOAD PROJECT to download project";
                    }
                case HoloStatus.UPLOAD_FAILURE:
                    {
                        if(message.isNullOrEmpty() || message.Equals(this.holo.getSubtext()))
                        {
                            return "Please click UPLOAD PROJECT to start uploading project";
                        }
                        return message;
                    }
                // A non-empty message wins; otherwise the project's subtext is used.
                case HoloStatus.PENDING_UPLOAD:
                    {
                        if(!message.isNullOrEmpty())
                        {
                            return message;
                        }
                        return this.holo.getSubtext();
                    }
                case HoloStatus.TOUR_STATUS_INIT:
                    {
                        return "Local changes";
                    }
            }
            return this.holo.getSubtext();
        }

        /// <summary>
        /// Sets Merging and hides the merge panel before calling the controller; on failure both
        /// are rolled back to PendingMerge and a visible panel so the merge can be retried.
        /// </summary>
        private void OnMergeClicked()
        {
            this.holo.setStatus(HoloStatus.Merging, null, null);
            this.mergeButtPanel.aEx_SetActive(false);
            this.controller.OnMergeClicked(this.holo, delegate
            {
                if(this.controller.allowEditProject())
                {
                    this.activateEditButtons(true);
                }
            }, delegate
            {
                Toast.show("Can't connect to server, please try again later...", 16, 1.5f);
                this.holo.setStatus(HoloStatus.PendingMerge, null, null);
                this.mergeButtPanel.aEx_SetActive(true);
            });
        }

        /// <summary>
        /// The overlay shows an accent-tinted icon, the text and an OK button; icon and text come
        /// from the caller's factory f, the button from the overlay's own factory, and OK calls
        /// clearHistory on the overlay screen.
        /// </summary>
        private static void showInfo(SimpleUiFactory f, string iconPath, string infoText)
        {
            TransparentOverlay.showOverlay(delegate(SimpleUiScreen o_ui, SimpleUiFactory o_f, GameObject o_target)
            {
                GameObject vertPanel = o_target.aEx_addChild(f.newVerticalPanel(48f, 16), false, false);
                ((vertPanel.aEx_addChild(f.newImage(iconPath, 0.2f, null, -1f), false, false)).GetComponent<Image>()).color = f.usedColors.colorAccent;
                vertPanel.aEx_addChild(f.newText(infoText, 1f), false, false);
                vertPanel.aEx_addChild(o_f.newButton("OK", 1f, delegate(GameObject a)
                {
                    o_ui.clearHistory(false);
                }), false, false);
            }, false, true, 200);
        }

        /// <summary>
        /// Switches the edit button and the bottom panel together; the open-project button follows
        /// only when editing is not allowed.
        /// </summary>
        private void activateEditButtons(bool activate)
        {
            this.editButtonBtn.interactable = activate;
            this.horizontalPanelGridBottom.aEx_SetActive(activate);
            if(!this.controller.allowEditProject())
            {
                this.openProjectGO.aEx_SetActive(activate);
            }
        }

        /// <summary>
        /// Three gates: editable status, then the user's multi-floorplan allowance, then the
        /// upgrade dialog. With no logged-in user the allowance check is skipped and the controller
        /// opens the add-sheet flow.
        /// </summary>
        private void OnAddSheetButtonClicked(SimpleUiScreen ui, SimpleUiFactory f)
        {
            if(!this.holo.isStatusEditable())
            {
                Log.e("OnAddSheetButtonClicked for project: " + this.holo + ", status: " + this.holo.status, null);
                Toast.show(ProjectDetails.NOT_ALLOWED_TO_EDIT, 16, 4f);
                return;
            }
            HoloUser activeUser = UserManager.Instance.loggedInUser;
            if(activeUser == null || activeUser.multiFloorplanAllowed(this.holo))
            {
                this.controller.enableLogoutSettingsIfNeeded();
                SlideContainer sc = TourManager.getSlideContainer(this.holo);
                this.controller.OnAddSheetButtonClicked(ui, this.holo, sc);
                return;
            }
            HoloDetailsScreenV2.ShowMultiSheetUpgradeDialogBox(this.holo.name, ui, f);
        }

        /// <summary>
        /// Only shows the dialog; its confirm action opens the pricing page URL.
        /// </summary>
        private static void ShowMultiSheetUpgradeDialogBox(string projName, SimpleUiScreen holoDetailsUI, SimpleUiFactory f)
        {
            DialogBoxOverlayV2.show("Feature not allowed", "It seems like your current account doesn't allow you to use Multi Sheets feature. You need either a Real-Estate Plan or a Construction Plan to be able to use Multi Sheets feature", "UPGRADE NOW", delegate
            {
                ShareHelper.openUrl(Constants.pricingPageUrl, true);
            }, null);
        }

        /// <summary>
        /// Same gating as adding a sheet, but with the time-travel allowance; a null user also
        /// passes.
        /// </summary>
        private void OnTimeTravelButtonClicked(SimpleUiScreen ui, SimpleUiFactory f)
        {
            if(!this.holo.isStatusEditable())
            {
                Log.e("OnTimeTravelButtonClicked for project: " + this.holo + ", status: " + this.holo.status, null);
                Toast.show(ProjectDetails.NOT_ALLOWED_TO_EDIT, 16, 4f);
                return;
            }
            HoloUser activeUser = UserManager.Instance.loggedInUser;
            if(activeUser == null || activeUser.timetravelAllowed(this.holo))
            {
                this.controller.enableLogoutSettingsIfNeeded();
                this.continueTimeTravel(ui, f);
                return;
            }
            ProjectDetails.showTimeTravelUpgradeDialogBox(this.holo.name, ui, false);
        }

        /// <summary>
        /// A container without slides goes to the edit path; with a floorplan, the first floorplan
        /// slide opens in time-travel mode; otherwise the no-sheet overlay appears.
        /// </summary>
        private void continueTimeTravel(SimpleUiScreen ui, SimpleUiFactory f)
        {
            SlideContainer sc = TourManager.getSlideContainer(this.holo);
            if(sc.slides.isNullOrEmpty<Slide>())
            {
                this.OnEditProjClicked(ui);
                return;
            }
            if(this.hasFloorPlanToShow(sc))
            {
                ProjectDetails.showFloorplanInTimetravelMode(ui, this.holo, sc, sc.getFloorplanSlides().First<Slide>());
                return;
            }
            HoloDetailsScreenV2.showWarningNoSheet();
        }

        /// <summary>
        /// Only the first floorplan slide is opened. A PENDING_UPLOAD project is reset to
        /// TOUR_STATUS_INIT before it opens.
        /// </summary>
        private void OnEditProjClicked(SimpleUiScreen ui)
        {
            if(!this.holo.isStatusEditable())
            {
                Log.e("OnEditClicked for project: " + this.holo + ", status: " + this.holo.status, null);
                Toast.show(ProjectDetails.NOT_ALLOWED_TO_EDIT, 16, 4f);
                return;
            }
            SlideContainer sc = TourManager.getSlideContainer(this.holo);
            if(this.hasFloorPlanToShow(sc))
            {
                if(this.holo.isStatusPendingUpload())
                {
                    this.holo.setStatus(HoloStatus.TOUR_STATUS_INIT, null, null);
                }
                this.controller.showFloorplan(ui, this.holo, sc, sc.getFloorplanSlides().First<Slide>(), false, 0.0);
                return;
            }
            HoloDetailsScreenV2.showWarningNoSheet();
        }

        /// <summary>
        /// Returns false for a null container and for one with no floorplan slides.
        /// </summary>
        private bool hasFloorPlanToShow(SlideContainer slideContainer)
        {
            return slideContainer != null && !slideContainer.getFloorplanSlides().isNullOrEmpty<Slide>();
        }

        private static void showWarningNoSheet()
        {
            TransparentOverlay.showOverlay(delegate(SimpleUiScreen o_ui, SimpleUiFactory o_f, GameObject o_target)
            {
                o_target.aEx_addChild(o_f.newTextCaption("This project doesn't have a sheet. Please choose ADD SHEET to add a sheet and edit the project.", -1, TextAnchor.MiddleCenter, 1f), false, false);
            }, true, true, 200);
        }

        /// <summary>
        /// Set once in the constructor; every handler and refreshUi act on this project or compare
        /// events against it.
        /// </summary>
        private Project holo;

        /// <summary>
        /// The panel, button and text fields below are assigned in createUi and read later by
        /// refreshUi, activateEditButtons and the click handlers.
        /// </summary>
        private GameObject downloadButtPanel;

        private GameObject mergeButtPanel;

        private GameObject uploadButtPanel;

        private GameObject syncButtonPanel;

        private Button editButtonBtn;

        private GameObject horizontalPanelGridBottom;

        private GameObject openProjectGO;

        private Text projectStatusTextGO;

        private GameObject updatePermissionButtPanel;

        private Button openInBrowserBtn;
    }
}
