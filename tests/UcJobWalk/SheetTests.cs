/*
 * Adds sheets to a local project through the Add sheet screen and checks the project's floor-plan
 * slides afterwards. The constructor copies a JPEG from the app's streaming assets into the folder
 * the file browser shows, and writes a PDF holding only its header line and a text file beside it.
 * Dispose deletes all three files and the project. openAddSheet reaches the sheet chooser from a
 * fresh offline start; pickPlanInFileBrowser needs that chooser open, picks the JPEG and waits for
 * its preview. sheetNames reads the slide names in the project's order, starting with the Ground
 * floor sheet the project is made with.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;
using Tests.HoloViewer;
using UnityEngine;
using Xunit;
using ZentaFen;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class SheetTests : IDisposable
    {
        private readonly Project project = JobWalkStartTests.newLocalProject("Ground floor");
        private readonly FileX files = IO.getFolderForUserFriendlyInteraction();

        public SheetTests()
        {
            var picture = Path.Combine(Resources.appRoot, "src/StreamingAssets/UcJobWalk/Test360Camera/360mock.jpg");
            // With overwrite set, a file left behind by an aborted run is replaced, and File.Copy
            // does not throw.
            File.Copy(picture, files.getChild("t020b-plan.jpg").path, true);
            // The listing test checks only file names, so this PDF holds nothing but its header.
            File.WriteAllText(files.getChild("t020b-plan.pdf").path, "%PDF-1.4");
            File.WriteAllText(files.getChild("t020b-notes.txt").path, "notes");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
            EngineLoop.reset();
            if (ProjectStatusManager.getTours().Exists(p => p.first == project)) ProjectStatusManager.deleteHoloFromDevice(project);
            EngineLoop.reset();
            // File.Delete does not throw when a file is already gone, so a test that removed or
            // never wrote one still disposes cleanly.
            foreach (var name in new[] { "t020b-plan.jpg", "t020b-plan.pdf", "t020b-notes.txt" }) File.Delete(files.getChild(name).path);
        }

        private string[] sheetNames()
        {
            return TourManager.getSlideContainer(project).getFloorplanSlides().Select(s => s.slideName).ToArray();
        }

        /// <summary>
        /// From the start: the project, then Add sheet.
        /// </summary>
        private void openAddSheet()
        {
            JobWalkStartTests.startOffline();
            EngineLoop.runFramesFor(0.3f);
            ViewerUi.click("ProjectButton");
            // The project screen is not there at once, so the test waits, up to the limit of 5,
            // for the Add sheet button.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("NewAddSheet") != null, 5));
            ViewerUi.click("NewAddSheet");
            EngineLoop.runFrame();
            Assert.NotNull(ViewerUi.find("Prefab_ChooseFloorplanUIV2"));
        }

        private void pickPlanInFileBrowser()
        {
            ViewerUi.click("pickAFileGO");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("t020b-plan.jpg"), 5));
            ViewerUi.clickLabel("t020b-plan.jpg");
            // Clicking the footer confirms the marked file, after which the preview screen is
            // awaited.
            ViewerUi.click("Prefab_FileBrowserFooterPrefab");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Prefab_SheetPreviewUIV2") != null, 5));
        }

        [Fact]
        public void theGridAddsAGridSheetToTheProject()
        {
            openAddSheet();

            ViewerUi.click("gridline");

            // Two slides means the grid sheet was added next to Ground floor.
            Assert.True(EngineLoop.runUntil(() => sheetNames().Length == 2, 10));
        }

        [Fact]
        public void theFileBrowserOffersPicturesAndPdfsOnly()
        {
            openAddSheet();

            ViewerUi.click("pickAFileGO");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("t020b-plan.jpg"), 5));

            // The JPEG and the PDF are listed, while the text file, written to the same folder,
            // must not be.
            Assert.Contains("t020b-plan.jpg", ViewerUi.texts());
            Assert.Contains("t020b-plan.pdf", ViewerUi.texts());
            Assert.DoesNotContain("t020b-notes.txt", ViewerUi.texts());
        }

        [Fact]
        public void aPickedPlanRenamedInThePreviewIsAddedUnderItsNewName()
        {
            openAddSheet();
            pickPlanInFileBrowser();

            ViewerUi.type("input-caption", "Level 2");
            ViewerUi.click("button-confirm");
            // The wait's result is not asserted; the equality below fails anyway if the sheet
            // never arrives, and it also checks that the new sheet comes after Ground floor.
            EngineLoop.runUntil(() => sheetNames().Length == 2, 10);

            Assert.Equal(new[] { "Ground floor", "Level 2" }, sheetNames());
        }

        [Fact]
        public void rotatingThePreviewTurnsThePicture()
        {
            openAddSheet();
            pickPlanInFileBrowser();
            EngineLoop.runFrame();

            ViewerUi.click("button-rotate");

            // The rotated preview is read from the temporary file cache, under the picked file's
            // name plus _preview and with no extension.
            var preview = LoadProjectExtension.getTempFileCacheFolder().getChild("t020b-plan_preview").path;
            // Disposing the Image releases the file; after the rotation the picture must be 32
            // wide and 64 high.
            using (var turned = Image.FromFile(preview))
                Assert.Equal(new[] { 32, 64 }, new[] { turned.Width, turned.Height });
        }
    }
}
