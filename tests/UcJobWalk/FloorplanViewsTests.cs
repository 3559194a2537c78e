using System;
using System.IO;
using System.Linq;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;
using Tests.HoloViewer;
using UcJobWalk.JWUi;
using UcJobWalk.UI.FloorplanHud;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZentaFen;

namespace Tests.UcJobWalk
{
    /// <summary>
    /// The screens the floor-plan HUD and the menu open from their views: the speed-mode guide, the
    /// sheet and update popups, the 2D photo and the help screen of another culture.
    /// </summary>
    [Collection("UnityEngine scene")]
    public class FloorplanViewsTests
    {
        public FloorplanViewsTests()
        {
            EngineLoop.reset();
        }

        private static void shows(string viewName) =>
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_" + viewName) != null, 10), viewName + " not shown");

        // Speed mode's first use: the intro pages in turn, then the setup popup and the sheet setup
        // hint, whose Got it hands on to the calibration.
        [Fact]
        public void speedModeGuideLeadsFromTheIntroThroughTheSetup()
        {
            PlayerPrefsV2.SetBool("isFirstTimeSpeedmodeUsage", true); // a first use, whatever an earlier test's guide saw
            var guide = new SpeedModeGuideUI(new GameObject("Hud", typeof(RectTransform)), false, false);
            var setUp = false;
            guide.showInitialStep(() => { }, () => setUp = true);

            foreach (var step in new[] { "InfoScreen_1:Continue", "InfoScreen_2:Continue", "InfoScreen_3:Button_Letsgo", "Bottom_Popup:GotItButton", "InfoScreen_SettingsUpSheet:GotItButton" })
            {
                var parts = step.Split(':');
                shows(parts[0]);
                ViewerUi.click(parts[1]);
                EngineLoop.runFrame();
            }

            Assert.True(setUp);
        }

        // The HUD's sheet button lists the project's sheets; video mode on a sheet never uploaded
        // offers to update the project instead.
        [Fact]
        public void sheetPopupListsTheSheetsAndVideoModeOffersTheUpdate()
        {
            var project = DogWalkTests.newProject();
            DogWalkTests.openSheet(project);

            ViewerUi.click("SheetsButton");
            shows("SheetItemJwa");
            Assert.Contains("Sheet 1", ViewerUi.texts());
            ViewerUi.click("Prefab_SheetItemJwa");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_PopupSelectSheet") == null, 5));

            ViewerUi.find("VideoModeButton").GetComponent<Toggle>().isOn = true;
            shows("UpdateProjectDialog");
            ViewerUi.click("CancelButton");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_UpdateProjectDialog") == null, 5));
        }

        // A 2D photo opens with its name and no notes; its options name it too.
        [Fact]
        public void twoDPhotoShowsItsNameAndItsOptions() => FloorplanHudTests.onTheFrameLoopsContext(() =>
        {
            var project = DogWalkTests.newProject();
            IElementManager.initIElementManager(project);
            var photo = Path.Combine(Application.temporaryCachePath, "photo-" + Guid.NewGuid() + ".jpg");
            Directory.CreateDirectory(Path.GetDirectoryName(photo));
            File.Copy(Path.Combine(Resources.appRoot, "src/StreamingAssets/UcJobWalk/Test360Camera/360mock.jpg"), photo);
            var sheet = project.getSlideContainer().getFloorplanSlides().First();
            var saving = IElementManager.instance(project).saveImage(new FileX(photo), "Door frame", "", sheet);
            Assert.True(EngineLoop.runUntil(() => saving.IsCompleted, 10));

            JobWalkStart.getMainScreen().show(new Show2DImageV2(project, saving.Result, () => { }, () => { }, _ => { }, true));
            shows("Show2DImageV2");
            Assert.Contains("Door frame", ViewerUi.texts());
            Assert.Contains("-", ViewerUi.texts());

            ViewerUi.click("options-button");
            shows("PopupImage2DOptions");
            Assert.Equal("Door frame", ViewerUi.find("options_PhotoName").GetComponent<Text>().text);
        });

