/*
 * Prepares slide containers and slides that come from the plugin for upload, and merges them into
 * containers that already exist. The label helpers reset each slide to 360 or floorplan attributes
 * and attach one used label. addSlidesIntoExistingSlideContainer matches each incoming slide to an
 * existing one by sId or by navisworksGuid metadata. An unmatched slide is appended. A matched
 * slide is either added to a floorplan as a hotspot or attached as a time-travel child.
 * replaceLabel renames a label across the container and its whole slide tree.
 * downloadClickedProject fetches a remote project into a folder through nested callbacks, writing
 * projectDescr.json and slides.json, which the two download checks look for.
 */
using System;
using System.Linq;
using UcHoloplayer.DataModel;
using UcRest;
using RenraVo.SimpleUi.Util;

public static class RevitProjectExtension {

    /// <summary>
    /// Replaces the container's settings, premium and labels with defaults plus one "BIM model"
    /// label built from proj.creatorId, then prepares every top-level slide with that label.
    /// Returns without changes when there is no container or it has no slides.
    /// </summary>
    internal static void prepareSlideContainer(this Project proj) {
        SlideContainer sc = ZentaFen.TourManager.getSlideContainer(proj);
        if (sc == null || sc.slides.isNullOrEmpty()) return;

        sc.settings = HoloModelExtensions.getDefaultSettings();
        sc.premium = HoloModelExtensions.getDefaultPremium();
        sc.labels = new Labels();
        sc.labels.allowedToUse = new System.Collections.Generic.List<Label>();
        sc.labels.allowedToUse.Add(HoloModelExtensions.createNewLabel("BIM model", proj.creatorId));
        // Index 0 is the label added above, because allowedToUse was just recreated holding only
        // that element.
        for (int i = 0; i < sc.slides.Count; i++) {
            Slide slide = sc.slides[i];
            slide.setParent(sc);
            if (slide.floorplanDetails == null) {
                slide.set360Attributes(sc.labels.allowedToUse[0]);
            }
            else {
                slide.setFloorplanAttribute(sc.labels.allowedToUse[0]);
            }
        }
    }

    /// <summary>
    /// Unlike the extension overload, this keeps the parent's existing settings, premium and labels
    /// and only fills in the ones that are null. It then appends a new label of labelType. The
    /// plugin slides are reparented to pluginSlideContainer, not to the parent, so
    /// pluginSlideContainer must be non-null.
    /// </summary>
    public static void prepareSlideContainer(SlideContainer parentSlideContainer, SlideContainer pluginSlideContainer, string label, string labelType, string creatorId) {
        if (parentSlideContainer == null) return;

        if (parentSlideContainer.settings == null)
            parentSlideContainer.settings = HoloModelExtensions.getDefaultSettings();
        if (parentSlideContainer.premium == null)
            parentSlideContainer.premium = HoloModelExtensions.getDefaultPremium();
        if (parentSlideContainer.labels == null)
            parentSlideContainer.labels = new Labels();
        if (parentSlideContainer.labels.allowedToUse == null)
            parentSlideContainer.labels.allowedToUse = new System.Collections.Generic.List<Label>();

        Label zenterioLabel = HoloModelExtensions.createNewLabel(label, creatorId);
        zenterioLabel.type = labelType;
        parentSlideContainer.labels.allowedToUse.Add(zenterioLabel);
        if (!pluginSlideContainer.slides.isNullOrEmpty()) {
            prepeareSlides(pluginSlideContainer, pluginSlideContainer.slides, zenterioLabel);
        }
    }

    /// <summary>
    /// A null newLabel still resets each slide's attributes, but no used label is written, because
    /// addUsedLabel ignores null. slides must be non-null.
    /// </summary>
    public static void prepeareSlides(SlideContainer parentSlideContainer, System.Collections.Generic.List<Slide> slides, Label newLabel = null) {
        for (int i = 0; i < slides.Count; i++) {
            Slide slide = slides[i];
            slide.setParent(parentSlideContainer);
            if (slide.floorplanDetails == null) {
                slide.set360Attributes(newLabel);
            }
            else {
                slide.setFloorplanAttribute(newLabel);
            }
        }
    }

