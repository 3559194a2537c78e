/*
 * Merges slides from a plugin-built slide container into a project's existing slide container,
 * changing the project container in place. The public entry method drops null plugin slides and
 * copies everything over when the project has no slides. Otherwise it routes each plugin slide by
 * type: floorplan slides go through the floorplan helpers, and all other slides go through
 * AddSlideNode. Every helper looks up matches with getSlideInExistingSlideContainer and treats
 * null as "not present". A match decides whether a slide is added as new, given a new ID, nested
 * under the existing node, or merged into a location marker.
 */
using System.Collections.Generic;
using System.Linq;
using ZentaFen;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace BraneVio.Utils
{
    public static class AutodeskSlideContainerMerger
    {
        /// <summary>
        /// As the zenterio desktopversion doesn't offer the possibility to add waypoints or timetravel, the plugin will have created a slide container to be merged into an exisiting one
        /// </summary>
        public static void MergeAutodeskPluginSlideContainerIntoProjectSlideContainer(SlideContainer zenterioSlideContainer, SlideContainer autodeskSlideContainer)
        {
            // Returns without change when either container is null or the plugin has no slides,
            // since an empty plugin list leaves nothing to merge.
            if (zenterioSlideContainer == null || autodeskSlideContainer == null || autodeskSlideContainer.slides.isNullOrEmpty()) return;

            RevitPluginHelper.fixNavisworksNestedChildrenBugIfNeeded(zenterioSlideContainer);

            //When selecting specific objects, sometimes slides are empty in the slide list of the plugin. This might be a naviworks bug.
            //We will skip over them in the ongoing merge process as well as delete them from the plugin created slide list
            var pluginSlides = autodeskSlideContainer.slides; 
            // RemoveAll edits the plugin container's own list, so the caller's container also
            // loses its null entries, not just this merge.
            pluginSlides.RemoveAll(slide =>
            {
                if (slide == null)
                {
                    Log.e("Slide entry was null and got removed from the autodesk slide container slides list");
                    return true;
                }
                return false;
            });

            if (zenterioSlideContainer.slides.isNullOrEmpty())
            {
                // With no project slides there is nothing to collide with, so plugin slides are
                // appended as they are, without new IDs; the ??= covers a null list.
                zenterioSlideContainer.slides ??= new();
                zenterioSlideContainer.slides.AddRange(pluginSlides);
                return;
            }

            //Merging Logic for Waypoints and Timetravel with naming and referencing protecting against collisions
            foreach (var pluginSlide in pluginSlides)
            {
                var zenterioSlide = zenterioSlideContainer.getSlideInExistingSlideContainer(pluginSlide);
                // The lookup is done here, but only the floorplan path uses it; AddSlideNode
                // repeats its own lookup.
                if (pluginSlide.isFloorplanSlide()) AddFloorplanToSlideContainer(zenterioSlideContainer, zenterioSlide, pluginSlide);
                else AddSlideNode(zenterioSlideContainer, pluginSlide);
            }
        }

        private static void AddFloorplanToSlideContainer(SlideContainer zenterioSlideContainer, Slide floorplanInZenterioSlideContainer, Slide floorplanToAdd)
        {
            if (floorplanToAdd.slideNodesV2.isNullOrEmpty())
            {
                // An existing floorplan paired with an incoming one that has no nodes adds
                // nothing, so it is skipped to avoid a duplicate.
                if (floorplanInZenterioSlideContainer != null) return;
                zenterioSlideContainer.addSlide(floorplanToAdd);
            }
            else AddFloorplanWithSlideNodesToSlideContainer(zenterioSlideContainer, floorplanInZenterioSlideContainer, floorplanToAdd);
        }

        private static void AddFloorplanWithSlideNodesToSlideContainer(SlideContainer zenterioSlideContainer, Slide floorplanInZenterioSlideContainer, Slide floorplanToAdd)
        {
            //Check if SlideNodes are already in the project if not add, if yes reuse them
            if (floorplanInZenterioSlideContainer == null)
            {
                //Slide doesn't exist handle naming only
                foreach (var slideNodeOfFloorplanToAdd in floorplanToAdd.slideNodesV2)
                {
                    var isSlideNodeInExisitngHoloProject = zenterioSlideContainer.getSlideInExistingSlideContainer(slideNodeOfFloorplanToAdd) != null;
                    // The floorplan is new but this node's ID is already taken, so the node gets a
                    // fresh ID and its hotspot entry is updated to match before the floorplan is
                    // added.
                    if (isSlideNodeInExisitngHoloProject) slideNodeOfFloorplanToAdd.ApplyNewSlideIdForSlideAndUpdateHotspotEntry();
                }
                zenterioSlideContainer.addSlide(floorplanToAdd);
            }
            else foreach (var slideNodeOfFloorplanToAdd in floorplanToAdd.slideNodesV2)
            {
                var slideNodeInExistingSlideContainer = zenterioSlideContainer.getSlideInExistingSlideContainer(slideNodeOfFloorplanToAdd);
                var isSlideNodeInExisitngFloorplan = slideNodeInExistingSlideContainer != null;
                // Known nodes go through the general node merge; unknown ones are attached to the
                // existing floorplan and get an entry in its hotspot list.
                if (isSlideNodeInExisitngFloorplan) AddSlideNode(zenterioSlideContainer, slideNodeOfFloorplanToAdd);
                else
                {
                    AddSlideNodeToSlide(floorplanInZenterioSlideContainer, slideNodeOfFloorplanToAdd);

                    //Create Hotspot Entry if necessary
                    var hotspotFloorplanItem = slideNodeOfFloorplanToAdd.getFloorplanItem();
                    if (hotspotFloorplanItem != null)
                    {
                        floorplanInZenterioSlideContainer.floorplanDetails.hotspotsV2 ??= new List<FloorplanItem>();
                        floorplanInZenterioSlideContainer.floorplanDetails.hotspotsV2.Add(hotspotFloorplanItem);
                    }
                }
            }
        }

        private static void AddSlideNode(SlideContainer zenterioSlideContainer, Slide slideNodeToAdd)
        {
            var slideNodeInExistingSlideContainer = zenterioSlideContainer.getSlideInExistingSlideContainer(slideNodeToAdd);
            //In case the node doesn't exists just add it as singular node not to a floorplan
            if (slideNodeInExistingSlideContainer == null)
            {
                zenterioSlideContainer.addSlide(slideNodeToAdd);
                return;
            }

            if (slideNodeInExistingSlideContainer.isLocationMarkerSlide()) {
                ConvertLocationMarkerToWaypoint(slideNodeInExistingSlideContainer, slideNodeToAdd);
                return;
            }

            // The existing node's parent decides where the incoming node goes: beside it under a
            // 360 slide, nested under it with a new ID under a floorplan, or nested under it when
            // a top-level slide shares its navisworksGuid.
            var parentSlide = slideNodeInExistingSlideContainer.getParentSlide();
            if (parentSlide.is360Slide())
            {
                parentSlide.slideNodesV2.Add(slideNodeToAdd);
                return;
            }
            if (parentSlide.isFloorplanSlide())
            {
                slideNodeToAdd.ApplyNewSlideId();
                AddSlideNodeToSlide(slideNodeInExistingSlideContainer, slideNodeToAdd);
                return;
            }
            if (parentSlide == null)
            {
                foreach (var floorplanInExistingProject in zenterioSlideContainer.slides)
                {
                    var slideNodeBelongsToFloorplan = floorplanInExistingProject.metadata.navisworksGuid == slideNodeInExistingSlideContainer.metadata.navisworksGuid;
                    if (slideNodeBelongsToFloorplan)
                    {
                        AddSlideNodeToSlide(slideNodeInExistingSlideContainer, slideNodeToAdd);
                        return;
                    }
                }
            }
            // No case matched, so the incoming node is logged and left out of the project
            // container.
            Log.e("Parent of slide, where to add the timetravel, wasn't a floorplan or waypoint");
        }

        /// <summary>
        /// Turns an existing location marker into an AR cube waypoint in place, taking the incoming
        /// node's marker and metadata and appending its labels; the incoming node itself is not
        /// added.
        /// </summary>
        private static void ConvertLocationMarkerToWaypoint(Slide slide, Slide slideNodeToAdd)
        {
            slide.removeLocationMarker();
            slide.slideType = "ar";
            slide.markerType = "TYPE_CUBE";
            slide.setTimeStamp(System.DateTime.UtcNow);
            slide.markerV3 = slideNodeToAdd.markerV3;
            slide.labels.used.AddRange(slideNodeToAdd.labels.used);
            slide.metadata = slideNodeToAdd.metadata;
        }

        private static void AddSlideNodeToSlide(Slide slide, Slide slideNodeToAdd)
        {
            // Creates the child list lazily, so a slide whose slideNodesV2 is null can still
            // receive a child.
            slide.slideNodesV2 ??= new();
            slide.slideNodesV2.Add(slideNodeToAdd);
        }
    }
}
