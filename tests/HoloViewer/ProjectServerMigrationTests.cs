/*
 * Drives the project-server migration tool in tests, both through its screen and through
 * ProjectServerMigrationHelperEU directly. Local Backend and BackendSession servers play the
 * source and target servers: the UNITY_HOSTS variable points the tool's host names at them. The
 * full migrations need a browser-style login. The test posts credentials to the target backend,
 * reads the JSESSION cookie, and hands it to the tool's listener on localhost:8083. The tests then
 * wait, by running engine frames, until the target project's file changes or the tool logs its
 * end.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;
using RenraVo.SimpleUi.Util;
using Server;
using UcHoloplayer.UcProjectServerMigration;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.HoloViewer
{
    /// <summary>
    /// Shares the "UnityEngine scene" collection, so these tests run one at a time with the other
    /// scene tests that reset the engine loop.
    /// </summary>
    [Collection("UnityEngine scene")]
    public class ProjectServerMigrationTests
    {
        [Fact]
        public void theMigrationScreenShowsTheActiveServerTheRootFolderAndItsButtons()
        {
            // Resets the engine loop before the migration component is added. Each test builds its
            // scene from scratch this way.
            EngineLoop.reset();
            new GameObject("Migration").AddComponent<ProjectServerMigration>();
            EngineLoop.runFrame();

            Assert.Contains("Active server: Zenterio COM", ViewerUi.texts());
            // The screen has exactly one input field: the root-folder box that the later tests
            // type into.
            Assert.Single(ViewerUi.active().Where(g => g.GetComponent<InputField>() != null));
            var buttons = ViewerUi.active().Where(g => g.GetComponent<Button>() != null && g.GetComponentInChildren<Text>() != null).Select(g => g.GetComponentInChildren<Text>().text).ToList();
            Assert.Contains("Login COM", buttons);
            Assert.Contains("Login EU", buttons);
            Assert.Contains("Save current progress", buttons);
        }

        /// <summary>
        /// Here no backend is started and no main-thread helper is created. Export is awaited with
        /// a plain Wait instead of by running frames.
        /// </summary>
        [Fact]
        public void exportingAProjectWhoseAssetsAreOnTheTargetWritesTheTargetContainer()
        {
            // A fresh folder under the temp path for each run, so earlier runs leave no working
            // folder behind.
            var root = new FileX(Path.Combine(Path.GetTempPath(), "migration-" + System.Guid.NewGuid()));
            // Maps a source project id to a target project id. The working folder is found from
            // this pair.
            var map = new COMEU { com = "5714979843997696", eu = "42" };
            // Creates the folder where the export looks for slides.json and where it writes its eu
            // output.
            var working = ProjectServerMigrationHelperEU.getWorkingFolderParent(root, map).createDir();
            // A single floorplan sheet whose plan URL is already on the target's files host.
            File.WriteAllText(working.getChild("slides.json").path,
                "{\"settings\":{\"projectFormatVersion\":\"2.5\"},\"slides\":[{\"slideName\":\"Level 1\",\"slideType\":\"floorplan\",\"sId\":1," +
                "\"floorplanDetails\":{\"url\":\"https://files.zenterio.eu/plan.png\",\"hotspotsV2\":[]},\"slideNodes\":[]}]}");

            ProjectServerMigrationHelperEU.ExportAssetsToServer(root, map).Wait();

            // Export writes its result under eu/euSlideContainer.json inside the same working
            // folder. The sheet name and plan URL must both appear in it.
            var exported = File.ReadAllText(working.getChild("eu/euSlideContainer.json").path);
            Assert.Contains("https://files.zenterio.eu/plan.png", exported);
            Assert.Contains("Level 1", exported);
        }

        // A source asset is uploaded for the target project: the exported plan lands among its files.
        [Fact]
        public void exportingAProjectUploadsItsAssetsForTheTargetProject()
        {
            // The first folder is the data directory of the source backend; the second is the
            // migration root.
            var dirs = new[] { "com", "root" }.Select(d => Path.Combine(Path.GetTempPath(), "migration-" + d + "-" + Guid.NewGuid().ToString("N"))).ToArray();
            using (var session = new Tests.UcJobWalk.BackendSession())
            using (var com = new Backend(0, dirs[0]))
            {
                // The session's server is the target. A project is created there so its id can be
                // the map's eu value.
                var target = session.server.createProject(session.user, "Target");
                Directory.CreateDirectory(Path.Combine(dirs[0], "files"));
                // The source backend serves files/plan.jpg from its data directory, and the sheet
                // below points to it.
                File.Copy(Path.Combine(Resources.appRoot, "src/StreamingAssets/UcJobWalk/Test360Camera/360mock.jpg"), Path.Combine(dirs[0], "files/plan.jpg"));
                // Sends the capture-cloud hosts to the target backend and the zenterio.com hosts
                // to the source backend. The tool's requests therefore reach these local servers.
                Environment.SetEnvironmentVariable("UNITY_HOSTS", $"*.capture-cloud.example={session.server.baseUrl},*.zenterio.com={com.baseUrl}");
                using (var browser = new WebClient())
                {
                    browser.UploadString(session.server.baseUrl + "/v1/auth/basicLogin", "userId=walker%40site.example&password=" + Tests.UcJobWalk.BackendSession.password);
                    // Logs in as the session's user and hands the session id from the Set-Cookie
                    // header to UserManager. Uploads to the target then carry that login.
                    global::UcHoloplayer.UI.UserManager.addJsessionCookie(browser.ResponseHeaders["Set-Cookie"].Split(';')[0].Split('=')[1]);
                }
                var map = new COMEU { com = "5714979843997696", eu = target.p.Value<string>("id") };
                var working = ProjectServerMigrationHelperEU.getWorkingFolderParent(new FileX(dirs[1]), map).createDir();
                File.WriteAllText(working.getChild("slides.json").path,
                    "{\"settings\":{\"projectFormatVersion\":\"2.5\"},\"slides\":[{\"slideName\":\"Level 1\",\"slideType\":\"floorplan\",\"sId\":1," +
                    "\"floorplanDetails\":{\"url\":\"https://files.zenterio.com/files/plan.jpg\",\"hotspotsV2\":[]},\"slideNodes\":[]}]}");
                // Resets the loop after the backends and login are set up. The main-thread helper
                // is then created on the fresh loop.
                EngineLoop.reset();
                MainThread.getInstance();

                var export = ProjectServerMigrationHelperEU.ExportAssetsToServer(new FileX(dirs[1]), map);

                // Export is given up to 30 seconds of frames, because its work goes on through the
                // frame loop.
                Assert.True(EngineLoop.runUntil(() => export.IsCompleted, 30));
                // A plan uploaded for the target gets a URL under /files/<target id>/. With target
                // id 42, for example, the URL contains "/files/42/".
                Assert.Contains("/files/" + map.eu + "/", File.ReadAllText(working.getChild("eu/euSlideContainer.json").path));
            }
            // Deletes both folders once the backends are disposed. An IOException from a file
            // still held open is ignored, so cleanup cannot fail the test.
            foreach (var d in dirs) try { Directory.Delete(d, true); } catch (IOException) { }
        }

        // A browser login whose session the backend refuses (here an expired one) ends the login, so the
        // migration goes on to its end instead of waiting for ever.
        [Theory]
        [InlineData("Migration EU to EU")]
        [InlineData("Migration COM to COM")]
        public void aMigrationWhoseLoginTheBackendRefusesRunsToItsEnd(string button)
        {
            // A root folder whose ProjectCOMEUList.json lists no projects. Once the login has
            // ended, the migration has nothing to move.
            var root = Path.Combine(Path.GetTempPath(), "migration-root-" + Guid.NewGuid().ToString("N"));
            using (var session = new Tests.UcJobWalk.BackendSession())
            using (var log = new Tests.RenraVo.LogCapture())
            {
                Directory.CreateDirectory(root);
                File.WriteAllText(Path.Combine(root, "ProjectCOMEUList.json"), "{\"projectsComEU\":[]}");
                // Both host patterns go to the same backend, which has no session called
                // expired0session.
                Environment.SetEnvironmentVariable("UNITY_HOSTS", $"*.capture-cloud.example={session.server.baseUrl},*.zenterio.com={session.server.baseUrl}");
                EngineLoop.reset();
                new GameObject("Migration").AddComponent<ProjectServerMigration>();
                EngineLoop.runFrame();
                // Types the root path into the screen's only input field, then applies it with the
                // "Update root folder" button.
                ViewerUi.type("InputField", root);
                ViewerUi.clickLabel("Update root folder");
                ViewerUi.clickLabel(button);
                // Gives the chosen migration time to start and open its login listener before the
                // browser request is sent.
                EngineLoop.runFramesFor(0.3f);

                using (var browser = new WebClient())
                    browser.DownloadString("http://localhost:8083/?jsession=expired0session");

                // The run must log DONE!!!! exactly once within 10 seconds. If the login were not
                // ended, this check would time out.
                Assert.True(EngineLoop.runUntil(() => log.count("DONE!!!!") == 1, 10));
            }
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        // The migration from EU to EU after the browser login: the session the browser hands to the tool's
        // listener goes with the tool's requests to the target backend, which takes the source project's
        // sheet with its plan uploaded there (the source archive and plan on a second backend).
        [Fact]
        public void aMigrationAfterTheBrowserLoginMovesTheSourceSheetToTheTarget()
        {
            var dirs = new[] { "com", "root" }.Select(d => Path.Combine(Path.GetTempPath(), "migration-" + d + "-" + Guid.NewGuid().ToString("N"))).ToArray();
            using (var session = new Tests.UcJobWalk.BackendSession())
            using (var com = new Backend(0, dirs[0]))
            {
                var eu = session.server;
                // Adds the admin role to the session user.
                session.user.subscrRoles.Add("admin");
                var target = eu.createProject(session.user, "Target");
                // The target's current file URL. The migration is done when this value changes.
                var oldUrl = target.p.Value<string>("fileUrl");
                Directory.CreateDirectory(Path.Combine(dirs[0], "files"));
                File.Copy(Path.Combine(Resources.appRoot, "src/StreamingAssets/UcJobWalk/Test360Camera/360mock.jpg"), Path.Combine(dirs[0], "files/plan.jpg"));
                // Builds the source project as a .holo zip holding slides.json. Its sheet's plan
                // points at plan.jpg on the source host.
                using (var zip = ZipFile.Open(Path.Combine(dirs[0], "files/source.holo"), ZipArchiveMode.Create))
                using (var w = new StreamWriter(zip.CreateEntry("slides.json").Open()))
                    w.Write("{\"settings\":{\"projectFormatVersion\":\"2.5\"},\"slides\":[{\"slideName\":\"Level 1\",\"slideType\":\"floorplan\",\"sId\":1," +
                            "\"floorplanDetails\":{\"url\":\"https://files.zenterio.com/files/plan.jpg\",\"hotspotsV2\":[]},\"slideNodes\":[]}]}");
                Directory.CreateDirectory(dirs[1]);
                // The migration list pairs the source archive's URL with the target project's id.
                File.WriteAllText(Path.Combine(dirs[1], "ProjectCOMEUList.json"), "{\"projectsComEU\":[{\"com\":\"https://files.zenterio.com/files/source.holo\",\"eu\":\"" + target.p["id"] + "\"}]}");
                Environment.SetEnvironmentVariable("UNITY_HOSTS", $"*.capture-cloud.example={eu.baseUrl},*.zenterio.com={com.baseUrl}");

                EngineLoop.reset();
                new GameObject("Migration").AddComponent<ProjectServerMigration>();
                EngineLoop.runFrame();
                ViewerUi.type("InputField", dirs[1]);
                ViewerUi.clickLabel("Update root folder");
                ViewerUi.clickLabel("Migration EU to EU");
                // Lets the migration start and wait for the login before the browser part runs.
                EngineLoop.runFramesFor(0.3f);

                // The browser's part: the login on the backend, whose session the redirect hands to the tool.
                using (var browser = new WebClient())
                {
                    browser.UploadString(eu.baseUrl + "/v1/auth/basicLogin", "userId=walker%40site.example&password=" + Tests.UcJobWalk.BackendSession.password);
                    var jsession = browser.ResponseHeaders["Set-Cookie"].Split(';')[0].Split('=')[1];
                    // The listener confirms the handed-over session with "Login Successful"; the
                    // migration then goes on with that session.
                    Assert.Contains("Login Successful", browser.DownloadString("http://localhost:8083/?jsession=" + jsession));
                }

                // Waits up to 30 seconds for the upload to replace the target's file URL.
                Assert.True(EngineLoop.runUntil(() => target.p.Value<string>("fileUrl") != oldUrl, 30));
                // Maps the new file URL's path onto the target backend's data directory to open
                // the stored archive.
                var stored = Path.Combine(eu.dataDir, new Uri(target.p.Value<string>("fileUrl")).AbsolutePath.TrimStart('/'));
                using (var zip = ZipFile.OpenRead(stored))
                using (var r = new StreamReader(zip.GetEntry("slides.json").Open()))
                {
                    var sheet = JObject.Parse(r.ReadToEnd())["slides"][0];
                    Assert.Equal("Level 1", sheet.Value<string>("slideName"));
                    // The migrated sheet's plan now points at the target's files host, not the
                    // source host.
                    Assert.StartsWith("https://files.capture-cloud.example/", sheet["floorplanDetails"].Value<string>("url"));
                }
                // The migration tool leaves its element manager registered for every project (its own program).
                IoC.unregisterAllProviders<ZentaFen.IElementManager>();
            }
            // Cleans up after both backends are disposed. An IOException is skipped, as in the
            // export test.
            foreach (var d in dirs) try { Directory.Delete(d, true); } catch (IOException) { }
        }
    }
}
