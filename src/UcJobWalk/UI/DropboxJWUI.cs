/*
 * Lets the user pick floorplan files from Dropbox and turns them into sheets of a project.
 * createUi builds a waiting screen, starts an optional Wi-Fi settings button check, and polls for
 * internet access. Once access is found, linkDropbox runs the browser login if needed and then
 * opens the Dropbox file list. The list calls back into onItemsSelected. Chosen files are
 * downloaded into a local cache, converted through RedirectHelper on a TaskQueueV3, and added
 * either as a new project or as extra sheets of the project held in the project field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Boxit2.Responses;
using UcDropbox;
using ZentaFen;
using UcHoloplayer.DataModel;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CaldaDor.DataModel;
using GalroLia;

namespace UcJobWalk.UI
{
    public class DropboxJWUI : UiScreen
    {
        /// <summary>
        /// Both names below are shared by every download progress update and by the completion
        /// handlers, so they all drive one progress entry.
        /// </summary>
        static string downloadTaskName = "dropboxDownload";
        static string downloadingText = "Downloading..";

        /// <summary>
        /// Starts as the project passed in, and may be null. addNewSheetOrProject overwrites it
        /// through its out argument when it creates a project, so later files in the same batch are
        /// added to that project.
        /// </summary>
        private Project project;
        private bool allowMultiSelect;
        private string iconFilePath;
        private string iconFolderPath;
        private string iconfolderUpPath;

        public DropboxJWUI(Project project, bool allowMultiSelect, string iconfolderUpPath, string iconFolderPath, string iconFilePath)
        {
            this.project = project;
            this.allowMultiSelect = allowMultiSelect;
            this.iconfolderUpPath = iconfolderUpPath;
            this.iconFolderPath = iconFolderPath;
            this.iconFilePath = iconFilePath;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            // Builds a vertical layout: an action bar, two centered caption rows between
            // placeholders, and an initially empty row that may later get the Wi-Fi settings
            // button.
            GameObject root = f.newDefaultVerticalContainer(target, -1f, 0);

            _ = root.aEx_addChild(f.newActionbar(ui, "Choose A Sheet"));

            _ = root.aEx_addChild(f.newPlaceholder(0.2f));

            GameObject TextTitleH = root.aEx_addChild(f.newHorizontalPanel(TextAnchor.MiddleCenter));
            _ = TextTitleH.aEx_addChild(f.newPlaceholder(0.1f));
            _ = TextTitleH.aEx_addChild(f.newTextCaption(Tex.t("To gain access to your DropBox please connect your smartphone to the internet."), 20));
            _ = TextTitleH.aEx_addChild(f.newPlaceholder(0.1f));

            GameObject TextDescH = root.aEx_addChild(f.newHorizontalPanel(TextAnchor.MiddleCenter));
            _ = TextDescH.aEx_addChild(f.newPlaceholder(0.1f));
            _ = TextDescH.aEx_addChild(f.newTextCaption(Tex.t("You will then automatically be redirected to your DropBox."), 20));
            _ = TextDescH.aEx_addChild(f.newPlaceholder(0.1f));

            _ = root.aEx_addChild(f.newPlaceholder(0.2f));

            GameObject settingsH = root.aEx_addChild(f.newHorizontalPanel(TextAnchor.MiddleCenter));

            // Not awaited, so the layout finishes and polling starts without waiting for the Wi-Fi
            // check. Any exception in that task goes to LogTaskErrors.
            addWifiSettingsButtonWhenNoInternetViaWifi(f, settingsH).LogTaskErrors();

            _ = root.aEx_addChild(f.newPlaceholder(0.5f));

            checkInternetConnection(ui, f);
        }

        /// <summary>
        /// Adds the settings button only when the Wi-Fi check returns false. addWifiSettingsButton
        /// then also requires platform support.
        /// </summary>
        private static async Task addWifiSettingsButtonWhenNoInternetViaWifi(SimpleUiFactory f, GameObject horizontalPanel)
        {
            var isInternetViaWifiAvailable = await InternetConnectionHelper.hasInternetViaWifi(1.5f);
            if (!isInternetViaWifiAvailable)
            {
                addWifiSettingsButton(f, horizontalPanel);
            }
        }

        private static void addWifiSettingsButton(SimpleUiFactory f, GameObject horizontalPanel)
        {
            if (ShareHelper.isOpenWifiSettingsSupported())
            {
                _ = horizontalPanel.aEx_addChild(f.newPlaceholder(0.1f));
                _ = horizontalPanel.aEx_addChild(f.newButton(Tex.t("OPEN WIFI SETTINGS"), 1f, f.usedColors.colorAccent,
                    new UnityAction<GameObject>(a => {
                        UcGoogleAnalytics.AnalyticsHelper.TrackScreenEvent("DropboxUI", "openWifiSettings");
                        ShareHelper.openWifiSettings();
                    })));
                _ = horizontalPanel.aEx_addChild(f.newPlaceholder(0.1f));
            }
        }

        // first needs internet connection via cellular or wifi
        private void checkInternetConnection(SimpleUiScreen ui, SimpleUiFactory f)
        {
            // Waits 0.5 s before each check. When hasInternet reports false, the method schedules
            // itself again, so polling repeats every 0.5 s plus the check time until it reports
            // true.
            MainThread.getInstance().execAfterXSec(0.5f, () => {
                InternetConnectionHelper.hasInternet((inetViaWifi) => {
                    if (inetViaWifi)
                    {
                        linkDropbox(ui, f);
                    }
                    else
                    {
                        checkInternetConnection(ui, f);
                    }
                }, 1.5f);
            });
        }

        private void linkDropbox(SimpleUiScreen ui, SimpleUiFactory f)
        {
            // The account counts as linked only when the client is authorized and has an email
            // address. Otherwise the browser login flow in the else branch runs.
            if (DropBoxClientV2.getInstance().IsAuthorized && DropBoxClientV2.getEmailAddr() != null)
            {
                // A null path lists the top-level folder. On success the current screen is saved
                // and replaced by the file list. The failure callback calls linkDropbox again,
                // which re-checks authorization.
                DropBoxClientV2.GetFolderList(null, contents => {
                    ui.saveAndCloseScreen();
                    ui.show(new DropboxCRUDListV2(null, contents, allowMultiSelect, iconfolderUpPath, iconFolderPath, iconFilePath, onItemsSelected, JWConstants.jobWalkFloorplanValidType, "Supported image file: .jpeg, .jpg, .pdf, .png"));
                }, () => linkDropbox(ui, f));
            }
            else
            {
                IntentFilter.instance();
                // A throwaway GameObject owns the intent listener, so all its listeners can be
                // removed and the object destroyed once the login response has been handled.
                var LoginCallbackIntentHandler = new GameObject();

                EventBus.AddEventListener<string>(LoginCallbackIntentHandler, "OnIntentFilter", (intent) =>
                {
                    DropBoxClientV2.handleBrowserCallbackResponseIntent(intent, () =>
                    {
                        EventBus.RemoveAllEventListeners(LoginCallbackIntentHandler);
                        LoginCallbackIntentHandler.aEx_destroy();
                        DropBoxClientV2.GetFolderList(null, (contents) =>
                        {
                            ui.saveAndCloseScreen();
                            ui.show(new DropboxCRUDListV2(null, contents, allowMultiSelect, iconfolderUpPath, iconFolderPath, iconFilePath, onItemsSelected, JWConstants.jobWalkFloorplanValidType, "Supported image file: .jpeg, .jpg, .pdf, .png"));
                        });
                    }, (err) => Log.e("error handling intent for dropbox is caused by " + err));
                });
                // Authorize is called only after the listener is registered, so the intent that
                // returns from the browser is already being listened for.
                UcDropbox.DropBoxClientV2.getInstance().Authorize();
            }
        }

        bool onItemsSelected(SimpleUiScreen ui, IEnumerable<Pair<DropboxListItemV2, bool>> dropboxItemsSelected)
        {
            // Returns false when there is nothing to handle: a null selection, or a single file
            // with an unsupported extension. A count of zero falls through to downloadEachItemV2,
            // which also returns false.
            if (dropboxItemsSelected == null)
                return false;

            var dropboxItemsList = dropboxItemsSelected.ToList();

            //for single item
            if (dropboxItemsList.Count == 1)
            {
                // Files are cached under their Dropbox path, so two files with the same name in
                // different folders keep their own cache files.
                var targetFile = LoadProjectExtension.getTempFileCacheFolder().getChild(dropboxItemsList.First().first.metaData.path_lower, true);
                if (JWConstants.jobWalkFloorplanValidType.ContainsUsingToLower(targetFile.extension))
                {
                    var conversionQueue = new TaskQueueV3<bool>(1);
                    var taskName = "pdfConverter";

                    // A file already in the cache is not downloaded again. It goes straight to
                    // conversion behind a "Please wait..." progress entry.
                    if (!targetFile.exists)
                    {
                        downloadFileFromDropBoxV2(ui, dropboxItemsList.First().first.metaData, targetFile,
                            (downloadedPath) => {
                                // Downloaded single files are converted with true as the fifth
                                // argument. The multi-file path passes false and adds the sheets
                                // itself.
                                RedirectHelper.ConvertDownloadedFile(ui, conversionQueue, new FileX(downloadedPath), project, true, (convertedFile) => {
                                    RenraVo.SimpleUi.Util.ProgressScreen.showProgress(downloadTaskName, 100, true, downloadingText);
                                });
                            });
                    }
                    else
                    {
                        RenraVo.SimpleUi.Util.ProgressScreen.showProgress(taskName, 0, true, Tex.t("Please wait..."));
                        RedirectHelper.ConvertDownloadedFile(ui, conversionQueue, targetFile, project, true, (convertedFile) => {
                            RenraVo.SimpleUi.Util.ProgressScreen.showProgress(taskName, 100, true, Tex.t("Please wait..."));
                        });
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }

            //for multiple item selection
            var f = Singleton.instance<SimpleUiFactory>();
            return downloadEachItemV2(ui, f, dropboxItemsList);
        }

        private bool downloadEachItemV2(SimpleUiScreen ui, SimpleUiFactory f, List<Pair<DropboxListItemV2, bool>> itemList)
        {
            if (itemList.isNullOrEmpty())
            {
                return false;
            }

            // One queue is shared by every download task and every conversion in this batch, so
            // OnFinishedLastTask runs after the whole batch.
            var conversionQueue = new TaskQueueV3<bool>(1);
            itemList.ForEach((item) => {
                var path = item.first.metaData.path_lower;
                var targetFile = LoadProjectExtension.getTempFileCacheFolder().getChild(path, true);
                // Items whose extension is not in the valid list are skipped without any message.
                if (JWConstants.jobWalkFloorplanValidType.ContainsUsingToLower(targetFile.extension))
                {

                    if (!targetFile.exists)
                    {
                        // Uncached files become queue tasks. The task body does not return until
                        // the success callback sets downloaded, polling every 10 ms. The queue
                        // therefore sees the task end only after the file is on disk and its
                        // conversion has been handed to the same queue.
                        conversionQueue.addTask(() => {
                            var downloaded = false;

                            downloadFileFromDropBoxV2(ui, item.first.metaData, targetFile,
                                (downloadedFile) => {
                                    downloaded = true;
                                    var downloadedFileX = new FileX(downloadedFile);
                                    convertFileIfNeeded(ui, conversionQueue, downloadedFileX);
                                });

                            while (!downloaded)
                            {
                                System.Threading.Thread.Sleep(10);
                            }
                            return true;
                        });
                    }
                    else
                    {
                        // Cached files skip the download and hand their conversion to the queue
                        // right away.
                        convertFileIfNeeded(ui, conversionQueue, targetFile);
                    }
                }
            });

            // Set after every item has been queued. It closes the download progress, switches the
            // floorplan manager to timetravel mode, and opens the HUD on the project's first
            // floorplan slide.
            conversionQueue.OnFinishedLastTask = () => {
                RenraVo.SimpleUi.Util.ProgressScreen.showProgress(downloadTaskName, 100, true, downloadingText);
                FloorplanManagerV2
                    .instance(true)
                    .setMode(FloorplanManagerV2.Mode.timetravel, 0);

                // Opens the first floorplan slide, so at least one sheet must have been added by
                // now; a new project has no 2D-image store yet (the project screen sets one up).
                if (IElementManager.instance(project) == null)
                    IElementManager.initIElementManager(project);
                ui.show(new JwaFloorplanHudV3(project,
                    TourManager.getSlideContainer(project),
                    TourManager.getSlideContainer(project).getFloorplanSlides().First()),
                    false);
            };
            // Returns true even when no item had a valid extension, as long as the list was not
            // empty.
            return true;
        }

        private void convertFileIfNeeded(SimpleUiScreen ui, TaskQueueV3<bool> conversionQueue, FileX targetFile)
        {
            // The conversion result is handed to addNewSheetOrProject. The first conversion to
            // complete creates the project when none exists, and each later one adds a sheet.
            RedirectHelper.ConvertDownloadedFile(ui, conversionQueue, targetFile, project, false, (convertedFile) => {
                addNewSheetOrProject(convertedFile);
            });
        }

        void addNewSheetOrProject(FileX convertedFile)
        {
            // A project without a slide container is treated like no project at all. A fresh
            // project is created from this file, named after the file without its extension.
            if (project == null || TourManager.getSlideContainer(project) == null)
            {
                TourManager.newProject(convertedFile, out project, convertedFile.GetFileNameWithoutExtension());
            }
            else
            {
                TourManager.addAdditionalSheet(convertedFile, project, convertedFile.GetFileNameWithoutExtension());
            }
        }

        private static void newWarningDialog(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            // Adds the supported file types text as a warning under target.
            _ = target.aEx_addChild(f.newWarningText("Supported image file: .jpeg, .jpg, .pdf, .png"));
        }

        private static void downloadFileFromDropBoxV2(SimpleUiScreen ui, Boxit2.Responses.Metadata pickedFile, FileX targetFile, Action<string> downloadedFilePath)
        {
            // Progress starts at 0. Each progress callback truncates the reported value to an int
            // before multiplying by 80. Both the success path and the error callback leave the
            // entry at 100. The error path also logs the path.
            RenraVo.SimpleUi.Util.ProgressScreen.showProgress(downloadTaskName, 0, true, downloadingText);

            DropBoxClientV2.downloadFile(pickedFile, targetFile.getFullPath(),
                (requestID, path) => downloadedFilePath(path), (requestID, progress) => {
                    RenraVo.SimpleUi.Util.ProgressScreen.showProgress(downloadTaskName, ((int)progress) * 80, true, downloadingText);
                }, (requestID, path) => {
                    RenraVo.SimpleUi.Util.ProgressScreen.showProgress(downloadTaskName, 100, true, downloadingText);
                    Log.e("Error downloading data " + path);
                });
        }
    }
}
