using UcHoloplayer.DataModel;
using System;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi;
using UnityEngine;
using CaldaDor.DataModel;

namespace UcHoloplayer.Controller.FixLogic
{
    public static class FixSlideContainerExtensions
    {
        
        /// <summary>
        /// Fills a null premium or settings with defaults. The return value tells the caller
        /// whether to save. Exceptions are logged and count as no change.
        /// </summary>
        public static bool fixMissingFieldsInSlideContainer(this SlideContainer self)
        {
            bool modelWasModified = false;

            try
            {
                if (self.premium == null)
                {
                    self.premium = HoloModelExtensions.getDefaultPremium();
                    modelWasModified = true;
                }

                if (self.settings == null)
                {
                    self.settings = HoloModelExtensions.getDefaultSettings();
                    modelWasModified = true;
                }
                
            }
            catch (Exception e)
            {
                Log.e(e);
            }
            return modelWasModified;
        }

        /// <summary>
        /// Only synced projects are handled. Base copies are written once and never overwritten.
        /// </summary>
        public static void fixBaseJsons(this SlideContainer self, Project proj)
        {
            if (!proj.isStatusSynced())
            {
                return; // all project's files should be downloaded! otherwise base info is not available!
            }
            if (!FileXExtensions.isNotNullAndExists(proj.getBaseVersionOfSlideContainerJsonFile()))
            {
                self.saveToJsonFile(proj.getBaseVersionOfSlideContainerJsonFile());
            }
            if (!FileXExtensions.isNotNullAndExists(proj.getBaseVersionOfProjectJsonFile()))
            {
                proj.saveToJsonFile(proj.getBaseVersionOfProjectJsonFile());
            }
        }

        /**
         * To save RAM, fronted removes ->
         *    slideNodes (child slides) when slideNodesSummary (child slides summary) is not empty
         *
         * Otherwise slide is marked as corrupted !
         **/
        public static bool fixSlideNodesSummary(this SlideContainer self)
        {
            bool modelWasModified = false;
            self.visit(element =>
                       {
                           Slide slide = element as Slide;
                           if ( slide != null && slide.floorplanDetails != null )
                           {
                               /*
                                * * After creating a new slide in AE html fronted saved slideNodes = [] slideNodesSummary = null
                                * * Next during save current slide - also after saving (new slide saved automatically by AE fronted) 
                                * * HF Download will remove slideNodesSummary = null
                                * * Now client will re-downloaded slide with empty slideNodesSummary -> NullReferenceException while logging out!
                                * */
                               bool emptySlideNodesFixed = fixEmptySlideNodes(slide);
                               modelWasModified |= emptySlideNodesFixed;
                               // Children are loaded but there is no URL to reload them from, so
                               // the summary is dropped to keep the slide consistent.
                               if (!emptySlideNodesFixed && slide.hasLoadedSlideNodes() && slide.slideNodesSummary != null && slide.slideNodesUrl == null)
                               {
                                   Log.e("fixSlideNodesSummary in slide=" + slide.sId);
                                   slide.slideNodesSummary = null;
                                   modelWasModified = true;
                               }
                           }
                           return true;
                       }, warnIfVisitIsStopped:true);
            return modelWasModified;
        }
        
        /// <summary>
        /// Empty children with a summary and a URL mean the children were never loaded. Setting
        /// them to null makes them reload from slideNodesUrl.
        /// </summary>
        [Obsolete("")]
        private static bool fixEmptySlideNodes(this Slide self)
        {
            /**
            *  When slide jumps, it needs to be loaded from an external URL, because json from 'project' file doesn't contain its children
            */ 
            if (self.slideNodes != null && self.slideNodes.Count == 0 && !self.slideNodesSummary.isNullOrEmpty() && !self.slideNodesUrl.isNullOrEmpty())
            {
                Log.e("fixEmptySlideNodes in slide=" + self.sId);
                self.slideNodes = null;
                return true;
            }

            return false;
        }

    }
}
