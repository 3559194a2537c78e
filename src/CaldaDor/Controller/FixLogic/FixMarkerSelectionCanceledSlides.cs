// ReSharper disable once CheckNamespace
namespace CaldaDor.Controller.FixLogic {
    using JetBrains.Annotations;
    using UcHoloplayer.Controller;
    using RenraVo.SimpleUi;
    using UcHoloplayer.Controller.FixLogic;
    using UcHoloplayer.DataModel;
    using RenraVo.SimpleUi.Util;
    /// <summary>
    /// Repairs slide marker fields, meaning markerType strings and markerV3, across a container or
    /// on a single slide. The container methods walk every element with time-travel slides included
    /// and pass each one cast to the type the fix expects. They OR the results, so all elements are
    /// visited and a single change makes the whole call report true.
    /// </summary>
    public static class FixMarkerSelectionCanceledSlides {

        [System.Obsolete("Use slide.fixMarkerSelectionCanceled() if possible since not all slides are loaded at beginning")]
        public static bool fixMarkerSelectionCanceled(this SlideContainer self) {
            // A null or empty slide list returns false at once without walking.
            if ( self.slides.isNullOrEmpty() ) {
                return false;
            }

            var modelWasModified = false;
            VisitorSlideContainerWalker.visit(
                self,
                elem => {
                    // Elements that are not slides arrive as null from the as cast, and the slide
                    // method returns false for them.
                    modelWasModified |= fixMarkerSelectionCanceled(elem as Slide);
                    return true;
                },
                visitTimeTravelSlides: true
            );

            return modelWasModified;
        }

        [System.Obsolete("Use slide.fixLocationMarkerSlide() if possible since not all slides are loaded at beginning")]
        public static bool fixLocationMarkerSlides([NotNull] this SlideContainer self) {
            if ( self.slides.isNullOrEmpty() ) {
                return false;
            }

            var modelWasModified = false;
            VisitorSlideContainerWalker.visit(
                self,
                elem => {
                    modelWasModified |= fixLocationMarkerSlide(elem as Slide);
                    return true;
                },
                visitTimeTravelSlides: true
            );

            return modelWasModified;
        }

        public static bool fixLocationMarkerSlide([CanBeNull] this Slide slide) {
            var modelWasModified = false;
            // Slides without a location marker label are left untouched.
            if ( slide == null || !slide.hasLocationMarkerLabel() ) {
                return modelWasModified;
            }
            
            // With no markerV3, the markerType is forced to NONE. An ordinary slide stops here,
            // but a time-travel parent continues so that its location marker is also removed.
            if ( slide.markerV3 == null ) {
                // Example: a labelled slide with markerV3 null and markerType TYPE_CUBE becomes
                // NONE and returns true.
                if ( slide.markerType != "NONE" ) {
                    slide.markerType = "NONE";
                    modelWasModified = true;
                }

                if ( !slide.isTimetravelParent() ) {
                    return modelWasModified;
                }
            } else if ( slide.markerType == "NONE" && slide.markerV3.type == "TYPE_SLICED_SPHERE_V3" ) {
                // markerType: None, .markerV3.type: TYPE_SLICED_SPHERE_V3 -> .markerType: TYPE_SPHERE
                slide.markerType = "TYPE_SPHERE";
            }

            // Reached for every labelled slide with a markerV3, and for time-travel parents
            // without one. These always report a change, whatever removeLocationMarker finds.
            slide.removeLocationMarker();
            modelWasModified = true;
            return modelWasModified;
        }

        /// <summary>
        /// Call only once since successive executions would adapt already adapted image sizes!
        /// </summary>
        public static bool FixInvalidImageDimension(this SlideContainer self) {
            if ( self.slides.isNullOrEmpty() ) {
                return false;
            }
            
            var modelWasModified = false;
            VisitorSlideContainerWalker.visit(
                self,
                elem => {
                    // Only MarkerV3 elements give a non-null argument here; every other element is
                    // passed as null.
                    modelWasModified |= FixBrokenMarkerV3.FixInvalidImageDimension(elem as MarkerV3);
                    return true;
                },
                visitTimeTravelSlides: true
            );
            
            return modelWasModified;
        }

        /// <summary>
        /// Call only once since successive executions would adapt already adapted image sizes!
        /// </summary>
        public static bool FixedDistortedImagesOniOS(this SlideContainer self) {
            if ( self.slides.isNullOrEmpty() ) {
                return false;
            }
            
            var modelWasModified = false;
            VisitorSlideContainerWalker.visit(
                self,
                elem => {
                    // Only Slide elements give a non-null argument; other elements are passed as
                    // null.
                    modelWasModified |= FixBrokenMarkerV3.FixDistortedImagesFromiOS(elem as Slide);
                    return true;
                },
                visitTimeTravelSlides: true
            );
            
            return modelWasModified;
        }

