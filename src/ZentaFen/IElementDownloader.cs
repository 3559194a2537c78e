/*
 * Fetches Image2d element records for a project and downloads their thumbnail and full image
 * files. Every API call is preceded by `getDownloadTokenIfneededV2`, which requests a JWT on the
 * main thread and stores it through `HoloUploadHelper` before the element requests run. Fetched
 * records are added to `IElementLiteDB`. Files are then downloaded either in sequence with
 * progress reports, or as tasks on a shared `TaskQueueV3` that are returned to the caller to
 * await.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.zenterio.model;
using Newtonsoft.Json;
using Sentry;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using ZentaFen;
using UcHoloplayer.DataModel;
using Image2d = com.zenterio.model.Image2d;
using Object = System.Object;
using CaldaDor.DataModel;

namespace ZentaFen {
    public static class IElementDownloader {
        /// <summary>
        /// Returns false only when there are no elements or no Image2d elements, and returns true
        /// in every other case, including when an exception is caught and logged. Only thumbnails
        /// are downloaded here, never full images.
        /// </summary>
        public static async System.Threading.Tasks.Task<bool> executeAllImage2dsThumbnailsTasks(Project proj, List<ChildrenElement> elements, Action<float> onOneTaskFinished = null) {
            if (elements.isNullOrEmpty()) {
                return false;
            }

            var images2dElements = elements.Where(x => x.type == "Image2d");
            if (images2dElements.isNullOrEmpty()) {
                return false;
            }

            var images2dToDownload = IElementLiteDB.instance(proj).iElementNotInTheList(images2dElements);
            // When the store reports nothing to fetch, thumbnails are still downloaded for the
            // Image2d entries it already holds.
            if (images2dToDownload.isNullOrEmpty()) {
                await IElementDownloader.downloadLocalThumbnailsIfNeeded(proj, elements);
                return true;
            }
            await IElementDownloader.getDownloadTokenIfneededV2(proj.id);
            try {
                var downloadedIElements = await IElementApiRoute.getAllImage2dElementsV2(proj.id, images2dToDownload);
                if (downloadedIElements.isNullOrEmpty()) {
                    return true;
                }

                for (var i = 0; i < downloadedIElements.Count; i++) {
                    IElementLiteDB.instance(proj).addIElement(downloadedIElements[i], true);
                    if (downloadedIElements[i].thumbnailUrl.isNullOrEmpty() == false) {
                        await IElementDownloader.downloadThumbnailImg2dV2(proj, downloadedIElements[i]);
                    }
                    // Progress is reported as a percentage after each element. For example, 3
                    // elements report about 33.3, 66.7 and 100.
                    onOneTaskFinished?.Invoke((float)(i + 1) / downloadedIElements.Count * 100);
                }
                return true;
            } catch(Exception e) {
                Log.e(e);
            }

            return true;
        }

        /// <summary>
        /// ask for all slides (including subslides) which images are missing for the downloader
        /// </summary>
        public static async System.Threading.Tasks.Task<List<System.Threading.Tasks.Task>> downloadImages2dIfneeded(Project proj, TaskQueueV3<bool> downloadQueue) {
            var ielementsToDownload = new List<ChildrenElement>();

            for (var i = 0; i < proj.getSlideContainer().slides.Count; i++) {
                Slide slide = proj.getSlideContainer().slides[i];
                //1. get all elements
                if (!slide.isFloorplanSlide() && slide.hasImage2dExcludeNodes()) {
                    ielementsToDownload.AddRange(slide.childrenUUIDs.elements);
                } else if (!slide.slideNodesV2.isNullOrEmpty()) {
                    for (var j = 0; j < slide.slideNodesV2.Count; j++) {
                        Slide node = slide.slideNodesV2[j];
                        if (!node.hasImage2dExcludeNodes()) {
                            continue;
                        }
                        ielementsToDownload.AddRange(node.childrenUUIDs.elements);
                    }
                }
            }
            // The returned tasks are only queued, not awaited, so the caller decides when to wait
            // for the downloads.
            return await IElementDownloader.addDownloadAllImages2dTasks(proj, ielementsToDownload, downloadQueue);
        }

        static System.Threading.Tasks.Task getDownloadTokenIfneededV2(string projId) {
            var task = new System.Threading.Tasks.TaskCompletionSource<bool>();

            // The token request is started on the main thread; the returned task finishes when the
            // JWT is stored. If the request throws, the returned task is faulted with that error.
            MainThread.InvokeAsync(() => getDownloadTokenIfNeededInMainThread(projId, task).LogTaskErrors());

            return task.Task;
        }

        static async System.Threading.Tasks.Task getDownloadTokenIfNeededInMainThread(string projId, System.Threading.Tasks.TaskCompletionSource<bool> s) {
            try {
                var jwt = await IElementApiRoute.jwtAuthorizationV2(projId);
                HoloUploadHelper.instance(true).addDownloadingJwtForProject(projId, jwt);
                // The result is set only after the JWT is stored, so callers waiting on the task
                // see the token already registered.
                s.SetResult(true);
            } catch (Exception e) {
                s.TrySetException(e);
                // The error is rethrown so that the task passed to `LogTaskErrors` also faults,
                // after the waiting caller has received the exception.
                throw;
            }
        }

        /// <summary>
        /// Elements are processed one at a time, and each thumbnail download finishes before the
        /// next one starts.
        /// </summary>
        static async System.Threading.Tasks.Task downloadLocalThumbnailsIfNeeded(Project proj, List<ChildrenElement> elements) {
            foreach (var child in elements) {
                var img2d = IElementLiteDB.instance(proj).getIElement(child.uuid) as Image2d;
                if (img2d != null && img2d.thumbnailUrl.isNullOrEmpty() == false) {
                    // Only stored Image2d elements with a non-empty thumbnailUrl are downloaded;
                    // elements of other types are skipped.
                    await IElementDownloader.downloadThumbnailImg2dV2(proj, img2d);
                }
            }
        }

        /// <summary>
        /// download a thumbnail image of a img2d
        /// </summary>
        static async System.Threading.Tasks.Task downloadThumbnailImg2dV2(Project proj, Image2d img2d) {
            // Thrown instead of skipped, so callers check for a thumbnail before calling.
            if (img2d == null || img2d.thumbnailUrl.isNullOrEmpty()) {
                throw new ArgumentNullException("img2d.thumbnailUrl");
            }

            await IElementManager.instance(proj).getIElementFileX(img2d).downloadFileAsyncV2(img2d.thumbnailUrl, true);
        }

        /// <summary>
        /// Returns an empty list when there are no elements, no store, or no records returned by
        /// the API. Otherwise it returns one queued task per fetched record.
        /// </summary>
        static async System.Threading.Tasks.Task<List<System.Threading.Tasks.Task>> addDownloadAllImages2dTasks(Project proj, List<ChildrenElement> ielementsToDownload, TaskQueueV3<bool> downloadQueue) {
            var download2DImageTasks = new List<System.Threading.Tasks.Task>();
            if (ielementsToDownload.isNullOrEmpty() || IElementLiteDB.instance(proj) == null) {
                return download2DImageTasks;
            }

            await getDownloadTokenIfneededV2(proj.id);

            var ieleemntUuids = ielementsToDownload.ConvertAll(x => x.uuid);
            var img2dsToDownload = await IElementApiRoute.getAllImage2dElementsV2(proj.id, ieleemntUuids);
            if (img2dsToDownload.isNullOrEmpty()) {
                return download2DImageTasks;
            }

            foreach (var img2d in img2dsToDownload) {
                try {
                    // A failure to store a record is logged, and its download is still queued.
                    IElementLiteDB.instance(proj).addIElement(img2d, true);
                } catch (Exception e) {
                    Log.e(e);
                }
                // Each task downloads the thumbnail first, but only if it has a URL, and then
                // always downloads the full image from `img2d.url`.
                download2DImageTasks.Add(downloadQueue.addBackgroundTask(async () => {
                    if (img2d.thumbnailUrl.isNullOrEmpty() == false) {
                        await downloadThumbnailImg2dV2(proj, img2d);
                    }
                    await downloadImg2d(proj, img2d);
                    return true;
                }));
            }

            return download2DImageTasks;
        }

        static async System.Threading.Tasks.Task downloadImg2d(Project proj, Image2d img2d) {
            await IElementManager.instance(proj).getIElementFileX(img2d, false).downloadFileAsyncV2(img2d.url, true);
        }
    }
}
