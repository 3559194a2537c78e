/*
 * Clears references to local files that no longer exist on disk. The walker hands every element to
 * one dispatcher, which tries it as a Floorplan, a SlicePack and a MarkerV3; each typed fix
 * ignores the null left by a failed cast. A floor plan loses a missing image path, and a MarkerV3
 * drops pending 360 photos whose file is gone. A SlicePack nulls missing sources and drops its
 * localSources list if only nulls remain. The modified flag is passed by ref, so one dispatcher
 * serves both entry points.
 */
namespace CaldaDor.Controller.FixLogic {
    using JetBrains.Annotations;
    using UcHoloplayer.Controller;
    using RenraVo.SimpleUi;
    using RenraVo.SimpleUi.Util;
    using UcHoloplayer.DataModel;

    public static class FixNonExistingLocalFileNames {
        [System.Obsolete("Use slide.fixNonExistingLocalFileNames() instead since not all slides are loaded at the beginning")]
        public static bool fixNonExistingLocalFileNames(this SlideContainer self) {
            var modelWasModified = false;
            VisitorSlideContainerWalker.visit(self, elem => fixNonExistingLocalFileNames(elem, ref modelWasModified), true);
            return modelWasModified;
        }

        public static bool fixNonExistingLocalFileNames(this Slide self) {
            var modelWasModified = false;
            VisitorSlideContainerWalker.visit(self, elem => fixNonExistingLocalFileNames(elem, ref modelWasModified), true);
            return modelWasModified;
        }

        private static bool fixNonExistingLocalFileNames(object elem, ref bool modelWasModified) {
            try {
                var floorplan = elem as Floorplan;
                // The non-short-circuit | operator makes each typed fix run even after an earlier
                // one reported a change.
                modelWasModified = modelWasModified | fixNonExistingLocalFileNames(floorplan);
                
                var slicePack = elem as SlicePack;
                modelWasModified = modelWasModified | fixNonExistingLocalFileNames(slicePack);

                var markerV3 = elem as MarkerV3;
                modelWasModified = modelWasModified | fixNonExistingLocalFileNames(markerV3);
                return true;
            }
            catch ( System.Exception ex ) {
                // An exception is logged, and false is returned to the walker instead of true.
                Log.e(ex);
            }

            return false;
        }

        private static bool fixNonExistingLocalFileNames(Floorplan f) {
            var modelWasModified = false;
            if ( f != null ) {
                if ( f.localPathToFloorplanImg != null && !f.localPathToFloorplanImg.exists ) {
                    // A missing URL is only logged. The path is still cleared, leaving the floor
                    // plan with neither a local image nor a URL.
                    if ( f.url.isNullOrEmpty() ) {
                        Log.e("The localPathToFloorplanImg will be set to null but floorplan URL was null as well!");
                    }

                    Log.e("f.localPathToFloorplanImg=" + f.localPathToFloorplanImg);
                    f.localPathToFloorplanImg = null;
                    modelWasModified = true;
                }
            }
            return modelWasModified;
        }

        private static bool fixNonExistingLocalFileNames(MarkerV3 m) {
            var anyFileFixed = false;
            if ( m != null && m.local360PhotosToUpload.isNotNullOrEmpty() ) {
                // Removes entries whose localPhotoFile is null or missing. Example: three photos
                // with one deleted file leave two entries, and the method returns true.
                int numRemoved = m.local360PhotosToUpload.RemoveAll(x => !x.localPhotoFile.isNotNullAndExists());
                if ( numRemoved > 0 ) {
                    anyFileFixed = true;
                }
            }

            return anyFileFixed;
        }

        private static bool fixNonExistingLocalFileNames(SlicePack sp) {
            var anyFileFixed = false;
            if ( sp != null && sp.localSources.isNotNullOrEmpty() ) {
                for ( int i = 0; i < sp.localSources.Count; ++i ) {
                    if ( !sp.localSources[i].isNotNullAndExists() ) {
                        // Entries are set to null rather than removed, which keeps the positions
                        // of the remaining sources.
                        sp.localSources[i] = null;
                        anyFileFixed = true;
                    }
                }
                // The false argument suppresses the log when a file survives. If every entry is
                // now null, the whole list becomes null.
                sp.clearLocalSourcesIfOnlyNullEntriesLeft(false);
            }
            return anyFileFixed;
        }

        public static void clearLocalSourcesIfOnlyNullEntriesLeft([NotNull] this SlicePack sp, bool showErrors = true) {
            // A null list is left as it is. An empty list counts as having only null entries and
            // becomes null.
            if ( sp.localSources != null && onlyNullEntriesLeft(sp, showErrors) ) {
                sp.localSources = null;
            }
        }

        private static bool onlyNullEntriesLeft(SlicePack sp, bool showErrors) {
            foreach ( FileX fileX in sp.localSources ) {
                if ( fileX != null ) {
                    if ( showErrors ) {
                        // Logs the whole SlicePack as JSON when a non-null file remains.
                        Log.e("there was a non-null entry left in localSources! SlicePack=" + IO.newDefaultJsonWriter().Write(sp));
                    }

                    return false;
                }
            }

            return true;
        }
    }
}
