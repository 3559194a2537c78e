using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using BraneVio;
using CaldaDor.DataModel;
using Newtonsoft.Json.Linq;
using RenraVo.SimpleUi.Util;
using Tests.HoloViewer;
using UcHoloplayer.DataModel;
using UnityEngine;
using Xunit;
using ZentaFen;

namespace Tests.BraneVio
{
    /// <summary>
    /// The uploaders' jobs from their starts, driven by the CAD plugin's stand-in, against the backend
    /// stand-in with its user signed in. The uploader's ports (5677, 5688) are fixed in its code.
    /// </summary>
    [Collection("UnityEngine scene")]
    public class UploaderJobTests : IDisposable
    {
        readonly string export = Path.Combine(Path.GetTempPath(), "plugin-" + Guid.NewGuid().ToString("N"));
        readonly Tests.UcJobWalk.BackendSession backend;

        public UploaderJobTests()
        {
            EngineLoop.reset();
            // The plugin commands go to this test's uploader only, not to the ones earlier tests started.
            EventBus.RemoveAllEventListenersForEvent(UploaderWebServer.EVENT_UPLOAD_MODE);
            backend = new Tests.UcJobWalk.BackendSession();
            // Awaits of the screens continue on the frame loop, as in the player.
            SynchronizationContext.SetSynchronizationContext(null);
            EngineLoop.runFrame();
        }

        public void Dispose()
        {
            backend.Dispose();
        }

