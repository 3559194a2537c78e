/*
 * Receives photos shared into the app and opens them on a project floorplan. handleIntent,
 * registered on the event bus in Awake, pulls a file path out of an incoming URL, loads a
 * ShareContainer from that JSON file and hands it to loadShareContainer. That method resolves the
 * project and floorplan, switches the floorplan manager to photo share mode and shows the
 * floorplan HUD. The manager lives as a component on one named singleton object created by
 * instance, and clearShareData later deletes the shared images and the JSON file.
 */
using System;
using System.Linq;
using UcHoloplayer.UI;
using RenraVo;
using ZentaFen;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcJobWalk;
using UcJobWalk.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// JSON payload of one share: image file paths plus the project and floorplan they belong to. A
/// projectID of -1 with a file name means the project is matched by projectFileName.
/// </summary>
public class ShareContainer{
    public string[] imageURLs;
    public string projectID;
    public string projectFileName;
    public long floorplanID;
    public string notes;
}


public class ShareManager : MonoBehaviour {
    
    const string GO_NAME = "ShareManager";
    // The backend domain of this build: EU builds carry an "eu." application identifier.
    static string API_BASE_URL_BUILD => Application.identifier.StartsWith("eu.") ? "zenterio.eu" : "zenterio.com";

    public ShareContainer shareContainer;

    private string shareFileURL = null;

    /// <summary>
    /// Only forces the singleton to exist, so that Awake registers the intent listener.
    /// </summary>
    public static void syncShare() {
        instance();
    }

    public static ShareManager instance() {
        return Singleton.aEx_GetOrAddGOSingleton(GO_NAME).aEx_GetOrAddComponent<ShareManager>();
    }

    void Awake() {
        EventBus.AddEventListener<string>(gameObject, "OnIntentFilter", handleIntent);
    }

    void OnDestroy() {
        EventBus.RemoveAllEventListeners(gameObject);
    }

    /// <summary>
    /// Needs shareContainer set by an earlier share; shareFileURL stays null until handleIntent
    /// stores a path, after which the JSON file is deleted as well.
    /// </summary>
    public void clearShareData() {
        foreach(var filePath in shareContainer.imageURLs) {
            new FileX(filePath).aEx_delete();
        }
        if(!shareFileURL.isNullOrEmpty()) {
            new FileX(shareFileURL).aEx_delete();
        }
    }

    public void handleIntent(string intent) {
        var usServer = API_BASE_URL_BUILD=="zenterio.com";
        string androidPackage = (usServer? "com.zenterio.jobwalkapp": "eu.torvanor.jobwalkapp");
        // The scheme joins the region's app scheme, "://", the region's package name and
        // ".photoshare".
        var scheme = (usServer? "jobwalkapp": "jobwalkappeu")+"://"+androidPackage+".photoshare";

        if(intent.Contains(scheme)) {
            // Stripping the scheme plus "?filepath=" leaves the path: an intent of
            // scheme?filepath=/data/x.json yields /data/x.json. Replace removes every occurrence,
            // not only a leading one.
            var filepath = intent.Replace(scheme + "?filepath=", "");

            if(filepath.isNullOrEmpty()) {
                return;
            }
            shareFileURL = filepath;
            var shareFile = new FileX(filepath);
            shareContainer = shareFile.loadJsonFile<ShareContainer>();

            try {
                loadShareContainer();
            }
            catch(Exception) {
            }
        }
    }

    /// <summary>
    /// Development helper that shares a fixed image onto the first floorplan of the first project
    /// through the same loadShareContainer path.
    /// </summary>
    public void loadTestShareContainer() {
        var projects = TourManager.loadAllToursV2();
        var project = projects[0];
        TourManager.getSlideContainerAsync(project, slideContainer => {
            var floorplanSlides = slideContainer.getFloorplanSlides();
            shareContainer = new ShareContainer {
                projectID = project.id,
                floorplanID = floorplanSlides[0].sId,
                imageURLs = new string[]{ "/Users/testuser/Desktop/ALF.jpg"}
            };
            loadShareContainer();
        });
    }

    void loadShareContainer() {
        if(shareContainer == null) {
            return;
        }
        var projects = ProjectStatusManager.getTours();
        Project project = null;
        // Projects are held in pairs whose first item is the Project; a -1 id with a file name is
        // matched by file name, and everything else is matched by id.
        if(shareContainer.projectID == "-1" && !shareContainer.projectFileName.isNullOrEmpty()) {
            project = projects.First(t => t.first.projectFileName == shareContainer.projectFileName).first;
        } else {
            project = projects.First(t => t.first.id == shareContainer.projectID).first;
        }

        if(project == null) {
            throw Log.e($"Could not find project with with id={shareContainer.projectID}");
        }

        TourManager.getSlideContainerAsync(project, sc => {
            // The element manager is created for this project only when none exists yet.
            if(IElementManager.instance(project) == null) {
                IElementManager.initIElementManager(project);
            }

            // The callback reads the container again through getSlideContainer rather than using
            // sc.
            var floorplanSlides = TourManager.getSlideContainer(project).getFloorplanSlides();
            if(floorplanSlides.isNullOrEmpty()) {
                return;
            }
            
            // The floorplan is matched on sId against the shared floorplanID.
            var floorplan = floorplanSlides.Find(f => f.sId == shareContainer.floorplanID);
            if(floorplan == null) {
                throw Log.e($"could not find floorplan with with id={shareContainer.floorplanID}");
            }

            FloorplanManagerV2.instance(true).setMode(FloorplanManagerV2.Mode.photo2dShare, 0);
            // A floorplan without loaded nodes gets the V2 loader registered; if slideNodesV2 is
            // still null after that, the provider is removed again.
            if(!floorplan.hasLoadedSlideNodes()) {
                project.registerSlideNodesLoaderProviderV2();
            }
            if(floorplan.slideNodesV2 == null) {
                project.unregisterSlideNodesLoaderProvider();
            }

            // The photo share mode is already set when the HUD is shown.
            var floorplanHud = SimpleUiScreen.getOrAddScreen("JwaFloorplanHudV3");
            floorplanHud.show(new JwaFloorplanHudV3(project, TourManager.getSlideContainer(project), floorplan), false);
        });
    }
}
