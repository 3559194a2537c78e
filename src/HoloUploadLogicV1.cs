/*
 * Extension methods on Slide, MarkerV3, SlicePack and Floorplan that check whether a slide's
 * assets have URLs, and that upload a slide's sliced 360 images and its thumbnail through
 * HoloFileUploadQueue. uploadSlicesAndThumbnail starts the chain. Each SlicePack is uploaded: a
 * pack with dimX 1 as a single file, other packs as one queue entry per slice, and the resulting
 * URLs are written into the pack's sources list. Once every pack reports allAssetsUploaded, the
 * continuation from onAllSlicePacksUploaded makes and uploads a thumbnail if the slide has none.
 * setMarkerName then names the marker and calls the caller's completion action. The sources and
 * uploadedLocalSources collections of each pack are the shared state that the upload callbacks
 * fill in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UcHoloplayer.DataModel;
using static HoloUpload;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.UI;
using UcHoloplayer.UI;
using UnityEngine;
using UnityEngine.Events;

public  static class HoloUploadLogicV1 {

    /// <summary>
    /// True when the slide has local photos but lacks a thumbnail URL or fully uploaded slices, or
    /// when any child in slideNodesV2 is pending; the recursion walks the whole node tree and stops
    /// at the first pending slide.
    /// </summary>
    [Obsolete("use slide.allAssetsUploaded() instead")]
    public static bool hasPendingUploadItems(this Slide s) {
        if (s.hasOneOrMoreLocalPhotos() && !s.hasUploadedInformation())
            return true;

        if (s.slideNodesV2 == null)
            return false;

        foreach (Slide ss in s.slideNodesV2) {
            if (ss.hasPendingUploadItems())
                return true;
        }

        return false;
    }

    [Obsolete("use slide.allAssetsUploaded() instead")]
    public static bool hasUploadedInformation(this Slide slide) {
        return !slide.thumbnailUrl.isNullOrEmpty() && slide.markerV3.hasUploadedInformation();
    }

    [Obsolete("use markerV3.allAssetsUploaded() instead")]
    internal static bool hasUploadedInformation(this MarkerV3 markerV3) {
        if (!markerV3.thumbnail.isNullOrEmpty() && markerV3.hasAllSlicesUploaded())
            return true;

        return false;
    }

    /// <summary>
    /// A looser test than hasAllSlicesUploaded: a single pack with a non-empty sources list is
    /// enough to return true, even if other packs have none.
    /// </summary>
    [Obsolete("Use .allAssetsUploaded() instead")]
    public static bool isUrlAvailable(this MarkerV3 markerV3) {
        if(markerV3.slices.isNullOrEmpty())
            return false;

        foreach (SlicePack sliceSetup in markerV3.slices) {
            if (!sliceSetup.sources.isNullOrEmpty())
                return true;
        }
        return false;
    }

    [Obsolete("Use .allAssetsUploaded() instead")]
    public static bool allSlicesUploaded(this Slide slide) {
        if (slide.markerV3 == null || slide.markerV3.slices.isNullOrEmpty())
            return false;

        //CHECK if sources equals localSources
        for (int i = 0; i < slide.markerV3.slices.Count; i++) {
            // Only the counts are compared. Two uploaded URLs against two local files passes even
            // if the URLs belong to other files, and a null sources list counts as not uploaded.
            if (slide.markerV3.slices[i].sources == null || slide.markerV3.slices[i].sources.Count != slide.markerV3.slices[i].localSources.Count) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Every pack needs a non-empty sources list, and every entry in it must be non-empty. One
    /// empty URL anywhere fails the whole marker, and a marker with no packs counts as not
    /// uploaded.
    /// </summary>
    [Obsolete("Use .allAssetsUploaded() instead")]
    public static bool hasAllSlicesUploaded(this MarkerV3 markerV3) {
        if (markerV3.slices.isNullOrEmpty())
            return false;

        //CHECK SPHERES SOURCES
        for (int i = 0; i < markerV3.slices.Count; i++) {
            if (markerV3.slices[i].sources.isNullOrEmpty())
                return false;

            for (int slpnr = 0; slpnr < markerV3.slices[i].sources.Count; slpnr++) {
                if (markerV3.slices[i].sources[slpnr].isNullOrEmpty())
                    return false;
            }
        }

        //ALL CHECKS PASSED
        return true;
    }


   [Obsolete("Use .allAssetsUploaded() instead")]
    internal static bool hasOnlineFloorplan(this Floorplan floorplan) {

        // Only checks that a URL is set, not that it is non-empty.
        return floorplan != null && floorplan.url != null;
        
    }

    /// <summary>
    /// Shows the slice progress task at 0, then starts the pack uploads with two continuations: a
    /// success path that runs the thumbnail step, and an error handler. Either path leads to
    /// onCompleteProcessingDone.
    /// </summary>
    [Obsolete]
    public static void uploadSlicesAndThumbnail(this Slide slide, UnityAction onCompleteProcessingDone) {
        string taskName = "queueUploadOfSlicedImges";
        ProgressScreen.showProgress(taskName, 0);
        // The first failed upload closes the progress task and ends the processing; the failed
        // pack keeps no complete sources, so the slide still counts as not uploaded.
        bool errorReported = false;
        uploadSlicedImgesV2(slide.markerV3, onAllSlicePacksUploaded(slide, onCompleteProcessingDone, taskName), err => {
            if (errorReported)
                return;
            errorReported = true;
            Log.e(err);
            ProgressScreen.showProgress(taskName, 100);
            if (onCompleteProcessingDone != null)
                onCompleteProcessingDone();
        });
    }

    [Obsolete("use upload logic v3",true)]
    private static UnityAction<ICollection<ServerAsset>> onAllSlicePacksUploaded(Slide slide, UnityAction onCompleteProcessingDone, string taskName) {

        // Runs once all packs are uploaded. It closes the slice progress task and opens the
        // thumbnail one. When the slide has no thumbnail URL yet, it creates a thumbnail from the
        // newest local 360 photo inside that photo's folder and queues it for upload. Each branch,
        // including a failed thumbnail creation or a failed upload, reaches setMarkerName, so the
        // caller's completion action still runs.
        return delegate (ICollection<ServerAsset> respData) {
            slide.markerV3.slices.ForEach(s => { });
            slide.markerV3.slices.ForEach(s => { });

            ProgressScreen.showProgress(taskName, 100);
            ProgressScreen.showProgress("createAndQueueUploadOfThumbnail", 0);

            if(!slide.thumbnailUrl.isNullOrEmpty()) {
                setMarkerName(slide, onCompleteProcessingDone);
                slide.thumbnailUrl = slide.markerV3.slices.Last().sources.First();

            } else { //try to display thumbnail from a slices
               
               FileX localFile = slide.markerV3.getLatestLocal360Photo().localPhotoFile;
                    SphereSlicingUtils.createThumbnail(localFile,localFile.parentDir,thumbFile => {
                        if (thumbFile != null) {
                           // On success the uploaded URL becomes both the marker thumbnail and the
                           // slide thumbnail before the marker is named.
                           HoloFileUploadQueue.addFileToUploadQueue(thumbFile, delegate (ServerAsset thumbnailUpload, int index) {
                                   thumbnailUpload.type = "Thumbnail";
                                   slide.markerV3.thumbnail = thumbnailUpload.uploadUrl;
                                   slide.thumbnailUrl = slide.markerV3.thumbnail;

                                   setMarkerName(slide, onCompleteProcessingDone);
                               }, err => {
                                   Log.e(err);
                                   setMarkerName(slide, onCompleteProcessingDone);
                               }
                           );
                       }
                       else {
                           Log.e("thumbnail empty!");
                           setMarkerName(slide, onCompleteProcessingDone);
                           slide.thumbnailUrl = slide.markerV3.slices.Last().sources.First();
                       }
                   });
            }

        };
    }

    /// <summary>
    /// Closes the thumbnail progress task and, when the slide has local photos and a marker, names
    /// the marker after the file name of its newest local 360 photo. It then runs onProcessingDone,
    /// which may be null.
    /// </summary>
    internal static void setMarkerName(this Slide slide, UnityAction onProcessingDone) {
        ProgressScreen.showProgress("createAndQueueUploadOfThumbnail", 100);

        if (slide.hasOneOrMoreLocalPhotos() && slide.markerV3 != null) {
            slide.markerV3.name = slide.markerV3.getLatestLocal360Photo().localPhotoFile.getFileName();
        }

        if (onProcessingDone != null)
            onProcessingDone();
    }

    [Obsolete]//not used since new image upload method
    private static void uploadSlicedImgesV2(MarkerV3 m, UnityAction<ICollection<ServerAsset>> onSlicesuploaded, UnityAction<string> callbackErr) {
        // All packs are started in one pass; the queue still sends the files one at a time. Every
        // pack adds its responses to this single HashSet, and that set is what onSlicesuploaded
        // receives.
        ICollection<ServerAsset> uploadRespData = new HashSet<ServerAsset>();
        bool allUploadedReported = false;
        foreach (SlicePack w in m.slices) {
            uploadSlicedImgesV2(w, uploadRespData, a => {

                bool isFullyUploaded = true;
                // Every pack that finishes rechecks all packs, so onSlicesuploaded fires only when
                // the last one completes. A flag keeps it from firing more than once.
                foreach (SlicePack slicePack in m.slices) {
                    isFullyUploaded &= slicePack.allAssetsUploaded(false);
                }

                if (isFullyUploaded && !allUploadedReported) {
                    allUploadedReported = true;
                    onSlicesuploaded(uploadRespData);
                }
                return;
            }, callbackErr);
        }
    }

    /// <summary>
    /// A pack with local files has its sources cleared first, so the upload callbacks rebuild the
    /// URL list from scratch. A pack that has only sources is reported as done without any upload.
    /// </summary>
    [Obsolete]//not used since new image upload method
    private static void uploadSlicedImgesV2(SlicePack s, ICollection<ServerAsset> uploadRespData, UnityAction<ICollection<ServerAsset>> onOneSlicePackUploaded, UnityAction<string> callbackErr) { 
        
        if(!s.sources.isNullOrEmpty())
            Log.e("uploadSlicedImgesV2 s.sources was not empty, this should only happen rarly");

        if (!s.localSources.isNullOrEmpty()) {
            s.sources = null;
            //add sources to upload and collect responses afterwards
            uploadSlicesPackV2(s, response => {
                    // Runs once for each pack completion callback, so the set receives the
                    // response passed to that callback, not every slice's response.
                    uploadRespData.Add(response);
                    try {
                        if (s.sources.Count != s.localSources.Count)
                            Log.e("uploadSlicedImgesV2::uploadSlicesPackV2 localSources!=sources"); //something went wrong while adding urls

                    }catch(Exception e) { Log.e(e); }
                    // Completion is reported even when the count check above has logged a
                    // mismatch.
                    onOneSlicePackUploaded(uploadRespData);
                }
            , callbackErr);
        } else {
            //old json where slices contains sources but no localsources. dont upload these files again
            onOneSlicePackUploaded(uploadRespData);
        }
    }

    [Obsolete]//not used since new image upload method
    private static void uploadSlicesPackV2(SlicePack slicesPack, UnityAction<ServerAsset> onOneSlicePackUploaded, UnityAction<string> callbackErr) {
        // When dimX is 1, only localSources[0] is uploaded; otherwise every local file is queued
        // with its position as the index.
        if (slicesPack.dimX == 1) {
            HoloFileUploadQueue.addFileToUploadQueue(slicesPack.localSources[0],  delegate (ServerAsset response, int index) {
                    // sources and uploadedLocalSources are created together on the first callback,
                    // because the caller set sources to null before the upload started.
                    if (slicesPack.sources == null) {
                        slicesPack.sources = new List<string>();
                        slicesPack.uploadedLocalSources = new HashSet<FileX>();
                    }
                    // The HashSet keeps a repeated callback for the same file from adding a second
                    // URL.
                    if (!slicesPack.uploadedLocalSources.Contains(slicesPack.localSources[0])) {
                        slicesPack.uploadedLocalSources.Add(slicesPack.localSources[0]);
                        slicesPack.sources.Add(response.uploadUrl);
                    } else {
                        Log.e("multiple slices detected at uploadSlicesPackV2");
                        //this should never happen, but it happens quite often it seems.
                    }

                    if (onOneSlicePackUploaded != null)
                        onOneSlicePackUploaded(response);
                }, callbackErr);
        } else {
            uploadSlicesPackMultiDim(slicesPack, onOneSlicePackUploaded, callbackErr);
        }
    }


    [Obsolete]//not used since new image upload method
    private static void uploadSlicesPackMultiDim(SlicePack slicesPack, UnityAction<ServerAsset> onSlicePackFullyUploaded, UnityAction<string> callbackErr) {
        // A single array per pack, shared by all of that pack's slice callbacks, so each URL lands
        // at its slice index whatever order the uploads finish in.
        string[] orderedUploadedSliceUrls = new string[slicesPack.localSources.Count];

        for (int i = 0; i < slicesPack.localSources.Count; i++) {
            uploadSlicesPackMultiDimV2(slicesPack, onSlicePackFullyUploaded, callbackErr, orderedUploadedSliceUrls, i);
        }
    }

    [Obsolete]//not used since new image upload method
    private static void uploadSlicesPackMultiDimV2(SlicePack slicesPack, UnityAction<ServerAsset> onSlicePackFullyUploaded, UnityAction<string> callbackErr, string[] orderedUploadedSliceUrls, int i) {
        HoloFileUploadQueue.addFileToUploadQueueWithIndex( slicesPack.localSources[i], i, delegate (ServerAsset response, int index) {
            if (slicesPack.sources == null) {
                slicesPack.sources = new List<string>();
                slicesPack.uploadedLocalSources = new HashSet<FileX>();
            }
            // Example: with three slices finishing in the order 2, 0, 1, the array fills as [-, -,
            // c], then [a, -, c], then [a, b, c]. Only the third callback sees three uploaded
            // files, and it copies a, b, c into sources in slice order.
            orderedUploadedSliceUrls[index] = response.uploadUrl;
            slicesPack.uploadedLocalSources.Add(slicesPack.localSources[index]);

            //legacy json, where sources are filled but localSources not
            if (slicesPack.localSources.Count == slicesPack.uploadedLocalSources.Count) {  //if all files uploaded
                for (int slicenr = 0; slicenr < orderedUploadedSliceUrls.Length; slicenr++) {
                    slicesPack.sources.Add(orderedUploadedSliceUrls[slicenr]);
                }
            }


            // Completion is decided by allAssetsUploaded after the copy into sources; the two
            // count checks below only log and never stop the callback.
            if (slicesPack.allAssetsUploaded(false)) {
                if(slicesPack.uploadedLocalSources.Count!=slicesPack.sources.Count)
                    Log.e("slicesPack.source!=slicesPack.uploadedLocalSources.Count");
                if(slicesPack.localSources.Count!=slicesPack.sources.Count)
                    Log.e("slicesPack.source!=slicesPack.localSource");

                if (onSlicePackFullyUploaded != null)
                    onSlicePackFullyUploaded(response);
            }

        }, callbackErr);
    }

    [Obsolete("use V2",true)]
    private static int uploadSlicesPackMultiDim(SlicePack slicesPack, UnityAction<ServerAsset> onSlicePackFullyUploaded, UnityAction<string> callbackErr, string[] tempUrls, int sliceUploadCounter, int i) {
        HoloFileUploadQueue.addFileToUploadQueueWithIndex(slicesPack.localSources[i], i, delegate (ServerAsset response, int index) {
            sliceUploadCounter = sliceUploadCounter + 1;
            if (slicesPack.sources == null) {
                slicesPack.sources = new List<string>();
                slicesPack.uploadedLocalSources = new HashSet<FileX>();
            }
            tempUrls[index] = response.uploadUrl;
            if (slicesPack.localSources.Count == sliceUploadCounter) {  //if all files uploaded
                for (int slicenr = 0; slicenr < slicesPack.localSources.Count; slicenr++) {
                    if (!slicesPack.uploadedLocalSources.Contains(slicesPack.localSources[slicenr])) {
                        slicesPack.uploadedLocalSources.Add(slicesPack.localSources[slicenr]);
                        slicesPack.sources.Add(tempUrls[slicenr]);
                    }
                }
                if(slicesPack.uploadedLocalSources.Count!=slicesPack.sources.Count)
                    Log.e("slicesPack.source!=slicesPack.uploadedLocalSources.Count");
                if(slicesPack.localSources.Count!=slicesPack.sources.Count)
                    Log.e("slicesPack.source!=slicesPack.localSource");

                if (onSlicePackFullyUploaded != null)
                    onSlicePackFullyUploaded(response);

            }
        }, callbackErr);
        return sliceUploadCounter;
    }
}
