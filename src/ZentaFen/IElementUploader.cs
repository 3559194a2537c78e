/*
 * Uploads locally changed 2D image elements of a project to the backend and keeps the local
 * element database in step. updateProjectUuidIfNeeded first makes sure the upload token matches
 * the project and that the project has a uuid, which becomes the root id of all mutable elements.
 * addIElementsUploadTasks reads pending mutations from IElementLiteDB and puts one task per
 * mutation on the shared upload queue. New elements, or elements whose image file changed, go
 * through file upload, thumbnail upload and backend creation. Modified elements are patched, and
 * deleted ones are removed in the backend. After a successful create or update, the element is
 * written to the local DB and its mutation record is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.zenterio.model;
using static HoloUpload;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using CaldaDor.DataModel;
using TaskQueueV3 = RenraVo.SimpleUi.Util.TaskQueueV3<bool>;

namespace ZentaFen {
    public class IElementUploader {
        /// <summary>
        /// Returns true only when a uuid was newly assigned, so the caller knows the project and
        /// its elements changed; returns false when the project already had one. Throws
        /// IElementUploadException if the server hands back an empty uuid.
        /// </summary>
        public static async Task<bool> updateProjectUuidIfNeeded(Project holoProj) {
            // The token is fetched again when the current upload token was issued for a different
            // project id.
            if (HoloUploadHelper.instance().getProjectIdOfUploadingJwtToken() != holoProj.id) {
                await IElementApiRoute.addUploadJwtTokenWithRetryV2(holoProj.id, 10);
            }
            if (holoProj.uuid.isNullOrEmpty()) {
                var projUuid = await getProjectUuid(holoProj.id, holoProj
                    .name);
                if (projUuid.isNullOrEmpty()) {
                    throw new UploadExceptions.IElementUploadException(holoProj.id,
                        "updateProjectUuidIfNeeded: Returned project uuid is null or empty!");
                }

                //project uuid is rootId of db
                holoProj.uuid = projUuid;
                // Every mutable element is re-rooted to the new project uuid, so later uploads
                // belong to this project.
                IElementLiteDB.instance(holoProj)
                    .updateRootIdForAllMutableElements(holoProj.uuid);
                //db still not saved here!
                return true;
            }

            return false;
        }

        /// <summary>
        /// The server call runs through MainThread.Invoke, and its result is bridged back with a
        /// TaskCompletionSource. Errors are caught inside the lambda and passed on with
        /// SetException, so they surface at the await below.
        /// </summary>
        internal static async Task<string> getProjectUuid(string projId,
            string projectName) {
            var tcs = new TaskCompletionSource<string>();
            MainThread.Invoke(async () => {
                try {
                    // An id of "-1" or an empty id means the project has no server counterpart, so
                    // a new section is created with a fresh GUID and the project name; otherwise a
                    // new root id is requested for the existing id.
                    if (projId == "-1" || projId.isNullOrEmpty()) {
                        var sectionElement =
                            await IElementApiRoute.createNewSectionWithRetry(
                                System.Guid.NewGuid().ToString(), projectName);
                        tcs.SetResult(sectionElement.uuid);
                    } else {
                        var sectionElement = await IElementApiRoute
                            .createNewDBRootIdFromServerWithRetry(projId);
                        tcs.SetResult(sectionElement.uuid);
                    }
                } catch (Exception ex) {
                    tcs.SetException(ex);
                }
            });
            return await tcs.Task;
        }

        /// <summary>
        /// Returns the queued tasks; the list is empty when there is no DB instance (the ?. yields
        /// null) or nothing is pending.
        /// </summary>
        internal static IEnumerable<Task<bool>> addIElementsUploadTasks(
            Project proj, TaskQueueV3 uploadQueue) {
            var uploadTasks = new List<Task<bool>>();
            var iElementMutations = IElementLiteDB.instance(proj)
                ?.getIElementsToUpload();
            if (iElementMutations.isNullOrEmpty()) {
                return uploadTasks;
            }

            foreach (var iElementMutation in iElementMutations) {
                var iElement = IElementLiteDB.instance(proj).getIElement(
                    iElementMutation.uuid);
                var image2d = iElement as Image2d;
                // A deleted element's row is gone; its mutation still carries the deletion.
                if (iElement == null && (bool) iElementMutation.modifiedFieldLists.getValue("deleted", false)) {
                    uploadTasks.Add(uploadQueue.addTask(
                        updateModified2dImageElement(proj, iElementMutation.uuid, 0, iElementMutation.modifiedFieldLists)));
                }
                // Only Image2d elements are queued; mutations of other element types stay in the
                // DB untouched.
                if (image2d != null) {
                    var hasUploadedImageFile =
                        iElementMutation.modifiedFieldLists.ContainsKey(
                            "localImagePath");
                    // A "localImagePath" key in the modified fields means the image file itself
                    // changed, which needs a full upload like a new element.
                    var isNewElement =
                        iElementMutation.status == "New";
                    if (isNewElement || hasUploadedImageFile) {
                        //we have to upload the image file
                        if (!isNewElement && hasUploadedImageFile) {
                            Log.e(
                                "iElementMutation has wrong status! will be handled as IElementMutation_Status_NEW");
                        }


                        // image2d and iElement are the same object, so the creator id set here is
                        // part of what uploadNew2dImageIElement sends.
                        if (iElement.creatorId.isNullOrEmpty()) {
                            iElement.creatorId = UserManager.InstanceV2()
                                .loggedInUser.userId;
                        }

                        //we have to upload the image file
                        uploadTasks.Add(uploadQueue.addTask(
                            uploadNew2dImageIElement(proj, image2d)));
                    } else if (iElementMutation.status == "Modified") {
                        //patch image
                        uploadTasks.Add(uploadQueue.addTask(
                            updateModified2dImageElement(proj,
                                iElementMutation.uuid,
                                iElement.modifiedAt,
                                iElementMutation.modifiedFieldLists)));
                    }
                }
            }

            return uploadTasks;
        }

        /// <summary>
        /// Deletion path: the mutation record is removed whether the backend call succeeds or
        /// fails, and true is returned, so a failed deletion is not sent again later. Update path:
        /// the backend result replaces the local element, and on failure the exception is rethrown
        /// so the queued task faults and the mutation stays.
        /// </summary>
        static async Task<bool> updateModified2dImageElement(Project proj,
            string uuid, long modifiedAt,
            Dictionary<string, object> modifiedData) {
            var isDeleted = (bool) modifiedData.getValue("deleted", false);
            if (isDeleted) {
                //this 2d image element has been deleted and should now be deleted in backend too
                try {
                    await IElementApiRoute.deleteImage2dInBackendWithRetry(uuid);
                    IElementLiteDB.instance(proj).removeMutationIElement(uuid);
                } catch (Exception e) {
                    Log.e("Error by deletion of Image2D " + uuid +
                          " for project " + proj.id + ". Exception: " + e);
                    IElementLiteDB.instance(proj).removeMutationIElement(uuid);
                }

                return true;
            } else {
                //this 2d image element has been updated
                try {
                    var updatedImg =
                        await IElementApiRoute
                            .updateImage2dInBackendWithRetry(uuid,
                                modifiedAt,
                                modifiedData);
                    updateBothLocalIElementLists(proj, updatedImg);
                    return true;
                } catch (Exception e) {
                    Log.e("Error when updating the Image2D " + uuid +
                          " for project " + proj.id + ". Exception: " + e);
                    // Rethrowing keeps the mutation in the DB, so the patch is attempted again on
                    // a later upload run.
                    throw e;
                }
            }
        }

        /// <summary>
        /// The mutation is dropped only after the local DB accepted the updated element; if the
        /// update fails, the mutation stays and will be uploaded again.
        /// </summary>
        static void updateBothLocalIElementLists(Project proj, Image2d img2d) {
            if (IElementLiteDB.instance(proj).updateIElement(img2d)) {
                //remove all modifiedFieldLists for this object because it was now uploaded
                IElementLiteDB.instance(proj)
                    .removeMutationIElement(img2d.uuid);
            } else {
                Log.e("Failed to update local DB!");
            }
        }

        /// <summary>
        /// The files are uploaded first so that the element already carries url and thumbnailUrl
        /// when it is created in the backend. The element the backend returns then replaces the
        /// local copy.
        /// </summary>
        static async Task<bool> uploadNew2dImageIElement(Project proj,
            Image2d image2dToUpload) {
            try {
                await uploadImageAndThumbnailFile(proj, image2dToUpload);
                //create image object in backend
                var img =
                    await IElementApiRoute.uploadNewImage2dToBackendWithRetry(
                        image2dToUpload);

                //update modifiedAt and save it
                updateBothLocalIElementLists(proj, img);

                return true;
            } catch (Exception e) {
                Log.e("Upload of new Image 2D " + image2dToUpload.uuid +
                      " not possible. Error: " + e);
                throw e;
            }
        }

        /// <summary>
        /// Returns early when both URLs are set. With no url, the full file is uploaded and then
        /// the thumbnail; a missing full file makes the element invalid and throws. With a url but
        /// no thumbnail, only the thumbnail is uploaded.
        /// </summary>
        static async Task<bool> uploadImageAndThumbnailFile(Project proj,
            Image2d image2dToUpload) {
            if (!image2dToUpload.url.isNullOrEmpty() &&
                !image2dToUpload.thumbnailUrl.isNullOrEmpty()) {
                //already uploaded. everything done!
                return true;
            }

            if (image2dToUpload.url.isNullOrEmpty()) {
                var pathToFullFile =
                    new FileX(image2dToUpload.localImagePath, true);
                if (pathToFullFile.isNotNullAndExists()) {
                    //full size image exists
                    var uploadFileResp =
                        await HoloRestHelper.uploadFileV3(pathToFullFile,
                            HoloRestHelper.jpgFor(proj));
                    // localImagePath is cleared only after the thumbnail step, because
                    // uploadImageThumbnailIfNeededV2 may need it to build the thumbnail from the
                    // original file.
                    image2dToUpload.url = uploadFileResp.uploadUrl;
                    await uploadImageThumbnailIfNeededV2(proj,
                        image2dToUpload); //still need thumbnail too
                    image2dToUpload.localImagePath = null;

                    return true;
                } else {
                    //probably not pulled with the complete history and so not all files were downloaded
                    //-> Make this image invalid
                    var parentSlide = TourManager.getSlideContainer(proj)
                        .getParentSlideForElement(image2dToUpload.uuid);
                    // Only the first child entry with this uuid is removed, and only when a parent
                    // slide is found.
                    if (parentSlide != null) {
                        var removeIndex =
                            parentSlide.childrenUUIDs.elements.FindIndex(
                                x => x.uuid == image2dToUpload.uuid);
                        if (removeIndex >= 0) {
                            parentSlide.childrenUUIDs.elements.RemoveAt(
                                removeIndex);
                        }
                    }

                    // The element is stored locally before the throw; if the DB update succeeds,
                    // its mutation is removed, so this element is not picked up again.
                    updateBothLocalIElementLists(proj, image2dToUpload);

                    throw new Exception(
                        "Failed uploading 2D Image! Full file doesn't exist for Image 2D " +
                        image2dToUpload.uuid + "!");
                }
            } else {
                if (image2dToUpload.thumbnailUrl.isNullOrEmpty()) {
                    //full file exists, but thumbnail doesn't -> upload thumbnail
                    await uploadImageThumbnailIfNeededV2(proj,
                        image2dToUpload);
                    image2dToUpload.localImagePath = null;

                    return true;
                }

                return true;
            }
        }

        /// <summary>
        /// The cached file from IElementManager is uploaded as the thumbnail when it exists.
        /// Otherwise a thumbnail is generated from localImagePath, and if neither exists an
        /// exception is thrown.
        /// </summary>
        static async Task uploadImageThumbnailIfNeededV2(Project proj,
            Image2d image2dToUpload) {
            //check if thumbnail exist -> full file exists but thumbnail not
            var fileWithCache =
                IElementManager.instance(proj)
                    .getIElementFileX(image2dToUpload);
            if (fileWithCache.isNotNullAndExists()) {
                //create thumbnail on server side from alread downloaded full content
                await uploadImageThumbnailAndSetThumbnailURL(proj,
                    image2dToUpload, fileWithCache);
            } else {
                //need localImagePath to get the original file
                var localImgPath = new FileX(image2dToUpload.localImagePath, true);
                if (localImgPath.isNotNullAndExists()) {
                    //create thumbnail and upload it
                    await createThumbnailAndUpload(proj, image2dToUpload,
                        localImgPath);
                } else {
                    throw new Exception(
                        "Can't create thumbnail since the full image does not exist for 2D Image " +
                        localImgPath.getFullPath());
                }
            }
        }

        /// <summary>
        /// Wraps the callback-based ImageLoader in a Task. Once the thumbnail is created, the
        /// cached file for the element is uploaded, and that upload's fault, cancellation or
        /// success is copied into the returned task. The returned task completes only through this
        /// callback.
        /// </summary>
        static Task<bool> createThumbnailAndUpload(Project proj,
            Image2d image2dToUpload, FileX pathToFullFile) {
            var tcs = new TaskCompletionSource<bool>();
            IoC.injectComp<ImageLoader>(pathToFullFile)
                .createThumbnailFor(pathToFullFile, () => {
                    var thumbnailFileWithCache =
                        IElementManager.instance(proj)
                            .getIElementFileX(image2dToUpload);
                    uploadImageThumbnailAndSetThumbnailURL(proj,
                            image2dToUpload, thumbnailFileWithCache)
                        .ContinueWith(task => {
                            if (task.IsFaulted) {
                                // task.Exception is an AggregateException, so awaiting callers
                                // receive that aggregate rather than the inner error.
                                tcs.SetException(task.Exception);
                            } else if (task.IsCanceled) {
                                tcs.SetCanceled();
                            } else {
                                tcs.SetResult(true);
                            }
                        });
                }, 320);
            return tcs.Task;
        }

        static async Task uploadImageThumbnailAndSetThumbnailURL(Project proj,
            Image2d image2dToUpload, FileX pathToThumbnailFile) {
            //create thumbnail on server side from alread downloaded full content
            var uploadFileResp =
                await HoloRestHelper.uploadFileV3(pathToThumbnailFile,
                    HoloRestHelper.jpgFor(proj));
            // The URL is stored on the element before the check, so an empty value is kept there
            // as well as causing the throw.
            image2dToUpload.thumbnailUrl = uploadFileResp.uploadUrl;
            if (image2dToUpload.thumbnailUrl.isNullOrEmpty()) {
                throw new Exception(
                    "ThumbnailURL of already uploaded Image2D is null or empty. Uploaded thumbnail: " +
                    pathToThumbnailFile.getFullPath());
            }
        }

        /// <summary>
        /// Callback form: reports true when a thumbnail URL is set after the upload, and false on
        /// error. Without a cached file it uploads nothing and only reports whether the element
        /// already has a thumbnail URL.
        /// </summary>
        [Obsolete("Use uploadImageThumbnailIfNeededV2")]
        static void uploadImageThumbnailIfNeeded(Project proj,
            Image2d image2dToUpload, Action<bool> onUploaded) {
            //check if thumbnail exist -> full file exists but thumbnail not
            var fileWithCache =
                IElementManager.instance(proj)
                    .getIElementFileX(image2dToUpload);
            if (fileWithCache.isNotNullAndExists()) {
                //create thumbnail on server side from alread downloaded full content
                HoloRestHelper.uploadFileV2(fileWithCache,
                    HoloRestHelper.jpgFor(proj), (uploadThumbnailUrl,
                        md5hashThumbnail) => {
                        image2dToUpload.thumbnailUrl = uploadThumbnailUrl;
                        onUploaded?.Invoke(
                            !image2dToUpload.thumbnailUrl.isNullOrEmpty());
                    }, (error) => {
                        Log.e(error);
                        onUploaded?.Invoke(false);
                    });
            } else {
                onUploaded?.Invoke(
                    !image2dToUpload.thumbnailUrl.isNullOrEmpty());
            }
        }

        /// <summary>
        /// Sends the project legacy id as a change to the section element, with lastModifiedAt as
        /// clientVersion. onUploaded runs on success and also after the retries fail, so the caller
        /// continues either way.
        /// </summary>
        internal static void updateLegacyIdIfNeeded(string uuid, string projId,
            long lastModifiedAt, Action onUploaded) {
            var body = new Dictionary<string, object>();
            body.Add("clientVersion", lastModifiedAt);
            var changes = new RequestBodyChanges();
            changes.projectLegacyId = projId;
            body.Add("changes", changes); //add section data to body

            IElementApiRoute.updateSectionElementWithRetry(uuid, body,
                (sectionElement) => { onUploaded?.Invoke(); }, (exception, i) => {
                    //after all retries do nothing so we can continue other actions
                    onUploaded?.Invoke();
                });
        }
    }
}
