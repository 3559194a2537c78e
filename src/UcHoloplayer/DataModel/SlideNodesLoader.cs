/*
 * Moves a slide's child nodes between a separate JSON file and memory. Static entry points cover
 * three stages. The first downloads each slide's nodes file through a task queue. The second loads
 * a floorplan slide's file into slideNodesV2 and runs correction passes over two levels of
 * children. The third deletes those files after a save once the project is FINISHED. A loader
 * instance only remembers the project folder and is obtained by injection for each slide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZentaFen;
using UcHoloplayer.Controller.FixLogic;
using CaldaDor.Controller.FixLogic;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using CaldaDor.DataModel;
using TaskQueue = RenraVo.SimpleUi.Util.TaskQueueV3<bool>;

namespace UcHoloplayer.DataModel
{
  /// <summary>
  /// This is responsible for loading the SlideNodes File into the Slide.slideNodesV2 instance. 
  /// </summary>
  public class SlideNodesLoader
  {
    private FileX projectFolder;

    public SlideNodesLoader(FileX projectFolder)
    {
      this.projectFolder = projectFolder;
    }

    /// <summary>
    /// Only slides that still carry a summary are loaded. Afterwards the summary and URL are
    /// cleared, which makes a second call return early and lets cleanupSlideNodeJsonFile delete the
    /// file.
    /// </summary>
    private void loadChildrenSlideNodesIfNeeded(Slide floorplanSlide)
    {
      if (floorplanSlide.slideNodesSummary.isNullOrEmpty())
        return;

      ExternalSlidesWrapper wrapper = floorplanSlide.getExtractedSlideNodesFile(projectFolder)
                                                    .loadJsonFile<ExternalSlidesWrapper>();
      floorplanSlide.slideNodesV2 = wrapper.slideNodes;
      floorplanSlide.clearSlideNodesSummary();
      floorplanSlide.slideNodesUrl = null;

      // We need to apply all fixes to ourLoaded data
      var wasFixed = fixSlideIfNeeded(floorplanSlide);

      if (wasFixed) {
        Log.e("Some of the loaded slides needed to be fixed!");
      }

      // apply fixes to all children as well
      if (!floorplanSlide.slideNodesV2.isNullOrEmpty())
        floorplanSlide.slideNodesV2.ForEach(waypointParent => {
          // Covers the direct children and their children; deeper levels are not visited, and
          // these results are not logged.
          fixSlideIfNeeded(waypointParent);

          if (waypointParent.slideNodesV2.isNullOrEmpty())
            return;

          waypointParent.slideNodesV2.ForEach(sn => fixSlideIfNeeded(sn));
        });
    }

    /// <summary>
    /// Runs the correction passes in a fixed order and returns true if any pass changed the slide.
    /// Each result is ORed in after its call, so an earlier change never skips a later pass. An
    /// exception stops the remaining passes and is logged, and the flag gathered so far is
    /// returned.
    /// </summary>
    private bool fixSlideIfNeeded(Slide s)
    {
      var anyFixed = false;
      try
      {
        var wasFixed = FixNullEntriesInLists.fixNullSlides(s);
        anyFixed = anyFixed || wasFixed;
        if (FixBrokenUrls.fixBrokenUrls(s))
        {
          Log.e("done fixing broken urls");
          anyFixed = true;
        }

        wasFixed = SearchForTimetravelNestedChildrenBug.searchSheetForNestedChildrenBug(s);
        anyFixed = anyFixed || wasFixed;

        // The time-travel UUID pass runs only while the parent's hotspot sum is at or below the
        // huge-project threshold.
        if (s.parent.getHotspotSum() <= Constants.HUGE_PROJECT_MINIMUM_HOTSPOT_TOTAL)
        {
          wasFixed = FixChildrenUUIDsInTimeTravelSlides.fixChildrenUUIDsInTimeTravelSlides(s);
          anyFixed = anyFixed || wasFixed;
        }
        
        wasFixed = FixNonExistingLocalFileNames.fixNonExistingLocalFileNames(s);
        anyFixed = anyFixed || wasFixed;
        wasFixed = FixNodes.fixNodes(s, true);
        anyFixed = anyFixed || wasFixed;
        wasFixed = FixMarkerSelectionCanceledSlides.fixMarkerSelectionCanceled(s);
        anyFixed = anyFixed || wasFixed;
        wasFixed = FixMarkerSelectionCanceledSlides.fixLocationMarkerSlide(s);
        anyFixed = anyFixed || wasFixed;
        wasFixed = FixEmptySlides.fixEmptySlides(s);
        anyFixed = anyFixed || wasFixed;
        wasFixed = FixMarkerSelectionCanceledSlides.fixSpotwalkEmptySlide(s);
        anyFixed = anyFixed || wasFixed;
        // The three marker passes run only when markerV3 is present.
        if (s.markerV3 != null)
        {
          wasFixed = FixBrokenMarkerV3.FixMarkerTypeSlicedCube(s);
          anyFixed = anyFixed || wasFixed;
          wasFixed = FixBrokenMarkerV3.FixInvalidImageDimension(s.markerV3);
          anyFixed = anyFixed || wasFixed;
          wasFixed = FixBrokenMarkerV3.FixDistortedImagesFromiOS(s);
          anyFixed = anyFixed || wasFixed;
        }
      }
      catch (Exception e)
      {
        Log.e(e);
      }
      return anyFixed;
    }

    /// <summary>
    /// Injection may yield no loader, and then the slide stays untouched.
    /// </summary>
    public static void ifPossibleLoadSlideNodesInto(Slide s) {
      SlideNodesLoader loader = IoC.inject<SlideNodesLoader>(s, true);
      if (loader == null)
        return;
      
      loader.loadChildrenSlideNodesIfNeeded(s);
    }

    /// <summary>
    /// Queues one background download per slide that has nodes and a URL. The returned task is
    /// false when the container has no slides, and true when nothing needed downloading or every
    /// download succeeded. Any faulted download sets an exception with the failure count and the
    /// first error.
    /// </summary>
    internal static Task<bool> downloadExternalSlideNodesV2(Project p, TaskQueue downloadQueue)
    {
      var allTasksDoneTask = new TaskCompletionSource<bool>();

      var sc = p.getSlideContainer();
      if (sc.slides.isNullOrEmpty())
      {
        allTasksDoneTask.SetResult(false);
        return allTasksDoneTask.Task;
      }

      var downloadTasks = new List<Task<bool>>();
      foreach (var slide in sc.slides)
      {
        if (slide.slideNodesCount(false) == 0 || slide.slideNodesUrl.isNullOrEmpty())
          continue;
        var slideNodesFile = slide.getExtractedSlideNodesFile(p.getProjectFolder());
        downloadTasks.Add(downloadQueue.addBackgroundTask(async () => {
          // slide and slideNodesFile are fresh variables on each foreach pass, so each queued
          // lambda downloads its own slide's file.
          await slideNodesFile.downloadFileAsyncV2(slide.slideNodesUrl, false);
          return true;
        }));
      }

      if (!downloadTasks.isNullOrEmpty())
        Task.Factory.ContinueWhenAll(downloadTasks.ToArray(), finishedTasks => {
          var erroneousTasks = finishedTasks.Filter(t => t.IsFaulted);
          if (!erroneousTasks.isNullOrEmpty())
            allTasksDoneTask.SetException(new Exception("Failed to load " + erroneousTasks.Count() +
                                                        " external slideNode jsons. Exception: " +
                                                        erroneousTasks.First().Exception));
          else
            allTasksDoneTask.SetResult(true);
        });
      else
        allTasksDoneTask.SetResult(true);

      return allTasksDoneTask.Task;
    }

    /// <summary>
    /// Only FINISHED projects are cleaned. A failed deletion is logged and the loop goes on.
    /// </summary>
    internal static void afterSaveCleanupJsonFilesOfLoadedSlideNodes(Project proj, SlideContainer sc) {
      if (!(proj.status == HoloStatus.FINISHED))
        return;

      var projFolder = proj.getProjectFolder();
      
      var slidesWithLoadedSlideNodes =
        sc.slides.Filter(x => x.hasLoadedSlideNodes());
      
      foreach (var slideWithNodes in slidesWithLoadedSlideNodes) {
        if (!cleanupSlideNodeJsonFile(slideWithNodes, projFolder))
          Log.e("Could not delete slideNodesFile for " + slideWithNodes);
      }
    }

    /// <summary>
    /// Returns true when no file exists to delete. Returns false with a log while the slide still
    /// has a summary or a URL. Throws if the slide holds no loaded nodes.
    /// </summary>
    private static bool cleanupSlideNodeJsonFile(Slide s, FileX projectFolder)
    {
      if (!s.hasLoadedSlideNodes())
        throw Log.e("Slide " + s + " has no loaded slideNodes anymore");

      FileX slideNodesFile = s.getExtractedSlideNodesFile(projectFolder);

      if (!slideNodesFile.isNotNullAndExists())
        return true;

      if (s.slideNodesSummary != null && s.slideNodesSummary.Count > 0)
      {
        Log.e("Slide " + s + " has loaded nodes but also still a summary, s.slideNodesSummary.Count=" + s.slideNodesSummary.Count);
        return false;
      }
      if (s.slideNodesUrl != null)
      {
        Log.e("Slide " + s + " has loaded nodes but also still a nodes url");
        return false;
      }

      return slideNodesFile.delete();
    }

    public class ExternalSlidesWrapper
    {
      public List<Slide> slideNodes;
    }
  }
}
