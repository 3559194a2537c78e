/*
 * Shows the menu for a project stored on the device. Renaming edits the project in place and marks
 * it as having unsynced changes. Opening in the browser and sharing both need the project to have
 * a valid id. Removal asks for confirmation, cancels a running download, deletes the project and
 * closes an open detail screen, but it is refused while an upload runs. Other buttons free local
 * storage, send a debug code followed by metrics and, in the editor only, open the project folder.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using JallaRex;
using ZentaFen;
using ZentaFen.BusinessLogic;
using ZentaFen.UI;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using UcGoogleAnalytics;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using UcJobWalk.Algorithms;
using UcJobWalk.UI;

namespace GalroLia.UI
{
    public class PopupProjListJwa : RenraVo.SimpleUi.UI.MenuOverlayV2
    {
        /// <summary>
        /// This is the project the menu acts on, and renames are written directly into this object.
        /// </summary>
        private readonly Project holo;
        private readonly SimpleUiScreen mainUiScreen;
        public PopupProjListJwa(SimpleUiScreen mainUiScreen, Project proj) : base(prefabName: "PopupProjListJwa")
        {
            holo = proj;
            this.mainUiScreen = mainUiScreen;
        }
        
        public override void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map)
        {
            var inputFieldGO = map.setupInputField("ProjectName-InputField",  holo.name);
            // Users who may not edit the project's properties see a field they cannot edit.
            inputFieldGO.interactable = holo.isCurrentUserAllowedToEditProperties();
            inputFieldGO.onEndEdit.AddListener((newText =>
            {
                // Empty and unchanged names are ignored, so the status becomes UnsynchedChanges
                // only on a real rename.
                if (newText != holo.name && !newText.isNullOrEmpty())
                {
                    holo.name = newText;
                    holo.setStatus(HoloStatus.UnsynchedChanges);
                }
            }));
            
            map.setupButton("RenameButton", (a) =>
            {
                // Selecting and activating the field puts the cursor in it. The new name is saved
                // by the onEndEdit listener, not here.
                inputFieldGO.Select();
                inputFieldGO.ActivateInputField();
            });
            
            map.setupButton("OpenInBrowserButton", (a) => { 
                // Without a valid id there is no online copy to link to. The toast is shown and
                // the menu stays open.
                if (!holo.hasValidId())
                {
                    Toast.show(Tex.t("Please upload your project first"), 16, 1.5f);
                    return;
                }
                ShareHelper.openUrl(holo.getShareUrlForHolo());
                ui.cancelAndCloseScreen();
            });

            map.setupButton("ShareButton", (a) =>
            {
                if (!holo.hasValidId())
                {
                    Toast.show(Tex.t("Please upload your project first"), 16, 1.5f);
                    return;
                }

                // With unsynced or failed changes, the dialog warns that the shared link shows the
                // online version. Sharing happens only from the dialog's button, and that path
                // also closes the menu.
                if (holo.status == HoloStatus.UnsynchedChanges || holo.status == HoloStatus.UploadingFailed)
                {
                    RenraVo.SimpleUi.UI.Helper.DialogBoxOverlayV2.showError(
                        Tex.t("There are local changes that have not been uploaded"),
                        Tex.t("Please remember to upload your local changes after you shared the project link!"),
                        Tex.t("Share online version"),
                        () =>
                        {
                            ShareHelper.shareUrl(holo.getShareUrlForHolo(), title: "Share..");
                            AnalyticsEventsHelper.addProjectGlobalDimensions(holo);
                            AnalyticsHelper.TrackEventV2("project-share", "open share menu");
                            ui.cancelAndCloseScreen();
                        }
                    );
                    return;
                }

                // Unlike the dialog path, a direct share leaves this menu open.
                ShareHelper.shareUrl(holo.getShareUrlForHolo(),
                    title: "Share..");
                AnalyticsEventsHelper.addProjectGlobalDimensions(holo);
                AnalyticsHelper.TrackEventV2("project-share", "open share menu");
            });
            
            map.setupButton("ReduceLocalData", (a) =>
            {
                // The menu closes first and the cleanup runs in the background. The confirmation
                // dialog appears only if deleteLocalDataFromProject returns true.
                ui.cancelAndCloseScreen();
                reduceLocalData().LogTaskErrors();
            });
            
            map.setupButton("RemoveFromDeviceButton", (a) =>
            {
                // While an upload is running, deletion is refused and an overlay explains why.
                if (!holo.isStatusUploading())
                {
                    string description = Tex.t("Are you sure you want to remove this project from your mobile device?\nThe project will still be available online.");
                    // The stronger warning is used when there are unsynced changes or videos still
                    // queued for upload, since removing the project drops them.
                    if (holo.hasUnsyncedChanges() || !TourManager.GetVideoToUploadList(holo).isNullOrEmpty<VideoToUpload>())
                    {
                        description = Tex.t(
                            "Are you sure you want to remove this project from your mobile device? This project has unsynced changes, if removed from the device all changes will be lost.\nThe online version will stay available");
                    }
                    
                    RenraVo.SimpleUi.UI.Helper.DialogBoxOverlayV2.show(Tex.t("Delete Project"),
                        description,
                        Tex.t("DELETE"), () =>
                        {
                            //if project is still downloading, cancel
                            if (holo.isStatusDownloading())
                            {
                                // A running download is cancelled before the project is deleted
                                // from the device.
                                HoloUploadHelper.instance().cancelDownloadQueue(holo, true);
                            }
                            
                            ProjectStatusManager.deleteHoloFromDevice(holo);

                            //if projects details are open close them
                            if (mainUiScreen.getCurrentScreenAs<JwaProjDetailScreenV3>() != null)
                            {
                                mainUiScreen.cancelAndCloseScreen();
                            }
                        });
                }
                else
                {
                    TransparentOverlay.showOverlay((db_ui, db_f, vP) =>
                    {
                        vP.aEx_addChild(db_f.newTextCaption(Tex.t("Project is busy, can't delete project right now. \nTry again later...")));
                    }, true, true, 200);
                }

                // The menu closes in both branches, while the confirmation dialog or the busy
                // overlay stays on screen.
                ui.cancelAndCloseScreen();
            });

            map.setupButton("HelpButton", (a) =>
            {
                ui.cancelAndCloseScreen();
                // The metrics upload runs in a continuation of the debug code task, after the menu
                // has already closed.
                ProjectDetails.sendDebugCode(ui, holo, true, 5)
                    .ContinueWithV2(task =>
                    {
                        SpotMetrics.uploadAllMetricsFor(holo);
                    });
            });

            //DEBUG: only during development for better debugging, doesn't need to be translated
            if (SystemHelper.isRunningInUnityEditor())
            {
                map.getGameObject("VerticalButtonContainer").aEx_addChild(f.newButton("Open project folder",
                    a =>
                    {
                        holo.getProjectFolder().openInExternalApp();
                    }));
            }
        }

        async Task reduceLocalData()
        {
            if (await AlgoCollectAllNotNeededFiles.deleteLocalDataFromProject(holo))
            {
                DialogBoxOverlayV2.showInfo(
                    Tex.t("Storage space freed up"),
                    Tex.t("We successfully cleaned up projects to speed up your device."),
                    Tex.t("Close"),
                    () =>
                    {
                        
                    });
            }
        }
    }
}
