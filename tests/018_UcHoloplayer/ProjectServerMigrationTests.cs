using System.IO;
using System.Linq;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.UcProjectServerMigration;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.HoloViewer
{
    [Collection("UnityEngine scene")]
    public class ProjectServerMigrationTests
    {
        [Fact]
        public void theMigrationScreenShowsTheActiveServerTheRootFolderAndItsButtons()
        {
            EngineLoop.reset();
            new GameObject("Migration").AddComponent<ProjectServerMigration>();
            EngineLoop.runFrame();

            Assert.Contains("Active server: Zenterio COM", ViewerUi.texts());
            Assert.Single(ViewerUi.active().Where(g => g.GetComponent<InputField>() != null));
            var buttons = ViewerUi.active().Where(g => g.GetComponent<Button>() != null && g.GetComponentInChildren<Text>() != null).Select(g => g.GetComponentInChildren<Text>().text).ToList();
            Assert.Contains("Login COM", buttons);
            Assert.Contains("Login EU", buttons);
            Assert.Contains("Save current progress", buttons);
        }

        [Fact]
        public void exportingAProjectWhoseAssetsAreOnTheTargetWritesTheTargetContainer()
        {
            var root = new FileX(Path.Combine(Path.GetTempPath(), "migration-" + System.Guid.NewGuid()));
            var map = new COMEU { com = "5714979843997696", eu = "42" };
            var working = ProjectServerMigrationHelperEU.getWorkingFolderParent(root, map).createDir();
            File.WriteAllText(working.getChild("slides.json").path,
                "{\"settings\":{\"projectFormatVersion\":\"2.5\"},\"slides\":[{\"slideName\":\"Level 1\",\"slideType\":\"floorplan\",\"sId\":1," +
                "\"floorplanDetails\":{\"url\":\"https://files.zenterio.eu/plan.png\",\"hotspotsV2\":[]},\"slideNodes\":[]}]}");

            ProjectServerMigrationHelperEU.ExportAssetsToServer(root, map).Wait();

            var exported = File.ReadAllText(working.getChild("eu/euSlideContainer.json").path);
            Assert.Contains("https://files.zenterio.eu/plan.png", exported);
            Assert.Contains("Level 1", exported);
        }
    }
}
