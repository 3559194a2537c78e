/*
 * Builds the viewer's test scenes inside the engine loop and reads their screens through ViewerUi.
 * StartHoloViewerTestScene lists ten projects, "Project 0" to "Project 9". Clicking the button of
 * Project 3 moves its status text from "Project not downloaded" through "Downloading project." to
 * "Project downloaded". TestUIHelper's download screen names "Test Project". Both tests reset
 * EngineLoop and run one frame before reading the UI.
 */
using System;
using System.Linq;
using System.Net;
using EltaZo;
using RenraVo.SimpleUi;
using UcHoloplayer.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.HoloViewer
{
    [Collection("UnityEngine scene")]
    public class HoloViewerScreensTests
    {
        [Fact]
        public void aClickedProjectOfTheTestSceneRunsItsDownloadToTheEnd()
        {
            EngineLoop.reset();
            new GameObject("TestScene").AddComponent<StartHoloViewerTestScene>();
            EngineLoop.runFrame();

            var names = ViewerUi.active().Where(g => g.name == "ProjectName").Select(g => g.GetComponent<Text>().text).ToList();
            Assert.Equal(Enumerable.Range(0, 10).Select(i => "Project " + i), names);
            // The row is the parent of the name text. Its status and button are found by child
            // name, so those names must match the built UI exactly.
            var row = ViewerUi.active().First(g => g.name == "ProjectName" && g.GetComponent<Text>().text == "Project 3").transform.parent;
            var status = row.Find("ProjStatusText").GetComponent<Text>();
            Assert.Equal("Project not downloaded", status.text);

            ViewerUi.click(row.Find("ProjectButton").gameObject);

            // The intermediate status must be seen before the final one. The limits are 5 and 10,
            // and if the download is quick enough to skip the first state within a frame, the
            // first wait fails.
            Assert.True(EngineLoop.runUntil(() => status.text.StartsWith("Downloading project."), 5));
            Assert.True(EngineLoop.runUntil(() => status.text == "Project downloaded", 10));
        }

        [Fact]
        public void theDownloadScreenOfTheTestHelperNamesItsProject()
        {
            EngineLoop.reset();
            new GameObject("TestScene").AddComponent<TestUIHelper>();
            EngineLoop.runFrame();

            Assert.Contains("Downloading your ZenteRio Project: Test Project", ViewerUi.texts());
        }
    }
}
