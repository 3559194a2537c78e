using System;
using System.IO;
using System.Linq;
using CaldaDor.DataModel;
using GalroLia;
using JallaRex;
using LiteDB;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using TaltaVia;
using UcHoloplayer.DataModel;
using UcJobWalk;
using UcJobWalk.UI;
using GalroLia.Osc;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZentaFen;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public partial class DogWalkTests : IDisposable
    {
        public DogWalkTests()
        {
            EngineLoop.reset();
            // No robot here: the robot address points at this machine, where nothing answers.
            Environment.SetEnvironmentVariable("ROBOT_ADDRESS", "127.0.0.1");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ROBOT_ADDRESS", null);
        }

        // A local project with one sheet, made as the app makes it from a picture.
        internal static Project newProject()
        {
            var picture = Path.Combine(Resources.appRoot, "src/StreamingAssets/UcJobWalk/Test360Camera/360mock.jpg");
            // Project folders are named by the second: a fresh second keeps an earlier test's project apart.
            System.Threading.Thread.Sleep(1000);
            TourManager.newProject(new FileX(picture), out Project project, "Sheet 1");
            return project;
        }

        // The project's sheet opened in the floor-plan HUD, as the project screen opens it.
        internal static JwaFloorplanHudV3 openSheet(Project project)
        {
            // The test camera is the connected camera, so nothing dials a camera's fixed address.
            ConnectCamInfoUIV3.connectOscIfNeeded(null, _ => { }, Cam360Manager.TEST360_CONNECTION);
            // A fresh run starts in time-travel mode (the last test's HUD, destroyed by the reset, may
            // have switched a new manager's mode while leaving Spot walk).
            FloorplanManagerV2.instance().setMode(FloorplanManagerV2.Mode.timetravel);
            var sc = project.getSlideContainer();
            var hud = new JwaFloorplanHudV3(project, sc, sc.getFloorplanSlides().First());
            // The HUD's awaits continue on the frame loop, as in the player (xunit's context comes back after the test).
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            JobWalkStart.getMainScreen().show(hud);
            EngineLoop.runFrame(); // the screen is built once the main thread is ready
            // The view's links exist only once the screen is built.
            Assert.True(EngineLoop.runUntil(() => { try { return hud.getFloorplanImage()?.sprite != null; } catch (NullReferenceException) { return false; } }, 30));
            return hud;
        }

        // A new project with the Spot-walk feature, its sheet opened in the HUD.
        private static JwaFloorplanHudV3 openSpotWalkSheet()
        {
            var project = newProject();
            project.features = new ProjectFeatures { ft_spotwalk = new ProjectFeature { enabled = true } };
            return openSheet(project);
        }

        private static GameObject shown(string name) =>
            UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        private static void click(string name) => shown(name).GetComponent<Button>().onClick.Invoke();

        // With the Spot-walk feature the dog icon shows; a tap opens the welcome box, whose
        // tutorial walks through the onboarding screens to the power-on tip.
        [Fact]
        public void tutorialEndsAtThePowerOnTip()
        {
            openSpotWalkSheet();
            click("TriggerPlanMode");
            Assert.NotNull(shownText("Welcome to Spot walk"));
            Assert.NotNull(shown("AutoWalk"));
            click("SpotWalkTutorial");
            EngineLoop.runFrame();

            click("GetStartedButton");
            Assert.NotNull(shownText("Place QR Codes"));
            click("ContinueToCredentialButton");
            Assert.NotNull(shownText("Connect Your Device"));
            click("ContinueToCredentialButton");
            EngineLoop.runFrame();

            Assert.Null(shown("GetStartedPanel"));
            Assert.NotNull(shown("TooltipPowerOnButton"));
            Assert.True(shown("ConnectButton").GetComponent<Button>().interactable);
        }

        // In Spot-walk mode, More → Spot walk tips shows the safety, controlling and recording tips in turn.
        [Fact]
        public void spotWalkTipsFromTheMoreMenu()
        {
            openSpotWalkSheet();
            click("TriggerPlanMode");
            click("RecordButton");
            EngineLoop.runFrame();
            click("MoreButton");
            EngineLoop.runFrame();
            click("SpotWalkTips");
            EngineLoop.runFrame();

            Assert.NotNull(shownText("Keep a safe distance from Spot while it moves."));
            click("GotItButton");
            EngineLoop.runFrame();
            Assert.NotNull(shownText("Drive Spot with the two joysticks."));
            click("GotItButton");
            EngineLoop.runFrame();
            Assert.NotNull(shownText("Record a map by walking Spot through the site."));
            Assert.NotNull(shown("LetsBeginButton"));
        }

        // Without the feature (and outside the Editor) the dog icon stays hidden.
        [Fact]
        public void dogIconIsHiddenWithoutTheFeature()
        {
            openSheet(newProject());
            Assert.Null(shown("DogWalk"));
        }

        // A tap on the middle of the sheet.
        internal static void tapSheet(JwaFloorplanHudV3 hud)
        {
            var image = hud.getFloorplanImage();
            var world = image.transform.TransformPoint(new Vector3(image.rectTransform.rect.size.x / 2, image.rectTransform.rect.size.y / 2, 0));
            var data = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left, pointerPress = image.gameObject, clickCount = 1, position = new Vector2(world.x, world.y) };
            ExecuteEvents.Execute<IPointerClickHandler>(image.gameObject, data, ExecuteEvents.pointerClickHandler);
        }

        // In Spot-walk record mode, capturing at a tapped point without a map recording is refused.
        [Fact]
        public void captureWithoutRecordingAsksToStartOne()
        {
            var hud = openSpotWalkSheet();
            click("TriggerPlanMode");
            click("RecordButton");
            using (var log = new Tests.RenraVo.LogCapture())
            {
                tapSheet(hud);
                EngineLoop.runFramesFor(0.5f);
                click("CaptureButton");

                Assert.True(EngineLoop.runUntil(() => log.count("Can't capture, first start a map recording") > 0, 10));
            }
        }

        private static Text shownText(string text) =>
            UnityEngine.Object.FindObjectsOfType<Text>().FirstOrDefault(t => t.text == text && t.gameObject.activeInHierarchy);

        // Powering Spot on without a connection asks for the robot login, prefilled with the
        // stored user; without a robot the login stops at discovery with the Wi-Fi hint.
        [Fact]
        public void powerOnWithoutRobotAsksToLogInThenToJoinTheRobotsWifi()
        {
            PlayerPrefs.SetString("spot_username", "admin");
            openSpotWalkSheet();
            click("TriggerPlanMode");
            click("RecordButton");
            EngineLoop.runFrame();
            click("ConnectButton");

            Assert.Equal("admin", shown("UserName").GetComponent<InputField>().text);
            shown("Password").GetComponent<InputField>().text = "secret";
            click("SetupConnectButton");

            Assert.True(EngineLoop.runUntil(() => shownText("Check if you are connected to the robot's WiFi.") != null, 10));
            Assert.NotNull(shownText("Authentication error"));
            Assert.Null(shown("AuthenticationFailedText"));
        }

        // An empty password shows the failure text and does not contact the robot.
        [Fact]
        public void emptyPasswordIsRefusedWithoutContactingTheRobot()
        {
            var bot = BotManager.shared();
            bot.setup(newProject());
            var ui = new GameObject("HUD");
            new DogWalkCredentialUI().setupDogWalkCredentialUI(bot, null, ui, null, null);
            var map = ui.createUiInjectionLinkMap();
            using (var log = new Tests.RenraVo.LogCapture())
            {
                map.getTargetComp<InputField>("UserName").text = "admin";
                map.getTargetComp<InputField>("Password").text = "";
                map.getTargetComp<Button>("SetupConnectButton").onClick.Invoke();
                EngineLoop.runFramesFor(1.5f);

                Assert.True(map.getTargetComp<Text>("AuthenticationFailedText").gameObject.activeSelf);
                Assert.Equal(0, log.count("AutoConnect error"));
            }
        }

        // A second tap on the dog icon while the welcome box is open closes it and leaves Spot walk.
        [Fact]
        public void secondTapOnTheDogIconClosesTheWelcomeBox()
        {
            openSpotWalkSheet();
            click("TriggerPlanMode");
            click("TriggerPlanMode");
            EngineLoop.runFrame();

            Assert.Null(shown("SpotWalkTutorial"));
            Assert.NotEqual(FloorplanManagerV2.Mode.dogwalk, FloorplanManagerV2.instance().getMode());
        }

        // A tap on the dog icon in Spot-walk mode asks to disconnect; Disconnect leaves Spot walk
        // and removes its controls.
        [Fact]
        public void disconnectLeavesSpotWalkAndRemovesItsControls()
        {
            openSpotWalkSheet();
            click("TriggerPlanMode");
            click("RecordButton");
            EngineLoop.runFrame();
            Assert.NotNull(shown("ConnectButton"));

            click("TriggerPlanMode");
            Assert.NotNull(shownText("Disconnect from Spot?"));
            click("Button:Disconnect");
            EngineLoop.runFramesFor(0.5f);

            Assert.Null(shown("ConnectButton"));
            Assert.NotEqual(FloorplanManagerV2.Mode.dogwalk, FloorplanManagerV2.instance().getMode());
        }

        // Closing the rating without a star is refused; the 4th star lights four stars, and it and the comment are logged.
        [Fact]
        public void ratingIsSentOnlyAfterAStarIsChosen()
        {
            var project = newProject();
            BotManager.shared().setup(project);
            var screen = TestUI.getMainScreen();
            var ui = screen.gameObject.aEx_addChild(new GameObject("Rating"));
            new DogWalkRatingUI().showDogWalkRatingUI(screen, ui);
            var map = ui.createUiInjectionLinkMap();
            using (var log = new Tests.RenraVo.LogCapture())
            {
                map.getTargetComp<Button>("CloseButton").onClick.Invoke();
                Assert.Equal(1, log.count("Please rate first!"));
            }
            map.getTargetComp<Button>("Icon4").onClick.Invoke();
            Assert.True(map.getGameObject("IconFull4").activeSelf);
            Assert.False(map.getGameObject("IconFull5").activeSelf);
            map.getTargetComp<InputField>("CommentsInputField").text = "ok";
            map.getTargetComp<Button>("CloseButton").onClick.Invoke();
            EngineLoop.runFrame();

            Assert.Null(shown("CloseButton"));
            var logged = metrics(project);
            Assert.Contains("Stars rating clicked=4", logged);
            Assert.Contains("Ratings=4,feedback=ok", logged);
        }

        private static string[] metrics(Project project)
        {
            SpotMetrics.instance(null).cleanup();
            var dbFile = Directory.GetFiles(project.getProjectFolder(true).getChild("SpotMetrics").getFullPath(), "*.db").Single();
            using (var db = new LiteDatabase("Filename=" + dbFile + ";Password=<LITEDB_PASSWORD>;ReadOnly=true"))
            {
                return db.GetCollection("metricsEntries").FindAll().Select(e => e["Msg"].AsString).ToArray();
            }
        }

        // The remote control's Pause and Resume over BLE change the walk's status.
        [Fact]
        public void bleRemotePausesAndResumesTheWalk()
        {
            var manager = new SpotWalkProgressManager();
            SpotWalkProgressStatus? status = null;
            manager.onUpdate(s => status = s, null, null);
            manager.startBLEListening();
            EngineLoop.runFramesFor(0.3f);
            var remote = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("DogWalkRemoteControl"));
            remote.AddComponent<JallaRex.RemoteControl.DogWalkRemoteControl>();
            var map = remote.createUiInjectionLinkMap();

            map.getTargetComp<Button>("PauseButton").onClick.Invoke();
            Assert.Equal(SpotWalkProgressStatus.pause, status);
            // The remote ignores a press while its connection is open: the server's answer (here, in one
            // process, the walk's server is the test server) closes it.
            map.getTargetComp<Button>("TestServer").onClick.Invoke();
            map.getTargetComp<Button>("ResumeButton").onClick.Invoke();
            Assert.Equal(SpotWalkProgressStatus.resume, status);
            manager.stopBleListening();
        }
    }
}
