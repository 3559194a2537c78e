/*
 * Connects a plugin's exported slide container to the app's project data and merges the two. It
 * reads the current intents to find a slide container file path or a user session, and builds a
 * new Project from such a file. It matches plugin slides against an existing project container by
 * sId or by navisworksGuid metadata, then nests them as time-travel children or floorplan
 * waypoints. It also picks labels by type and creation time and renames labels across the slide
 * tree. The containers passed in are changed in place, and several methods read slideNodesV2 first
 * so the child lists are loaded before the tree is walked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;


public static partial class RevitPluginHelper
{
    public static string REVIT_PLUGIN_APP_NAME = "holorevitplugin";
    /// <summary>
    /// isRevitBuild matches this string anywhere in Unity's data path, not only as a whole folder
    /// name.
    /// </summary>
    public static string REVIT_FOLDER_NAME = "/ZenteRioRevitPlugin";
    /// <summary>
    /// Slides whose navisworksGuid equals this value are never matched by GUID in
    /// getSlideInExistingSlideContainer or findSlideWithMetadataInChildren.
    /// </summary>
    private static string defaultGUID = "00000000-0000-0000-0000-000000000000";

    /// <summary>
    /// The label type comes only from isRevitBuild: "revit" when the data path contains
    /// REVIT_FOLDER_NAME, otherwise "navisworks".
    /// </summary>
    internal static string getPluginLabel()
    {
        if (!isRevitBuild())
            return "navisworks";
        else
            return "revit";
    }

    public static bool isRevitBuild()
    {
        return Application.dataPath.Contains(REVIT_FOLDER_NAME);
    }

    /// <summary>
    /// The callback runs at most once. It gets the file from the first intent carrying
    /// "-holoPath=", or null when there are no intents or none match.
    /// </summary>
    internal static void checkCurrentIntentsForValidHoloFile(Action<FileX> openRevitSlidecontainerFile)
    {
        string[] intents = IntentFilter.instance().getCurrentIntents();
        if (intents.isNullOrEmpty())
        {
            openRevitSlidecontainerFile.InvokeIfNotNull(null);
            return;
        }

        foreach (string i in intents)
        {
            var result = checkIntentForValidSlidecontainerRevit(i, openRevitSlidecontainerFile);
            // Stopping at the first match keeps a later matching intent from opening a second
            // file.
            if (result) { return; }
        }
        openRevitSlidecontainerFile.InvokeIfNotNull(null);
    }

    /// <summary>
    /// Turns the callback-based session check into an awaitable result. The callback completes the
    /// TaskCompletionSource with the user, or with null, and on success also stores that user as
    /// the logged-in user.
    /// </summary>
    public static async Task<HoloUser> checkCurrentIntentsForValidJsession(string intent)
    {
        TaskCompletionSource<HoloUser> taskSource = new TaskCompletionSource<HoloUser>();
        await UserManager.checkItentForUsersJSession(intent,
          (loggedinUser) =>
          {
              if (loggedinUser != null)
              {
                  UserManager.Instance.setLoggedInUser(loggedinUser);

                  taskSource.SetResult(loggedinUser);
              }
              else
              {
                  taskSource.SetResult(null);
              }
          }
          );
        return await taskSource.Task;
    }

    private static bool checkIntentForValidSlidecontainerRevit(string i, Action<FileX> openRevitSlidecontainerFile)
    {
        if (i.isNullOrEmpty()) { return false; }

        // The path is everything after the marker, URL-unescaped, so "-holoPath=C%3A%2Fa.json"
        // yields "C:/a.json". The FileX is built and passed on without first checking that the
        // file exists.
        if (i.Contains("-holoPath="))
        {
            var file = new FileX(Uri.UnescapeDataString(i.SubstringAfter("-holoPath=")), true);
            openRevitSlidecontainerFile.InvokeIfNotNull(file);
            return true;
        }
        return false;
    }

    /// <summary>
    /// user must be non-null because its userId is read. Both names come from one DateTime.Now, so
    /// the file name (four-digit year) and the display name (two-digit year) always describe the
    /// same instant.
    /// </summary>
    internal static Project createNewProject(FileX slideContainerFile, HoloUser user)
    {
        SlideContainer sc = slideContainerFile.loadJsonFile<SlideContainer>();
        var project = new Project();
        DateTime now = DateTime.Now;
        project.projectFileName = "HB-" + now.ToString("yyyy-MM-dd-HH-mm-ss");
        project.name = "HB-" + now.ToString("yy-MM-dd-HH-mm-ss");
        project.description = Tex.t("Project created with Zenterio Uploader");
        project.creatorId = user.userId;
        project.originalCreatorId = project.creatorId;
        // The project lives in the folder that holds the slide container file.
        project._projectPathV2 = slideContainerFile.parentDir;
        project.status = HoloStatus.Inactive;
        project.createdAt = now.toUnixTimestamp();
        project.accessLevel = "unlisted";
        project.setSlideContainer(sc);
        // Called last so the serialized project reflects every field set above, including the
        // slide container.
        project.updateJson();
        return project;
    }

    /// <summary>
    /// Returns true as soon as any plugin slide's sId exists in the project container. For a plugin
    /// floorplan slide it also checks its direct children, one level deep only. If either container
    /// is null or has no slides, the result is false.
    /// </summary>
    public static bool WasAlignmentDone(this SlideContainer projectSlideContainer, SlideContainer pluginSlideContainer)
    {
        if (projectSlideContainer == null || projectSlideContainer.slides.isNullOrEmpty())
            return false;
        if (pluginSlideContainer == null || pluginSlideContainer.slides.isNullOrEmpty())
            return false;

        for (int i = 0; i < pluginSlideContainer.slides.Count; i++)
        {
            var scSlide = pluginSlideContainer.slides[i];
            if (projectSlideContainer.getSlideForId(scSlide.sId) != null)
                return true;
            else if (scSlide.isFloorplanSlide() && !scSlide.slideNodesV2.isNullOrEmpty())
            {
                for (int j = 0; j < scSlide.slideNodesV2.Count; j++)
                {
                    var scChildSlide = scSlide.slideNodesV2[j];
                    if (projectSlideContainer.getSlideForId(scChildSlide.sId) != null)
                        return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// slideContainerFromPlugin is only used as a guard. Labels of the given type are sorted
    /// ascending by createdAt and then reversed, so the newest comes first: createdAt 10, 30, 20
    /// sorts to 10, 20, 30, reverses to 30, 20, 10, and the label with 30 is returned.
    /// </summary>
    public static Label getTheLastUsedLabel(SlideContainer slideContainer, SlideContainer slideContainerFromPlugin, string type = "navisworks")
    {
        if (slideContainer == null || slideContainer.slides.isNullOrEmpty() || slideContainer.labels == null || slideContainer.labels.allowedToUse == null)
            return null;
        if (slideContainerFromPlugin == null || slideContainerFromPlugin.slides.isNullOrEmpty())
            return null;

        var allSameTypeLabels = slideContainer.labels.allowedToUse.Where(x => x.type != null && x.type == type).ToList();

        if (!allSameTypeLabels.isNullOrEmpty<Label>())
        {
            allSameTypeLabels.Sort(RevitPluginHelper.comparisonLabel);
            allSameTypeLabels.Reverse();
            return allSameTypeLabels.First();
        }
        return null;
    }


    /// <summary>
    /// Finds waypointSlide's summary inside hbSlide. A summary with no child ids yields its own
    /// label of the given type. Otherwise the child summary with the latest timeStamp decides the
    /// label. With no summary, or no children collected, the result is null.
    /// </summary>
    private static Label getAutodeskLabelRecursively(SlideContainer slideContainer, string type, Slide waypointSlide, Slide hbSlide)
    {
        var slideFoundSlideSummary = hbSlide.slideNodesSummary.GetSlideSummary(waypointSlide.sId);
        if (slideFoundSlideSummary != null)
        {
            if (slideFoundSlideSummary.slideNodeSIds.isNullOrEmpty())
            {
                return getAutodeskLabel(slideContainer.labels, slideFoundSlideSummary.usedLabels, type);
            }
            else
            {

                var children = getAllChildrenWithAutodeskLabel(getAutodeskLabel(slideContainer.labels, slideFoundSlideSummary.usedLabels, type),
                    type, hbSlide, slideFoundSlideSummary);
                if (!children.isNullOrEmpty())
                {
                    var slideSummary = compareRecursively(children, comparison);
                    return getAutodeskLabel(slideContainer.labels, slideSummary.usedLabels, type);
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Whether a child is included depends only on autodeskLabel. The result holds every child
    /// summary listed in slideNodeSIds, in order, or is empty when autodeskLabel is null.
    /// </summary>
    private static List<SlideSummary> getAllChildrenWithAutodeskLabel(Label autodeskLabel, string type, Slide hbSlide, SlideSummary slideFoundSlideSummary)
    {
        List<SlideSummary> ssummaries = new List<SlideSummary>();
        for (int i = 0; i < slideFoundSlideSummary.slideNodeSIds.Length; i++)
        {
            var slideNodeSid = slideFoundSlideSummary.slideNodeSIds[i];
            var childSlideSummary = hbSlide.slideNodesSummary.GetSlideSummary(slideNodeSid);
            if (autodeskLabel != null) //has autodesk label
            {
                ssummaries.Add(childSlideSummary);
            }
        }
        return ssummaries;
    }

    /// <summary>
    /// A linear scan keeps the element that largerIsBetter ranks highest, so slides must be
    /// non-empty because slides[0] is read. With comparison and timeStamps 5, 9, 7, max moves from
    /// 5 to 9 and stays there.
    /// </summary>
    public static SlideSummary compareRecursively(List<SlideSummary> slides, Comparison<SlideSummary> largerIsBetter)
    {
        SlideSummary max = slides[0];
        foreach (SlideSummary slide in slides)
        {
            // Skipping max itself avoids comparing the first element with itself.
            if (max != slide && largerIsBetter(max, slide) < 0)
            {
                max = slide;
            }
        }
        return max;
    }
    /// <summary>
    /// Never returns 0: equal timeStamps give 1. So in compareRecursively the current maximum is
    /// kept on ties and the earliest of equal entries wins.
    /// </summary>
    public static int comparison(SlideSummary x, SlideSummary y)
    {
        if (x.timeStamp < y.timeStamp)
        {
            return -1;
        }
        return 1;
    }

    /// <summary>
    /// Like comparison, this never returns 0, so the sort does not fix the relative order of labels
    /// with equal createdAt.
    /// </summary>
    public static int comparisonLabel(Label x, Label y)
    {
        if (x.createdAt < y.createdAt)
        {
            return -1;
        }
        return 1;
    }


    /// <summary>
    /// usedLabels are tried in their own order. For each name, allowedToUse is scanned for a label
    /// with that name and the requested type. The first hit is returned, so earlier used names take
    /// priority over later ones.
    /// </summary>
    private static Label getAutodeskLabel(Labels labels, string[] usedLabels, string type)
    {
        if (labels == null || labels.allowedToUse.isNullOrEmpty() || usedLabels.isNullOrEmpty())
            return null;

        Label autodeskLabel = null;
        for (int i = 0; i < usedLabels.Length; i++)
        {
            var label = usedLabels[i];
            foreach (var hollabel in labels.allowedToUse)
            {
                if (hollabel.name == label && isTheSameType(hollabel, type))
                {
                    autodeskLabel = hollabel;
                }
                if(autodeskLabel != null)
                {
                    return autodeskLabel;
                }
            }
        }
        return autodeskLabel;
    }

    /// <summary>
    /// A null label or a label with no type never matches. Otherwise the type must equal the string
    /// exactly, which is case-sensitive.
    /// </summary>
    private static bool isTheSameType(Label l, string type)
    {
        if (l == null || l.type == null) return false;
        return l.type == type;
    }

    /// <summary>
    /// Because the Obsolete error flag is true, any call to this method fails to compile. It first
    /// flattens nested children, then handles each plugin slide in one of three ways: an unmatched
    /// slide is added, a matched floorplan slide gets its waypoints merged, and any other matched
    /// slide becomes a time-travel child.
    /// </summary>
    [Obsolete("Use AutodeskSlideContainerMerger.MergeAutodeskPluginSlideContainerIntoProjectSlideContainer", true)]
    public static void addPluginSlidesIntoExistingZenteRioSlideContainer(SlideContainer sc, SlideContainer scPlugin, Label oldLabel = null)
    {

        if (sc == null || scPlugin == null)
            return;

        if (scPlugin.slides == null || scPlugin.slides.Count == 0)
            return;
        fixNavisworksNestedChildrenBugIfNeeded(sc);
        if (sc.slides == null)
            sc.slides = new List<Slide>();

        var pluginSlides = scPlugin.slides;

        // An empty container takes all plugin slides as they are, with no matching.
        if (sc.slides.isNullOrEmpty())
        {
            sc.slides.AddRange(pluginSlides);
            return;
        }

        for (int i = 0; i < pluginSlides.Count; i++)
        {
            var pluginSlide = pluginSlides[i];
            Slide slideInExistingSlideContainer = getSlideInExistingSlideContainer(sc, pluginSlide);
            if (slideInExistingSlideContainer == null)
            {
                sc.addSlide(pluginSlide);
            }
            else if (pluginSlide.isFloorplanSlide())
            {
                addFloorplanSlideIfNeeded(sc, slideInExistingSlideContainer, pluginSlide, oldLabel);
            }
            else
            {
                addTimeTravelChild(slideInExistingSlideContainer, pluginSlide, oldLabel);
            }
        }
    }

    /// <summary>
    /// Moves grandchildren up one level. If child C holds [G] and G holds [a, b], C ends up with
    /// [G, a, b] and G with an empty list. The inner loop reads Count on every pass, so a and b
    /// appended this way are visited too, and their own children are moved up as well.
    /// </summary>
    public static void fixNavisworksNestedChildrenBugIfNeeded(SlideContainer sc)
    {
        if (sc == null || sc.slides.isNullOrEmpty())
            return;
        for (int i = 0; i < sc.slides.Count; i++)
        {
            var scSlide = sc.slides[i];
            if (scSlide.slideNodesV2NullOrEmpty())
                continue;
            // This read has to happen before the loops below index slideNodesV2.
            if (!scSlide.hasLoadedSlideNodes())
                _ = scSlide.slideNodesV2; //load

            for (int j = 0; j < scSlide.slideNodesV2.Count; j++)
            {
                var scChildSlide = scSlide.slideNodesV2[j];
                if (scChildSlide.slideNodesV2NullOrEmpty())
                    continue;
                for (int k = 0; k < scChildSlide.slideNodesV2.Count; k++)
                {
                    var childInChildSlide = scChildSlide.slideNodesV2[k];

                    if (childInChildSlide.slideNodesV2NullOrEmpty())
                        continue;
                    // Fixing Floorplan only build with nested children instead of flat
                    scChildSlide.slideNodesV2.AddRange(childInChildSlide.slideNodesV2);
                    childInChildSlide.slideNodesV2 = new List<Slide>();
                }
            }
        }
    }

    /// <summary>
    /// A plugin floorplan with no nodes is passed as its own node. Otherwise each node is merged on
    /// its own against the existing floorplan slide.
    /// </summary>
    private static void addFloorplanSlideIfNeeded(SlideContainer sc, Slide parentSlideInContainer, Slide fpSlideToAdd, Label oldLabel)
    {
        if (fpSlideToAdd == null)
        {
            return;
        }

        if (fpSlideToAdd.slideNodesV2NullOrEmpty())
        {
            addSlideToFloorplanSlide(sc, parentSlideInContainer, fpSlideToAdd, fpSlideToAdd, oldLabel);
            return;
        }

        for (int i = 0; i < fpSlideToAdd.slideNodesV2.Count; i++)
        { // add every slide that is not already in the floorplan slide
            var slideNodeToAdd = fpSlideToAdd.slideNodesV2[i];
            addSlideToFloorplanSlide(sc, parentSlideInContainer, fpSlideToAdd, slideNodeToAdd, oldLabel);
        }
    }

    /// <summary>
    /// Does nothing unless both slides are floorplans. An unknown node gets its hotspot copied from
    /// the plugin sheet and is appended as a child, with both lists created when missing. A known
    /// node is found under the existing floorplan, and it or its parent receives the plugin slide
    /// as a time-travel child.
    /// </summary>
    private static void addSlideToFloorplanSlide(SlideContainer sc, Slide fpSlideInZenteRio, Slide fpSlideToAdd, Slide slideNodeToAdd, Label oldLabel)
    {

        var slideInExistingSlideContainer = getSlideInExistingSlideContainer(sc, slideNodeToAdd);
        if (fpSlideInZenteRio.isFloorplanSlide() && fpSlideToAdd.isFloorplanSlide())
        {
            if (slideInExistingSlideContainer == null)
            {
                // Keeps a second hotspot from being added when the sheet already has one for this
                // sId, even though no slide matched.
                if (!isWaypointOnSheet(fpSlideInZenteRio, slideNodeToAdd.sId))
                {
                    var floorplanItemOfSlide = fpSlideToAdd.floorplanDetails.getFloorplanItemOfSlide(slideNodeToAdd.sId);
                    if (fpSlideInZenteRio.floorplanDetails.hotspotsV2 == null)
                        fpSlideInZenteRio.floorplanDetails.hotspotsV2 = new List<FloorplanItem>();
                    fpSlideInZenteRio.floorplanDetails.hotspotsV2.Add(floorplanItemOfSlide);

                    if (fpSlideInZenteRio.slideNodesV2 == null)
                        fpSlideInZenteRio.slideNodesV2 = new List<Slide>();

                    fpSlideInZenteRio.slideNodesV2.Add(slideNodeToAdd);
                }
            }
            else
            {

                var hbSlide = fpSlideInZenteRio.getSlideForId(slideInExistingSlideContainer.sId);
                if (hbSlide != null)
                {
                    Slide parentSlide = hbSlide.getParentSlide();
                    // A 360 parent takes the time-travel child; any other parent is ignored and
                    // the matched slide itself takes it.
                    if (!parentSlide.is360Slide())
                        parentSlide = hbSlide;

                    addTimeTravelChild(parentSlide, slideNodeToAdd, oldLabel);
                }
                else
                    Log.e("Plugin: hbSlide is null");
            }
        }
    }

    /// <summary>
    /// There are three outcomes. A location-marker parent is turned in place into an "ar" sphere
    /// slide that takes the plugin marker, labels and metadata. With oldLabel, every direct child
    /// carrying that label name is overwritten and nothing is added. Otherwise the plugin slide is
    /// appended under a new sId.
    /// </summary>
    private static void addTimeTravelChild(Slide parentSlide, Slide slideToAdd, Label oldLabel)
    {
        if (parentSlide != null)
        {
            if (parentSlide.isLocationMarkerSlide())
            {
                parentSlide.removeLocationMarker();
                parentSlide.slideType = "ar";
                parentSlide.markerType = "TYPE_SPHERE";
                parentSlide.setTimeStamp(DateTime.UtcNow);
                copySlideToHBSlide(slideToAdd, parentSlide);
            }
            else
            {
                if (oldLabel != null)
                {
                    for (int i = 0; i < parentSlide.slideNodesV2.Count; i++)
                    {
                        var slideWithLabel = parentSlide.slideNodesV2[i];
                        if (slideHasLabel(slideWithLabel, oldLabel))
                        {
                            slideWithLabel.markerV3 = slideToAdd.markerV3;
                            slideWithLabel.metadata = slideToAdd.metadata;
                            slideWithLabel.setTimeStamp(ServerDate.getLocalDateTime());
                        }
                    }
                }
                else
                {
                    // The new id is the generated id plus nanoTime(), so the appended slide no
                    // longer shares its sId with the plugin slide.
                    slideToAdd.sId = Slide.generateNewSlideId() + nanoTime();
                    parentSlide.slideNodesV2.Add(slideToAdd);
                }
            }
        }
    }

    private static long nanoTime()
    {
        // Multiplying by 10000 and dividing by TicksPerMillisecond (10000) cancel out, so the
        // result is the raw Stopwatch timestamp times 100. For example, a timestamp of 5 gives
        // 50000 / 10000 * 100 = 500.
        return ((10000L * System.Diagnostics.Stopwatch.GetTimestamp()) / TimeSpan.TicksPerMillisecond) * 100L;
    }

    /// <summary>
    /// Tries an exact sId match first. Failing that, it scans top-level slides in order, and for
    /// each one compares navisworksGuid (ignored when the plugin GUID is the default) and then
    /// searches that slide's descendants. The first hit wins.
    /// </summary>
    public static Slide getSlideInExistingSlideContainer(this SlideContainer sc, Slide slide)
    {
        if (sc == null || slide == null)
            return null;

        var exactMatch = sc.getSlideForId(slide.sId);
        if (exactMatch == null)
        {
            var scSlides = sc.slides;
            for (int i = 0; i < scSlides.Count; i++)
            {
                var scSlide = scSlides[i];
                if (scSlide.metadata != null && slide.metadata != null)
                {
                    if (scSlide.metadata.navisworksGuid == slide.metadata.navisworksGuid && slide.metadata.navisworksGuid != defaultGUID)
                        return scSlide;

                    var childWithMetadata = findSlideWithMetadataInChildren(scSlide, slide.metadata.navisworksGuid);
                    if (childWithMetadata != null)
                        return childWithMetadata;

                }
            }
        }
        return exactMatch;
    }

    /// <summary>
    /// The search is depth-first. Children without metadata are neither matched nor searched, so
    /// their descendants are never reached.
    /// </summary>
    private static Slide findSlideWithMetadataInChildren(Slide slide, string navisworksGuid)
    {
        if (slide.slideNodesV2 == null || navisworksGuid == defaultGUID)
            return null;
        for (int i = 0; i < slide.slideNodesV2.Count; i++)
        {
            var scChildSlide = slide.slideNodesV2[i];
            if (scChildSlide.metadata != null)
            {
                if (scChildSlide.metadata.navisworksGuid == navisworksGuid)
                    return scChildSlide;
                else
                {
                    var found = findSlideWithMetadataInChildren(scChildSlide, navisworksGuid);
                    if (found != null)
                        return found;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Compares names only. Once found is true, later labels cannot reset it, so any single match
    /// is enough.
    /// </summary>
    private static bool slideHasLabel(Slide sn, Label oldLabel)
    {
        if (sn == null || sn.labels == null || sn.labels.used.isNullOrEmpty() || oldLabel == null)
            return false;
        var found = false;
        sn.labels.used.ForEach(l =>
        {
            if (!found)
                found = l.name == oldLabel.name;
        });
        return found;
    }

    /// <summary>
    /// parentSlide.labels and its used list must be non-null. The plugin's used labels are
    /// appended, not merged, so duplicates can appear.
    /// </summary>
    private static void copySlideToHBSlide(Slide slideToAdd, Slide parentSlide)
    {
        parentSlide.markerV3 = slideToAdd.markerV3;
        parentSlide.labels.used.AddRange(slideToAdd.labels.used);
        parentSlide.metadata = slideToAdd.metadata;
    }


    /// <summary>
    /// With no hotspots the answer is false, without a lookup.
    /// </summary>
    private static bool isWaypointOnSheet(Slide parentSlideInContainer, long sId)
    {
        if (parentSlideInContainer.floorplanDetails.hotspotsV2.isNullOrEmpty())
            return false;
        return parentSlideInContainer.floorplanDetails.getFloorplanItemOfSlide(sId) != null;
    }

    /// <summary>
    /// Renames the label in the allowed list and on every slide in the tree. Every renamed label
    /// gets the same fresh createdAt, so it counts as newly created when getTheLastUsedLabel sorts
    /// labels by createdAt.
    /// </summary>
    public static void replaceLabel(SlideContainer slideContainer, string oldLabel, string newLabel)
    {
        if (slideContainer == null || slideContainer.labels == null || slideContainer.labels.allowedToUse.isNullOrEmpty() || slideContainer.slides.isNullOrEmpty())
            return;
        // Renaming a label to its own name returns early, so no createdAt changes.
        if (oldLabel == newLabel)
            return;

        DateTime now = DateTime.Now;
        long replacingTimestamp = now.toUnixTimestamp();
        for (int i = 0; i < slideContainer.labels.allowedToUse.Count; i++)
        {
            Label l = slideContainer.labels.allowedToUse[i];
            if (l.name == oldLabel)
            {
                l.name = newLabel;
                l.createdAt = replacingTimestamp;
            }
        }
        for (int i = 0; i < slideContainer.slides.Count; i++)
        {
            Slide s = slideContainer.slides[i];
            // Nodes are loaded here so the recursion below finds the real child lists.
            if (!s.hasLoadedSlideNodes()) _ = s.slideNodesV2; //load
            replaceLabelForSlideRecursively(s, oldLabel, newLabel, replacingTimestamp);
        }
    }
    private static void replaceLabelForSlideRecursively(Slide slide, string oldLabel, string newLabel, long replacingTimestamp)
    {

        if (slide == null)
            return;
        // A floorplan slide's own labels are left alone, but its children are still visited.
        if (!slide.isFloorplanSlide())
        {
            if (slide.labels != null && !slide.labels.used.isNullOrEmpty())
                replaceLabelForSlide(slide, oldLabel, newLabel, replacingTimestamp);
        }
        if (slide.slideNodesV2NullOrEmpty())
            return;

        for (int i = 0; i < slide.slideNodesV2.Count; i++)
        {
            replaceLabelForSlideRecursively(slide.slideNodesV2[i], oldLabel, newLabel, replacingTimestamp);
        }
    }


    /// <summary>
    /// The caller has already checked that labels.used is non-null and not empty. Every entry with
    /// the old name is renamed, not only the first.
    /// </summary>
    private static void replaceLabelForSlide(Slide slide, string oldLabel, string newLabel, long replacingTimestamp)
    {
        for (int i = 0; i < slide.labels.used.Count; i++)
        {
            Label l = slide.labels.used[i];
            if (l.name == oldLabel)
            {
                l.name = newLabel;
                l.createdAt = replacingTimestamp;
            }
        }
    }



    /// <summary>
    /// slideContainer must be non-null. For each plugin slide whose sId exists in the project
    /// container and whose used labels contain the given label, the project slide takes the plugin
    /// slide's marker and name. Other fields are left unchanged.
    /// </summary>
    internal static void ReplaceSlideWithLabel(SlideContainer slideContainer, SlideContainer slideContainerFromPlugin, Label label)
    {
        if (slideContainerFromPlugin.slides.isNullOrEmpty())
            return;
        foreach (var s in slideContainerFromPlugin.slides)
        {
            var slideForId = slideContainer.getSlideForId(s.sId);
            if (slideForId != null)
                if (slideForId.labels != null && slideForId.labels.used.Contains(label))
                {
                    slideForId.markerV3 = s.markerV3;
                    slideForId.slideName = s.slideName;
                }
        }
    }
}
