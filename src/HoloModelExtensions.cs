using System;
using System.Collections.Generic;
using Ionic.Zip;
using UcHoloplayer;
using UcHoloplayer.Controller;
using UcHoloplayer.Controller.FixLogic;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using ZentaFen;
using RenraVo;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI.ListUi;
using UnityEngine;
using UnityEngine.Networking;
using Debug = UnityEngine.Debug;
using Font = UnityEngine.Font;
using System.Linq;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ExifLib;
using static HoloUpload;
using Newtonsoft.Json;
using UnityEngine.UI;
using Premium = UcHoloplayer.DataModel.Premium;
using CaldaDor.DataModel;
using CaldaDor.Controller.FixLogic;

#pragma warning disable CS0618 // Type or member is obsolete

public static partial class HoloModelExtensions
{
    /// <summary>
    /// Tolerance for isScaleValid: a new scale passes only when it differs from the median of the
    /// saved scales by strictly less than this, e.g. a median of 1.4 accepts 2.3 but rejects 2.4.
    /// </summary>
    private const float scaleDelta = 1f; // max diff allowed to last saved scale
    /// <summary>
    /// Same tolerance for isNorthRotationValid, in the units stored in northRotations; with a
    /// median of 90 a value of 109 passes and 110 fails.
    /// </summary>
    private const float rotationDelta = 20; // max diff allowed to last saved rotation
    /// <summary>
    /// Upper bound in bytes for the archive built by uploadDebugZip; it is checked after each file
    /// is added, so the file that crosses it is still packed.
    /// </summary>
    private const long MAX_LIMIT_DEBUG_ZIP = 500000000; // roughly 500MB
    /// <summary>
    /// Both validity checks accept any value until at least this many measurements are stored, so
    /// early readings are never judged against a median of too few samples.
    /// </summary>
    private const int minMeasurementCount = 5;


    /**
     * Generates recursively with the offset new ids for the slide and changes the id in the floorplan item!
     */
    public static void ApplyNewSlideIdForSlideAndUpdateHotspotEntry(this Slide slide)
    {
        // Only this slide and its own hotspot receive the new id; child slides, and nodes whose
        // command refers to the old id, are left unchanged.
        var newSlideId = Slide.GenerateNewSlideIdWithOffset();

        // The hotspot has to be looked up before the id is assigned, because the lookup matches
        // the slide's current id. A slide without a parent
        // floorplan keeps no hotspot, and only its own id changes.
        var fpItemOfSlide = getFloorplanItem(slide);
        slide.sId = newSlideId;
        if (fpItemOfSlide != null)
        {
            // Writing the same id into the hotspot keeps getFloorplanItem and the waypoint lookups
            // pointing at this slide; without it the floorplan would reference an id no slide
            // carries.
            fpItemOfSlide.sId = newSlideId;
        }
    }
    
    /// <summary>
    /// Changes only the slide's id; a hotspot on a parent floorplan keeps the old id, so
    /// getFloorplanItem returns null for this slide afterwards.
    /// ApplyNewSlideIdForSlideAndUpdateHotspotEntry is the variant that moves the hotspot along.
    /// </summary>
    public static void ApplyNewSlideId(this Slide slide)
    {
        slide.sId = Slide.GenerateNewSlideIdWithOffset();
    }

    /**
     * If return value != null then the file was created and contains all files of this
     * container. The file hasn't been used to apply the changes to the FileSystem.
     *
     * targetFolder: the location where this holo zip file should be written
     */
    public static FileX createHoloFile(this SlideContainer container, FileX targetFolder)
    {
        // Created on demand because the temporary slides.json is written into a subfolder of the
        // target folder.
        if (!targetFolder.exists)
        {
            targetFolder.createDir();
        }

        // The name is built from the current Unix timestamp, so two calls within the same
        // timestamp produce the same name and the second one throws at the exists check.
        var projName = "save_" + DateTime.Now.toUnixTimestamp();
        var holoFile = targetFolder.getChild(projName + ".holo", false);

        if (holoFile.exists)
            throw Log.e("Target .holo file already exists: " + holoFile);

        // slides.json is serialised into a subfolder named after the save and only lives until it
        // has been packed into the archive.
        var tempFileForSlidesJson = targetFolder.getChild(projName, false).getChild("slides.json", false);
        tempFileForSlidesJson.saveToJsonFile(container);

        using (var zip = new ZipFile())
        {
            zip.CompressionLevel = Ionic.Zlib.CompressionLevel.Default;
            // An empty directory path puts slides.json at the root of the archive, so the .holo
            // file holds just that one entry.
            zip.AddFile(tempFileForSlidesJson.path, "");
            zip.Save(holoFile.path);
        }
        // The temporary JSON is deleted once the archive is saved; the returned .holo file is what
        // remains.
        tempFileForSlidesJson.aEx_delete(true);

        return holoFile;
    }

    /// <summary>
    /// The folder is checked first so getChild is never asked for a file inside a missing folder;
    /// true only when slides.json exists in the project folder.
    /// </summary>
    public static bool hasLocalSlideContainerFile(this Project project)
    {
        if (!project.getProjectFolder(false).isNotNullAndExists())
        {
            return false;
        }

        var slideContainerFile = project.getProjectFolder().getChild("slides.json");
        return slideContainerFile.isNotNullAndExists();
    }

    /// <summary>
    /// createdAt is the Unix timestamp of ServerDate's local time; createdBy stays at the Label
    /// default when userId is null or empty.
    /// </summary>
    public static Label createNewLabel(string newLabel, string userId = null, string newLabelType = null)
    {
        var labelToCreate = new Label(newLabel, newLabelType);
        labelToCreate.createdAt = RenraVo.SimpleUi.Util.ServerDate.getLocalDateTime().toUnixTimestamp();

        if (!userId.isNullOrEmpty())
        {
            labelToCreate.createdBy = userId;
        }

        return labelToCreate;
    }

    /// <summary>
    /// Packs the json and db files found directly in the project folder into debugInfo.zip inside
    /// that folder, uploads it with HoloRestHelper.uploadFileV3 and returns the server response.
    /// The archive's own zip extension keeps it out of the file selection of a later run.
    /// </summary>
    public static async Task<UploadFileResponseV2> uploadDebugZip(this Project proj)
    {
        var zipedFolder = proj.getProjectFolder().getChild("debugInfo.zip");
        using (var zip = new ZipFile())
        {
            long totalFilesizeInBytes = 0;
            var debugFiles2Backup = proj.getProjectFolder().getChildren().Where(x =>
                x.extension == "json" ||
                x.extension == "db"
            );
            if (debugFiles2Backup == null)
            {
                throw Log.e("can't find json files in folder: " + proj.getProjectFolder());
            }

            // add all json and db files to zip while staying below 500MB
            foreach (var jsonFile in debugFiles2Backup)
            {
                // The size is added before the check, so the file that crosses the limit is kept:
                // with 300 MB and 250 MB files both are packed (550 MB) and any further files are
                // skipped.
                totalFilesizeInBytes += jsonFile.sizeInBytes;
                zip.AddFile(jsonFile.path, "");

                if (totalFilesizeInBytes > MAX_LIMIT_DEBUG_ZIP)
                {
                    break;
                }
            }

            // The archive is written to disk before the upload so uploadFileV3 reads a complete
            // file; the existence check right after catches a save that left nothing behind.
            zip.Save(zipedFolder.path);

            if (!zipedFolder.isNotNullAndExists())
                throw Log.e("Failed zipping debug info for proj: " + proj);

            // The upload runs while the using block is still open, so the ZipFile object is
            // disposed only after the response has arrived.
            var response = await HoloRestHelper.uploadFileV3(zipedFolder, HoloRestHelper.zipFor(proj));
            if (!response.uploadUrl.isNullOrEmpty())
            {
                // The URL is written through Log.e; callers get the same value in
                // response.uploadUrl.
                Log.e("Debug code for proj: " + proj + ": " + response.uploadUrl);
            }

            return response;
        }
    }

    /**
     * Removes any null nodes in all slides including child slides.
     * Slides or nodes that are null will otherwise result in null pointer exceptions.
     */
    public static void removeNullElements(this SlideContainer container)
    {
        // Top-level null entries are removed first, then every remaining slide cleans its node
        // trees and loaded children through removeNullElementsRecursive.
        container.slides.removeAllNullEntries();

        foreach (var child in container.slides)
        {
            child.removeNullElementsRecursive();
        }
    }

    /**
     * Returns the amount of hotspots of all floorplan slides combined.
     *
     * sums every element of every slide with floorplanDetails != null
     */
    public static int getHotspotSum(this SlideContainer sc)
    {
        // Only top-level slides are inspected: floorplans with 3 and 4 hotspots give 7, and a null
        // container or an empty slide list gives 0. fixSlideContainerIfNeeded compares this sum
        // with a size threshold.
        var len = 0;
        if (sc == null || sc.slides.isNullOrEmpty())
        {
            return len;
        }

        foreach (var slide in sc.slides)
        {
            if (slide != null && slide.floorplanDetails != null && !slide.floorplanDetails.hotspotsV2.isNullOrEmpty())
            {
                len += slide.floorplanDetails.hotspotsV2.Count();
            }
        }

        return len;
    }

    /// <summary>
    /// Node trees are cleaned on every non-null slide, but child slides are visited only when
    /// hasLoadedSlideNodes is true, so slides whose children aren't loaded are left as they are.
    /// </summary>
    public static void removeNullElementsRecursive(this Slide s)
    {
        if (s != null)
        {
            s.removeNullNodes();
            if (s.hasLoadedSlideNodes())
            {
                s.slideNodesV2.removeAllNullEntries();
                foreach (var child in s.slideNodesV2)
                {
                    child.removeNullElementsRecursive();
                }
            }
        }
    }

    /// <summary>
    /// The archive sits next to the project folder, not inside it: project id 42 gives
    /// project-42.holo in the folder's parent directory.
    /// </summary>
    public static FileX getDefaultHoloZipProjectFile(this Project p)
    {
        return p.getProjectFolder().parentDir.getChild("project-" + p.id + ".holo");
    }

    /// <summary>
    /// Combines status and id, e.g. status S and id 42 give S_project_42, so a status change yields
    /// a different task name.
    /// </summary>
    public static string getProjectTaskName(this Project p)
    {
        return p.status + "_project_" + p.id;
    }

    /// <summary>
    /// Switches a project from its unpacked folder to the zipped .holo file. The path changes only
    /// after the old folder was deleted; if deletion fails the project keeps its folder path and
    /// false is returned.
    /// </summary>
    public static bool updateProjectPathV2(this Project p, ZipFileX holoTargetFile)
    {
        var existingProjFolder = p.getProjectFolder();
        if (existingProjFolder.aEx_delete(true))
        {
            // Queued with MainThread.InvokeAsync rather than sent directly, so listeners receive
            // the status on the main thread.
            MainThread.InvokeAsync(() => EventBus.Broadcast("Update project status", p,
                Tex.t("Done zipping files. Opening project...")));
            p._projectPathV2 = holoTargetFile;

            // After the switch getProjectFolder must resolve to a ZipFileX; otherwise false is
            // returned even though the folder is already deleted and the path already changed.
            if (!(p.getProjectFolder() is ZipFileX))
            {
                Log.e("folder: " + p.getProjectFolder() + " isn't a ZipFileX");
                return false;
            }

            return true;
        }

        Log.e("folder: " + p.getProjectFolder() + " still exist!");
        return false;
    }

    /// <summary>
    /// Zips the project folder into holoTargetFile without compression, sets fileAttribute on the
    /// result (read-only by default), reopens it as a ZipFileX and passes it to OnFilesZipped. Both
    /// failure paths broadcast a status text and report the same exception to OnZippErr.
    /// </summary>
    public static void zipProjectFolder(this Project p, FileX holoTargetFile, Action<Exception> OnZippErr,
        Action<ZipFileX> OnFilesZipped, FileAttributes fileAttribute = FileAttributes.ReadOnly)
    {
        // Taken before zipping so the archive's entry count can be compared afterwards; a mismatch
        // is only logged and the archive is still handed on.
        var filesInFolder = p.getProjectFolder().getChildren().Count;
        p.zipAllAssets(holoTargetFile, delegate(bool succ)
        {
            if (succ)
            {
                if (holoTargetFile.isNotNullAndExists())
                {
                    // FileInfo.Attributes replaces the whole attribute set with the given value.
                    new FileInfo(holoTargetFile.path).Attributes = fileAttribute;

                    var holoFile = (ZipFileX.getAsZipFileIfPossible(holoTargetFile) as ZipFileX);
                    if (holoFile.getChildren().Count != filesInFolder)
                        Log.e("files in folder before zipped: " + filesInFolder + " != after zipped:" +
                              holoFile.getChildren().Count);

                    OnFilesZipped?.Invoke(holoFile);
                }
                else
                {
                    MainThread.InvokeAsync(() => EventBus.Broadcast("Update project status",
                        p, Tex.t("Something is wrong while zipping files!")));
                    Log.e("zipping .holo file failed - holoTargetFile: " + holoTargetFile +
                          " doesn't exist");
                    // A zip task that reported success but left no file is handled like a failed
                    // task and gets the same exception message.
                    OnZippErr?.Invoke(new Exception("Project isn't fully downloaded"));
                }
            }
            else
            {
                MainThread.InvokeAsync(() => EventBus.Broadcast("Update project status", p,
                    Tex.t("Something is wrong while zipping files!")));
                Log.e("zipping .holo file failed");
                OnZippErr?.Invoke(new Exception("Project isn't fully downloaded"));
            }
        }, CompressionMethod.None, delegate(float progressCallback)
        {
            // Each progress tick becomes a translated status text with the percentage filled into
            // {0}, again dispatched to the main thread.
            MainThread.InvokeAsync(() => EventBus.Broadcast("Update project status", p,
                Tex.t("Zipping project files... {0}%\nIt can take a few minutes. Please wait...",
                    progressCallback)));
        });
    }

    /**
     * Zip all from container, slides, jsons, images!
     * Output is the holoFile!
     */
    static void zipAllAssets(this Project p, FileX targetZippedFile, Action<bool> onHoloZipped,
        CompressionMethod compressMethod, Action<float> onProgress)
    {
        // Runs ZipHelper.zipFolder on a Future and reports through onHoloZipped: false on an
        // exception, otherwise the value zipFolder returned. The project folder is resolved now,
        // before the task starts, and the progress screen moves to 0, then 10 when the task
        // begins, then 100 on either outcome.
        var projectFolder = p.getProjectFolder();
        var future = new Future<bool>();
        var taskName = "zippin all assets";
        ProgressScreen.showProgress(taskName, 0, context: null,
            timeout: 30000);
        future.setTask(delegate
        {
            ProgressScreen.showProgress(taskName, 10, context: null,
                timeout: 30000);
            return ZipHelper.zipFolder(projectFolder, targetZippedFile, compressMethod, onProgress);
        });
        // Error and success handlers both set the progress to 100, so the screen doesn't stay at
        // 10 whichever way the task ends.
        future.OnError(delegate(IFuture<bool> f)
        {
            ProgressScreen.showProgress(taskName, 100, context: null,
                timeout: 30000);
            Log.e("Exception while zipping " + targetZippedFile);
            Log.e(future.error);
            onHoloZipped?.Invoke(false);
        });
        future.OnSuccess(delegate(bool succ)
        {
            ProgressScreen.showProgress(taskName, 100, context: null,
                timeout: 30000);
            onHoloZipped?.Invoke(succ);
        });
        future.startTask();
    }

    /**
     * Zip only json's from container and slides
     * Output the zip file!
     */
    public static void zipJsonFiles(this Project p, FileX targetZippedFile)
    {
        // Writes a best-compression zip holding the base-version project and container JSONs under
        // a baseVersion directory plus every json file directly in the project folder at the root;
        // without a project folder it only logs and writes nothing.
        if (!p.getProjectFolder().isNotNullAndExists())
        {
            Log.e("project folder doesn't exist! " + p.getProjectFolder());
            return;
        }

        using (var zip = new ZipFile())
        {
            zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;

            if (p.getBaseVersionOfProjectJsonFile().isNotNullAndExists())
            {
                zip.AddFile(p.getBaseVersionOfProjectJsonFile().path, "baseVersion");
            }

            if (p.getBaseVersionOfSlideContainerJsonFile().isNotNullAndExists())
            {
                zip.AddFile(p.getBaseVersionOfSlideContainerJsonFile().path, "baseVersion");
            }

            if (!p.getProjectFolder().getChildren().isNullOrEmpty())
            {
                // zip all json files stored in root folder of project
                p.getProjectFolder().getChildren().ForEach(child =>
                {
                    // Compared with string.Equals, so the match is case-sensitive.
                    if (child.extension.Equals("json"))
                    {
                        zip.AddFile(child.path, "");
                    }
                });
            }

            zip.Save(targetZippedFile.path);
        }
    }

    /**
     * Fixes the project when custom branding is set:
     *
     * Downloads the logo and returns the path
     */
    public static async Task<FileX> fixBrandingIfNeeded(this Project p, SlideContainer sc)
    {
        // Only branded projects download a logo; otherwise null is returned and nothing is
        // fetched. The first top-level slide's id, or 0 without slides, goes into getBrandingFile
        // with the project folder to choose the local file, which downloadFileAsyncV2 then fills
        // from brandingLogoUrl.
        if (sc.premium != null && sc.premium.branding != null && sc.premium.branding.isBranded)
        {
            var sID2Remove = 0L;
            if (!sc.slides.isNullOrEmpty())
            {
                sID2Remove = sc.slides[0].sId;
            }

            var fileToDownload =
                sc.premium.branding.getBrandingFile((int) sID2Remove, p.getProjectFolder());
            return await fileToDownload.downloadFileAsyncV2(sc.premium.branding.brandingLogoUrl, true);
        }

        return null;
    }

    public static Premium getDefaultPremium()
    {
        // Defaults hide the edit button and attach a Branding that is neither branded nor
        // white-labelled, so fixBrandingIfNeeded downloads nothing for it.
        var premium = new Premium();
        premium.removeEditButton = true;

        var branding = new Branding();
        premium.branding = branding;
        branding.isBranded = false;
        branding.useWhiteLabel = false;

        return premium;
    }

    public static Settings getDefaultSettings()
    {
        // New settings carry the latest format version, which isParsableProjectVersion accepts,
        // and the running app's identifier as bundleAppId.
        return new Settings()
        {
            opcuaEnabled = false,
            opcuaServerUrl = "",
            showStatistics = false,
            projectFormatVersion = Settings.getLatestProjVersion(),
            bundleAppId = Application.identifier
        };
    }

    /**
     * returns all distance between every hotspot combinations
     */
    public static List<float> getAllDistancesOnFloorplan(this Slide plan)
    {
        // Collects, for every hotspot, the distances to the other hotspots closer than 1 in
        // hotspot coordinates, then sorts them ascending. Each close pair appears twice, once from
        // each end: hotspots at (0,0) and (0.3,0.4) give [0.5, 0.5]. A null or non-floorplan slide
        // is logged and yields null.
        if (plan == null || !plan.isFloorplanSlide())
        {
            Log.e("passed slide " + plan + " was not a floorplan slide");
            return null;
        }

        var allDistances = new List<float>();
        foreach (var item in plan.floorplanDetails.hotspotsV2)
        {
            // getWaypointsAt returns null when it finds no neighbours, so such hotspots are
            // skipped.
            var waypoints = plan.getWaypointsAt(item.GetPosition(), 1f);
            if (waypoints != null)
            {
                allDistances.AddRange(waypoints.Map(e => e.second));
            }
        }

        allDistances.Sort();
        return allDistances;
    }

