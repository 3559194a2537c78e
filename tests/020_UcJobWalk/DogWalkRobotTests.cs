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
using Elraria.Api;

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
        private static JwaFloorplanHudV3 poweredOnSpotWalk(RobotRun robot)
        {
            var hud = openSpotWalkSheet();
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

        // B2-B5: a wrong password is refused as the robot answers; the right one logs in and powers Spot on;
        // Walk stands it, the on-screen joystick drives it forward, Sit sits it, the e-stop pressed twice cuts its motors.
        [Fact]
        public void logInPowerOnDriveSitAndEstopTheRobot()
        {
            using (var robot = new RobotRun())
            {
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
    }
}
