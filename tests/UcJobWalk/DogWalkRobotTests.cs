using System;
using System.IO;
using System.Linq;
using JallaRex;
using UcJobWalk.UI;
using Robot;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using RenraVo.SimpleUi;
using UcHoloplayer.DataModel;
using Elraria.Api;
using CaldaDor.DataModel;
using ZentaFen;

namespace Tests.UcJobWalk
{
    // The Spot-walk jobs through the program's screens, against the robot stand-in (stubs/Robot) running in this process.
    public partial class DogWalkTests
    {
        // The robot stand-in on a free port, the app pointed at it (ROBOT_ADDRESS host:port, its root certificate).
        private sealed class RobotRun : IDisposable
        {
            public readonly RobotWorld world = new RobotWorld("admin", "secret", new[] { 3 });
            readonly Grpc.Core.Server server;

            public RobotRun()
            {
                server = RobotServer.start(0, world);
                Environment.SetEnvironmentVariable("ROBOT_ADDRESS", "127.0.0.1:" + server.Ports.First().BoundPort);
                Environment.SetEnvironmentVariable("ROBOT_ROOT_CERTIFICATE",
                    Path.Combine(Path.GetDirectoryName(typeof(RobotServer).Assembly.Location), "robot-root.pem"));
            }

            public void Dispose()
            {
                // The app leaves the robot as it does on leaving Spot walk, so no loop of this test's robot runs on.
                if (BotManager.shared().isConnected())
                {
                    var left = BotManager.shared().disconnect();
                    EngineLoop.runUntil(() => left.IsCompleted, 10);
                }
                Environment.SetEnvironmentVariable("ROBOT_ROOT_CERTIFICATE", null);
                server.KillAsync().Wait();
            }
        }

        private static bool until(Func<bool> condition, float seconds = 20) => EngineLoop.runUntil(condition, seconds);

        // Logs in to the robot from the Spot-walk controls (user admin) with the given password.
        private static void logIn(string password)
        {
            type("UserName", "admin");
            type("Password", password);
            click("SetupConnectButton");
        }

        private static void type(string name, string text)
        {
            var field = shown(name).GetComponent<InputField>();
            field.text = text;
            field.onEndEdit.Invoke(text);
        }

        // Spot walk entered (record option), logged in and powered on, the safety tips read.
        private static JwaFloorplanHudV3 poweredOnSpotWalk(RobotRun robot, CaldaDor.DataModel.Project project = null)
        {
            project = project ?? newProject();
            project.features = new ProjectFeatures { ft_spotwalk = new ProjectFeature { enabled = true } };
            ZentaFen.IElementManager.initIElementManager(project); // as the project screen does
            var hud = openSheet(project);
            click("TriggerPlanMode");
            click("RecordButton");
            EngineLoop.runFrame();
            click("ConnectButton");
            logIn("secret");
            Assert.True(until(() => shown("GotItButton") != null));
            click("GotItButton");
            Assert.True(until(() => BotManager.shared().isPowerOn()));
            Assert.Equal(PowerState.Types.MotorPowerState.StateOn, robot.world.motors);
            return hud;
        }

        // A wrong password is refused as the robot answers; the right one logs in and powers Spot on;
        // Walk stands it, the on-screen joystick drives it forward, Sit sits it, the e-stop pressed twice cuts its motors.
        [Fact]
        public void logInPowerOnDriveSitAndEstopTheRobot()
        {
            using (var robot = new RobotRun())
            {
                PlayerPrefs.DeleteKey("spot_password"); // no stored password: the dialog keeps the one typed last
                openSpotWalkSheet();
                click("TriggerPlanMode");
                click("RecordButton");
                EngineLoop.runFrame();
                click("ConnectButton");
                logIn("wrong");
                Assert.True(until(() => shownText("InvalidLogin") != null));
                Assert.NotNull(shown("AuthenticationFailedText"));
                click("Button:Close");

                logIn("secret");
                Assert.True(until(() => shown("GotItButton") != null));
                click("GotItButton");
                Assert.True(until(() => BotManager.shared().isPowerOn()));

                click("ModeButton");
                click("WalkButton");
                Assert.True(until(() => robot.world.standing));
                var joystick = shown("LeftJoystick");
                var forward = new PointerEventData(EventSystem.current) { position = (Vector2)joystick.transform.position + new Vector2(0, 500) };
                joystick.GetComponent<JoystickV2>().OnPointerDown(forward);
                Assert.True(until(() => robot.world.x > 0.2, 10));
                joystick.GetComponent<JoystickV2>().OnPointerUp(forward);

                click("ModeButton");
                click("SitButton");
                Assert.True(until(() => !robot.world.standing));

                click("EStopButton");
                click("EStopButton");
                Assert.True(until(() => robot.world.motors == PowerState.Types.MotorPowerState.StateOff));
            }
        }