    /// <summary>
    /// Uses the slide's own hotspot position on its nearest floorplan ancestor; getWaypointsAt
    /// skips hotspots at exactly that position, which drops the slide itself and any hotspot
    /// stacked on the same point.
    /// </summary>
    public static List<Pair<Slide, float>> getNeighboursOnFloorplan(this Slide self, float relativeMaxRadius)
    {
        return self.getParentFloorplan().getWaypointsAt(self.getFloorplanItem().GetPosition(), relativeMaxRadius);
    }

    public static bool WaypointExistsOnParentFloorplan(this Slide self)
    {
        // Floorplans, time travel children and slides without a floorplan ancestor are rejected
        // and logged; otherwise the answer is whether that floorplan holds a hotspot with this
        // slide's sId.
        if (self == null || self.isFloorplanSlide() || self.isTimetravelChild() || self.getParentFloorplan() == null)
        {
            Log.e("For " + self + " a waypoint can't exist");
            return false;
        }

        return self.getParentFloorplan().floorplanDetails.hotspotsV2.Exists(item => item.sId == self.sId);
    }

    public static List<FloorplanItem> GetAllWaypoints(this Slide self)
    {
        // Returns the floorplan's own hotspotsV2 list, so changes made through the result change
        // the floorplan.
        if (self == null || !self.isFloorplanSlide())
        {
            Log.e(self + " is not a floorplan slide");
            return null;
        }

        return ((Slide) self).floorplanDetails.hotspotsV2;
    }

    // returns all waypoints sorted by distance from lowest to highest
    public static List<Pair<Slide, float>> getWaypointsAt(this Slide plan, Vector2 relPosOnPlan,
        float relativeMaxRadius)
    {
        // Scans every hotspot, skips those sitting exactly at relPosOnPlan and keeps those with a
        // distance strictly below relativeMaxRadius. From (0.5,0.5) with radius 0.35, a hotspot at
        // (0.5,0.8), distance 0.3, is kept and one at (0.1,0.5), distance 0.4, is not.
        if (plan == null || !plan.isFloorplanSlide())
        {
            Log.e("passed slide " + plan + " was not a floorplan slide");
            return null;
        }

        var elementsNearby = new List<Pair<Slide, float>>();
        foreach (var item in plan.floorplanDetails.hotspotsV2)
        {
            if (item.GetPosition() == relPosOnPlan)
            {
                continue;
            }

            var xyDistance = (relPosOnPlan - item.GetPosition()).magnitude;
            if (xyDistance < relativeMaxRadius)
            {
                // The slide is resolved with getChildById in the floorplan's tree; a hotspot whose
                // slide isn't found there still appears in the result, paired with null.
                elementsNearby.Add(new Pair<Slide, float>(plan.getChildById(item.sId), xyDistance));
            }
        }

        // An empty result comes back as null rather than an empty list, which
        // getAllDistancesOnFloorplan relies on when it skips such hotspots.
        return elementsNearby.isNullOrEmpty()
            ? null
            : elementsNearby.OrderBy(ele => ele.second).ToList();
    }

    public static List<Slide> getWaypointSlides(this Slide sheet)
    {
        // Maps hotspots to slides in hotspot order; hotspots whose slide can't be found below the
        // floorplan are dropped, so the result can be shorter than hotspotsV2.
        sheet?.throwExceptionWhenDestroyed();

        if (sheet == null || !sheet.isFloorplanSlide())
        {
            Log.e("Passed slide " + sheet + " was not a floorplan slide");
            return null;
        }

        var slideArray = new List<Slide>();

        var hotspotsV2 = sheet.floorplanDetails.hotspotsV2;
        // A null hotspot list gives an empty result, not null.
        if (hotspotsV2 != null)
            foreach (var hotspotItem in hotspotsV2)
            {
                var s = sheet.getChildById(hotspotItem.sId);
                if (s != null)
                    slideArray.Add(s);
            }

        return slideArray;
    }

    /// <summary>
    /// Depth-first search starting with self, so a floorplan matches its own id; a null slide or
    /// missing child list ends that branch, and the first match in child order wins.
    /// </summary>
    private static Slide getChildById(this Slide self, long sId)
    {
        if (self == null || self.sId == sId)
        {
            return self;
        }

        if (self.slideNodesV2 == null)
        {
            return null;
        }

        foreach (var child in self.slideNodesV2)
        {
            var slide = child.getChildById(sId);
            if (slide != null)
            {
                return slide;
            }
        }

        return null;
    }

    /// <summary>
    /// Same search over the Mergeable tree, following slideNodes instead of slideNodesV2.
    /// </summary>
    private static SlideMergeable getChildById(this SlideMergeable self, long sId)
    {
        if (self == null || self.sId == sId)
        {
            return self;
        }

        if (self.slideNodes == null)
        {
            return null;
        }

        foreach (var child in self.slideNodes)
        {
            var slide = child.getChildById(sId);
            if (slide != null)
            {
                return slide;
            }
        }

        return null;
    }

    public static FloorplanItem getFloorplanItem(this Slide self)
    {
        // Resolves the nearest floorplan ancestor, the slide itself when it is a floorplan, and
        // returns the first hotspot there carrying this slide's sId; null when there is no such
        // floorplan or hotspot.
        var parentFP = getParentFloorplan(self);
        if (parentFP == null)
        {
            return null;
        }

        return parentFP.floorplanDetails.getFloorplanItemOfSlide(self.sId);
    }

    public static FloorplanItem getFloorplanItem(this SlideMergeable self)
    {
        // Mergeable twin; its getParentFloorplan follows stored parentSlide links instead of
        // searching the tree.
        var parentFP = getParentFloorplan(self);
        if (parentFP == null)
        {
            return null;
        }

        return parentFP.floorplanDetails.getFloorplanItemOfSlide(self.sId);
    }

    /**
     * Returns null if no parent present or matches the criteria
     */
    public static Slide getParentFloorplan(this Slide self)
    {
        // Climbs one level at a time, and each getParentSlide step searches down from the
        // container's top-level slides, so the cost grows with depth times tree size. A top-level
        // slide that isn't a floorplan yields null.
        self?.throwExceptionWhenDestroyed();

        if (self == null || self.isFloorplanSlide())
        {
            return self;
        }

        var parentSlide = getParentSlide(self);
        if (parentSlide == null)
        {
            return null;
        }

        return getParentFloorplan(parentSlide);
    }

    public static SlideMergeable getParentFloorplan(this SlideMergeable self)
    {
        // Same climb through stored parentSlide links, with no search.
        if (self == null || self.isFloorplanSlide())
        {
            return self;
        }

        var parentSlide = getParentSlide(self);
        if (parentSlide == null)
        {
            return null;
        }

        return getParentFloorplan(parentSlide);
    }

    public static void setScale(this Floorplan f, float scale)
    {
        // The current scale is always overwritten; the history keeps the last 20 values and drops
        // the oldest when the 21st arrives. Whether a value is plausible is decided separately by
        // isScaleValid.
        f.scale = scale;
        if (f.scales == null)
        {
            f.scales = new List<float>();
        }

        f.scales.Add(scale);

        if (f.scales.Count > 20)
        {
            f.scales.RemoveAt(0);
        }
    }

    public static void setNorthRotation(this Floorplan f, float northRotation)
    {
        // Same rolling history of 20 values for the north rotation.
        f.northRotation = northRotation;
        if (f.northRotations == null)
        {
            f.northRotations = new List<float>();
        }

        f.northRotations.Add(northRotation);

        if (f.northRotations.Count > 20)
        {
            f.northRotations.RemoveAt(0);
        }
    }

    public static bool isScaleValid(this Floorplan f, float scale)
    {
        // The -1 sentinel test comes first, so a null scales list never reaches the Count check.
        // Saved scales 1, 1.2, 1.4, 1.5, 2 give median 1.4, so 2.3 is valid and 2.4 is not; with
        // only four saved values anything is valid.
        var scaleMedian = f.getScaleMedian();
        if (scaleMedian <= -1 || f.scales.Count < minMeasurementCount)
        {
            return true;
        }

        return Mathf.Abs(scaleMedian - scale) < scaleDelta;
    }

    public static bool isNorthRotationValid(this Floorplan f, float northRotation)
    {
        // Same rule as isScaleValid, with rotationDelta as tolerance.
        var northRotationMedian = f.getNorthRotationMedian();
        if (northRotationMedian <= -1 || f.northRotations.Count < minMeasurementCount)
        {
            return true;
        }

        return Mathf.Abs(northRotationMedian - northRotation) < rotationDelta;
    }

    public static float getNorthRotationMedian(this Floorplan f)
    {
        // -1 stands for no saved rotation; the validity check treats it as no history.
        if (f.northRotations.isNullOrEmpty())
        {
            return -1;
        }

        return f.northRotations.getMedian();
    }

    public static float getScaleMedian(this Floorplan f)
    {
        // -1 stands for no saved scale, otherwise the median computed by getMedian.
        if (f.scales.isNullOrEmpty())
        {
            return -1;
        }

        return f.scales.getMedian();
    }

    [Obsolete("use getFloorplanItem instead")]
    public static FloorplanItem getFloorplanItemOfSlide(this Floorplan f, long sId)
    {
        // Returns the first hotspot with this sId; further hotspots with the same id are ignored,
        // and a null list gives null.
        if (f.hotspotsV2 == null)
        {
            return null;
        }

        foreach (var item in f.hotspotsV2)
        {
            if (item.sId == sId)
            {
                return item;
            }
        }

        return null;
    }

    [Obsolete("Use slide.removeFloorplanItemOfSlide() instead")]
    public static bool removeFloorplanItemOfSlide(this Floorplan f, long sId)
    {
        // Removes only the first hotspot with this sId, so duplicates stay; false when the
        // floorplan, the list or a matching hotspot is missing.
        if (f == null)
        {
            return false;
        }

        var item = getFloorplanItemOfSlide(f, sId);
        if (item == null || f.hotspotsV2 == null)
        {
            return false;
        }

        return f.hotspotsV2.Remove(item);
    }

    public static bool removeFloorplanItemOfSlide(this Slide slideToRemove)
    {
        // Removes this slide's hotspot from its nearest floorplan ancestor. Must run while the
        // slide is still in the tree, because getParentFloorplan finds ancestors by searching down
        // from the container.
        slideToRemove?.throwExceptionWhenDestroyed();

        if (slideToRemove == null)
        {
            return false;
        }

        var parentFP = getParentFloorplan(slideToRemove);
        if (parentFP == null)
        {
            return false;
        }

        return removeFloorplanItemOfSlide(parentFP.floorplanDetails, slideToRemove.sId);
    }

    public static bool removeFloorplanItemOfSlide(this SlideMergeable slideToRemove)
    {
        // Mergeable twin that finds the floorplan through stored parent links.
        if (slideToRemove == null)
        {
            return false;
        }

        var parentFP = getParentFloorplan(slideToRemove);
        if (parentFP == null)
        {
            return false;
        }

        return removeFloorplanItemOfSlide(parentFP.floorplanDetails, slideToRemove.sId);
    }

    [Obsolete("Should not be used anymore, use the methods on the Slide object!")]
    public static bool isParentSlide(this SlideContainer self, Slide s)
    {
        // Tests only top-level membership with List.Contains; child slides give false.
        if (self.getSlides().isNullOrEmpty())
        {
            return false;
        }

        return self.getSlides().Contains(s);
    }

    private static bool isAllowedToRemoveSlide(this Slide slideToCheck)
    {
        // Destroyed slides are never removable, nor are 360 slides with uploaded slices or an
        // existing local photo; everything else goes through the checks shared with the
        // broken-slice path.
        if (slideToCheck.destroyed)
        {
            return false;
        }

        if (slideToCheck.hasOneOrMorePhotos() && slideToCheck.is360Slide())
        {
            return false;
        }

        return slideToCheck.isAllowedToRemoveSlideWithBrokenSlices();
    }

    public static bool isAllowedToRemoveSlideWithBrokenSlices(this Slide slideToCheck)
    {
        slideToCheck?.throwExceptionWhenDestroyed();

        // Removal is refused when the slide shows 2D images as nodes or in childrenUUIDs, carries
        // a Location Marker or SpotWalk Marker label, or is a time travel parent with children.
        // Unlike isAllowedToRemoveSlide, a 360 slide with photos isn't protected here.
        if (slideToCheck.hasAtLeastOneImage2dIncludeNodes())
        {
            return false;
        }
        
        if (slideToCheck.hasLocationMarkerLabel())
        {
            return false;
        }
        
        if (slideToCheck.hasDogWalkMarkerLabel())
        {
            return false;
        }
        
        if (slideToCheck.isTimetravelParent())
        {
            return false;
        }

        return true;
    }


    /**
     * Remove the slide if its allowed to be removed (e.g. it has not child slides)
     */
    public static bool removeSlideFromHoloIfAllowed(this Slide slideToRemove)
    {
        // The guard decides; the removal itself, including hotspot and command-node cleanup,
        // happens in enforceRemoveSlideFromHolo.
        if (!slideToRemove.isAllowedToRemoveSlide())
        {
            return false;
        }

        return slideToRemove.enforceRemoveSlideFromHolo();
    }

    /*
     * Remove the slide and any child nodes!
     */
    public static bool enforceRemoveSlideFromHolo(this Slide slideToRemove)
    {
        // Detaches the slide, deletes its hotspot and every node whose command targets its sId,
        // then destroys it. The hotspot goes first because its lookup searches the tree, which can
        // no longer find the slide once it is detached.
        slideToRemove.removeFloorplanItemOfSlide();
        var sc = slideToRemove.parent;
        // Resolved before detaching for the same reason; null means a top-level slide, which is
        // taken out of the container's own list.
        var parentSlide = slideToRemove.getParentSlide();

        bool isRemoved;
        if (parentSlide == null)
        {
            isRemoved = sc.slides.Remove(slideToRemove);
        }
        else
        {
            // The child is matched by sId and the found object removed, so removal works even when
            // the passed object is another instance with the same id.
            var slideWPToRemove = parentSlide.slideNodesV2.Find(x => x.sId == slideToRemove.sId);
            isRemoved = parentSlide.slideNodesV2.Remove(slideWPToRemove);
        }

        if (isRemoved)
        {
            // Matching nodes are collected over the whole container first and removed afterwards,
            // so the walker never iterates a list that is being changed.
            var inNodesFoundNodes = sc.getAllNodesWithPredicate(n =>
                n.command != null && n.command.value != null && n.command.value.slideNr.Equals(slideToRemove.sId));

            inNodesFoundNodes.ForEach(n => n.removeFromContainer(sc));
            // Destroyed only after a successful removal; isAllowedToRemoveSlide refuses destroyed
            // slides from then on.
            slideToRemove.destroySlide();
        }

        return isRemoved;
    }

    public static bool enforceRemoveSlideFromHolo(this SlideMergeable slideToRemove)
    {
        // Mergeable twin using getRoot and getParent links; it removes hotspot, slide and command
        // nodes but doesn't destroy the slide.
        slideToRemove.removeFloorplanItemOfSlide();
        var sc = slideToRemove.getRoot();
        var parentSlide = slideToRemove.getParent();

        bool isRemoved;
        if (parentSlide == null)
        {
            isRemoved = sc.slides.Remove(slideToRemove);
        }
        else
        {
            var slideWPToRemove = parentSlide.slideNodes.Find(x => x.sId == slideToRemove.sId);
            isRemoved = parentSlide.slideNodes.Remove(slideWPToRemove);
        }

        if (isRemoved)
        {
            var inNodesFoundNodes = sc.getAllNodesWithPredicate(n =>
                n.command != null && n.command.value != null && n.command.value.slideNr.Equals(slideToRemove.sId));

            inNodesFoundNodes.ForEach(n => n.removeFromContainer(sc));
        }

        return isRemoved;
    }

    /**
     * THIS FUNCTION IS DEPRECATED AND SHOULD NOT BE USED, USE SLIDE.GetLatestTimestamp() instead!
     * 
     * Give any node (slide) and it calculates the latest timestamp among all child nodes and itself.
     */
    [Obsolete("Use v2 instead")]
    public static Slide getLatestSlideByTimestamp(this Slide slide)
    {
        // Compares only the slide and its direct children; OrderBy is stable, so on equal
        // timestamps the later list entry wins. Self at 100 with children at 150 and 120 yields
        // the child at 150.
        if (slide.slideNodesV2.isNullOrEmpty())
        {
            return slide;
        }

        var allSlides = new List<Slide>() {slide};
        allSlides.AddRange(slide.slideNodesV2);
        return allSlides.OrderBy(x => x.timeStamp).Last();
    }

    public static List<Slide> slidesByTimestamp(this Slide slide)
    {
        // Returns null, not a one-element list, when the slide has no children; otherwise self and
        // direct children ascending by timestamp.
        if (slide.slideNodesV2.isNullOrEmpty())
        {
            return null;
        }

        var allSlides = new List<Slide>() {slide};
        allSlides.AddRange(slide.slideNodesV2);
        return allSlides.OrderBy(x => x.timeStamp).ToList();
    }

    public static long GetLatestTimestamp(this Slide slide)
    {
        // Takes the newest child timestamp, from the loaded subtree when available or from the
        // flat summaries otherwise, and returns the larger of that and the slide's own. Own 200
        // with newest child 150 returns 200; own 100 with child 150 returns 150.
        var latestTimestamp = (long) 0;
        if (slide.hasSlideNodes())
        {
            if (slide.hasLoadedSlideNodes())
            {
                latestTimestamp = slide.getLatestSlideByTimestampV2().timeStamp;
            }
            else
            {
                latestTimestamp = slide.getLatestSlideSummaryByTimestamp().timeStamp;
            }
        }

        if (slide.timeStamp <= latestTimestamp)
        {
            return latestTimestamp;
        }

        return slide.timeStamp;
    }

    public static Slide getLatestTimestampSlide(this Slide slide)
    {
        // Picks the last loaded child by list position, without comparing timestamps; null when
        // children aren't loaded or there are none.
        if (slide.hasLoadedSlideNodes())
        {
            if (slide.slideNodesV2.isNullOrEmpty())
            {
                return null;
            }

            return slide.slideNodesV2.Last();
        }

        return null;
    }

    [Obsolete("Use slide.GetLatestTimestamp() where possible")]
    public static Slide getLatestSlideByTimestampV2(this Slide s)
    {
        // Searches the whole loaded subtree, the slide included, for the largest timeStamp.
        return s.compareRecursively(findLatestModified);
    }

    private static int findLatestModified(Slide currentBest, Slide other)
    {
        // Positive when currentBest is newer, negative when other is: best 100 and other 250 give
        // -150, so compareRecursively switches to other.
        return (int) (currentBest.timeStamp - other.timeStamp);
    }

    private static Slide compareRecursively(this Slide slide, Comparison<Slide> smallerIsBetter)
    {
        // Depth-first: each child's subtree is reduced to its best slide, which replaces the
        // running best only on a strictly negative comparison, so on ties the parent or the
        // earlier child stays.
        var slideNodes = slide.slideNodesV2;
        if (slideNodes.isNullOrEmpty())
        {
            return slide;
        }

        Slide best = slide;

        foreach (var child in slideNodes)
        {
            var result = child.compareRecursively(smallerIsBetter);
            if (smallerIsBetter(best, result) < 0)
            {
                best = result;
            }
        }

        return best;
    }

    private static SlideSummary getLatestSlideSummaryByTimestamp(this Slide slide)
    {
        // Same selection over the flat summary list; the first summary is the starting point, so
        // ties keep the earliest entry. Null when there are no summaries.
        var summaries = slide.slideNodesSummary;
        if (summaries.isNullOrEmpty())
        {
            return null;
        }

        SlideSummary latest = summaries.First();

        foreach (var summary in summaries)
        {
            if ((int) (latest.timeStamp - summary.timeStamp) < 0)
            {
                latest = summary;
            }
        }

        return latest;
    }

