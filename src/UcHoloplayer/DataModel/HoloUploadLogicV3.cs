/*
 * Drives a project upload in a fixed order: uploadProjectSC waits for all slicing on the
 * processing queue, then for every asset upload on the upload queue, and only then zips the slide
 * container and uploads it. The passes walk the slide container and hand work to TaskQueueV3
 * queues. Each queued task writes its returned URL straight into the model element it read, and
 * the empty-URL and existing-file checks make a second run skip what has already gone up. Videos
 * go separately, one file after another, through chunked signed-URL uploads that save each URL so
 * an interrupted file can resume.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.Controller;
using ZentaFen;
using static HoloUpload;
using ZentaFen.Controller;
using UcRest;

namespace UcHoloplayer.DataModel
{
    /// <summary>
    /// Upload of a project: slicing of new 360 photos, upload of every local asset through signed
    /// URLs, upload of the zipped slide container, the project properties and the 360 videos.
    /// </summary>
    public static class HoloUploadLogicV3
    {
        /// <summary>
        /// Slices and uploads all local assets, then uploads the zipped slides.json and stores its
        /// URL as the project's fileUrl.
        /// </summary>
        public static async Task uploadProjectSC(Project proj)
        {
            var slideContainer = TourManager.getSlideContainer(proj);
            var projectFolder = proj.getProjectFolder();
            // Awaited before the upload pass, so that pass starts only after every slicing task
            // has finished and its checks see the finished results.
            await executeAllProcessingTasksV2(slideContainer, HoloUploadHelper.instance().newParentProcessingQueue(proj), projectFolder);
            await executeAllUploadingTasksForSlideContainer(proj, projectFolder, HoloUploadHelper.instance().newUploadQueue(proj));

            // Made only after both passes are awaited, so the uploaded URLs are already written
            // into the model it is built from.
            var holoFile = slideContainer.createHoloFile(projectFolder);
            var response = await HoloRestHelper.uploadFileV3(holoFile, HoloRestHelper.zipFor(proj));
            holoFile.aEx_delete();
            // fileUrl is set only after the upload returns; a failed upload throws before this
            // line and leaves fileUrl unchanged.
            proj.fileUrl = response.uploadUrl;
        }

        /// <summary>
        /// Queues the slicing of every 360 photo that is not sliced yet and waits for all of them.
        /// </summary>
        public static async Task executeAllProcessingTasksV2(SlideContainer slideContainer, TaskQueueV3<bool> processingQueue, FileX projectFolder)
        {
            var slicingTasks = new List<Task<bool>>();
            slideContainer.visit(elem =>
            {
                // Only slides that have a markerV3 and report that they are ready for slicing get
                // tasks; the others are skipped.
                if (elem is Slide slide && slide.markerV3 != null && slide.isValidToSlice())
                {
                    slicingTasks.Add(slide.markerV3.addSlicingTasksIfNeededV2(processingQueue));
                }
                return true;
            });
            // WhenAll waits for every task; if any task failed, the await throws after all of them
            // have finished.
            await Task.WhenAll(slicingTasks);
        }

        /// <summary>
        /// Uploads every asset that has a local file but no URL yet (thumbnails, slices, floor plans,
        /// node files, spot maps, 2D images) and writes the returned URLs into the model.
        /// </summary>
        public static async Task executeAllUploadingTasksForSlideContainer(Project proj, FileX projectFolder, TaskQueueV3<bool> uploadQueue)
        {
            var slideContainer = TourManager.getSlideContainer(proj);
            var uploadTasks = new List<Task<bool>>();
            slideContainer.visit(elem =>
            {
                switch (elem)
                {
                    case Slide slide:
                        // Each case queues work only when the URL is still empty and the local
                        // file exists, so a rerun skips assets that are already done.
                        if (slide.thumbnailUrl.isNullOrEmpty() && slide.localThumbnail.isNotNullAndExists())
                        {
                            uploadTasks.Add(uploadQueue.addBackgroundTask(async () =>
                            {
                                slide.thumbnailUrl = (await HoloRestHelper.uploadFileV3(slide.localThumbnail, HoloRestHelper.jpgFor(proj))).uploadUrl;
                                return true;
                            }));
                        }
                        break;
                    case SlicePack slicePack:
                        // Any mismatch in count re-uploads the whole pack: with 6 local sources
                        // and 4 URLs, all 6 go up again and replace the list. The uploads run one
                        // after another, so sources[i] stays the URL of localSources[i].
                        if (!slicePack.localSources.isNullOrEmpty() && (slicePack.sources == null || slicePack.sources.Count != slicePack.localSources.Count))
                        {
                            uploadTasks.Add(uploadQueue.addBackgroundTask(async () =>
                            {
                                var sources = new List<string>();
                                foreach (var localSource in slicePack.localSources)
                                {
                                    sources.Add((await HoloRestHelper.uploadFileV3(localSource, HoloRestHelper.jpgFor(proj))).uploadUrl);
                                }
                                // Assigned only after every source is up, so a failure partway
                                // through leaves the old sources unchanged.
                                slicePack.sources = sources;
                                return true;
                            }));
                        }
                        break;
                    case Floorplan floorplan:
                        if (floorplan.url.isNullOrEmpty() && floorplan.localPathToFloorplanImg.isNotNullAndExists())
                        {
                            uploadTasks.Add(uploadQueue.addBackgroundTask(async () =>
                            {
                                var response = await HoloRestHelper.uploadFileV3(floorplan.localPathToFloorplanImg, HoloRestHelper.jpgFor(proj));
                                floorplan.url = response.uploadUrl;
                                // The md5 hash is kept alongside the URL, and renameWithUrl is
                                // called only after url is set.
                                floorplan.md5hash = response.md5hash;
                                floorplan.renameWithUrl(projectFolder);
                                return true;
                            }));
                        }
                        break;
                    case Node node:
                        // Only 2D-model nodes upload their local source; other node types go
                        // straight on to the issue check.
                        if (node.type == Node.TYPE_2D_MODEL && node.fileUrl.isNullOrEmpty() && node.localSrc.isNotNullAndExists())
                        {
                            uploadTasks.Add(uploadQueue.addBackgroundTask(async () =>
                            {
                                node.fileUrl = (await HoloRestHelper.uploadFileV3(node.localSrc, HoloRestHelper.jpgFor(proj))).uploadUrl;
                                return true;
                            }));
                        }
                        var issue = node.markupData?.issue;
                        // There is no URL check here. A repeat upload is avoided because the local
                        // thumbnail is deleted and its path cleared once the upload succeeds.
                        if (issue != null && issue.thumbnailLocalSource.isNotNullAndExists())
                        {
                            uploadTasks.Add(uploadQueue.addBackgroundTask(async () =>
                            {
                                issue.thumbnail = (await HoloRestHelper.uploadFileV3(issue.thumbnailLocalSource, HoloRestHelper.jpgFor(proj))).uploadUrl;
                                issue.thumbnailLocalSource.aEx_delete();
                                issue.thumbnailLocalSource = null;
                                return true;
                            }));
                        }
                        break;
                }
                return true;
            });
            // Spot maps and IElements join the same list, so the single WhenAll waits for them
            // too.
            uploadTasks.AddRange(DogWalkDataModel.createSpotMapUploadTasksIfNeeded(proj, projectFolder, uploadQueue));
            uploadTasks.AddRange(IElementUploader.addIElementsUploadTasks(proj, uploadQueue));
            await Task.WhenAll(uploadTasks);
        }

        public static async Task<HoloResponse> uploadProjectProperties(Project proj)
        {
            // Converts the project by writing it as JSON and reading that back as a ProjectUpload,
            // so only what ProjectUpload reads from the project's JSON is sent.
            var projectUpload = IO.newDefaultJsonReader().Read<ProjectUpload>(IO.newDefaultJsonWriter().Write(proj));
            return await HoloRestHelper.uploadProjectProperties(projectUpload);
        }

        /// <summary>
        /// Creates the project in the given group of a company and hands on the server's answer (the
        /// created project as data, or its error); null when no answer came.
        /// </summary>
        public static Task<HoloResponse> uploadProjectPropertiesWithGroupV2(Project proj, string userId, string groupId, string companyId)
        {
            // Turns the request's callbacks into a task. TrySetResult lets whichever callback
            // fires first complete it, and a later callback does not throw.
            var s = new TaskCompletionSource<HoloResponse>();
            var response = HoloRestHelper.sendProjectPropertiesWithGroup(proj, userId, groupId, companyId);
            // An empty body gives null, so callers must treat null as "no answer" rather than
            // expect a fault.
            response.onResult = req => s.TrySetResult(req.downloadHandler.text.isNullOrEmpty() ? null : Rest.castTo<HoloResponse>(req.downloadHandler.text));
            // Errors also complete the task with null instead of faulting it.
            response.onError = e => s.TrySetResult(null);
            return s.Task;
        }

        public static async Task UploadAll360Videos(Project proj)
        {
            var videos = TourManager.GetVideoToUploadList(proj);
            if (videos.isNullOrEmpty())
            {
                return;
            }
            // Iterates a snapshot, so videos removed from the project's list inside Upload360Video
            // do not disturb the loop.
            foreach (var video in videos.ToList())
            {
                // Videos go one at a time, each with its own CancellationTokenSource, which is not
                // cancelled here, and a progress callback that does nothing.
                await Upload360Video(proj, video.id, new CancellationTokenSource(), progress => { });
            }
        }

        /// <summary>
        /// Uploads every local file of the video in chunks (resuming from a saved signed URL), then
        /// registers the video with the project API and removes it from the project's video list.
        /// </summary>
        public static async Task Upload360Video(Project proj, long videoId, CancellationTokenSource cancel, Action<float> onProgress)
        {
            var video = proj.GetVideoToUploadFromVideoList(videoId);
            var chunkFolder = proj.GetFolderToSaveBackupChunks();
            // A snapshot, because each finished file is removed from listOfLocalVideoFiles inside
            // the loop. A null list means there are no files, and the code goes straight to
            // registering the video.
            var localFiles = video.listOfLocalVideoFiles?.ToList() ?? new List<FileX>();
            for (var i = 0; i < localFiles.Count; i++)
            {
                var localFile = localFiles[i];
                // A signed URL saved by an earlier, interrupted run is reused, so the upload
                // continues against it; a new URL is requested only when none was saved. Saving
                // right away means that a crash during the upload still leaves the URL to resume
                // from.
                var signedUrl = video.LoadBackupChunkFromFile(chunkFolder, localFile) ?? await GetSignedUrlForChunks(proj, localFile);
                video.SaveBackupForChunks(chunkFolder, localFile, signedUrl);
                // A copy of i made for each iteration, so the progress callback always uses this
                // file's index.
                var fileIndex = i;
                var response = await UploadBigFileViaSignedUrl.UploadBigFileToSignedUrlWithChunks(localFile, signedUrl,
                    progress => onProgress((fileIndex + progress) / localFiles.Count), cancel);

                video.listOfUploadedVideoFiles = video.listOfUploadedVideoFiles ?? new List<Pair<VideoToUploadMetaData, string>>();
                video.listOfUploadedVideoFiles.Add(new Pair<VideoToUploadMetaData, string>(new VideoToUploadMetaData
                {
                    recordingTimeStamp = video.metaData.recordingTimeStamp,
                    videoLengthInSec = video.metaData.videoLengthInSec,
                    md5Hash = response.md5hash,
                    sizeInBytes = localFile.sizeInBytes,
                    fileName = localFile.getFileName(),
                    extension = video.metaData.extension,
                    videoWidth = video.metaData.videoWidth,
                    videoHeight = video.metaData.videoHeight
                }, response.uploadUrl));
                // Each finished file leaves the local list and loses its URL backup, and the video
                // is written back to the project before the next file starts, so a rerun begins at
                // the first file not yet uploaded.
                video.listOfLocalVideoFiles.Remove(localFile);
                video.RemoveBackupFile(chunkFolder, localFile);
                proj.ReplaceVideoInVideoList(video);
            }

            // Registered only after every file is uploaded; the video leaves the list only if this
            // call returns without throwing.
            await video.SendAddVideoOrAddVideoRawMutation(proj.id);
            proj.DeleteVideoFromVideoList(video);
        }

        /// <summary>
        /// Asked for with the project's upload token, fetched first when the stored one is another project's.
        /// </summary>
        public static async Task<SignedURLResponseV2> GetSignedUrlForChunks(Project proj, FileX localVideoFile)
        {
            // A fresh upload token is fetched, with 10 as the retry count, only when the stored
            // token belongs to another project.
            if (HoloUploadHelper.instance().getProjectIdOfUploadingJwtToken() != proj.id)
            {
                await IElementApiRoute.addUploadJwtTokenWithRetryV2(proj.id, 10);
            }
            var context = HoloRestHelper.Mp4For(proj);
            // The file's size goes along with the request fields from Mp4For.
            context["fileSize"] = localVideoFile.sizeInBytes.ToString();
            return await UploadViaSignedUrl.GetSignedUrlV3(context);
        }
    }
}
