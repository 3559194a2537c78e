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

        // With no camera in client mode on the network, discovery ends on the how-to screen.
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

        // A Theta in client mode, reported by the discovery intent (as the OS, or the player's
        // `intent` command, hands it to the IntentFilter object), is listed by its SSID; picked, the
        // camera accepts the password after "YL" and the discovery reports the camera found.
        [Fact]
        public void cameraFromTheDiscoveryIntentIsListedPickedAndAccepted()
        {
            using (var cameras = new CamerasOnThisMachine(moreHosts: new[] { "192.168.80.50", "192.168.80.50:8888" }))
            {
                var found = pickFromTheDiscoveryIntent("192.168.80.50");
                Assert.True(EngineLoop.runUntil(() => found[0], 20), string.Join("\n", cameras.log) + "\n" + string.Join("|", ViewerUi.texts()));
                Assert.True(cameras.saw("192.168.80.50:8888/api/isConfigured"));
                Assert.True(cameras.saw("192.168.80.50/osc/info"));
            }
        }

        // A picked camera that does not answer asks for its password; cancelling that reports no
        // camera found.
        [Fact]
        public void cancelledCameraPasswordReportsNoCameraFound()
        {
            var found = pickFromTheDiscoveryIntent("192.168.80.52");
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("Button:Cancel") != null, 20));

            ViewerUi.click("Button:Cancel");
            EngineLoop.runFramesFor(0.5f);

            Assert.False(found[0]);
        }

        // Starts the discovery, hands it a Theta at that address by the discovery intent and picks it;
        // the flag turns true once the discovery reports the camera found.
        private static bool[] pickFromTheDiscoveryIntent(string address)
        {
            var found = new bool[1];
            var ui = SimpleUiScreen.getOrAddScreen("MainScreen");
            ui.show(new SiteStreamGetTokenTest());
            EngineLoop.runFrame();
            AlgoFloorplanManagerHud.startSiteStreamDiscovery(ui, () => found[0] = true);
            EngineLoop.runFramesFor(0.5f);

            IntentFilter.instance().gameObject.SendMessage("OnIntentFilter", "osc/" + address + ":80:THETAYL00177790");

            Assert.True(EngineLoop.runUntil(() => ViewerUi.texts().Contains("THETAYL00177790"), 10));
            ViewerUi.clickLabel("THETAYL00177790");
            return found;
        }

        // A camera that does not answer ends the plugin setup as not connected instead of waiting on.
        [Fact]
        public void pluginSetupOfACameraThatDoesNotAnswerReportsNotConnected()
        {
            bool? connected = null;
            var camera = CameraWiFiClientConnection.instance();
            camera.init("THETAYL00177790", "00177790", "192.168.80.51", global::UcHoloplayer.Constants.jobwatcherPackageName);
            JobWatchPluginHelper.startConfiguringJobWatchPlugin(SimpleUiScreen.getOrAddScreen("MainScreen"), camera, "p1", "1", "JSESSIONID=s1", c => connected = c);

            Assert.True(EngineLoop.runUntil(() => connected != null, 10));
            Assert.False(connected.Value);
        }

        // A camera whose plugin starts but whose plugin port does not answer ends the plugin setup
        // as not connected after a few tries, instead of asking again and again.
        [Fact]
        public void pluginSetupOfACameraWhosePluginPortDoesNotAnswerReportsNotConnected()
        {
            using (var cameras = new CamerasOnThisMachine(moreHosts: new[] { "192.168.80.56" }))
            {
                // the plugin's port goes to a closed port of this machine
                System.Environment.SetEnvironmentVariable("UNITY_HOSTS", System.Environment.GetEnvironmentVariable("UNITY_HOSTS") + ",192.168.80.56:8888=http://127.0.0.1:1");
                bool? connected = null;
                var camera = CameraWiFiClientConnection.instance();
                camera.init("THETAYL00177790", "00177790", "192.168.80.56", global::UcHoloplayer.Constants.jobwatcherPackageName);
                JobWatchPluginHelper.startConfiguringJobWatchPlugin(SimpleUiScreen.getOrAddScreen("MainScreen"), camera, "p1", "1", "JSESSIONID=s1", c => connected = c);

                Assert.True(EngineLoop.runUntil(() => connected != null, 20), string.Join("\n", cameras.log));
                Assert.False(connected.Value);
                Assert.True(cameras.saw("192.168.80.56/osc/commands/execute camera._pluginControl"));
            }
        }

        // The token test asks for a login first when nobody is logged in.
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
