using System.IO;
using System.Linq;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;
using Tests.HoloViewer;
using UcJobWalk.SpeedMode;
using UcHoloplayer.DataModel;
using UcJobWalk.Algorithms;
using UcJobWalk.UI;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.XR.ARFoundation;
using Xunit;
using ZentaFen;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class GpsSpeedModeTests
    {
        public GpsSpeedModeTests()
        {
            EngineLoop.reset();
        }

        private static GameObject shown(string name) =>
            Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        // A geo-referenced sheet in a project with the GPS plan shows the GPS toggle; switching
        // it on puts the user marker on the sheet and opens the GPS bar, waiting for a first fix.
        [Fact]
        public void gpsToggleOnAGeoSheetOpensTheGpsBar()
        {
            var picture = Path.Combine(Resources.appRoot, "src/StreamingAssets/UcJobWalk/Test360Camera/360mock.jpg");
            var corners = new[] { new Vector2(47.37f, 8.54f), new Vector2(47.37f, 8.55f), new Vector2(47.36f, 8.55f), new Vector2(47.36f, 8.54f) };
            TourManager.newProject(new FileX(picture), out Project project, "Site map", corners);
            project.features = new ProjectFeatures { jwa_capture_gps = new ProjectFeature { enabled = true } };
            DogWalkTests.openSheet(project);

            shown("LocationButton").GetComponent<Toggle>().isOn = true;

            Assert.NotNull(shown("User Position"));
            Assert.Contains(Object.FindObjectsOfType<Text>(), t => t.text.EndsWith("Loading accuracy..."));
        }

        // On an iPhone whose user has not allowed location, a geo-referenced sheet asks to turn it on in the
        // settings instead of placing the user's marker; Cancel closes the request.
        [Fact]
        public void aGeoSheetOnAnIPhoneWithoutLocationAsksToAllowIt()
        {
            var picture = Path.Combine(Resources.appRoot, "src/StreamingAssets/UcJobWalk/Test360Camera/360mock.jpg");
            System.Threading.Thread.Sleep(1000); // project folders are named by the second (E5 makes one too)
            TourManager.newProject(new FileX(picture), out Project project, "Site map", new[] { new Vector2(8.54f, 47.37f), new Vector2(8.55f, 47.36f) });
            project.features = new ProjectFeatures(); // an online project without the GPS plan
            Application.platform = RuntimePlatform.IPhonePlayer;
            TextWriter console = System.Console.Out, output = new StringWriter();
            JobWalkStart.setupAnalyticsManagers(); // the button's analytics event reads the free storage, as on the phone
            try
            {
                DogWalkTests.openSheet(project);

                Assert.True(EngineLoop.runUntil(() => shown("OpenLocationPermission") != null, 5));
                Assert.Null(shown("User Position"));
                System.Console.SetOut(TextWriter.Synchronized(output));
                ViewerUi.click("OpenLocationPermission");
                EngineLoop.runFrame();
                Assert.Null(shown("Prefab_NoLocationPermissionDialogBox"));
                Assert.Contains("Application.OpenURL: app-settings:", output.ToString());
            }
            finally
            {
                System.Console.SetOut(console);
                UcGoogleAnalytics.AnalyticsHelper.instance(false)?.destroyAnalyticsTracking();
                Application.platform = RuntimePlatform.WindowsPlayer;
            }
        }

        // AR speed mode from the HUD's toggle on a device with AR: the session tracks, the guide
        // leads from the intro through both taps on the sheet while the device is held forward and
        // walked 7 m, the tracking buttons show once the configuration is saved, and walking into
        // the sheet's waypoint moves the user's marker there, counts down on the capture view and
        // takes its photo.
        [Fact]
        public void arSpeedModeCapturesTheWaypointTheUserWalksInto()
        {
            var project = DogWalkTests.newProject();
            var sc = project.getSlideContainer();
            sc.getFloorplanSlides().First().createEmptySlideWithRelativePos(sc, new Float4(0.8f, 0.8f, 0), _ => { });
            var hud = DogWalkTests.openSheet(project);
            PlayerPrefsV2.SetBool("isFirstTimeSpeedmodeUsage", true); // a first use, whatever an earlier test's guide saw
            shown("ARToggle").GetComponent<Toggle>().isOn = true;
            foreach (var step in new[] { "InfoScreen_1:Continue", "InfoScreen_2:Continue", "InfoScreen_3:Button_Letsgo", "Bottom_Popup:GotItButton", "InfoScreen_SettingsUpSheet:GotItButton" })
            {
                var parts = step.Split(':');
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_" + parts[0]) != null, 10), parts[0]);
                ViewerUi.click(parts[1]);
                EngineLoop.runFrame();
            }
            Assert.Equal(ARSessionState.SessionTracking, ARSession.state);
            var arCamera = ARTrackingManager.shared().trackerManager.arCamera.transform;

            setUpTheSheetInTheRoom(hud, arCamera);

            // The user walks to where the waypoint stands in the room.
            EngineLoop.runFramesFor(1);
            var marker = shown("SpeedModeUserMarker").GetComponent<RectTransform>();
            var centre = marker.anchoredPosition;
            arCamera.position = Object.FindObjectOfType<JwaArWaypoint>().transform.position;
            Assert.True(EngineLoop.runUntil(() => ViewerUi.active().Any(g => g.name.EndsWith("ARCaptureViewUI")), 10), "capture view");
            // The user's marker went along from the sheet's centre, where the setup put the user, to the waypoint at 0.8, 0.8.
            Assert.True(EngineLoop.runUntil(() => Vector2.Distance(marker.anchoredPosition, centre * 1.6f) < 0.5f, 5), "marker at " + marker.anchoredPosition);
            var waypoint = sc.getFloorplanSlides().First().slideNodesV2.Single();
            // In time-travel mode the photo is the waypoint's new dated child.
            Assert.True(EngineLoop.runUntil(() => waypoint.slideNodesV2?.Any(c => c.markerV3?.getLatestLocal360Photo()?.localPhotoFile?.exists == true) == true, 20));
        }

        // The AR setup of the sheet: the user taps where they stand, tilts the device, walks 7 m and taps
        // again, then leaves the tips.
        static void setUpTheSheetInTheRoom(JwaFloorplanHudV3 hud, Transform arCamera)
        {
            DogWalkTests.tapSheet(hud);
            ViewerUi.click("BottomSetup_ConfirmButton");
            ViewerUi.click("GotItButton");
            arCamera.rotation = Quaternion.Euler(30, 0, 0);
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_Bottom_Popup_SheetScaling") != null, 10));
            arCamera.position = new Vector3(0, 0, 7);
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_Bottom_Popup_TapCurrentLocation_second_waypoint") != null, 10));
            DogWalkTests.tapSheet(hud);
            ViewerUi.click("BottomSetup_ConfirmButton");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Button_OK") != null, 10));
            ViewerUi.click("Button_OK");
            Assert.True(EngineLoop.runUntil(() => shown("SpeedModeTrackingButton") != null, 10));
            ViewerUi.click("SpeedModeTipsTutorialBackground");
        }

        // A waypoint the user leaves before its countdown ends takes no photo, and the next one the
        // user walks into still takes its photo.
        [Fact]
        public void arSpeedModeStillCapturesAfterTheUserLeftAWaypointDuringItsCountdown()
        {
            var project = DogWalkTests.newProject();
            var sc = project.getSlideContainer();
            sc.getFloorplanSlides().First().createEmptySlideWithRelativePos(sc, new Float4(0.8f, 0.8f, 0), _ => { });
            sc.getFloorplanSlides().First().createEmptySlideWithRelativePos(sc, new Float4(0.2f, 0.8f, 0), _ => { });
            var hud = DogWalkTests.openSheet(project);
            PlayerPrefsV2.SetBool("isFirstTimeSpeedmodeUsage", false); // the guide goes straight to the setup
            shown("ARToggle").GetComponent<Toggle>().isOn = true;
            foreach (var step in new[] { "Bottom_Popup:GotItButton", "InfoScreen_SettingsUpSheet:GotItButton" })
            {
                var parts = step.Split(':');
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_" + parts[0]) != null, 10), parts[0]);
                ViewerUi.click(parts[1]);
                EngineLoop.runFrame();
            }
            var arCamera = ARTrackingManager.shared().trackerManager.arCamera.transform;
            setUpTheSheetInTheRoom(hud, arCamera);
            EngineLoop.runFramesFor(1);

            var waypoints = sc.getFloorplanSlides().First().slideNodesV2;
            Vector3 standsAt(Slide wp) => Object.FindObjectsOfType<JwaArWaypoint>().Single(w => w.slide == wp).transform.position;
            var outside = arCamera.position;
            arCamera.position = standsAt(waypoints[0]);
            EngineLoop.runFramesFor(1);
            arCamera.position = outside;
            EngineLoop.runFramesFor(1);
            arCamera.position = standsAt(waypoints[1]);
            Assert.True(EngineLoop.runUntil(() => waypoints[1].slideNodesV2?.Any(c => c.markerV3?.getLatestLocal360Photo()?.localPhotoFile?.exists == true) == true, 20));
            Assert.Null(waypoints[0].slideNodesV2?.FirstOrDefault(c => c.markerV3?.getLatestLocal360Photo() != null));
        }
    }
}
