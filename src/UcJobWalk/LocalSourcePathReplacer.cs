/*
 * Points slides and floorplans that have not been uploaded at fresh local image copies. For each
 * slide it creates a per-marker folder, copies the full photo into it, rebuilds every slice's
 * local sources from a 1x1 slice image and queues the full photo for upload. Each floorplan gets a
 * per-slide folder, and its local image path is set only when it has no URL yet.
 */
using System.Collections.Generic;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;

namespace UcJobWalk {
  public class LocalSourcePathReplacer {
    public static void replaceNotUploadedSlideFiles(FileX folder, FileX fullPhoto, FileX slice1x1, SlideContainer sc,
      List<Slide> notUploadedSlides) {
      int allNotSliced = 0;
      for (var i = 0; i < notUploadedSlides.Count; i++) {
        // The slide is looked up in the container by id, so the container's instance is the one
        // changed.
        var slide = sc.getSlideForId(notUploadedSlides[i].sId);
        var markerFolder = folder.getChild("SphereV3_" + slide.markerV3.name);
        markerFolder.createDir();
        var localFullPhoto = markerFolder.getChild(slide.markerV3.name + ".jpg");
        fullPhoto.copyTo(localFullPhoto);

        if (!slide.markerV3.slices.isNullOrEmpty()) {
          for (var j = 0; j < slide.markerV3.slices.Count; j++) {
            var slice = slide.markerV3.slices[j];
            slice.sources = null;
            if (slice.localSources.isNullOrEmpty()) {
              Log.e("marker has empty slices! " + slide.markerV3.name);
            }

            slice.localSources = new List<FileX>();
            // One file is made per tile, named by dimX and index: dimX 4 and dimY 2 give
            // slice_4_0.jpg through slice_4_7.jpg, each a copy of slice1x1.
            for (var ii = 0; ii < slice.dimX * slice.dimY; ii++) {
              var sliceName = markerFolder.getChild("slice_" + slice.dimX + "_" + ii + ".jpg");
              slice1x1.copyTo(sliceName);
              slice.localSources.Add(sliceName);
            }
          }
        }
        else {
          Log.e(" slide.markerV3.slices==null for slide " + slide.sId);
          allNotSliced++;
        }

        // Any earlier upload queue is replaced by the single local full photo, whether or not the
        // slide had slices.
        slide.markerV3.local360PhotosToUpload = new List<LocalMarkerV3Photo>();
        slide.markerV3.local360PhotosToUpload.Add(new LocalMarkerV3Photo(localFullPhoto));
      }

      Log.e("Slides to be still sliced: " + allNotSliced);
    }

    public static void replaceNotUploadedFloorplanFiles(FileX folder, FileX fullPhoto, List<Slide> notUploadedFloorplans
    ) {
      for (var i = 0; i < notUploadedFloorplans.Count; i++) {
        var oldSlide = notUploadedFloorplans[i];
        var floorplanFolder = folder.getChild("floorplan_" + oldSlide.sId);
        floorplanFolder.createDir();
        var localFile = floorplanFolder.getChild(oldSlide.sId + ".jpg");
        fullPhoto.copyTo(localFile);
        // The image is copied even for a floorplan that is already uploaded, but the local path is
        // set only while the URL is empty.
        if (oldSlide.floorplanDetails.url.isNullOrEmpty()) {
          oldSlide.floorplanDetails.localPathToFloorplanImg = localFile;
        }
        else {
          Log.e("floorplan " + oldSlide + " is already uploaded!");
        }
      }
    }
  }
}
