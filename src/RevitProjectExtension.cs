using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using ZentaFen;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;

public static class RevitProjectExtension {
    /// <summary>
    /// Overwrites settings, premium and labels on every call, so any labels already there are lost.
    /// Every slide gets the one "BIM model" label. A null container or one without slides is left
    /// unchanged.
    /// </summary>
    internal static void prepareSlideContainer(this Project proj) {
        var slideContainer = TourManager.getSlideContainer(proj);
        if (slideContainer == null || slideContainer.slides.isNullOrEmpty()) {
            return;
        }

        slideContainer.settings = HoloModelExtensions.getDefaultSettings();
        slideContainer.premium = HoloModelExtensions.getDefaultPremium();
        slideContainer.labels = new Labels();

        slideContainer.labels.allowedToUse = new List<Label>();
        slideContainer.labels.allowedToUse.Add(HoloModelExtensions.createNewLabel("BIM model", proj.creatorId));

        for (int i = 0; i < slideContainer.slides.Count; i++) {
            var slide = slideContainer.slides[i];
            slide.setParent(slideContainer);
            if (slide.floorplanDetails == null) {
                // Index 0 is always the "BIM model" label added just above.
                slide.set360Attributes(slideContainer.labels.allowedToUse[0]);
            }
            else {
                slide.setFloorplanSlidePluginAttribute(slideContainer.labels.allowedToUse[0]);
            }
        }
    }

    /// <summary>
    /// Hotspots are rewritten in place, so running this twice on the same data transforms them
    /// twice. Slides are matched by sId, and only the first match's sheet size is used. Plugin
    /// slides with no match keep their plugin coordinates.
    /// </summary>
    internal static void CalculateZenterioWaypointIfNeeded(AutodeskSlideContainer autodeskData, SlideContainer zenterioSlideContainer) {
        if (zenterioSlideContainer == null) {
            return;
        }

        for (int i = 0; i < autodeskData.slideContainer.slides.Count; i++) {
            Slide autodeskFloorplanSlide = autodeskData.slideContainer.slides[i];
            if (autodeskFloorplanSlide.floorplanDetails != null && !autodeskFloorplanSlide.floorplanDetails.hotspotsV2.isNullOrEmpty()) {
                var zenterioFloorplanSlides = zenterioSlideContainer.slides.Where(x => x.sId == autodeskFloorplanSlide.sId).ToList();
                if (!zenterioFloorplanSlides.isNullOrEmpty()) {
                    TransformAutodeskHotspotToZenteriospace(autodeskFloorplanSlide, zenterioFloorplanSlides[0].floorplanDetails.size, autodeskData);
                }
            }
        }
    }


    /// <summary>
    /// Converts each hotspot from plugin-sheet fractions to fractions of the target sheet. For
    /// example, (0.5, 0.25) on a 2000x1000 px sheet is local (1000, 250). If the matrices map that
    /// to (800, 600) and the target sheet is 1600x1200, the stored result is (0.5, 0.5). A zero
    /// width or height gives infinity or NaN. Null hotspots are skipped and stay in the list.
    /// </summary>
    static void TransformAutodeskHotspotToZenteriospace(Slide autodeskFloorplanSlide, FloorplanSize zenterioSheetSize, AutodeskSlideContainer autodeskData) {
        if (autodeskFloorplanSlide?.floorplanDetails == null || autodeskFloorplanSlide.floorplanDetails.hotspotsV2.isNullOrEmpty()) {
            return;
        }

        for (int i = 0; i < autodeskFloorplanSlide.floorplanDetails.hotspotsV2.Count; i++) {
            var hotspot = autodeskFloorplanSlide.floorplanDetails.hotspotsV2[i];
            if (hotspot != null) {
                //Calculate absolute position in target space
                Vector3 zenterioHotspotAbsolutePosition = GetAbsolutePointInZenteriospace(new Vector3((float)hotspot.x, (float)hotspot.y, 0), autodeskData);

                //Calculate relative position in target space (relative to floorplan pos in target space)
                hotspot.x = zenterioHotspotAbsolutePosition.x / zenterioSheetSize.x;
                hotspot.y = zenterioHotspotAbsolutePosition.y / zenterioSheetSize.y;
            }
        }
    }

