/*
 * Opens offline projects in the viewer and checks what a user sees: the HUD on the first waypoint,
 * the hover caption of a go-to link, and a large 2D image fitted into its dialog. Each test writes
 * a project folder with generated images and a slides.json whose local paths point at those
 * images. It then opens the project through the main screen and polls the frame loop until the
 * expected object appears. The newOfflineProject helper shares this setup and takes extra JSON for
 * the later waypoint.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using CaldaDor.DataModel;
using EltaZo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZentaFen;
using Xunit;

namespace Tests.HoloViewer
{
    [Collection("UnityEngine scene")]
    public class ViewerTests
    {
        /// <summary>
        /// A downloaded project: one sheet with one waypoint holding two time-travel 360 photos in the project folder.
        /// </summary>
        static Project newOfflineProject(string laterNodes = "")
        {
            ProjectStatusManager.getTours();
            var proj = new Project { id = "h018-viewer", name = "Viewer Sample" };
            var folder = proj.getProjectFolder(true);
            var photo = folder.getChild("entrance.jpg").path;
            // Both image paths go into slides.json through JsonConvert.ToString, which quotes and
            // escapes them, so backslashes in a Windows temp path still form valid JSON.
            var plan = folder.getChild("level1.png").path;
            using (var image = new Bitmap(64, 32))
                image.Save(photo, ImageFormat.Jpeg);
            using (var image = new Bitmap(40, 30))
                image.Save(plan, ImageFormat.Png);
            // The later waypoint is a child of the first one, with a later timeStamp and the same
            // photo. laterNodes is inserted right before its markerV3 key, so a non-empty value
            // must end with a comma.
            File.WriteAllText(folder.getChild("slides.json").path,
                "{\"settings\":{\"projectFormatVersion\":\"2.5\"},\"slides\":[{\"slideName\":\"Level 1\",\"slideType\":\"floorplan\",\"sId\":1," +
                "\"floorplanDetails\":{\"url\":\"\",\"localPathToFloorplanImg\":{\"path\":" + Newtonsoft.Json.JsonConvert.ToString(plan) + "},\"hotspotsV2\":[{\"sId\":2,\"x\":0.5,\"y\":0.5}]}," +
                "\"slideNodes\":[{\"slideName\":\"Entrance\",\"slideType\":\"ar\",\"sId\":2,\"markerType\":\"TYPE_SPHERE\",\"timeStamp\":1600000100," +
                "\"markerV3\":{\"local360PhotosToUpload\":[{\"localPhotoFile\":{\"path\":" + Newtonsoft.Json.JsonConvert.ToString(photo) + "}}]}," +
                "\"slideNodes\":[{\"slideName\":\"Entrance later\",\"slideType\":\"ar\",\"sId\":3,\"markerType\":\"TYPE_SPHERE\",\"timeStamp\":1600000200," + laterNodes +
                "\"markerV3\":{\"local360PhotosToUpload\":[{\"localPhotoFile\":{\"path\":" + Newtonsoft.Json.JsonConvert.ToString(photo) + "}}]}}]}]}]}");
            TourManager.getSlideContainer(proj);
            return proj;
        }

        [Fact]
        public void anOfflineProjectOpensOnItsFirstWaypointWithTheHud()
        {
            EngineLoop.reset();
            var log = new List<string>();
            // The callback can run on any thread, so additions to the list are locked.
            Application.LogCallback onLog = (text, stack, type) => { lock (log) log.Add(text); };
            Application.logMessageReceivedThreaded += onLog;
            try
            {
                new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<UnityEngine.Camera>();
                MainThread.getInstance();
                var ui = SimpleUiScreen.getOrAddScreen("MainScreen");

                ui.openZenteRioViewer(newOfflineProject());
                EngineLoop.runFramesFor(0.3f);

                Assert.Equal("Project Viewer Sample (ID: h018-viewer)", SystemHelper.windowTitle);
                // On failure the message carries the collected log and every object's name, with
                // (off) marking inactive ones, to show what the scene held.
                Assert.True(ViewerUi.find("Entrance later") != null, string.Join("\n", log) + "\n" + string.Join(",", UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.name + (t.gameObject.activeInHierarchy ? "" : "(off)"))));
                Assert.True(ViewerUi.find("Prefab_TimeTravelDropDown") != null, string.Join("\n", log) + "\n" + string.Join(",", UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.name + (t.gameObject.activeInHierarchy ? "" : "(off)"))));
            }
            finally
            {
                // Unsubscribed in finally so the handler does not outlive the test.
                Application.logMessageReceivedThreaded -= onLog;
            }
        }

        [Fact]
        public void aPointerOverAGoToLinkGetsTheLinkedScenesName()
        {
            EngineLoop.reset();
            ProjectStatusManager.getTours();
            var proj = new Project { id = "h018-viewer-goto", name = "Viewer Links" };
            var folder = proj.getProjectFolder(true);
            var photo = folder.getChild("entrance.jpg").path;
            var plan = folder.getChild("level1.png").path;
            const string iconUrl = "https://files.iconhost.example/uploads/goto";
            // The icon file is named by aEx_GetSHA1Hash of the URL that the node's fileUrl holds,
            // as the .holo test names its plan after the sheet's url.
            var icon = folder.getChild(iconUrl.aEx_GetSHA1Hash()).path;
            using (var image = new Bitmap(64, 32))
                image.Save(photo, ImageFormat.Jpeg);
            foreach (var png in new[] { plan, icon })
                using (var image = new Bitmap(40, 30))
                    image.Save(png, ImageFormat.Png);
            // Builds one 360 waypoint with the shared photo; nodes is appended after markerV3, so
            // a non-empty value starts with a comma.
            string sphere(int id, string name, string nodes) => "{\"slideName\":\"" + name + "\",\"slideType\":\"ar\",\"sId\":" + id + ",\"markerType\":\"TYPE_SPHERE\"," +
                "\"markerV3\":{\"local360PhotosToUpload\":[{\"localPhotoFile\":{\"path\":" + Newtonsoft.Json.JsonConvert.ToString(photo) + "}}]}" + nodes + "}";
            // The entrance holds a go-to link to the office, as the 360 view's "Go to Scene" adds one.
            File.WriteAllText(folder.getChild("slides.json").path,
                "{\"settings\":{\"projectFormatVersion\":\"2.5\"},\"slides\":[{\"slideName\":\"Level 1\",\"slideType\":\"floorplan\",\"sId\":1," +
                "\"floorplanDetails\":{\"url\":\"\",\"localPathToFloorplanImg\":{\"path\":" + Newtonsoft.Json.JsonConvert.ToString(plan) + "},\"hotspotsV2\":[{\"sId\":2,\"x\":0.3,\"y\":0.5},{\"sId\":3,\"x\":0.7,\"y\":0.5}]}," +
                "\"slideNodes\":[" + sphere(2, "Entrance", ",\"nodes\":[{\"type\":\"2dModel\",\"displayName\":\"Go to Scene\",\"modelGUID\":\"goto-1\",\"fileUrl\":\"" + iconUrl + "\",\"position\":{\"x\":0,\"y\":0,\"z\":5},\"scale\":{\"x\":1,\"y\":1,\"z\":1},\"command\":{\"name\":\"gotoSlide\",\"value\":{\"slideNr\":3}}}]") +
                "," + sphere(3, "Office", "") + "]}]}");
            TourManager.getSlideContainer(proj);
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<UnityEngine.Camera>();
            MainThread.getInstance();
            SimpleUiScreen.getOrAddScreen("MainScreen").openZenteRioViewer(proj);
            // Waits for the HoverOverController, the object the pointer event is sent to below.
            Assert.True(EngineLoop.runUntil(() => UnityEngine.Object.FindObjectOfType<HoverOverController>() != null, 10));

            var link = UnityEngine.Object.FindObjectOfType<HoverOverController>().gameObject;
            // The pointer-enter event goes straight to the link object, with no raycast and no
            // real pointer.
            ExecuteEvents.Execute<IPointerEnterHandler>(link, new PointerEventData(EventSystem.current), ExecuteEvents.pointerEnterHandler);

            // The caption joins the node's displayName with the name of the scene whose sId is 3,
            // giving "Go to Scene: Office". The ?. turns a missing HoverOverUi into a failed
            // comparison instead of an exception.
            Assert.Equal("Go to Scene: Office", ViewerUi.find("HoverOverUi")?.GetComponentInChildren<Text>().text);
        }

        // A 2D image larger than the dialog ("Show Image" in the 360 view) opens in it, its height
        // scaled to the dialog's width.
        [Fact]
        public void a2DImageLargerThanTheDialogOpensInIt() => Tests.UcJobWalk.FloorplanHudTests.onTheFrameLoopsContext(() =>
        {
            EngineLoop.reset();
            // urlToFile names uploads/door.jpg, while the image is saved at the folder root under
            // its fileName door.jpg; the thumbnail is saved under the hash of its own url.
            var proj = newOfflineProject("\"nodes\":[{\"displayName\":\"Show Image\",\"type\":\"2dModel\",\"fileUrl\":\"uploads/door-thumb.jpg\",\"command\":" +
                "{\"name\":\"attachFile\",\"value\":{\"urlToFile\":\"uploads/door.jpg\",\"fileName\":\"door.jpg\",\"fileType\":\"jpg\"}}}],");
            using (var image = new Bitmap(1000, 707))
                image.Save(proj.getProjectFolder().getChild("door.jpg").path, ImageFormat.Jpeg);
            using (var image = new Bitmap(100, 70))
                image.Save(proj.getProjectFolder().getChild("uploads/door-thumb.jpg".aEx_GetSHA1Hash()).path, ImageFormat.Jpeg);
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<UnityEngine.Camera>();
            MainThread.getInstance();
            SimpleUiScreen.getOrAddScreen("MainScreen").openZenteRioViewer(proj);
            // Waits until the node has its OnClickCommand, the object clicked next.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Node Show Image")?.GetComponentInChildren<global::RenraVo.SimpleUi.Commands.OnClickCommand>() != null, 10));

            ViewerUi.click(ViewerUi.find("Node Show Image").GetComponentInChildren<global::RenraVo.SimpleUi.Commands.OnClickCommand>().gameObject);

            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("image") != null, 5));
            Assert.Contains("door.jpg", ViewerUi.texts());
            var image2d = ViewerUi.find("image");
            Assert.Equal(1000, image2d.GetComponent<UnityEngine.UI.Image>().sprite.texture.width);
            var dialog = ViewerUi.find("Prefab_AttachedFileDialog").GetComponent<RectTransform>();
            // The expected height keeps the image's 1000:707 ratio at the dialog's width: a dialog
            // 800 wide gives 800 * 707 / 1000 = 565.6. The float width is multiplied first, so the
            // division does not truncate, and the comparison allows three decimal places.
            Assert.Equal(dialog.rect.width * 707 / 1000, image2d.GetComponent<UnityEngine.UI.LayoutElement>().minHeight, 3);
        });
    }
}