        // A tap on the sheet at the given fraction of its width and height.
        private static void tapSheetAt(JwaFloorplanHudV3 hud, float x, float y)
        {
            var image = hud.getFloorplanImage();
            var world = image.transform.TransformPoint(new Vector3(image.rectTransform.rect.size.x * x, image.rectTransform.rect.size.y * y, 0));
            var data = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left, pointerPress = image.gameObject, clickCount = 1, position = new Vector2(world.x, world.y) };
            ExecuteEvents.Execute<IPointerClickHandler>(image.gameObject, data, ExecuteEvents.pointerClickHandler);
        }

        private static int dogWalkWaypoints(JwaFloorplanHudV3 hud) =>
            hud.SlideContainer.getFloorplanSlides().First().slideNodesV2?.Count(s => s.hasDogWalkWaypointNameSlide()) ?? 0;

        // Records a walk named name from the QR code Spot sees: three waypoints tapped on the sheet, each saved as a robot waypoint.
        private static void recordWalk(JwaFloorplanHudV3 hud, RobotRun robot, string name)
        {
            click("RecordButton");
            click("DogWalkNewRecordingScreen1-ContinueButton");
            Assert.True(until(() => shown("QRCodeDetected-Text-Value") != null));
            Assert.Equal("3", shown("QRCodeDetected-Text-Value").GetComponent<Text>().text);
            click("ContinueButton");
            type("NewRecording-NewMapName-InputField", name);
            click("StartRecordingButton");
            Assert.True(until(() => robot.world.recording && robot.world.waypoints.Count == 1));
            for (int i = 1; i <= 3; i++)
            {
                tapSheetAt(hud, 0.25f * i, 0.5f);
                EngineLoop.runFramesFor(0.5f);
                click("CaptureButton");
                Assert.True(until(() => robot.world.waypoints.Count == 1 + i && dogWalkWaypoints(hud) == i));
            }
            click("RecordButton");
            click("FinishRecordingButton");
            Assert.True(until(() => shown("DismissButton") != null));
            Assert.Equal(name, shown("Confirmation-MapName").GetComponent<Text>().text);
            click("DismissButton");
        }

        // A new walk recorded at the QR code Spot sees, with three waypoints: the robot's graph holds them (and the
        // home waypoint), the project's map lists the QR code and the sheet's waypoints carry the robot's waypoint ids.
        [Fact]
        public void recordANewWalkWithThreeWaypoints()
        {
            using (var robot = new RobotRun())
            {
                var hud = poweredOnSpotWalk(robot);
                recordWalk(hud, robot, "Floor 1");

                Assert.False(robot.world.recording);
                var map = hud.SlideContainer.dogWalkContainer.maps.Single();
                Assert.Equal("Floor 1", map.name);
                Assert.Equal(new[] { 3 }, map.qrCode);
                var ids = hud.SlideContainer.getFloorplanSlides().First().slideNodesV2.Where(s => s.hasDogWalkWaypointNameSlide()).Select(s => s.metadata.waypointName);
                Assert.Subset(robot.world.waypoints.Select(w => w.Id).ToHashSet(), ids.ToHashSet());
            }
        }