        // In the 2D-image thumbnail scene (its picture shipped as the README says) a thumbnail's
        // Expand shows the picture full screen, at its first image with no Previous; Next selects the next
        // thumbnail and brings Previous.
        [Fact]
        public void expandShowsTheImageFullScreenAndNextMovesOn() => FloorplanHudTests.onTheFrameLoopsContext(() =>
        {
            var testData = Path.Combine(Application.dataPath, "Editor/UcJobwalkTests/TestData");
            foreach (var folder in new[] { testData, Path.Combine(testData, "iElements/Image2D") })
                foreach (var picture in Directory.GetFiles(Path.Combine(Resources.appRoot, "tests/UcHoloplayer/UcJobwalkTests/TestData")))
                {
                    Directory.CreateDirectory(folder);
                    File.Copy(picture, Path.Combine(folder, Path.GetFileName(picture)), true);
                }
            var scene = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("ThumbnailView2DImageTest"));
            scene.AddComponent<ThumbnailView2DImageTest>();
            try
            {
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("2DImageThumbnail(Clone)") != null, 10));
                var thumbnails = ViewerUi.find("ThumbnailGrid").transform;
                ViewerUi.click(thumbnails.GetChild(0).gameObject);
                ViewerUi.click("ExpandIcon");

                shows("2DImageFullscreen");
                Assert.NotNull(ViewerUi.find("Prefab_2DImageFullscreen").transform.Find("Image").GetComponent<Image>().sprite);
                Assert.Null(ViewerUi.find("PreviousImage"));
                ViewerUi.click("NextImage");

                Assert.NotNull(ViewerUi.find("PreviousImage"));
                Assert.True(thumbnails.GetChild(1).GetComponent<ThisOtherThing.UI.Shapes.Rectangle>().enabled);
                Assert.False(thumbnails.GetChild(0).GetComponent<ThisOtherThing.UI.Shapes.Rectangle>().enabled);
            }
            finally
            {
                // The scene registers its test data's element store as every project's; a later test's project has its own.
                IoC.unregisterProvider<IElementManager>(IElementManager.instance(new Project()));
            }
        });

        private class TwoImages : Fullscreen2DImage.ContextFullscreen2DImage
        {
            public FileX[] images;
            public int at;
            public FileX getCurrentActiveImage() => images[at];
            public bool existsNextImage() => at < images.Length - 1;
            public bool existsPreviousImage() => at > 0;
        }

        // An image zoomed in before Next leaves the next one at normal size, and it zooms out again.
        [Fact]
        public void theNextFullScreenImageZoomsOutAgain()
        {
            var picture = new FileX(Directory.GetFiles(Path.Combine(Resources.appRoot, "tests/UcHoloplayer/UcJobwalkTests/TestData")).First());
            var context = new TwoImages { images = new[] { picture, picture } };
            JobWalkStart.getMainScreen().show(new Fullscreen2DImage(picture, context, () => context.at++, () => context.at--));
            shows("2DImageFullscreen");

            foreach (var button in new[] { "ZoomIn", "NextImage", "ZoomIn", "ZoomOut" })
                ViewerUi.click(button);
            Assert.Equal(1f, ViewerUi.find("Prefab_2DImageFullscreen").transform.Find("Image").localScale.x, 3);
        }

        // Help & feedback for the German culture opens its own view.
        [Fact]
        public void helpForTheGermanCultureOpensItsView()
        {
            Tex.GetI18n().SetLocale("de-DE");
            try
            {
                JobWalkStart.getMainScreen().show(new JwaHelpFeedbackUI());
                shows("JwaHelpFeedbackGerUI");
                Assert.NotNull(ViewerUi.find("ReportAProblemButton").GetComponent<Button>());
            }
            finally
            {
                Tex.GetI18n().SetLocale("en");
            }
        }
    }
}