    /// <summary>
    /// Only sets the parent. Slide attributes and labels are left untouched.
    /// </summary>
    public static void setParentSlideContainer(SlideContainer parentSlideContainer, System.Collections.Generic.List<Slide> slides) {
        if (parentSlideContainer == null || slides.isNullOrEmpty()) return;
        for (int i = 0; i < slides.Count; i++) {
            slides[i].setParent(parentSlideContainer);
        }
    }

    /// <summary>
    /// Marks the slide as a floorplan, stamped with the current time, and gives every direct child
    /// node 360 attributes with the same label. Grandchildren are not visited.
    /// </summary>
    static void setFloorplanAttribute(this Slide slide, Label parentLabel) {
        slide.setTimeStamp(System.DateTime.Now);
        slide.slideDescription = "";
        slide.slideType = "floorplan";
        slide.markerType = "-1";
        slide.addUsedLabel(parentLabel);
        if (slide.slideNodesV2.isNullOrEmpty()) return;

        for (int i = 0; i < slide.slideNodesV2.Count; i++) {
            slide.slideNodesV2[i].set360Attributes(parentLabel);
        }
    }

    /// <summary>
    /// Replaces the slide's whole Labels object, so any labels it had before are dropped and used
    /// holds only parentLabel. For "ar" slides allowedToUse is also cleared. A null label leaves
    /// the slide unchanged.
    /// </summary>
    static void addUsedLabel(this Slide slide, Label parentLabel) {
        if(parentLabel != null) {
            slide.labels = new Labels();
            slide.labels.used = new System.Collections.Generic.List<Label>();
            slide.labels.used.Add(parentLabel);
            if (slide.slideType == "ar") {
                slide.labels.allowedToUse = null;
            }
        }
    }

    static void set360Attributes(this Slide slide, Label parentLabel) {
        // The sId is saved across the default reset and restored afterwards, so the slide keeps
        // the id that containers and floorplan hotspots use to find it.
        long sId = slide.sId;
        slide.setDefault360SlideAttributes();
        slide.sId = sId;
        slide.markerType = "TYPE_CUBE";
        slide.markerV3.setDefaultMarkerV3CubeMapAttributes();
        slide.markerV3.name = slide.slideName;
        if (parentLabel != null) {
            slide.addUsedLabel(parentLabel);
        }
    }

