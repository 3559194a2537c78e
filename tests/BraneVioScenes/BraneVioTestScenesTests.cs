using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Tests.HoloViewer;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Xunit;

namespace Tests.BraneVioScenes
{
    [Collection("UnityEngine scene")]
    public class BraneVioTestScenesTests
    {
        public BraneVioTestScenesTests()
        {
            EngineLoop.reset();
            // The scenes hold the main-thread helper their screens wait for.
            MainThread.getInstance();
        }

        /// <summary>The test scenes' sample sheets and slides.json in tests/BraneVioScenes.</summary>
        internal static string samples()
        {
            var d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "App.sln"))) d = Path.GetDirectoryName(d);
            return Path.Combine(d, "tests", "BraneVioScenes", "NavisworksTest");
        }

        static void copySamples(string target)
        {
            var source = samples();
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                var dest = Path.Combine(target, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                File.Copy(file, dest, true);
            }
        }

        // The uploading-screen scene shows the simulated upload's progress.
        [Fact]
        public void uploadingScreenSceneShowsTheProgress()
        {
            new GameObject("Scene").AddComponent<UploadingScreenTestUi>();
            EngineLoop.runFramesFor(0.2f);

            ViewerUi.clickLabel("Open Uploading Screen UI");
            EngineLoop.runFramesFor(0.2f);

            Assert.Contains(ViewerUi.texts(), t => t.StartsWith("Uploading to Bluuub ("));
        }

        // The two-point wizard scene reads the sample sheets shipped in tests/BraneVioScenes, goes
        // from the tutorial through the four marks to the overlay HUD, which turns the project sheet so
        // both point pairs meet.
        [Fact]
        public void twoPointWizardSceneAlignsTheSampleSheets()
        {
            var samples = Path.Combine(Application.dataPath, "Scripts/BraneVioTest/NavisworksTest");
            copySamples(samples);
            // The wizard's Next handler waits for all four marks: on the frame loop's context, as in
            // the player, so it goes on there and the test does not wait for it.
            SynchronizationContext.SetSynchronizationContext(null);
            new GameObject("Scene").AddComponent<UiTwoPointAlignmentTest>();
            EngineLoop.runFramesFor(0.3f);
            Assert.Contains("Align the Navisworks sheet with the Zenterio sheet in two points", ViewerUi.texts());

            ViewerUi.clickLabel("Next");
            EngineLoop.runFramesFor(0.3f);

            Assert.Contains("Mark a point on the Navisworks floor plan that you can also mark on the Zenterio sheet to align the two", ViewerUi.texts());
            Tests.BraneVio.UploaderUi.markBothPointPairs();

            Assert.Equal(270f, Tests.BraneVio.UploaderUi.overlayTurn(), 1);
        }

        // The overlay scene's Revit button reads the Revit sample slides and opens the two-point
        // alignment on them.
        [Fact]
        public void overlaySceneRevitButtonOpensTheTwoPointAlignment()
        {
            copySamples(Path.Combine(Application.dataPath, "Scripts/BraneVioTest/NavisworksTest"));
            new GameObject("Scene").AddComponent<UiOverlayHudTest>();
            EngineLoop.runFramesFor(0.2f);

            ViewerUi.clickLabel("Open Overlay UI Revit");
            EngineLoop.runFramesFor(0.3f);

            Assert.Contains("Align the Navisworks sheet with the Zenterio sheet in two points", ViewerUi.texts());
        }

        // The server scene posts its idle message to the plugin's server on this machine.
        [Fact]
        public void serverSceneSendsItsMessageToThePluginServer()
        {
            using (var plugin = new HttpListener())
            {
                plugin.Prefixes.Add("http://localhost:5688/api/");
                plugin.Start();
                var received = plugin.GetContextAsync().ContinueWith(t =>
                {
                    var ctx = t.Result;
                    var body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    var answer = Encoding.UTF8.GetBytes("{\"status\":\"success\",\"mode\":0,\"message\":\"ok\"}");
                    ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                    ctx.Response.Close();
                    return ctx.Request.Url.Query + " " + body;
                });
                new GameObject("Scene").AddComponent<ServerTestUI>();
                EngineLoop.runFramesFor(0.2f);

                ViewerUi.clickLabel("SEND Idle Message to plugin server");

                Assert.True(EngineLoop.runUntil(() => received.IsCompleted, 10));
                Assert.Contains("messageType=IdleMode", received.Result);
                Assert.Contains("\"Aaaaa\"", received.Result);
            }
        }
    }
}
