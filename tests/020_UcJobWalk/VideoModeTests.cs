using System;
using System.IO;
using System.Linq;
using GalroLia.Osc;
using RenraVo.SimpleUi.Util;
using UcJobWalk;
using UcJobWalk.OscApi;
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

        // E7: with the test camera, a video walk is recorded, stopped, named and transferred from the
        // camera; the upload then waits for the internet.
        // Unity copies StreamingAssets (the test camera's video) into the player's data folder; the test does that copy.
        private static void shipTestVideo()
        {
            var dst = Path.Combine(Application.streamingAssetsPath, "UcJobWalk/Test360Camera/Short10_longer.mp4");
            Directory.CreateDirectory(Path.GetDirectoryName(dst));
            File.Copy(Path.Combine(Resources.appRoot, "020_UcJobWalk/src/StreamingAssets/UcJobWalk/Test360Camera/Short10_longer.mp4"), dst, true);
        }

        [Fact]
        public void testCameraVideoWalkIsTransferredAndWaitsForInternetToUpload()
        {
            shipTestVideo();
            // A first video walk: the tutorial and the ready-to-go info show.
            PlayerPrefsV2.SetBool("videoModeTutorialShown", false);
            PlayerPrefsV2.SetBool("readyToGoInfoShown", false);
            // A camera used before: no HDR tip, whose own OkButton would take the name panel's click.
            PlayerPrefs.SetInt("HDRInfoscreenShown", 1);
            var project = DogWalkTests.newProject();
            // A sheet pulled from the backend has its floor plan's address.
            project.getSlideContainer().getFloorplanSlides().First().floorplanDetails.url = "http://127.0.0.1/plan.jpg";
            var hud = DogWalkTests.openSheet(project);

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
            Assert.True(EngineLoop.runUntil(() => shown("continue-to-upload-button") != null, 10));
            Assert.True(project.getVideoFolder().getChildren().Single().getChild("video-test.mp4").exists);
        }
    }
}
