using System.Linq;
using RenraVo.SimpleUi.Util;
using Tests.HoloViewer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class PhotoSphereTests
    {
        public PhotoSphereTests()
        {
            EngineLoop.reset();
            MainThread.getInstance(); // the player makes it on loading a scene
        }

        static Button button(string name)
        {
            return ViewerUi.find(name).GetComponent<Button>();
        }

        // H11: the test scene opens the 360 screen on the mock model; without edit rights the
        // scene name and the scene menu cannot be used.
        [Fact]
        public void withoutEditRightsTheEditControlsCannotBeUsed()
        {
            new GameObject("PhotoSphereUITest").AddComponent<PhotoSphereUITest>();
            EngineLoop.runFramesFor(0.2f);

            ViewerUi.clickLabel("WITHOUT edit rights");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("Loading 360 image..."), 5));

            Assert.False(button("button-edit").interactable);
            Assert.False(ViewerUi.find("input-slideName").GetComponent<InputField>().interactable);
        }
    }
}
