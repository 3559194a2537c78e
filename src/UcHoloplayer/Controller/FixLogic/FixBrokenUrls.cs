/*
 * Repairs storage URLs that are malformed or point at an old host, across a project and the slide
 * model. A project's fileUrl is fixed directly. The SlideContainer and Slide overloads pass the
 * private object overload to the visitor walk, which rewrites URL fields on slides, floorplans,
 * markers and slice packs, each picked by its runtime type. Every rewrite first tests the value
 * with HasBrokenUrl and then rewrites it with replaceBrokenUrlPrefix. The walk-based overloads
 * return whether anything changed, so callers know whether to save.
 */
using UcHoloplayer.DataModel;
using System;
using RenraVo.SimpleUi.Util;
using System.Linq;
using RenraVo.SimpleUi;
using CaldaDor.DataModel;

namespace UcHoloplayer.Controller.FixLogic
{
    public static class FixBrokenUrls
    {
        /// <summary>
        /// The broken prefix lacks the "/" after the host, and the valid one restores it.
        /// </summary>
        public const string brokenUrlPrefix = "https://storage.googleapis.comholo-files/";
        public const string validUrlPrefix = "https://storage.googleapis.com/holo-files/";

        /// <summary>
        /// Unlike the other overloads this one returns nothing, so the caller cannot tell whether
        /// fileUrl changed.
        /// </summary>
        public static void fixBrokenUrls(this Project self)
        {
            // A null or empty fileUrl is left alone, and the guard keeps HasBrokenUrl from calling
            // Contains on null.
            if (self.fileUrl.isNullOrEmpty()) return;

            if (HasBrokenUrl(self.fileUrl))
             self.fileUrl = replaceBrokenUrlPrefix(self.fileUrl);
        }
        /// <summary>
        /// Only the first pattern that matches is replaced, and the storage prefix is checked
        /// before the old host.
        /// </summary>
        private static string replaceBrokenUrlPrefix(string brokenUrl)
        {
            if ( brokenUrl.Contains(brokenUrlPrefix) )
            {
                return brokenUrl.Replace(brokenUrlPrefix, validUrlPrefix);
            }
            // Reached only when the storage prefix is absent. A URL with both patterns keeps its
            // old host after one call, and HasBrokenUrl still reports it afterwards.
            if ( brokenUrl.Contains(azureOldUrl) )
            {
                return brokenUrl.Replace(azureOldUrl, azureNewUrl);
            }
            return brokenUrl;
        }
        
        [Obsolete("Use slide.fixBrokenUrls instead since not all slides are loaded at the beginning")]
        public static bool fixBrokenUrls(this SlideContainer self)
        {
            // A null container or one with no slides returns false without calling the visitor at
            // all.
            if (self == null || self.slides.isNullOrEmpty()) return false;
            
            bool modelWasModified = false;
            
            // A thrown error stops the walk, so later elements are left unfixed.
            self.visit(elem =>
            {
                try
                {
                    // The visitor also receives the container, nodes and other objects, which the
                    // object overload skips because they match none of its types. The |= keeps the
                    // result true once any element has changed.
                    modelWasModified |= fixBrokenUrls(elem);
                    return true;
                }
                catch (Exception e)
                {
                    Log.e(e);
                    return false;
                }
            });
            
            return modelWasModified;
        }
        
        /// <summary>
        /// self is not null-checked here, and visit reads its fields after calling the visitor, so
        /// self must not be null.
        /// </summary>
        public static bool fixBrokenUrls(this Slide self)
        {
            bool modelWasModified = false;

            self.visit(elem =>
            {
                try
                {
                    modelWasModified |= fixBrokenUrls(elem);
                    return true;
                }
                catch (Exception e)
                {
                    // As in the container overload, a logged error returns false and so ends the
                    // rest of this slide's walk.
                    Log.e(e);
                    return false;
                }
            });

            return modelWasModified;
        }

        /// <summary>
        /// Checks each type in turn and changes only the URL fields. The result tells the caller
        /// whether to save.
        /// </summary>
        private static bool fixBrokenUrls(object elem)
        {
            bool modelWasModified = false;

            // Each type test uses "as" on its own, so an object of none of these types leaves the
            // result false.
            Slide slide = elem as Slide;
            if (slide != null)
            {
                if (!slide.thumbnailUrl.isNullOrEmpty() && HasBrokenUrl(slide.thumbnailUrl))
                {
                    slide.thumbnailUrl = replaceBrokenUrlPrefix(slide.thumbnailUrl);
                    modelWasModified = true;
                }
                if (!slide.slideNodesUrl.isNullOrEmpty() && HasBrokenUrl(slide.slideNodesUrl))
                {
                    slide.slideNodesUrl = replaceBrokenUrlPrefix(slide.slideNodesUrl);
                    modelWasModified = true;
                }
            }

            Floorplan floorplan = elem as Floorplan;
            if (floorplan != null)
            {
                if (!floorplan.url.isNullOrEmpty() && HasBrokenUrl(floorplan.url))
                {
                    floorplan.url = replaceBrokenUrlPrefix(floorplan.url);
                    modelWasModified = true;
                }
            }

            MarkerV3 m = elem as MarkerV3;
            if (m != null)
            {
                if (!m.thumbnail.isNullOrEmpty() && HasBrokenUrl(m.thumbnail))
                {
                    m.thumbnail = replaceBrokenUrlPrefix(m.thumbnail);
                    modelWasModified = true;
                }
                if (!m.originImageUrl.isNullOrEmpty() && HasBrokenUrl(m.originImageUrl))
                {
                    m.originImageUrl = replaceBrokenUrlPrefix(m.originImageUrl);
                    modelWasModified = true;
                }   
            }
            
            // Entries are replaced in place by index, so the caller's sources list is changed
            // directly. Null or empty entries are skipped.
            SlicePack slicePack = elem as SlicePack;
            if (slicePack != null)
            {
                if (!slicePack.sources.isNullOrEmpty())
                {
                    for (int i = 0; i < slicePack.sources.Count; ++i)
                    {
                        if (!slicePack.sources[i].isNullOrEmpty() && HasBrokenUrl(slicePack.sources[i]))
                        {
                            slicePack.sources[i] = replaceBrokenUrlPrefix(slicePack.sources[i]);
                            modelWasModified = true;
                        }
                    }
                }
            }

            return modelWasModified;
        }

        /// <summary>
        /// brokenUrl must not be null. The Contains calls would throw on it, which is why every
        /// caller checks isNullOrEmpty first.
        /// </summary>
        private static bool HasBrokenUrl(string brokenUrl)
        {
            return brokenUrl.Contains(brokenUrlPrefix) || brokenUrl.Contains(azureOldUrl);
        }
        
        /// <summary>
        /// These are mutable static fields rather than constants, so reassigning them changes what
        /// HasBrokenUrl detects and what replaceBrokenUrlPrefix writes.
        /// </summary>
        public static string azureOldUrl = "https://files-old.example/uploads/";
        public static string azureNewUrl = "https://files.example/uploads-germany/";
    }
}
