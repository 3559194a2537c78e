/*
 * Turns the 360° content of a slide into a sphere GameObject, choosing a loader by marker kind. A
 * V3 cube-map marker goes to CubeMapFactory, other V3 markers go to the sliced V3 path, V2 markers
 * are rejected, and anything else falls back to the single-image V1 path. The V3 path uses a list
 * of slice packs whose first entry is the high-resolution grid and whose last entry is a single
 * low-resolution image. It shows the low-resolution sphere while high-resolution slices are
 * missing, downloads the packs, then schedules one Photosphere section per slice on the main
 * thread and removes the low-resolution wrapper. Downloaded files are cached under hashed names,
 * and a file already present is not fetched again. With config.show false, the V1 and V3 loaders
 * build no objects and return null.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UcHoloplayer.DataModel;
using UcHttp;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Commands;
using RenraVo.SimpleUi.Footprints.Adapter;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using MonoCommandFactory = RenraVo.SimpleUi.Util.MonoCommandFactory;
using CaldaDor.DataModel;
// ReSharper disable UnusedType.Global
// ReSharper disable CommentTypo
// ReSharper disable UnusedMethodReturnValue.Global

namespace UcHoloplayer.Photosphere
{
    public static class PhotosphereFactory
    {
        /// <summary>
        /// Name of the child that holds the high-resolution sections under a V3 sphere wrapper.
        /// </summary>
        public static string HDSliceWrapperGOName = "HDSliceWrapper";
        /// <summary>
        /// Matches the name given to the low-resolution wrapper child created in
        /// loadSphereV3AsyncV2.
        /// </summary>
        public static string LowSliceWrapperGOName = "LowResWrapper";

        /// <summary>
        /// World scale applied to a shown sphere on each axis.
        /// </summary>
        private const float SPHERE_SIZE = 200f;

        /// <summary>
        /// markerV3 wins over markerV2 when both are set; a slide with neither goes to
        /// loadSphereV1, which throws if it has no marker URL or marker either.
        /// </summary>
        public static async Task<GameObject> downloadOrShowSphereIfNeeded(Slide slide, HoloConfig config,
            FileX extractTo)
        {
            var scene360 = slide.markerV3 as MarkerLike;
            if (scene360 == null)
            {
                scene360 = slide.markerV2 as MarkerLike;
            }

            GameObject newSphere;
            if (scene360 is MarkerV2 markerV2)
            {
                newSphere = loadSphereV2(markerV2, config, extractTo);
            }
            else if (scene360 is MarkerV3 markerV3 && "TYPE_SLICED_CUBE".Equals(markerV3.type))
            {
                newSphere = await CubeMapFactory.loadCubeMapAsync(markerV3, config, extractTo);
            }
            else if (scene360 is MarkerV3)
            {
                newSphere = await loadSphereV3AsyncV2((MarkerV3) scene360, config, extractTo);
            }
            else
            {
                newSphere = await loadSphereV1(slide, config, extractTo);
            }

            if (config.show && newSphere != null)
            {
                // The negative x scale mirrors the sphere horizontally while enlarging it by 200
                // on every axis.
                newSphere.transform.localScale = new Vector3(-SPHERE_SIZE, SPHERE_SIZE, SPHERE_SIZE);

                newSphere.transform.localRotation =
                    Quaternion.Euler(new Vector3(0f, 0f, 0f));
                newSphere.transform.localPosition = new Vector3(0f, 0f, 0f);
            }

            return newSphere;
        }

        [Obsolete("Use only when loading slide via markerURL. Instead use loadSphereV3AsyncV2")]
        private static async Task<GameObject> loadSphereV1(Slide scene, HoloConfig config, FileX extractTo)
        {
            // The wrapper exists only when showing, so null is returned otherwise, although the
            // image path is still resolved and downloaded if needed.
            var wrapper = config.show ? new GameObject("SphereV1Wrapper") : null;
            // load or create Photosphere and insert into scene
            var path = await loadSphereV1(scene, extractTo);
            if (config.show)
            {
                var sphere = new Photosphere().createPhotosphere("Sphere for " + scene.slideName,
                    4, 1f, path);
                if (sphere != null)
                {
                    wrapper.aEx_addChild(sphere);
                }
            }

            return wrapper;
        }

        private static async Task<FileX> loadSphereV1(Slide scene, FileX extractTo)
        {
            if (!string.IsNullOrEmpty(scene.markerUrl))
            {
                // The cache file is named by the SHA1 hash of the marker URL, so each URL maps to
                // one file under extractTo.
                var target = extractTo.getChild(scene.markerUrl.aEx_GetSHA1Hash(), false);
                if (!target.exists)
                {
                    var downloader = new Downloader();
                    var url = scene.markerUrl.getCompleteUrl();
                    return await downloader.downloadAndStoreFileAsyncV2(url, target, 5, 30);
                }

                return target;
            }

            // Without a URL, marker is treated as a file name already inside extractTo.
            if (scene.marker != null)
            {
                return extractTo.getChild(scene.marker, true);
            }

            throw new Exception("Missing 360 marker in slide " + scene);
        }

        [Obsolete("MarkerV2 not supported anymore")]
        private static GameObject loadSphereV2(MarkerV2 markerV2, HoloConfig config, FileX extractTo)
        {
            Log.e("loadSphereV2 (markerV2) not supported anymore");
            return null;
        }

        private static async Task<GameObject> loadSphereV3AsyncV2(MarkerV3 markerV3, HoloConfig config,
            FileX extractTo)
        {
            // When there is no usable HD pack, the last locally captured photo is shown as a
            // single sphere instead of downloaded slices.
            if (markerV3.slices.isNullOrEmpty() || markerV3.slices[0].sources.isNullOrEmpty())
            {
                if (!markerV3.local360PhotosToUpload.isNullOrEmpty())
                {
                    if (config.show)
                    {
                        var photosphere = new Photosphere().createPhotosphere(
                            markerV3.getPhotoSphereGOName(),
                            4, 1f, markerV3.local360PhotosToUpload.Last().localPhotoFile);
                        if (config.onClickCommandOnSphere != null && photosphere != null)
                        {
                            photosphere.aEx_GetOrAddComponent<OnClickCommand>().onClick =
                                config.onClickCommandOnSphere;
                        }

                        return photosphere;
                    }

                    return null;
                }
            }

            // slices[0] holds the high-resolution pack; slices.Last() holds the low-resolution
            // image.
            var hdSliceVersion = markerV3.slices[0];

            var downloadFolder = markerV3.getDownloadFolderForSlices(extractTo);

            GameObject sphereWrapper = null;
            GameObject lowResWrapper = null;
            if (config.show)
            {
                sphereWrapper = new GameObject(markerV3.getPhotoSphereGOName());
                lowResWrapper = sphereWrapper.aEx_addChild(new GameObject("LowResWrapper"));
                // The low-res sphere is shown first when the HD files are not all cached, or when
                // the HD pack is a single image and so gets no section objects below.
                if (!hdSliceVersion.isAllSlicesOfflineAvailable(downloadFolder)
                    || hdSliceVersion.sources.Count == 1)
                {
                    try
                    {
                        await showLowResSphere(markerV3, downloadFolder, lowResWrapper, config);
                    }
                    catch (Exception e)
                    {
                        // A failed low-res load removes the half-built wrapper before the
                        // exception goes on to the caller.
                        sphereWrapper.aEx_destroy();
                        throw e;
                    }
                }
            }
            else
            {
                // When not showing, only the low-resolution pack is fetched here; the other packs
                // are fetched in the loop below.
                await markerV3.slices.Last().executeDownloadSliceTasksIfNeeded(downloadFolder);
            }

            if (!hdSliceVersion.sources.isNullOrEmpty() && hdSliceVersion.sources.Count > 1)
            {
                int total = hdSliceVersion.sources.Count;
                GameObject hdSliceWrapper = null;
                if (config.show)
                {
                    if (sphereWrapper == null)
                    {
                        return null;
                    }

                    hdSliceWrapper = sphereWrapper.aEx_addChild(new GameObject(HDSliceWrapperGOName));
                    // Mirrors the HD sections on x and turns them 270° about y relative to the
                    // sphere wrapper.
                    hdSliceWrapper.transform.localScale = new Vector3(-1, 1, 1);
                    hdSliceWrapper.transform.rotation = Quaternion.Euler(0, 270f, 0);
                }

                // Visits every pack except the last, low-res one. If the HD pack is already fully
                // cached, the first iteration shows it and returns without downloading. Otherwise
                // each pack is downloaded in order, and a failure destroys the wrapper, logs the
                // error and rethrows.
                for (int i = 0; i < markerV3.slices.Count - 1; i++)
                {
                    var slice = markerV3.slices[i];
                    if (config.show && i == 0 && hdSliceVersion.isAllSlicesOfflineAvailable(downloadFolder))
                    {
                        showHigResSlices(markerV3, config, hdSliceVersion, downloadFolder, lowResWrapper, total,
                            hdSliceWrapper);
                        return sphereWrapper;
                    }

                    try
                    {
                        await slice.executeDownloadSliceTasksIfNeeded(downloadFolder);
                    }
                    catch (Exception e)
                    {
                        sphereWrapper.aEx_destroy();
                        Log.e(e);
                        throw;
                    }
                }

                // After the downloads the HD files are cached, so showHigResSlices can build the
                // sections.
                showHigResSlices(markerV3, config, hdSliceVersion, downloadFolder, lowResWrapper, total,
                    hdSliceWrapper);
            }

            return sphereWrapper;
        }

        private static void showHigResSlices(MarkerV3 markerV3,
            HoloConfig config, SlicePack hdSliceVersion, FileX downloadFolder, GameObject lowResWrapper,
            int total, GameObject hdSliceWrapper)
        {
            // Does nothing unless showing and every HD file exists; the work is posted to the main
            // thread because it creates and destroys Unity objects.
            if (config.show && hdSliceVersion.isAllSlicesOfflineAvailable(downloadFolder))
            {
                MainThread.InvokeAsync(() =>
                {
                    showHighResSphere(markerV3, config, downloadFolder, lowResWrapper, total, hdSliceWrapper);
                    // Removal of the low-res wrapper is deferred to the next update, after the HD
                    // sections have been queued.
                    if (lowResWrapper != null)
                    {
                        // destroy the whole _lowResWrapper
                        MonoCommandFactory.execOnNextUpdate(lowResWrapper, () =>
                        {
                            lowResWrapper.aEx_destroy();
                        });
                    }
                });
            }
        }

        /// <summary>
        /// Queues one section per HD source on highResWrapper's frame scheduler, with priority 1
        /// and a 1-second wait. Passing total keeps every section on the grid that
        /// createPhotosphereSlice computes. Returns early when the wrapper is missing or any HD
        /// file is absent.
        /// </summary>
        private static void showHighResSphere(MarkerV3 markerV3, HoloConfig config,
            FileX downloadFolder, GameObject lowResWrapper, int total, GameObject highResWrapper)
        {

            var sphere = markerV3.slices[0];
            if (highResWrapper == null)
            {
                return;
            }

            if (sphere.sources.isNullOrEmpty() || !sphere.isAllSlicesOfflineAvailable(downloadFolder))
            {
                return;
            }

            for (var i = 0; i < sphere.sources.Count; i++)
            {
                var sliceFile = sphere.getSliceHashedFileName(i, downloadFolder);
                // A per-iteration copy of i, so each queued lambda builds its own slice and not
                // the final index.
                var sliceNr = i;
                var taskName = "newGoForHdSlice#" + sliceNr;
                ProgressScreen.showProgress(taskName, 0, false);
                highResWrapper.execOnNextFrame(async () =>
                {
                    try
                    {
                        var sliceGO =
                            new Photosphere().createPhotosphereSlice(sliceNr, total, 4, 0.99f,
                                sliceFile);
                        ProgressScreen.showProgress(taskName, 100, false);
                        // If a slice image fails to load, the low-res sphere is used as a
                        // fallback; showLowResSphere adds it only while the low-res wrapper is
                        // alive and empty.
                        if (sliceGO == null)
                        {
                            await showLowResSphere(markerV3, downloadFolder, lowResWrapper, config);
                            return;
                        }

                        if (config.onClickCommandOnSphere != null)
                        {
                            sliceGO.aEx_GetOrAddComponent<OnClickCommand>().onClick = config.onClickCommandOnSphere;
                        }

                        highResWrapper.aEx_addChild(sliceGO);
                    }
                    catch (Exception e)
                    {
                        Log.e(e);
                    }
                }, priority: 1, wait: 1f);
            }
        }

        /// <summary>
        /// Adds at most one low-res sphere to lowResWrapper. The child count is checked both before
        /// and after the await because several failing HD slices can call this at once, and the
        /// wrapper may be destroyed during the download. Unity's overloaded null check catches a
        /// destroyed wrapper, and a sphere that arrives too late is destroyed instead of added.
        /// </summary>
        private static async Task showLowResSphere(MarkerV3 markerV3, FileX downloadFolder,
            GameObject lowResWrapper, HoloConfig config)
        {
            if (lowResWrapper.aEx_GetChildCount() > 0)
            {
                return;
            }

            var lowResTexture = await loadAndShowLowResSphere(markerV3, downloadFolder);
            if (lowResWrapper == null)
            {
                lowResTexture.aEx_destroy();
                return;
            }

            if (lowResWrapper.aEx_GetChildCount() > 0)
            {
                lowResTexture.aEx_destroy();
                return;
            }

            if (config.onClickCommandOnSphere != null)
            {
                lowResTexture.aEx_GetOrAddComponent<OnClickCommand>().onClick =
                    config.onClickCommandOnSphere;
            }

            lowResWrapper.aEx_addChild(lowResTexture);
        }

        private static async Task<GameObject> loadAndShowLowResSphere(MarkerV3 markerV3,
            FileX downloadFolder)
        {
            // The task id includes the folder, so different markers report progress under separate
            // ids.
            var taskId = "loadAndShowLowResSphere_" + downloadFolder;

            ProgressScreen.showProgress(taskId, 0, false);

            var lowResFile = await downloadSphereImagesLowRes(markerV3, downloadFolder);
            ProgressScreen.showProgress(taskId, 70, false);

            var photosphere = new Photosphere().createPhotosphere("LowRes", 4, 1f, lowResFile);
            ProgressScreen.showProgress(taskId, 100, false);

            return photosphere;
        }

        private static async Task<FileX> downloadSphereImagesLowRes(MarkerV3 makerV3, FileX downloadFolder)
        {
            // The low-res image is the first source of the last slice pack.
            var sphere = makerV3.slices.Last();

            if (sphere.sources.isNullOrEmpty())
            {
                throw new Exception("downloadSphereImagesLowRes: The makerV3 has no low res image");
            }
            // A file already present under its hashed name in the download folder is returned
            // without any network access.
            var lowResFile = sphere.getSliceHashedFileName(0, downloadFolder);
            if (!lowResFile.isNotNullAndExists())
            {
                // Fails fast after 1.5 seconds without a connection; a cached file needs none.
                if (!await InternetConnectionHelper.hasInternetV2(1.5f))
                {
                    throw new Exception("no internet!");
                }

                var downloader = new Downloader();
                var url = sphere.sources[0].getCompleteUrl();
                return await downloader.downloadToFileIfNeededAsyncV2(url, lowResFile, 10, 60);
            }

            return lowResFile;
        }

        /// <summary>
        /// Returns true only if the pack has sources and every hashed slice file exists in
        /// downloadFolder; an empty pack counts as unavailable.
        /// </summary>
        public static bool isAllSlicesOfflineAvailable(this SlicePack self, FileX downloadFolder)
        {
            if (self.sources.isNullOrEmpty())
            {
                return false;
            }

            for (var i = 0; i < self.sources.Count; i++)
            {
                if (!self.getSliceHashedFileName(i, downloadFolder).exists)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Downloads missing slice files one after another, awaiting each; files that exist are
        /// skipped, and an empty pack does nothing.
        /// </summary>
        public static async Task executeDownloadSliceTasksIfNeeded(this SlicePack self, FileX downloadFolder)
        {
            if (self.sources.isNullOrEmpty())
            {
                return;
            }

            int sliceCount = self.sources.Count;
            for (var i = 0; i < sliceCount; i++)
            {
                var cachedFile = self.getSliceHashedFileName(i, downloadFolder);
                if (!cachedFile.exists)
                {
                    var sliceUrl = self.sources[i].getCompleteUrl();
                    await downloadSliceTask(cachedFile, sliceUrl);
                }
            }
        }

        /// <summary>
        /// Thin wrapper that downloads one slice to sliceFile with fixed arguments.
        /// </summary>
        public static async Task downloadSliceTask(FileX sliceFile, string sliceUrl)
        {
            await LoadProjectExtension.downloadFileAsyncV2(sliceFile, sliceUrl, true, 60);
        }
    }
}