    /// <summary>
    /// The steps run strictly in order: project metadata, then the slide JSON, then the selected
    /// assets. Each step starts from the previous step's success callback. Progress goes 0, 5, 50,
    /// 75, 100. onDownloaded runs only on full success and only after the project JSON has been
    /// saved.
    /// </summary>
    public static void downloadClickedProject(Project clickedProj, FileX projFolder, System.Action<Project> onDownloaded) {
        TaskQueueV3<bool> downloadQueue = new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler(3));
        ProgressScreen.showProgress("downloading project", 0, true, null, 30000);
        ProgressScreen.showProgress("downloading project", 5, true, null, 30000);
        LoadProjectExtension.downloadRemoteHoloProject(clickedProj, resp => {
            // With no project data the progress bar is completed and the method stops. The status
            // is unchanged and onDownloaded is never called.
            if (resp.data == null) {
                ProgressScreen.showProgress("downloading project", 100, true, null, 30000);
                Log.e("FIXME");
                return;
            }
            // From here on, the callbacks and onDownloaded receive the server's Project object,
            // not the instance that was passed in.
            clickedProj = resp.data;
            // The folder is wiped and recreated only after metadata has arrived, so a failed
            // metadata request leaves the previous local copy untouched.
            FileXExtensions.aEx_delete(projFolder, true);
            projFolder.createDir();
            projFolder.getChild("projectDescr.json", true).saveToJsonFile(resp.data);
            ProgressScreen.showProgress("downloading project", 50, true, null, 30000);
            clickedProj.status = HoloStatus.DOWNLOADING;
            SyncExtensions.downloadNeededSlideJsonV2(clickedProj, projFolder, downloadQueue, sc => {
                projFolder.getChild("slides.json", true).saveToJsonFile(sc);
                clickedProj._jwSlideContainer = sc;
                clickedProj._projectPathV2 = projFolder;
                ProgressScreen.showProgress("downloading project", 75, true, null, 30000);
                // Asset errors are only logged here and do not set a failed status.
                SyncExtensions.downloadSelectedAssetsProject(clickedProj, downloadQueue, assetError => {
                    Log.e(assetError);
                }, true, () => {
                    ProgressScreen.showProgress("downloading project", 100, true, null, 30000);
                    // Any exception from registering the loader is caught and ignored, so the
                    // status update and the save below still run.
                    try {
                        SlideNodesLoaderExtensions.registerSlideNodesLoaderProvider(clickedProj, clickedProj._jwSlideContainer);
                    }
                    catch {
                    }
                    clickedProj.status = HoloStatus.DOWNLOADED;
                    HoloManagerExtensions.saveToJson(clickedProj, saved => {
                        onDownloaded.InvokeIfNotNull(clickedProj);
                    });
                    if (SystemHelper.isRunningInUnityEditor()) {
                        LoadProjectExtension.getProjectFolder(clickedProj, true).openInExternalApp();
                    }
                });
            }, slidesError => {
                // A slide download failure marks the project DOWNLOAD_FAILED. The asset step and
                // onDownloaded are skipped.
                clickedProj.status = HoloStatus.DOWNLOAD_FAILED;
                Log.e(slidesError);
            });
        }, (projectError, err) => {
            // A metadata request failure also marks DOWNLOAD_FAILED and leaves the folder as it
            // was.
            clickedProj.status = HoloStatus.DOWNLOAD_FAILED;
            Log.e(projectError);
        });
    }

    /// <summary>
    /// True only when projectDescr.json exists as well, so a folder holding only slides.json does
    /// not count as downloaded.
    /// </summary>
    static bool isSlideContainerDownloaded(Project clickedProj, FileX projFolder) {
        if (!isProjectDownloaded(clickedProj, projFolder)) return false;
        return FileXExtensions.isNotNullAndExists(projFolder.getChild("slides.json", true));
    }

    static bool isProjectDownloaded(Project clickedProj, FileX projFolder) {
        if (!FileXExtensions.isNotNullAndExists(projFolder)) return false;
        return FileXExtensions.isNotNullAndExists(projFolder.getChild("projectDescr.json", true));
    }

}
/// <summary>
/// Static helpers for reading launch intents, creating a draft project from a slide container file,
/// choosing the newest label and merging plugin slides into an existing container.
/// </summary>
public class RevitPluginHelper {

    /// <summary>
    /// A navisworksGuid equal to this value never counts as a match in the lookups below.
    /// </summary>
    const string defaultGUID = "00000000-0000-0000-0000-000000000000";

    /// <summary>
    /// The callback is invoked exactly once: with the file from the first intent that carries
    /// "-holoPath=", or with null when there are no intents or none of them matches.
    /// </summary>
    internal static void checkCurrentIntentsForValidHoloFile(System.Action<FileX> openRevitSlidecontainerFile) {
        string[] intents = IntentFilter.instance().getCurrentIntents();
        if (intents.isNullOrEmpty()) {
            openRevitSlidecontainerFile.InvokeIfNotNull(null);
            return;
        }
        foreach (string intent in intents) {
            if (checkIntentForValidSlidecontainerRevit(intent, openRevitSlidecontainerFile)) return;
        }
        openRevitSlidecontainerFile.InvokeIfNotNull(null);

    }

    /// <summary>
    /// onLoggedIn fires only for a non-null user, and only after that user has been set as the
    /// logged-in user.
    /// </summary>
    public static void checkCurrentIntentsForValidJsession(string intent, System.Action<UcHoloplayer.DataModel.HoloUser> onLoggedIn) {
        UcHoloplayer.UI.UserManager.checkItentForUsersJSession(intent, (loggedinUser => {
            if (loggedinUser != null) {
                UcHoloplayer.UI.UserManager.Instance.setLoggedInUser(loggedinUser);
                onLoggedIn.InvokeIfNotNull(loggedinUser);
            }
        }));
    }

