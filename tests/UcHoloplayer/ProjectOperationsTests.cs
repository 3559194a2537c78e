using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using ZentaFen;
using Xunit;

namespace Tests.UcHoloplayer
{
    [Collection("UnityEngine scene")]
    public class ProjectOperationsTests
    {
        [Fact]
        public void anAddedSheetIsSavedAndCopiedIntoAClone()
        {
            EngineLoop.reset();
            var png = Path.Combine(Path.GetTempPath(), "plan-" + Guid.NewGuid() + ".png");
            using (var bmp = new Bitmap(8, 8)) bmp.Save(png);
            ProjectStatusManager.getTours();
            // Project folders are named by the second: a fresh one keeps an earlier test's project apart.
            Thread.Sleep(1000);
            TourManager.createNewProjectWithoutFloorplan(out Project p);

            TourManager.addAdditionalSheet(new FileX(png), p, "Level 2");
            var slidesJson = p.getSlideContainerFileUnzipped().path;
            Assert.True(EngineLoop.runUntil(() => savedWithSheet(slidesJson), 5));

            // The clone is made in the next second.
            Thread.Sleep(1050 - DateTime.Now.Millisecond);
            var before = ProjectStatusManager.getTours().Select(t => t.first).ToList();
            p.cloneProject();
            var clone = ProjectStatusManager.getTours().Select(t => t.first).Single(x => !before.Contains(x));
            var sheet = clone.getSlideContainer().slides.Single(s => s.slideName == "Level 2");
            Assert.True(sheet.isFloorplanSlide());
            Assert.StartsWith(clone.getProjectFolder(true).path, sheet.floorplanDetails.localPathToFloorplanImg.path);
            Assert.True(sheet.floorplanDetails.localPathToFloorplanImg.exists);
            Assert.StartsWith(p.getProjectFolder(true).path, p.getSlideContainer().slides.Single(s => s.slideName == "Level 2").floorplanDetails.localPathToFloorplanImg.path);
            Assert.True(EngineLoop.runUntil(() => savedWithSheet(clone.getSlideContainerFileUnzipped().path), 5));
            File.Delete(png);
        }

        // The slides file is swapped in by a rename while saving, so a read may miss it for a moment.
        static bool savedWithSheet(string slidesJson)
        {
            try { return File.ReadAllText(slidesJson).Contains("\"Level 2\""); }
            catch (IOException) { return false; }
        }
    }
}
