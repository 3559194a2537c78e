using System.Linq;
using RenraVo.SimpleUi;
using Tests.HoloViewer;
using UcJobWalk;
using UcJobWalk.Algorithms;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class SiteStreamTests
    {
        public SiteStreamTests()
        {
            EngineLoop.reset();
        }

        // G1: with no camera in client mode on the network, discovery ends on the how-to screen.
        [Fact]
        public void discoveryWithoutCameraOpensTheHowTo()
        {
            var found = false;
            var ui = SimpleUiScreen.getOrAddScreen("MainScreen");
            ui.show(new SiteStreamGetTokenTest()); // the screen the discovery starts from
            EngineLoop.runFrame();
            AlgoFloorplanManagerHud.startSiteStreamDiscovery(ui, () => found = true);

            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("button-howto") != null, 10));
            Assert.False(found);
        }

        // H10: the token test asks for a login first when nobody is logged in.
        [Fact]
        public void getTokenAsksToLogInFirst()
        {
            var ui = SimpleUiScreen.getOrAddScreen("MainScreen");
            ui.show(new SiteStreamGetTokenTest());
            EngineLoop.runFrame();

            ViewerUi.click(ViewerUi.active().Last(g => g.GetComponent<Button>() != null && g.GetComponentInChildren<Text>()?.text == "Get Token"));

            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("SignInButton") != null, 5));
        }
    }
}
