/*
 * Runs the admin app on the frame loop against a local backend and drives its jobs by clicking
 * labels and typing into fields. The jobs covered are login, project analysis, downloading
 * original 360 images, uploading a slides JSON, copying 2D images and copying then merging a
 * project. Each test first sets up the server state it needs: projects, files under the server's
 * data folder, and a `.holo` zip holding `slides.json`. It then checks the result on the server or
 * on disk.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using RenraVo.SimpleUi.Util;
using Server;
using Tests.HoloViewer;
using Tests.UcJobWalk;
using UcAdminApp.UI;
using UnityEngine;
using Xunit;

namespace Tests.UcAdminApp
{
    /// The admin app's login and project jobs against the backend stand-in.
    [Collection("UnityEngine scene")]
    public class AdminAppBackendTests : System.IDisposable
    {
        /// <summary>
        /// One backend per test instance. xUnit calls `Dispose` after each test, so the server
        /// state never carries over between tests.
        /// </summary>
        readonly BackendSession backend = new BackendSession();

        public void Dispose() => backend.Dispose();

        [Fact]
        public void anAdminLogsInAndAnalyzesAProjectThroughTheAdminRoute() => FloorplanHudTests.onTheFrameLoopsContext(() =>
        {
            // The project is created on the server before the app starts, so its id can be typed
            // into the analyze form.
            var project = backend.server.createProject(backend.user, "Warehouse");
            EngineLoop.reset();
            new GameObject("AdminApp").AddComponent<AdminAppStart>();
            EngineLoop.runFramesFor(0.3f);

            ViewerUi.clickLabel("Login/Logout as Admin");
            Assert.True(backend.logInOnScreen());
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Any(t => t.StartsWith("Logged in as " + BackendSession.email)), 5));

            ViewerUi.clickLabel("Analyze Project");
            EngineLoop.runFramesFor(0.1f);
            ViewerUi.type("project-id", project.p.Value<string>("id"));
            ViewerUi.click("ConfirmButton");
            // Before the admin role is granted, the analysis is expected to fail.
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Any(t => t.Contains("Failed Analyzing project")), 10));

            // The role is added to the server-side user after login has already happened, and the
            // same analysis now succeeds.
            backend.user.subscrRoles.Add("admin");
            ViewerUi.clickLabel("Analyze Project");
            EngineLoop.runFramesFor(0.1f);
            ViewerUi.type("project-id", project.p.Value<string>("id"));
            ViewerUi.click("ConfirmButton");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Any(t => t.StartsWith("Found information on this project: " + project.p.Value<string>("id"))), 10));
        });

        /// <summary>
        /// Grants the admin role before the app logs in, then starts the app and logs in through
        /// the screen. Tests call this after their server-side setup.
        /// </summary>
        void startAsAdmin()
        {
            backend.user.subscrRoles.Add("admin");
            EngineLoop.reset();
            new GameObject("AdminApp").AddComponent<AdminAppStart>();
            EngineLoop.runFramesFor(0.3f);
            ViewerUi.clickLabel("Login/Logout as Admin");
            Assert.True(backend.logInOnScreen());
        }

        /// A file the server serves, at a URL of this server.
        string storeFile(string name, byte[] bytes)
        {
            // The disk path and the returned URL mirror each other. For example, name `crack.jpg`
            // is written to `dataDir/files/test/crack.jpg` and served as
            // `baseUrl/files/test/crack.jpg`.
            var file = Path.Combine(backend.server.dataDir, "files", "test", name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, bytes);
            return backend.server.baseUrl + "/files/test/" + name;
        }

        /// The project's stored .holo with this slides.json.
        void storeSlides(ProjectRec project, string slidesJson)
        {
            // The path of the project's `fileUrl` is appended to `dataDir` to locate the stored
            // `.holo` on disk.
            var holo = backend.server.dataDir + new Uri(project.p.Value<string>("fileUrl")).AbsolutePath;
            // `ZipArchiveMode.Create` opens the file as a new file, so the existing `.holo` is
            // deleted first. The new zip holds only `slides.json`.
            File.Delete(holo);
            using (var zip = ZipFile.Open(holo, ZipArchiveMode.Create))
            using (var w = new StreamWriter(zip.CreateEntry("slides.json").Open())) w.Write(slidesJson);
        }

        /// <summary>
        /// The folder that downloads land in and that the upload picker lists.
        /// </summary>
        static FileX rootFolder => IO.getFolderForUserFriendlyInteraction("Zenterio", false, true);

        [Fact]
        public void theOriginal360ImagesOfAProjectAreDownloaded() => FloorplanHudTests.onTheFrameLoopsContext(() =>
        {
            var project = backend.server.createProject(backend.user, "Depot");
            var id = project.p.Value<string>("id");
            // A minimal JPEG shape: start marker `FF D8`, three data bytes, end marker `FF D9`.
            var original = new byte[] { 0xFF, 0xD8, 1, 2, 3, 0xFF, 0xD9 };
            // The slide's timestamp is the current time, so it falls inside the
            // yesterday-to-tomorrow range chosen in the date pickers below.
            storeSlides(project, "{\"settings\":{\"projectFormatVersion\":\"2.5\"},\"slides\":[{\"sId\":11,\"slideName\":\"Lobby\",\"timeStamp\":" +
                DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ",\"markerV3\":{\"name\":\"lobby.jpg\",\"originImageUrl\":\"" + storeFile("lobby-original.jpg", original) + "\"}}]}");
            startAsAdmin();

            ViewerUi.clickLabel("Download original images");
            EngineLoop.runFramesFor(0.1f);
            ViewerUi.type("Source", id);
            ViewerUi.find("DatePickerAfter").GetComponent<global::UI.Dates.DatePicker>().SelectedDate = DateTime.Today.AddDays(-1);
            ViewerUi.find("DatePickerBefore").GetComponent<global::UI.Dates.DatePicker>().SelectedDate = DateTime.Today.AddDays(1);
            ViewerUi.click("ConfirmButton");

            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Done Downloading"), 20));
            // The download is saved under the project id, using the `markerV3` name rather than
            // the name of the served file.
            Assert.Equal(original, File.ReadAllBytes(rootFolder.getChild(id).getChild("lobby.jpg").path));
        });

        [Fact]
        public void aSlidesJsonIsUploadedWithItsFloorPlan() => FloorplanHudTests.onTheFrameLoopsContext(() =>
        {
            var local = JobWalkStartTests.newLocalProject("Ground floor");
            var json = rootFolder.getChild("site-walk.json");
            File.Copy(local.getProjectFolder().getChild("slides.json").path, json.path, true);
            var uploaded = rootFolder.getChild("uploaded-SC.json");
            // Removed before the run, so the `exists` check below only succeeds for a file this
            // run writes.
            uploaded.aEx_delete();
            startAsAdmin();

            ViewerUi.clickLabel("Upload .json");
            EngineLoop.runFramesFor(0.1f);
            ViewerUi.clickLabel("site-walk.json");

            Assert.True(EngineLoop.runUntil(() => uploaded.exists, 20));
            // The floor-plan URL in the uploaded container must point to a file that now exists on
            // the server.
            var url = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(uploaded.path))["slides"][0]["floorplanDetails"].Value<string>("url");
            Assert.True(File.Exists(backend.server.dataDir + new Uri(url).AbsolutePath));
            // The admin app leaves its element manager registered for every project (its own program): later tests' projects need theirs.
            IoC.unregisterAllProviders<ZentaFen.IElementManager>();
        });

        [Fact]
        public void the2DImagesOfAProjectAreCopiedIntoAnother() => FloorplanHudTests.onTheFrameLoopsContext(() =>
        {
            var source = backend.server.createProject(backend.user, "Old tower");
            var target = backend.server.createProject(backend.user, "New tower");
            var sourceId = source.p.Value<string>("id");
            var photo = new byte[] { 0xFF, 0xD8, 7, 0xFF, 0xD9 };
            // A 2D image record placed straight into the server state for the source project, with
            // its image and thumbnail served as files.
            backend.server.state.image2ds["img-1"] = Newtonsoft.Json.Linq.JObject.FromObject(new { uuid = "img-1", type = "Image2d", projectLegacyId = sourceId, name = "Crack",
                creatorId = backend.user.userId, url = storeFile("crack.jpg", photo), thumbnailUrl = storeFile("crack-thumb.jpg", photo) });
            // The floorplan slide lists `img-1` among its child elements, which is how the copy
            // job finds the image to copy.
            storeSlides(source, "{\"settings\":{\"projectFormatVersion\":\"2.5\"},\"slides\":[{\"sId\":21,\"slideName\":\"Level 1\",\"slideType\":\"floorplan\",\"slideNodes\":[]," +
                "\"childrenUUIDs\":{\"elements\":[{\"uuid\":\"img-1\",\"type\":\"Image2d\"}]},\"floorplanDetails\":{\"hotspotsV2\":[]}}]}");
            startAsAdmin();

            ViewerUi.clickLabel("Copy 2D Images Between Projects - Maybe working");
            EngineLoop.runFramesFor(0.1f);
            ViewerUi.type("source-project-id", sourceId);
            ViewerUi.type("target-project-id", target.p.Value<string>("id"));
            ViewerUi.click("ConfirmButton");

            // The test waits until the target holds two versions before checking what the copy
            // wrote.
            Assert.True(EngineLoop.runUntil(() => target.versions.Count == 2, 30));
            // The copied record is the only one whose uuid is not `img-1`.
            var copy = backend.server.state.image2ds.Values.Single(x => x.Value<string>("uuid") != "img-1");
            Assert.Equal(target.p["id"], copy["projectLegacyId"]);
            // The copy's file holds the same bytes as the source image, and the target's stored
            // `slides.json` names the copy's uuid.
            Assert.Equal(photo, File.ReadAllBytes(backend.server.dataDir + new Uri(copy.Value<string>("url")).AbsolutePath));
            var holo = backend.server.dataDir + new Uri(target.p.Value<string>("fileUrl")).AbsolutePath;
            using (var zip = ZipFile.OpenRead(holo))
            using (var r = new StreamReader(zip.GetEntry("slides.json").Open())) Assert.Contains(copy.Value<string>("uuid"), r.ReadToEnd());
        });

        [Fact]
        public void aProjectIsCopiedIntoAnEmptyOneAndTheCopyMergedBack() => FloorplanHudTests.onTheFrameLoopsContext(() =>
        {
            var original = backend.server.createProject(backend.user, "Hall");
            var copy = backend.server.createProject(backend.user, "Hall copy");
            storeSlides(original, "{\"settings\":{\"projectFormatVersion\":\"2.5\"},\"slides\":[{\"sId\":31,\"slideName\":\"Ground\",\"slideType\":\"floorplan\",\"slideNodes\":[],\"floorplanDetails\":{\"hotspotsV2\":[]}}]}");
            startAsAdmin();
            // Opens the submenu that holds the copy and merge actions.
            ViewerUi.clickLabel("SELRANEX - Under construction");
            EngineLoop.runFramesFor(0.1f);

            ViewerUi.clickLabel("Create a copy Project");
            EngineLoop.runFramesFor(0.1f);
            ViewerUi.type("Source", original.p.Value<string>("id"));
            ViewerUi.type("Target", copy.p.Value<string>("id"));
            ViewerUi.click("ConfirmButton");
            // The copy is done when the empty project holds two versions. The merge back is done
            // when the original holds two.
            Assert.True(EngineLoop.runUntil(() => copy.versions.Count == 2, 30));

            ViewerUi.clickLabel("Merge Copy into Original");
            EngineLoop.runFramesFor(0.1f);
            ViewerUi.type("Source", original.p.Value<string>("id"));
            ViewerUi.type("Target", copy.p.Value<string>("id"));
            ViewerUi.click("ConfirmButton");
            Assert.True(EngineLoop.runUntil(() => original.versions.Count == 2, 30));
            // This test also unregisters the element managers, as the JSON upload test does.
            IoC.unregisterAllProviders<ZentaFen.IElementManager>();
        });
    }
}