    /// <summary>
    /// performs a simple search recursively, because all node data is present!
    /// </summary>
    /// <param name="sc"> slide container to search in </param>
    /// <param name="uuid"> uuid of the searched element </param>
    /// <returns> parent slide of the element </returns>
    public static Slide getParentSlideForElement(this SlideContainer sc, string uuid)
    {
        // Looks only at the children of top-level slides whose children are loaded and returns the
        // first child whose childrenUUIDs holds an element with this uuid; elements of top-level
        // slides and of deeper levels aren't examined.
        if (sc == null || sc.slides.isNullOrEmpty())
        {
            return null;
        }

        for (var i = 0; i < sc.slides.Count; i++)
        {
            Slide slide = sc.slides[i];

            if (!slide.hasLoadedSlideNodes())
            {
                continue;
            }

            for (int j = 0; j < slide.slideNodesV2.Count; j++)
            {
                Slide tmp = slide.slideNodesV2[j];

                if (tmp.childrenUUIDs != null && !tmp.childrenUUIDs.elements.isNullOrEmpty())
                {
                    var iElement = tmp.childrenUUIDs.elements.Where(x => x.uuid == uuid);
                    if (!iElement.isNullOrEmpty())
                    {
                        Log.e("uuid=" + uuid + ",iElement.uuid=" + iElement.ElementAt(0).uuid);
                        return tmp;
                    }
                }
            }
        }

        return null;
    }

    public static void setTimeStamp(this Slide s, DateTime value)
    {
        // Stores the DateTime as a Unix timestamp via toUnixTimestamp; getTimeStampUtc converts it
        // back.
        s.timeStamp = value.toUnixTimestamp();
    }

    public static void setTimeStamp(this SlideMergeable s, DateTime value)
    {
        s.timeStamp = value.toUnixTimestamp();
    }

    public static string getReadableTimeStampString(this Slide s)
    {
        // Formats the stored timestamp in the device's local time with English month names.
        return toReadableDateTimeString(s.timeStamp, "MMM dd, yyyy HH:mm");
    }

    public static DateTime getTimeStampUtc(this Slide s)
    {
        // default(DateTime) only serves as receiver for the NewDateTimeFromUnixTimestamp
        // extension; the result depends on timeStamp alone.
        return default(DateTime).NewDateTimeFromUnixTimestamp(s.timeStamp);
    }

    public static DateTime getTimeStampUtc(this SlideMergeable s)
    {
        return default(DateTime).NewDateTimeFromUnixTimestamp(s.timeStamp);
    }

    public static bool hasValidTimeStamp(this Slide s)
    {
        // A timestamp of 0 counts as never set.
        return s.timeStamp != 0;
    }

    /// <summary>
    /// Depends only on useWhiteLabel; isBranded isn't consulted.
    /// </summary>
    public static bool isZenterioAllowedToBeShown(this Branding branding)
    {
        // before white labelling with the other option was allowed, but was removed later,
        // it is not a clean solution
        return !branding.useWhiteLabel;
    }

    public static bool setPositionOnFp(this Slide self, Float4 pos0to1OnSheet, Slide currentFloorplanSlide)
    {
        // Places or moves this slide's hotspot on the given floorplan using x and y of the Float4,
        // ignoring z and w. Returns false without changes when the slide has no container or no
        // floorplan is given; missing floorplanDetails are created.
        if (self.parent == null)
        {
            return false;
        }

        if (currentFloorplanSlide == null)
        {
            return false;
        }

        if (currentFloorplanSlide.floorplanDetails == null)
        {
            currentFloorplanSlide.floorplanDetails = new Floorplan();
        }

        return addHotspotForSlide(currentFloorplanSlide.floorplanDetails, self, pos0to1OnSheet);
    }

    public static bool setPositionOnFp(this SlideMergeable self, Float4 posOfSlideOnFloorplan,
        SlideMergeable currentFloorplanSlide)
    {
        // Unlike the Slide overload, a slide without a parent keeps the position aside and returns
        // false, and a missing floorplan throws instead of returning false.
        if (self.parent == null)
        {
            return self.useFallbackLogicForPosOfSlideOnFp(posOfSlideOnFloorplan);
        }

        if (currentFloorplanSlide == null)
        {
            throw new Exception("setPositionOnFp: Hotspot can just be added on an existing floorplan");
        }

        if (currentFloorplanSlide.floorplanDetails == null)
        {
            currentFloorplanSlide.floorplanDetails = new Floorplan();
        }

        return addHotspotForSlide(currentFloorplanSlide.floorplanDetails, self, posOfSlideOnFloorplan);
    }

    private static bool addHotspotForSlide(Floorplan floorplan, Slide slide, Float4 pos0to1OnSheet)
    {
        // Upsert keyed by sId: the first existing hotspot for the slide is moved and further
        // duplicates are left alone, otherwise a new hotspot is appended. Moving slide 7 to (0.2,
        // 0.6) updates its hotspot in place; a slide without one gets a new entry. Always returns
        // true.
        if (floorplan.hotspotsV2 == null)
        {
            floorplan.hotspotsV2 = new List<FloorplanItem>();
        }

        var allFPItemsWithSlideID = floorplan.hotspotsV2.Where(h => h.sId == slide.sId).ToList();

        if (allFPItemsWithSlideID.Count > 0)
        {
            var first = allFPItemsWithSlideID.First();
            if (first != null)
            {
                first.x = pos0to1OnSheet.x;
                first.y = pos0to1OnSheet.y;
            }
        }
        else
        {
            var newFPItem = new FloorplanItem();
            newFPItem.sId = slide.sId;
            newFPItem.x = pos0to1OnSheet.x;
            newFPItem.y = pos0to1OnSheet.y;
            floorplan.hotspotsV2.Add(newFPItem);
        }

        return true;
    }

    private static bool addHotspotForSlide(Floorplan floorplan, SlideMergeable slide, Float4 posOfSlideOnFloorplan)
    {
        // Identical upsert for Mergeable slides.
        if (floorplan.hotspotsV2 == null)
        {
            floorplan.hotspotsV2 = new List<FloorplanItem>();
        }

        var allFPItemsWithSlideID = floorplan.hotspotsV2.Where(h => h.sId == slide.sId).ToList();

        if (allFPItemsWithSlideID.Count > 0)
        {
            var first = allFPItemsWithSlideID.First();
            if (first != null)
            {
                first.x = posOfSlideOnFloorplan.x;
                first.y = posOfSlideOnFloorplan.y;
            }
        }
        else
        {
            var newFPItem = new FloorplanItem();
            newFPItem.sId = slide.sId;
            newFPItem.x = posOfSlideOnFloorplan.x;
            newFPItem.y = posOfSlideOnFloorplan.y;
            floorplan.hotspotsV2.Add(newFPItem);
        }

        return true;
    }

    /**
    * Method for backwards compatibility with old projects, which didnt have all parental relationships set
    */
    [Obsolete("Only used for importing old projects / only active during conversion")]
    private static bool useFallbackLogicForPosOfSlideOnFp(this SlideMergeable s, Float4 posOfSlideOnFloorplan)
    {
        // Keeps the position in parent_floorplan_pos_temp and returns false, so the caller can
        // tell that no hotspot was written.
        Debug.LogWarning("parent of " + s + " was not set (was null), will store pos in tempPosHelper");
        s.parent_floorplan_pos_temp = posOfSlideOnFloorplan;
        return false;
    }

    /// <summary>
    /// Gets the position on floorplan and saves it to the fpSlide in the parameter, for a normal usage
    /// please first get fpSlide using route: self.getParentFloorplan()
    /// </summary>
    /// <param name="currentFloorplanSlide">current floorplan sheet</param>
    /// <returns>position on provided fp of slide</returns>
    [Obsolete("Use slide.getFloorplanItem().GetPositionF4() instead")]
    public static Float4 getPositionOnFp(this Slide self, Slide currentFloorplanSlide)
    {
        // Walks up through parent slides until one has a hotspot on the given floorplan, so a time
        // travel child reports its parent's position. Above the top level getParentSlide returns
        // null and so does this method.
        if (self == null)
        {
            return null;
        }

        if (currentFloorplanSlide.floorplanDetails == null)
        {
            return null;
        }

        FloorplanItem item = currentFloorplanSlide.floorplanDetails.getFloorplanItemOfSlide(self.sId);
        if (item != null)
        {
            return item.GetPositionF4();
        }

        return getPositionOnFp(getParentSlide(self), currentFloorplanSlide);
    }

    /// <summary>
    /// Returns null if not found! searches in all levels
    /// </summary>
    /// <param name="s"> Slide you want to get the parent of</param>
    /// <returns> parent slide of the searched s slide if found, on fail null </returns>
    public static Slide getParentSlide(this Slide s)
    {
        s?.throwExceptionWhenDestroyed();

        // Searches down from the container's top-level slides for the slide whose children contain
        // this sId. A top-level slide yields null, as do a slide without container and one below
        // an unloaded floorplan.
        if (s.parent == null)
        {
            Log.e("s.parent was null, cant find parent slide");
            return null;
        }

        return searchInChildren(s.sId, null, s.parent.getSlides());
    }

    public static SlideMergeable getParentSlide(this SlideMergeable s)
    {
        return s.parentSlide;
    }

    // helper method for getParentSlide(s)
    private static Slide searchInChildren(long searchedSlideId, Slide parent, List<Slide> slides)
    {
        // Depth-first; parent is the slide whose list is being scanned, so a match returns that
        // slide, and null when the match is in the top-level list.
        if (!slides.isNullOrEmpty())
        {
            foreach (var slide in slides)
            {
                try
                {
                    var canSearchForMoreChildren = true;
                    if (slide.isFloorplanSlide())
                    {
                        // this is critical, because a FloorplanSlide doesn't automatically loads its data
                        canSearchForMoreChildren &= slide.hasLoadedSlideNodes();
                        // An unloaded floorplan is skipped before its own id is compared, so
                        // neither it nor anything below it is found by this search.
                        if (!canSearchForMoreChildren)
                        {
                            continue;
                        }
                    }
                    
                    if (slide.sId.Equals(searchedSlideId))
                        return parent;

                    if (canSearchForMoreChildren && !slide.slideNodesV2NullOrEmpty())
                    {
                        var retVal = searchInChildren(searchedSlideId, slide, slide.slideNodesV2);
                        if (retVal != null)
                            return retVal;
                    }
                }
                catch (InvalidOperationException e)
                {
                    // The exception is logged and the scan continues with the next sibling.
                    Log.e("searchInChildren, exception=" + e);
                }
            }
        }

        return null;
    }

    private static SlideMergeable searchInChildren(long searchedSlideId, SlideMergeable parent,
        List<SlideMergeable> slides)
    {
        // Mergeable twin without a loading check; it compares ids and recurses into every
        // non-empty slideNodes list.
        if (!slides.isNullOrEmpty())
        {
            foreach (var slide in slides)
            {
                if (slide.sId.Equals(searchedSlideId))
                    return parent;
                if (!slide.slideNodes.isNullOrEmpty())
                {
                    var retVal = searchInChildren(searchedSlideId, slide, slide.slideNodes);
                    if (retVal != null)
                        return retVal;
                }
            }
        }

        return null;
    }

    public static void removeFromContainer(this Node self, SlideContainer container, Slide parentSlide = null)
    {
        // Without a given slide, the owning slide is found by searching the whole container. A
        // node directly in the slide's nodes is removed from there; otherwise it is removed from
        // the node that holds it, and when no holder is found the final Remove on the slide's list
        // changes nothing.
        if (parentSlide == null)
        {
            parentSlide = self.getParentSlide(container);
        }

        if (parentSlide == null)
        {
            return;
        }

        // Checked first because getParentNode returns a top-level node itself when asked about it,
        // which would send the removal to that node's own child list.
        if (!parentSlide.nodes.isNullOrEmpty() && parentSlide.nodes.Contains(self))
        {
            parentSlide.nodes.Remove(self);
            return;
        }

        var parentNodes = self.getParentNode(parentSlide);

        if (parentNodes != null)
        {
            parentNodes.nodes.Remove(self);
        }
        else
        {
            parentSlide.nodes.Remove(self);
        }
    }
    
    public static void removeFromContainer(this NodeMergeable self, SlideContainerMergeable container, SlideMergeable parentSlide = null)
    {
        // Defaults the slide to getRoot and the holder to getParent, both stored links, instead of
        // searching.
        if (parentSlide == null)
        {
            parentSlide = self.getRoot();
        }

        if (parentSlide == null)
        {
            return;
        }

        if (!parentSlide.nodes.isNullOrEmpty() && parentSlide.nodes.Contains(self))
        {
            parentSlide.nodes.Remove(self);
            return;
        }

        var parentNodes = self.getParent();

        if (parentNodes != null)
        {
            parentNodes.nodes.Remove(self);
        }
        else
        {
            parentSlide.nodes.Remove(self);
        }
    }

    /**
     * Returns null if no parent is found!
     */
    private static Node getParentNode(this Node node, Slide slide, Predicate<Node> predicate = null)
    {
        // Tries each top-level node of the slide as a root and returns the first holder found.
        // Without a predicate nodes are compared by Equals, and a node that is itself a top-level
        // node comes back as its own holder.
        if (slide.nodes.isNullOrEmpty())
        {
            return null;
        }

        for (var i = 0; i < slide.nodes.Count; i++)
        {
            var child = slide.nodes[i];
            var parentNode = predicate == null
                ? node.searchInChildren(child)
                : node.searchInChildrenWithPredicate(child, predicate);
            if (parentNode != null)
            {
                return parentNode;
            }
        }

        return null;
    }

    public static bool removeNodeByIdFromSlideContainer(this Slide waypointSlide, SlideContainer sc, string modelGUID)
    {
        // Removes the first node with this modelGUID found among the slide's own nodes, then among
        // each child slide's nodes, descending depth-first; true once a node was removed. Only
        // direct node lists of slides are compared, not nested node children.
        if (waypointSlide == null)
        {
            return false;
        }

        if (!waypointSlide.nodes.isNullOrEmpty())
        {
            var foundNode = waypointSlide.getNodeFromSlide(modelGUID);
            if (foundNode != null)
            {
                foundNode.removeFromContainer(sc, waypointSlide);
                return true;
            }
        }

        for (var i = 0; i < waypointSlide.slideNodesV2.Count; i++)
        {
            var tmp = waypointSlide.slideNodesV2[i];
            var foundNode = tmp.getNodeFromSlide(modelGUID);
            if (foundNode != null)
            {
                foundNode.removeFromContainer(sc, tmp);
                return true;
            }

            if (removeNodeByIdFromSlideContainer(tmp, sc, modelGUID))
            {
                return true;
            }
        }

        return false;
    }

    private static Node getNodeFromSlide(this Slide slide, string modelGUID)
    {
        // Only the slide's direct nodes are searched; null when the slide or its node list is null
        // or nothing matches.
        if (slide == null)
        {
            return null;
        }

        return slide.nodes?.Find(x => x.modelGUID == modelGUID);
    }

    public static Slide getParentSlide(this Node self, SlideContainer container)
    {
        // Returns the slide whose node trees contain this node: for each top-level slide its own
        // nodes are tested, then its descendants through checkIfNodeBelongsToSlide. Matching mixes
        // Equals with a modelGUID predicate, so another node with the same modelGUID can make a
        // slide match.
        if (container.slides.isNullOrEmpty())
        {
            return null;
        }

        for (var i = 0; i < container.slides.Count; i++)
        {
            var tmp = container.slides[i];
            var parentNode = self.getParentNode(tmp, x => x.modelGUID == self.modelGUID);
            if (parentNode != null)
            {
                return tmp;
            }

            var parentSlide = self.checkIfNodeBelongsToSlide(tmp);
            if (parentSlide != null)
            {
                return parentSlide;
            }
        }

        return null;
    }

    private static Slide checkIfNodeBelongsToSlide(this Node self, Slide slide)
    {
        // Depth-first over slideNodesV2: each child's node trees are tested before that child's
        // own children.
        if (slide.slideNodesV2.isNullOrEmpty())
        {
            return null;
        }

        for (var i = 0; i < slide.slideNodesV2.Count; i++)
        {
            Slide tmp = slide.slideNodesV2[i];

            var parentNode = self.getParentNode(tmp, x => x.modelGUID == self.modelGUID);
            if (parentNode != null)
            {
                return tmp;
            }

            if (!tmp.slideNodesV2.isNullOrEmpty())
            {
                var parentSlide = self.checkIfNodeBelongsToSlide(tmp);
                if (parentSlide != null)
                {
                    return parentSlide;
                }
            }
        }

        return null;
    }

    private static Node searchInChildren(this Node node, Node parent)
    {
        // Returns the direct holder of node inside the tree rooted at parent, or parent itself
        // when node is that root. With R holding A holding B, searching B from R returns A.
        if (node.Equals(parent))
        {
            return parent;
        }

        if (!parent.nodes.isNullOrEmpty())
        {
            foreach (var child in parent.nodes)
            {
                if (child.Equals(node))
                    return parent;

                if (!child.nodes.isNullOrEmpty())
                {
                    var retVal = node.searchInChildren(child);
                    if (retVal != null)
                        return retVal;
                }
            }
        }

        return null;
    }

    private static Node searchInChildrenWithPredicate(this Node node, Node parent, Predicate<Node> predicate)
    {
        // Like searchInChildren, but the predicate replaces Equals for the root's direct children;
        // deeper levels fall back to the Equals-based searchInChildren.
        if (node.Equals(parent))
        {
            return parent;
        }

        if (!parent.nodes.isNullOrEmpty())
        {
            foreach (var child in parent.nodes)
            {
                if (predicate(child))
                    return parent;

                if (!child.nodes.isNullOrEmpty())
                {
                    var retVal = node.searchInChildren(child);
                    if (retVal != null)
                        return retVal;
                }
            }
        }

        return null;
    }

    public static void removeNullNodes(this Slide slide)
    {
        // Strips null entries from the slide's node list and from every nested node list below it.
        if (slide == null || slide.nodes == null)
        {
            return;
        }

        slide.nodes.removeAllNullEntries();

        foreach (var node in slide.nodes)
        {
            node.removeNullNodesRecursive();
        }
    }

    public static void removeNullNodesRecursive(this Node node)
    {
        if (node == null || node.nodes == null)
        {
            return;
        }

        node.nodes.removeAllNullEntries();

        foreach (var child in node.nodes)
        {
            child.removeNullNodesRecursive();
        }
    }

    /**
     * Returns the time difference from given time to the time this slide was created at!
     */
    public static double calcTimeDiffInHToCurrentTime(this Slide self)
    {
        // Compares against ServerDate's local time; the sign is explained in calcTimeDiffInHTo.
        return self.calcTimeDiffInHTo(ServerDate.getLocalDateTime());
    }

    public static double calcTimeDiffInHTo(this Slide self, DateTime timeTravelBeginTime)
    {
        // The given time is converted to UTC; ToUniversalTime treats a DateTime of unspecified
        // kind as local.
        timeTravelBeginTime = timeTravelBeginTime.ToUniversalTime();
        var waypointCreationTime = self.getTimeStampUtc();

        // Follows the last child down to a leaf and returns that leaf's time minus the given time
        // in hours: a leaf at 12:00 UTC and a begin at 09:00 UTC give 3.0, a leaf before the begin
        // gives a negative value.
        if (self.slideNodesV2.isNullOrEmpty())
        {
            return waypointCreationTime.Subtract(timeTravelBeginTime).TotalHours;
        }

        return self.slideNodesV2.Last().calcTimeDiffInHTo(timeTravelBeginTime);
    }

    [Obsolete("Use .slides directly")]
    public static List<Slide> getSlides(this SlideContainer s)
    {
        return s.slides;
    }

