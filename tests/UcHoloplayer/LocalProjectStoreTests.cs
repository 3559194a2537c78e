using CaldaDor.DataModel;
using System.Linq;
using RenraVo.SimpleUi.Util;
using UcHoloplayer;
using UnityEngine;
using ZentaFen;
using Xunit;

namespace Tests.UcHoloplayer
{
    [Collection("UnityEngine scene")]
    public class LocalProjectStoreTests
    {
        [Fact]
        public void aNewProjectIsListedUntilItIsDeletedFromTheDevice()
        {
            EngineLoop.reset();
            // Project names go by the second: a fresh second keeps an earlier test's project from sharing the name.
            System.Threading.Thread.Sleep(1000);
            // The list is loaded first, as the app does at start; a new project then adds itself.
            ProjectStatusManager.getTours();
            TourManager.createNewProjectWithoutFloorplan(out Project p);
            var name = p.projectFileName;
            Assert.Contains(ProjectStatusManager.getTours(), pair => pair.first.projectFileName == name);

            var folder = p.getProjectFolder(true);
            Assert.True(folder.exists);
            ProjectStatusManager.deleteHoloFromDevice(p);
            Assert.False(folder.exists);
            Assert.DoesNotContain(ProjectStatusManager.getTours(), pair => pair.first.projectFileName == name);
        }

        // A second save of the slides keeps the first as a backup beside slides.json, however
        // soon it follows (slides.json in 40 folders, each saved twice in a row).
        [Fact]
        public void aSecondSaveOfTheSlidesKeepsTheFirstAsABackup()
        {
            EngineLoop.reset();
            var sc = Newtonsoft.Json.JsonConvert.DeserializeObject<global::UcHoloplayer.DataModel.SlideContainer>("{\"slides\":[]}");
            var root = new FileX(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "saves-" + System.Guid.NewGuid())).createDir();
            try
            {
                for (int i = 0; i < 40; i++)
                {
                    var slidesJson = root.getChild("sheet" + i).createDir().getChild("slides.json");
                    sc.saveSlideJsonFileWithBackups(slidesJson);
                    sc.saveSlideJsonFileWithBackups(slidesJson);
                    Assert.Equal(2, System.IO.Directory.GetFiles(slidesJson.parentDir.path, "slides*.json").Length);
                }
            }
            finally
            {
                root.delete();
            }
        }

        // A project is zipped into a .holo archive holding its description, whose timestamps
        // (milliseconds since 1970, UTC) read back as the same local time.
        [Fact]
        public void aProjectZippedAsHoloHoldsItsDescription()
        {
            EngineLoop.reset();
            System.Threading.Thread.Sleep(1000);
            ProjectStatusManager.getTours();
            TourManager.createNewProjectWithoutFloorplan(out Project p);
            p.modifiedAt = 1568192837000;
            p.getProjectDescrJsonFile().saveToJsonFile(p);
            var holo = new FileX(System.IO.Path.Combine(System.IO.Path.GetTempPath(), p.projectFileName + ".holo"));
            ZipFileX zipped = null;
            p.zipProjectFolder(holo, e => throw e, z => zipped = z, System.IO.FileAttributes.Normal);
            try
            {
                Assert.True(EngineLoop.runUntil(() => zipped != null, 10));
                Assert.Equal(holo.path, zipped.path);
                string json;
                using (var zip = Ionic.Zip.ZipFile.Read(holo.path))
                using (var reader = new System.IO.StreamReader(zip.First(e => e.FileName.EndsWith("projectDescr.json")).OpenReader()))
                    json = reader.ReadToEnd();
                var loaded = IO.newDefaultJsonReader().Read<Project>(json);
                Assert.Equal(p.projectFileName, loaded.projectFileName);
                Assert.Equal(new System.DateTime(2019, 9, 11, 9, 7, 17, System.DateTimeKind.Utc).ToLocalTime().ToString("MMM dd, yyyy HH:mm", System.Globalization.CultureInfo.GetCultureInfo("en-US")),
                    loaded.getModifiedAtDate());
            }
            finally
            {
                holo.aEx_delete();
                ProjectStatusManager.deleteHoloFromDevice(p);
            }
        }
    }
}
