/*
 * Runs Simulate capture from the sheet's debug menu inside FloorplanHudTests' frame-loop context,
 * with the OSC connection set to the test 360 camera. It then counts the sheet's nodes whose
 * latest local 360 photo file exists.
 */
using System;
using System.Linq;
using System.Threading;
using GalroLia.Osc;
using Tests.HoloViewer;
using UcJobWalk;
using UcJobWalk.OscApi;
using UnityEngine;
using Xunit;
using ZentaFen;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class FloorplanDebugTests
    {

        public FloorplanDebugTests()
        {
            EngineLoop.reset();
        }

        // In debug mode the sheet has a debug menu; simulating 15 captures with the test
        // camera puts 15 photographed waypoints on the sheet.
        [Fact]
        public void simulatingFifteenCapturesMakesFifteenWaypoints()
        {
            FloorplanHudTests.onTheFrameLoopsContext(() =>
            {
                FloorplanHudTests.shipSamplePicture();
                // Connects through the test camera connection, so captures need no device; the
                // result callback is ignored.
                ConnectCamInfoUIV3.connectOscIfNeeded(null, _ => { }, Cam360Manager.TEST360_CONNECTION);
                var project = FloorplanHudTests.newLocalProject();
                FloorplanHudTests.openFirstSheet(project);

                ViewerUi.click("Prefab_DebugMenuButton");
                EngineLoop.runFrame();
                ViewerUi.click("SimulateCaptureButton");

                Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Simulate capture done"), 60));
                var sheet = project.getSlideContainer().getFloorplanSlides().First();
                // A node counts only if it has a marker, a latest local photo, and that photo's
                // file exists; a null at any step counts as not photographed.
                Assert.Equal(15, sheet.slideNodesV2.Count(s => s.markerV3?.getLatestLocal360Photo()?.localPhotoFile?.exists == true));
            });
        }
    }
}
