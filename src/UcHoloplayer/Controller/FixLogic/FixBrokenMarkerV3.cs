/*
 * Detects slides whose markerV3 sliced image data is inconsistent and repairs them, either in
 * place or by queuing a download of a source image. `fixMissingSourcesInSlides` uses
 * `hasBrokenMarkerV3` to pick broken slides and hands the ones with no usable local photo to
 * `downloadAndReplaceSlicing`, which runs on a shared `TaskQueueV3`. Both repair paths leave the
 * slide with null slices, so the slices are rebuilt later from a local photo. The remaining
 * extension methods correct type and dimension fields on a slide or marker and report whether they
 * changed anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.zenterio.model;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using ZentaFen;

namespace UcHoloplayer.Controller.FixLogic {
    public static class FixBrokenMarkerV3 {
        /// <summary>
        /// create a list of tasks that download the images of the given slides.
        /// </summary>
        public static Dictionary<Slide, Task<bool>> fixMissingSourcesInSlides(IEnumerable<Slide> slidesToBeFixed, FileX projectFolder, bool logErrors) {
            // One queue is shared by every download started in this call, so all of them run
            // through the scheduler returned by `getDownloadTaskScheduler`.
            var downloadQueue = new TaskQueueV3<bool>(HoloUploadHelper.instance(true).getDownloadTaskScheduler());
            // Counts every slide found broken, including slides fixed in place without a download;
            // it is used only for the log line below.
            var missingSourcesFixed = 0;
            var missingSourcesFixTasks = new Dictionary<Slide, Task<bool>>();
            foreach (var slide in slidesToBeFixed) {
                if (!hasBrokenMarkerV3(slide, logErrors)) {
                    continue;
                }

                missingSourcesFixed++;

                // With no markerV3, `hasBrokenMarkerV3` reports a slide as broken only when its
                // markerType is not "NONE". Setting "NONE" here makes later checks treat it as
                // healthy.
                if(slide.markerV3 == null) {
                    slide.markerType = "NONE";
                } else if (slide.markerV3 != null && !(!slide.markerV3.local360PhotosToUpload.isNullOrEmpty() && slide.markerV3.local360PhotosToUpload.Any(x => x.localPhotoFile.isNotNullAndExists()))) {
                    missingSourcesFixTasks.Add(slide, downloadAndReplaceSlicing(projectFolder, downloadQueue, slide));
                } else {
                    // At least one local photo file exists, so no download is needed.
                    slide.markerV3.slices = null; //auto fix will detect, get and fix that
                }
            }

            if (logErrors && missingSourcesFixed > 0) {
                Log.e("Amount of slides to be fixed: " + missingSourcesFixed);
            }

            // Only slides that needed a download appear here. Slides repaired in place in the
            // other two branches are not in the result.
            return missingSourcesFixTasks;
        }

        /// <summary>
        /// The checks run in order and the first failing rule returns true. For example, empty
        /// slices with an `originImageUrl` count as broken, because a source is there to rebuild
        /// from. Empty slices with no URLs but a non-empty `local360PhotosToUpload` count as
        /// healthy.
        /// </summary>
        public static bool hasBrokenMarkerV3(Slide self, bool logErrors) {
            if (self.markerV3 == null) {
                if (self.isLocationMarkerSlide() == false && self.isFloorplanSlide() == false && self.markerType != "NONE") {
                    Log.e("slide isn't a location marker/floorplan slide but has no markerV3, slide=" + self);
                    return true; //broken slide as it should either be a location marker or floorplan
                }

                return false;
            }
            
            // When slices are empty, any of the three URLs makes the slide broken. Without a URL,
            // it is broken only if there are also no local photos.
            if (self.markerV3.slices.isNullOrEmpty()) {
                if (self.markerV3.originImageUrl.isNullOrEmpty() == false) {
                    if (logErrors) {
                        Log.e("Slices is null or empty but originImageURL exists for slide " + self);
                    }
                    return true;
                }

                if (self.markerV3.thumbnail.isNullOrEmpty() == false) {
                    if (logErrors) {
                        Log.e("Slices is null or empty but thumbnail exists for slide " + self);
                    }
                    return true;
                }

                if(self.thumbnailUrl.isNullOrEmpty() == false) {
                    if (logErrors) {
                        Log.e("Slices is null or empty but thumbnailURL exists for slide " + self);
                    }
                    return true;
                }

                if (self.markerV3.local360PhotosToUpload.isNullOrEmpty()) {
                    if (logErrors) {
                        Log.e("Slices is null or empty and local photo doesn't exist for slide " + self);
                    }
                    return true;
                }

                return false;
            }

            // This rule applies only when an original image is set. Slices are compared against
            // its dimensions by `areDimensionsSameAsSliceCounts`.
            if (self.markerV3.originalImage != null && !self.markerV3.areDimensionsSameAsSliceCounts()) {
                if (logErrors) {
                    Log.e("Original Image does not match with sources for slide " + self);
                }
                return true;
            }

            //broken if any:
            //1. no sources --> dimensions don't match counts
            foreach (var sources in self.markerV3.slices) {
                if (sources.localSources.isNullOrEmpty() && sources.sources.isNullOrEmpty()) {
                    if (logErrors) {
                        Log.e("LocalSources and sources are missing in slice for slide " + self);
                    }
                    return true; //broken slide
                }
                var localSourcesCount = sources.localSources.isNullOrEmpty() ? 0 :  sources.localSources.Count;
                var onlineSourcesCount = sources.sources.isNullOrEmpty() ? 0 : sources.sources.Count;
                // Local and online sources are added together. For example, a slice with dimX 4
                // and dimY 2 needs 8 in total, so 5 local plus 3 online passes, while 5 local plus
                // 2 online is broken.
                if (localSourcesCount + onlineSourcesCount != sources.dimX * sources.dimY) {
                    if (logErrors) {
                        Log.e("Sources count is wrong for slide " + self + ". Current count: " + (localSourcesCount + onlineSourcesCount) + ". Expected: " + (sources.dimX * sources.dimY) + " (" + sources.dimX + " * " + sources.dimY + ")");
                    }
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// The download runs as a background task on the given queue, and its task completes with
        /// true only when the file exists afterwards. On a failed download the exception is thrown
        /// inside the queued lambda instead of returning false.
        /// </summary>
        public static Task<bool> downloadAndReplaceSlicing(FileX tempDownloadFolder, TaskQueueV3<bool> downloadQueue, Slide slide) {
            return downloadQueue.addBackgroundTask(async () => {
                if (slide.markerV3.name.isNullOrEmpty()) {
                    //need a name for localSource ~ will be replaced later again, even is localsource replaced by sources when uploading
                    slide.markerV3.name = slide.timeStamp + ".jpg";
                }
                // The file name must be set before this line, because it names the download target
                // inside the folder.
                var markerV3Image = tempDownloadFolder.getChild(slide.markerV3.name, true);
                // URL fallback order: `originImageUrl`, then `markerV3.thumbnail`, then
                // `slide.thumbnailUrl`, then the first source of the first 1x1 slice. This order
                // matches the URL rules in `hasBrokenMarkerV3`.
                var URLToDownload = slide.markerV3.originImageUrl;
                if (URLToDownload.isNullOrEmpty()) {
                    URLToDownload = slide.markerV3.thumbnail;
                }

                if (URLToDownload.isNullOrEmpty()) {
                    URLToDownload = slide.thumbnailUrl;
                }
                
                if (URLToDownload.isNullOrEmpty()) {
                    URLToDownload = slide.markerV3.slices?.FirstOrDefault(x => x.dimX * x.dimY == 1)?.sources?.FirstOrDefault();
                }
                var sourceFile = await markerV3Image.downloadFileAsyncV2(URLToDownload, true);
                if (sourceFile.isNotNullAndExists()) {
                    // The downloaded file becomes the only local photo, which replaces any earlier
                    // list.
                    slide.markerV3.local360PhotosToUpload =
                        new List<LocalMarkerV3Photo>() { new LocalMarkerV3Photo(sourceFile) };
                    slide.markerV3.slices = null; //auto fix will detect, get and fix that
                } else {
                    throw new Exception("Downloaded file behind " + URLToDownload + " of slide " + slide +
                                        " does not exist");
                }

                return true;
            });
        }

        /// <summary>
        /// A 3x1 original image is reduced to 2x1, and only the first 3x1 slice is removed. The
        /// method returns true for a 3x1 image even when no such slice exists.
        /// </summary>
        public static bool FixInvalidImageDimension(this MarkerV3 self) {
            var somethingChanged = false;

            if (self == null) {
                return somethingChanged;
            }

            if(self.originalImage != null && self.originalImage.maxDimX == 3 && self.originalImage.maxDimY == 1) {
                self.originalImage.maxDimX = 2;
                if (!self.slices.isNullOrEmpty()) {
                    var invalidSlices = self.slices.Where(slice => slice.dimX == 3 && slice.dimY == 1);
                    if (!invalidSlices.isNullOrEmpty()) {
                        // `First()` finishes reading the `Where` query before `Remove` runs, so
                        // the list is not changed while it is being enumerated.
                        self.slices.Remove(invalidSlices.First());
                    }
                }

                somethingChanged = true;
            }

            return somethingChanged;
        }

        /// <summary>
        /// Aligns the slide's markerType with the marker's corrected type and returns true if
        /// either was changed. A null slide or markerV3 returns false without changes.
        /// </summary>
        public static bool FixMarkerTypeSlicedCube(this Slide slide) {
            var somethingChanged = false;

            if (slide == null) {
                return somethingChanged;
            }

            var markerV3 = slide.markerV3;
            if (markerV3 == null) {
                return somethingChanged;
            }
            // Runs before the slide checks so they compare against the corrected markerV3 type.
            somethingChanged |= markerV3.fixMarkerV3Type();
            // This check and the one below cannot both fire, because markerV3.type cannot be both
            // sliced sphere and sliced cube.
            if (slide.markerType == "TYPE_CUBE" && markerV3.type == "TYPE_SLICED_SPHERE_V3") {
                Log.e("Found a broken slide markerType! it's not a cube! => " + slide.sId);
                slide.markerType = "TYPE_SPHERE";
                somethingChanged = true;
            }
            
            if (slide.markerType == "TYPE_SPHERE" && markerV3.type == "TYPE_SLICED_CUBE") {
                Log.e("Found a broken slide markerType! it's not a sphere!");
                slide.markerType = "TYPE_CUBE";
                somethingChanged = true;
            }

            return somethingChanged;
        }

        /// <summary>
        /// A marker counts as a sliced cube only when every slice is 6x1. For example, slices [6x1,
        /// 2x1] make a TYPE_SLICED_CUBE marker become TYPE_SLICED_SPHERE_V3. Null or empty slices
        /// leave the type unchanged.
        /// </summary>
        private static bool fixMarkerV3Type(this MarkerV3 markerV3) {
            var somethingChanged = false;

            if (markerV3 == null || markerV3.slices.isNullOrEmpty()) {
                return somethingChanged; //invalid
            }

            var isSlicesDimensionCube = markerV3.slices.All(s => s.dimX == 6 && s.dimY == 1);
            if (markerV3.type == "TYPE_SLICED_CUBE" && !isSlicesDimensionCube) {
                Log.e("Found a broken markerV3 type! it's not a sliced cube!");
                markerV3.type = "TYPE_SLICED_SPHERE_V3";
                somethingChanged = true;
            }
            
            // After the branch above, the type is sliced sphere only while the slices are not a
            // cube, so at most one of the two branches runs.
            if (markerV3.type == "TYPE_SLICED_SPHERE_V3" && isSlicesDimensionCube) {
                Log.e("Found a broken markerV3 type! it's not a sliced sphere!");
                markerV3.type = "TYPE_SLICED_CUBE";
                somethingChanged = true;
            }

            return somethingChanged;
        }

        /// <summary>
        /// The rule applies to slides that have metadata with an empty `navisworksGuid` and whose
        /// first slice is 6x1, with later slices not checked. Such slides get slideType TYPE_SPHERE
        /// and markerType TYPE_SLICED_CUBE.
        /// </summary>
        internal static bool FixAutodeskSlideProperties(Slide slide) {
            var somethingChanged = false;
            if (slide == null) {
                return somethingChanged;
            }

            if (slide.metadata != null && slide.metadata.navisworksGuid.isNullOrEmpty() && 
                slide.markerV3 != null && !slide.markerV3.slices.isNullOrEmpty() && 
                slide.markerV3.slices[0].dimX == 6 && slide.markerV3.slices[0].dimY == 1) {
                //broken autodesk slide
                if (slide.slideType != "TYPE_SPHERE") {
                    slide.slideType = "TYPE_SPHERE";
                    somethingChanged = true;
                }

                if(slide.markerType != "TYPE_SLICED_CUBE") {
                    slide.markerType = "TYPE_SLICED_CUBE";
                    somethingChanged = true;
                }
            }

            // This logs only when a field actually changed, so slides that already hold the target
            // values produce no log.
            if (somethingChanged) {
                Log.e("found broken autodesk slide=" + slide);
            }

            return somethingChanged;
        }

        /// <summary>
        /// Always returns false, so callers never see a change from this method.
        /// </summary>
        public static bool FixDistortedImagesFromiOS(this Slide slide) {
            return false;
        }

		/// <summary>
		/// Always returns false, so no slide is reported as possibly broken.
		/// </summary>
		public static bool CouldBeBroken(this Slide slide) {
			return false;
		}
	}
}