        // Spot sends each waypoint snapshot in chunks: the recorded walk's map keeps every snapshot as Spot holds it.
        [Fact]
        public void aRecordedWalkKeepsSpotsWaypointSnapshots()
        {
            using (var robot = new RobotRun())
            {
                var hud = poweredOnSpotWalk(robot);
                recordWalk(hud, robot, "Floor 1");
                var folder = hud.Project.getProjectFolder(true).getFullPath();
                lock (robot.world)
                    foreach (var waypoint in robot.world.waypoints)
                        Assert.Equal(robot.world.snapshots[waypoint.SnapshotId].ToByteArray(),
                            File.ReadAllBytes(Directory.GetFiles(folder, waypoint.SnapshotId, SearchOption.AllDirectories).Single()));
            }
        }

        // A waypoint snapshot that Spot takes 8 s to send (a large one on a slow link) is downloaded once while the walk
        // records: the recording's next graph rounds wait for that download instead of starting the snapshot again.
        [Fact]
        public void aSlowSnapshotIsDownloadedOnceWhileRecording()
        {
            using (var robot = new RobotRun())
            {
                poweredOnSpotWalk(robot);
                robot.world.snapshotSendTime = TimeSpan.FromSeconds(8);
                var console = Console.Out;
                var output = new StringWriter();
                var seen = TextWriter.Synchronized(output);
                Console.SetOut(seen);
                try
                {
                    click("RecordButton");
                    click("DogWalkNewRecordingScreen1-ContinueButton");
                    Assert.True(until(() => shown("QRCodeDetected-Text-Value") != null));
                    click("ContinueButton");
                    type("NewRecording-NewMapName-InputField", "Floor 1");
                    click("StartRecordingButton");
                    Assert.True(until(() => robot.world.recording && robot.world.waypoints.Count == 1));
                    var home = "DownloadWaypointSnapshot " + robot.world.waypoints[0].SnapshotId;
                    Func<int> downloads = () => { lock (seen) return output.ToString().Split('\n').Count(l => l.Contains(home)); };
                    Assert.True(until(() => downloads() > 0));
                    EngineLoop.runFramesFor(8);
                    Assert.Equal(1, downloads());

                    click("RecordButton");
                    click("FinishRecordingButton");
                    Assert.True(until(() => shown("DismissButton") != null));
                }
                finally { Console.SetOut(console); }
            }
        }

        // The recorded walk played with the Spot camera: the QR code and the map chosen, the map uploaded and Spot
        // localized, then a pano photo at each waypoint, pinned on the sheet; the walk's metrics are stored.
        [Fact]
        public void playARecordedWalkCapturesAPanoAtEachWaypoint()
        {
            using (var robot = new RobotRun())
            {
                var hud = playRecordedWalk(robot, 0, () => { });
                Assert.Equal(3, robot.world.captures);
                Assert.Contains("User started auto walk", metrics(hud.Project));
                lock (robot.world) Assert.Contains(robot.world.annotations, a => a.EndsWith("User started auto walk"));
            }
        }

        // With the Theta (the cameras' stand-in) on the robot's network: found through the discovery intent and
        // connected in client mode while Spot prepares; it takes the photo at each waypoint instead of Spot's camera.
        [Fact]
        public void playARecordedWalkWithTheThetaInClientMode()
        {
            using (var robot = new RobotRun())
            using (var cameras = new CamerasOnThisMachine(moreHosts: "192.168.80.60"))
            {
                PlayerPrefs.SetInt("HDRInfoscreenShown", 1);
                playRecordedWalk(robot, 1, () => IntentFilter.instance().gameObject.SendMessage("OnIntentFilter", "osc/192.168.80.60:80:THETAYL00177790"));
                Assert.Equal(0, robot.world.captures);
                Assert.Equal(3, cameras.log.Count(l => l.Contains("192.168.80.60/osc/commands/execute camera.takePicture ")));
            }
        }

        /// Records a walk, then plays it with the camera chosen (0 Spot's, 1 the Theta) until its end; the
        /// OS's intents (each frame) stand for what its network discovery reports. Three photos land in the project.
        private static JwaFloorplanHudV3 playRecordedWalk(RobotRun robot, int camera, Action intents)
        {
            SpotSettingsPrefs.autoWalkCountdownSeconds = 5;
            var hud = poweredOnSpotWalk(robot);
            recordWalk(hud, robot, "Floor 1");
            return playWalk(hud, robot, camera, intents);
        }