    /// <summary>
    /// z is always 0. MultiplyPoint applies the translation part of both matrices as well as the
    /// rotation and scale.
    /// </summary>
    static Vector3 GetAbsolutePointInZenteriospace(Vector3 autodeskRelativeLocalPos, AutodeskSlideContainer autodeskData) {
        //Calculate absolute position in local-unity space
        Vector3 unityLocalPos = new Vector3(autodeskRelativeLocalPos.x * autodeskData.pluginSheetWidthInPixel, autodeskRelativeLocalPos.y * autodeskData.pluginSheetHeightInPixel, 0);

        //transform unity local to unity world
        Vector3 unityWorldPos = autodeskData.autodeskLocalToWorld.ToMatrix4x4().MultiplyPoint(unityLocalPos);

        // Adjust the floorplan and hotspot to honor for uniform scaling.
        // When working with uniform scale applied via the transform of a object instead of the scale factor of width and height
        // for the sheet, the image becomes square, disregarding the original aspect ratio. This is done intentional to avoid the
        // scaling, to be non-uniform, as this comes with the negative side-effect that the hotspot rotations are no longer correct
        // anymore. Therefore the transform solution is implemented, which is similar to how the Web Editor is handling it.

        // -> transform unity world to target world
        return autodeskData.zenterioWorldToLocal.ToMatrix4x4().MultiplyPoint(unityWorldPos);
    }


    /// <summary>
    /// Unlike the overload above, this fills only missing settings, premium and labels and keeps
    /// existing ones. A label is added only when its name is non-empty. Otherwise the plugin slides
    /// get no used label.
    /// </summary>
    public static void prepareSlideContainer(SlideContainer zenterioSlideContainer, SlideContainer pluginSlideContainer, string label, string labelType, string creatorId) {
        if (zenterioSlideContainer == null) {
            return;
        }

        if (zenterioSlideContainer.settings == null) {
            zenterioSlideContainer.settings = HoloModelExtensions.getDefaultSettings();
        }

        if (zenterioSlideContainer.premium == null) {
            zenterioSlideContainer.premium = HoloModelExtensions.getDefaultPremium();
        }

        if (zenterioSlideContainer.labels == null) {
            zenterioSlideContainer.labels = new Labels();
        }

        if (zenterioSlideContainer.labels.allowedToUse == null) {
            zenterioSlideContainer.labels.allowedToUse = new List<Label>();
        }


        Label parentLabelForSlides = null;
        if (!label.isNullOrEmpty()) {
            parentLabelForSlides = HoloModelExtensions.createNewLabel(label, creatorId);
            parentLabelForSlides.type = labelType;
            zenterioSlideContainer.labels.allowedToUse.Add(parentLabelForSlides);
        }

        //remove duplicated entries in the allowedToUse section
        removeDuplicateAllowedToUseLabel(zenterioSlideContainer.labels);

        // Here i assume that it is a new project thus with no slides existing already that the pluginslides have to merge with.
        if (pluginSlideContainer != null && !pluginSlideContainer.slides.isNullOrEmpty()) {
            prepareAutodeskPluginSlides(pluginSlideContainer, parentLabelForSlides);
        }
    }

    /// <summary>
    /// Labels are keyed by name and the first occurrence wins. A label already in the list
    /// therefore stays, and a later one with the same name is dropped. A null name throws from
    /// ContainsKey.
    /// </summary>
    static void removeDuplicateAllowedToUseLabel(Labels labels) {
        Dictionary<string, Label> allowedToUseLabelsDic = new Dictionary<string, Label>();

        foreach (var label in labels.allowedToUse) {
            if (!allowedToUseLabelsDic.ContainsKey(label.name)) {
                allowedToUseLabelsDic.Add(label.name, label);
            }
        }

        // Clear empties the old list object as well, so any other holder of that list sees it
        // empty.
        labels.allowedToUse.Clear();
        labels.allowedToUse = allowedToUseLabelsDic.Values.ToList();
    }

