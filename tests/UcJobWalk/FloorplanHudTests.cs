using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using CaldaDor.DataModel;
using GalroLia.Osc;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using UcJobWalk;
using UcJobWalk.Osc;
using UcJobWalk.OscApi;
using UcJobWalk.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using GalroLia;
using RenraVo.SimpleUi;
using Tests.HoloViewer;
using ZentaFen;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class FloorplanHudTests
    {
        public FloorplanHudTests()
        {
            EngineLoop.reset();
            MainThread.getInstance(); // the player makes it on loading a scene
        }

        // Unity copies StreamingAssets (the test camera's picture, the link icon) into the player's
        // data folder; the test does that copy.
        internal static void shipSamplePicture()
        {
            foreach (var file in new[] { "Test360Camera/360mock.jpg", "LinkIcon/ic_gotoSlide.png", "LinkIcon/ic_markup.png" })
            {
                var src = Path.Combine(Resources.appRoot, "src/StreamingAssets/UcJobWalk", file);
                var dst = Path.Combine(Application.streamingAssetsPath, "UcJobWalk", file);
                Directory.CreateDirectory(Path.GetDirectoryName(dst));
                File.Copy(src, dst, true);
            }
        }

        // Runs a test as on the player's main thread, where awaits continue on the frame loop (the
        // engine sets its context on a thread that has none, at its first frame, so one frame runs
        // before the test's first click); xunit's context is back afterwards.
        internal static void onTheFrameLoopsContext(Action test)
        {
            var xunitContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            EngineLoop.runFrame();
            try { test(); }
            finally { SynchronizationContext.SetSynchronizationContext(xunitContext); }
        }

        // A local project with one sheet, made as the app makes one from a picked picture.
        internal static Project newLocalProject()
        {
            var png = Path.Combine(Path.GetTempPath(), "plan-" + Guid.NewGuid() + ".png");
            using (var bmp = new Bitmap(400, 200)) bmp.Save(png);
            ProjectStatusManager.getTours();
            // Project folders are named by the second: a fresh one keeps an earlier test's project apart.
            Thread.Sleep(1000);
            TourManager.newProject(new FileX(png), out Project project, "Level 1");
            return project;
        }

        // The test camera, taking its sample picture at once, is the connected camera; the settings'
        // 360 preview after capture is on or off (EnablePreview 1 means no preview).
        internal static void connectTestCamera(bool previewAfterCapture)
        {
            shipSamplePicture();
            Test360Camera.seconds = 0;
            ConnectCamInfoUIV3.connectOscIfNeeded(null, _ => { }, Cam360Manager.TEST360_CONNECTION);
            PlayerPrefs.SetInt("EnablePreview", previewAfterCapture ? 0 : 1);
        }

        internal static JwaFloorplanHudV3 openFirstSheet(Project project)
        {
            // The project details screen sets up the project's 2D-image store before a sheet opens.
            IElementManager.initIElementManager(project);
            var sc = project.getSlideContainer();
            var hud = new JwaFloorplanHudV3(project, sc, sc.getFloorplanSlides().First());
            JobWalkStart.getMainScreen().show(hud);
            Assert.True(EngineLoop.runUntil(() => hud.getFloorplanImage()?.sprite != null, 10));
            return hud;
        }

        // A tap on the sheet at a point given in 0..1 of the sheet.
        internal static void tapSheet(JwaFloorplanHudV3 hud, float x, float y)
        {
            var image = hud.getFloorplanImage();
            var size = image.rectTransform.rect.size;
            var world = image.transform.TransformPoint(new Vector3(x * size.x, y * size.y, 0));
            var data = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left, pointerPress = image.gameObject, clickCount = 1, position = new Vector2(world.x, world.y) };
            ExecuteEvents.Execute<IPointerClickHandler>(image.gameObject, data, ExecuteEvents.pointerClickHandler);
        }

        /// <summary>The capture screen's icons: back and the shutter; once taken, back, retake and keep (the photo is kept).</summary>
        internal static void takeAndKeepAPhoto()
        {
            Button[] icons() => ViewerUi.find("UI for TakePhotoHud")?.GetComponentsInChildren<Button>() ?? new Button[0];
            Assert.True(EngineLoop.runUntil(() => icons().Length == 2, 5));
            EngineLoop.runFramesFor(0.5f); // the camera's first frame
            icons()[1].onClick.Invoke();
            Assert.True(EngineLoop.runUntil(() => icons().Length == 3, 5));
            icons()[2].onClick.Invoke();
        }

        internal static void clickButton(string name)
        {
            var button = UnityEngine.Object.FindObjectsOfType<Button>().First(b => b.gameObject.name == name && b.gameObject.activeInHierarchy);
            button.onClick.Invoke();
        }

        // Tap an empty spot, Capture 360 with the test camera: the photo is saved as the new
        // waypoint's slide.
        [Fact]
        public void captureWithTheTestCameraSavesThePhotoOnANewWaypoint()
        {
            onTheFrameLoopsContext(() =>
            {
                connectTestCamera(true);
                var project = newLocalProject();
                var hud = openFirstSheet(project);

                tapSheet(hud, 0.5f, 0.5f);
                EngineLoop.runFramesFor(0.5f);
                clickButton("CaptureButton");

                var sc = project.getSlideContainer();
                var sheet = sc.getFloorplanSlides().First();
                Assert.True(EngineLoop.runUntil(() => sheet.slideNodesV2?.Any(s => s.markerV3?.getLatestLocal360Photo()?.localPhotoFile?.exists == true) == true, 20));
            });
        }

        // With a Theta (the cameras' stand-in at the Theta's address): the sheet screen connects it
        // on opening; tap an empty spot, Capture 360: the camera's 2:1 picture is saved on the new waypoint.
        [Fact]
        public void captureWithTheThetaSavesItsPictureOnANewWaypoint()
        {
            onTheFrameLoopsContext(() =>
            {
                using (var cameras = new CamerasOnThisMachine())
                {
                    PlayerPrefs.SetInt("EnablePreview", 1);
                    var project = newLocalProject();
                    var hud = openFirstSheet(project);
                    Assert.True(EngineLoop.runUntil(() => Cam360Manager.getConnection()?.isConnectedToCamera() == true, 20));

                    tapSheet(hud, 0.5f, 0.5f);
                    EngineLoop.runFramesFor(0.5f);
                    clickButton("CaptureButton");

                    var sheet = project.getSlideContainer().getFloorplanSlides().First();
                    FileX photo = null;
                    Assert.True(EngineLoop.runUntil(() => (photo = sheet.slideNodesV2?.Select(s => s.markerV3?.getLatestLocal360Photo()?.localPhotoFile).FirstOrDefault(f => f?.exists == true)) != null, 20));
                    Assert.True(cameras.saw("192.168.1.1/files/R0000001.JPG"));
                    using (var picture = System.Drawing.Image.FromFile(photo.getFullPath())) Assert.Equal(2 * picture.Height, picture.Width);
                }
            });
        }

        // Camera warnings, then a capture: an Insta One X with no SD card and a low battery. The connect screen
        // shows the battery warning for the Theta it finds first and for the Insta One X picked after;
        // Capture 360 on the sheet (with the 360 preview) then shows the no-SD-card warning and takes
        // no picture; its Cancel leaves the sheet without the spot and without an error.
        [Fact]
        public void lowBatteryAndMissingSdCardAreShownBeforeCapturing()
        {
            onTheFrameLoopsContext(() =>
            {
                using (var cameras = new CamerasOnThisMachine(sdCard: false, battery: 0.2))
                {
                    PlayerPrefs.SetInt("HDRInfoscreenShown", 1);
                    PlayerPrefs.SetInt("EnablePreview", 0);
                    int connects = 0;
                    SimpleUiScreen.getOrAddScreen("CamHost").show(new ConnectCamInfoUIV3(ui => connects++));
                    Assert.True(EngineLoop.runUntil(() => ViewerUi.find("BatteryOkButton") != null, 20));
                    ViewerUi.click("BatteryOkButton");
                    Assert.True(EngineLoop.runUntil(() => connects == 1, 5));
                    var models = UnityEngine.Object.FindObjectsOfType<Dropdown>().Single();
                    models.value = models.options.FindIndex(o => o.text.Contains("Insta360 One X2"));
                    clickButton("button-connect");
                    Assert.True(EngineLoop.runUntil(() => ViewerUi.find("BatteryOkButton") != null, 20));
                    ViewerUi.click("BatteryOkButton");
                    Assert.True(EngineLoop.runUntil(() => connects == 2, 5));
                    Assert.IsType<InstaOneXOSC>(Cam360Manager.getConnection());

                    var project = newLocalProject();
                    var hud = openFirstSheet(project);
                    tapSheet(hud, 0.5f, 0.5f);
                    EngineLoop.runFramesFor(0.5f);
                    clickButton("CaptureButton");
                    Assert.True(EngineLoop.runUntil(() => ViewerUi.find("NoSdCardCancelButton") != null, 20));
                    using (var log = new global::Tests.RenraVo.LogCapture())
                    {
                        ViewerUi.click("NoSdCardCancelButton");
                        EngineLoop.runFramesFor(1f);
                        Assert.Equal(0, log.count("destroyed but still used"));
                    }

                    Assert.Null(ViewerUi.find("SDCardNotInsertedWarning"));
                    Assert.DoesNotContain(cameras.log, l => l.Contains("camera.takePicture"));
                    // The spot made for the capture is gone from the sheet, and nothing is selected.
                    Assert.Empty(project.getSlideContainer().getFloorplanSlides().First().slideNodesV2);
                    Assert.Equal(0, ViewerUi.find("WaypointContainer").transform.childCount);
                    Assert.Null(ViewerUi.find("Prefab_BottomBarV2"));
                }
            });
        }

        // The Wi-Fi procedure screen's OK opens the sheet screen on the project's first sheet.
        [Fact]
        public void okOnTheWifiProcedureOpensTheFirstSheet()
        {
            onTheFrameLoopsContext(() =>
            {
                ConnectCamInfoUIV3.connectOscIfNeeded(null, _ => { }, Cam360Manager.TEST360_CONNECTION);
                var project = newLocalProject();
                IElementManager.initIElementManager(project);
                JobWalkStart.getMainScreen().show(new StepInfoProcedureViaWiFiV2(project, project.getSlideContainer()));
                EngineLoop.runFramesFor(0.2f);

                ViewerUi.click("button-ok");

                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("SheetNameCaption")?.GetComponent<Text>().text == "Level 1", 10));
            });
        }

        // A 2D photo with the device's camera (the user allows it): tap an empty spot, Add photo, the
        // shutter, then keep: the photo lands on a new waypoint, and its thumbnail opens it.
        [Fact]
        public void twoDPhotoFromTheCameraLandsOnANewWaypointAndOpens()
        {
            onTheFrameLoopsContext(() =>
            {
                using (var log = new global::Tests.RenraVo.LogCapture())
                {
                    ConnectCamInfoUIV3.connectOscIfNeeded(null, _ => { }, Cam360Manager.TEST360_CONNECTION);
                    var project = newLocalProject();
                    var hud = openFirstSheet(project);
                    tapSheet(hud, 0.5f, 0.5f);
                    Assert.True(EngineLoop.runUntil(() => ViewerUi.find("PhotoButton") != null, 5));
                    ViewerUi.click("PhotoButton");

                    takeAndKeepAPhoto();

                    var sheet = project.getSlideContainer().getFloorplanSlides().First();
                    Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Thumbnail")?.GetComponent<UnityEngine.UI.Image>().sprite != null, 10));
                    Assert.Single(sheet.slideNodesV2.Where(s => s.childrenUUIDs?.elements?.Count == 1));
                    ViewerUi.click("Prefab_BottomBarV2_ImageButton");
                    Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_Show2DImageV2") != null, 5));
                    Assert.Equal(0, log.count("Asset not found"));
                }
            });
        }

        // A location marker (as the admin app leaves a waypoint whose label it removes) shows the help
        // button when tapped; the help opens its view and Back closes it.
        [Fact]
        public void aLocationMarkersHelpOpensAndCloses()
        {
            onTheFrameLoopsContext(() =>
            {
                using (var log = new global::Tests.RenraVo.LogCapture())
                {
                    ConnectCamInfoUIV3.connectOscIfNeeded(null, _ => { }, Cam360Manager.TEST360_CONNECTION);
                    var project = newLocalProject();
                    var sc = project.getSlideContainer();
                    var sheet = sc.getFloorplanSlides().First();
                    var marker = global::UcJobWalk.Algorithms.AlgoFloorplanManager.createNewSlideObj(sheet, sc);
                    marker.setPositionOnFp(new Float4 { x = 0.5f, y = 0.5f }, sheet);
                    marker.ConvertToLocationMarkerSlide(sc);
                    openFirstSheet(project);

                    Assert.True(EngineLoop.runUntil(() => ViewerUi.find("WP_" + marker.sId) != null, 5));
                    ViewerUi.find("WP_" + marker.sId).GetComponent<global::UcInput.DraggableV3>().OnPointerUp(new PointerEventData(EventSystem.current));
                    Assert.True(EngineLoop.runUntil(() => ViewerUi.find("HelpButton") != null, 5));
                    ViewerUi.click("HelpButton");
                    Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_LocationMarkerHowTo") != null, 5));
                    ViewerUi.click("Button-Back");
                    Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_LocationMarkerHowTo") == null, 5));
                    Assert.Equal(0, log.count("Asset not found"));
                }
            });
        }

        // The sheet's "More" options: "Add sheet" opens the plan picker for the project.
        [Fact]
        public void addSheetInTheMoreOptionsOpensThePlanPicker()
        {
            onTheFrameLoopsContext(() =>
            {
                ConnectCamInfoUIV3.connectOscIfNeeded(null, _ => { }, Cam360Manager.TEST360_CONNECTION);
                var project = newLocalProject();
                openFirstSheet(project);

                ViewerUi.click("MoreButton");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains(project.name), 5));
                ViewerUi.click("AddSheet");

                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_ChooseFloorplanUIV2") != null, 5));
            });
        }

        // A second capture elsewhere on the sheet, each confirmed in the 360 preview: the first waypoint's
        // bottom bar gives way to the second's, so one bar shows; its waypoint options delete that waypoint
        // after confirmation, its icon and bar leave the sheet, and the other waypoint, captured in this
        // visit of the sheet, still opens.
        [Fact]
        public void aSecondCaptureShowsOneBottomBarWhoseOptionsDeleteItsWaypoint()
        {
            onTheFrameLoopsContext(() =>
            {
                connectTestCamera(true);
                var project = newLocalProject();
                var hud = openFirstSheet(project);
                var sheet = project.getSlideContainer().getFloorplanSlides().First();
                for (var n = 1; n <= 2; n++)
                {
                    tapSheet(hud, 0.3f * n, 0.5f);
                    EngineLoop.runFramesFor(0.3f);
                    clickButton("CaptureButton");
                    Assert.True(EngineLoop.runUntil(() => ViewerUi.find("bottom-ic-confirm") != null, 20));
                    ViewerUi.click("bottom-ic-confirm");
                    Assert.True(EngineLoop.runUntil(() => sheet.slideNodesV2?.Count == n && ViewerUi.find("Open360Button") != null, 20));
                }
                EngineLoop.runFramesFor(1f);
                Assert.Single(ViewerUi.active().Where(g => g.name == "Open360Button"));

                var ids = sheet.slideNodesV2.Select(s => s.sId).ToList();
                ViewerUi.clickLabel("Waypoint options");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("button-delete") != null, 5));
                ViewerUi.click("button-delete");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("DELETE"), 5));
                ViewerUi.clickLabel("DELETE");

                Assert.True(EngineLoop.runUntil(() => sheet.slideNodesV2.Count == 1, 5));
                // The deleted waypoint's icon and bar leave the sheet; the other opens.
                var kept = sheet.slideNodesV2.Single().sId;
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("WP_" + ids.Single(id => id != kept)) == null && ViewerUi.find("Open360Button") == null, 5));
                ViewerUi.find("WP_" + kept).GetComponent<global::UcInput.DraggableV3>().OnPointerUp(new PointerEventData(EventSystem.current));
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Open360Button") != null, 5));
                ViewerUi.click("Open360Button");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("button-2dImage") != null, 10));
            });
        }
    }
}