    public static Float4 GetPositionF4(this FloorplanItem item)
    {
        // Only x and y are carried over; z and w are 0, and a null item gives null.
        if (item == null)
        {
            return null;
        }

        return new Float4(item.x, item.y, 0, 0);
    }

    public static bool hasEqualIdentifier(this CaldaDor.DataModel.Project self, CaldaDor.DataModel.Project proj)
    {
        // Ids decide when both projects have valid ones; otherwise file names decide when both are
        // set, so a project with a valid id and one without are compared by file name. Anything
        // else, including a null argument, gives false.
        if (proj != null)
        {
            if (proj.hasValidId() && self.hasValidId())
            {
                return self.id.Equals(proj.id);
            }

            if (proj.projectFileName != null && self.projectFileName != null)
            {
                return self.projectFileName.Equals(proj.projectFileName);
            }
        }

        return false;
    }

    public static bool ContainsProject(this List<CaldaDor.DataModel.Project> projList, CaldaDor.DataModel.Project proj)
    {
        // Linear scan with hasEqualIdentifier; a null or empty list gives false.
        if (projList.isNullOrEmpty())
        {
            return false;
        }

        foreach (var portal in projList)
        {
            if (portal.hasEqualIdentifier(proj))
            {
                return true;
            }
        }

        return false;
    }

    public static bool ContainsProjectV2(this FilterableList<Pair<CaldaDor.DataModel.Project, bool>> projList, CaldaDor.DataModel.Project proj)
    {
        // Same scan over pairs; the bool of each pair is ignored.
        if (projList.isNullOrEmpty())
        {
            return false;
        }

        foreach (var pair in projList)
        {
            if (pair.first.hasEqualIdentifier(proj))
            {
                return true;
            }
        }

        return false;
    }

    public static bool isValidJWSlide(this Slide s)
    {
        // && binds tighter than ||: valid means a sphere marker with markerV3 present, or no
        // marker at all.
        return s.markerType.Equals("TYPE_SPHERE") && s.markerV3 != null ||
               s.hasNoMarker();
    }

    public static void setSphereMarkerType(this Slide s)
    {
        // These marker type strings are what is360Slide, hasNoMarker and isArWithoutMarkerSlide
        // compare against.
        s.markerType = "TYPE_SPHERE";
    }

    public static void setNoMarkerType(this Slide s)
    {
        s.markerType = "NONE";
    }


    /**
     * It's recommended to not use this function anymore, it's automatically set when using
     * AddSlideToSlideNodes() and addSlideTo...().
     * 
     * Just kept this because there is no unit test for this, and it has a more speaking name :D
     */
    public static void setParent(this Slide s, SlideContainer parent)
    {
        // getParentSlide and the other tree searches start from this container, so a slide without
        // it can't find its parents.
        s?.throwExceptionWhenDestroyed();

        s.parent = parent;
    }

    public static bool hasNoMarker(this Slide s)
    {
        // Matches only the exact string NONE; a null or -1 markerType isn't counted here, unlike
        // in isArWithoutMarkerSlide.
        return s.markerType.Equals("NONE");
    }

    public static bool hasOneOrMorePhotos(this Slide s)
    {
        // True when markerV3 has uploaded slices or its newest local photo file still exists on
        // the device.
        if (s == null || s.markerV3 == null)
        {
            return false;
        }

        return !s.markerV3.slices.isNullOrEmpty() || s.hasOneOrMoreLocalPhotos();
    }

    public static bool hasOneOrMoreLocalPhotos(this Slide s)
    {
        // Requires markerV3 to be non-null; both callers in this file check that first. Only the
        // newest local photo is checked, and a missing file yields false and is logged.
        var noNullPointer = s.markerV3.getLatestLocal360Photo() != null;
        if (noNullPointer)
        {
            noNullPointer &= s.markerV3.getLatestLocal360Photo().localPhotoFile.isNotNullAndExists();
            if (!noNullPointer)
                Log.e("slide s: " + s +
                      ", localPhotoFile != null but can't find the file on the device!");
        }

        return noNullPointer;
    }

    public static bool hasLocationMarkerSlide(this Slide s)
    {
        s?.throwExceptionWhenDestroyed();

        // getLocationMarkerSum returns -1 for non-floorplans, so only a floorplan with at least
        // one location marker child gives true.
        return s.getLocationMarkerSum() > 0;
    }

    public static bool hasLocationMarkerLabel(this Slide s)
    {
        s?.throwExceptionWhenDestroyed();

        if (isUsedLabelNullOrEmpty(s))
            return false;

        // Matching relies on Label equality against a freshly built label, whereas HasLabel
        // compares names.
        var helper = new Label("Location Marker");

        if (s.labels.used.Contains(helper))
            return true;

        return false;
    }

    public static bool hasLocationMarkerLabel(this SlideMergeable s)
    {
        if (s.isUsedLabelNullOrEmpty())
            return false;

        var helper = new Label("Location Marker");

        if (s.labels.used.Contains(helper))
            return true;

        return false;
    }

    public static bool hasDogWalkMarkerLabel(this Slide slide)
    {
        if (isUsedLabelNullOrEmpty(slide))
            return false;

        // Same label check for the SpotWalk Marker label.
        var helper = new Label("SpotWalk Marker");

        if (slide.labels.used.Contains(helper))
            return true;

        return false;
    }

    public static bool HasLabel(this Slide slide, string labelName)
    {
        if (isUsedLabelNullOrEmpty(slide))
            return false;

        // Label names are compared exactly.
        if (!(slide.labels.used.Where(x => x.name == labelName).ToList()).isNullOrEmpty())
        {
            return true;
        }
        
        return false;
    }

    public static void RemoveLabel(this Slide slide, string labelName)
    {
        
        if(slide.labels == null || slide.labels.used.isNullOrEmpty())
        {
            return;
        }
            
        // Removes only the first label with this name.
        var labelPnt = slide.labels.used.FindIndex(x => x.name == labelName);

        if (labelPnt < 0)
        {
            return;
        }
        slide.labels.used.RemoveAt(labelPnt);
    }
    
    public static void ConvertToLocationMarkerSlide(this Slide slide, SlideContainer sc)
    {
        // Clearing the marker and setting NONE makes isLocationMarkerSlide true once the label is
        // added; the label is also registered in the container's allowed list.
        slide.markerV3 = null;
        slide.markerType = "NONE";
        
        slide.addLocationMarkerLabel(sc);
    }

    public static int getLocationMarkerSum(this Slide s)
    {
        s?.throwExceptionWhenDestroyed();

        // Counts location marker children of a floorplan: -1 for non-floorplans, floorplans
        // without hotspots, and unloaded floorplans without summaries. Loaded children are tested
        // with isLocationMarkerSlide, unloaded ones by their summary label names; three children
        // with one marker give 1.
        if (s == null || !s.isFloorplanSlide() || s.floorplanDetails.hotspotsV2.isNullOrEmpty())
        {
            return -1;
        }

        var locationMarkerSum = 0;

        if (s.hasLoadedSlideNodes())
        {
            for (int i = 0; i < s.slideNodesV2.Count; i++)
            {
                if (s.slideNodesV2[i].isLocationMarkerSlide())
                {
                    locationMarkerSum += 1;
                }
            }
        }
        else
        {
            if (s.slideNodesSummary.isNullOrEmpty())
            {
                return -1;
            }

            foreach (var childSummary in s.slideNodesSummary)
            {
                // Summaries carry label names as strings, so this branch checks only the name, not
                // marker type or markerV3 as the loaded branch does.
                if (!childSummary.usedLabels.isNullOrEmpty() &&
                    childSummary.usedLabels.Contains("Location Marker"))
                {
                    locationMarkerSum += 1;
                }
            }
        }
        
        return locationMarkerSum;
    }

    public static bool IsLocallySaved(this VideoToUpload video)
    {
        //if video is in this state then all captures information is available for upload
        bool isValid = video.firstSelectedPosition != default;
        // Every condition must hold: both positions differ from their defaults, a name is set, at
        // least one local file is listed and each listed file exists.
        isValid &= video.secondSelectedPosition != default;
        isValid &= video.name != null;
        isValid &= !video.listOfLocalVideoFiles.isNullOrEmpty();

        if (!video.listOfLocalVideoFiles.isNullOrEmpty())
        {
            foreach (var video2Upload in video.listOfLocalVideoFiles)
            {
                isValid &= video2Upload.isNotNullAndExists();
            }
        }

        return isValid;
    }

    public static bool isLocationMarkerSlide(this Slide slide)
    {
        // A location marker slide has no marker (null or NONE markerType), no markerV3 and the
        // Location Marker label.
        slide?.throwExceptionWhenDestroyed();

        if (isUsedLabelNullOrEmpty(slide))
            return false;

        if (slide.markerType != null && slide.markerType != "NONE")
            return false;

        if (slide.markerV3 != null)
            return false;

        var helper = new Label("Location Marker");

        if (slide.labels.used.Contains(helper))
            return true;

        return false;
    }
    
    public static bool isDogwalkMarkerSlide(this Slide slide)
    {
        // Same rule with the SpotWalk Marker label.
        if (isUsedLabelNullOrEmpty(slide))
            return false;

        if (slide.markerType != null && slide.markerType != "NONE")
            return false;

        if (slide.markerV3 != null)
            return false;

        var helper = new Label("SpotWalk Marker");

        if (slide.labels.used.Contains(helper))
            return true;

        return false;
    }

    public static bool isLocationMarkerSlide(this SlideMergeable slide)
    {
        if (slide.isUsedLabelNullOrEmpty())
            return false;

        if (slide.markerType != null && slide.markerType != "NONE")
            return false;

        if (slide.markerV3 != null)
            return false;

        var helper = new Label("Location Marker");

        if (slide.labels.used.Contains(helper))
            return true;

        return false;
    }

    public static void removeLocationMarker(this Slide s)
    {
        // Removes the first label named Location Marker; the container's allowed list is left
        // unchanged.
        s?.throwExceptionWhenDestroyed();

        if (s == null || s.labels == null || s.labels.used.isNullOrEmpty())
        {
            return;
        }

        var labelPnt = s.labels.used.FindIndex(x => x.name == "Location Marker");

        if (labelPnt < 0)
        {
            return;
        }

        s.labels.used.RemoveAt(labelPnt);
    }

    public static void addLocationMarkerLabel(this Slide slide, SlideContainer slideContainer)
    {
        // Adds the label once to the slide and once to the container's allowed list; repeated
        // calls change nothing further.
        var label = new Label("Location Marker");

        slide.initUsedLabelsIfNeeded();
        if (!slide.labels.used.Contains(label))
        {
            slide.labels.used.Add(label);
        }

        addLabelToParentIfNeeded(slideContainer, label);
    }
    
    public static void AddContinuousCaptureLabel(this Slide slide, SlideContainer slideContainer)
    {
        // Same pattern for the continuous capture label, which also carries a type.
        var label = new Label("Continuous Capture", "continuous-capture");

        slide.initUsedLabelsIfNeeded();
        if (!slide.labels.used.Contains(label))
        {
            slide.labels.used.Add(label);
        }

        addLabelToParentIfNeeded(slideContainer, label);
    }

    private static void initUsedLabelsIfNeeded(this Slide slide)
    {
        // Creates missing label holders so callers can add without null checks.
        if (slide.labels == null)
        {
            slide.labels = new Labels();
        }

        if (slide.labels.used == null)
        {
            slide.labels.used = new List<Label>();
        }
    }

