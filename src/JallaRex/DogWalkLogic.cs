/*
 * Static helpers that recognize and mark dog-walk waypoint slides. A slide counts as a waypoint
 * when its metadata holds a non-empty waypoint name. setAsDogWalk tags a slide with labels and
 * stores the bot waypoint name and map ID. Every label added to a slide is also registered in the
 * container's allowedToUse list, so the container offers each label its slides use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elraria.Api;
using UnityEngine;
using static HoloModelExtensions;
using static CoreStringExtensions;
using UcJobWalk;
using UcHoloplayer.DataModel;

namespace JallaRex
{
    /// <summary>
    /// Denotes business logic for dogwalk feature
    /// </summary>
  public static class DogWalkLogic
  {
    /// <summary>
    /// True only when all three hold: the slide carries the dog-walk marker label, the floorplan is
    /// in dogwalk mode, and the slide metadata has a waypoint name; the GameObject key is never
    /// consulted.
    /// </summary>
    public static bool IsDogwalkSlide(KeyValuePair<GameObject, Slide> wp, FloorplanManagerV2.Mode timeTravelMode)
    {
      return wp.Value.hasDogWalkMarkerLabel() &&
        timeTravelMode == FloorplanManagerV2.Mode.dogwalk &&
        hasDogWalkWaypointNameSlide(wp.Value);
    }


    /// <summary>
    /// Unlike IsDogwalkSlide, this does not require the marker label, only the mode and a non-empty
    /// waypoint name.
    /// </summary>
    public static bool isInDogwalkMode(Slide slide, FloorplanManagerV2.Mode floorplanMode)
    {
      // requires floorplanmode, which belies the behaviour that would have been expected from an extension class.. yet effective
      return floorplanMode == FloorplanManagerV2.Mode.dogwalk &&
       slide.metadata != null &&
       !slide.metadata.waypointName.isNullOrEmpty();
    }

    public static bool hasDogWalkWaypointNameSlide(this Slide s)
    {
      return s.metadata != null && !s.metadata.waypointName.isNullOrEmpty();
    }

    /// <summary>
    /// Lazily creates the slide's label lists and adds the label once, with Contains deciding
    /// duplicates; it then mirrors the label into the container even when the slide already had it.
    /// </summary>
    public static void addLabel(SlideContainer container, Slide slide, Label label)
    {
      initUsedLabelsIfNeeded(slide);

      if (!slide.labels.used.Contains(label))
      {
        slide.labels.used.Add(label);
      }
      addLabelToParentIfNeeded(container, label);
    }

    private static void initUsedLabelsIfNeeded(Slide slide)
    {
      if (slide.labels == null)
      {
        slide.labels = new Labels();
      }

      if (slide.labels.used == null)
      {
        slide.labels.used = new List<Label>();
      }
    }

    /// <summary>
    /// Adds the marker label, plus the map name as a label when it is non-empty; metadata is
    /// created if missing, and any existing waypoint name and map ID are overwritten.
    /// </summary>
    public static void setAsDogWalk(this Slide slide, SlideContainer container, string botWaypointName, string mapID, string mapName)
    {
      addLabel(container, slide, new Label("SpotWalk Marker"));

      if (!mapName.isNullOrEmpty())
      {
        addLabel(container, slide, new Label(mapName));
      }

      slide.setNoMarkerType();

      if (slide.metadata == null)
      {
        slide.metadata = new SlideMetadata();
      }
      slide.metadata.waypointName = botWaypointName;
      slide.metadata.robotMapID = mapID;
    }

    public static void addLabelToParentIfNeeded(SlideContainer sc, Label labelToAdd)
    {
      if (sc.labels == null)
      {
        sc.labels = new Labels();
      }

      if (sc.labels.allowedToUse == null)
      {
        sc.labels.allowedToUse = new List<Label>();
      }

      if (!sc.labels.allowedToUse.Contains(labelToAdd))
      {
        sc.labels.allowedToUse.Add(labelToAdd);
      }
    }


   
  }
}
