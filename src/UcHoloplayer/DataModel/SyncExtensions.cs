using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.Photosphere;
using UcHoloplayer.Util;
using ZentaFen;

namespace UcHoloplayer.DataModel
{
    /// <summary>
    /// Download and sync of a project with the backend: its slide container (.holo zip), the
    /// assets needed offline (floor plans, 360 slices, node files, spot maps, 2D images) and the
    /// check for online changes.
    /// </summary>
    public static class SyncExtensions
    {
        /// <summary>
        /// Reads the project from the server and takes over its properties. A synced project with a
        /// newer online version gets HasOnlineChanges; a project with local changes is queued for
        /// upload.
        /// </summary>
        public static async Task syncProject(this Project proj)
        {
            if (!proj.hasValidId())
            {
                return;
            }
            var remote = (await proj.downloadRemoteHoloProjectV2(null)).data;
            var onlineIsNewer = remote.modifiedAt > proj.modifiedAt;
            proj.updateProjectValues(remote);
            proj.saveToJson();
            proj.SaveProjectQuotasToFile();
            if (proj.isStatusWhereLocalChangesPossible())
            {
                proj.setProjToPendingUpload();
            }
            else if (proj.isStatusSynced() && onlineIsNewer)
            {
                proj.setStatus(HoloStatus.HasOnlineChanges);
            }
        }

        /// <summary>
        /// Downloads the slide container and, unless only the layout is wanted, every asset needed
        /// offline; the project is Synced afterwards.
        /// </summary>
        public static async Task syncProjectAndAssetsV2(this Project proj, bool downloadLayoutOnly)
        {
            proj.setStatus(HoloStatus.Downloading, Tex.t("Downloading..."));
            var downloadQueue = new TaskQueueV3<bool>(HoloUploadHelper.instance().getDownloadTaskScheduler());
            HoloUploadHelper.instance().addToDownloadQueuePool(proj, downloadQueue);
            try
            {
                var slideContainer = await proj.downloadNeededSlideJsonV3(proj.getProjectFolder(), downloadQueue);
                proj.setSlideContainer(slideContainer);
                if (!downloadLayoutOnly)
                {
                    await proj.downloadSelectedAssetsProjectV2(downloadQueue);
                }
                proj.lastDownloadedAt = DateTime.UtcNow.toUnixTimestamp();
                proj.setStatusToSynced();
            }
            catch (Exception e)
            {
                proj.setStatusToDownloadError(Tex.t("Project was not fully downloaded"));
                throw Log.e(e);
            }
        }

        /// <summary>
        /// Downloads the project's .holo zip, unpacks its slides.json into projectFolder, brings it
        /// to the latest data model and loads the slide nodes stored outside it.
        /// </summary>
        public static async Task<SlideContainer> downloadNeededSlideJsonV3(this Project proj, FileX projectFolder, TaskQueueV3<bool> downloadQueue)
        {
            var holoZip = await proj.downloadZippedSlideContainerFileAsHoloV2(projectFolder);
            var unzipped = new TaskCompletionSource<bool>();
            ZipHelperV2.unzipAsync(holoZip, projectFolder, new FutureCallback<FileX>(future => unzipped.SetResult(true)));
            await unzipped.Task;
            holoZip.aEx_delete();

            var slideContainer = projectFolder.getChild(SlideContainer.SLIDE_JSON_FILE).loadJsonFile<SlideContainer>();
            slideContainer.updateToLatestDatamodel(proj);
            await SlideSplittingHelper.downloadAndLoad25SlideContainer(projectFolder, slideContainer);
            return slideContainer;
        }

        /// <summary>
        /// Queues the download of every asset the slides need offline and waits for all of them.
        /// </summary>
        public static async Task downloadSelectedAssetsProjectV2(this Project proj, TaskQueueV3<bool> downloadQueue)
        {
            var slideContainer = TourManager.getSlideContainer(proj);
            var projectFolder = proj.getProjectFolder();
            var downloads = new List<Task>();
            // A new project has no slides yet (null): nothing to download.
            foreach (var slide in slideContainer.getSlidesNeededToWorkOffline(proj) ?? new HashSet<Slide>())
            {
                var floorplan = slide.floorplanDetails;
                if (floorplan != null && !floorplan.url.isNullOrEmpty())
                {
                    downloads.Add(downloadQueue.addBackgroundTask(async () =>
                    {
                        await floorplan.downloadFloorplan(projectFolder, 60);
                        return true;
                    }));
                }
                var marker = slide.markerV3;
                if (marker != null && !marker.slices.isNullOrEmpty())
                {
                    foreach (var slicePack in marker.slices)
                    {
                        downloads.Add(downloadQueue.addBackgroundTask(async () =>
                        {
                            await slicePack.executeDownloadSliceTasksIfNeeded(marker.getDownloadFolderForSlices(projectFolder));
                            return true;
                        }));
                    }
                }
                if (!slide.nodes.isNullOrEmpty())
                {
                    foreach (var node in slide.nodes)
                    {
                        if (node.is2dObject() && !node.fileUrl.isNullOrEmpty())
                        {
                            downloads.Add(downloadQueue.addBackgroundTask(async () =>
                            {
                                await projectFolder.getChild(node.fileUrl.aEx_GetSHA1Hash()).downloadFileAsyncV2(node.fileUrl, true);
                                return true;
                            }));
                        }
                    }
                }
            }
            DogWalkDataModel.createSpotMapDownloadTasksIfNeeded(slideContainer, projectFolder, downloadQueue);
            downloads.AddRange(await IElementDownloader.downloadImages2dIfneeded(proj, downloadQueue));
            await Task.WhenAll(downloads);
        }

        /// <summary>
        /// Queues the download of the viewer installers (Windows 64/32 bit, macOS) into
        /// targetFolder, for handing a project over on a drive.
        /// </summary>
        public static void createDownloadTaskForInstallers(TaskQueueV3<bool> downloadQueue, Project project, Action<Exception> onError, FileX targetFolder)
        {
            foreach (var installerUrl in new[] { Constants.holoViewerWin64InstallerUrl, Constants.holoViewerWin32InstallerUrl, Constants.holoViewerMacOSInstallerUrl })
            {
                downloadQueue.addBackgroundTask(async () =>
                {
                    try
                    {
                        await targetFolder.getChild(installerUrl.Substring(installerUrl.LastIndexOf('/') + 1)).downloadFileAsyncV2(installerUrl, true, 600);
                        return true;
                    }
                    catch (Exception e)
                    {
                        onError(e);
                        return false;
                    }
                });
            }
        }
    }
}
