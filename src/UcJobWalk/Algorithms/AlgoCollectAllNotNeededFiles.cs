/*
 * Frees device storage for a project by deleting locally cached files that the server already
 * holds. deleteLocalDataFromProject is the entry point. A synced project has its folder cleared
 * except for JSON files, two named entries and each slide's extracted node folder. An unsynced
 * project at or above the hotspot threshold only gets a warning, and any other project is walked
 * slide by slide. For each slide, removeNotNeededFiles runs four depth-first passes in order
 * (slices, original images, thumbnails, then 2D images), each visiting child nodes before the
 * slide itself, and updates a progress screen between passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZentaFen;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using CaldaDor.DataModel;

namespace UcJobWalk.Algorithms
{
    public static class AlgoCollectAllNotNeededFiles
    {
        /// <summary>
        /// Floorplan slides are processed only once their nodes are in memory: if the slide has no
        /// nodes, or loading cannot supply them, the method returns before any deletion. Other
        /// slides go straight to the passes.
        /// </summary>
        public static async Task removeNotNeededFiles(this Slide slide, Project project)
        {
            if (slide.isFloorplanSlide())
            {
                if (slide.slideNodesCount() == 0) { return; }
                if (!slide.hasLoadedSlideNodes())
                {
                    SlideNodesLoader.ifPossibleLoadSlideNodesInto(slide);
                    if (!slide.hasLoadedSlideNodes()) { return; }
                }
            }

            FileX projectFolder = project.getProjectFolder(true);

            ProgressScreen.showProgress("startRemovingFiles", 0);
            slide.removeUploadedSlicesFromDeviceRecursively(projectFolder);

            ProgressScreen.showProgress("startRemovingFiles", 40);
            slide.removeUploadedOriginalImageFromDeviceRecursively(projectFolder);

            ProgressScreen.showProgress("startRemovingFiles", 60);
            slide.RemoveUploadedThumbnailsFromDeviceRecursively(projectFolder);

            ProgressScreen.showProgress("startRemovingFiles", 80);
            // The uuids still waiting for upload are gathered here, right before the 2D-image
            // pass, so that pass can skip their files. The call also creates the element manager
            // that the later deletions use.
            HashSet<string> notUploadedUuuids = GetNotUploadedUuids(project);
            await slide.RemoveUploaded2DImageFromDeviceRecursively(project, notUploadedUuuids);

            ProgressScreen.showProgress("startRemovingFiles", 100);
        }

        /// <summary>
        /// Deletes every top-level entry of the project folder except JSON files, the entries named
        /// floorplans and baseVersion, and the parent folder of each top-level slide's extracted
        /// node file. Example: children a.json, floorplans, x and y, where x holds a slide's
        /// extracted nodes, leave only y to be deleted.
        /// </summary>
        private static async Task RemoveAllLocalData(Project project)
        {
            ProgressScreen.showProgress("removeAllFiles", 0);
            var projectFolder = project.getProjectFolder(true);
            List<FileX> subfiles = projectFolder.getChildren();
            var slideContainer = await TourManager.getSlideContainerAsyncV2(project);
            var allStandartFiles = subfiles.Where(f => !f.hasFileExtension("json") 
                && f.getFileName() != "floorplans" && f.getFileName() != "baseVersion").ToList();
            ProgressScreen.showProgress("removeAllFiles", 33);
            foreach (var slide in slideContainer.slides)
            {
                allStandartFiles.Remove(slide.getExtractedSlideNodesFile(projectFolder).parentDir);
            }
            ProgressScreen.showProgress("removeAllFiles", 66);

            foreach (var file in allStandartFiles)
            {
                file.aEx_delete();
            }
            ProgressScreen.showProgress("removeAllFiles", 100);
        }

        /// <summary>
        /// Returns true when there was nothing to do or deletion ran, and false only when the
        /// warning dialog was shown instead. The order of checks matters: a synced project is
        /// cleared wholesale even if it is huge, while the hotspot threshold is checked only for
        /// projects that are not synced.
        /// </summary>
        internal static async Task<bool> deleteLocalDataFromProject(Project holo)
        {
            var sc = await TourManager.getSlideContainerAsyncV2(holo);
            if (sc == null || sc.slides.isNullOrEmpty()) return true;

            if (holo.isStatusSynced())
            {
                await RemoveAllLocalData(holo);
                return true;
            }

            if (sc.getHotspotSum() >= Constants.HUGE_PROJECT_MINIMUM_HOTSPOT_TOTAL)
            {
                return await WarnIfLocalChanges();
            }

            // The loader provider is registered before the per-slide walk and unregistered after
            // it, so it brackets all per-slide deletions.
            holo.registerSlideNodesLoaderProviderV2();

            // Slides are processed one at a time, and each await finishes before the next slide
            // starts.
            for (int wpI = 0; wpI < sc.slides.Count; wpI++)
            {
                await removeNotNeededFiles(sc.slides[wpI], holo);
            }
            holo.unregisterSlideNodesLoaderProvider();
            return true;
        }

        /// <summary>
        /// The returned task stays pending until the user dismisses the dialog. It then always
        /// completes with false, which deleteLocalDataFromProject passes on to its caller.
        /// </summary>
        private static async Task<bool> WarnIfLocalChanges()
        {
            TaskCompletionSource<bool> taskComplSource = new TaskCompletionSource<bool>();
            DialogBoxOverlayV2.showError(Tex.t("Upload changes"), Tex.t("You need to upload your changes before freeing up local storage space on your device."), Tex.t("Okay"), () => { taskComplSource.SetResult(false); });
            return await taskComplSource.Task;
        }

        /// <summary>
        /// Returns the uuids of all element mutations queued for upload. The result is empty, not
        /// null, when the element database has no instance. The element manager is created here if
        /// missing; deleteIElementFileXIfPossible later calls IElementManager.instance and relies
        /// on it existing.
        /// </summary>
        private static HashSet<string> GetNotUploadedUuids(Project project)
        {
            var elementManager = IElementManager.instance(project);
            if (elementManager == null)
            {
                IElementManager.initIElementManager(project);
            }
            HashSet<com.zenterio.model.IElementMutation> ielSetToUpload = new HashSet<com.zenterio.model.IElementMutation>();
            ielSetToUpload = IElementLiteDB.instance(project)?.getIElementsToUpload();
            HashSet<string> notUploadedUuids = new HashSet<string>();

            if (ielSetToUpload != null)
            {
                foreach (var item in ielSetToUpload)
                {
                    notUploadedUuids.Add(item.uuid);
                }
            }
            return notUploadedUuids;
        }

        /// <summary>
        /// Visits child nodes before the slide itself and awaits each one, so 2D images are removed
        /// depth-first in node order.
        /// </summary>
        private static async Task RemoveUploaded2DImageFromDeviceRecursively(this Slide slide, Project project, HashSet<string> notUploadedUuids)
        {
            if (slide.hasSlideNodes())
            {
                for (int wpI = 0; wpI < slide.slideNodesV2.Count; wpI++)
                {
                    await slide.slideNodesV2[wpI].RemoveUploaded2DImageFromDeviceRecursively(project, notUploadedUuids);
                }
            }

            await slide.Remove2DImageFromDevice(project, notUploadedUuids);
        }

        /// <summary>
        /// Cleans two sources of 2D images: element uuids listed under childrenUUIDs, and nodes
        /// that show an image element, whose command file and its thumbnail are deleted as well.
        /// Any uuid in notUploadedUuids is skipped in both cases, so pending uploads keep their
        /// files.
        /// </summary>
        private static async Task Remove2DImageFromDevice(this Slide slide, Project project, HashSet<string> notUploadedUuids)
        {
            if (slide == null)
            {
                return;
            }

            if (slide.childrenUUIDs != null && !slide.childrenUUIDs.elements.isNullOrEmpty())
            {

                foreach (ChildrenElement child in slide.childrenUUIDs.elements)
                {
                    if (!notUploadedUuids.Contains(child.uuid))
                    {
                        deleteIElementFileXIfPossible(project, child.uuid);
                    }
                }
            }

            if (!slide.nodes.isNullOrEmpty())
            {
                foreach (var node in slide.nodes)
                {
                    if (node.isShowImageElement() && !notUploadedUuids.Contains(node.modelGUID))
                    {
                        // The local path is resolved asynchronously from the node's command, and
                        // the thumbnail path is then derived from that file.
                        FileX localFile = new FileX(await LoadProjectExtension.getFileNameForCommandFileV2(node.command), true);
                        localFile.aEx_delete();
                        ImageLoader.getThumbnailPathForFile(localFile).aEx_delete();
                        deleteIElementFileXIfPossible(project, node.modelGUID);
                    }
                }
            }
        }

        /// <summary>
        /// Removes both file variants of an element (the second call passes true). Nothing happens
        /// if the uuid is unknown to the element database or is no 2D image.
        /// </summary>
        private static void deleteIElementFileXIfPossible(Project project, string uuid)
        {
            var ie = IElementLiteDB.instance(project)?.getIElement(uuid);
            // Both the runtime type and the stored type string must match before anything is
            // deleted.
            if (ie is com.zenterio.model.Image2d && ie.type == "Image2d")
            {
                IElementManager.instance(project).getIElementFileX(ie).aEx_delete();
                IElementManager.instance(project).getIElementFileX(ie, true).aEx_delete();
            }
        }

        /// <summary>
        /// Method recursively iterating over the wp and all children and deleting the thumbnail files if uploaded
        /// </summary>
        private static void RemoveUploadedThumbnailsFromDeviceRecursively(this Slide slide, FileX projectFolder)
        {
            if (slide.hasSlideNodes())
            {
                for (int wpI = 0; wpI < slide.slideNodesV2.Count; wpI++)
                {
                    slide.slideNodesV2[wpI].RemoveUploadedThumbnailsFromDeviceRecursively(projectFolder);
                }
            }

            slide.RemoveThumbnailFromDevice(projectFolder);
        }

        /// <summary>
        /// Deletes each of the two thumbnail names that is present separately, and only while the
        /// project folder exists. A slide without markerV3 is skipped even if it has a
        /// thumbnailUrl.
        /// </summary>
        private static void RemoveThumbnailFromDevice(this Slide slide, FileX projectFolder)
        {
            if (slide == null || slide.markerV3 == null || (slide.markerV3.thumbnail.isNullOrEmpty() && slide.thumbnailUrl.isNullOrEmpty()))
            { // pictures cannot be deleted if there is not at least a thumbnail or a thumbnailUrl
                return;
            }

            if (projectFolder.exists)
            {
                if (!slide.markerV3.thumbnail.isNullOrEmpty())
                {
                    LoadProjectExtension.getThumbnailFile(slide, projectFolder, slide.sId, slide.markerV3.thumbnail).aEx_delete();
                }
                if (!slide.thumbnailUrl.isNullOrEmpty())
                {
                    LoadProjectExtension.getThumbnailFile(slide, projectFolder, slide.sId, slide.thumbnailUrl).aEx_delete();
                }
            }
        }

        private static void removeUploadedOriginalImageFromDeviceRecursively(this Slide slide, FileX projectFolder)
        {
            if (slide.hasSlideNodes())
            {
                for (int wpI = 0; wpI < slide.slideNodesV2.Count; wpI++)
                {
                    slide.slideNodesV2[wpI].removeUploadedOriginalImageFromDeviceRecursively(projectFolder);
                }
            }

            slide.removeUploadedOriImgFromDevice(projectFolder);
        }

        /// <summary>
        /// Deletes the file named after the marker in the slice download folder, then removes the
        /// folder once it is empty. The slice pass deletes that same folder only when it is empty,
        /// so whichever pass removes the last file also removes the folder. A folder that is
        /// already gone is skipped by the exists check.
        /// </summary>
        private static void removeUploadedOriImgFromDevice(this Slide slide, FileX projectFolder)
        {
            if (slide == null || slide.markerV3 == null || slide.markerV3.originImageUrl.isNullOrEmpty() || slide.markerV3.name.isNullOrEmpty())
            { // OriginImages cannot be deleted if there is no originImageUrl and no name
                return;
            }

            FileX sliceDownloadFolder = slide.markerV3.getDownloadFolderForSlices(projectFolder);
            if (sliceDownloadFolder.exists)
            {
                sliceDownloadFolder.getChild(slide.markerV3.name).aEx_delete();

                if (sliceDownloadFolder.getChildren().isNullOrEmpty())
                {
                    sliceDownloadFolder.aEx_delete();
                }
            }
        }

        /// <summary>
        /// Public entry for the slice pass. It recurses over slideNodesV2 whenever that list has
        /// entries, then handles the slide itself.
        /// </summary>
        public static void removeUploadedSlicesFromDeviceRecursively(this Slide slide, FileX projectFolder)
        {
            if (!slide.slideNodesV2.isNullOrEmpty())
            {
                for (int wpI = 0; wpI < slide.slideNodesV2.Count; wpI++)
                {
                    slide.slideNodesV2[wpI].removeUploadedSlicesFromDeviceRecursively(projectFolder);
                }
            }
            slide.removeUploadedSlicesFromDevice(projectFolder);
        }

        /// <summary>
        /// Returns false when the slide has no slice packs. The download folder is computed from
        /// the marker again for each pack.
        /// </summary>
        private static bool removeUploadedSlicesFromDevice(this Slide slide, FileX projectFolder)
        {
            if (slide == null || slide.markerV3 == null || slide.markerV3.slices.isNullOrEmpty())
            {
                return false;
            }

            foreach (var slicePack in slide.markerV3.slices)
            {
                slicePack.removeUploadedSlicesFromDevice(slide.markerV3.getDownloadFolderForSlices(projectFolder));
            }
            return true;
        }

        /// <summary>
        /// The folder parameter receives the slice download folder, not the project folder. A pack
        /// that still lists localSources is left alone and returns false. Otherwise the hashed file
        /// for each source index is deleted if present; for example, three sources delete the files
        /// for indices 0, 1 and 2.
        /// </summary>
        private static bool removeUploadedSlicesFromDevice(this SlicePack slicePack, FileX projectFolder)
        {
            if (slicePack == null || !projectFolder.isNotNullAndExists())
            {
                return false;
            }

            if(!slicePack.localSources.isNullOrEmpty())
            {
                return false;
            }

            if (!slicePack.sources.isNullOrEmpty() && slicePack.localSources.isNullOrEmpty())
            {
                for (int sourcesI = 0; sourcesI < slicePack.sources.Count; sourcesI++)
                {
                    FileX sourceFile = slicePack.getSliceHashedFileName(sourcesI, projectFolder);

                    if (sourceFile.isNotNullAndExists())
                        sourceFile.aEx_delete();
                }
            }

            // Delete folder if empty
            if (projectFolder.getChildren().isNullOrEmpty())
            {
                projectFolder.aEx_delete();
            }

            return true;
        } // removeUploadedSlicesFromDevice
    }
}
