/*
 * Repairs local file references in a slide model that still point under the old Android storage
 * prefix. The public extension method walks each element of the container with
 * VisitorSlideContainerWalker and hands it to the private per-element check. That check covers
 * floorplan images, marker 360 photos, slice pack sources, node sources and node command sources.
 * A path is rewritten only when its file is missing at the stored location and a file exists once
 * the prefix is replaced by "/". The returned flag tells the caller whether any path in the model
 * changed.
 */
using System;
using UcHoloplayer;
using UcHoloplayer.Controller;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;

namespace ZentaFen {
    public static class FixOldAndroidLocalPaths {
        /// <summary>
        /// Matched anywhere in the full path, because HasOldAndroidPath uses Contains and not
        /// StartsWith; ReplaceOldAndroidPath swaps it for "/" in the stored path.
        /// </summary>
        private static string OLD_ANDROID_PATH_PREFIX = "/storage/emulated/0/";

        public static bool FixOldAndroidLocalPath(this SlideContainer self) {
            // A container with null or empty slides is reported as unchanged without walking it.
            if (self.slides.isNullOrEmpty()) {
                return false;
            }

            bool modelWasModified = false;
            // The callback returns true for every element, and the OR keeps modelWasModified true
            // once any single element had a path replaced.
            VisitorSlideContainerWalker.visit(self, elem => {
                modelWasModified |= FixOldAndroidLocalPath(elem);
                return true;
            });

            return modelWasModified;
        }

        /// <summary>
        /// The type tests are separate ifs, not else-ifs, so an object matching several of these
        /// types gets every matching check; returns true if at least one path was replaced.
        /// </summary>
        private static bool FixOldAndroidLocalPath(object elem) {
            var changed = false;

            var floorplan = elem as Floorplan;
            if (floorplan != null &&
                HasOldAndroidPath(floorplan.localPathToFloorplanImg)) {
                changed |=
                    ReplaceOldAndroidPath(floorplan.localPathToFloorplanImg);
            }

            var markerV3 = elem as MarkerV3;
            if (markerV3 != null &&
                !markerV3.local360PhotosToUpload.isNullOrEmpty()) {
                foreach (var localMarkerV3Photo in markerV3
                    .local360PhotosToUpload) {
                    if (HasOldAndroidPath(
                        localMarkerV3Photo.localPhotoFile)) {
                        changed |=
                            ReplaceOldAndroidPath(
                                localMarkerV3Photo.localPhotoFile);
                    }
                }
            }

            var slicepack = elem as SlicePack;
            if (slicepack != null && !slicepack.localSources.isNullOrEmpty()) {
                // The FileX entries are changed in place, so the list itself is never reassigned;
                // an index loop is enough.
                for (int i = 0; i < slicepack.localSources.Count; i++) {
                    if (HasOldAndroidPath(slicepack.localSources[i])) {
                        changed |=
                            ReplaceOldAndroidPath(slicepack.localSources[i]);
                    }
                }
            }

            var node = elem as Node;
            if (node != null) {
                if (HasOldAndroidPath(node.localSrc)) {
                    changed |= ReplaceOldAndroidPath(node.localSrc);
                }

                // Both command and command.value are null-checked before localSrc is read.
                if (node.command != null && node.command.value != null &&
                    HasOldAndroidPath(node.command.value.localSrc)) {
                    changed |=
                        ReplaceOldAndroidPath(node.command.value.localSrc);
                }
            }

            return changed;
        }

        /// <summary>
        /// A null file counts as having no old path.
        /// </summary>
        private static bool HasOldAndroidPath(FileX localFile) {
            if (localFile == null) {
                return false;
            }

            return localFile.getFullPath()
                .Contains(OLD_ANDROID_PATH_PREFIX);
        }

        private static bool ReplaceOldAndroidPath(FileX localFile) {
            if (localFile == null) {
                return false;
            }

            // Files that still exist keep their path. For example, a missing
            // "/storage/emulated/0/Tours/a.jpg" becomes "/Tours/a.jpg", but only if that file
            // exists.
            if (!localFile.isNotNullAndExists()) {
                var newPath = localFile.path.Replace(OLD_ANDROID_PATH_PREFIX,
                    "/");
                // The candidate is checked before it is assigned, so a failed rewrite leaves the
                // model untouched and returns false.
                if (new FileX(newPath, true).isNotNullAndExists()) {
                    localFile.path = newPath;
                    return true;
                }
            }

            return false;
        }
    }
}
