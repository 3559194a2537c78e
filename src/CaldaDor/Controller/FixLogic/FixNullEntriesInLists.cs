/*
 * Removes null entries from slide lists and handles nulls in SlicePack source lists. The container
 * entry point first strips null slides from the top-level list. Both entry points then walk every
 * element with time-travel slides included and remove null children from loaded slideNodesV2. A
 * SlicePack whose sources or localSources contain even one null loses that whole list, not just
 * the null entry.
 */
namespace CaldaDor.Controller.FixLogic {
    using UcHoloplayer.Controller;
    using RenraVo.SimpleUi;
    using System.Linq;
    using UcHoloplayer.DataModel;
    using RenraVo.SimpleUi.Util;

    public static class FixNullEntriesInLists {
        [System.Obsolete("Use slide.fixNullSlides instead since not all slides are loaded from the beginning")]
        public static bool fixNullSlides(this SlideContainer self) {
            // A null or empty top-level list returns false without walking the nested slides.
            if ( self.slides.isNullOrEmpty() ) {
                return false;
            }

            var modelWasModified = false;
            // RemoveAll returns the number of entries removed, so any count above zero marks the
            // model as modified.
            if ( self.slides.RemoveAll(childSlide => childSlide == null) > 0 ) {
                modelWasModified = true;
            }

            VisitorSlideContainerWalker.visit(self, elem => {
                modelWasModified |= fixNullEntries(elem);
                return true;
            }, visitTimeTravelSlides: true);
            return modelWasModified;
        }

        public static bool fixNullSlides(this Slide self) {
            var modelWasModified = false;

            VisitorSlideContainerWalker.visit(self, elem => {
                modelWasModified |= fixNullEntries(elem);
                return true;
            }, visitTimeTravelSlides: true);
            return modelWasModified;
        }

        private static bool fixNullEntries(object elem) {
            var anyNullEntryFixed = false;
            var slide = elem as Slide;
            // Slides for which hasLoadedSlideNodes is false are skipped.
            if ( slide != null && slide.hasLoadedSlideNodes() && slide.slideNodesV2.RemoveAll(childSlide => childSlide == null) > 0 ) {
                anyNullEntryFixed = true;
            }

            var slicePack = elem as SlicePack;
            if ( slicePack != null ) {
                if ( !slicePack.sources.isNullOrEmpty() ) {
                    for ( var i = 0; i < slicePack.sources.Count; i++ ) {
                        if ( slicePack.sources[i] == null ) {
                            // Example: sources [a, null, b] becomes null rather than [a, b], and
                            // the log names index 1. The break stops the loop because the list is
                            // gone.
                            slicePack.sources = null;
                            Log.e("fixed null in slices.source[" + i + "]");
                            anyNullEntryFixed = true;
                            break;
                        }
                    }
                }

                if ( !slicePack.localSources.isNullOrEmpty() ) {
                    for ( var i = 0; i < slicePack.localSources.Count; i++ ) {
                        if ( slicePack.localSources[i] == null ) {
                            // The same rule applies to localSources: a single null entry drops the
                            // whole list.
                            slicePack.localSources = null;
                            Log.e("fixed null in slices.localSources[" + i + "]");
                            anyNullEntryFixed = true;
                            break;
                        }
                    }
                }
            }

            return anyNullEntryFixed;
        }
    }
}
