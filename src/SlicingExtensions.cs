/*
 * Extension methods that decide whether a 360 marker's image must be cut into slice packs, and
 * that run the slicing. A marker needs slicing unless it is already a sliced cube or its packs are
 * complete. Complete means the pack count and top dimensions match the original image and each
 * pack has a full set of online sources or existing local files. addSlicingTasksIfNeededV2 checks
 * this and queues a background task that checks free storage and then calls
 * sliceMarkerV3IfNeeded_V2. That method runs the native slicer with a fresh OriginalImage and
 * stores the resulting packs on the marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;
using UnityEngine;

public static class SlicingExtensions
{
    /// <summary>
    /// Uses the non-short-circuit &amp;, so all three checks run even when an earlier one is false.
    /// </summary>
    public static bool isValidToSlice(this Slide slide)
    {
        return
               slide.is360Slide()
            & slide.markerV3 != null
            & slide.hasOneOrMoreLocalPhotos();
    }

    /// <summary>
    /// Returns false without queuing when no slicing is needed, and throws when the latest local
    /// 360 photo or its file is missing. Otherwise it awaits the parent queue's result for the
    /// queued task, which throws DiskFullException when storage is critically low and returns true
    /// once slicing finishes.
    /// </summary>
    public static async Task<bool> addSlicingTasksIfNeededV2(this MarkerV3 self, TaskQueueV3<bool> parentQueue)
    {
        if (!self.isNeedToBeSliced())
        {
            return false;
        }

        LocalMarkerV3Photo localLatestPhoto = self.getLatestLocal360Photo();

        if (localLatestPhoto == null || localLatestPhoto.localPhotoFile.isNotNullAndExists() == false)
        {
            throw new Exception("addSlicingTasksIfNeededV2: Latest photo is null: " + self);
        }

        return await parentQueue.addBackgroundTask(async () =>
        {
            if (MemoryWarningUI.deviceHasCriticalStorageSpace())
            {
                throw new UploadExceptions.DiskFullException("Aborted slicing due to not enough storage available");
            }

            await self.sliceMarkerV3IfNeeded_V2();

            return true;
        });
    }

    /// <summary>
    /// Besides the pack count, every pack must be non-null and hold exactly dimX * dimY local
    /// sources. The first pack may not be smaller than the original image's max dimensions. A
    /// marker that has slices but no originalImage counts as done.
    /// </summary>
    private static bool doneAllSlicing(this MarkerV3 self)
    {

        if (self.slices.isNullOrEmpty())
        {
            return false;
        }

        if (self.originalImage != null)
        {
            if (self.originalImage.maxDimX > self.slices[0].dimX || self.originalImage.maxDimY > self.slices[0].dimY)
            {
                return false;
            }

            int sliceMaxDim = self.originalImage.maxDimX;
            int sliceCounter = 0;
            // Counts halvings down to 1, one pack per level: maxDimX 8 gives 8, 4, 2, 1, so four
            // packs are expected, and 6 gives 6, 3, 1, so three.
            for (; sliceMaxDim >= 1; sliceMaxDim /= 2)
            {
                sliceCounter++;
            }

            if (self.slices.Count != sliceCounter)
            {
                return false;
            }

            foreach (SlicePack slicePack in self.slices)
            {
                if (slicePack == null)
                {
                    Log.e("marker name: " + self.name + ",slice in slice list was null, self.slices.Count=" + self.slices.Count);
                    return false;
                }
                else if (slicePack.localSources == null)
                {
                    Log.e("marker name: " + self.name + "localSources of slice null but still originalImage=" + self.originalImage);
                    return false;
                }
                else if (slicePack.localSources.Count != slicePack.dimX * slicePack.dimY)
                {
                    return false;
                }
            }

            return true;
        }

        return true;
    }

    /// <summary>
    /// Checks run in this order. A null marker never needs slicing, and a TYPE_SLICED_CUBE marker
    /// is already sliced. Having no packs means it must be sliced. With an originalImage,
    /// mismatched dimensions or pack count also force slicing. Otherwise any pack that needs
    /// slicing decides it.
    /// </summary>
    private static bool isNeedToBeSliced(this MarkerV3 self)
    {
        if (self == null)
        {
            return false;
        }

        //Already in sliced format
        if (self.type == "TYPE_SLICED_CUBE")
        {
            return false;
        }

        // Check if MarkerV3 object contains slices
        if (self.slices.isNullOrEmpty())
        {
            return true;
        }

        // If MarkerV3 object has photo sources, check the same size as stored count of slices
        if (self.originalImage != null && !self.areDimensionsSameAsSliceCounts())
        {
            return true;
        }

        bool needsToBeSliced = false;

        if (!self.slices.isNullOrEmpty())
        {
            self.slices.ForEach(slice =>
            {
                needsToBeSliced |= slice.isNeedToBeSliced();
            });
        }

        return needsToBeSliced;
    }

    /// <summary>
    /// True only when the first pack's dimX and dimY equal the original image's maxDimX and maxDimY
    /// and the pack count equals the number of halvings of maxDimX; for example, maxDimX 4 expects
    /// three packs (4, 2, 1).
    /// </summary>
    public static bool areDimensionsSameAsSliceCounts(this MarkerV3 self)
    {
        if (self.originalImage == null || self.slices.isNullOrEmpty())
        {
            return false;
        }

        if (self.originalImage.maxDimX != self.slices[0].dimX || self.originalImage.maxDimY != self.slices[0].dimY)
        {
            return false;
        }

        int sliceMaxDim = self.originalImage.maxDimX;
        int sliceCounter = 0;
        for (; sliceMaxDim >= 1; sliceMaxDim /= 2)
        {
            sliceCounter++;
        }

        if (self.slices.Count != sliceCounter)
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// A null pack needs slicing. A full online source list settles it as not needed before any
    /// local file is looked at. Otherwise slicing is needed if there are no local sources, if any
    /// local file is missing, or if the local count is not dimX * dimY (dimX 4 and dimY 2 need 8
    /// files).
    /// </summary>
    private static bool isNeedToBeSliced(this SlicePack self)
    {
        if (self == null)
        {
            return true;
        }


        if (self.hasValidOnlineSourcesList())
        {
            return false;
        }

        if (self.localSources.isNullOrEmpty())
        {
            return true;
        }

        bool needsToBeSliced = false;

        self.localSources.ForEach(slicePackSrc => { needsToBeSliced |= slicePackSrc.isNotNullAndExists() == false; });

        if (!needsToBeSliced && self.localSources.Count != self.dimX * self.dimY)
        {
            Log.e("self.localSources.Count != self.dimX * self.dimY => " + self.localSources.Count + " != " + self.dimX * self.dimY);
            needsToBeSliced = true;
        }

        return needsToBeSliced;
    }

    public static bool hasValidOnlineSourcesList(this SlicePack self)
    {
        if (self.sources.isNullOrEmpty())
        {
            return false;
        }

        // Counts only non-empty source strings, so blank entries leave the list incomplete even
        // when its length matches.
        int numValidSources = self.sources.Filter(s => s.isNullOrEmpty() == false).Count();

        return numValidSources == self.dimX * self.dimY;
    }

    /// <summary>
    /// Throws for a null marker and when the latest local 360 photo file is missing. Returns
    /// quietly when no slicing is needed, which the repeated check here settles for callers that
    /// did not check first.
    /// </summary>
    public static async Task sliceMarkerV3IfNeeded_V2(this MarkerV3 self)
    {
        if (self == null)
        {
            throw new Exception("sliceMarkerV3IfNeeded_V2 MarkerV3 self == null");
        }

        if (!self.isNeedToBeSliced())
        {
            return;
        }

        FileX localImgToSlice = self.getLatestLocal360Photo().localPhotoFile;
        if (localImgToSlice.isNotNullAndExists() == false)
        {
            throw new Exception("sliceMarkerV3IfNeeded_V2: LatestLocal360Photo was not found for marker " + self);
        }

        ProgressScreen.showProgress("creatingMarkerV3Slices", 0, false);

        // A fresh OriginalImage replaces any previous one before it is handed to the native slicer
        // together with the photo and its folder.
        self.originalImage = new OriginalImage();

        try
        {
            List<SlicePack> slices = await SphereSlicingUtils.getNativeSlicingTasksIfNeededV2(self.originalImage, localImgToSlice, localImgToSlice.parentDir);

            // A missing or incomplete result is only logged. The slices are still assigned, so
            // later isNeedToBeSliced calls can report the marker as needing slicing again.
            if (slices.isNullOrEmpty() || !slices.allSlicesExist())
            {
                Log.e("slices.isNullOrEmpty() || !slices.allSlicesExist() for marker " + self);
            }

            self.slices = slices;
        }
        catch (Exception e)
        {
            Log.e("Creating slices not working for MarkerV3 " + self + ". Local image to slice: " + localImgToSlice + ". Exception: " + e);
            throw;
        }
        finally
        {
            // Reported in finally so progress reaches 100 whether slicing succeeds or throws; the
            // exception itself is logged and rethrown above.
            ProgressScreen.showProgress("creatingMarkerV3Slices", 100, false);
        }
    }

    /// <summary>
    /// Calls back with null and does nothing else when the marker already has an origin image URL
    /// or has no slices. Otherwise it builds the original image from the first slice pack in
    /// parentFolder and passes the result to onCreated.
    /// </summary>
    public static void addOriginalImageFromSlice2x1(this MarkerV3 self, FileX parentFolder, Action<FileX> onCreated)
    {
        if (!self.originImageUrl.isNullOrEmpty() || self.slices.isNullOrEmpty())
        {
            onCreated.InvokeIfNotNull(null);
            return;
        }

        SphereSlicingUtils.createOriginalImageFromSlices2x1(self.originalImage, self.slices[0], parentFolder, onCreated);
    }

    /// <summary>
    /// Returns false for a null or empty list. Once allExist turns false, from a null pack, a pack
    /// without local sources or a missing file, later packs are skipped; missing files within the
    /// pack being checked are each logged by name.
    /// </summary>
    private static bool allSlicesExist(this List<SlicePack> slices)
    {
        if (slices.isNullOrEmpty())
        {
            return false;
        }

        bool allExist = true;

        slices.ForEach(slicePack =>
        {
            if (slicePack == null || slicePack.localSources.isNullOrEmpty())
            {
                allExist = false;
            }

            if (allExist)
            {
                slicePack.localSources.ForEach(src =>
                {
                    allExist &= src.isNotNullAndExists();
                    if (!src.isNotNullAndExists())
                    {
                        Log.e("slices: " + src.getFileName());
                    }
                });
            }
        });

        return allExist;
    }
}