        // Plays the walk "Floor 1" of the sheet's project (Play, the camera, the QR code, the map) until its end.
        private static JwaFloorplanHudV3 playWalk(JwaFloorplanHudV3 hud, RobotRun robot, int camera, Action intents)
        {
            var photosBefore = photos(hud.Project);
            startWalk(robot, camera, intents);
            Assert.True(until(() => { intents(); return shown("DoneSpotWalkButton") != null; }, 90));
            Assert.Equal(photosBefore + 3, photos(hud.Project));
            return hud;
        }

        // Chooses the camera, the QR code and the map of the walk "Floor 1", and taps to start it.
        private static void startWalk(RobotRun robot, int camera, Action intents)
        {
            // the sheet was opened with the test camera; a user who walks with the Theta has the OSC driver
            if (camera == 1) {
                GalroLia.Osc.Cam360Manager.createNewConnection(true, GalroLia.Osc.Cam360Manager.OSC_CONNECTION);
                global::UcJobWalk.ConnectCamInfoUIV3.disconnectOscApi();
            }
            Func<Func<bool>, float, bool> until = (condition, seconds) => DogWalkTests.until(() => { intents(); return condition(); }, seconds);

            click("PlayButton");
            shown("dropdown").GetComponent<Dropdown>().value = camera;
            click("ContinueButton");
            click("PlayRecordingContinueButton");
            Assert.True(until(() => shown("button-QRCode-item") != null, 20));
            click("button-QRCode-item");
            click("ContinueButton");
            Assert.True(until(() => shownText("Floor 1") != null, 20));
            click("button-QRCode-item");
            click("ContinueButton");
            Assert.True(until(() => shown("ContinueText") != null, 20));
            Assert.NotNull(robot.world.localizedAt);
            click("ContinueButton");
            Assert.True(until(() => shown("TapToStart") != null, 30), string.Join("|", Tests.HoloViewer.ViewerUi.texts()));
            click("TapToStart");
        }

        // A pause as Spot sets off to the first waypoint holds the walk: Spot, sitting for the start, stays down.
        [Fact]
        public void pausingAsTheWalkSetsOffHoldsSpot()
        {
            using (var robot = new RobotRun())
            {
                SpotSettingsPrefs.autoWalkCountdownSeconds = 5;
                recordWalk(poweredOnSpotWalk(robot), robot, "Floor 1");
                startWalk(robot, 0, () => { });
                Assert.True(until(() => shown("Pause-Image") != null, 10));
                // Spot has loaded the move; the app reads its answer on the next frame, after the pause.
                System.Threading.Thread.Sleep(500);
                click("Pause-Image");
                Assert.False(until(() => robot.world.standing, 10));
            }
        }

        // On a second device: a walk recorded and uploaded with its project, the project then removed from the device
        // and downloaded full, is played with another Spot (no graph of its own): the map's files came down with the
        // project, its waypoints' snapshots among them, and Spot localizes on them and walks the map.
        [Fact]
        public void aWalkUploadedWithItsProjectIsPlayedAfterItsFullDownload()
        {
            using (var backend = new BackendSession())
            {
                SpotSettingsPrefs.autoWalkCountdownSeconds = 5;
                var project = newProject();
                backend.startApp();
                Assert.True(backend.logInOnScreen());
                using (var robot = new RobotRun())
                {
                    recordWalk(poweredOnSpotWalk(robot, project), robot, "Floor 1");
                    Tests.HoloViewer.ViewerUi.click("BackButton");
                    Assert.True(until(() => robot.world.latestLease == null));
                }
                BackendJobsTests.uploadFromProjectScreen(project);
                // The upload still asks for the project's context after the status turns Synced; a restart before its
                // progress message closes races that work.
                Assert.True(until(() => project.status == HoloStatus.Synced && Tests.HoloViewer.ViewerUi.find("ProgressScreen") == null, 30));

                backend.startApp();
                Assert.True(until(() => ProjectStatusManager.getTours().All(t => t.first.status == HoloStatus.Synced), 30));
                Tests.HoloViewer.ViewerUi.click("ProjMenuButton");
                EngineLoop.runFrame();
                Tests.HoloViewer.ViewerUi.click("RemoveFromDeviceButton");
                EngineLoop.runFrame();
                Tests.HoloViewer.ViewerUi.clickLabel("DELETE");
                Assert.True(until(() => !ProjectStatusManager.getTours().Any(), 5));
                ProjectListTests.pullListDown();
                Assert.True(until(() => shownText(project.name) != null, 10));
                Tests.HoloViewer.ViewerUi.click("ProjectButton");
                Assert.True(until(() => shown("DownloadFullProj") != null, 5));
                Tests.HoloViewer.ViewerUi.click("DownloadFullProj");
                Assert.True(until(() => ProjectStatusManager.getTours().Any(t => t.first.status == HoloStatus.Synced), 30));

                using (var robot = new RobotRun())
                {
                    playWalk(poweredOnSpotWalk(robot, ProjectStatusManager.getTours().Single().first), robot, 0, () => { });
                    Assert.Equal(3, robot.world.captures);
                }
            }
        }

