/*
 * Shows two upload screens in a fresh scene and works their controls. The group chooser hands the
 * selected GroupDetail to its callback on CONTINUE. The UploadProjectUIV3TEST screen keeps its
 * "test" caption after its upload button is pressed and never calls its callback.
 */
using System.Collections.Generic;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using Tests.HoloViewer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.UcHoloplayer
{
    [Collection("UnityEngine scene")]
    public class UploadScreensTests
    {
        [Fact]
        public void theChosenGroupIsHandedBackOnContinue()
        {
            EngineLoop.reset();
            var errorData = new ErrorUploadData { details = new GroupDetails { groups = new List<GroupDetail> {
                new GroupDetail { id = "a", name = "A" }, new GroupDetail { id = "b", name = "B" } } } };
            GroupDetail picked = null;
            SimpleUiScreen.getOrAddScreen("Choose Groups").show(new ChooseGroupUi(errorData, g => picked = g));
            EngineLoop.runFrame();

            // This is the only Dropdown in the scene; entry 1 must map to the second group, id
            // "b".
            UnityEngine.Object.FindObjectOfType<Dropdown>().value = 1;
            ViewerUi.clickLabel("CONTINUE");

            Assert.Equal("b", picked?.id);
        }

        [Fact]
        public void theCreateProjectMockShowsItsDummyCaptionAndCreatesNothing()
        {
            EngineLoop.reset();
            Project created = null;
            SimpleUiScreen.getOrAddScreen("MainScreen").show(new UploadProjectUIV3TEST(p => created = p));
            EngineLoop.runFrame();

            Assert.Contains("test", ViewerUi.texts());
            ViewerUi.click("upload-button");
            // One frame lets the click's handling run before checking that nothing was created.
            EngineLoop.runFrame();
            Assert.Null(created);
            Assert.Contains("test", ViewerUi.texts());
        }
    }
}