    static bool checkIntentForValidSlidecontainerRevit(string intent, System.Action<FileX> openRevitSlidecontainerFile) {
        if (intent.isNullOrEmpty()) return false;

        // Everything after the marker is URL-unescaped before the FileX is built. For example,
        // "-holoPath=a%20b.json" yields the file "a b.json".
        if (intent.Contains("-holoPath=")) {
            FileX revitSlidecontainerFile = new FileX(System.Uri.UnescapeDataString(intent.SubstringAfter("-holoPath=")));
            openRevitSlidecontainerFile.InvokeIfNotNull(revitSlidecontainerFile);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Both names use the same timestamp t, so they always describe the same moment. The file name
    /// uses a four-digit year and the display name a two-digit year. The project's path is the
    /// slide file's directory, and the project is persisted with updateJson before it is returned.
    /// </summary>
    internal static UcHoloplayer.DataModel.Project createNewProject(FileX slideContainerFile, UcHoloplayer.DataModel.HoloUser user) {
        SlideContainer sc = slideContainerFile.loadJsonFile<SlideContainer>();
        Project proj = new Project();
        System.DateTime t = System.DateTime.Now;
        proj.projectFileName = "HB-" + t.ToString("yyyy-MM-dd-HH-mm-ss");
        proj.name = "HB-" + t.ToString("yy-MM-dd-HH-mm-ss");
        proj.description = "Project created with Zenterio Uploader";
        proj.creatorId = user.userId;
        proj.originalCreatorId = proj.creatorId;
        proj._projectPathV2 = slideContainerFile.parentDir;
        proj.status = UcHoloplayer.DataModel.HoloStatus.DRAFT;
        proj.createdAt = DateTimeExtention.toUnixTimestamp(t);
        proj.accessLevel = "unlisted";
        proj.setSlideContainer(sc);
        HoloManagerExtensions.updateJson(proj);
        return proj;
    }

    /// <summary>
    /// Returns the label of the given type with the largest createdAt, or null. It sorts ascending
    /// with comparisonLabel, reverses the list and takes the first entry. Either container lacking
    /// slides, or the first one lacking allowed labels, gives null. Only the presence of slides is
    /// read from slideContainerFromPlugin.
    /// </summary>
    public static Label getTheLastUsedLabel(SlideContainer slideContainer, SlideContainer slideContainerFromPlugin, string type = "navisworks") {
        if (slideContainer == null || slideContainer.slides.isNullOrEmpty() || slideContainer.labels == null || slideContainer.labels.allowedToUse == null) {
            return null;
        }

        if (slideContainerFromPlugin == null || slideContainerFromPlugin.slides.isNullOrEmpty()) {
            return null;
        }

        System.Collections.Generic.List<Label> labels = slideContainer.labels.allowedToUse.Where(x => x.type != null && x.type == type).ToList();
        if (!labels.isNullOrEmpty()) {
            labels.Sort(comparisonLabel);
            labels.Reverse();
            return labels.First();
        }
        return null;
    }

    /// <summary>
    /// Looks up the waypoint's summary inside hbSlide's node summaries. A summary without child ids
    /// yields its own matching label. Otherwise the child summary with the latest timeStamp is
    /// chosen and its label is returned.
    /// </summary>
    static Label getAutodeskLabelRecursively(SlideContainer slideContainer, string type, Slide waypointSlide, Slide hbSlide) {
        SlideSummary ss = hbSlide.slideNodesSummary.GetSlideSummary(waypointSlide.sId);
        if (ss != null) {
            if (ss.slideNodeSIds.isNullOrEmpty()) {
                return getAutodeskLabel(slideContainer.labels, ss.usedLabels, type);
            }
            else {
                System.Collections.Generic.List<SlideSummary> childrenWithAutodeskLabel = getAllChildrenWithAutodeskLabel(getAutodeskLabel(slideContainer.labels, ss.usedLabels, type), type, hbSlide, ss);
                if (!childrenWithAutodeskLabel.isNullOrEmpty()) {
                    SlideSummary result = compareRecursively(childrenWithAutodeskLabel, comparison);
                    return getAutodeskLabel(slideContainer.labels, result.usedLabels, type);
                }
            }
        }
        return null;
    }

    /// <summary>
    /// autodeskLabel only gates the result. When it is non-null, every child summary is added
    /// without checking that child's own labels, and when it is null the list is empty.
    /// </summary>
    static System.Collections.Generic.List<SlideSummary> getAllChildrenWithAutodeskLabel(Label autodeskLabel, string type, Slide hbSlide, SlideSummary slideFoundSlideSummary) {
        System.Collections.Generic.List<SlideSummary> result = new System.Collections.Generic.List<SlideSummary>();
        for (int i = 0; i < slideFoundSlideSummary.slideNodeSIds.Length; i++) {
            long sId = slideFoundSlideSummary.slideNodeSIds[i];
            SlideSummary ss = hbSlide.slideNodesSummary.GetSlideSummary(sId);
            if (autodeskLabel != null) {
                result.Add(ss);
            }
        }
        return result;
    }

    /// <summary>
    /// A linear scan that replaces the current best whenever largerIsBetter(best, s) is negative,
    /// so it returns the largest entry. With comparison and timestamps 5, 9, 7: 5 is replaced by 9,
    /// and 9 is kept against 7, giving 9. slides must be non-empty.
    /// </summary>
    public static SlideSummary compareRecursively(System.Collections.Generic.List<SlideSummary> slides, System.Comparison<SlideSummary> largerIsBetter) {
        SlideSummary ss = slides[0];
        foreach (SlideSummary s in slides) {
            if (ss != s) {
                if (largerIsBetter(ss, s) < 0) {
                    ss = s;
                    continue;
                }
            }
        }
        return ss;
    }

    /// <summary>
    /// Returns -1 when x is earlier and 1 otherwise, equal timestamps included.
    /// </summary>
    public static int comparison(SlideSummary x, SlideSummary y) {
        if (x.timeStamp < y.timeStamp) return -1;
        return 1;
    }

    public static int comparisonLabel(Label x, Label y) {
        if (x.createdAt < y.createdAt) return -1;
        return 1;
    }

    /// <summary>
    /// The order of usedLabels decides which label wins. It returns the first allowed label whose
    /// name equals a used name and whose type equals type.
    /// </summary>
    static Label getAutodeskLabel(Labels labels, string[] usedLabels, string type) {
        if (labels == null || labels.allowedToUse.isNullOrEmpty() || usedLabels.isNullOrEmpty()) return null;

        Label foundLabel = null;
        for (int j = 0; j < usedLabels.Length; j++) {
            string lStr = usedLabels[j];
            foreach (Label l in labels.allowedToUse) {
                if (l.name == lStr && isTheSameType(l, type))
                    foundLabel = l;
                if (foundLabel != null) {
                    return foundLabel;
                }
            }
        }
        return foundLabel;
    }

    static bool isTheSameType(Label l, string type) {
        if (l == null || l.type == null) return false;
        return l.type == type;
    }

    /// <summary>
    /// The nesting is flattened first. If the container has no slides, the plugin's slide instances
    /// are added as they are. Otherwise each plugin slide is either appended when nothing matches,
    /// merged into a matching floorplan, or attached as a time-travel child of its match.
    /// </summary>
    public static void addSlidesIntoExistingSlideContainer(SlideContainer sc, SlideContainer scPlugin, Label oldLabel = null) {
        if (sc == null || scPlugin == null || scPlugin.slides.isNullOrEmpty()) return;
        fixNavisworksNestedChildrenBugIfNeeded(sc);

        if (sc.slides == null)
            sc.slides = new System.Collections.Generic.List<Slide>();
        System.Collections.Generic.List<Slide> slidesToAdd = scPlugin.slides;
        if (sc.slides.isNullOrEmpty()) {
            sc.slides.AddRange(slidesToAdd);
            return;
        }

        for (int i = 0; i < slidesToAdd.Count; i++) {
            Slide slide = slidesToAdd[i];
            Slide parentSlideInContainer = getSlideInExistingSlideContainer(sc, slide);

            if (parentSlideInContainer == null) {
                sc.addSlide(slide);
            }
            else {
                if (slide.isFloorplanSlide()) {
                    addFloorplanSlideIfNeeded(sc, parentSlideInContainer, slide, oldLabel);
                }
                else {
                    addTimeTravelChild(parentSlideInContainer, slide, oldLabel);
                }
            }
        }
    }

    /// <summary>
    /// Moves every node deeper than the second level up to the second level. AddRange grows the
    /// list that is being iterated, so appended nodes are visited in the same loop. For A→B→C→D→E:
    /// at B, C's child D is added to B and C is emptied; the loop then reaches D, adds E to B and
    /// empties D.
    /// </summary>
    static void fixNavisworksNestedChildrenBugIfNeeded(SlideContainer sc) {
        if (sc == null || sc.slides.isNullOrEmpty()) return;
        for (int i = 0; i < sc.slides.Count; i++) {
            Slide slide = sc.slides[i];

            if (!slide.slideNodesV2.isNullOrEmpty())
                for (int j = 0; j < slide.slideNodesV2.Count; j++) {
                    Slide slideNode = slide.slideNodesV2[j];
                    if (!slideNode.slideNodesV2.isNullOrEmpty())
                        for (int o = 0; o < slideNode.slideNodesV2.Count; o++) {
                            Slide badSlideNode = slideNode.slideNodesV2[o];
                            if (!badSlideNode.slideNodesV2.isNullOrEmpty()) {
                                slideNode.slideNodesV2.AddRange(badSlideNode.slideNodesV2);
                                badSlideNode.slideNodesV2 = new System.Collections.Generic.List<Slide>();
                            }
                        }
                }
        }
    }


    static void addFloorplanSlideIfNeeded(SlideContainer sc, Slide parentSlideInContainer, Slide fpSlideToAdd, Label oldLabel) {
        if (fpSlideToAdd == null) return;
        // A floorplan with no nodes is passed as its own node, so the sheet itself is matched
        // against the container.
        if (fpSlideToAdd.slideNodesV2.isNullOrEmpty()) {
            addSlideToFloorplanSlide(sc, parentSlideInContainer, fpSlideToAdd, fpSlideToAdd, oldLabel);
        }
        else {
            for (int i = 0; i < fpSlideToAdd.slideNodesV2.Count; i++) {
                Slide slideNodeToAdd = fpSlideToAdd.slideNodesV2[i];
                addSlideToFloorplanSlide(sc, parentSlideInContainer, fpSlideToAdd, slideNodeToAdd, oldLabel);
            }
        }
    }

    /// <summary>
    /// Acts only when both slides are floorplans. A node that is unknown in the container and not
    /// yet on the sheet brings its plugin hotspot with it. A known node is attached as a
    /// time-travel child: to its parent when that parent is a 360 slide, otherwise to the node
    /// itself. Nothing happens when the match is not under this floorplan.
    /// </summary>
    static void addSlideToFloorplanSlide(SlideContainer sc, Slide fpSlideInZenteRio, Slide fpSlideToAdd, Slide slideNodeToAdd, Label oldLabel) {
        Slide slideNodeInContainer = getSlideInExistingSlideContainer(sc, slideNodeToAdd);
        if (fpSlideInZenteRio.isFloorplanSlide() && fpSlideToAdd.isFloorplanSlide()) {
            if (slideNodeInContainer == null && !isWaypointOnSheet(fpSlideInZenteRio, slideNodeToAdd.sId)) {
                FloorplanItem navisFloorplanItem = fpSlideToAdd.floorplanDetails.getFloorplanItemOfSlide(slideNodeToAdd.sId);
                if (fpSlideInZenteRio.floorplanDetails.hotspotsV2 == null)
                    fpSlideInZenteRio.floorplanDetails.hotspotsV2 = new System.Collections.Generic.List<FloorplanItem>();
                fpSlideInZenteRio.floorplanDetails.hotspotsV2.Add(navisFloorplanItem);
                fpSlideInZenteRio.slideNodesV2.Add(slideNodeToAdd);
            }
            else {
                Slide parentSlideToAdd = slideNodeInContainer == null ? null : LoadProjectExtension.getSlideForId(fpSlideInZenteRio, slideNodeInContainer.sId);
                if (parentSlideToAdd == null) return;
                Slide parentPanoSlideToAdd = parentSlideToAdd.getParentSlide();
                if (parentPanoSlideToAdd == null || !parentPanoSlideToAdd.is360Slide()) {
                    parentPanoSlideToAdd = parentSlideToAdd;
                }
                addTimeTravelChild(parentPanoSlideToAdd, slideNodeToAdd, oldLabel);
            }
        }
    }

    /// <summary>
    /// A location-marker parent is turned into an "ar" sphere slide that takes over the new slide's
    /// marker, labels and metadata. With oldLabel set, existing children carrying that label get
    /// their marker and metadata overwritten instead of a new child being added.
    /// parentSlide.slideNodesV2 must be non-null.
    /// </summary>
    static void addTimeTravelChild(Slide parentSlide, Slide slideToAdd, Label oldLabel) {
        if (parentSlide != null) {
            if (parentSlide.isLocationMarkerSlide()) {
                parentSlide.removeLocationMarker();
                parentSlide.slideType = "ar";
                parentSlide.markerType = "TYPE_SPHERE";
                // Both slides must already have a non-null labels.used list.
                copySlideToHBSlide(slideToAdd, parentSlide);
            }
            else {

                if (oldLabel != null) {
                    for (int i = 0; i < parentSlide.slideNodesV2.Count; i++) {
                        Slide sn = parentSlide.slideNodesV2[i];
                        if (slideHasLabel(sn, oldLabel)) {
                            sn.markerV3 = slideToAdd.markerV3;
                            sn.metadata = slideToAdd.metadata;
                        }
                    }
                }
                else {
                    // The appended child gets a new sId rather than the one it carried in the
                    // plugin container.
                    slideToAdd.sId = Slide.generateNewSlideId();
                    parentSlide.slideNodesV2.Add(slideToAdd);
                }
            }
        }
    }

    /// <summary>
    /// Matches first by sId. Failing that, it scans the top-level slides by navisworksGuid,
    /// checking each top-level slide itself and then its descendants. A top-level slide without
    /// metadata is skipped together with its children. sc.slides must be non-null.
    /// </summary>
    static Slide getSlideInExistingSlideContainer(SlideContainer sc, Slide slide) {
        if (sc == null || slide == null) return null;
        Slide foundSlide = sc.getSlideForId(slide.sId);
        if (foundSlide == null) {
            for (int i = 0; i < sc.slides.Count; i++) {
                Slide panoSlide = sc.slides[i];
                if (panoSlide.metadata != null && slide.metadata != null) {
                    if (panoSlide.metadata.navisworksGuid == slide.metadata.navisworksGuid && slide.metadata.navisworksGuid != defaultGUID) {
                        return panoSlide;
                    }
                    foundSlide = findSlideWithMetadataInChildren(panoSlide, slide.metadata.navisworksGuid);
                    if (foundSlide != null) {
                        return foundSlide;
                    }
                }
            }
        }
        return foundSlide;
    }

    /// <summary>
    /// Depth-first search, returning the first match. Children without metadata are not descended
    /// into.
    /// </summary>
    static Slide findSlideWithMetadataInChildren(Slide slide, string navisworksGuid) {
        if (slide.slideNodesV2 == null || navisworksGuid == defaultGUID) return null;
        for (int i = 0; i < slide.slideNodesV2.Count; i++) {
            Slide slideNode = slide.slideNodesV2[i];
            if (slideNode.metadata != null) {
                if (slideNode.metadata.navisworksGuid == navisworksGuid) {
                    return slideNode;
                }
                Slide foundSlide = findSlideWithMetadataInChildren(slideNode, navisworksGuid);
                if (foundSlide != null) {
                    return foundSlide;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Compares names only. The label type is ignored.
    /// </summary>
    static bool slideHasLabel(Slide sn, Label oldLabel) {
        if (sn == null || sn.labels == null || sn.labels.used.isNullOrEmpty() || oldLabel == null) return false;
        bool found = false;
        sn.labels.used.ForEach(l => {
            if (!found)
                found = l.name == oldLabel.name;
        });
        return found;
    }

    static void copySlideToHBSlide(Slide slideToAdd, Slide parentSlide) {
        parentSlide.markerV3 = slideToAdd.markerV3;
        parentSlide.labels.used.AddRange(slideToAdd.labels.used);
        parentSlide.metadata = slideToAdd.metadata;
    }

    static bool isWaypointOnSheet(Slide parentSlideInContainer, long sId) {
        if (parentSlideInContainer.floorplanDetails.hotspotsV2.isNullOrEmpty()) return false;
        return parentSlideInContainer.floorplanDetails.getFloorplanItemOfSlide(sId) != null;
    }

    /// <summary>
    /// Renames matching labels in allowedToUse and in the used lists of every non-floorplan slide
    /// at any depth. Every match is stamped with one shared timestamp, which makes the renamed
    /// label the newest for getTheLastUsedLabel. Equal names, or a container without labels or
    /// slides, leave everything unchanged.
    /// </summary>
    public static void replaceLabel(SlideContainer slideContainer, string oldLabel, string newLabel) {
        if (slideContainer == null || slideContainer.labels == null || slideContainer.labels.allowedToUse.isNullOrEmpty() || slideContainer.slides.isNullOrEmpty()) return;
        if (oldLabel == newLabel) {
            return;
        }
        else {
            long currentTime = DateTimeExtention.toUnixTimestamp(System.DateTime.Now);
            for (int i = 0; i < slideContainer.labels.allowedToUse.Count; i++) {
                Label l = slideContainer.labels.allowedToUse[i];
                if (l.name == oldLabel) {
                    l.name = newLabel;
                    l.createdAt = currentTime;
                }
            }
            for (int j = 0; j < slideContainer.slides.Count; j++) {
                Slide s = slideContainer.slides[j];
                if (!s.hasLoadedSlideNodes()) {
                    var l = s.slideNodesV2;
                }
                replaceLabelForSlideRecursively(s, oldLabel, newLabel, currentTime);
            }
        }
    }

    static void replaceLabelForSlideRecursively(Slide slide, string oldLabel, string newLabel, long replacingTimestamp) {
        if (slide == null) { return; }
        // Floorplan slides and slides without used labels keep their labels but their children are
        // still visited.
        if (!slide.isFloorplanSlide() && slide.labels != null && !slide.labels.used.isNullOrEmpty()) {
            replaceLabelForSlide(slide, oldLabel, newLabel, replacingTimestamp);
        }
        if (slide.slideNodesV2.isNullOrEmpty()) { return; }
        for (int i = 0; i < slide.slideNodesV2.Count; i++) {
            replaceLabelForSlideRecursively(slide.slideNodesV2[i], oldLabel, newLabel, replacingTimestamp);
        }
    }

    /// <summary>
    /// Labels are edited in place. A Label instance shared with allowedToUse, as
    /// prepareSlideContainer creates, was already renamed by the first loop and no longer matches
    /// oldLabel here.
    /// </summary>
    static void replaceLabelForSlide(Slide slide, string oldLabel, string newLabel, long replacingTimestamp) {
        for (int i = 0; i < slide.labels.used.Count; i++) {
            Label l = slide.labels.used[i];
            if (l.name == oldLabel) {
                l.name = newLabel;
                l.createdAt = replacingTimestamp;
            }
        }
    }



}
