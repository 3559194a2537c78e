/*
 * Finds 360 slides whose markerV3 carries no image data and repairs them. A slide with 2D image
 * nodes becomes a marker-less photo slide; otherwise the slide is removed from the holo when
 * allowed. Time-travel parents are not fixed themselves; their slideNodesV2 children are checked
 * instead. A time-travel child that still has 2D image nodes is logged as a sign that
 * fixChildrenUUIDsInTimeTravelSlides did not run, and is left unchanged.
 */
namespace CaldaDor.Controller.FixLogic {
    using RenraVo.SimpleUi;
    using System.Collections.Generic;
    using System.Linq;
    using JetBrains.Annotations;
    using UcHoloplayer.DataModel;
    using RenraVo.SimpleUi.Util;

    public static class FixEmptySlides {
         public static bool fixEmptySlides(this SlideContainer self) {
             return self.collectAllLoadedSlidesRecursively().fixEmptySlides();
         }
        
        public static bool fixEmptySlides([CanBeNull] this Slide self) {
            if ( self.isTimetravelParent() ) {
                // Only the children are checked here; the parent slide itself is never passed to
                // the 360 check.
                return self?.slideNodesV2.fixEmptySlides() ?? false;
            } else {
                return checkIf360SlideButBrokenMarkerV3AndFix(self);
            }
        }

        private static bool fixEmptySlides([CanBeNull] this IEnumerable<Slide> self) {
            if ( self.isNullOrEmpty() ) return false;
            var modelWasModified = false;
            // ToList iterates over a copy, so removing a slide from the holo during the loop does
            // not disturb the enumeration.
            foreach ( var slideNode in self.ToList() ) {
                modelWasModified |= checkIf360SlideButBrokenMarkerV3AndFix(slideNode);
            }

            return modelWasModified;
        }

        private static bool checkIf360SlideButBrokenMarkerV3AndFix(Slide s) {
            if ( !s.isTimetravelParent() && is360SlideButBrokenMarkerV3(s) ) {
                if ( s.hasImage2dExcludeNodes() ) {
                    if ( s.isTimetravelChild() ) {
                        Log.e("fixChildrenUUIDsInTimeTravelSlides was not correctly executed for slide " + s.sId);
                        return false;
                    }
                    // Example: a 360 slide with no markerV3 but with 2D image nodes takes this
                    // branch and returns true.
                    s.setNoMarkerType();
                    Log.e("Slide " + s.sId + " converted to 2D Photo Slide");
                    return true;
                } else {
                    // The id is read before removal and used for the log line afterwards.
                    long oldSlideId = s.sId;
                    // If removal is not allowed, the method falls through and reports no change.
                    if ( s.removeSlideFromHoloIfAllowed() ) {
                        Log.e("Slide " + oldSlideId + " deleted from the holo."); 
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Broken means a 360 slide with no markerV3 at all, or one with neither slices nor pending
        /// local 360 photos. A null slide counts as not broken.
        /// </summary>
        private static bool is360SlideButBrokenMarkerV3(Slide self) {
            if ( self != null && self.is360Slide() ) {
                if ( self.markerV3 == null ) {
                    return true;
                }
                
                if ( self.markerV3.slices.isNullOrEmpty() && self.markerV3.local360PhotosToUpload.isNullOrEmpty() ) { 
                    return true; 
                }
            }

            return false;
        }
    }
}
