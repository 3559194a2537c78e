using System;
using System.IO;
using System.Linq;
using GalroLia.Osc;
using RenraVo.SimpleUi.Util;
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
            File.Copy(Path.Combine(Resources.appRoot, "020_UcJobWalk/src/StreamingAssets/UcJobWalk/Test360Camera/Short10_longer.mp4"), dst, true);
        }

        // A first video walk on the project's sheet (tutorial and ready-to-go info shown): start,
        // record, stop, name, end and transfer from the camera, then upload.
        internal static void walkAVideo(JwaFloorplanHudV3 hud)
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

            Assert.True(click("upload-and-process"), "upload-and-process");
        }

        // E7: with the test camera, a video walk is recorded, stopped, named and transferred from the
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

        // E7 with a Theta X (the cameras' stand-in): the camera records between start and end; its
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
    }
}
