/*
 * Checks whether floorplan slides in a slide container have slide nodes nested below their
 * top-level nodes. The container method ORs the result of each floorplan slide, and that method
 * ORs the result of each top-level node. The per-node check throws the exception returned by Log.e
 * as soon as one child has nodes of its own. So a nested case reaches callers as an exception, and
 * otherwise the chain returns false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Timers;
using Ionic.Zip;
using Newtonsoft.Json;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UnityEngine.Networking;
using UnityEngine.UI;

internal static class SearchForTimetravelNestedChildrenBug {
    [Obsolete("ARMOB-1615 fixed Jan.2017 - Will only do logging and not change the datamodel anymore")]
    internal static bool searchForTimetravelNestedChildrenBug(this SlideContainer slideContainer) {
        var hasNested = false;
        // A null or empty slide list gives false without iterating.
        if (!slideContainer.slides.isNullOrEmpty()) {
            foreach (var floorplanSlide in slideContainer.slides) {
                hasNested |= floorplanSlide.searchSheetForNestedChildrenBug();
            }
        }
        return hasNested;
    }

    [Obsolete("ARMOB-1615 fixed Jan.2017 - Will only do logging and not change the datamodel")]
    internal static bool searchSheetForNestedChildrenBug(this Slide floorplanSlide) {
        var hasNested = false;
        // Non-floorplan slides and slides whose nodes are not loaded add nothing to the result.
        if (floorplanSlide.isFloorplanSlide() && floorplanSlide.hasLoadedSlideNodes()) {
            foreach (var timeTravelParent in floorplanSlide.slideNodesV2) {
                hasNested |= searchTTParentForNestedChildrenBug(timeTravelParent);
            }
        }
        return hasNested;
    }

    [Obsolete("ARMOB-1615 fixed Jan.2017 - Will only do logging and not change the datamodel", error: true)]
    private static bool searchTTParentForNestedChildrenBug(Slide timeTravelParent) {
        if (!timeTravelParent.hasLoadedSlideNodes()) return false;
        var nestedDetected = false;

        var allLoadedChildren = new HashSet<Slide>();
        foreach (var childSlide in timeTravelParent.slideNodesV2) {
            childSlide.collectAllLoadedChildren(allLoadedChildren);
            // A null child node list counts as not nested, because isNullOrEmpty treats null like
            // empty.
            nestedDetected |= !childSlide.slideNodesV2.isNullOrEmpty();
        }
        if (nestedDetected) {
            throw Log.e("ARMOB-1615 searchForTimetravelNestedChildrenBug still executed for timeTravelParent=" + timeTravelParent);
        }
        return nestedDetected;
    }
}