    /// <summary>
    /// Slides without a sheet become 360 slides. The exception is location-marker slides, which are
    /// only logged and left unchanged.
    /// </summary>
    static void prepareAutodeskPluginSlides(SlideContainer autodeskPluginSlideContainer, Label newLabel = null) {
        for (int i = 0; i < autodeskPluginSlideContainer.slides.Count; i++) {
            var slide = autodeskPluginSlideContainer.slides[i];
            slide.setParent(autodeskPluginSlideContainer);
            if (slide.floorplanDetails == null) {
                if (slide.hasLocationMarkerLabel()) {
                    Log.e("Found a location marker slide without a sheet!");
                }
                else {
                    //for plugin we assume every free floating slide to be a 360
                    slide.set360Attributes(newLabel);
                }
            }
            else {
                slide.setFloorplanSlidePluginAttribute(newLabel);
            }
        }
    }

    public static void setParentSlideContainer(SlideContainer parentSlideContainer, List<Slide> slides) {
        if (parentSlideContainer == null || slides.isNullOrEmpty()) {
            return; //no splitByLocationMarker if for example project does not contain floorplanslides
        }

        for (int i = 0; i < slides.Count; i++) {
            slides[i].setParent(parentSlideContainer);
        }
    }


    /// <summary>
    /// The timestamp uses local time. The early return below skips the hotspot cleanup too, so null
    /// hotspots stay when the slide has no child nodes.
    /// </summary>
    static void setFloorplanSlidePluginAttribute(this Slide pluginFloorplanSlide, Label parentLabel) {
        pluginFloorplanSlide.setTimeStamp(DateTime.Now);
        pluginFloorplanSlide.slideDescription = "";
        pluginFloorplanSlide.slideType = "floorplan";
        pluginFloorplanSlide.markerType = "-1";
        addUsedLabel(pluginFloorplanSlide, parentLabel);

        if (pluginFloorplanSlide.slideNodesV2NullOrEmpty()) {
            //this should never happen
            return;
        }

        //remove null hotspot entries.
        if (!pluginFloorplanSlide.floorplanDetails.hotspotsV2.isNullOrEmpty()) {
            pluginFloorplanSlide.floorplanDetails.hotspotsV2.RemoveAll(hotspot => {
                if (hotspot == null) {
                    Log.e("HotspotsV2 entry was null and got removed from the list");
                    return true;
                }

                return false;
            });
        }

        //set the slideAttributes for the contained slides
        for (int i = 0; i < pluginFloorplanSlide.slideNodesV2.Count; i++) {
            Slide validationPhotoSlide = pluginFloorplanSlide.slideNodesV2[i];
            if (validationPhotoSlide.hasLocationMarkerLabel()) {
                validationPhotoSlide.setLocationMarkerSlideAttribute();
            }
            else {
                //for the plugin validation photos are always 360!
                validationPhotoSlide.set360Attributes(parentLabel);
            }
        }
    }

    static void addUsedLabel(this Slide slide, Label parentLabel) {
        // With a null label the slide's labels stay as they were. Otherwise they are replaced by a
        // new Labels holding only this one label.
        if (parentLabel != null) {
            slide.labels = new Labels();
            slide.labels.used = new List<Label>();
            slide.labels.used.Add(parentLabel);

            if (slide.slideType == "ar") {
                //remove unnecessary "allowedToUseLabels" node to preserve file size
                slide.labels.allowedToUse = null;
            }
        }
    }

    static void setLocationMarkerSlideAttribute(this Slide slide) {
        // sId is saved and restored around the default reset, so the slide keeps its id.
        long bak_sIdbak_sId = slide.sId;
        slide.setDefault360SlideAttributes();
        slide.sId = bak_sIdbak_sId;

        slide.markerType = "NONE";
        slide.addLocationMarkerLabel(slide.parent);
    }