        /// <summary>Starts the uploader and signs its user in on the login screen.</summary>
        void startSignedIn<T>() where T : MonoBehaviour
        {
            new GameObject("Uploader").AddComponent<T>();
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("email-inputField") != null, 10));
            // A screen that asked for the sign-in at the same time asks again; the user signs in there too.
            while (EngineLoop.runUntil(() => ViewerUi.find("email-inputField") != null, 1))
            {
                ViewerUi.type("email-inputField", Tests.UcJobWalk.BackendSession.email);
                ViewerUi.type("password-inputField", Tests.UcJobWalk.BackendSession.password);
                ViewerUi.click("signin-button");
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("email-inputField")?.GetComponent<UnityEngine.UI.InputField>().text != Tests.UcJobWalk.BackendSession.email, 10));
            }
        }

        /// <summary>One command of the CAD plugin's stand-in on its export folder, while the uploader runs.</summary>
        Task<int> plugin(string command, params string[] more)
        {
            return Task.Run(() => CadPlugin.Main(new[] { command, export }.Concat(more).ToArray()));
        }

        void send(string command, params string[] more)
        {
            var run = plugin(command, more);
            Assert.True(EngineLoop.runUntil(() => run.IsCompleted, 20));
            Assert.Equal(0, run.Result);
        }

        /// <summary>
        /// A project of the user on the backend, made as the company dashboard makes one; with a sheet its
        /// content is one floor plan (the test scenes' sample sheet, served by the backend).
        /// </summary>
        void seedProject(string name, bool withSheet)
        {
            var fileUrl = (string)backend.server.createProject(backend.user, name).p["fileUrl"];
            if (!withSheet) return;
            var sheet = Path.Combine(backend.server.dataDir, "files", "seed", "sheet.png");
            Directory.CreateDirectory(Path.GetDirectoryName(sheet));
            File.Copy(Path.Combine(Tests.BraneVioScenes.BraneVioTestScenesTests.samples(), "UI/UiOverlayHud/Testimages/HB_sheet_customsize.png"), sheet, true);
            var content = Path.Combine(backend.server.dataDir, fileUrl.Substring(backend.server.baseUrl.Length + 1));
            File.Delete(content);
            using (var zip = ZipFile.Open(content, ZipArchiveMode.Create))
            using (var w = new StreamWriter(zip.CreateEntry("slides.json").Open()))
                w.Write(new JObject { ["slides"] = new JArray { new JObject { ["slideName"] = "Ground floor", ["slideType"] = "floorplan", ["sId"] = 1,
                    ["floorplanDetails"] = new JObject { ["url"] = backend.server.baseUrl + "/files/seed/sheet.png", ["size"] = new JObject { ["x"] = 16, ["y"] = 12 } } } } }.ToString());
        }

        /// <summary>Waits for text on screen, then a moment as a user does before going on.</summary>
        static void see(string text, float seconds = 20)
        {
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Any(t => t.Contains(text)), seconds), "no \"" + text + "\" in: " + string.Join(" | ", ViewerUi.texts()));
            EngineLoop.runFramesFor(0.1f);
        }

        // The plugin asks to align its sheet: the user picks the project's sheet, marks both point
        // pairs and applies; the plugin receives the alignment with the project's sheet.
        [Fact]
        public void alignSendsTheTwoPointAlignmentToThePlugin()
        {
            var listening = openTheAlignmentOnTheProjectSheet();
            ViewerUi.click("button-next");
            UploaderUi.markBothPointPairs();
            Assert.Equal(270f, UploaderUi.overlayTurn(), 1);
            ViewerUi.click("button-apply");

            Assert.True(EngineLoop.runUntil(() => listening.IsCompleted, 20));
            var alignment = JObject.Parse(File.ReadAllText(Path.Combine(export, "alignment.json")));
            Assert.Equal("Ground floor", (string)alignment["floorplanSlide"]["slideName"]);
            Assert.Equal(1600, (int)alignment["pluginSheetWidthInPixel"]);
            // The plugin's own sheet, the one it sent with its align command.
            Assert.StartsWith(export, (string)alignment["pathToNavisworksSheet"]);
            see("Waiting for the Navisworks plugin");
        }

        /// <summary>The plugin asks to align its sheet and the user picks the project's sheet; answers the plugin's listening.</summary>
        Task<int> openTheAlignmentOnTheProjectSheet()
        {
            seedProject("Tower B", true);
            startSignedIn<RevitUploaderStart>();
            var listening = plugin("listen", "1");
            send("align");
            see("Tower B");
            ViewerUi.clickLabel("Tower B");
            see("Ground floor");
            ViewerUi.clickLabel("Ground floor");
            ViewerUi.click("Button:Next");
            see("Align the Navisworks sheet with the Zenterio sheet in two points");
            return listening;
        }

        /// <summary>
        /// The plugin asks to align its sheet; the user picks the project's sheet and applies the
        /// overlay without marking points. The uploader keeps the project for the plugin's uploads.
        /// </summary>
        void alignOnTheProjectSheet()
        {
            var listening = openTheAlignmentOnTheProjectSheet();
            ViewerUi.click("button-skip");
            UploaderUi.overlayTurn();
            ViewerUi.click("button-apply");
            Assert.True(EngineLoop.runUntil(() => listening.IsCompleted, 20));
            see("Waiting for the Navisworks plugin");
        }

        // After the alignment the plugin uploads its views with a label: they go into the aligned
        // project, onto its sheet.
        [Fact]
        public void uploadWithALabelToTheAlignedProject()
        {
            alignOnTheProjectSheet();
            send("upload", "label");
            see("The views will be added to Tower B");
            ViewerUi.type("label-inputField", "Rev A");
            ViewerUi.click("button-upload");

            see("Done Uploading project: Tower B", 60);
        }

        // The plugin uploads with a label and no project; the user chooses an existing project in
        // the chooser and the views go into it, labelled as the plugin's. The Revit flavour is the one
        // whose data path lies in the Revit plugin's folder.
        [Theory]
        [InlineData("navisworks")]
        [InlineData("revit")]
        public void uploadWithALabelToAProjectChosenInTheChooser(string flavour)
        {
            var root = typeof(Application).GetField("root", BindingFlags.NonPublic | BindingFlags.Static);
            var before = Application.dataRoot;
            // For Revit the same data folder, reached through a folder of the Revit plugin's name.
            if (flavour == "revit") root.SetValue(null, Directory.CreateDirectory(Path.Combine(before, "ZenteRioRevitPlugin")).FullName + "/..");
            try
            {
                seedProject("Tower C", false);
                startSignedIn<RevitUploaderStart>();
                send("upload", "label");
                see("Tower C");
                // The chooser's list loads with no error shown.
                Assert.Null(ViewerUi.find("Toast"));
                ViewerUi.clickLabel("Tower C");
                see("The views will be added to Tower C");
                ViewerUi.type("label-inputField", "Rev A");
                ViewerUi.click("button-upload");
                see("Done Uploading project: Tower C", 60);
            }
            finally { root.SetValue(null, before); }

            var fileUrl = new Uri((string)backend.project("Tower C").p["fileUrl"]);
            using (var zip = ZipFile.OpenRead(Path.Combine(backend.server.dataDir, fileUrl.AbsolutePath.Substring(1))))
            using (var r = new StreamReader(zip.GetEntry("slides.json").Open()))
                Assert.Contains(JObject.Parse(r.ReadToEnd())["labels"]["allowedToUse"], l => (string)l["name"] == "Rev A" && (string)l["type"] == flavour);
        }

        // With another project left waiting for its upload on the device, the add-label screen
        // lists its row, asking to continue it, and labels and uploads the plugin's views as without one.
        [Fact]
        public void uploadWithALabelListsTheProjectLeftWaitingOnTheDevice()
        {
            ProjectStatusManager.getTours();
            var waiting = new Project { id = "h013-waiting", name = "Tower A", status = HoloStatus.WAITING, modifiedAt = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
            ProjectStatusManager.addOrReplaceProject(waiting);
            try
            {
                seedProject("Tower C", false);
                addLabelToTheChosen("Tower C");
                see("Your upload to Tower A was interrupted. Would you like to continue it?");
                ViewerUi.type("label-inputField", "Rev A");
                ViewerUi.click("button-upload");

                see("Done Uploading project: Tower C", 60);
            }
            finally { ProjectStatusManager.getTours().RemoveAll(pair => pair.first == waiting); }
        }

        /// <summary>
        /// A new project with a sheet, left on the device as the uploader leaves one closed during its
        /// upload: saved as SYNCING, as the upload saves it before it starts.
        /// </summary>
        static void leftUploading(string name)
        {
            ProjectStatusManager.getTours();
            TourManager.newProject(new FileX(Path.Combine(Tests.BraneVioScenes.BraneVioTestScenesTests.samples(), "UI/UiOverlayHud/Testimages/HB_sheet_customsize.png")), out Project p, "Ground floor");
            p.name = name;
            p.status = HoloStatus.SYNCING;
            p.saveToJson();
        }

        /// <summary>The plugin uploads with a label; the user chooses the backend's project of that name.</summary>
        void addLabelToTheChosen(string name)
        {
            startSignedIn<RevitUploaderStart>();
            send("upload", "label");
            see(name);
            ViewerUi.clickLabel(name);
            see("The views will be added to " + name);
        }

        // An upload left running when the uploader closed is listed at the next add-label screen and
        // Continue uploads it; the chosen project, left waiting on the device too, has no row of its own.
        [Fact]
        public void anInterruptedUploadIsListedAndContinuedButTheChosenProjectHasNoRow()
        {
            leftUploading("Tower A");
            seedProject("Tower C", false);
            ProjectStatusManager.addOrReplaceProject(new Project { id = (string)backend.project("Tower C").p["id"], name = "Tower C", status = HoloStatus.SYNCING });
            addLabelToTheChosen("Tower C");
            see("Your upload to Tower A was interrupted. Would you like to continue it?");
            Assert.DoesNotContain(ViewerUi.texts(), t => t.Contains("Your upload to Tower C"));

            // The device holds no project of the id the upload gets: an earlier test's backend handed the same id out, and its folder stays.
            new Project { id = backend.server.state.nextId.ToString() }.getProjectFolder(false).aEx_delete();
            ViewerUi.click("ContinueButton");
            see("Done Uploading project: Tower A", 60);
            Assert.Contains(backend.server.state.projects.Values, p => (string)p.p["name"] == "Tower A");
        }

        // An interrupted upload discarded on the add-label screen is not listed on the next one.
        [Fact]
        public void aDiscardedInterruptedUploadStaysGone()
        {
            leftUploading("Tower A");
            seedProject("Tower C", false);
            addLabelToTheChosen("Tower C");
            see("Your upload to Tower A was interrupted. Would you like to continue it?");
            ViewerUi.click("DiscardButton");
            ViewerUi.type("label-inputField", "Rev A");
            ViewerUi.click("button-upload");
            see("Done Uploading project: Tower C", 60);

            send("upload", "label");
            see("The views will be added to Tower C");
            Assert.DoesNotContain(ViewerUi.texts(), t => t.Contains("Your upload to Tower A"));
        }

        // After the alignment the plugin uploads location markers into the aligned project.
        [Fact]
        public void uploadLocationMarkersToTheAlignedProject()
        {
            alignOnTheProjectSheet();
            send("upload", "location");
            see("Location Markers will be added to Tower B");
            ViewerUi.click("button-upload");

            see("Done Uploading project: Tower B", 60);
        }

        // Return to the plugin from the alignment tutorial sends the plugin the empty idle
        // message and goes back to waiting for it.
        [Fact]
        public void returnToThePluginFromTheAlignment()
        {
            var listening = openTheAlignmentOnTheProjectSheet();
            ViewerUi.click("button-returnTo");

            Assert.True(EngineLoop.runUntil(() => listening.IsCompleted, 20));
            Assert.False(File.Exists(Path.Combine(export, "alignment.json")));
            see("Waiting for the Navisworks plugin");
        }

        // The list-first start lists the user's projects once signed in; Sign out logs the user out
        // and asks for a sign-in again.
        [Fact]
        public void signInListsTheProjectsAndSignOutAsksAgain()
        {
            seedProject("Tower B", false);
            startSignedIn<NavisworksUploaderStart>();
            see("Choose a project and a sheet");
            see("Tower B");
            ViewerUi.click("button-SignOut");

            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("email-inputField") != null, 10));
        }

        // The project list's name sort shows the rows A to Z, then Z to A.
        [Fact]
        public void sortingByNameReordersTheProjectRows()
        {
            seedProject("Bravo", false);
            seedProject("Alpha", false);
            seedProject("Charlie", false);
            startSignedIn<NavisworksUploaderStart>();
            see("Charlie");
            var names = new[] { "Alpha", "Bravo", "Charlie" };
            Func<string> rows = () => string.Join(",", ViewerUi.texts().Where(names.Contains));

            ViewerUi.click("Button-sort-proj-name");
            EngineLoop.runFramesFor(0.1f);
            Assert.Equal("Alpha,Bravo,Charlie", rows());
            ViewerUi.click("Button-asc-sort-proj-name");
            EngineLoop.runFramesFor(0.1f);
            Assert.Equal("Charlie,Bravo,Alpha", rows());
        }

        // The list shows the first ten projects; scrolling its end into view adds the next page
        // below them, so all twelve are listed.
        [Fact]
        public void scrollingToTheListsEndAddsTheNextPage()
        {
            var names = Enumerable.Range(1, 12).Select(i => "Project " + i).ToList();
            names.ForEach(n => seedProject(n, false));
            startSignedIn<NavisworksUploaderStart>();
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Count(names.Contains) == 10, 20));

            var end = ViewerUi.find("EndOfOnlineProjects").transform;
            end.position += new Vector3(0, -10000, 0);
            EngineLoop.runFramesFor(0.1f);
            end.position += new Vector3(0, 10000, 0);

            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Count(names.Contains) == 12, 20),
                string.Join(" | ", ViewerUi.texts()));
        }

        // The update check reads the backend's version file; a newer version that must be
        // installed blocks the uploader.
        [Fact]
        public void aForcedUpdateBlocksTheUploader()
        {
            var versions = Path.Combine(backend.server.dataDir, "downloads", "revit_plugin", "revitUploaderVersions.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(versions));
            File.WriteAllText(versions, new JObject { ["id"] = "revit", ["latestVersions"] = new JArray { new JObject {
                ["platform"] = "win64", ["version"] = "99.0.0", ["updateUrl"] = backend.server.baseUrl + "/downloads/uploader.exe", ["enforceUpdate"] = true } } }.ToString());
            new GameObject("Uploader").AddComponent<RevitUploaderStart>();

            see("This app must be updated.");
        }

        // The plugin uploads without a project: the user makes a new one, labels the views and
        // uploads them; the backend holds the project with the plugin's sheet.
        [Fact]
        public void uploadWithoutAProjectCreatesOneAndUploadsToIt()
        {
            startSignedIn<RevitUploaderStart>();
            send("upload", "label");
            see("Choose the project to upload to");

            ViewerUi.click("button-newProject");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("input-projName") != null, 5));
            ViewerUi.type("input-projName", "Tower A");
            ViewerUi.type("input-projArea", "100");
            ViewerUi.type("input-projAddress", "Main St 1");
            ViewerUi.click("button-upload");
            see("The views will be added to Tower A");
            ViewerUi.type("label-inputField", "Rev A");
            ViewerUi.click("button-upload");

            see("Done Uploading project: Tower A", 60);
            Assert.Contains(backend.server.state.projects.Values, p => (string)p.p["name"] == "Tower A");
        }
    }
}
