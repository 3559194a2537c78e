/*
 * Cuts an image, held as byte[][] whose inner arrays hold three bytes per pixel, into packs of
 * JPEG tiles at several detail levels, and joins tiles back into wider images.
 * getNativeSlicingTasksIfNeededV2 tries an injected native slicer with retries, rebuilds SlicePack
 * lists from the expected tile file names and checks them with validateSlices, and otherwise falls
 * back to getSlicingTasksIfNeededV2. That path rescales the image, queues one task per level, and
 * has getSlicesPackWithoutUploadV2 cut each level tile by tile. Tiles and packs reach their lists
 * through the insertAtIndex overloads, which pad with nulls so slots can be filled in any order.
 * Tile files already on disk are reused rather than rewritten.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;

public class SphereSlicingUtils
{
    //i.E. the gunpowder cask in 4096, cannot be loaded on VR devices with only 3250MB so max texture size must be for gpu: 4096x2048px
    public static int maxSliceRetryCount = 3;
    /// <summary>
    /// Minimum size, in kilobytes, of a tile detected as jpg before validateSlices fails it, so 100
    /// * 1024 = 102400 bytes.
    /// </summary>
    public static int mimSliceFileSizeKb = 100;
    /// <summary>
    /// Largest edge of a saved tile, and the divisor that sets how many tiles wide the finest level
    /// is.
    /// </summary>
    public static int maxSliceSize = 2048;
    public static int SphereThumbnailSize = 512;
    public static int maxTextureGPUSize = 4096;

    /// <summary>
    /// Scales the raw image to a SphereThumbnailSize square, 512x512, and queues the save onto the
    /// main thread without waiting for it.
    /// </summary>
    private static void createThumbnailIfNeeded(FileX image, byte[][] imageRAW, FileX fileToWrite)
    {
        byte[][] resizeImgByte = JpgHelper.resizeImage(imageRAW, SphereThumbnailSize, SphereThumbnailSize);
        MainThread.InvokeAsync(() => { JpgHelper.saveImageFileAsync(fileToWrite, resizeImgByte, null); }, false);
    }

    /// <summary>
    /// Callback form of the tile cutter: it cuts tile (x, y), saves it, puts it into its row-major
    /// slot of localSources and then reports it.
    /// </summary>
    [Obsolete("use GetScaledSliceSizeV2 instead", false)]
    private static void GetScaledSliceSize(List<FileX> localSources, int peacesX, byte[][] resizedImageByte, FileX srcImage,
        FileX outputDir, int scaledSliceSize, int y, int x, string fileToWrite, UnityAction<FileX> OnSliceImgDone)
    {
        var resizedSlice = resizeScaleSlice(resizedImageByte, scaledSliceSize, y, x);

        //saveImageFileAsync does not work with unitywebrequest component here but is needed for the caller
        JpgHelper.saveImageFileAsync(new FileX(fileToWrite), resizedSlice, savedImg =>
        {
            var idx = getLocalSliceIdx(x, y, peacesX);
            // The pack holds peacesX/2 rows of peacesX tiles, so peacesX 8 gives 4 * 8 = 32 slots.
            var localSourcesCount = peacesX / 2 * peacesX;
            insertAtIndex(localSources, localSourcesCount, idx, savedImg);
            OnSliceImgDone(savedImg);
        });
    }

    /// <summary>
    /// Awaitable form of the tile cutter: it cuts tile (x, y), saves it, then puts the saved file
    /// into its row-major slot. localSources is padded to peacesX/2 * peacesX entries.
    /// </summary>
    private static async Task<FileX> GetScaledSliceSizeV2(List<FileX> localSources, int peacesX, byte[][] resizedImageByte, FileX srcImage,
        FileX outputDir, int scaledSliceSize, int y, int x, string fileToWrite)
    {
        var resizedSlice = resizeScaleSlice(resizedImageByte, scaledSliceSize, y, x);
        var finalFile = await JpgHelper.saveImageFileAsyncV2(new FileX(fileToWrite), resizedSlice);
        var idx = getLocalSliceIdx(x, y, peacesX);
        var localSourcesCount = peacesX / 2 * peacesX;
        insertAtIndex(localSources, localSourcesCount, idx, finalFile);
        return finalFile;
    }

    /// <summary>
    /// Cuts the square of edge scaledSliceSize whose top-left corner is at (scaledSliceSize*x,
    /// scaledSliceSize*y). Larger tiles are shrunk, so a 4096 tile comes back as 2048x2048.
    /// </summary>
    private static byte[][] resizeScaleSlice(byte[][] resizedImageByte, int scaledSliceSize, int y, int x)
    {
        var resizedSlice = JpgHelper.getImageArea(resizedImageByte, scaledSliceSize * x,
            scaledSliceSize * y, scaledSliceSize, scaledSliceSize);

        if (scaledSliceSize > maxSliceSize)
        {
            resizedSlice = JpgHelper.resizeImage(resizedSlice, maxSliceSize, maxSliceSize);
        }
        return resizedSlice;
    }


    /// <summary>
    /// Single-tile level: the whole image is resized to maxSliceSize square and saved; OnSliceSaved
    /// runs after the save.
    /// </summary>
    private static void SlicePeaces1x1(byte[][] resizedImageByte, FileX srcImage, FileX outputDir, string fileToWrite, UnityAction<FileX> OnSliceSaved)
    {
        byte[][] resizedImage = JpgHelper.resizeImage(resizedImageByte, maxSliceSize, maxSliceSize);
        JpgHelper.saveImageFileAsync(new FileX(fileToWrite), resizedImage, OnSliceSaved);
    }

    private static async Task SlicePeaces1x1V2(byte[][] resizedImageByte, FileX srcImage, FileX outputDir, FileX fileToWrite)
    {
        // Here the single tile is resized to half of maxSliceSize, 1024x1024 with the default.
        byte[][] resizedImage = JpgHelper.resizeImage(resizedImageByte, maxSliceSize / 2, maxSliceSize / 2);
        var file = await JpgHelper.saveImageFileAsyncV2(fileToWrite, resizedImage);
    }

    /// <summary>
    /// Callback form of building one pack of peacesX tiles across; OnSlicesPackDone receives the
    /// pack once every tile is present.
    /// </summary>
    internal static void getSlicesPackWithoutUpload(int peacesX, byte[][] resizedImageByte, FileX srcImage, FileX outputDir,
        UnityAction<SlicePack> OnSlicesPackDone, Action<Exception> callbackErr)
    {
        if (!outputDir.exists)
        {
            outputDir.createDir();
        }

        var slicesPack = new SlicePack();
        slicesPack.dimX = peacesX;
        // Levels are twice as wide as tall, so 8 across gives 4 rows; a single tile is treated as
        // 1x1.
        slicesPack.dimY = peacesX == 1 ? 1 : peacesX / 2;
        slicesPack.sources = new List<string>();
        slicesPack.localSources = new List<FileX>();
        if (peacesX == 1)
        {
            // The single tile is always named with the fixed suffix _1_1-1, which createSlicePacks
            // also expects.
            FileX fileToWrite = new FileX(Path.Combine(outputDir.getFullPath(), srcImage.GetFileNameWithoutExtension()) + "_" + peacesX + "_" + 1 + "-" + 1 + ".jpg");
            if (!fileToWrite.exists)
            {
                SlicePeaces1x1(resizedImageByte, srcImage, outputDir, fileToWrite.getFullPath(), sliceSaved =>
                {
                    slicesPack.localSources.Add(fileToWrite);
                    OnSlicesPackDone(slicesPack);
                });
            }
            else
            {
                slicesPack.localSources.Add(fileToWrite);
                OnSlicesPackDone(slicesPack);
            }
            return;
        }

        // Tile edge in pixels is the inner pixel count split over peacesX, so an inner length of
        // 3*8192 and peacesX 4 give 2048.
        var imgSizeY = resizedImageByte[0].Length / 3 / peacesX;
        getSlicesPackMultiDim(peacesX, resizedImageByte, srcImage, outputDir, OnSlicesPackDone, slicesPack, imgSizeY);
    }

    /// <summary>
    /// Awaitable form of building one pack; the returned pack is complete once the awaited tiles
    /// are written.
    /// </summary>
    internal static async Task<SlicePack> getSlicesPackWithoutUploadV2(int peacesX, byte[][] resizedImageByte, FileX srcImage, FileX outputDir)
    {
        if (!outputDir.exists)
        {
            outputDir.createDir();
        }
        SlicePack slicesPack = new SlicePack();
        slicesPack.dimX = peacesX;
        slicesPack.dimY = peacesX == 1 ? 1 : peacesX / 2;
        slicesPack.sources = new List<string>();
        slicesPack.localSources = new List<FileX>();
        if (peacesX == 1)
        {
            FileX fileToWrite = new FileX(Path.Combine(outputDir.getFullPath(), srcImage.GetFileNameWithoutExtension()) + "_" + peacesX + "_" + 1 + "-" + 1 + ".jpg");
            if (!fileToWrite.exists)
            {
                // The tile file is added only after its save has been awaited.
                await SlicePeaces1x1V2(resizedImageByte, srcImage, outputDir, fileToWrite);
                slicesPack.localSources.Add(fileToWrite);
                return slicesPack;
            }
            else
            {
                slicesPack.localSources.Add(fileToWrite);
                return slicesPack;
            }
        }

        // Same tile edge rule as the callback form: inner length / 3 / peacesX.
        var imgSizeY = resizedImageByte[0].Length / 3 / peacesX;
        await getSlicesPackMultiDimV2(peacesX, resizedImageByte, srcImage, outputDir, slicesPack, imgSizeY);
        return slicesPack;
    }

    /// <summary>
    /// Walks the tile grid row by row; missing tiles are cut and saved asynchronously, while files
    /// already on disk are slotted in at once.
    /// </summary>
    private static void getSlicesPackMultiDim(int peacesX, byte[][] resizedImageByte, FileX srcImage, FileX outputDir,
        UnityAction<SlicePack> OnSlicesPackDone, SlicePack slicesPack, int scaledSliceSize)
    {
        // Total slots in the pack, used to pad localSources before the first insert.
        var slicesSum = peacesX / 2 * peacesX;
        for (var y = 0; y < peacesX / 2; y++)
        {
            for (var x = 0; x < peacesX; x++)
            {
                // Tile names follow image_peacesX_x-y.jpg, which createSlicePacks rebuilds to find
                // the same files.
                FileX fileToWrite = new FileX(Path.Combine(outputDir.getFullPath(), srcImage.GetFileNameWithoutExtension()) + "_" + peacesX + "_" + x + "-" + y + ".jpg");
                if (!fileToWrite.exists)
                {
                    GetScaledSliceSize(slicesPack.localSources, peacesX, resizedImageByte, srcImage, outputDir, scaledSliceSize, y, x,
                        fileToWrite.getFullPath(), slicedImg =>
                        {
                            // insertAtIndex pads the list with nulls on its first insert, so the
                            // pack is done once no slot is null any more.
                            if (!slicesPack.localSources.Contains(null))
                                OnSlicesPackDone(slicesPack);
                        });
                }
                else
                {
                    // An existing file is slotted in directly, and completion is checked the same
                    // way as after a fresh save.
                    var idx = getLocalSliceIdx(x, y, peacesX);
                    insertAtIndex(slicesPack.localSources, slicesSum, idx, fileToWrite);
                    if (!slicesPack.localSources.Contains(null))
                        OnSlicesPackDone(slicesPack);
                }
            }
        }
    }

    /// <summary>
    /// Tiles are cut one after another, since each missing tile's save is awaited before the loop
    /// moves on.
    /// </summary>
    private static async Task getSlicesPackMultiDimV2(int peacesX, byte[][] resizedImageByte, FileX srcImage, FileX outputDir,
        SlicePack slicesPack, int scaledSliceSize)
    {
        var slicesSum = peacesX / 2 * peacesX;
        for (var y = 0; y < peacesX / 2; y++)
        {
            for (var x = 0; x < peacesX; x++)
            {
                FileX fileToWrite = new FileX(Path.Combine(outputDir.getFullPath(), srcImage.GetFileNameWithoutExtension()) + "_" + peacesX + "_" + x + "-" + y + ".jpg");
                if (!fileToWrite.exists)
                {
                    await GetScaledSliceSizeV2(slicesPack.localSources, peacesX, resizedImageByte, srcImage, outputDir, scaledSliceSize, y, x,
                    fileToWrite.getFullPath());
                }
                else
                {
                    var idx = getLocalSliceIdx(x, y, peacesX);
                    insertAtIndex(slicesPack.localSources, slicesSum, idx, fileToWrite);
                }
            }
        }
    }

    /// <summary>
    /// Row-major index: x 3, y 1 in a pack 4 wide gives 1*4+3 = 7.
    /// </summary>
    private static int getLocalSliceIdx(int posX, int posY, int peacesX)
    {
        return posY * peacesX + posX;
    }


    /// <summary>
    /// Pads imgList with nulls up to localSourcesCount, so targetIndex must be below the list's
    /// count, then stores img and logs a warning if the slot was already filled.
    /// </summary>
    public static void insertAtIndex(List<FileX> imgList, int localSourcesCount, int targetIndex, FileX img)
    {
        while (imgList.Count < localSourcesCount)
        {
            imgList.Add(null);
        }

        if (imgList[targetIndex] != null)
        {
            Debug.LogWarning("replacing existing sources[" + targetIndex + "] = " + imgList[targetIndex] + " with uploadUrl = " + img);
        }
        imgList[targetIndex] = img;
    }

    /// <summary>
    /// Rounds log2 of the size to the nearest whole number, not upward: 3000 gives log2 about
    /// 11.55, so 4096, while 2500 gives about 11.29, so 2048.
    /// </summary>
    public static double getNextPowerOfTwo(double aSize)
    {
        var next = Math.Log(aSize) / Math.Log(2);
        var result = Math.Pow(2, Math.Round(next));
        return result;
    }

    /// <summary>
    /// Fails on a null or empty list, on any missing tile, and on any tile detected as jpg that is
    /// under 102400 bytes. Tiles detected as another type skip the size check, and any exception is
    /// logged and counted as a failure.
    /// </summary>
    private static bool validateSlices(List<SlicePack> slicePacks)
    {
        if (slicePacks.isNullOrEmpty())
            return false;
        try
        {
            foreach (var slicePack in slicePacks)
            {
                foreach (var slicedImg in slicePack.localSources)
                {
                    if (!slicedImg.exists)
                        return false;
                    string outExt = String.Empty;
                    MimeFileTypeHelper.IsImage(slicedImg.getFileStream(FileMode.Open, FileAccess.Read, FileShare.Read), out outExt);
                    if (outExt == "jpg")
                    {
                        if (slicedImg.sizeInBytes < mimSliceFileSizeKb * 1024)
                            return false;
                    }
                }
            }
        }
        catch (Exception e)
        {
            Log.e($"validateSlices {e}");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Builds pack lists from the native result without reading pixels. result[0] and result[1] are
    /// the width and height, and result[2] is the finest tile count across, halved per level down
    /// to 1.
    /// </summary>
    private static List<SlicePack> createSlicePacks(OriginalImage originalImgSettings, int[] result, FileX imagePath, FileX outputDir)
    {
        var slicePacks = new List<SlicePack>();
        originalImgSettings.width = result[0];
        originalImgSettings.height = result[1];
        originalImgSettings.maxDimX = result[2];
        // As in the C# path, the finest level has half as many rows as columns, except a single
        // tile.
        originalImgSettings.maxDimY = result[2] == 1 ? 1 : result[2] / 2;
        var slicesCountInPack = (int)result[2];

        // A result[2] of 8 yields packs 8x4, 4x2, 2x1 and 1x1 in that order, which is finest
        // first.
        while (slicesCountInPack >= 1)
        {
            if (slicesCountInPack == 1)
            {
                var slicePack = new SlicePack();
                slicePack.dimX = 1;
                slicePack.dimY = 1;
                slicePack.localSources = new List<FileX>();

                //create it from base path
                FileX fileToWrite = new FileX(Path.Combine(outputDir.getFullPath(), imagePath.GetFileNameWithoutExtension()) + "_" + "1_1-1" + ".jpg", true);
                // A missing tile is kept too, so validateSlices finds it missing.
                slicePack.localSources.Add(fileToWrite);
                slicePacks.Add(slicePack);
                if (!fileToWrite.isNotNullAndExists())
                {
                    Log.e("Slice=" + fileToWrite + " doesn't exist!!");
                }
                // Setting the count to 0 and breaking both end the loop after the single-tile
                // pack.
                slicesCountInPack = 0; break;
            }
            var item = new SlicePack();
            item.dimX = slicesCountInPack;
            item.dimY = slicesCountInPack / 2;
            item.localSources = new List<FileX>();

            for (var y = 0; y < item.dimY; y++)
            {
                for (var x = 0; x < item.dimX; x++)
                {
                    // A missing tile keeps its place too, so the later tiles stay at their
                    // indices and validateSlices finds it missing.
                    FileX fileToWrite = new FileX(Path.Combine(outputDir.getFullPath(), imagePath.GetFileNameWithoutExtension()) + "_" + item.dimX + "_" + x + "-" + y + ".jpg", true);
                    item.localSources.Add(fileToWrite);
                    if (!fileToWrite.isNotNullAndExists())
                    {
                        Log.e("Slice=" + fileToWrite + " doesn't exist!!");
                    }
                }
            }
            slicePacks.Add(item);
            slicesCountInPack = slicesCountInPack / 2;
        }
        return slicePacks;
    }

    /// <summary>
    /// Runs the native slicer on a pool thread, retrying up to maxSliceRetryCount times with 90 as
    /// its last argument. A null result or a failed validation counts as a failed try. After the
    /// last try, or when no native slicer is registered, the C# slicer is awaited instead.
    /// </summary>
    public static async Task<List<SlicePack>> getNativeSlicingTasksIfNeededV2(OriginalImage originalImgSettings, FileX imagePath, FileX outputDir)
    {
        var nativeSlice = IoC.inject<SliceInterfaceNative>();
        if (nativeSlice != null)
        {
            // Each failed try rebuilds slicePacks from scratch, so only the last try's packs are
            // ever returned.
            return await Task.Run(async () =>
            {
                if (!outputDir.exists)
                {
                    outputDir.createDir();
                }

                var slicePacks = new List<SlicePack>();
                if (originalImgSettings == null)
                {
                    originalImgSettings = new OriginalImage();
                }
                int sliceTry = maxSliceRetryCount;
                while (sliceTry > 0)
                {
                    sliceTry--;
                    var result = nativeSlice.sliceJpg(imagePath, outputDir, imagePath.GetFileNameWithoutExtension(), 90);
                    if (result == null)
                    {
                        Log.e("Image native slicing failed, result is null");
                    }
                    else
                    {
                        slicePacks = createSlicePacks(originalImgSettings, result, imagePath, outputDir);
                        if (validateSlices(slicePacks))
                        {
                            return slicePacks;
                        }
                    }
                }
                Log.e("Image slicing validation failed, will execute fallback method getSlicingTasksIfNeededV2");
                return await getSlicingTasksIfNeededV2(originalImgSettings, imagePath, outputDir);
            });
        }

        // The editor is expected to have no native slicer, so the fallback is logged only outside
        // it.
        if (!SystemHelper.isRunningInUnityEditor())
            Log.e("IoC.inject<SliceInterfaceNative> is null fallback to c# slicing");

        return await getSlicingTasksIfNeededV2(originalImgSettings, imagePath, outputDir);
    }

    [Obsolete("use getNativeSlicingTasksIfNeeded() instead", false)]
    public static async Task<List<SlicePack>> getSlicingTasksIfNeededV2(OriginalImage originalImgSettings, FileX imageToSlice,
        FileX outputDir)
    {
        // Each level is one task on this queue; the scheduler is created with an argument of 1.
        TaskQueueV3<bool> processingQueue = new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler(1));
        if (!outputDir.exists)
        {
            outputDir.createDir();
        }
        var slicePacks = new List<SlicePack>();
        if (originalImgSettings == null)
        {
            originalImgSettings = new OriginalImage();
        }

        // Width is taken from the outer array length and height from the inner length / 3,
        // matching the rest of this class.
        var imageAsBytes = await JpgHelper.loadImageFileV2(imageToSlice);
        calcRescaledPotImage(imageAsBytes, out var resizedPotImage, out var slicesCount);
        originalImgSettings.width = imageAsBytes.Length;
        originalImgSettings.height = imageAsBytes[0].Length / 3;
        originalImgSettings.maxDimX = slicesCount;
        originalImgSettings.maxDimY = slicesCount == 1 ? 1 : slicesCount / 2;

        // Counts levels by halving: slicesCount 4 gives 4, 2 and 1, so 3 packs.
        int nrOfSlicePacks = 0;
        for (int tempSlicesCount = slicesCount; tempSlicesCount >= 1; tempSlicesCount /= 2)
            nrOfSlicePacks++;
        List<Task<bool>> queueTasks = new List<Task<bool>> { };
        while (slicesCount >= 1)
        {
            queueTasks.Add(processingQueue.addBackgroundTask(newSlicingTaskV2(slicePacks, slicesCount, resizedPotImage, imageToSlice,
                outputDir, nrOfSlicePacks)));
            slicesCount = (int)slicesCount / 2;
        }
        // slicePacks is complete only after every level task has finished, because each task
        // writes its own slot.
        await Task.WhenAll(queueTasks);
        return slicePacks;
    }

    //fills the arg slicePack[targetIndex]
    [Obsolete("use V2", false)]
    private static Func<bool> newSlicingTask(List<SlicePack> slicePacks, int slicesCountInPack, byte[][] resizedPotImage,
        FileX imagePath, FileX outputDir, int totalNrOfSlicePacks, Action<Exception> callbackErr)
    {
        // Blocks the running thread, polling every 10 ms, until the pack callback sets
        // isSlicingDone.
        return () =>
       {
           bool isSlicingDone = false;
           getSlicesPackWithoutUpload(slicesCountInPack, resizedPotImage, imagePath, outputDir, slice =>
           {
               if (!slicePacks.Contains(slice))
               {
                   // Uses the same finest-first index rule as the V2 task: targetIndex = total - 1
                   // - log2(dimX).
                   var targetIndex = totalNrOfSlicePacks - 1 - (int)Math.Round(Math.Log(slice.dimX, 2));
                   insertAtIndex(slicePacks, totalNrOfSlicePacks, targetIndex, slice);
               }
               isSlicingDone = true;
           }, callbackErr);
           while (!isSlicingDone)
           {
               System.Threading.Thread.Sleep(10);
           }
           return true;
       };
    }

    private static Func<Task<bool>> newSlicingTaskV2(List<SlicePack> slicePacks, int slicesCountInPack, byte[][] resizedPotImage, FileX imagePath,
        FileX outputDir, int totalNrOfSlicePacks)
    {
        return async () =>
        {
            // Packs arrive in any order, so their slot comes from dimX and not from the order of
            // completion.
            var slice = await getSlicesPackWithoutUploadV2(slicesCountInPack, resizedPotImage, imagePath, outputDir);
            if (!slicePacks.Contains(slice))
            {
                // Packs are placed finest first by their dimX. With packs of 8, 4, 2 and 1 across, so
                // a total of 4, dimX 8 goes to index 4-1-3=0, dimX 4 to 1, dimX 2 to 2 and dimX 1 to 3.
                var targetIndex = totalNrOfSlicePacks - 1 - (int)Math.Round(Math.Log(slice.dimX, 2));
                insertAtIndex(slicePacks, totalNrOfSlicePacks, targetIndex, slice);
            }
            return true;
        };
    }

    /// <summary>
    /// For each row, collects the slice file names in row order and, at the last column, combines
    /// them into a temp file named by that column and hands the result to onCreated.
    /// </summary>
    internal static void createOriginalImageFromSlices2x1(OriginalImage originalImgSettings, SlicePack slicePack, FileX parentFolder,
      Action<FileX> onCreated)
    {
        if (originalImgSettings == null)
        {
            originalImgSettings = new OriginalImage();
        }
        var peacesX = slicePack.dimX;
        var peacesY = slicePack.dimY;
        originalImgSettings.maxDimX = peacesX;
        originalImgSettings.maxDimY = peacesY;

        for (var y = 0; y < peacesY; y++)
        {
            List<FileX> sliceCombineOnX = new List<FileX>();

            for (var x = 0; x < peacesX; x++)
            {
                var idx = getLocalSliceIdx(x, y, peacesX);
                sliceCombineOnX.Insert(idx, HoloModelExtensions.getSliceHashedFileName(slicePack, idx, parentFolder));
                if (x == peacesX - 1)
                {
                    // The temp name depends only on x, so every row writes the same file name.
                    FileX tempCombined = new FileX(parentFolder, "temp_" + x + "_" + ".jpg", true);
                    addCombineXImages(originalImgSettings, sliceCombineOnX, y, tempCombined, (combineOnX, posY) =>
                     {
                         onCreated?.InvokeIfNotNull(combineOnX);
                     });
                }
            }
        }
    }

    //saves combined image to target path and passes it to the callback
    public static void addCombineXImages(OriginalImage originalImageSettings ,List<FileX> slicePathsForX, int posY, FileX targetFile, Action<FileX, int> onImagesCombined)
    {
        // Loads the first listed slice and continues in collectAllBytes with its pixels, taking
        // the paths out of slicePathsForX one by one.
        JpgHelper.loadImageFile(slicePathsForX.Dequeue(), firstSliceByte =>
        {
            collectAllBytes(originalImageSettings, slicePathsForX, posY, targetFile, firstSliceByte, onImagesCombined);
        });
    }

    /// <summary>
    /// Loads the next slice and appends it to the right of the bytes so far. When no paths remain,
    /// it records the joined size and saves targetFile, then calls onImagesCombined with the file
    /// and posY.
    /// </summary>
    private static void collectAllBytes(OriginalImage originalImgSettings, List<FileX> slicePathsForX, int posY, FileX targetFile, byte[][] otherSlicesBytes, Action<FileX, int> onImagesCombined)
    {
        FileX leftSlicePath = slicePathsForX.Dequeue();
        byte[][] allSlicesByte = new byte[otherSlicesBytes.Length][];
        JpgHelper.loadImageFile(leftSlicePath, firstSliceByte =>
        {
            copyByteArrays(otherSlicesBytes, firstSliceByte, allSlicesByte);
            if (slicePathsForX.isNullOrEmpty())
            {
                originalImgSettings.width = allSlicesByte.Length;
                originalImgSettings.height = allSlicesByte[0].Length / 3;
                JpgHelper.saveImageFileAsync(targetFile, allSlicesByte, img =>
                {
                    onImagesCombined?.InvokeIfNotNull(img, posY);
                });
            }
        });
    }

    /// <summary>
    /// Joins row i of both images end to end into a new array twice the second image's row length;
    /// two rows of 6144 bytes give 12288.
    /// </summary>
    private static void copyByteArrays(byte[][] firstArray, byte[][] secondArray, byte[][] bothArray)
    {
        for (int i = 0; i < secondArray.Length; i++)
        {
            byte[] tmp = new byte[secondArray[0].Length * 2];
            firstArray[i].CopyTo(tmp, 0);
            secondArray[i].CopyTo(tmp, firstArray[i].Length);
            bothArray[i] = tmp;
        }
    }

    /// <summary>
    /// Same padding and replace-warning rule as the file overload. A pack with no local sources is
    /// logged as an error but still stored.
    /// </summary>
    public static void insertAtIndex(List<SlicePack> sources, int localSourcesCount, int targetIndex, SlicePack slicePack)
    {
        // Add local SourceList Items...
        while (sources.Count < localSourcesCount)
        {
            sources.Add(null);
        }

        if (sources[targetIndex] != null)
        {
            Debug.LogWarning("replacing existing sources[" + targetIndex + "] = " + sources[targetIndex] + " with uploadUrl = " + slicePack);
        }
        if (slicePack.localSources.isNullOrEmpty())
        {
            Debug.LogError("SlicePack is null/empty");
        }
        sources[targetIndex] = slicePack;
    }

    /// <summary>
    /// Resizes the image to a power-of-two size with a 2:1 aspect, then derives the finest tile
    /// count from the resized inner pixel count, clamped to at least 1. An inner length of 3*8192
    /// gives 8192 / 2048 = 4.
    /// </summary>
    private static void calcRescaledPotImage(byte[][] originalImage, out byte[][] resizedPotImage, out int slicesCount)
    {
        var width = originalImage.Length;
        var height = originalImage[0].Length / 3;
        var aSize = getNextPowerOfTwo(Mathf.Max(width, height));
        resizedPotImage = JpgHelper.resizeImage(originalImage, (int)aSize, (int)(aSize / 2f));
        slicesCount = resizedPotImage[0].Length / 3 / maxSliceSize;
        if (slicesCount < 1) slicesCount = 1;
    }
}