        public static bool FixMarkerTypeSlicedCube(this SlideContainer self) {
            if ( self.slides.isNullOrEmpty() ) {
                return false;
            }
            
            var modelWasModified = false;
            VisitorSlideContainerWalker.visit(
                self,
                elem => {
                    // Every element is passed cast to Slide, so elements that are not slides are
                    // passed as null.
                    modelWasModified |= FixBrokenMarkerV3.FixMarkerTypeSlicedCube(elem as Slide);
                    return true;
                },
                visitTimeTravelSlides: true
            );
            
            return modelWasModified;
        }
        
        public static bool FixSlideTypeForAutodeskPlugin(this SlideContainer self) {
            if ( self.slides.isNullOrEmpty() ) {
                return false;
            }
            
            var modelWasModified = false;
            VisitorSlideContainerWalker.visit(
                self,
                elem => {
                    // Every element is passed cast to Slide, and the results are OR-combined like
                    // the other walks.
                    modelWasModified |= FixBrokenMarkerV3.FixAutodeskSlideProperties(elem as Slide);
                    return true;
                },
                visitTimeTravelSlides: true
            );
            
            return modelWasModified;
        }

        public static bool fixMarkerSelectionCanceled([CanBeNull] this Slide slide) {
            var modelWasModified = false;
            if ( slide != null ) {
                // The values -1 and NONE mean no marker was chosen. When markerV3 still exists,
                // the type is restored from it; for example, TYPE_SLICED_CUBE gives TYPE_CUBE.
                if ( slide.markerType == "-1" || slide.markerType == "NONE" ) {
                    if ( slide.markerV3 != null ) {
                        if ( slide.markerV3.type == "TYPE_SLICED_CUBE" ) {
                            slide.markerType = "TYPE_CUBE";
                        } else if ( slide.markerV3.type == "TYPE_SLICED_SPHERE_V3" ) {
                            slide.markerType = "TYPE_SPHERE";
                        }
                        // A change is reported whenever markerV3 exists, even if its type matched
                        // neither branch and markerType stayed as it was.
                        modelWasModified = true;
                    }
                }

                // Unknown values are only logged, not replaced.
                if ( invalidSlideMarkerTypeValue(slide.markerType) ) {
                    Log.e("slide.json contained Unknown slide.markerType=" + slide.markerType);
                }
            }

            return modelWasModified;
        }

        [System.Obsolete("Use slide.fixSpotwalkEmptySlide() if possible since not all slides are loaded at beginning")]
        public static bool fixSpotwalkEmptySlide(this SlideContainer self) {
            if ( self.slides.isNullOrEmpty() ) {
                return false;
            }

            var modelWasModified = false;
            VisitorSlideContainerWalker.visit(
                self,
                elem => {
                    modelWasModified |= fixSpotwalkEmptySlide(elem as Slide);
                    return true;
                },
                visitTimeTravelSlides: true
            );

            return modelWasModified;
        }

        public static bool fixSpotwalkEmptySlide([CanBeNull] this Slide slide) {
            var modelWasModified = false;
            if ( slide == null ) return modelWasModified;

            // A NONE slide with a dog-walk label keeps its markerV3 only if it holds slices or
            // pending local 360 photos. An empty markerV3 is dropped.
            if ( slide.markerType == "NONE" ) {
                if ( slide.hasDogWalkMarkerLabel() ) {
                    if ( slide.markerV3 != null ) {
                        if ( slide.markerV3.local360PhotosToUpload.isNullOrEmpty() && slide.markerV3.slices.isNullOrEmpty() ) {
                            slide.markerV3 = null;
                            modelWasModified = true;
                        }
                    }
                }
            }

            return modelWasModified;
        }

        /// <summary>
        /// The accepted values are null, TYPE_2D, TYPE_3D, NONE, -1, TYPE_SPHERE and TYPE_CUBE.
        /// Anything else counts as invalid, including the sliced V3 type names.
        /// </summary>
        private static bool invalidSlideMarkerTypeValue([CanBeNull] string markerType) {
            if ( markerType == null ) return false;
            if ( markerType == "TYPE_2D" ) return false;
            if ( markerType == "TYPE_3D" ) return false;
            if ( markerType == "NONE" ) return false;
            if ( markerType == "-1" ) return false;
            if ( markerType == "TYPE_SPHERE" ) return false;
            if ( markerType == "TYPE_CUBE" ) return false;
            return true;
        }
    }
}
