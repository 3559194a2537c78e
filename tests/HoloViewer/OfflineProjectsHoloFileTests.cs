/*
 * Checks that a .holo archive, sent to the running project list the way the operating system hands
 * over a file, opens the project in the viewer with its floor-plan sheet. The test builds a
 * project folder under the temp directory, zips it next to that folder, starts the list in a fresh
 * scene and then polls the frame loop until the plan image shows. The finally block resets the
 * scene and deletes both the folder and the archive, so a failing assertion leaves no temp files
 * behind.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using CaldaDor.DataModel;
using EltaZo;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Xunit;

namespace Tests.HoloViewer
{
    [Collection("UnityEngine scene")]
    public class OfflineProjectsHoloFileTests
    {
        [Fact]
        public void aHoloHandedOverByTheOsOpensInTheViewerWithItsSheet()
        {
            // A handed-over project: its folder (description, sheet, the sheet's plan named after its url) as a .holo.
            var folder = new FileX(Path.Combine(Path.GetTempPath(), "h018-holo-" + Guid.NewGuid().ToString("N"))).createDir();
            folder.getChild("floorplans").createDir();
            using (var plan = new Bitmap(40, 30))
                plan.Save(folder.getChild("floorplans/f_" + "plans/level1.png".aEx_GetSHA1Hash()).path, ImageFormat.Png);
            File.WriteAllText(folder.getChild("slides.json").path,
                "{\"settings\":{\"projectFormatVersion\":\"2.5\"},\"slides\":[{\"slideName\":\"Level 1\",\"slideType\":\"floorplan\",\"sId\":1," +
                "\"floorplanDetails\":{\"url\":\"plans/level1.png\",\"hotspotsV2\":[]}}]}");
            new Project { id = "h018-handover", name = "Handover Plan" }.saveProjectToJson(folder);
            var holo = folder.path + ".holo";
            // CreateFromDirectory stores the folder's contents and not the folder itself, so
            // slides.json lies at the root of the archive.
            ZipFile.CreateFromDirectory(folder.path, holo);
            try
            {
                EngineLoop.reset();
                // The MainCamera tag makes this camera the one Camera.main returns.
                new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<UnityEngine.Camera>();
                MainThread.getInstance();
                new GameObject("HoloViewer").AddComponent<ALProjectsCRUDList>();
                EngineLoop.runFramesFor(0.2f);

                // The OS hands the file over as the player's intent does: the message to the IntentFilter object.
                GameObject.Find("IntentFilter").SendMessage("OnIntentFilter", holo);

                // The runUntil result is asserted, so a viewer that never builds fpImg fails here
                // rather than with a null reference on the lines below.
                Assert.True(EngineLoop.runUntil(() => ViewerUi.find("fpImg") != null, 15));
                Assert.Equal("Project Handover Plan (ID: h018-handover)", SystemHelper.windowTitle);
                Assert.Equal(40, ViewerUi.find("fpImg").GetComponent<UnityEngine.UI.Image>().sprite.texture.width);
                Assert.Contains("Level 1", ViewerUi.texts());
            }
            finally
            {
                EngineLoop.reset();
                folder.aEx_delete(true);
                File.Delete(holo);
            }
        }
    }
}
