using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GalroLia.Osc;
using UcHoloplayer.DataModel;
using UcJobWalk;
using UcJobWalk.OscApi;
using UcJobWalk.UI;
using ZentaFen;
using RenraVo.SimpleUi.Util;
using Tests.HoloViewer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class PhotoSphereTests
    {

        public PhotoSphereTests()
        {
            EngineLoop.reset();
            MainThread.getInstance(); // the player makes it on loading a scene
        }

        static int photographed(Slide sheet)
        {
            return sheet.slideNodesV2?.Count(s => s.markerV3?.getLatestLocal360Photo()?.localPhotoFile?.exists == true) ?? 0;
        }

        static void captureAt(JwaFloorplanHudV3 hud, Slide sheet, float x, float y)
        {
            var before = photographed(sheet);
            FloorplanHudTests.tapSheet(hud, x, y);
            EngineLoop.runFramesFor(0.3f);
            FloorplanHudTests.clickButton("CaptureButton");
            Assert.True(EngineLoop.runUntil(() => photographed(sheet) == before + 1, 20));
            EngineLoop.runFramesFor(0.3f);
        }

        /// A new local project's first sheet opened with the test camera connected, and a photo captured at (x, y).
        static JwaFloorplanHudV3 firstSheetWithAPhotoAt(float x, float y, out CaldaDor.DataModel.Project project, out Slide sheet)
        {
            FloorplanHudTests.connectTestCamera(false);
            project = FloorplanHudTests.newLocalProject();
            var hud = FloorplanHudTests.openFirstSheet(project);
            sheet = project.getSlideContainer().getFloorplanSlides().First();
            captureAt(hud, sheet, x, y);
            return hud;
        }

        // A captured waypoint's 360 view opens from the bottom bar; a link to the other scene
        // is added from the scene list, and the scene is deleted from the scene menu.
        [Fact]
        public void aCapturedSceneGetsALinkAndIsDeleted()
        {
            FloorplanHudTests.onTheFrameLoopsContext(() =>
            {
                var hud = firstSheetWithAPhotoAt(0.3f, 0.3f, out var project, out var sheet);
                captureAt(hud, sheet, 0.7f, 0.7f);
                var first = sheet.slideNodesV2[0];
                var second = sheet.slideNodesV2[1];

                ViewerUi.click("Open360Button");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("button-goTo") != null, 10));
                ViewerUi.click("button-goTo");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("RoomContainer") != null, 5));
                EngineLoop.runFrame();
                ViewerUi.clickLabel(first.slideName);
                Assert.True(EngineLoop.runUntil(() => second.nodes?.Count == 1, 5));

                ViewerUi.click("more-button");
                EngineLoop.runFramesFor(0.2f);
                ViewerUi.click("delete-scene");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("DELETE"), 5));
                ViewerUi.clickLabel("DELETE");
                Assert.True(EngineLoop.runUntil(() => sheet.slideNodesV2.Count == 1, 5));
                Assert.Same(first, sheet.slideNodesV2.Single());
            });
        }

        // A second photo at the same place, then the 360 view: the photo before it is shown
        // beside it, and the sheet preview is centred on the place.
        [Fact]
        public void aPlaceWithTwoPhotosIsComparedAndTheSheetShowsWhere()
        {
            FloorplanHudTests.onTheFrameLoopsContext(() =>
            {
                var hud = firstSheetWithAPhotoAt(0.3f, 0.3f, out var project, out var sheet);
                var first = sheet.slideNodesV2.Single();
                FloorplanHudTests.clickButton("CaptureButton");
                Assert.True(EngineLoop.runUntil(() => first.slideNodesV2?.SingleOrDefault()?.markerV3?.getLatestLocal360Photo()?.localPhotoFile?.exists == true, 20));
                var latest = first.slideNodesV2.Single();
                EngineLoop.runFramesFor(0.3f);

                ViewerUi.click("Open360Button");
                Assert.True(EngineLoop.runUntil(() => latest.createdSlideObject != null && first.createdSlideObject != null, 10));
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("button-goTo") != null, 5));
                Assert.Equal(0.5f, ViewerUi.find("previousPhotoCamera").GetComponent<Camera>().rect.x);
                Assert.Contains(first.getReadableTimeStampString(), ViewerUi.texts());

                var sheetImage = ViewerUi.find("SheetImage").GetComponent<Image>();
                var texture = hud.getFloorplanImage().sprite.texture;
                Assert.Same(texture, sheetImage.sprite.texture);
                var scale = sheetImage.transform.localScale;
                Assert.InRange(sheetImage.rectTransform.anchoredPosition.x, -0.32f * texture.width * scale.x, -0.28f * texture.width * scale.x);
                Assert.InRange(sheetImage.rectTransform.anchoredPosition.y, -0.32f * texture.height * scale.y, -0.28f * texture.height * scale.y);
            });
        }

        static Button button(string name)
        {
            return ViewerUi.find(name).GetComponent<Button>();
        }

        // A markup is added from the 360 view; the dialog keeps it open while the title is
        // empty and saves the titled markup on the scene, in slides.json too.
        [Fact]
        public void aMarkupNeedsATitleAndIsSavedOnTheScene()
        {
            FloorplanHudTests.onTheFrameLoopsContext(() =>
            {
                var hud = firstSheetWithAPhotoAt(0.5f, 0.5f, out var project, out var sheet);
                var scene = sheet.slideNodesV2.Single();
                // The project's users, as the app keeps them for a project it syncs.
                var saved = false;
                project.SaveUserListToJson(new List<User> { new User { name = "Anna Berg", userId = "1", mail = "anna@site.test" } }, ok => saved = ok);
                Assert.True(EngineLoop.runUntil(() => saved, 5));
                ViewerUi.click("Open360Button");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("button-markup") != null, 10));

                ViewerUi.click("button-markup");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("MarkupTitle") != null, 5));
                ViewerUi.click("ConfirmButton");
                EngineLoop.runFramesFor(0.3f);
                Assert.NotNull(ViewerUi.find("MarkupTitle"));
                ViewerUi.type("MarkupTitle", "Crack in wall");
                ViewerUi.click("ConfirmButton");

                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("MarkupTitle") == null, 5));
                var markup = scene.nodes.Single(n => n.isMarkupObj());
                Assert.Equal("Crack in wall", markup.displayName);
                // The markup's icon shows in the markup colour.
                Assert.Contains(scene.createdSlideObject.GetComponentsInChildren<SpriteRenderer>(), r => r.color == markup.getColor());
                var sceneId = scene.sId;
                var savedScene = TourManager.loadSlideContainerFromJsonV2(project).getSlideForId(sceneId);
                Assert.Equal("Crack in wall", savedScene.nodes.Single(n => n.isMarkupObj()).displayName);
            });
        }

        // A 2D image taken from the 360 view (the user allows the camera) shows in the scene
        // and among the waypoint's photos, which open it; a click on it in the scene offers to open
        // it and to delete it.
        [Fact]
        public void a2DImageFromThe360ViewShowsInTheSceneAndAmongThePhotos()
        {
            FloorplanHudTests.onTheFrameLoopsContext(() =>
            {
                var hud = firstSheetWithAPhotoAt(0.5f, 0.5f, out var project, out var sheet);
                ViewerUi.click("Open360Button");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("button-2dImage") != null, 10));

                using (var log = new global::Tests.RenraVo.LogCapture())
                {
                    ViewerUi.click("button-2dImage");
                    FloorplanHudTests.takeAndKeepAPhoto();
                    Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Node Show Image") != null, 10));
                    EngineLoop.runFramesFor(0.5f);
                    Assert.Equal(0, log.count("Exception")); // the scene loads the image it shows
                }

                ViewerUi.click("Node Show Image");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("OpenButton") != null, 5));
                var fileName = ViewerUi.find("Image-InputField").GetComponent<InputField>().text;
                Assert.EndsWith(".jpg", fileName);
                ViewerUi.click("OpenButton");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_Show2DImageUI") != null, 5));
                Assert.Contains(fileName, ViewerUi.texts());
                Assert.NotNull(ViewerUi.find("ImageContent").GetComponent<Image>().sprite);
                ViewerUi.click("CancelButton");

                ViewerUi.click("button-back");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Thumbnail")?.GetComponent<Image>().sprite != null, 10));
                ViewerUi.click("Prefab_BottomBarV2_ImageButton");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_Show2DImageV2") != null, 5));

                ViewerUi.click("back-button");
                EngineLoop.runFramesFor(0.3f);
                ViewerUi.click("Open360Button");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Node Show Image")?.GetComponent<global::RenraVo.SimpleUi.Commands.OnClickCommand>() != null, 10));
                ViewerUi.click("Node Show Image");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("DeleteButton") != null, 5));
                ViewerUi.click("DeleteButton");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Delete object?"), 5));
                ViewerUi.clickLabel("Delete");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Node Show Image") == null, 5));
                Assert.DoesNotContain(sheet.slideNodesV2.Single().nodes, n => n.isShowImageElement());
            });
        }

        // 2D images added in the 360 view show there, the second beside the first,
        // and are in slides.json once the user has gone back to the sheet and to the project, as
        // the app loads them after a restart.
        [Fact]
        public void a2DImageFromThe360ViewIsKeptAfterLeavingIt()
        {
            FloorplanHudTests.onTheFrameLoopsContext(() =>
            {
                var hud = firstSheetWithAPhotoAt(0.5f, 0.5f, out var project, out var sheet);
                var scene = sheet.slideNodesV2.Single();
                ViewerUi.click("Open360Button");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("button-2dImage") != null, 10));
                ViewerUi.click("button-2dImage");
                FloorplanHudTests.takeAndKeepAPhoto();
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Node Show Image") != null, 10));
                ViewerUi.click("button-2dImage");
                FloorplanHudTests.takeAndKeepAPhoto();
                Assert.True(EngineLoop.runUntil(() => scene.createdSlideObject.GetComponentsInChildren<Transform>().Count(t => t.name == "Node Show Image") == 2, 10));
                var fileNames = scene.nodes.Where(n => n.isShowImageElement()).Select(n => n.command.value.fileName).ToList();
                var sceneId = scene.sId;

                ViewerUi.click("button-back");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Open360Button") != null, 10));
                FloorplanHudTests.clickButton("BackButton");
                EngineLoop.runFramesFor(0.5f);

                var saved = TourManager.loadSlideContainerFromJsonV2(project).getSlideForId(sceneId);
                Assert.Equal(fileNames, saved.nodes.Where(n => n.isShowImageElement()).Select(n => n.command.value.fileName));
            });
        }

        // Opens the spot's 360 view, adds a 2D image there and taps it.
        static void tapA2DImageAddedInThe360View()
        {
            ViewerUi.click("Open360Button");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("button-2dImage") != null, 10));
            ViewerUi.click("button-2dImage");
            FloorplanHudTests.takeAndKeepAPhoto();
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Node Show Image")?.GetComponent<global::RenraVo.SimpleUi.Commands.OnClickCommand>() != null, 10));
            ViewerUi.click("Node Show Image");
        }

        // A tapped 2D image's actions popup closes on a tap outside its box,
        // leaving the 360 view.
        [Fact]
        public void a2DImagesActionsCloseOnATapOutside()
        {
            FloorplanHudTests.onTheFrameLoopsContext(() =>
            {
                firstSheetWithAPhotoAt(0.5f, 0.5f, out var project, out var sheet);
                tapA2DImageAddedInThe360View();
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("OpenButton") != null, 5));

                ViewerUi.click("MenuBackdrop");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("OpenButton") == null, 5));
                Assert.NotNull(ViewerUi.find("button-back"));
            });
        }

        // A 2D image whose photo is not on this device yet (synced from another one) is
        // downloaded when opened from the 360 view, and then shown.
        [Fact]
        public void a2DImageNotOnTheDeviceIsDownloadedWhenOpened()
        {
            FloorplanHudTests.onTheFrameLoopsContext(() =>
            {
                firstSheetWithAPhotoAt(0.5f, 0.5f, out var project, out var sheet);
                tapA2DImageAddedInThe360View();
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("OpenButton") != null, 5));
                var photo = sheet.slideNodesV2.Single().nodes.Single(n => n.isShowImageElement()).command.value;
                var jpg = File.ReadAllBytes(photo.localSrc.path);
                File.Delete(photo.localSrc.path);
                using (var server = new global::Tests.RenraVo.LocalHttpServer((path, body) => Tuple.Create(200, "")))
                {
                    server.addHeaders = (path, body, response) => response.OutputStream.Write(jpg, 0, jpg.Length);
                    photo.url = server.baseUrl + "images/" + photo.fileName;
                    ViewerUi.click("OpenButton");
                    Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_Show2DImageUI") != null, 10));
                    Assert.NotNull(ViewerUi.find("ImageContent").GetComponent<Image>().sprite);
                    Assert.True(photo.localSrc.exists);
                }
            });
        }

        // A 2D image deleted in the 360 view is gone from slides.json too, as
        // the app reads the project after a restart.
        [Fact]
        public void a2DImageDeletedInThe360ViewStaysDeleted()
        {
            FloorplanHudTests.onTheFrameLoopsContext(() =>
            {
                firstSheetWithAPhotoAt(0.5f, 0.5f, out var project, out var sheet);
                var sceneId = sheet.slideNodesV2.Single().sId;
                tapA2DImageAddedInThe360View();
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("DeleteButton") != null, 5));
                ViewerUi.click("DeleteButton");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Delete object?"), 5));
                ViewerUi.clickLabel("Delete");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Node Show Image") == null, 5));

                var saved = TourManager.loadSlideContainerFromJsonV2(project).getSlideForId(sceneId);
                Assert.DoesNotContain(saved.nodes, n => n.isShowImageElement());
            });
        }

        // The test scene opens the 360 screen on the mock model; without edit rights the
        // scene name and the scene menu cannot be used.
        [Fact]
        public void withoutEditRightsTheEditControlsCannotBeUsed()
        {
            new GameObject("PhotoSphereUITest").AddComponent<PhotoSphereUITest>();
            EngineLoop.runFramesFor(0.2f);

            ViewerUi.clickLabel("WITHOUT edit rights");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Loading 360 image..."), 5));

            Assert.False(button("button-edit").interactable);
            Assert.False(ViewerUi.find("input-slideName").GetComponent<InputField>().interactable);
        }
    }
}
