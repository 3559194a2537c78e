/*
 * Checks that a photo share handed to the app opens the floor plan of the shared sheet in share
 * mode. The test writes a share container file that names the project and its first floor-plan
 * sheet, then starts the app offline. It then sends the intent message, which carries the file's
 * path as a query parameter. The floor-plan manager's mode and the HUD screen show the result, and
 * Dispose deletes the project from the device if it is still stored.
 */
using System;
using System.IO;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using UcJobWalk;
using UcJobWalk.UI;
using UnityEngine;
using Xunit;
using ZentaFen;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class ShareTests : IDisposable
    {
        private readonly Project project = JobWalkStartTests.newLocalProject("Ground floor");

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
            EngineLoop.reset();
            if (ProjectStatusManager.getTours().Exists(p => p.first == project)) ProjectStatusManager.deleteHoloFromDevice(project);
            EngineLoop.reset();
        }

        [Fact]
        public void photosSharedToTheAppOpenTheFloorPlanOfTheirSheetInShareMode()
        {
            // The id is the same string the container's projectID carries below.
            project.id = "t020b-shared";
            var sheet = TourManager.getSlideContainer(project).getFloorplanSlides()[0];
            var container = Path.Combine(Application.temporaryCachePath, "t020b-share.json");
            // floorplanID is the sheet's sId written as a bare JSON value, and imageURLs is an
            // empty array.
            File.WriteAllText(container, "{\"projectID\":\"t020b-shared\",\"floorplanID\":" + sheet.sId + ",\"imageURLs\":[]}");
            JobWalkStartTests.startOffline();
            EngineLoop.runFramesFor(0.2f);

            // What the share extension's native plug-in sends to the app's intent receiver.
            IntentFilter.instance().gameObject.SendMessage("OnIntentFilter", "jobwalkapp://com.zenterio.jobwalkapp.photoshare?filepath=" + container);
            EngineLoop.runFramesFor(0.3f);

            Assert.Equal(FloorplanManagerV2.Mode.photo2dShare, FloorplanManagerV2.instance().getMode());
            Assert.NotNull(SimpleUiScreen.getOrAddScreen("JwaFloorplanHudV3").getCurrentScreenAs<JwaFloorplanHudV3>());
        }
    }
}