    public static void addLabelToParentIfNeeded(SlideContainer sc, Label labelToAdd)
    {
        // Registers the label in the container's allowedToUse list, creating it on demand; Label
        // equality keeps duplicates out.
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

    private static void removeLocationMarkerFromParentIfNeeded(this SlideContainer sc)
    {
        if (sc == null || sc.labels == null || sc.labels.allowedToUse.isNullOrEmpty() || sc.slides.isNullOrEmpty())
        {
            return;
        }

        var allSlidesHaveNoLabelLocationMarker = true;
        for (int i = 0; i < sc.slides.Count; i++)
        {
            var slide = sc.slides[i];
            allSlidesHaveNoLabelLocationMarker |= slide.getLocationMarkerSum() > 0;
        }

        if (!allSlidesHaveNoLabelLocationMarker)
        {
            var labelPnt = sc.labels.allowedToUse.FindIndex(x => x.name == "Location Marker");

            if (labelPnt < 0)
            {
                return;
            }

            sc.labels.allowedToUse.RemoveAt(labelPnt);
        }
    }

    public static bool isUsedLabelNullOrEmpty(Slide slide)
    {
        // Shared guard for the label checks: a null slide, null labels or no used labels all count
        // as empty.
        return slide == null ||
               slide.labels == null ||
               slide.labels.used.isNullOrEmpty();
    }

    private static bool isUsedLabelNullOrEmpty(this SlideMergeable slide)
    {
        return slide == null ||
               slide.labels == null ||
               slide.labels.used.isNullOrEmpty();
    }

    public static bool hasAtLeastOneImage2dIncludeNodes(this Slide selectedWpSlide)
    {
        // Nodes are checked first through the walker, then the childrenUUIDs elements.
        if (selectedWpSlide.hasNodesImage2d())
        {
            return true;
        }

        return selectedWpSlide.hasImage2dExcludeNodes();
    }

    public static bool hasImage2dExcludeNodes(this Slide slide)
    {
        if (slide == null || slide.childrenUUIDs == null || slide.childrenUUIDs.elements.isNullOrEmpty())
        {
            return false;
        }

        // Looks for an element whose type is exactly Image2d.
        return slide.childrenUUIDs.elements
            .FirstOrDefault(x => x.type
                        == "Image2d") !=
               null;
    }

    public static bool hasNodesImage2d(this Slide slide)
    {
        var found = false;
        // The walker stops once the visitor returns false, so the first image node ends the walk;
        // found is set through the lambda's capture.
        VisitorSlideContainerWalker.visit(slide, elem =>
        {
            if (elem is Node node && node.isShowImageElement())
            {
                found = true;
                return false; // cancel visitation permanently
            }

            return true;
        }, true);

        return found;
    }

    public static bool hasJustImage2dExcludeNodes(this Slide slide)
    {
        // True for a non-360 slide without image nodes that lists at least one childrenUUIDs
        // element of any type.
        if (slide.hasNodesImage2d() || slide.is360Slide() || slide.childrenUUIDs == null ||
            slide.childrenUUIDs.elements.isNullOrEmpty())
        {
            return false;
        }

        return slide.childrenUUIDs.elements.Count >= 1;
    }

    public static bool isA2DImageSlideWithout360(this Slide slide)
    {
        // True when the slide shows a 2D image in nodes or childrenUUIDs and is not a 360 slide.
        if (!slide.hasAtLeastOneImage2dIncludeNodes() || slide.is360Slide())
        {
            return false;
        }

        return true;
    }

    public static bool isCategoryAlreadyExist(this SlideContainer sc, string newLabel)
    {
        // Checks the container's allowed labels first, then each top-level slide: through its
        // summaries when slideNodesUrl is set, otherwise through its loaded labels and children.
        if (sc == null || sc.slides.isNullOrEmpty())
        {
            return false;
        }

        var categoryExists = false;

        if (sc.labels != null && !sc.labels.allowedToUse.isNullOrEmpty())
        {
            // Only this comparison lowercases newLabel; the slide and summary checks use it as
            // given.
            categoryExists |= !sc.labels.allowedToUse.Where(x => x.name == newLabel.ToLower()).ToList().isNullOrEmpty();
            if (categoryExists)
            {
                return true;
            }
        }

        for (int i = 0; i < sc.slides.Count; i++)
        {
            var tmp = sc.slides[i];
            if (!tmp.slideNodesUrl.isNullOrEmpty())
            {
                categoryExists |= tmp.slideNodesSummary.ContainsLabel(newLabel);
                if (categoryExists)
                {
                    return true;
                }
            }
            else
            {
                if (!tmp.hasLoadedSlideNodes())
                {
                    var tmpSlideNodesV2 = tmp.slideNodesV2;
                }

                categoryExists |= isCategoryAlreadyExist(tmp, newLabel);
                if (categoryExists)
                {
                    return true;
                }
            }
        }

        return categoryExists;
    }

    private static bool isCategoryAlreadyExist(Slide parentSlide, string newLabel)
    {
        // Compares the slide's used label names exactly, then searches its children through
        // isCategoryExistinChildren.
        if (parentSlide == null || newLabel.isNullOrEmpty())
        {
            return false;
        }

        var categoryExists = false;

        if (parentSlide.labels != null && !parentSlide.labels.used.isNullOrEmpty())
        {
            // check parent label
            for (int i = 0; i < parentSlide.labels.used.Count; i++)
            {
                categoryExists |= parentSlide.labels.used[i].name == newLabel;
                if (categoryExists)
                {
                    return true;
                }
            }

            return categoryExists | isCategoryExistinChildren(parentSlide, newLabel);
        }

        return categoryExists;
    }

    private static bool isCategoryExistinChildren(Slide parentSlide, string newLabel)
    {
        // Recurses into each child with isCategoryAlreadyExist and stops at the first hit.
        var categoryExists = false;
        if (!parentSlide.slideNodesV2.isNullOrEmpty())
        {
            // check childs
            for (int i = 0; i < parentSlide.slideNodesV2.Count; i++)
            {
                var child = parentSlide.slideNodesV2[i];
                categoryExists |= isCategoryAlreadyExist(child, newLabel);
                if (categoryExists)
                {
                    return true;
                }
            }

            return categoryExists;
        }

        return categoryExists;
    }

    public static bool isEmpty2dMarkerSlide(this Slide slide)
    {
        slide?.throwExceptionWhenDestroyed();

        // Empty means a markerless AR slide that isn't a time travel parent and lists at least one
        // childrenUUIDs element; null gives false.
        if (slide == null)
        {
            return false;
        }

        if (slide.isArWithoutMarkerSlideWithTT())
        {
            return false;
        }

        var isEmpty = true;

        //at least no markerV3
        isEmpty &= slide.isArWithoutMarkerSlide();

        //at least one child
        isEmpty &= slide.childrenUUIDs != null;
        // Returns early so childrenUUIDs isn't dereferenced when it is null.
        if (!isEmpty)
        {
            return isEmpty;
        }

        isEmpty &= !slide.childrenUUIDs.elements.isNullOrEmpty();

        return isEmpty;
    }

    public static void removeLatestLocal360Photo(this Slide s)
    {
        s?.throwExceptionWhenDestroyed();

        // Removes the newest photo, the one addRelatedPhoto appended last.
        var localPhotos = s.markerV3.getLocal360Photos();
        if (!localPhotos.isNullOrEmpty())
            localPhotos.Remove(localPhotos.Last());
    }

    /**
     * Try not to use this anymore, but use the method with MarkerV3!
     */
    [Obsolete("only still in here for tests", true)]
    public static LocalMarkerV3Photo getLatestLocal360Photo(this Slide s)
    {
        // Marked obsolete with error set, so any use fails to build.
        s?.throwExceptionWhenDestroyed();

        var photos = s.getLocal360Photos();
        return photos.isNullOrEmpty() ? null : photos.Last();
    }

    /**
     * Try not to use this anymore, but use the method with MarkerV3!
     */
    [Obsolete("only still in here for tests", true)]
    public static List<LocalMarkerV3Photo> getLocal360Photos(this Slide s)
    {
        if (s.markerV3 == null)
        {
            return null;
        }

        return s.markerV3.local360PhotosToUpload;
    }

    public static LocalMarkerV3Photo getLatestLocal360Photo(this MarkerV3 s)
    {
        // The newest photo is the last entry; null when there are none.
        var photos = s.getLocal360Photos();
        return photos.isNullOrEmpty() ? null : photos.Last();
    }

    public static List<LocalMarkerV3Photo> getLocal360Photos(this MarkerV3 m)
    {
        // A null marker yields null rather than an empty list.
        if (m == null)
        {
            return null;
        }

        return m.local360PhotosToUpload;
    }

    public static void resetAllLocalPathesOfSlicesToNull(this SlideContainer container)
    {
        // Only slides reachable through loaded children are reset.
        var slides = collectAllLoadedSlidesRecursively(container);
        if (slides.isNullOrEmpty())
        {
            return;
        }

        foreach (var slide in slides)
        {
            slide.setLocalPathToNull();
        }
    }

    private static void setLocalPathToNull(this Slide slide)
    {
        // localThumbnail is cleared only for slides that have a markerV3.
        if (slide.markerV3 == null)
        {
            return;
        }

        slide.localThumbnail = null;
        slide.markerV3.setLocalPathToNull();
    }

    /// <summary>
    /// before this change the localPath"es" were relative to the project folder and when the project
    /// gets moved to another folder (e.g. through import), the local path have to be removed before
    /// storing again, because the path should now be relative to the json file
    /// </summary>
    private static void setLocalPathToNull(this MarkerV3 markerV3)
    {
        // Drops pending local photos, moves each slice's local files to their hashed names before
        // forgetting the local paths, and clears the uploaded source lists.
        markerV3.local360PhotosToUpload = null;

        if (markerV3.slices == null)
        {
            return;
        }

        for (var i = 0; i < markerV3.slices.Count; i++)
        {
            var slice = markerV3.slices[i];
            if (!slice.localSources.isNullOrEmpty())
            {
                Log.e("This will not happen for new projects anymore because now the files are moved right away");
                // Files are renamed before localSources is cleared, because the rename reads the
                // paths from that list.
                slice.copyLocalSliceFiles();
                slice.localSources = null;
            }

            slice.setuploadedLocalSourcesToNull();
        }
    }

    [Obsolete("uploadedLocalSources will not be used anymore, so always be null in the future")]
    private static void setuploadedLocalSourcesToNull(this SlicePack s)
    {
        // A size mismatch is only logged; the list is cleared either way.
        if (!s.uploadedLocalSources.isNullOrEmpty() && s.sources.Count != s.uploadedLocalSources.Count)
        {
            Log.e("slices != uploadedLocalSources");
        }

        s.uploadedLocalSources = null;
    }

    private static void copyLocalSliceFiles(this SlicePack sphereSlice)
    {
        // Files are moved, not copied, one index per source; an index whose local file is missing
        // is skipped.
        if (sphereSlice == null || sphereSlice.localSources.isNullOrEmpty())
        {
            return;
        }

        for (var i = 0; i < sphereSlice.sources.Count; i++)
        {
            sphereSlice.renameSphereSliceFileToUrlHash(i);
        }
    }

    /// <summary>
    /// Renames the LocalPath of a single spherslice file to the appropiate urlhash for the url at
    /// this exact index.
    /// </summary>
    /// <param name="slicePack">slicepack taht should be renamed</param>
    /// <param name="indexInBothArrays">
    /// the index of the file in the local
    /// sources array, that should be renamed to the corresponding hash for this url
    /// </param>
    /// <returns>
    /// false if the file doesn't exist and thus can't be renamed,
    /// true otherwise
    /// </returns>
    public static bool renameSphereSliceFileToUrlHash(this SlicePack slicePack, int indexInBothArrays)
    {
        // False for a null pack, an index past localSources or a missing file; otherwise the
        // result of moving the file within its folder to s_<SHA-1 of the url>.jpg. Index 2 moves
        // localSources[2] to the name derived from sources[2].
        if (slicePack == null)
        {
            return false;
        }

        if (indexInBothArrays >= slicePack.localSources.Count)
        {
            return false;
        }

        var localSource = slicePack.localSources[indexInBothArrays];
        if (!localSource.isNotNullAndExists())
        {
            return false;
        }

        return localSource.moveTo(slicePack.getSliceHashedFileName(indexInBothArrays, localSource.parentDir), false);
    }

    public static Slide setDefaultFloorplanSlideAttributes(this Slide self, string sheetName = null)
    {
        // this function creates the master sheet
        self.sId = Slide.generateNewSlideId();
        self.setTimeStamp(ServerDate.getLocalDateTime());
        self.slideNodesV2 = new List<Slide>();
        self.slideDescription = "";
        self.slideType = "floorplan";
        self.markerType = "-1"; // fp slide has no marker
        // A null or empty name falls back to the translated default.
        self.slideName = sheetName.isNullOrEmpty() ? Tex.t("Master Sheet") : sheetName;
        self.floorplanDetails = new Floorplan();
        self.livestream = new LiveStream();
        self.livestream.isConfigured = false;
        return self;
    }

    public static Slide setDefault360SlideAttributes(this Slide self)
    {
        // Blocks the calling thread for at least 1 ms before taking a new id.
        Thread.Sleep(1);
        self.sId = Slide.generateNewSlideId();
        self.setTimeStamp(ServerDate.getLocalDateTime());
        self.slideNodesV2 = new List<Slide>();
        self.slideDescription = "";
        self.slideType = "ar";
        self.markerType = "TYPE_SPHERE";
        self.cinematicDuration = 0;
        self.livestream = new LiveStream();
        self.livestream.isConfigured = false;
        return self;
    }

    public static void setDefaultMarkerV3Attributes(this MarkerV3 markerV3)
    {
        // Sets the marker type and an XYZ rotation order; the rotation values stay as
        // MarkerRotation initialises them.
        markerV3.type = "TYPE_SLICED_SPHERE_V3";
        markerV3.rotation = new MarkerRotation() {order = "XYZ"};
    }

    public static void setDefaultMarkerV3CubeMapAttributes(this MarkerV3 markerV3)
    {
        markerV3.type = "TYPE_SLICED_CUBE";
        markerV3.rotation = new MarkerRotation() {order = "XYZ"};
    }

    /// <summary>
    /// Adds the given photo file as new LocalMarkerV3Photo and sets all data obtained from the file
    /// (like rotation and GPS...)
    /// </summary>
    /// <param name="wp"> waypoint to which the photo belongs </param>
    /// <param name="photoFile"> photo file to add as relatedPhoto </param>
    public static void addRelatedPhoto(this Slide wp, FileX photoFile)
    {
        // Wraps the file, makes sure markerV3 and its photo list exist, clears uploaded data, then
        // takes rotation, name and GPS from the new photo. In the editor a duplicate file is only
        // logged; the photo is appended anyway.
        LocalMarkerV3Photo photo = setupLocalPhotoForWP(photoFile);

        if (wp.markerV3 == null)
        {
            wp.markerV3 = new MarkerV3();
        }

        if (wp.markerV3.local360PhotosToUpload == null)
        {
            wp.markerV3.local360PhotosToUpload = new List<LocalMarkerV3Photo>();
        }

        if (SystemHelper.isRunningInUnityEditor())
        {
            foreach (var relPhoto in wp.markerV3.getLocal360Photos())
            {
                if (relPhoto.localPhotoFile.Equals(photoFile))
                {
                    Log.e("Photo " + photoFile + " already in related photos, logic is executed multiple times");
                }
            }
        }

        // Old thumbnails, slices and name are cleared before the new photo's data is set, so
        // uploaded data of an earlier photo doesn't mix with it.
        wp.resetUrls();
        wp.markerV3.resetUploadedInformation();

        // Set rotation of Picture
        wp.markerV3.setUnityRotation(CoordSysConvMath.fromXmpToUnityRotQuad(photo.getRawXmpRotation()));

        // just save photo
        wp.markerV3.getLocal360Photos().Add(photo);

        // name of markerV3 should be the name of the newest rel. photo, probably should contain
        // hash later
        wp.markerV3.name = photo.localPhotoFile.getFileName();

        // also use gps data if possible
        if (Input.location.status == LocationServiceStatus.Running)
        {
            // overwrte any existing!
            wp.setGPSData(Input.location.lastData);
        }
    }

    /// <summary>
    /// Slices becomes an empty list, not null, so hasOneOrMorePhotos then depends on the local
    /// photo alone.
    /// </summary>
    private static void resetUploadedInformation(this MarkerV3 markerV3)
    {
        markerV3.name = null; // could have old data, if other photo details were used
        markerV3.thumbnail = null; // could have old data, if other photo details were used
        markerV3.slices =
            new List<SlicePack>(); // will fill the list if the correct markerV3 is downloaded again
    }

    private static LocalMarkerV3Photo setupLocalPhotoForWP(FileX photoFile)
    {
        // Store it in local wp for local upload!
        return new LocalMarkerV3Photo(photoFile);
    }


    private static void resetUrls(this Slide slide)
    {
        slide.thumbnailUrl = null;
        slide.localThumbnail = null;
    }

    /// <summary>
    /// Converts the rotation of unity to the rotation of the web
    /// </summary>
    /// <param name="markerV3">markerv3 object of which the rotation should be changed</param>
    /// <param name="unityFromXMP">rotation in unity coordinates that will be stored as web
    /// coordinates after conversion in markerV3</param>
    internal static void setUnityRotation(this MarkerV3 markerV3, Quaternion unityFromXMP)
    {
        // Only x, y and z of the converted quaternion are stored; w isn't kept in MarkerRotation.
        if (markerV3.rotation == null)
        {
            markerV3.rotation = new MarkerRotation();
        }

        // actual calculation = inverse quaternion = turn around vector and negate w
        var tmp = CoordSysConvMath.fromUnityToWebQuat(unityFromXMP);

        markerV3.rotation.x = tmp.x;
        markerV3.rotation.y = tmp.y;
        markerV3.rotation.z = tmp.z;
    }

    /// <summary>
    /// Converts the rotation (web) to unity rotation (application) and returns the
    /// Quaternion used for unity rotations
    /// </summary>
    /// <param name="m">marker for which the rotation should be converted</param>
    /// <returns>quaternion, either unit quaternion if no rotation exist in marker or identity</returns>
    public static Quaternion getUnityRotation(this MarkerV3 m)
    {
        // Without a stored rotation the identity is returned; otherwise the x, y, z triple is
        // converted back.
        if (m == null || m.rotation == null)
            return Quaternion.identity;

        // actual calculation = inverse quaternion = turn around vector and negate w
        return CoordSysConvMath.fromWebToUnityQuat2(new Float4(m.rotation.x, m.rotation.y, m.rotation.z));
    }

    public static Quaternion GetUnityRotation(this Node self)
    {
        // Node rotation and position are converted between the stored web convention and Unity by
        // matching CoordSysConvMath pairs.
        return CoordSysConvMath.fromWebToUnityQuat3(self.rotation);
    }

    public static void setUnityRotation(this Node self, Quaternion rotation)
    {
        self.rotation = CoordSysConvMath.fromUnityToWebQuat3(rotation);
    }

    public static Vector3 GetUnityPosition(this Node self)
    {
        return CoordSysConvMath.fromWebToUnityPos(self.position);
    }

    public static void SetUnityPosition(this Node self, Vector3 pos)
    {
        self.position = CoordSysConvMath.fromUnityToWebPos(pos);
    }

    /// <summary>
    /// The x component is negated when stored: (2, 1, 1) becomes (-2, 1, 1).
    /// </summary>
    public static void setUnityScale(this Node self, Vector3 scale)
    {
        // in unity you have to flip the scale in the x axis
        self.scale = new Float4(-1 * scale.x, scale.y, scale.z);
    }

    private static float getCompassNorthValueFromExif(FileX image)
    {
        // Any exception, such as an unreadable file, is logged and yields 0, so 0 also stands for
        // an unknown direction.
        try
        {
            var reader = new ExifReader(image.getFullPath());
            reader.GetTagValue(ExifLib.ExifTags.GPSImgDirection, out double northRotDegree);
            reader.Dispose();
            return Convert.ToSingle(northRotDegree);
        }
        catch (Exception e)
        {
            Log.e(e);
        }

        return 0;
    }

    private static void setGPSData(this Slide slide, LocationInfo locInfo)
    {
        // GPS data is written only when LocationServiceExt reports GPS as active, replacing any
        // earlier gpsData object.
        var locationService = new LocationServiceExt(false);
        if (locationService.IsGpsActive())
        {
            slide.gpsData = new GPSData();
            slide.gpsData.GPSLatitude = locInfo.latitude;
            slide.gpsData.GPSLongitude = locInfo.longitude;
            slide.gpsData.GPSAccuracy = locInfo.horizontalAccuracy;
            slide.gpsData.GPSAltitude = locInfo.altitude;
            slide.gpsData.GPSAltitudeAccuracy = locInfo.verticalAccuracy;
        }
    }

    public static Vector3 getHeadPitchRollFromXMP(this FileX imageFile, bool useRad = true)
    {
        // Reads the image as text lines up to the closing xmpmeta tag and picks up the GPano pose
        // values: heading into y, pitch into x, roll into z. Missing values stay 0, later lines
        // override earlier ones, and a missing file gives the zero vector.
        if (!imageFile.isNotNullAndExists())
        {
            Log.e("Could not find imageFile=" + imageFile);
            return Vector3.zero;
        }

        using (var sr = new StreamReader(imageFile.path))
        {
            var norot = new Vector3();
            while (!sr.EndOfStream)
            {
                var line = sr.ReadLine();
                if (line.Contains("GPano:PoseHeadingDegrees"))
                {
                    norot.y = GetValueFromXMP(line, "GPano:PoseHeadingDegrees");
                }

                if (line.Contains("GPano:PosePitchDegrees"))
                {
                    norot.x = GetValueFromXMP(line, "GPano:PosePitchDegrees");
                }

                if (line.Contains("GPano:PoseRollDegrees"))
                {
                    norot.z = GetValueFromXMP(line, "GPano:PoseRollDegrees");
                }

                if (line.Contains("/x:xmpmeta"))
                {
                    break;
                }
            }

            if (useRad)
            {
                // Degrees become radians by default: a heading of 90 gives y of about 1.5708.
                norot *= Mathf.Deg2Rad;
            }

            return norot;
        }
    }

    /**
     * Don't use any longer, use the method with MarkerV3, available now!
     */
    [Obsolete("use slide.addRelatedPhoto(..) instead")]
    public static void setLocalPhotosForMarkerV3(this Slide s, List<LocalMarkerV3Photo> local360Photos)
    {
        if (s.markerV3 == null)
        {
            s.markerV3 = new MarkerV3();
        }

        // Replaces the list reference rather than appending to it.
        s.markerV3.local360PhotosToUpload = local360Photos;
    }

    public static FileX getDownloadFolderForSlices(this MarkerV3 markerV3, FileX parentFolder)
    {
        // The folder is SphereV3_ plus the marker name, cut before the first " /" when the name
        // holds a slash: "a /b" gives SphereV3_a, while "a/b" stays whole. A null name gives
        // SphereV3_.
        var folderName = markerV3.name;
        if (markerV3.name != null && markerV3.name.Contains("/"))
        {
            folderName = markerV3.name.Split(new[] {" /"}, StringSplitOptions.None)[0];
        }

        return parentFolder.getChild("SphereV3_" + folderName, false);
    }

    public static FileX getSliceHashedFileName(this SlicePack self, int i, FileX parentFolder)
    {
        // Builds s_<SHA-1 of sources[i]>.jpg under parentFolder, so the same URL always maps to
        // the same file name; null when the pack has no sources.
        if (self.sources.isNullOrEmpty())
        {
            Log.e("self.sources.isNullOrEmpty");
            return null;
        }

        string tmp = "s_" + getHash(self.sources[i]) + ".jpg";
        var sphereSliceFile = parentFolder.getChild(tmp, false);
        return sphereSliceFile;
    }

    private static string getHash(string urlForSlice)
    {
        return urlForSlice.aEx_GetSHA1Hash();
    }

    public static void setSlides(this SlideContainer slideContainer, List<Slide> newSlides)
    {
        slideContainer.slides = newSlides;
    }

    /// <summary>
    /// Filename of the corresponding slideContainer json file name in the project folder
    /// </summary>
    /// <param name="self"> SlideContainer to set the name in </param>
    /// <param name="containerFileName"> file name of the containerFile </param>
    public static void setSlideContainerFileName(this SlideContainer self, string containerFileName)
    {
        self.containerFileName = containerFileName;
    }

    public static string getModifiedAtDate(this Project self)
    {
        return toReadableDateTimeString(self.modifiedAt);
    }

    public static string getCreatedAtDate(this Project self)
    {
        return toReadableDateTimeString(self.createdAt);
    }

    private static DateTime toDateTime(long unixTimeStamp)
    {
        // Unix timestamp is seconds past epoch
        var dtDateTime = new DateTime();
        // The Unix timestamp is turned into a DateTime through the extension on a default instance
        // and then converted to local time.
        dtDateTime = dtDateTime.NewDateTimeFromUnixTimestamp(unixTimeStamp);
        return dtDateTime.ToLocalTime(); // utc to local time
    }

    public static string toReadableDateTimeString(this long unixTimeStamp, string format = "MMM dd, yyyy HH:mm")
    {
        var dt = toDateTime(unixTimeStamp);
        // ToLocalTime on a value whose Kind is already Local returns it unchanged.
        dt = dt.ToLocalTime(); // utc to local time
        // A fixed en-US culture gives English month abbreviations regardless of device language.
        return dt.ToString(format, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
    }

    public static void setContainerCreationDate(this SlideContainer self, DateTime creationDate)
    {
        self.containerCreationDate = creationDate.toUnixTimestamp();
    }

    /// <summary>
    /// this function is preventing the Project from being down/uploaded and from being added to the
    /// "my projects" tab when it was downloaded by new registered accessLevel project creator id
    /// null can happen for projects that were created before login was available
    /// projects that were created after login was available and before their content block, will
    /// have their accessLevel set, hasValidId will return false for those
    /// </summary>
    [Obsolete("will be handled by backend directly", true)]
    public static bool isContentBlockedByBackend(this Project self)
    {
        // Marked obsolete with error set, so it can't be called.
        if (!self.hasValidId())
        {
            return false;
        }

        return string.IsNullOrEmpty(self.fileUrl);
    }

    public static bool isCollabProject(this Project p)
    {
        // Exact, case-sensitive match on COLLAB.
        return !p.projectType.isNullOrEmpty() && p.projectType.Equals("COLLAB");
    }

    public static bool hasReadPermission(this Project proj)
    {
        // A project without creator and without valid id is readable by anyone; otherwise a
        // logged-in user is needed. The creator may read their project before it has a valid id;
        // beyond that the rights must belong to this user when they name one and include read, *
        // or admin.
        if (string.IsNullOrEmpty(proj.creatorId) && !proj.hasValidId())
        {
            return true;
        }

        var currentUser = UserManager.Instance.loggedInUser;
        if (currentUser == null)
            return false;

        if (!string.IsNullOrEmpty(proj.creatorId) && proj.creatorId == currentUser.userId && !proj.hasValidId())
        {
            return true;
        }

        var currentUserRightUser = true;
        if (!proj.getCurrentUserRightUserId().isNullOrEmpty())
        {
            // Rights that carry a userId must name the logged-in user; rights without one skip
            // this check.
            currentUserRightUser &= currentUser.userId == proj.getCurrentUserRightUserId();
        }
        return currentUserRightUser &&
               proj.currentUserRights != null
               && !proj.currentUserRights.permissions.isNullOrEmpty()
               && (proj.currentUserRights.permissions.Contains("read")
                   || proj.currentUserRights.permissions.Contains("*")
                   || proj.currentUserRights.permissions.Contains("admin"));
    }

    private static string getCurrentUserRightUserId(this Project proj)
    {
        // Null when there are no rights or their userId is empty, which makes callers skip the
        // user match.
        if (proj.currentUserRights == null || proj.currentUserRights.userId.isNullOrEmpty())
        {
            return null;
        }

        return proj.currentUserRights.userId;
    }

    /// <summary>
    /// prevents propertyChange button from popping for projects that were created anonymously before
    /// login was available
    /// </summary>
    /// <param name="proj">project whose property should be edited</param>
    /// <returns>bool whether property edit is allowed or not</returns>
    public static bool isCurrentUserAllowedToEditProperties(this Project proj, HoloUser u = null)
    {
        // Falls back to the logged-in user. Non-collab projects are always editable; for collab
        // projects a user is required and admin rights or being the creator decide. A signed-out
        // user is refused for any project that has a creator.
        if (u == null)
        {
            u = UserManager.Instance.loggedInUser;
        }

        if (u == null && !string.IsNullOrEmpty(proj.creatorId))
        {
            return false;
        }

        if (proj.isCollabProject())
        {
            if (u == null)
            {
                return false;
            }

            if (proj.currentUserRights != null && !proj.currentUserRights.permissions.isNullOrEmpty() &&
                proj.currentUserRights.permissions.Contains("admin"))
            {
                return true;
            }

            return proj.creatorId == u.userId;
        }
        // nothing to worry about if the project is not a "collab" project

        return true;
    }

    public static bool isOwnerOf(this HoloUser user, Project proj)
    {
        // Without rights data, a project with no creator counts as owned by anyone, even a null
        // user; with rights data only the creator owns it.
        bool mismatchNoCreatorId = false;
        if (proj.currentUserRights == null || proj.currentUserRights.permissions.isNullOrEmpty())
        {
            mismatchNoCreatorId = proj.creatorId.isNullOrEmpty() || (user != null && proj.creatorId == user.userId);
        }
        else
        {
            mismatchNoCreatorId = user != null && proj.creatorId == user.userId;
        }

        return mismatchNoCreatorId;
    }

    /// <summary>
    /// prevents property Change button from popping for projects that were created anonymously before
    /// login was available and prevents button with a pencil image from popping when project has a
    /// valid id and
    /// </summary>
    /// <param name="proj">same project which is being kept for rendering in MyProjects Panel</param>
    /// <returns>bool indicating whether user can edit the project or not</returns>
    public static bool hasWritePermission(this Project proj, HoloUser user = null)
    {
        // Same order as hasReadPermission: anonymous legacy projects are writable, otherwise a
        // user is needed, the creator may always write, and everyone else needs write, * or admin
        // in matching rights.
        if (string.IsNullOrEmpty(proj.creatorId) && !proj.hasValidId())
        {
            return true;
        }

        if (user == null)
        {
            user = UserManager.Instance.loggedInUser;
        }

        if (user == null)
        {
            return false;
        }

        if (!string.IsNullOrEmpty(proj.creatorId) && proj.creatorId == user.userId)
        {
            return true;
        }

        return proj.hasWritePermissionForUser(user);
    }

    public static bool isImage2dProjectFeatureEnabled(this Project proj)
    {
        // Projects without a valid id use the app-wide default; with an id a missing feature entry
        // means disabled.
        if (!proj.hasValidId())
        {
            return Constants.defaultValForImage2dEnabledInProject;
        }

        if (proj.features?.ft_image_2d == null)
        {
            return false;
        }

        return proj.features.ft_image_2d.enabled;
    }

    private static bool hasWritePermissionForUser(this Project proj, HoloUser user)
    {
        // Rights naming another user deny write even when their permissions would allow it.
        var currentUserRightUser = true;
        if (!proj.getCurrentUserRightUserId().isNullOrEmpty())
        {
            currentUserRightUser &= user.userId == proj.getCurrentUserRightUserId();
        }

        return currentUserRightUser
               && proj.currentUserRights != null &&
               !proj.currentUserRights.permissions.isNullOrEmpty()
               && (proj.currentUserRights.permissions.Contains("write")
                   || proj.currentUserRights.permissions.Contains("*")
                   || proj.currentUserRights.permissions.Contains("admin"));
    }

    public static bool hasDogWalkPlanEnabled(this Project project)
    {
        // A missing project, features object or spotwalk entry all count as disabled.
        if (project?.features?.ft_spotwalk == null)
        {
            return false;
        }

        return project.features.ft_spotwalk.enabled;
    }

    public static bool HasProjectGPSFeaturePlan(this Project project)
    {
        // In the editor the GPS feature is always on.
        if (SystemHelper.isRunningInUnityEditor())
        {
            return true;
        }

        return project.features.jwa_capture_gps != null && project.features.jwa_capture_gps.enabled;
    }

    public static bool HasFloorplanGPSData(this Slide slide)
    {
        return slide?.floorplanDetails?.gpsCoords != null;
    }

    public static bool HasProjectVideoModeEnabled(this Project project)
    {
        // Editor and debug mode enable video mode regardless of project features.
        if (SystemHelper.isRunningInUnityEditor() || SystemHelper.isDebugModeEnabled())
        {
            return true;
        }

        return project.features != null && project.features.ft_videomode != null && project.features.ft_videomode.enabled;
    }

    [Obsolete("Business logic has been changed, every project is paid project", true)]
    public static bool calcIfProjectsNeedToBePaidProject(this Project self, SlideContainer sc)
    {
        bool needToBePaidProject = self.accessLevel == "unlisted" ||
                                   self.accessLevel == "private";
        try
        {
            // if it's still public, we still continue checks according to accesslevel
            // if the projec is unlisted or private then we will still return true
            if (!needToBePaidProject)
            {
                var floorplanSlides = sc.getFloorplanSlides();
                if (!floorplanSlides.isNullOrEmpty())
                {
                    // if there are more than 1 floorplan slides then it needs to be a paid project
                    needToBePaidProject |= (floorplanSlides.Count > 1);
                }
            }

            if (!needToBePaidProject)
            {
                // check time travel
                var numberOfTTSlides = sc.collectAllLoadedSlidesRecursively()
                    .Filter(s => s.isTimetravelChild()).Count();

                // if there are time travels then it also needs to be a paid project
                needToBePaidProject |= numberOfTTSlides > 0;
            }
        }
        catch (Exception e)
        {
            Log.e(e);
        }

        return needToBePaidProject;
    }

    public static bool isUnlistedProject(this Project self)
    {
        return self.accessLevel == "unlisted";
    }

    public static bool isPublicProject(this Project self)
    {
        return self.accessLevel == "public";
    }

    /*
     * Combines three calls:
     * - updateSCToLatestDatamodel()
     * - fixSCContent()
     * - fixBaseJsons()
     */
    public static bool updateToLatestDatamodel(this SlideContainer slideContainer, Project holo)
    {
        // Returns whether the data model update changed the container; the URL and base-JSON
        // repairs run afterwards, and their changes and exceptions are not reflected in the
        // result.
        if (slideContainer == null)
        {
            Log.e("updateToLatestDatamodel: passed slideContainer was null for project: " + holo);
            return false;
        }

        if (slideContainer.slides == null)
        {
            Log.e("initialize slides, because it's null");
            // An empty list replaces null so the later steps can iterate; this alone isn't
            // reported as a change.
            slideContainer.slides = new List<Slide>();
        }

        bool anyChanges = slideContainer.updateSCToLatestDatamodel();

        //could be due to logic changes: make sure all base jsons are fixed immediately after logic changes are adapted
        try
        {
            FixBrokenUrls.fixBrokenUrls(holo);
            slideContainer.fixBaseJsons(holo);
        }
        catch (Exception e)
        {
            Log.e(e);
        }

        return anyChanges;
    }

    public static bool updateSCToLatestDatamodel(this SlideContainer slideContainer)
    {
        if (slideContainer == null)
        {
            Log.e("updateToLatestDatamodel: passed slideContainer was null");
            return false;
        }

        // An empty container has nothing to repair and reports no change.
        if (slideContainer.slides.isNullOrEmpty())
        {
            return false;
        }

        bool anyChanges = slideContainer.fixSlideContainerIfNeeded();
        return anyChanges;
    }

    private static bool fixSlideContainerIfNeeded(this SlideContainer slideContainer)
    {
        // Runs the repair steps in a fixed order and ORs their results. All steps share one try
        // block, so an exception stops the remaining steps while changes already reported are
        // still returned.
        var anyChanges = false;

        // try fixing as much as possible!
        try
        {
            anyChanges |= slideContainer.fixNullSlides();

            if (FixBrokenUrls.fixBrokenUrls(slideContainer))
            {
                Log.e("done fixing broken urls");
                anyChanges = true;
            }

            bool didFix = slideContainer.fixMissingFieldsInSlideContainer();
            anyChanges |= didFix;

            slideContainer.searchForTimetravelNestedChildrenBug();

            // The time travel childrenUUIDs repair is skipped when the project has more hotspots
            // than the threshold.
            if (getHotspotSum(slideContainer) <= Constants.HUGE_PROJECT_MINIMUM_HOTSPOT_TOTAL)
            {
                didFix = slideContainer.fixChildrenUUIDsInTimeTravelSlides();
                anyChanges |= didFix;
            }

            didFix = slideContainer.fixFloorplanLocalFileNames();
            anyChanges |= didFix;

            didFix = slideContainer.fixNonExistingLocalFileNames();
            anyChanges |= didFix;

            // Node fix
            didFix = slideContainer.fixNodes(true);
            anyChanges |= didFix;

            // error prevention
            didFix = slideContainer.fixMarkerSelectionCanceled();
            anyChanges |= didFix;
            didFix = slideContainer.fixLocationMarkerSlides();
            anyChanges |= didFix;
            didFix = slideContainer.fixSpotwalkEmptySlide();
            anyChanges |= didFix;
            didFix = slideContainer.fixSlideNodesSummary();
            anyChanges |= didFix;
            didFix = slideContainer.fixEmptySlides();
            anyChanges |= didFix;
            didFix = slideContainer.FixMarkerTypeSlicedCube();
            anyChanges |= didFix;

            // this changes the local path for android phones
            if (SystemHelper.isAndroid())
            {
                didFix = slideContainer.FixOldAndroidLocalPath();
                anyChanges |= didFix;
            }

            // this changes in selected Slides the width and length under markerV3.originalImageDimensions 
            didFix = slideContainer.FixInvalidImageDimension();
            anyChanges |= didFix;

            didFix = slideContainer.FixDuplicateLabelsFromCategories();
            anyChanges |= didFix;

            didFix = slideContainer.FixedDistortedImagesOniOS();
            anyChanges |= didFix;
        }
        catch (Exception e)
        {
            Log.e(e);
        }

        return anyChanges;
    }

    /// <summary>
    /// Add slide with optional ordering of it. order is stored in a dictionary of sId to projectID
    /// sorting index
    /// </summary>
    /// <param name="slideContainer"> The slidecontainer to add the slide to </param>
    /// <param name="slideToAdd"> Slide to add to the container </param>
    /// <param name="order">
    /// dictionary of sId of slide to projectID sorting index (should be index
    /// of slide inside container after adding the slide!)
    /// </param>
    /// <returns> The added slide object </returns>
    public static Slide addSlide(this SlideContainer slideContainer, Slide slideToAdd,
        Dictionary<long, int> order = null)
    {
        // Inserts the slide at the position given by order, a map from sId to desired index. The
        // new slide's index defaults to the current count; it goes before the first slide with a
        // larger mapped index, and unmapped slides (-1) never qualify. Order {A:0, B:1, C:2} with
        // [A, C] puts B before C; with no order or no larger index it is appended.
        int insertionOrder;
        // An empty list is replaced by a new one, just like a null one.
        if (slideContainer.slides.isNullOrEmpty())
        {
            slideContainer.slides = new List<Slide>();
        }

        int indexToInsertSlide = -1; // if unable to process, append to end.
        if (order != null)
        {
            insertionOrder = order.getValue(slideToAdd.sId, slideContainer.slides.Count);
            indexToInsertSlide = slideContainer.slides.FindIndex(x =>
                insertionOrder < order.getValue(x.sId, -1)); // if invalid index, append
        }

        if (indexToInsertSlide < 0)
        {
            slideContainer.slides.Add(slideToAdd);
        }
        else
        {
            slideContainer.slides.Insert(indexToInsertSlide, slideToAdd);
        }

        return slideToAdd;
    }

    public static SlideMergeable addSlide(this SlideContainerMergeable slideContainer, SlideMergeable slideToAdd,
        Dictionary<long, int> order = null)
    {
        // Mergeable twin without the null list guard.
        int insertionOrder;
        int indexToInsertSlide = -1; // if unable to process, append to end.
        if (order != null)
        {
            insertionOrder = order.getValue(slideToAdd.sId, slideContainer.slides.Count);
            indexToInsertSlide = slideContainer.slides.FindIndex(x =>
                insertionOrder < order.getValue(x.sId, -1)); // if invalid index, append
        }

        if (indexToInsertSlide < 0)
        {
            slideContainer.slides.Add(slideToAdd);
        }
        else
        {
            slideContainer.slides.Insert(indexToInsertSlide, slideToAdd);
        }

        return slideToAdd;
    }

    public static SlideMergeable AddSlideToSlideNodes(this SlideMergeable parentSlide, SlideMergeable slideToAdd,
        Dictionary<long, int> order, bool assertSlideAddedToIncorrectParent = true)
    {
        // The index is searched in the children sorted by order and then used as position in
        // slideNodes; an unmapped new slide defaults to order.Count and so is appended after every
        // mapped one.
        int indexToInsertSlide = -1; // if unable to process, append to end.

        if (order != null)
        {
            indexToInsertSlide = parentSlide.getChildren().sortByIndexMap<long, SlideMergeable, SlideContainerMergeable>(order).FindIndex(x =>
                order.getValue(x.sId, -1) >
                order.getValue(slideToAdd.sId, order.Count)); // if invalid index, append
        }

        if (indexToInsertSlide < 0)
        {
            parentSlide.slideNodes.Add(slideToAdd);
        }
        else
        {
            parentSlide.slideNodes.Insert(indexToInsertSlide, slideToAdd);
        }

        return slideToAdd;
    }

    /// <summary>
    /// Special method, could be prohibited if user did wrong action
    /// </summary>
    /// <param name="parentSlide"> slide to add a timettravelchild slide to </param>
    /// <param name="slideToAdd"> slide to be added </param>
    /// <returns> the added slide </returns>
    public static Slide AddSlideToSlideNodes(this Slide parentSlide, Slide slideToAdd)
    {
        // A parent that is neither a floorplan nor a valid time travel parent is only logged; the
        // slide is added anyway.
        if (!parentSlide.isFloorplanSlide() &&
            !parentSlide.CanBeAValidTimeTravelParent())
        {
            Log.e(string.Format("Not allowed to add a slide to slide: {0}", parentSlide));
        }

        // An empty list is replaced too.
        if (parentSlide.slideNodesV2.isNullOrEmpty())
        {
            parentSlide.slideNodesV2 = new List<Slide>();
        }

        parentSlide.slideNodesV2.Add(slideToAdd);

        return slideToAdd;
    }

    private static bool isSlideType3D(this Slide self)
    {
        self?.throwExceptionWhenDestroyed();

        // The ar slideType marks 3D slides; 360 and marker AR slides are subsets of it.
        return self != null && self.slideType.Equals("ar");
    }

    private static bool isSlideType3D(this SlideMergeable self)
    {
        return self.slideType.Equals("ar");
    }

    /**
     * String that describes the datatype of the children of this slide
     */
    public static string childTypeOfSlide(this Slide self)
    {
        // Translated name for what this slide's children are: scenes under floorplans, time travel
        // steps under 360 slides.
        if (self.isFloorplanSlide())
        {
            return Tex.t("Scene");
        }

        if (self.is360Slide())
        {
            return Tex.t("TimeTravel step");
        }

        return Tex.t("None");
    }

    public static string childTypeOfSlide(this SlideMergeable self)
    {
        if (self.isFloorplanSlide())
        {
            return Tex.t("Scene");
        }

        if (self.is360Slide())
        {
            return Tex.t("TimeTravel step");
        }

        return Tex.t("None");
    }

    public static bool isFloorplanSlide(this Slide self)
    {
        // A floorplan type without floorplanDetails is logged and treated as no floorplan, so
        // callers such as getParentFloorplan pass over such slides.
        self?.throwExceptionWhenDestroyed();

        if (self == null)
        {
            return false;
        }

        var isFPSlide = "floorplan".Equals(self.slideType);
        if (isFPSlide && self.floorplanDetails == null)
        {
            Log.e("floorplanDetails missing");
            return false;
        }

        return isFPSlide;
    }

    public static bool isFloorplanSlide(this SlideMergeable self)
    {
        if (self == null)
        {
            return false;
        }

        var isFPSlide = self.slideType == "floorplan";
        if (isFPSlide && self.floorplanDetails == null)
        {
            Log.e("floorplanDetails missing");
            return false;
        }

        return isFPSlide;
    }

    public static bool isTimetravelParent(this Slide self)
    {
        self?.throwExceptionWhenDestroyed();

        // Only 360 and markerless AR slides can be time travel parents, and only while they have
        // at least one child.
        if (self != null && (self.is360Slide() || self.isArWithoutMarkerSlide()))
        {
            return self.slideNodesCount(false) > 0;
        }

        return false;
    }

    public static bool CanBeAValidTimeTravelParent(this Slide self)
    {
        self?.throwExceptionWhenDestroyed();

        // The slide must be top-level and no floorplan, or sit directly under a floorplan, and
        // must be either a 360 slide with markerV3 or an empty AR slide.
        if (self.IsOuterLevelSlideAndNotAFloorplan() || self.getParentSlide().isFloorplanSlide())
        {
            if (self != null && (self.is360Slide() && self.markerV3 != null || self.IsJustEmptyARSlide()))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// is the current slide an outer level slide and not a floorplan
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static bool IsOuterLevelSlideAndNotAFloorplan(this Slide self)
    {
        self?.throwExceptionWhenDestroyed();

        // getParentSlide returns null for top-level slides; the Contains check confirms membership
        // in the container list.
        return self != null && self.getParentSlide() == null && !self.isFloorplanSlide() &&
               self.parent.slides.Contains(self);
    }

    public static bool isTimetravelChild(this Slide self)
    {
        self?.throwExceptionWhenDestroyed();

        // A 360 slide whose parent is a 360 or markerless AR slide; for a top-level slide the null
        // parent fails both checks.
        var parentSlide = self.getParentSlide();
        return self != null && self.is360Slide() && (parentSlide.is360Slide() || parentSlide.isArWithoutMarkerSlide());
    }

    public static bool isTimetravelChild(this SlideMergeable self)
    {
        return self != null && self.is360Slide() && (self.getParentSlide().is360Slide() || self.getParentSlide().isArWithoutMarkerSlide());
    }

    public static bool is360Slide(this Slide self)
    {
        self?.throwExceptionWhenDestroyed();

        // Requires slideType ar and markerType TYPE_SPHERE or TYPE_CUBE.
        return self != null && self.isSlideType3D() && !self.markerType.isNullOrEmpty() &&
               (self.markerType.Equals("TYPE_SPHERE") ||
                self.markerType.Equals("TYPE_CUBE"));
    }

    public static bool is360Slide(this SlideMergeable self)
    {
        return self != null && self.isSlideType3D() && (self.markerType.Equals("TYPE_SPHERE") ||
                                                        self.markerType.Equals("TYPE_CUBE"));
    }

    public static bool isArSlide(this Slide self)
    {
        self?.throwExceptionWhenDestroyed();

        // Every ar slide that isn't 360: markerless ones as well as 2D and 3D marker ones.
        return self != null && self.isSlideType3D() && !self.is360Slide();
    }

    public static bool isArWithoutMarkerSlide(this Slide self)
    {
        self?.throwExceptionWhenDestroyed();

        // Null, NONE and -1 all mean no marker.
        return self != null && self.isSlideType3D() && (self.markerType == null ||
                                                        self.markerType.Equals("NONE") ||
                                                        self.markerType.Equals("-1"));
    }

    public static bool isArWithoutMarkerSlide(this SlideMergeable self)
    {
        return self != null && self.isSlideType3D() && (self.markerType == null ||
                                                        self.markerType.Equals("NONE") ||
                                                        self.markerType.Equals("-1"));
    }

    public static bool isArWithoutMarkerSlideWithTT(this Slide self)
    {
        self?.throwExceptionWhenDestroyed();

        // A markerless AR slide that is also a time travel parent; isEmpty2dMarkerSlide excludes
        // these.
        return self.isArWithoutMarkerSlide() && self.isTimetravelParent();
    }

    /// <summary>
    /// Checks whether this slide is a slide that could turn into any of the non-empty sub types of
    /// WPslide
    /// </summary>
    /// <param name="self">waypoint to check</param>
    /// <returns>
    /// true if this slide is totally empty, no ar/360, is no parent slide of any
    /// timetravel child, no marker type
    /// </returns>
    public static bool IsJustEmptyARSlide(this Slide self)
    {
        self?.throwExceptionWhenDestroyed();

        // A markerless AR slide that has not become a location marker, 2D image or SpotWalk slide.
        return self.isArWithoutMarkerSlide() && !self.isLocationMarkerSlide() &&
               !self.isEmpty2dMarkerSlide() && !self.isDogwalkMarkerSlide();
    }

    public static bool isArWithMarkerSlide(this Slide self)
    {
        self?.throwExceptionWhenDestroyed();

        // Marker AR slides use TYPE_2D or TYPE_3D.
        return self != null && self.isSlideType3D() && (self.markerType.Equals("TYPE_2D") ||
                                                        self.markerType.Equals("TYPE_3D"));
    }

    public static bool isArWithMarkerSlide(this SlideMergeable self)
    {
        return self != null && self.isSlideType3D() && (self.markerType.Equals("TYPE_2D") ||
                                                        self.markerType.Equals("TYPE_3D"));
    }

    public static bool isValidCapturedSlide(this Slide waypointToCheck)
    {
        // A captured slide needs a markerV3 with an existing local photo, no Location Marker label
        // left and markerType TYPE_SPHERE; each failure is logged with the slide id.
        if (waypointToCheck.markerV3 == null || !waypointToCheck.hasOneOrMoreLocalPhotos())
        {
            Log.e("After capturing, slide has no local photos! ID: " + waypointToCheck.sId);
            return false;
        }

        if (waypointToCheck.hasLocationMarkerLabel())
        {
            Log.e("After capturing, slide has still a label! ID: " + waypointToCheck.sId);
            return false;
        }

        if (waypointToCheck.markerType != "TYPE_SPHERE")
        {
            Log.e("After capturing, slide has markerType " + waypointToCheck.markerType + "! ID: " +
                  waypointToCheck.sId);
            return false;
        }

        return true;
    }

    private static bool moveHotspotSlidesToFloorplanSlide(this SlideContainer slideContainer, Slide floorplanSlide)
    {
        // Moves every top-level slide referenced by a hotspot under the floorplan; returns true
        // whenever the container has slides, even when nothing moved.
        if (slideContainer.slides.isNullOrEmpty())
        {
            return false;
        }

        for (int i = 0; i < floorplanSlide.floorplanDetails.hotspotsV2.Count; i++)
        {
            var item = floorplanSlide.floorplanDetails.hotspotsV2[i];
            moveSlideOnFloorplanToFloorplanSlide(slideContainer, floorplanSlide, item.sId);
        }

        return true;
    }

    private static void moveSlideOnFloorplanToFloorplanSlide(SlideContainer slideContainer,
        Slide floorplanSlide, long hotspotId)
    {
        // Ids that getSlideForId can't resolve are skipped.
        var sRes = slideContainer.getSlideForId(hotspotId);
        if (sRes != null)
        {
            slideContainer.slides.Remove(sRes);
            floorplanSlide.AddSlideToSlideNodes(sRes);
        }
    }

    /// <summary>
    /// gets all floorplan slides of the passed container.
    /// </summary>
    /// <param name="slideContainer"> slide container to get slides from </param>
    /// <returns> list of floorplan slides found in the container, null if none is found </returns>
    public static List<Slide> getFloorplanSlides(this SlideContainer slideContainer)
    {
        // Only top-level slides, and slideType alone decides, so a floorplan without
        // floorplanDetails is included here though isFloorplanSlide rejects it.
        if (slideContainer.slides.isNullOrEmpty())
        {
            return null;
        }

        var fpList = slideContainer.slides.Filter(s => s.slideType.Equals("floorplan"));
        return fpList == null ? null : fpList.ToList();
    }

    /// <summary>
    /// returns if the slide container project version is the current project version
    /// </summary>
    /// <param name="s"> slidecontainer object </param>
    /// <returns> true if the slide container object project version is the current project version </returns>
    public static bool isParsableProjectVersion(this Settings s)
    {
        if (s == null)
        {
            Log.e("isParsableProjectVersion: passed settings object was null!");
            return false;
        }

        // Versions are compared as exact strings: the latest passes, 2.3 and 2.4 pass with a log
        // line, anything else or a missing version fails.
        var latestVer = Settings.getLatestProjVersion();
        if (s.projectFormatVersion.isNullOrEmpty())
        {
            Log.e("isParsableProjectVersion: projectFormatVersion missing");
            return false;
        }

        if ("2.3".Equals(s.projectFormatVersion))
        {
            Log.e("The loaded project still had version " + s.projectFormatVersion +
                  " even though it should have been converted to the latest version (" + latestVer +
                  ") during json parsing!");
            return true;
        }

        if ("2.4".Equals(s.projectFormatVersion))
        {
            Log.e("The loaded project still had version " + s.projectFormatVersion +
                  " even though it should have been converted to the latest version (" + latestVer +
                  ") during json parsing!");
            return true;
        }

        if (latestVer.Equals(s.projectFormatVersion))
        {
            return true;
        }

        Log.e("Project version cant be processed: " + s.projectFormatVersion);
        return false;
    }

    public static HashSet<Slide> collectAllLoadedSlidesRecursively(this SlideContainer slideContainer)
    {
        // Loaded slides only; the HashSet keeps each slide once.
        var allSlides = new HashSet<Slide>();

        if (slideContainer.slides.isNullOrEmpty())
        {
            return allSlides;
        }

        foreach (var slide in slideContainer.slides)
        {
            slide.collectAllLoadedChildren(allSlides);
        }

        return allSlides;
    }

    public static bool isMarkupObj(this Node self)
    {
        if (self == null)
        {
            return false;
        }

        // True only when markup data exists and is flagged as markup.
        return self.markupData != null && self.markupData.isMarkup;
    }

    /// <summary>
    /// Adds this slide and all loaded children slides recursively to the given list. Null param will
    /// result in error
    /// </summary>
    /// <param name="targetList"> list to add the slides to </param>
    /// <returns> returns the param list passed into this method if not null, else null </returns>
    public static HashSet<Slide> collectAllLoadedChildren(this Slide self, HashSet<Slide> targetList)
    {
        self?.throwExceptionWhenDestroyed();

        // A null target set is logged and null returned; otherwise the slide is added, then each
        // loaded child recursively, and the same set is returned.
        if (targetList == null)
        {
            Log.e("Slide was null");
            return null;
        }

        if (!targetList.Contains(self))
        {
            targetList.Add(self); // store so far as result
        }

        if (self.hasLoadedSlideNodes())
        {
            foreach (var child in self.slideNodesV2)
            {
                child.collectAllLoadedChildren(targetList);
            }
        }

        return targetList;
    }

    private static HashSet<Slide> collectLatestSlideLeaves(this SlideContainer slideContainer, Project project)
    {
        var latestSlides = new HashSet<Slide>();

        foreach (var fpSlide in slideContainer.slides)
        {
            // A loader provider is registered when a top-level slide's children aren't loaded and
            // none is set yet.
            if (!fpSlide.hasLoadedSlideNodes() && project.slideNodesLoaderProvider == null)
            {
                project.registerSlideNodesLoaderProviderV2();
            }
            
            var slideNodesV2 = fpSlide.slideNodesV2;
            
            fpSlide.searchForLatestTTSlide(latestSlides);
        }

        return latestSlides;
    }

    private static void searchForLatestTTSlide(this Slide fpSlide, HashSet<Slide> targetList)
    {
        // For each child of a top-level slide: the child itself when it has no children, otherwise
        // the newest among it and its direct children.
        if (fpSlide == null || fpSlide.slideNodesV2.isNullOrEmpty())
        {
            return;
        }

        foreach (var ttChildSlide in fpSlide.slideNodesV2)
        {
            if (ttChildSlide.slideNodesV2.isNullOrEmpty())
            {
                targetList.Add(ttChildSlide);
            }
            else
            {
                targetList.Add(ttChildSlide.getLatestSlideByTimestamp());
            }
        }
    }

    /// <summary>
    /// collects all the slides that are the latest of their branch one project download!
    /// latest meaning visually, the last time travel step if there are multiple ones and its the
    /// starting position of the most recent timetravel from floorplan
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static HashSet<Slide> getSlidesNeededToWorkOffline(this SlideContainer self, Project project)
    {
        // The latest leaves plus every top-level floorplan; null when the container has no slides.
        if (self.slides.isNullOrEmpty())
        {
            Log.e("slideContainer slides is null/empty found at getSlidesNeededToWorkOffline()");
            return null;
        }

        HashSet<Slide> allRelevantSlides = self.collectLatestSlideLeaves(project);

        // store all floorplan slides
        foreach (var slide in self.slides)
        {
            if (slide.isFloorplanSlide())
            {
                allRelevantSlides.Add(slide);
            }
        }

        return allRelevantSlides;
    }

    public static HashSet<FileX> getAllFilesNeededToWorkOffline(this SlideContainer slideContainer, FileX projectFolder,
        Project project)
    {
        // Walks each needed slide and collects existing floorplan images and the local files of
        // sphere slices; a null slide set is treated as empty.
        HashSet<FileX> allFilesNeeded = new HashSet<FileX>();

        foreach (var slide in slideContainer.getSlidesNeededToWorkOffline(project) ?? new HashSet<Slide>())
        {
            VisitorSlideContainerWalker.visit(slide, elem =>
            {
                if (elem is Floorplan fp)
                {
                    if (fp.localPathToFloorplanImg.isNotNullAndExists())
                    {
                        allFilesNeeded.Add(fp.localPathToFloorplanImg);
                    }

                    return false; // no need to visit localPathToFloorplanImg
                }

                if (elem is MarkerV3 m && !m.slices.isNullOrEmpty())
                {
                    m.slices.ForEach(slice =>
                    {
                        if (!slice.sources.isNullOrEmpty())
                        {
                            var allLocalPath = slice.getAssetsLocalPath(m.getDownloadFolderForSlices(projectFolder));
                            // A count mismatch is only logged; whatever files were found are still
                            // added.
                            if (slice.sources.Count != allLocalPath.Count)
                            {
                                Log.e("marker has no local assets: " + m.name);
                            }

                            allFilesNeeded.AddRange(allLocalPath);
                        }
                    });
                }

                return true;
            }, true);
        }
        
        return allFilesNeeded;
    }
    

    private static async Task<bool> validateNode(FileX projectFolder, Node n)
    {
        // 3D nodes with a fileUrl need <modelGUID>.zip; 2D nodes need the file named after the
        // SHA-1 of fileUrl, or after modelGUID without a url; attachFile and addSound commands
        // need their resolved file. Each missing file turns the result false, and other node types
        // only go through the command check.
        var valid = true;
        if (n.is3dObject() && !n.fileUrl.isNullOrEmpty())
        {
            var fileForModel = projectFolder.getChild(n.modelGUID + ".zip");
            valid &= fileForModel.isNotNullAndExists();
            var exists = fileForModel.isNotNullAndExists();

            if (!exists)
            {
                Log.e("node: " + n.displayName + "," + fileForModel + " doesn't exist!");
            }
            else
            {
                valid &= exists;
            }
        }
        else if (n.is2dObject())
        {
            if (!n.fileUrl.isNullOrEmpty())
            {
                var hashedUrl = projectFolder.getChild(n.fileUrl.aEx_GetSHA1Hash());
                var exists = hashedUrl.isNotNullAndExists();

                if (!exists)
                {
                    Log.e("node: " + n.displayName + "," + hashedUrl + " doesn't exist!");
                }

                valid &= exists;
            }
            else
            {
                var fileForModel = projectFolder.getChild(n.modelGUID);
                if (!fileForModel.isNotNullAndExists())
                {
                    Log.e("node: " + n.displayName + "," + fileForModel + " doesn't exist!");
                }
                valid &= projectFolder.getChild(n.modelGUID).isNotNullAndExists();
            }
        }

        // Node has a command file
        if (n.command != null && n.command.value != null)
        {
            if (n.command.name.Equals("attachFile") ||
                n.command.name.Equals("addSound"))
            {
                var fName = await n.command.getFileNameForCommandFileV2();
                valid &= projectFolder.getChild(fName).isNotNullAndExists();
            }
        }

        return valid;
    }

    private static bool validateMarkerV3(FileX projectFolder, Slide slide, MarkerV3 markerV3)
    {
        // Every slice with sources must have a local file per source.
        var valid = true;
        if (!markerV3.slices.isNullOrEmpty())
        {
            markerV3.slices.ForEach(slice =>
            {
                if (!slice.sources.isNullOrEmpty())
                {
                    valid &= slice.validateSlicePack(projectFolder, slide);
                }
            });
        }

        return valid;
    }

    public static async Task<bool> validateAllSlidesToWorkOfflineV2(this SlideContainer sc, Project project,
        FileX projectFolder)
    {
        // Checks the slides needed offline: floorplan image, sphere slice files and each direct
        // node. No such slides counts as valid; nested node children aren't visited.
        var valid = true;

        var slidesUsedInFP = sc.getSlidesNeededToWorkOffline(project);
        if (slidesUsedInFP.isNullOrEmpty())
        {
            return valid;
        }

        foreach (var slide in slidesUsedInFP)
        {
            if (slide.floorplanDetails != null)
            {
                valid &= slide.floorplanDetails.getFloorplanToShow(projectFolder).isNotNullAndExists();
            }

            if (slide.markerV3 != null)
            {
                valid &= validateMarkerV3(projectFolder, slide, slide.markerV3);
            }

            if (!slide.nodes.isNullOrEmpty())
            {
                foreach (var n in slide.nodes)
                {
                    valid &= await validateNode(projectFolder, n);
                }
            }
        }

        return valid;
    }

    private static bool validateSlicePack(this SlicePack self, FileX projectFolder, Slide slide)
    {
        // Valid when the number of local files found equals the number of sources; a pack without
        // sources is valid.
        bool validation = true;

        if (!self.sources.isNullOrEmpty())
        {
            var assetsLocalPath = self.getAssetsLocalPath(slide.markerV3.getDownloadFolderForSlices(projectFolder));

            validation = self.sources.Count == assetsLocalPath.Count;
        }

        return validation;
    }

    private static HashSet<FileX> getAssetsLocalPath(this SlicePack self, FileX parentFolder)
    {
        // it's necesarry to use the SlicePack object to get the list of the slices.  getting each file name is one hash of url.
        var hashedFileOfAllSlices = new HashSet<FileX>();
        if (self == null)
            Log.e("can't getAssetsLocalPath, because slicePack is null!");

        // a spherical object can have more than slice (panorama image), or may not have it (panorama movie).

        for (var i = 0; i < self.sources.Count; i++)
        {
            // The hashed name is preferred, a still-present local source at the same index is the
            // fallback, and a source with neither is left out, lowering the count.
            var f = self.getSliceHashedFileName(i, parentFolder);

            if (f.isNotNullAndExists())
            {
                hashedFileOfAllSlices.Add(f);
            }
            else if (!self.localSources.isNullOrEmpty() && self.localSources[i].isNotNullAndExists())
            {
                // this is forbidden because localPaths will always be empty from startup, thus the hashedFiles will be empty, workaround is to save new projects before uploading
                // to ensure that the localFiles will be copied with the hashed file name!
                hashedFileOfAllSlices.Add(self.localSources[i]);
            }
        }

        if (hashedFileOfAllSlices.Contains(null))
        {
            Log.e("getAssetsLocalPath contains null!");
        }

        // may be some are missing but if this method is used it's obviously a new project that has not been
        // uploaded yet and has not a valid id or url so in this case it is fine!

        return hashedFileOfAllSlices;
    }


    public static List<Node> getAllNodesWithPredicate(this SlideContainer slideContainer, Predicate<Node> predicate)
    {
        // Visits the whole container and collects every matching node; the visitor always returns
        // true, so the walk never stops early.
        var nodesFound = new List<Node>();

        VisitorSlideContainerWalker.visit(slideContainer, elem =>
        {
            if (elem is Node node && predicate(node))
            {
                nodesFound.Add(node);
            }
            
            return true;
        }, true);

        return nodesFound;
    }
    
    public static List<NodeMergeable> getAllNodesWithPredicate(this SlideContainerMergeable slideContainer, Predicate<NodeMergeable> predicate)
    {
        var nodesFound = new List<NodeMergeable>();

        VisitorSlideContainerWalker.visit(slideContainer, elem =>
        {
            if (elem is NodeMergeable node && predicate(node))
            {
                nodesFound.Add(node);
            }
            
            return true;
        });

        return nodesFound;
    }


    public static string getProjectDefaultName(DateTime dateTimeNow)
    {
        // The translated prefix is followed by two-digit year, month, day, hour, minute and
        // second, separated by hyphens.
        return Tex.t("Project-") + dateTimeNow.ToString("yy-MM-dd-HH-mm-ss");
    }

    public static bool IsContinuousCaptureAllowedByDefaultForiOS()
    {
        // On iOS, and in the editor, the device model identifier is compared with a fixed list;
        // every other platform gets false.
        if (SystemHelper.is_iOS() || SystemHelper.isRunningInUnityEditor())
        {
            return  new List<string>() {
                "iPhone12,1",  // iPhone 11
                "iPhone12,3",  // iPhone 11 Pro
                "iPhone12,5",  // iPhone 11 Pro Max
                "iPhone13,2",  // iPhone 12
                "iPhone13,3",  // iPhone 12 Pro
                "iPhone13,4",  // iPhone 12 Pro Max
                "iPhone14,2",  // iPhone 13 Pro
                "iPhone14,3",  // iPhone 13 Pro Max
                "iPhone14,5",  // iPhone 13
                "iPhone14,7",  // iPhone 14
                "iPhone14,8",  // iPhone 14 Plus
                "iPhone15,2",  // iPhone 14 Pro
                "iPhone15,3",  // iPhone 14 Pro Max
                "iPad8,9",     // iPad Pro (11-inch) (2nd generation, cellular)
                "iPad8,10",    // iPad Pro (11-inch) (2nd generation, WiFi only)
                "iPad8,11",    // iPad Pro (12.9-inch) (4th generation, cellular)
                "iPad8,12",    // iPad Pro (12.9-inch) (4th generation, WiFi only)
                "iPad13,4",    // iPad Pro (11-inch) (3rd generation, cellular) variant A
                "iPad13,5",    // iPad Pro (11-inch) (3rd generation, cellular) variant B
                "iPad13,6",    // iPad Pro (11-inch) (3rd generation, WiFi only) variant A
                "iPad13,7",    // iPad Pro (11-inch) (3rd generation, WiFi only) variant B
                "iPad13,8",    // iPad Pro (12.9-inch) (5th generation, cellular) variant A
                "iPad13,9",    // iPad Pro (12.9-inch) (5th generation, cellular) variant B
                "iPad13,10",   // iPad Pro (12.9-inch) (5th generation, WiFi only) variant A
                "iPad13,11",   // iPad Pro (12.9-inch) (5th generation, WiFi only) variant B
            }.Contains(SystemInfo.deviceModel);
        }
        else
        {
            return false;
        }
    }
    
    public static bool DeviceCanHandleContinuousMode()
    {
        // Android and the editor always allow continuous mode, on iOS the model list decides, and
        // other platforms are logged and refused.
        if (SystemHelper.isAndroid() || SystemHelper.isRunningInUnityEditor())
        {
            return true;
        } 
        if (SystemHelper.isIos())
        {
            return IsContinuousCaptureAllowedByDefaultForiOS();
        } else {
            Log.e("DeviceCanHandleContinuousMode is called by not supported platform!");
            return false;
        }
    }
    

    /// <summary>
    /// Check whether user has write permissions
    /// </summary>
    /// <param name="user">user to check if has write permissions</param>
    /// <returns>true if user has write permissions</returns>
    public static bool HasWritePermission(this User user)
    {
        // Same permission strings as project write access: write, * or admin.
        if (user == null || user.permissions.isNullOrEmpty())
        {
            return false;
        }

        return user.permissions.Contains("write")
               || user.permissions.Contains("*")
               || user.permissions.Contains("admin");
    }

    /// <summary>
    /// checks whether user is registered
    /// </summary>
    /// <param name="user">user which needs to checked for registration</param>
    /// <returns>true if user is registered false otherwise</returns>
    public static bool IsRegistered(this User user)
    {
        // Registered means a non-empty userId.
        if (user == null)
        {
            return false;
        }
        else
        {
            return !user.userId.isNullOrEmpty();
        }
    }

    /// <summary>
    /// Add the given video to the list to be uploaded later
    /// </summary>
    /// <param name="self">project to add video to</param>
    /// <param name="sheet">identifiers for the sheet to which given sheet is belong</param>
    /// <param name="videoToUpload">the file to be uploaded</param>
    /// <exception cref="InvalidOperationException">if the video specified has not all files available</exception>
    public static void AddVideoToUpload(this Project self, Slide sheet, VideoToUpload videoToUpload)
    {
        // Rejects videos whose capture data or local files are incomplete, then links the video to
        // the sheet, assigns a fresh id from the slide id generator, appends it and saves the
        // list.
        if (!videoToUpload.IsLocallySaved())
        {
            throw new InvalidOperationException(
                "Video to be added is not valid to be added. It has to be ready to upload!");
        }

        videoToUpload.sheetId = sheet.sId;
        videoToUpload.id = Slide.generateNewSlideId();

        self.AddVideoToUploadToProject(videoToUpload);
    }

    /// <summary>
    /// Obtains the all videos captured from given a sheet identifier
    /// </summary>
    /// <param name="self">project</param>
    /// <param name="sheetId">sheet identifier</param>
    /// <returns>list of with all the video information if there are some, null otherwise</returns>
    public static List<VideoToUpload> GetVideoListFromSheet(this Project self, long sheetId)
    {
        // Null when no videos exist at all; an empty list when videos exist but none belongs to
        // this sheet.
        if (TourManager.GetVideoToUploadList(self).isNullOrEmpty())
        {
            return null;
        }

        return TourManager.GetVideoToUploadList(self).Where(x => x.sheetId == sheetId).ToList();
    }

    /// <summary>
    /// Obtains the amount of videos in the sheet specified
    /// </summary>
    /// <param name="self">project</param>
    /// <param name="sheetId">sheet identifier</param>
    /// <returns>number of videos captured in sheet</returns>
    public static int GetVideoListFromSheetSum(this Project self, long sheetId)
    {
        if (TourManager.GetVideoToUploadList(self).isNullOrEmpty())
        {
            return 0;
        }

        return TourManager.GetVideoToUploadList(self).Count(x => x.sheetId == sheetId);
    }

    /// <summary>
    /// Get the amount of sheets which hava at least one video attached
    /// </summary>
    /// <param name="self">project</param>
    /// <returns>list of sheets</returns>
    public static int GetAmountOfVideoCapturedSheets(this Project self)
    {
        if (TourManager.GetVideoToUploadList(self).isNullOrEmpty())
        {
            return 0;
        }

        // Counts distinct sheet ids among the videos.
        return TourManager.GetVideoToUploadList(self).GroupBy(x => x.sheetId).Count();
    }

    /// <summary>
    /// Obtains the video information from self object
    /// </summary>
    /// <param name="self">project</param>
    /// <returns>sum of captured videos</returns>
    public static int GetVideoListSum(this Project self)
    {
        if (TourManager.GetVideoToUploadList(self).isNullOrEmpty())
        {
            return 0;
        }

        return TourManager.GetVideoToUploadList(self).Count;
    }

    public static VideoToUpload GetVideoToUploadFromVideoList(this Project self, long videoId)
    {
        if (TourManager.GetVideoToUploadList(self).isNullOrEmpty())
        {
            return null;
        }

        // Single throws when no video or more than one video has this id.
        return TourManager.GetVideoToUploadList(self).Single(x => x.id == videoId);
    }

    /// <summary>
    /// Add a video information to the current project it will create the list if it does not exist
    /// yet
    /// </summary>
    /// <param name="self">project</param>
    /// <param name="videoToAdd">the video to add if there is already a list</param>
    public static void AddVideoToUploadToProject(this Project self, VideoToUpload videoToAdd)
    {
        // Appends the video, writes videoList.json and sets the project status to
        // TOUR_STATUS_INIT.
        if (TourManager.GetVideoToUploadList(self).isNullOrEmpty())
        {
            self._videoToUploadList = new List<VideoToUpload>();
        }

        TourManager.GetVideoToUploadList(self).Add(videoToAdd);
        SaveVideoToUploadListToJson(self);

        self.setStatus(HoloStatus.TOUR_STATUS_INIT, null, null);
    }

    /// <summary>
    /// Store the project video information to local storage
    /// </summary>
    /// <param name="self">project</param>
    public static void SaveVideoToUploadListToJson(this Project self)
    {
        // Writes the current list to videoList.json in the project folder.
        self.getProjectFolder()
            .getChild("videoList.json")
            .saveToJsonFile(TourManager.GetVideoToUploadList(self));
    }

    /// <summary>
    /// Delete a video_id information from video list
    /// </summary>
    /// <param name="self">project</param>
    /// <param name="uploadedVideo">video to be delete from the video list</param>
    public static void DeleteVideoFromVideoList(this Project self, VideoToUpload uploadedVideo)
    {
        // Throws on an empty list, and Single throws when the id isn't present. Local files that
        // exist are deleted before the entry is removed and the list saved.
        if (TourManager.GetVideoToUploadList(self).isNullOrEmpty())
        {
            throw new Exception("video list is null or empty!");
        }

        VideoToUpload videoToRemove = TourManager.GetVideoToUploadList(self).Single(x => x.id == uploadedVideo.id);
        if (!videoToRemove.listOfLocalVideoFiles.isNullOrEmpty())
        {
            foreach (var videoFile in videoToRemove.listOfLocalVideoFiles)
            {
                if (videoFile.isNotNullAndExists())
                {
                    videoFile.delete();
                }
            }

            videoToRemove.listOfLocalVideoFiles.Clear();
        }

        TourManager.GetVideoToUploadList(self).Remove(videoToRemove);
        SaveVideoToUploadListToJson(self);
    }

    /// <summary>
    /// Repaces the video information for an already captured video information
    /// </summary>
    /// <param name="self">project</param>
    /// <param name="videoToUpdate">video to be replaced with the video_id specified</param>
    public static void ReplaceVideoInVideoList(this Project self, VideoToUpload videoToUpdate)
    {
        var videoList = TourManager.GetVideoToUploadList(self);
        if (videoList.isNullOrEmpty())
        {
            throw new Exception("video list is empty!");
        }

        // Replaces the entry with the same id and saves; when no id matches nothing is changed or
        // saved.
        for (int i = 0; i < videoList.Count; i++)
        {
            if (videoList[i].id == videoToUpdate.id)
            {
                videoList[i] = videoToUpdate;
                SaveVideoToUploadListToJson(self);
                return;
            }
        }
    }

    /// <summary>
    /// Checks whether the video already has an url to the server
    /// </summary>
    /// <param name="self">the video information</param>
    /// <returns>bool indicating whether the video was fully uploaded or not</returns>
    public static bool IsFullyUploaded(this VideoToUpload self)
    {
        if (self == null)
        {
            return false;
        }

        // Fully uploaded means at least one uploaded file and no local files left.
        bool fullyUploaded = true;
        fullyUploaded &= !self.listOfUploadedVideoFiles.isNullOrEmpty();
        fullyUploaded &= self.listOfLocalVideoFiles.isNullOrEmpty();
        return fullyUploaded;
    }

    private static string GetBackupSignedUrlFilename(this VideoToUpload self, FileX localVideoFile)
    {
        // File name <id>_<video file name>_backup_chunk.json, so each local file of each video has
        // its own backup.
        return self.id + "_" + localVideoFile.getFileName() + "_backup_chunk.json";
    }

    public static FileX GetFolderToSaveBackupChunks(this Project self)
    {
        // Creates the folder on every call.
        var chunkFolder = self.getProjectFolder().getChild("chunkFolder");
        chunkFolder.createDir();
        return chunkFolder;
    }

    private static FileX GetBackupSignedUrlFile(this VideoToUpload self, FileX chunkFolder, FileX localVideoFile)
    {
        string backupFilename = GetBackupSignedUrlFilename(self, localVideoFile);
        return chunkFolder.getChild(backupFilename);
    }

    /// <summary>
    /// Saves the signed url to continue upload later
    /// </summary>
    /// <param name="self">video that has a signed url</param>
    /// <param name="chunkFolder">folder in which to store a backup</param>
    /// <param name="localVideoFile">video file identifier that each file should have</param>
    /// <param name="signedUrlV3ForChunks">the signed url obtained from the server and may be already completed</param>
    public static void SaveBackupForChunks(this VideoToUpload self, FileX chunkFolder, FileX localVideoFile,
        SignedURLResponseV2 signedUrlV3ForChunks)
    {
        // Overwrites any earlier backup for the same video file.
        GetBackupSignedUrlFile(self, chunkFolder, localVideoFile).saveToJsonFile(signedUrlV3ForChunks);
    }

    /// <summary>
    /// Remove the backup files (just the json response from the server)
    /// </summary>
    /// <param name="self">video information</param>
    /// <param name="chunkFolder">folder in which to store a backup</param>
    /// <param name="localVideoFile">video file identifier that each file should have</param>
    public static void RemoveBackupFile(this VideoToUpload self, FileX chunkFolder, FileX localVideoFile)
    {
        // delete from directory;
        GetBackupSignedUrlFile(self, chunkFolder, localVideoFile).delete();
    }

    /// <summary>
    /// Loads a singed url from json file to continue upload
    /// </summary>
    /// <param name="self">video information</param>
    /// <param name="chunkFolder">folder in which to store a backup</param>
    /// <param name="localVideoFile">video file identifier that each file should have</param>
    /// <returns>a signed url response</returns>
    public static SignedURLResponseV2 LoadBackupChunkFromFile(this VideoToUpload self, FileX chunkFolder,
        FileX localVideoFile)
    {
        FileX backupFile = GetBackupSignedUrlFile(self, chunkFolder, localVideoFile);
        // Null when no backup exists.
        if (!backupFile.isNotNullAndExists())
        {
            return null;
        }

        return backupFile.loadJsonFile<SignedURLResponseV2>();
    }

    public static bool IsProjectFrozen(this Project project)
    {
        // Frozen when the earliest quota deadline lies before the current local time; quotas
        // without a deadline are ignored, and with none set MaxValue never passes. DateTime.Parse
        // uses the current culture and throws on text it can't read.
        if (project.quotas.isNullOrEmpty())
        {
            return false;
        }

        DateTime minDeadline = DateTime.MaxValue;
        foreach (var q in project.quotas)
        {
            if (!q.deadline.isNullOrEmpty())
            {
                DateTime quotedDeadline = DateTime.Parse(q.deadline);
                if (quotedDeadline.isBefore(minDeadline))
                {
                    minDeadline = quotedDeadline;
                }
            }
        }

        return minDeadline.isBefore(DateTime.Now);
    }

    public static bool IsVpmPlanExceeded(this Project project)
    {
        return project.IsTimeTravelsPerWaypointLimitExceeded() || project.IsWaypointsLimitExceeded();
    }

    public static bool IsVpmPlanNearlyExceeded(this Project project)
    {
        return project.IsTimeTravelsPerWaypointLimitNearlyExceeded() || project.IsWaypointsLimitNearlyExceeded();
    }

    public static bool IsVpmPlanLimitReached(this Project project)
    {
        return project.IsTimeTravelsPerWaypointLimitReached() || project.IsWaypointsLimitReached();
    }

    public static bool IsVpmTrackingAvailable(this Project project)
    {
        // Tracking needs quota data; without quotas every limit below is 0.
        return !project.quotas.isNullOrEmpty();
    }

    // number_of_waypoint_timetravel = 3
    public static bool IsTimeTravelsPerWaypointLimitReached(this Project project)
    {
        // Reached means the highest used count equals the limit and the limit is above 1: limit 3
        // with a waypoint using 3 gives true.
        var projectTimeTravelsPerWaypointLimit = project.GetProjectTimeTravelsPerWaypointLimit();
        return projectTimeTravelsPerWaypointLimit == project.GetUsedMaxTimeTravelsPerWaypoint() &&
               projectTimeTravelsPerWaypointLimit > 1;
    }

    // number_of_waypoint_timetravel (limit) = 3, used at most 4 -> exceeded
    public static bool IsTimeTravelsPerWaypointLimitExceeded(this Project project)
    {
        var projectTimeTravelsPerWaypointLimit = project.GetProjectTimeTravelsPerWaypointLimit();
        // A limit of 0 means no quota, so nothing counts as exceeded.
        if (projectTimeTravelsPerWaypointLimit == 0)
        {
            return false;
        }

        return project.GetUsedMaxTimeTravelsPerWaypoint() >
               projectTimeTravelsPerWaypointLimit;
    }

    public static bool IsTimeTravelsPerWaypointLimitNearlyExceeded(this Project project)
    {
        // At least 90% of the limit but below it: with limit 10, 9 gives true and 10 gives false.
        // With limit 3 no whole count falls in [2.7, 3), so only reached or exceeded can apply;
        // with limit 0 this is always false.
        var usedMaxTimeTravelPerWaypoint = project.GetUsedMaxTimeTravelsPerWaypoint();
        return usedMaxTimeTravelPerWaypoint >=
               project.GetProjectTimeTravelsPerWaypointLimit() * 0.9f &&
               usedMaxTimeTravelPerWaypoint < project.GetProjectTimeTravelsPerWaypointLimit();
    }

    public static bool IsTimeTravelsPerWaypointWarningIconActive(this Project project)
    {
        // Only shown to users with write permission.
        return (project.IsTimeTravelsPerWaypointLimitNearlyExceeded() ||
                project.IsTimeTravelsPerWaypointLimitExceeded() ||
                project.IsTimeTravelsPerWaypointLimitReached()) && project.hasWritePermission();
    }

    // usedMax
    public static int GetUsedMaxTimeTravelsPerWaypoint(this Project project)
    {
        // Highest per-waypoint capture count over the top-level slides of the project's container.
        var currentUsedMaxTimeTravelsPerWaypoint = 0;
        TourManager.getSlideContainer(project).slides.ForEach(slide =>
        {
            var usedMaxCaptureSum = slide.GetUsedMaxCapturesPerWaypoint();
            if (currentUsedMaxTimeTravelsPerWaypoint < usedMaxCaptureSum)
            {
                currentUsedMaxTimeTravelsPerWaypoint = usedMaxCaptureSum;
            }
        });
        return currentUsedMaxTimeTravelsPerWaypoint;
    }

    public static int GetProjectTimeTravelsPerWaypointLimit(this Project project)
    {
        if (project.quotas.isNullOrEmpty())
        {
            return 0;
        }

        // First quota with identifier timetravel_on_waypoint; 0 when missing.
        var matchingQuota = project.quotas.Find(quota => quota.identifier == "timetravel_on_waypoint");
        return matchingQuota?.limit ?? 0;
    }

    public static bool IsWaypointsLimitReached(this Project project)
    {
        // Same rule as the time travel limit: equal to the limit and the limit above 1.
        var projectWaypointsLimit = project.GetProjectWaypointsLimit();
        return projectWaypointsLimit == project.GetSumOfUsedWaypoints() &&
               projectWaypointsLimit > 1;
    }

    public static bool IsWaypointsLimitExceeded(this Project project)
    {
        var projectWaypointsLimit = project.GetProjectWaypointsLimit();
        if (projectWaypointsLimit == 0)
        {
            return false;
        }

        return project.GetSumOfUsedWaypoints() > projectWaypointsLimit;
    }

    public static bool IsWaypointsLimitNearlyExceeded(this Project project)
    {
        // Same 90% band as for time travels, applied to the waypoint count.
        var sumOfUsedWaypoints = project.GetSumOfUsedWaypoints();
        return sumOfUsedWaypoints >= project.GetProjectWaypointsLimit() * 0.9f &&
               sumOfUsedWaypoints < project.GetProjectWaypointsLimit();
    }

    /// <summary>
    /// we want to show only when the project has write permission so that shared people can not see
    /// the warning
    /// </summary>
    /// <param name="project">project whose waypoint limit needs to be checked</param>
    /// <returns>whether waypoint warning icon should be active</returns>
    public static bool IsWaypointsWarningIconActive(this Project project)
    {
        return (project.IsWaypointsLimitExceeded() || project.IsWaypointsLimitNearlyExceeded() ||
                project.IsWaypointsLimitReached()) && project.hasWritePermission();
    }

    /// <summary>
    /// obtains the sum of waypoints within a project to match with plan
    /// </summary>
    /// <param name="project">project whose waypoint needs to be determined</param>
    /// <returns>sum of all waypoints used</returns>
    public static int GetSumOfUsedWaypoints(this Project project)
    {
        var waypointsSum = 0;
        // Adds up CountUsedWaypointsForVpm of each top-level slide.
        TourManager.getSlideContainer(project).slides.ForEach(slide =>
        {
            waypointsSum += slide.CountUsedWaypointsForVpm();
        });
        return waypointsSum;
    }

    public static int GetProjectWaypointsLimit(this Project project)
    {
        if (project.quotas.isNullOrEmpty())
        {
            return 0;
        }

        // First quota with identifier waypoint; 0 when missing.
        var matchingQuota = project.quotas.Find(quota => quota.identifier == "waypoint");
        return matchingQuota?.limit ?? 0;
    }

    /// <summary>
    /// stores quotas information to path for it's associated project
    /// </summary>
    /// <param name="project">project to which quotas belong</param>
    public static void SaveProjectQuotasToFile(this Project project)
    {
        // Writes the quotas to project-quotas.json, the file GetProjectQuotasFile and
        // LoadProjectQuotasFile use.
        project.getProjectFolder().getChild("project-quotas.json").saveToJsonFile(project.quotas);
    }

    /// <summary>
    /// obtains the file where quotas are stored
    /// </summary>
    /// <param name="project">project that needs info regarding quotas</param>
    /// <returns>a file as identified by slideHunt</returns>
    public static FileX GetProjectQuotasFile(this Project project)
    {
        return project.getProjectFolder().getChild("project-quotas.json");
    }

    /// <summary>
    /// sets quotas for the current project
    /// </summary>
    /// <param name="project">project whose quotas are to be modified</param>
    public static void LoadProjectQuotasFile(this Project project)
    {
        // Replaces the in-memory quotas with the file content.
        project.quotas = project.GetProjectQuotasFile().loadJsonFile<List<Quotas>>();
    }
}
