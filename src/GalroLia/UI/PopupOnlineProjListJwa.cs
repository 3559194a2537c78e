/*
 * Shows the menu for an online project and downloads that project to the device. Each download
 * button sets the layout-only flag in JobWalkSettings before it calls downloadProject, which reads
 * the flag when syncing, so the order matters. downloadProject refuses if the project is already
 * on the device and checks connectivity. It then syncs a JSON copy of the project and creates an
 * IElementManager for it only when none exists. On failure it shows an overlay or dialog and
 * throws, which faults the returned task that callers pass to LogTaskErrors.
 */
using System;
using System.Threading.Tasks;
using ZentaFen;
using ZentaFen.BusinessLogic;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UcGoogleAnalytics;
using UcRest;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using UcJobWalk;
using UcJobWalk.UI;

namespace GalroLia.UI
{
    public class PopupOnlineProjListJwa : RenraVo.SimpleUi.UI.MenuOverlayV2
    {
        /// <summary>
        /// This is the screen that hosts the list, and the detail screen opens on it after this
        /// popup has already closed.
        /// </summary>
        private readonly SimpleUiScreen mainUiScreen;
        Project proj;

        public PopupOnlineProjListJwa(SimpleUiScreen mainUiScreen, Project proj) : base(prefabName: "PopupOnlineProjListJwa")
        {
            this.mainUiScreen = mainUiScreen;
            this.proj = proj;
        }
        
        public override void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map)
        {
            // Full and layout-only downloads are visible only with write permission. Users without
            // it get the Open button instead.
            map.setupButton("DownloadFullProj", (a) =>
            {
                // The flag must be set before downloadProject runs, because the sync reads it from
                // JobWalkSettings and does not take it as an argument.
                JobWalkSettings.enableDownloadLayoutOnly(false);
                // The popup closes without awaiting the download, so any failure surfaces only
                // through the task passed to LogTaskErrors.
                downloadProject(proj).LogTaskErrors();
                ui.cancelAndCloseScreen();
            })
            .gameObject.aEx_SetActive(proj.hasWritePermission());
            
            map.setupButton("DownloadLayoutProj", (a) =>
            {
                JobWalkSettings.enableDownloadLayoutOnly(true);
                downloadProject(proj).LogTaskErrors();
                ui.cancelAndCloseScreen();
            })
            .gameObject.aEx_SetActive(proj.hasWritePermission());
            
            map.setupButton("ShareButton", (a) => {
                ShareHelper.shareUrl(proj.getShareUrlForHolo(), title: "Share..");
                AnalyticsEventsHelper.addProjectGlobalDimensions(proj);
                AnalyticsHelper.TrackEventV2("project-share", "open share menu");
                ui.cancelAndCloseScreen();
            });
            
            map.setupButton("OpenButton", (a) =>
            {
                // Open always fetches the layout only. The detail screen appears after the
                // download finishes.
                JobWalkSettings.enableDownloadLayoutOnly(true);
                ui.cancelAndCloseScreen();
                downloadProjectAndShowProjDetailsScreen().LogTaskErrors();
            })
                .gameObject.aEx_SetActive(!proj.hasWritePermission());
            
            map.setupButton("OpenInBrowserButton", (a) => { 
                ShareHelper.openUrl(proj.getShareUrlForHolo());
                ui.cancelAndCloseScreen();
            });

            map.setupText("OnlineProjectName",
                proj.name);
        }

        /// <summary>
        /// Waits for the download, then loads the slide container and opens the detail screen on
        /// mainUiScreen from the main thread. If downloadProject throws, the screen is never
        /// opened.
        /// </summary>
        private async Task downloadProjectAndShowProjDetailsScreen()
        {
            var downloadedProj = await downloadProject(proj);
            TourManager.getSlideContainerAsync(downloadedProj, (sc =>
            {
                MainThread.Invoke(() =>
                {
                    mainUiScreen.show(new JwaProjDetailScreenV3(downloadedProj));
                });
            }));
        }
        
        public static async Task<Project> downloadProject(Project proj)
        {
            // A projectDescr.json inside an existing project folder means the project is already
            // on this device. The overlay explains this, and the throw stops the download.
            if (proj.getProjectFolder().isNotNullAndExists() &&
                proj.getProjectFolder().getChild($"projectDescr.json",true).isNotNullAndExists())
            {
                TransparentOverlay.showOverlay((ui, f, go) =>
                {
                    string text = Tex.t($"Project <b>{proj.name}</b> already exists on this device used by a different user! Can’t be modified by multiple users in parallel.");
                    go.aEx_addChild(f.newTextCaption(text));
                }, true, true, 200);
                throw new Exception("Project already exist on device! Will not continue download project!");
            }

            // The error texts are chosen together with the check. With the WiFi-only upload
            // setting on, only a WiFi connection counts; otherwise any internet connection does.
            // The dialog gets the translated text, and the exception gets the untranslated one.
            bool hasInternet = false;
            string errTextForDialog = "";
            string errorForException = "";
            
            if (JobWalkSettings.getUploadSettingsWiFiOnlyEnabled())
            {
                errTextForDialog = Tex.t($"The project cannot be downloaded. Please check if the device " +
                                                        $"is connected to a WiFi.");
                errorForException = $"The project cannot be downloaded. Please check if the device " +
                                                        $"is connected to a WiFi.";
                hasInternet = await InternetConnectionHelper.hasInternetViaWifi();
            }
            else
            {
                errTextForDialog = Tex.t($"The project cannot be downloaded. Please check if the device " +
                                                        $"is still connected to the camera instead of the" +
                                                        $" internet.");
                errorForException = $"The project cannot be downloaded. Please check if the device " +
                                    $"is still connected to the camera instead of the" +
                                    $" internet.";
                hasInternet = await InternetConnectionHelper.hasInternetV2();
            }
            
            if (hasInternet)
            {
                var reader = JsonHelper.newDefaultReader();
                var writer = JsonHelper.newDefaultWriter();
                // Writing the project to JSON and reading it back gives a separate object. The
                // sync and registration then work on cloneProj, not on the instance shown in the
                // online list, and cloneProj is what gets returned.
                Project cloneProj = reader.Read<Project>(writer.Write(proj));

                // A manager is created only when none exists for the copy. Only a manager created
                // here is disposed and unregistered after the sync, so an existing one stays in
                // place.
                IElementManager iElementManagerInstance = null;
                if (IElementManager.instance(cloneProj) == null)
                {
                    iElementManagerInstance = IElementManager.initIElementManager(cloneProj);
                }

                // The copy is registered with ProjectStatusManager before the sync starts.
                ProjectStatusManager.addOrReplaceProject(cloneProj);
                await cloneProj.syncProjectAndAssetsV2(downloadLayoutOnly: JobWalkSettings.isDownloadLayoutOnlyEnabled());
                
                if (iElementManagerInstance != null)
                {
                    // The injector reference is read before Dispose so that it can still be handed
                    // to unregisterProvider afterwards.
                    var tempDisposeReference = iElementManagerInstance.iElementManagerInjector;
                    iElementManagerInstance.Dispose();
                    IoC.unregisterProvider<IElementManager>(tempDisposeReference);
                }
                
                return cloneProj;
            }
            else
            {
                // The OK action is empty. The throw that follows makes the awaiting caller stop.
                DialogBoxOverlayV2.showInfo(
                    Tex.t("No internet connection"),
                    errTextForDialog,
                    Tex.t("OK"),
                    () =>
                    {
                    });

                throw new Exception(errorForException);
            }
        }
    }
}