        // A walk played on a Spot that no longer holds its snapshots (its graph cleared since the recording): the app
        // uploads them with the map, and Spot localizes on them and walks it.
        [Fact]
        public void aWalkIsPlayedOnASpotThatLostItsSnapshots()
        {
            using (var robot = new RobotRun())
            {
                SpotSettingsPrefs.autoWalkCountdownSeconds = 5;
                var hud = poweredOnSpotWalk(robot);
                recordWalk(hud, robot, "Floor 1");
                lock (robot.world) robot.world.snapshots.Clear();
                playWalk(hud, robot, 0, () => { });
                Assert.Equal(3, robot.world.captures);
            }
        }

        private static int photos(CaldaDor.DataModel.Project project) =>
            Directory.GetFiles(project.getProjectFolder(true).getFullPath(), "*.jpg", SearchOption.AllDirectories).Length;

        // Leaving Spot walk sits Spot, powers it off and returns the lease to the robot.
        [Fact]
        public void leavingSpotWalkReturnsTheLease()
        {
            using (var robot = new RobotRun())
            {
                poweredOnSpotWalk(robot);
                Assert.NotNull(robot.world.latestLease);

                click("TriggerPlanMode");
                click("Button:Disconnect");

                Assert.True(until(() => robot.world.latestLease == null));
                Assert.Equal(PowerState.Types.MotorPowerState.StateOff, robot.world.motors);
            }
        }

        // After Disconnect and Back, a second Spot session in the same run stays powered on and keeps its lease.
        [Fact]
        public void aSecondSessionAfterDisconnectAndBackStaysOn()
        {
            using (var robot = new RobotRun())
            {
                poweredOnSpotWalk(robot);
                click("TriggerPlanMode");
                click("Button:Disconnect");
                Assert.True(until(() => robot.world.latestLease == null));
                Tests.HoloViewer.ViewerUi.click("BackButton");
                EngineLoop.runFramesFor(1); // the Disconnect's last step: its manager destroyed

                poweredOnSpotWalk(robot);
                Assert.False(until(() => robot.world.motors != PowerState.Types.MotorPowerState.StateOn || robot.world.latestLease == null, 6));
            }
        }

        // Spot's e-stop not answering as the app takes control of Spot: the power-on reports it, and Spot stays off.
        [Fact]
        public void anEstopThatDoesNotAnswerIsReportedOnPowerOn()
        {
            using (var robot = new RobotRun())
            {
                openSpotWalkSheet();
                click("TriggerPlanMode");
                click("RecordButton");
                EngineLoop.runFrame();
                lock (robot.world) robot.world.unavailable.Add("EstopService");
                click("ConnectButton");
                logIn("secret");
                Assert.True(until(() => Tests.HoloViewer.ViewerUi.texts().Any(t => t.StartsWith("Could not power on") && t.Contains("service unavailable"))));
                Assert.Equal(PowerState.Types.MotorPowerState.StateOff, robot.world.motors);
            }
        }

