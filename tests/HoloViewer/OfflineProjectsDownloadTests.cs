/*
 * Runs the offline viewer against a BackendSession server from login to opened project. The server
 * holds an archived project marked ready to download, and its .holo zip is rebuilt with one
 * floorplan slide pointing at a 40x30 PNG the server serves. Any local copy of that id is cleared
 * first. The viewer's project list then starts, and the user logs in through the UI. The test
 * waits for the server record to read STATE_ARCHIVED_DOWNLOADED and for the window title to name
 * the project. It then checks that the local project is synced and that one of its files has the
 * plan's exact bytes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using CaldaDor.DataModel;
using EltaZo;
using RenraVo.SimpleUi.Util;
using Tests.UcJobWalk;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UnityEngine;
using Xunit;
using ZentaFen;

namespace Tests.HoloViewer
{
    [Collection("UnityEngine scene")]
    public class OfflineProjectsDownloadTests
    {
        [Fact]
        public void afterLoginTheProjectReadyToDownloadIsDownloadedMarkedAndOpened()
        {
            using (var backend = new BackendSession())
            {
                // An archived project on the server: its .holo holds one sheet whose plan the server serves.
                var rec = backend.server.createProject(backend.user, "Archived North");
                rec.p["archivingState"] = Project.STATE_ARCHIVED_READY_TO_DOWNLOAD;
                var id = rec.p.Value<string>("id");
                // The .holo path on disk is the data directory plus the absolute path of its file
                // URL. The plan is saved next to it, which is where the slide's /files/ URL below
                // points.
                var holo = backend.server.dataDir + new Uri(rec.p.Value<string>("fileUrl")).AbsolutePath;
                var planFile = Path.Combine(Path.GetDirectoryName(holo), "level1.png");
                using (var plan = new Bitmap(40, 30))
                    plan.Save(planFile, ImageFormat.Png);
                // ZipFile.Open in Create mode fails when the file already exists, so the server's
                // original .holo is removed first.
                File.Delete(holo);
                // The writer is disposed before the archive, so slides.json is flushed into the
                // entry before the zip is written out.
                using (var zip = ZipFile.Open(holo, ZipArchiveMode.Create))
                using (var w = new StreamWriter(zip.CreateEntry("slides.json").Open()))
                    w.Write("{\"settings\":{\"projectFormatVersion\":\"2.5\"},\"slides\":[{\"slideName\":\"Level 1\",\"slideType\":\"floorplan\",\"sId\":1," +
                        "\"floorplanDetails\":{\"url\":\"" + backend.server.baseUrl + "/files/" + id + "/level1.png\",\"hotspotsV2\":[]}}]}");
                // The device holds no project of that id yet: an earlier test's backend handed the same id out, and its folder stays.
                ProjectStatusManager.getTours().RemoveAll(pair => pair.first.id == id);
                new Project { id = id }.getProjectFolder(false).aEx_delete();
                try
                {
                    EngineLoop.reset();
                    MainThread.getInstance();
                    new GameObject("HoloViewer").AddComponent<ALProjectsCRUDList>();
                    EngineLoop.runFramesFor(0.2f);
                    // The clicks follow the screens in order: user settings, login, then a wait
                    // until the password field exists before anything is typed into it.
                    ViewerUi.click("button-user-settings");
                    EngineLoop.runFramesFor(0.2f);
                    ViewerUi.click("button-login");
                    Assert.True(EngineLoop.runUntil(() => ViewerUi.find("PasswordInput") != null, 5));
                    ViewerUi.type("EmailInput", BackendSession.email);
                    ViewerUi.type("PasswordInput", BackendSession.password);
                    ViewerUi.click("SignInButton");

                    // This waits on the server's own record, so it passes only once the client has
                    // reported the download back. The limits are 20 and then 10.
                    Assert.True(EngineLoop.runUntil(() => rec.p.Value<string>("archivingState") == Project.STATE_ARCHIVED_DOWNLOADED, 20));
                    Assert.True(EngineLoop.runUntil(() => SystemHelper.windowTitle == "Project Archived North (ID: " + id + ")", 10));
                    var proj = ProjectStatusManager.getTours().Find(t => t.first.id == id).first;
                    Assert.True(proj.isStatusSynced());
                    // Every file under the project folder is searched, so the plan only has to
                    // arrive unchanged, wherever it is stored.
                    Assert.Contains(Directory.GetFiles(proj.getProjectFolder().path, "*", SearchOption.AllDirectories),
                        f => File.ReadAllBytes(f).SequenceEqual(File.ReadAllBytes(planFile)));
                }
                finally
                {
                    // Logging out even on failure keeps later tests in the collection from
                    // starting signed in.
                    UserManager.Instance.loggedInUser = null;
                }
            }
        }
    }
}