    static void set360Attributes(this Slide slide, Label parentLabel) {
        long bak_sIdbak_sId = slide.sId;
        slide.setDefault360SlideAttributes();
        slide.sId = bak_sIdbak_sId;
        // The cube marker takes the slide's name.
        slide.markerType = "TYPE_CUBE";
        slide.markerV3.setDefaultMarkerV3CubeMapAttributes();
        slide.markerV3.name = slide.slideName;
        if (parentLabel != null) {
            slide.addUsedLabel(parentLabel);
        }
    }

    /// <summary>
    /// Progress runs 0, 5, 50, 75, 100. One queue is shared by the slide and asset downloads, and
    /// it is aborted on any failure. The task completes only when the saveToJson callback fires.
    /// </summary>
    public static async Task<Project> downloadClickedProject(this Project clickedProj, FileX projFolder) {
        TaskQueueV3<bool> downloadQueue = new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler(3));
        //show download loading screen and reset progress bar
        ProgressScreen.showProgress("downloading project", 0);

        ProgressScreen.showProgress("downloading project", 5); //fake progress of project description

        try {
            // The error callback only sets the status and logs. It does not throw by itself.
            HoloResponse response = await clickedProj.downloadRemoteHoloProjectV2((downloadErr, errMessage) => {
                //handle download error with user dialog.. or some kind of error handling..
                clickedProj.status = HoloStatus.DownloadError;
                Log.e(downloadErr);
            });
            var downloadedProject = response.data;

            // Any existing local copy is wiped before projectDescr.json is written, so old and new
            // files never mix.
            projFolder.aEx_delete(true);
            projFolder.createDir();
            projFolder.getChild("projectDescr.json").saveToJsonFile(response.data); //important: getProject.json has already been downloaded. Save it here since we already have the data and it has no overhead.
            ProgressScreen.showProgress("downloading project", 50);

            //download slides + add new is shared after download is complete
            downloadedProject.status = HoloStatus.Downloading;
            SlideContainer slideContainer = await clickedProj.downloadNeededSlideJsonV3(projFolder, downloadQueue);

            projFolder.getChild("slides.json").saveToJsonFile(slideContainer);
            downloadedProject._projectPathV2 = projFolder;
            TourManager.getSlideContainer(downloadedProject);//better safe then sorry; cache slide container and add this to projects cache
            ProgressScreen.showProgress("downloading project", 75);

            await downloadedProject.downloadSelectedAssetsProjectV2(downloadQueue);

            ProgressScreen.showProgress("downloading project", 100);
            if (downloadedProject.slideNodesLoaderProvider == null) {
                downloadedProject.registerSlideNodesLoaderProviderV2();
            }
            downloadedProject.status = HoloStatus.Idle;

            var tcs = new TaskCompletionSource<Project>();
            //important: need to first update and then save project since we also use it in the PlayerMainListModel
            downloadedProject.saveToJson(a => tcs.SetResult(downloadedProject));

            if (SystemHelper.isRunningInUnityEditor()) {
                downloadedProject.getProjectFolder().openInExternalApp();
            }


            return await tcs.Task;
        }
        catch (Exception e) {
            //if there was an error we want to clear the progressbar text/validationMessage e.g. container NOT found on disk
            ProgressScreen.showProgress("downloading project", 100);
            clickedProj.setStatusToDownloadError(Tex.t("Project download failed"));
            downloadQueue.AbortAndCancelAllTasks();
            throw e;
        }
    }

    /// <summary>
    /// slides.json counts only when projectDescr.json is also present in the folder.
    /// </summary>
    static bool isSlideContainerDownloaded(Project clickedProj, FileX projFolder) {
        if (!isProjectDownloaded(clickedProj, projFolder)) {
            return false;
        }

        return projFolder.getChild("slides.json").isNotNullAndExists();
    }

    static bool isProjectDownloaded(Project clickedProj, FileX projFolder) {
        if (!projFolder.isNotNullAndExists()) {
            return false;
        }

        return projFolder.getChild("projectDescr.json").isNotNullAndExists();
    }
}