        // Another client configures Spot's e-stop, so the app's e-stop check-ins end: the app reports it and goes on
        // retaining Spot's lease.
        [Fact]
        public void theLeaseIsRetainedAfterTheEstopCheckInsEnd()
        {
            using (var robot = new RobotRun())
            {
                poweredOnSpotWalk(robot);
                lock (robot.world)
                {
                    robot.world.estopConfig = new EstopConfig { UniqueId = "tablet" };
                    robot.world.estopEndpoint = null;
                }
                // the app checks in every 50 s
                Assert.True(until(() => Tests.HoloViewer.ViewerUi.texts().Any(t => t.StartsWith("Could not power on") && t.Contains("EndpointUnknown")), 60));
                Assert.False(until(() => !BotManager.shared().isControlEstablished(), 3));
            }
        }

        // A few seconds in which Spot's state does not answer (as while its service restarts) do not end the app's
        // reading of it: Spot's motors going off afterwards show as powered off.
        [Fact]
        public void spotsStateIsReadOnAfterAFewSecondsWithoutAnAnswer()
        {
            using (var robot = new RobotRun())
            {
                poweredOnSpotWalk(robot);
                lock (robot.world) robot.world.unavailable.Add("RobotStateService");
                EngineLoop.runFramesFor(3);
                lock (robot.world)
                {
                    robot.world.unavailable.Clear();
                    robot.world.motors = PowerState.Types.MotorPowerState.StateOff;
                }
                Assert.True(until(() => !BotManager.shared().isPowerOn(), 10));
            }
        }

        // The QR-code search waits until Spot has a QR code in view, then shows it.
        [Fact]
        public void qrCodeSearchShowsTheCodeOnceSpotSeesIt()
        {
            using (var robot = new RobotRun())
            {
                poweredOnSpotWalk(robot);
                lock (robot.world) robot.world.x = 10;
                click("RecordButton");
                click("DogWalkNewRecordingScreen1-ContinueButton");
                EngineLoop.runFramesFor(2);
                Assert.Null(shown("QRCodeDetected-Text-Value"));

                lock (robot.world) robot.world.x = 0.5;
                Assert.True(until(() => shown("QRCodeDetected-Text-Value") != null));
                Assert.Equal("3", shown("QRCodeDetected-Text-Value").GetComponent<Text>().text);
            }
        }

        // The walk's metrics mailed: after a Spot-walk session, Help in the project's menu on the list uploads the
        // walk's metrics file to the backend, and the metrics service gets the report with the file's address.
        [Fact]
        public void helpInTheProjectMenuMailsTheWalksMetrics()
        {
            using (var robot = new RobotRun())
            using (var backend = new BackendSession())
            {
                Environment.SetEnvironmentVariable("UNITY_HOSTS", Environment.GetEnvironmentVariable("UNITY_HOSTS") + ",core.api.metrics-service.example=" + backend.server.baseUrl);
                var project = newProject();
                backend.startApp();
                Assert.True(backend.logInOnScreen());
                poweredOnSpotWalk(robot, project);
                click("TriggerPlanMode");
                click("Button:Disconnect");
                Assert.True(until(() => robot.world.latestLease == null));

                Tests.HoloViewer.ViewerUi.click("BackButton");
                Assert.True(until(() => shownText(project.name) != null));
                var row = shownText(project.name).transform;
                while (row.GetComponentsInChildren<Transform>().All(t => t.name != "ProjMenuButton")) row = row.parent;
                Tests.HoloViewer.ViewerUi.click(row.GetComponentsInChildren<Transform>().First(t => t.name == "ProjMenuButton").gameObject);
                EngineLoop.runFrame();
                Tests.HoloViewer.ViewerUi.click("HelpButton");

                var mails = Path.Combine(backend.server.dataDir, "_server", "mail");
                Assert.True(until(() => Directory.Exists(mails) && Directory.GetFiles(mails, "*-spotwalk-*").Any(), 60));
                var report = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(Directory.GetFiles(mails, "*-spotwalk-*").Single()));
                Assert.StartsWith("https://", (string)report["metricsUrl"]);
                Assert.True(until(() => Directory.GetFiles(project.getProjectFolder(true).getChild("SpotMetrics").getFullPath(), "*.db.upload").Any()));
            }
        }
    }
}
