/*
 * Covers the Add sheet sources that need the network: the map and Dropbox. Each test starts the
 * app offline with a fresh local project and opens Add sheet. The online map test then points
 * InternetConnectionHelper's check at a LocalHttpServer and clears the unreachable flag. Dispose
 * restores the platform and reachability, and deletes the project only if the device still lists
 * it.
 */
using System;
using System.Linq;
using CaldaDor.DataModel;
using Tests.HoloViewer;
using Tests.RenraVo;
using UcHoloplayer.DataModel;
using UcJobWalk;
using UcRest;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using ZentaFen;

namespace Tests.UcJobWalk
{
    /// <summary>
    /// The online sheet sources: the map and Dropbox need the internet.
    /// </summary>
    [Collection("UnityEngine scene")]
    public class MapsAndDropboxTests : IDisposable
    {
        private readonly Project project = JobWalkStartTests.newLocalProject("Ground floor");

        public void Dispose()
        {
            // The Android test changes Application.platform, so it is set back here, or later
            // tests in the collection would run as a phone.
            Application.platform = RuntimePlatform.WindowsPlayer;
            Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
            EngineLoop.reset();
            if (ProjectStatusManager.getTours().Exists(p => p.first == project)) ProjectStatusManager.deleteHoloFromDevice(project);
            EngineLoop.reset();
        }

        private static void openAddSheet()
        {
            JobWalkStartTests.startOffline();
            EngineLoop.runFramesFor(0.3f);
            ViewerUi.click("ProjectButton");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("NewAddSheet") != null, 5));
            ViewerUi.click("NewAddSheet");
            EngineLoop.runFrame();
        }

        [Fact]
        public void offlineTheMapAsksForAConnectionInsteadOfLoadingTiles()
        {
            openAddSheet();

            ViewerUi.click("mapLine");
            EngineLoop.runFramesFor(0.5f);

            Assert.NotNull(ViewerUi.find("comp-gain-access-text"));
            // Offline, the crop button never appears, so no map area can be selected.
            Assert.Null(ViewerUi.find("button-crop-white"));
        }

        // The area selected on the map becomes the project's new sheet, holding its corners' GPS coordinates,
        // and opens with the user's place on it. The selection starts with its handles at the crop box's corners;
        // the user drags the top-right one in and the sheet is the area's size.
        [Fact]
        public void theMapAreaSelectedBecomesAGeoSheet()
        {
            openAddSheet();
            project.features = new ProjectFeatures();
            using (var internet = new LocalHttpServer((path, body) => Tuple.Create(200, "")))
            {
                // The internet check targets the local server, which answers every request with
                // 200 and an empty body, so the app counts as online.
                InternetConnectionHelper.instance().domainUsedForInetTests = internet.baseUrl;
                Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);

                ViewerUi.click("mapLine");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Button:Ok") != null, 5));
                ViewerUi.click("Button:Ok");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("button-crop-white") != null, 5));
                ViewerUi.click("button-crop-white");
                // The box size is read before the drag; the expected sheet size is this size minus
                // the drag.
                var box = ViewerUi.find("CropBox").GetComponent<RectTransform>().rect.size;
                var handle = ViewerUi.find("Handle2");
                // Moves Handle2 by 100 left and 50 down in screen position. For example, a 600 by
                // 400 box becomes a 500 by 350 sheet.
                ExecuteEvents.Execute<IDragHandler>(handle, new PointerEventData(EventSystem.current) { position = (Vector2)handle.transform.position - new Vector2(100, 50) },
                    ExecuteEvents.dragHandler);
                var map = MapController.instance(false).onlineMaps;
                // Read before confirming, so the check uses the map centre that was shown while
                // the area was chosen.
                var centre = new Vector2((float)map.longitude, (float)map.latitude);
                ViewerUi.click("button-footer-confirm");

                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("User Position") != null, 10));
                var sheet = project.getSlideContainer().getFloorplanSlides().Last().floorplanDetails;
                Assert.Equal(new[] { (int)box.x - 100, (int)box.y - 50 }, new[] { sheet.size.x, sheet.size.y });
                // Longitude grows eastward and latitude northward, so the top-left corner must be
                // west of and north of the bottom-right one.
                Assert.True(sheet.gpsCoords.topLeftLon < sheet.gpsCoords.bottomRightLon && sheet.gpsCoords.topLeftLat > sheet.gpsCoords.bottomRightLat);
                // The crop box starts around the screen's centre, where the map's centre is: it stays under the area.
                Assert.InRange(centre.x, sheet.gpsCoords.topLeftLon, sheet.gpsCoords.bottomRightLon);
                Assert.InRange(centre.y, sheet.gpsCoords.bottomRightLat, sheet.gpsCoords.topLeftLat);
            }
        }

        [Fact]
        public void offlineOnAPhoneDropboxOffersTheWifiSettings()
        {
            openAddSheet();
            // Switched only after the start, so the start-up runs as WindowsPlayer and only the
            // Dropbox choice sees a phone platform.
            Application.platform = RuntimePlatform.Android;

            ViewerUi.click("dropBoxLine");

            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("OPEN WIFI SETTINGS"), 3));
            Assert.Contains("To gain access to your DropBox please connect your smartphone to the internet.", ViewerUi.texts());
        }
    }
}
