using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Elraria.Api;
using Elraria.Api.GraphNav;
using JallaRex;
using JallaRex.SpotAPI;
using Xunit;

namespace Tests.Elraria
{
    public class MockSpotControllerTests
    {
        private static RobotMap newMap()
        {
            return new RobotMap("map-1", Path.Combine(Path.GetTempPath(), "e016-map-" + Guid.NewGuid().ToString("N")));
        }

        private static Task<T> completion<T>(Action<Action<T>> start)
        {
            var done = new TaskCompletionSource<T>();
            start(result => done.TrySetResult(result));
            return done.Task;
        }

        [Fact]
        public async Task discoverFindsTheMockRobot()
        {
            var robots = await completion<HashSet<RobotId>>(done => new MockSpotController("token", "cert").discover(done));
            Assert.Contains(robots, r => r.Nickname == "MockRobot");
        }

        [Fact]
        public async Task establishControlHoldsTheLease()
        {
            var mock = new MockSpotController("token", "cert");
            Assert.False(mock.hasValidLease());
            var error = await completion<BotError>(done => mock.establishControl(done, new CancellationTokenSource()));
            Assert.Null(error);
            Assert.True(mock.hasValidLease());
        }

        [Fact]
        public async Task powerOnTurnsThePowerOn()
        {
            var mock = new MockSpotController("token", "cert");
            Assert.Null(await mock.powerOnOff(true));
            Assert.True(mock.isPowerOn());
        }

        [Fact]
        public async Task robotStateDrainsTheBatteryTenPercentPerRead()
        {
            var mock = new MockSpotController("token", "cert");
            var first = await mock.requestRobotState();
            var second = await mock.requestRobotState();
            Assert.Equal(100.0, first.BatteryStates[0].ChargePercentage);
            Assert.Equal(90.0, second.BatteryStates[0].ChargePercentage);
            Assert.Equal(BehaviorFault.Types.Status.Clearable, first.BehaviorFaultState.Faults[0].Status);
        }

        [Fact]
        public void readingFiducialsReportsTag777()
        {
            var mock = new MockSpotController("token", "cert");
            List<AprilTagProperties> found = null;
            mock.startReadingFiducials(tags => found = tags, new CancellationTokenSource());
            Assert.Equal(777, found[0].TagId);
            Assert.True(mock.isReadingFiducialsImage());
            mock.stopReadingFiducials();
            Assert.False(mock.isReadingFiducialsImage());
        }

        [Fact]
        public async Task recordingAddsAHomeWaypointAndTheTag()
        {
            var mock = new MockSpotController("token", "cert");
            var map = newMap();
            Assert.Null(await completion<BotError>(done => mock.startRecording(map, done)));
            mock.stopRecording(null);
            Assert.Single(map.getAllWaypointsIDs());
            var home = await map.getWaypointByID(map.homeWaypointID);
            Assert.Equal("waypoint_0", home.Annotations.Name);
            Assert.Contains(777, map.fiducials);
            // The mock does not wait for the snapshot file, which stays locked until it is written.
            WaypointSnapshot snapshot = null;
            for (int i = 0; i < 50 && snapshot == null; i++) {
                try { snapshot = await map.getWaypointSnapshotByID(home.SnapshotId); } catch (IOException) { await Task.Delay(100); }
            }
            Assert.NotNull(snapshot);
        }

        [Fact]
        public async Task saveLocationNamesTheNextWaypoint()
        {
            var mock = new MockSpotController("token", "cert") { map = newMap() };
            var saved = new TaskCompletionSource<Tuple<string, string, BotError>>();
            mock.saveLocation((waypointId, mapId, error) => saved.TrySetResult(Tuple.Create(waypointId, mapId, error)));
            var result = await saved.Task;
            Assert.Null(result.Item3);
            Assert.Equal("map-1", result.Item2);
            Assert.Equal("waypoint_0", (await mock.map.getWaypointByID(result.Item1)).Annotations.Name);
        }

        [Fact]
        public async Task loadMapReportsProgressPerWaypoint()
        {
            var mock = new MockSpotController("token", "cert");
            var map = newMap();
            await map.addWaypoint(new Waypoint { Id = "a", SnapshotId = "sa" }, new WaypointSnapshot { Id = "sa" });
            await map.addWaypoint(new Waypoint { Id = "b", SnapshotId = "sb" }, new WaypointSnapshot { Id = "sb" });
            var progress = new List<float>();
            var error = await completion<BotError>(done => mock.loadMap(map, done, p => progress.Add(p)));
            Assert.Null(error);
            Assert.Equal(new List<float> { 0f, 0.5f }, progress);
            var localized = new TaskCompletionSource<Localization>();
            mock.localizeRobot(5, map, (localization, e) => localized.TrySetResult(localization));
            Assert.NotNull(await localized.Task);
        }

        [Fact]
        public async Task moveToLocationArrives()
        {
            var mock = new MockSpotController("token", "cert");
            Assert.Null(await mock.moveToLocation("waypoint_0", CancellationToken.None));
        }
    }
}
