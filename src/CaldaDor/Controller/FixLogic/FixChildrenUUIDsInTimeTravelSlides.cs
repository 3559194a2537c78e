/*
 * Moves childrenUUIDs that sit on time-travel child slides up to their parent slide, and leaves
 * each of those children with an empty list. The container entry point gathers every loaded slide
 * recursively and treats each one as a possible parent. For each parent, its loaded slideNodesV2
 * are scanned, and any time-travel child with a non-empty list is fixed. Each level returns true
 * when something changed, and the results are OR-combined so the caller learns whether the model
 * was modified.
 */
namespace CaldaDor.Controller.FixLogic {
    using RenraVo.SimpleUi;
    using System.Collections.Generic;
    using JetBrains.Annotations;
    using UcHoloplayer.DataModel;
    using RenraVo.SimpleUi.Util;

    public static class FixChildrenUUIDsInTimeTravelSlides {
        public static bool fixChildrenUUIDsInTimeTravelSlides(this SlideContainer self) {
            return self.collectAllLoadedSlidesRecursively().fixChildrenUUIDsInTimeTravelSlides();
        }

        private static bool fixChildrenUUIDsInTimeTravelSlides(this IEnumerable<Slide> allSlides) {
            if ( allSlides.isNullOrEmpty() ) return false;
            
            var slidesModified = false;
            foreach ( var slide in allSlides ) {
                // The |= operator, unlike ||, keeps evaluating the call, so every slide is still
                // visited after the first change.
                slidesModified |= fixChildrenUUIDsInTimeTravelSlides(slide);
            }

            return slidesModified;
        }

        public static bool fixChildrenUUIDsInTimeTravelSlides([NotNull] this Slide parentSlide) {
            if ( !parentSlide.hasLoadedSlideNodes() ) return false;

            bool anySlideWasFixed = false;
            foreach ( Slide sn in parentSlide.slideNodesV2 ) {
                // Children whose list is null or empty are skipped, so a second run changes
                // nothing and returns false.
                if ( sn.isTimetravelChild() && sn.childrenUUIDs != null && sn.childrenUUIDs.elements.isNotNullOrEmpty() ) {
                    // 1. copy the UUIDs from the childSlide to the parentSlide
                    // 2. clear the to UUIDs from the child
                    sn.moveChildrenUUIDsToParentAndDeleteThem();
                    Log.e("ChildrenUUIDs of slide " + sn.sId + " were deleted and moved to the parent slide " + parentSlide.sId);
                    anySlideWasFixed = true;
                }
            }

            return anySlideWasFixed;
        }

        private static void moveChildrenUUIDsToParentAndDeleteThem(this Slide slideToFix) {
            // The parent is looked up from the child itself rather than taken from the caller. A
            // parent with a null list gets one first so that AddRange has a target.
            Slide parentSlide = slideToFix.getParentSlide();
            if ( parentSlide.childrenUUIDs == null ) {
                parentSlide.childrenUUIDs = new ChildrenElements { elements = new List<ChildrenElement>() };
            }
            
            parentSlide.childrenUUIDs.elements.AddRange(slideToFix.childrenUUIDs.elements);
            // The child ends with an empty, non-null list, which the check in the caller treats as
            // nothing left to move.
            slideToFix.childrenUUIDs = new ChildrenElements { elements = new List<ChildrenElement>() };
            
            // Only a non-360 child is reported as needing removal. Nothing here removes it.
            if ( !slideToFix.is360Slide() ) {
                Log.e("Deleted childrenUUIDs of empty slide " + slideToFix.sId + ". Slide needs to be removed"); 
            }
        }
    }
}
