using System;
using System.IO;
using System.Linq;
using GalroLia.Osc;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using UcJobWalk;
using UcJobWalk.OscApi;
using UcJobWalk.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZentaFen;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class VideoModeTests : IDisposable
    {
        public VideoModeTests()
        {
            EngineLoop.reset();
            // No internet here: the upload stops at the Wi-Fi check instead of calling the backend.
            Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", "NotReachable");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
        }

        private static GameObject shown(string name) =>
            UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        private static bool click(string name)
        {
            if (!EngineLoop.runUntil(() => shown(name)?.GetComponent<Button>()?.interactable == true, 10)) return false;
            shown(name).GetComponent<Button>().onClick.Invoke();
            EngineLoop.runFrame();
            return true;
        }

        // Unity copies StreamingAssets (the test camera's video) into the player's data folder; the test does that copy.
        internal static void shipTestVideo()
        {
            var dst = Path.Combine(Application.streamingAssetsPath, "UcJobWalk/Test360Camera/Short10_longer.mp4");
            Directory.CreateDirectory(Path.GetDirectoryName(dst));
            File.Copy(Path.Combine(Resources.appRoot, "src/StreamingAssets/UcJobWalk/Test360Camera/Short10_longer.mp4"), dst, true);
        }

        // A first video walk on the project's sheet (tutorial and ready-to-go info shown): start,
        // record, stop, name, end and transfer from the camera, then upload (or the walk-complete panel's other choice).
        internal static void walkAVideo(JwaFloorplanHudV3 hud, string then = "upload-and-process")
        {
            PlayerPrefsV2.SetBool("videoModeTutorialShown", false);
            PlayerPrefsV2.SetBool("readyToGoInfoShown", false);
            shown("VideoModeButton").GetComponent<Toggle>().isOn = true;
            Assert.True(click("add-new360-video"), "add-new360-video");
            Assert.True(EngineLoop.runUntil(() => shown("start-recording") != null, 10));
            DogWalkTests.tapSheet(hud);
            Assert.True(click("start-recording"), "start-recording");
            for (var i = 0; i < 4; i++) Assert.True(click("next"), "next");
            Assert.True(click("got-it-button"), "got-it-button");
            Assert.True(click("end-recording"), "end-recording");
            Assert.True(click("button-Done"), "button-Done");
            Assert.True(EngineLoop.runUntil(() => shown("start-recording") != null, 10));
            DogWalkTests.tapSheet(hud);
            Assert.True(click("start-recording"), "start-recording");
            Assert.True(click("OkButton"), "OkButton");

            Assert.True(click(then), then);
        }

        // With the test camera, a video walk is recorded, stopped, named and transferred from the
        // camera; the upload then waits for the internet.
        [Fact]
        public void testCameraVideoWalkIsTransferredAndWaitsForInternetToUpload()
        {
            shipTestVideo();
            // A camera used before: no HDR tip, whose own OkButton would take the name panel's click.
            PlayerPrefs.SetInt("HDRInfoscreenShown", 1);
            var project = DogWalkTests.newProject();
            // A sheet pulled from the backend has its floor plan's address.
            project.getSlideContainer().getFloorplanSlides().First().floorplanDetails.url = "http://127.0.0.1/plan.jpg";
            var hud = DogWalkTests.openSheet(project);

            walkAVideo(hud);
            Assert.True(EngineLoop.runUntil(() => shown("continue-to-upload-button") != null, 20));
            Assert.True(project.getVideoFolder().getChildren().Single().getChild("video-test.mp4").exists);
        }

        // With a Theta X (the cameras' stand-in): the camera records between start and end; its
        // video file is copied from the camera into the project.
        [Fact]
        public void thetaXVideoWalkIsRecordedAndTransferredFromTheCamera()
        {
            PlayerPrefs.SetInt("HDRInfoscreenShown", 1);
            using (var cameras = new CamerasOnThisMachine())
            FloorplanHudTests.onTheFrameLoopsContext(() =>
            {
                var project = DogWalkTests.newProject();
                project.getSlideContainer().getFloorplanSlides().First().floorplanDetails.url = "http://127.0.0.1/plan.jpg";
                FloorplanManagerV2.instance().setMode(FloorplanManagerV2.Mode.timetravel);
                var hud = FloorplanHudTests.openFirstSheet(project);
                // connected, and its model read (as a user takes a moment to get to video mode)
                Assert.True(EngineLoop.runUntil(() => { try { return Cam360Manager.getConnection().GetCameraModelWhenAlreadyConnected() != null; } catch (Exception) { return false; } }, 20));

                walkAVideo(hud);
                Assert.True(EngineLoop.runUntil(() => shown("continue-to-upload-button") != null, 20));
                Assert.True(cameras.saw("camera.startCapture") && cameras.saw("camera.stopCapture"));
                var video = project.getVideoFolder().getChildren().Single().getChildren().Single(f => f.getFullPath().EndsWith(".mp4"));
                Assert.StartsWith("placeholder 360 video", File.ReadAllText(video.getFullPath()));
            });
        }

        private static GameObject[] videoRows() =>
            UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name == "Prefab_VideoModeMenu-ListEntry" && g.activeInHierarchy).ToArray();

        private static string rowText(GameObject row, string child) => row.transform.Find(child).GetComponent<Text>().text;

        // Two recorded videos are listed on the sheet's video-mode menu; one is deleted
        // (its file too), the other uploaded (chunks, then the sheet's Video360 element) and its row goes;
        // "Add new 360 video" then starts a recording again.
        [Fact]
        public void twoRecordedVideosAreListedOneDeletedAndOneUploaded()
        {
            shipTestVideo();
            PlayerPrefs.SetInt("HDRInfoscreenShown", 1);
            using (var backend = new BackendSession())
            FloorplanHudTests.onTheFrameLoopsContext(() =>
            {
                var project = JobWalkStartTests.newLocalProject("Ground floor");
                project.name = "Cellar";
                backend.startApp();
                Assert.True(backend.logInOnScreen());
                BackendJobsTests.uploadFromProjectScreen(project);
                Assert.True(EngineLoop.runUntil(() => project.hasValidId() && project.status == HoloStatus.Synced, 30));
                var hud = DogWalkTests.openSheet(project);

                walkAVideo(hud, "video-upload-complete-return-to-sheet-link");
                Assert.True(click("add-new360-video"), "add-new360-video");
                Assert.True(EngineLoop.runUntil(() => shown("start-recording") != null, 10));
                DogWalkTests.tapSheet(hud);
                Assert.True(click("start-recording"), "start-recording");
                Assert.True(click("end-recording"), "end-recording");
                Assert.True(click("button-Done"), "button-Done");
                Assert.True(EngineLoop.runUntil(() => shown("start-recording") != null, 10));
                DogWalkTests.tapSheet(hud);
                Assert.True(click("start-recording"), "start-recording");
                Assert.True(EngineLoop.runUntil(() => shown("new-video-name") != null, 10));
                shown("new-video-name").GetComponent<InputField>().text = "Stairs";
                Assert.True(click("OkButton"), "OkButton");
                Assert.True(click("video-upload-complete-return-to-sheet-link"), "return to sheet");

                Assert.True(EngineLoop.runUntil(() => videoRows().Length == 2, 10));
                var first = rowText(videoRows()[0], "VideoName");
                Assert.Equal("Stairs", rowText(videoRows()[1], "VideoName"));
                Assert.All(videoRows(), r => Assert.Matches(@"^\w{3} \d\d, \d{4} \d\d:\d\d$", rowText(r, "VideoDate")));
                Assert.All(videoRows(), r => Assert.Matches(@"^Video length: \d\d:\d\d$", rowText(r, "VideoLength")));
                Func<int> localVideos = () => Directory.GetFiles(project.getVideoFolder().getFullPath(), "*.mp4", SearchOption.AllDirectories).Length;
                Assert.Equal(2, localVideos());

                videoRows()[1].transform.Find("VideoMenuButton").GetComponent<Button>().onClick.Invoke();
                Assert.True(click("DeleteVideoButton"), "DeleteVideoButton");
                Assert.True(EngineLoop.runUntil(() => videoRows().Length == 1, 5));
                Assert.Equal(first, rowText(videoRows()[0], "VideoName"));
                Assert.Equal(1, localVideos());

                videoRows()[0].transform.Find("VideoMenuButton").GetComponent<Button>().onClick.Invoke();
                Assert.True(click("UploadVideoButton"), "UploadVideoButton");
                Assert.True(EngineLoop.runUntil(() => shown("ReturnToSheet") != null, 60));
                var video = backend.server.state.elements.Values.Single(e => e.Value<string>("type") == "Video360");
                Assert.Equal(first, video.Value<string>("name"));
                Assert.True(File.Exists(backend.server.dataDir + new Uri(video.Value<string>("uri")).AbsolutePath));
                Assert.True(click("ReturnToSheet"), "ReturnToSheet");
                Assert.True(EngineLoop.runUntil(() => videoRows().Length == 0, 5));

                Assert.True(click("add-new360-video"), "add-new360-video");
                Assert.True(EngineLoop.runUntil(() => shown("start-recording") != null, 10));
            });
        }
    }
}
