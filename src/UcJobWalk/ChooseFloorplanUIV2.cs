/*
 * Lets the user choose where a floorplan sheet comes from (camera photo, file browser, Dropbox,
 * map, iOS photo library or a bundled gridline image) and turns the chosen image into a sheet of
 * the project before opening the sheet preview. createUi loads the prefab, wires each option
 * button through the shared uiMap, and registers an "OnChooseFloorplan" event handler for the
 * lifetime of the target. Files from that event, the photo library and chooseFloorplan all pass
 * through onFilePicked, which checks the extension. onFilePickedAsync then converts PDFs to PNG,
 * writes a resized copy into the project's resizedFloorplan folder and shows SheetPreviewUIV2. The
 * project field is shared state: it is replaced through TourManager.newProject's out parameter
 * when it has no slide container yet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UcGoogleAnalytics;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.ListUi;
using static RenraVo.SimpleUi.UI.ListUi.CrudListFactory;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.Util.Images;
using RenraVo.SimpleUi.android;
using UcCamera.TakePhoto;
using ZentaFen;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static UcGoogleAnalytics.AnalyticsHelper;
using static RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast;
using Application = UnityEngine.Application;
using LocationInfo = UnityEngine.LocationInfo;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk
{
    /// <summary>
    /// A UiScreen whose createUi builds everything under the given target; the constructor only
    /// stores the project and enables multi-sheet selection.
    /// </summary>
    public class ChooseFloorplanUIV2 : UiScreen
    {
        private const float IMAGE_SPACING = 0.01f;

        /// <summary>
        /// Starts as the constructor argument; floorplanImageToProject and the multi-file import
        /// overwrite it through TourManager.newProject's out parameter when it has no slide
        /// container, so later screens receive the new project.
        /// </summary>
        private Project project;

        /// <summary>
        /// Passed as the sheet name by floorplanImageToProject; being static, its value is shared
        /// by every instance of this screen.
        /// </summary>
        private static string pickedFloorplanName;
        /// <summary>
        /// Set to true in the constructor; turns on multi-select in the file browser and is handed
        /// on to the Maps and Dropbox screens.
        /// </summary>
        private bool allowMultiSheets;

        /// <summary>
        /// Kept so OnChooseFloorplan, which the event bus calls with only a string, can still pass
        /// a screen to onFilePicked.
        /// </summary>
        private RenraVo.SimpleUi.SimpleUiScreen ui;
        private GameObject uiGo;
        private UiInjectionLinkMap uiMap;

        public ChooseFloorplanUIV2(Project holo)
        {
            project = holo;

            var user = UserManager.Instance.loggedInUser;

            allowMultiSheets = true;
        }
        
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            // uiMap must be built here before any setup method runs, because every option wires
            // its button through it.
            uiGo = target.aEx_addChild(RenraVo.SimpleUi.Util.IO.loadPrefab("ChooseFloorplanUIV2"));
            uiMap = uiGo.createUiInjectionLinkMap();
            this.ui = ui;

            uiMap.setupButton("button-back", (a) => { ui.cancelAndCloseScreen(); });

            var vertical = uiMap.getTargetComp<GameObject>("vertical");

            setupTakeAPhotoOption(ui, f, vertical);

            setupPickAFileOption(ui, f, vertical);

            setupDropBoxOption(ui, f, vertical);

            setupGMapsOption(ui, f, vertical);

            setupPhotoLibraryOption(ui, f, vertical);

            setupGridLineOption(ui, f, vertical);

            // attaching the life cycle listener
            target.aEx_GetOrAddComponent<LifecycleListener>().setup(
                () =>
                {
                    // Every listener for the event is removed before this target's is added, so
                    // one delivered path reaches only this screen; the second callback removes
                    // this target's listener again.
                    EventBus.RemoveAllEventListenersForEvent("OnChooseFloorplan");
                    EventBus.AddEventListener<string>(target, "OnChooseFloorplan",
                        OnChooseFloorplan);
                },
                () => { EventBus.RemoveEventListener(target, "OnChooseFloorplan"); },
                null);
        }

        /// <summary>
        /// The click starts a permission coroutine and logs the analytics event at once, so the
        /// event is tracked whether or not access is granted; only a granted request opens the
        /// capture flow.
        /// </summary>
        private void setupTakeAPhotoOption(SimpleUiScreen ui, SimpleUiFactory f, GameObject vertical)
        {
            uiMap.setupButton("takeAPhotoGO",
                (a) =>
                {
                    MainThread.startCoroutine(checkCameraAccess((bool allowed) =>
                    {
                        if (allowed)
                        {
                            // The file name has one-second resolution, so captures in different
                            // seconds get different files in the projects folder, while two
                            // captures within the same second get the same name.
                            var tmpPhoto = LoadProjectExtension.getHoloProjectsFolder()
                                .getChild(ServerDate.getLocalDateTime().ToString("yyyy-MM-dd-HH-mm-ss") + ".jpg");

                            // TakePhoto calls proceedWithCamConnectAndSheetPreviewUi with the
                            // captured file once capture finishes; the leveler option is requested
                            // for the camera view.
                            TakePhoto.startCapturePhotoProcess(ui, tmpPhoto, proceedWithCamConnectAndSheetPreviewUi,
                                withLeveler: true);
                        }
                        else
                        {
                            // When access is denied, no capture starts and only this overlay text
                            // explains how to enable the camera.
                            TransparentOverlay.showOverlay((tui, tf, ttarget) =>
                            {
                                tf.initTransformStretchMiddle(ttarget.aEx_addChild(
                                    tf.newText(
                                        "The app doesn't have an access permission to the camera.\nPlease enable the camera access in the phone privacy settings."
                                            .t())));
                            }, true, true, height: 200);
                        }
                    }));
                    
                    // GA: track
                    AnalyticsHelper.TrackEventV2("sheet", "select type",
                        withContext("take photo"));
                });
        }

        /// <summary>
        /// Capture callback: a missing file shows a toast and stops before the project is touched;
        /// otherwise the photo becomes a sheet and the next screen opens.
        /// </summary>
        private void proceedWithCamConnectAndSheetPreviewUi(SimpleUiScreen ui, FileX takenPhoto)
        {
            if (takenPhoto.isNotNullAndExists() == false)
            {
                Toast.show("Image does not exist: {0}".t(takenPhoto));
                return;
            }

            floorplanImageToProject(takenPhoto);

            SheetPreviewUIV2.showNextScreenAction(ui, project);
        }

        /// <summary>
        /// Waits for the permission dialog, then 0.1 seconds, and then reads the authorization
        /// state, invoking the callback exactly once with true or false.
        /// </summary>
        private IEnumerator checkCameraAccess(Action<bool> onAllowed)
        {
            yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
            yield return new WaitForSeconds(0.1f);

            if (Application.HasUserAuthorization(UserAuthorization.WebCam))
            {
                // Use the web cam
                onAllowed?.Invoke(true);
            }
            else
            {
                onAllowed?.Invoke(false);
            }
        }

        private void setupGridLineOption(SimpleUiScreen ui, SimpleUiFactory f, GameObject vertical)
        {
            var img = uiMap.getTargetComp<GameObject>("image-gridline");

            uiMap.setupButton("gridline",
                (a) =>
                {
                    // The bundled gridline texture is written out as gridline.jpg in the projects
                    // folder, so the same file path is reused on every click and kept in the
                    // static fileToShow.
                    var result2 = IO.loadAsset<Texture2D>("UcJobWalk/gridline");

                    var gridlineJpgFileName = "gridline.jpg";
                    fileToShow = new FileX(LoadProjectExtension.getHoloProjectsFolder(), gridlineJpgFileName);

                    IO.saveTextureAsJpg(result2, fileToShow);

                    // A failure while adding the sheet is only logged, so the preview screen below
                    // still opens.
                    try
                    {
                        floorplanImageToProject(fileToShow);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError("err: " + e);
                    }

                    // GA: track
                    AnalyticsHelper.TrackEventV2("sheet", "select type",
                        withContext("grid"));

                    SheetPreviewUIV2.showNextScreenAction(ui, project);
                });
        }

        private void setupGMapsOption(SimpleUiScreen ui, SimpleUiFactory f, GameObject vertical)
        {
            uiMap.setupButton("mapLine",
                (a) =>
                {
                    // Disabled location only produces a toast; the map screen is opened either
                    // way.
                    if (Input.location.isEnabledByUser == false)
                    {
                        Toast.show("Please turn on GPS on your device.".t());
                    }

                    ui.show(new GoogleMapsUIV2(project, allowMultiSheets));

                    // GA: track
                    AnalyticsHelper.TrackEventV2("sheet", "select type",
                        withContext("maps"));
                });
        }

        /// <summary>
        /// Builds the analytics properties with one "source" key, e.g. withContext("grid") gives
        /// {"source": "grid"}.
        /// </summary>
        private Dictionary<string, object> withContext(string selectedType)
        {
            var props = new Dictionary<string, object>();
            props.AddOrReplace("source", selectedType);
            return props;
        }

        private void setupDropBoxOption(SimpleUiScreen ui, SimpleUiFactory f, GameObject vertical)
        {
            uiMap.setupButton("dropBoxLine",
                (a) =>
                {
                    // Icon resource paths for the Dropbox browser, passed to its constructor in
                    // the order folder-up, folder, file.
                    Dictionary<string, string> urlsToOverrideSimpleUi = new Dictionary<string, string>
                    {
                        { "FolderUp", "RenraVo/SimpleUi/Icons/white/ic_folder_up_white" },
                        { "Folder", "RenraVo/SimpleUi/Icons/white/ic_folder_white2" },
                        { "File", "RenraVo/SimpleUi/Icons/white/ic_file_white" }
                    };

                    var drBox = new UcJobWalk.UI.DropboxJWUI(project, allowMultiSheets,
                        urlsToOverrideSimpleUi["FolderUp"],
                        urlsToOverrideSimpleUi["Folder"],
                        urlsToOverrideSimpleUi["File"]);

                    ui.show(drBox);

                    // GA: track
                    AnalyticsHelper.TrackEventV2("sheet", "select type",
                        withContext("dropbox"));
                });
        }

        private void setupPhotoLibraryOption(SimpleUiScreen ui, SimpleUiFactory f, GameObject vertical)
        {
            // The photo library button's GameObject is active only on iOS; the picker starts in
            // the user-facing folder and hands the chosen file to onFilePicked.
            uiMap.setupButton("photoLibrary",
                    (a) =>
                    {
                        FileX onlyImgFile = IO.getFolderForUserFriendlyInteraction();
                        ImagePicker imagePicker = new ImagePicker(onlyImgFile, onFilePicked);
                        ui.show(imagePicker);

                        // GA: track
                        AnalyticsHelper.TrackEventV2("sheet", "select type",
                            withContext("ios img gallery"));
                    })
                .gameObject.aEx_SetActive(SystemHelper.is_iOS());
        }

        private void setupPickAFileOption(SimpleUiScreen ui, SimpleUiFactory f, GameObject vertical)
        {
            uiMap.setupButton("pickAFileGO",
                (a) =>
                {
                    // GA: track
                    AnalyticsHelper.TrackEventV2("sheet", "select type",
                        withContext("file browser"));

                    // The browser starts at the user-facing folder;
                    // JWConstants.jobWalkFloorplanValidType below limits which files it lists.
                    FileX onlyImgFile = IO.getFolderForUserFriendlyInteraction();

                    // Multi-select follows allowMultiSheets; sorting and a select-none entry are
                    // turned off.
                    var crudListConfig = new CrudListConfig(
                        multipleSelected: allowMultiSheets,
                        withSorting: false,
                        withSelectNone: false);

                    // Every list item's icon is tinted with the factory's accent colour whenever
                    // its row is updated.
                    crudListConfig.onUiForItemUpdated =
                        (CrudListItem i, Text name, Text descr, Image uiIcon) =>
                        {
                            uiIcon.color = f.usedColors.colorAccent;
                        };

                    // Two footers are built from the same prefab, one for single and one for
                    // multiple selection; both buttons invoke triggerItemsSelected, which passes
                    // the current selection to selectFilesFromBrowserAction.
                    var footerSingle = IO.loadPrefab("FileBrowserFooterPrefab");
                    var footerUiMapSingle = footerSingle.createUiInjectionLinkMap();
                    footerUiMapSingle.setupTextLocalized("footer-text", "IMPORT 1 FILE AS SHEET");
                    footerUiMapSingle.setupButton("FileBrowserFooterPrefab",
                        l => { crudListConfig.triggerItemsSelected.Invoke(); });

                    // ---

                    var footerMulti = IO.loadPrefab("FileBrowserFooterPrefab");
                    var footerUiMapMulti = footerMulti.createUiInjectionLinkMap();
                    footerUiMapMulti.setupTextLocalized("footer-text", "IMPORT FILES AS SHEETS");
                    footerUiMapMulti.setupButton("FileBrowserFooterPrefab",
                        l => { crudListConfig.triggerItemsSelected.Invoke(); });

                    // ---

                    crudListConfig.singleSelectFooter = footerSingle;
                    crudListConfig.multiSelectFooter = footerMulti;

                    ui.show(new FileBrowserUiV2<FileXitem>(
                            new FileXitem(onlyImgFile),
                            crudListConfig,
                            JWConstants.jobWalkFloorplanValidType,
                            selectFilesFromBrowserAction: (sui, selectedItems) =>
                            {
                                var selIt = selectedItems;

                                // With exactly one selection a PDF is converted and previewed from
                                // the converter callback, returning true before conversion ends;
                                // any other file is previewed directly and ui.show's result is
                                // returned.
                                if (selIt.Count() == 1)
                                {
                                    var fileXitem = (FileX)selIt.First().first;

                                    // if pdf => convert to png
                                    if (fileXitem.extension.Equals("pdf", StringComparison.OrdinalIgnoreCase))
                                    {
                                        PdfConverter.convertToPng(fileXitem,
                                            jpgImage =>
                                            {
                                                ui.show(new SheetPreviewUIV2(project, jpgImage));
                                            });

                                        return true;
                                    }

                                    return ui.show(new SheetPreviewUIV2(project, (FileX)selIt.First().first));
                                }

                                // With several selections each file becomes a sheet in order: with
                                // no project yet, the first creates one named with its full file
                                // name, and the rest are added as sheets named without extension,
                                // e.g. three files give one new project plus two added sheets.
                                selIt.ForEach(fp =>
                                {
                                    var fileXitem = (FileX)fp.first;

                                    // Checked on every item, because newProject on the first item
                                    // sets project and later items must be appended to it.
                                    if (project?.getSlideContainer() == null)
                                    {
                                        TourManager.newProject(fileXitem, out project, fileXitem.getFileName());
                                    }
                                    else
                                    {
                                        TourManager.addAdditionalSheet(fileXitem, project,
                                            fileXitem.GetFileNameWithoutExtension());
                                    }
                                });

                                // Files added here are not converted or resized; they go straight
                                // to the project before the next screen opens.
                                SheetPreviewUIV2.showNextScreenAction(ui, project);

                                return true;
                            },
                            onItemSelectUiFooterUpdated: (config, selected) =>
                            {
                                // Only the multi-select footer text changes, e.g. 3 selected shows
                                // "IMPORT 3 FILES AS SHEETS"; the single footer keeps its fixed
                                // text.
                                if (selected > 1)
                                {
                                    footerUiMapMulti.setupTextLocalized("footer-text",
                                        "IMPORT {0} FILES AS SHEETS", selected);
                                }
                            }
                        )
                    );
                });
        }

        /// <summary>
        /// A null project or one without a slide container gets a new project built from the image;
        /// otherwise the image is appended as another sheet, in both cases named with
        /// pickedFloorplanName.
        /// </summary>
        private void floorplanImageToProject(FileX floorplanImage)
        {
            if (project?.getSlideContainer() == null)
            {
                TourManager.newProject(floorplanImage, out project, pickedFloorplanName);
            }
            else
            {
                TourManager.addAdditionalSheet(floorplanImage, project, pickedFloorplanName);
            }
        }

        /// <summary>
        /// Static, so shared by all instances; the gridline option stores its generated file here.
        /// </summary>
        static FileX fileToShow;
        static GameObject pleaseWaitTextGO;
        static UnityAction<GameObject> onRotateImgPreview;
        static GameObject onRotateIcon;
        static Texture2D floorplanToShowTexture;

        private void OnChooseFloorplan(string intentData)
        {
            // The event payload is treated as a file path.
            FileX selectedFile = new FileX(intentData);

            onFilePicked(selectedFile, ui); // check for image type in onFilePicked
        }

        /// <summary>
        /// Public entry point that runs the same validation and import path as the event and the
        /// photo library.
        /// </summary>
        public void chooseFloorplan(FileX selectedFile, RenraVo.SimpleUi.SimpleUiScreen ui)
        {
            onFilePicked(selectedFile, ui);
        }

        private void convertSelectedFile(FileX selectedFile, Action<FileX> completion)
        {
            // The extension is lowered first, so "PDF" and "pdf" both go to the converter and the
            // completion receives the PNG; other files are passed through unchanged.
            if (selectedFile.extension.ToLower().Equals("pdf"))
            {
                PdfConverter.convertToPng(selectedFile, pngImage => { completion?.Invoke(pngImage); });
            }
            else
            {
                completion?.Invoke(selectedFile);
            }
        }

        private Task<RenraVo.SimpleUi.Util.FileX> convertPdfToPngTask(RenraVo.SimpleUi.Util.FileX srcFile)
        {
            // The converter's callback completes the task, so an await on it resumes only when
            // that callback runs; non-PDF files complete it immediately.
            var res = new TaskCompletionSource<FileX>();

            if (srcFile.extension.ToLower().Equals("pdf"))
            {
                PdfConverter.convertToPng(srcFile, pngImage => { res.SetResult(pngImage); });
            }
            else
            {
                res.SetResult(srcFile);
            }

            return res.Task;
        }

        private bool onFilePicked(FileX selectedFile, RenraVo.SimpleUi.SimpleUiScreen ui)
        {
            // The file must exist and have an extension in the valid-type list, compared in lower
            // case; otherwise the toast lists the supported types and false is returned.
            if (selectedFile.isNotNullAndExists()
                && JWConstants.jobWalkFloorplanValidType.ContainsUsingToLower(selectedFile.extension))
            {
                // The async import runs without being awaited, with errors logged, so true means
                // the import has started, not that it succeeded.
                onFilePickedAsync(selectedFile, ui).LogTaskErrors();
                return true;
            }

            Toast.show("Supported image file: .jpeg, .jpg, .pdf, .png");
            return false;
        }

        private async Task onFilePickedAsync(FileX selectedFile, SimpleUiScreen ui)
        {
            // The progress screen is shown at 0 before conversion and again at 100 under the same
            // key once the converted file is available.
            ProgressScreen.showProgress("converting file", 0, true, "Preparing the file\nPlease wait...".t(), 30000);

            FileX convertedFile = await convertPdfToPngTask(selectedFile);

            ProgressScreen.showProgress("converting file", 100, true, "Preparing the file\nPlease wait...".t(), 30000);

            // JPGs go through the GPU resize into "<name>_resized.jpg"; every other converted file
            // goes to the PNG branch with a "<name>_resized" target that has no extension.
            if (isFileJpg(convertedFile))
            {
                FileX resizedFloorplan = getResizedSheetFolder()
                    .getChild(convertedFile.GetFileNameWithoutExtension() + "_resized.jpg");

                ProgressScreen.showProgress("resizing img", 0, true, "Please wait...".t(), 30000);
                JpgHelper.getResizedImageTextureGPU(convertedFile, resizedFloorplan,
                    (resizedImg) =>
                    {
                        ProgressScreen.showProgress("resizing img", 100, true, "Please wait...".t(), 30000);

                        // A missing resized image closes this screen and reports the failure
                        // instead of opening the preview.
                        if (resizedImg.isNotNullAndExists())
                        {
                            ui.show(new SheetPreviewUIV2(project, resizedImg));
                        }
                        else
                        {
                            ui.cancelAndCloseScreen();
                            Toast.show("Can't import a sheet!".t());
                        }
                    });
            }
            else
            {
                FileX resizedFloorplan = getResizedSheetFolder()
                    .getChild(convertedFile.GetFileNameWithoutExtension() + "_resized");

                resizePNGfile(convertedFile, resizedFloorplan,
                    resizedFile =>
                    {
                        // The preview is opened through MainThread.InvokeAsync, so the screen
                        // change runs on the main thread whichever thread calls back.
                        MainThread.InvokeAsync(() => { ui.show(new SheetPreviewUIV2(project, resizedFile)); }, false);
                    });
            }
        }

        /// <summary>
        /// Resizes per platform: Android delegates and passes onFinished along; iOS resizes
        /// synchronously and reports the resized file; on other platforms a resized PNG is written
        /// but the callback receives the original convertedFile.
        /// </summary>
        private void resizePNGfile(FileX convertedFile, FileX resizedFloorplan, Action<FileX> onFinished)
        {
            if (SystemHelper.isAndroid())
            {
                AndroidUtils.resizePngFile(convertedFile, resizedFloorplan, onFinished);
            }
            else if (SystemHelper.isIos())
            {
                iOSUtils.CreateResizedImage(
                    convertedFile.path,
                    resizedFloorplan.path,
                    4096,
                    90,
                    iOSUtils.ImageFormat.PNG);

                onFinished?.Invoke(resizedFloorplan);
            }
            else
            {
                ImageUtils.createResizedPng(convertedFile, resizedFloorplan, 4096);
                onFinished?.Invoke(convertedFile);
            }
        }

        private static bool isFileJpg(FileX convertedFile)
        {
            // A case-sensitive substring test: "jpg" and "jpeg" match, while "JPG" does not and is
            // sent down the PNG branch.
            return convertedFile.extension.Contains("jpg") || convertedFile.extension.Contains("jpeg");
        }

        private FileX getResizedSheetFolder()
        {
            // Uses the current project's folder, so a new project created earlier in the flow
            // determines where resized sheets go; the folder is created on first use.
            var folder = LoadProjectExtension.getProjectFolder(project).getChild("resizedFloorplan");
            if (folder.isNotNullAndExists() == false)
            {
                folder.createDir();
            }

            return folder;
        }
    }
}
