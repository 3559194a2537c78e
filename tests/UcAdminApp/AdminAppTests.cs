using System.IO;
using RenraVo.SimpleUi.Util;
using Tests.HoloViewer;
using UcAdminApp.UI;
using UcHoloplayer.UI;
using CaldaDor.DataModel;
using UnityEngine;
using Xunit;

namespace Tests.UcAdminApp
{
    [Collection("UnityEngine scene")]
    public class AdminAppTests
    {
        public AdminAppTests()
        {
            EngineLoop.reset();
        }

        static void startAdminApp()
        {
            new GameObject("AdminApp").AddComponent<AdminAppStart>();
            EngineLoop.runFramesFor(0.3f);
        }

        // The admin tool opens its tool list on its working folder and wants a login first.
        [Fact]
        public void adminAppShowsItsToolsAndAsksForALogin()
        {
            startAdminApp();

            var root = Path.Combine(Application.persistentDataPath, "Zenterio");
            Assert.True(Directory.Exists(root));
            Assert.Contains(ViewerUi.texts(), t => t.StartsWith("Admin App version: "));
            Assert.Contains(ViewerUi.texts(), t => t.StartsWith("Not logged in on zenterio.eu\nRoot folder =>"));

            ViewerUi.clickLabel("Analyze Project");
            EngineLoop.runFramesFor(0.1f);
            Assert.Contains("Please log in first!", ViewerUi.texts());
        }

        // A local slides.json picked in the file browser (which lists no hidden file) is brought to
        // the latest data model and written next to it as slides_processed.json.
        [Fact]
        public void localSlidesJsonIsProcessedNextToIt()
        {
            var processed = processSlidesJson("{\"slides\":[{\"sId\":7}]}", 10);
            Assert.Contains("7", File.ReadAllText(processed.path));
        }

        // The copy dialog opens on the model's date range and, confirmed untouched, keeps it.
        [Fact]
        public void copyDialogKeepsTheModelsDateRange()
        {
            var after = new System.DateTime(2023, 3, 1);
            var before = new System.DateTime(2023, 4, 1);
            var model = new CopyModel("a", "b", after, before);
            var confirmed = new CopyDialogView(model).SetupUI("copy UI");
            EngineLoop.runFramesFor(0.1f);

            ViewerUi.click("ConfirmButton");
            Assert.True(confirmed.Result);
            Assert.Equal(after, model.dateAfter);
            Assert.Equal(before, model.dateBefore);
        }

        // A slide whose nodes cannot be downloaded (no network) does not keep the processing
        // from ending: slides_processed.json is written and keeps the nodes' address.
        [Fact]
        public void slidesJsonWhoseNodesCannotBeDownloadedIsStillProcessed()
        {
            var processed = processSlidesJson("{\"slides\":[{\"sId\":7,\"slideNodesUrl\":\"http://nodes.example/7.json\"}]}", 20);
            Assert.Contains("nodes.example/7.json", File.ReadAllText(processed.path));
        }

        // Writes that slides.json (beside a hidden .slides.json) and picks it in the admin app's file browser,
        // which lists no hidden file; returns slides_processed.json once it is written.
        private FileX processSlidesJson(string slidesJson, float seconds)
        {
            var root = IO.getFolderForUserFriendlyInteraction("Zenterio", false, true);
            var processed = root.getChild("slides_processed.json");
            processed.aEx_delete();
            File.WriteAllText(root.getChild("slides.json").path, slidesJson);
            File.WriteAllText(root.getChild(".slides.json").path, "{}");
            startAdminApp();
            UserManager.InstanceV2(this).loggedInUser = new HoloUser { mailAddress = "a@b.c" };

            ViewerUi.clickLabel("Load slideContainer (slides.json)");
            EngineLoop.runFramesFor(0.1f);
            Assert.DoesNotContain(".slides.json", ViewerUi.texts());
            ViewerUi.clickLabel("slides.json");

            Assert.True(EngineLoop.runUntil(() => processed.exists, seconds));
            return processed;
        }
    }
}
