// Robot stand-in (stubs/Robot): the robot's state (login, lease, e-stop, power, pose, battery, clock, map,
// mission, camera) that every service reads and changes.
using System;
using System.Collections.Generic;
using System.Linq;
using Elraria.Api;
using Elraria.Api.GraphNav;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;

namespace Robot
{
    public class RobotWorld
    {
        public readonly string user, password;
        readonly HashSet<string> tokens = new HashSet<string>();
        public readonly Dictionary<int, (double x, double y)> fiducials = new Dictionary<int, (double, double)>();
        /// <summary>The robot's clock runs this far ahead of this machine's; time sync finds it.</summary>
        public readonly TimeSpan skew = TimeSpan.FromMilliseconds(1500);
        public DateTime now => DateTime.UtcNow + skew;

        // Lease of the "body": its epoch, the sequence of the holder's newest use; none when returned.
        public readonly string epoch = Guid.NewGuid().ToString("N");
        public uint leaseRoot;
        public List<uint> latestLease;

        // E-stop: the active configuration, the registered endpoint, the challenge due, the stop level.
        public EstopConfig estopConfig;
        public EstopEndpoint estopEndpoint;
        public ulong challenge;
        public bool estopped;

        // Power, posture, pose (x, y metres, yaw radians) and battery.
        public PowerState.Types.MotorPowerState motors = PowerState.Types.MotorPowerState.StateOff;
        public DateTime motorsSettleAt;
        public bool standing;
        public double x, y, yaw, speed;
        public double battery = 87;
        DateTime batteryAt = DateTime.UtcNow;
        public uint nextCommandId = 1;
        public readonly Dictionary<uint, (string kind, DateTime end)> commands = new Dictionary<uint, (string, DateTime)>();

        // Graph: recorded or uploaded waypoints and edges, snapshots by id, recording and localization.
        public readonly List<Waypoint> waypoints = new List<Waypoint>();
        public readonly List<Edge> edges = new List<Edge>();
        public readonly Dictionary<string, ByteString> snapshots = new Dictionary<string, ByteString>();
        /// <summary>How long a waypoint snapshot takes to send, as a large one does on a slow link; none unless set.</summary>
        public TimeSpan snapshotSendTime = TimeSpan.Zero;
        public bool recording;
        public string namePrefix = "";
        public string localizedAt;
        public NavigationFeedbackResponse.Types.Status navigation = NavigationFeedbackResponse.Types.Status.Unknown;

        // The loaded mission: a walk to a waypoint or a posture command, and its run.
        public long missionId;
        public string missionTarget;
        public string missionCommand;
        public DateTime? missionStarted, missionPauseAt, missionArrives;
        public Elraria.Api.Mission.State.Types.Status missionStatus = Elraria.Api.Mission.State.Types.Status.Unknown;

        // Services that do not answer for now (a part of the name, e.g. "EstopService"), as while one restarts.
        public readonly HashSet<string> unavailable = new HashSet<string>();

        public readonly List<string> annotations = new List<string>();
        public int captures;
        public readonly Dictionary<string, (DateTime ready, byte[] jpeg)> logpoints = new Dictionary<string, (DateTime, byte[])>();

        public RobotWorld(string user, string password, int[] tags)
        {
            this.user = user;
            this.password = password;
            // The QR codes (AprilTags) stand a metre apart along x from where the robot starts.
            for (int i = 0; i < tags.Length; i++) fiducials[tags[i]] = (i, 0);
        }

        public string login(string u, string p)
        {
            if (u != user || p != password) return null;
            var token = Guid.NewGuid().ToString("N");
            lock (tokens) tokens.Add(token);
            return token;
        }

        public bool validToken(string token) { lock (tokens) return tokens.Contains(token); }

        /// <summary>A use of the lease: OK when it is the held epoch and root and not older than the newest use.</summary>
        public LeaseUseResult useLease(Lease lease, bool retain = false)
        {
            var result = new LeaseUseResult { AttemptedLease = lease, Status = LeaseUseResult.Types.Status.Ok };
            if (latestLease == null) { result.Status = LeaseUseResult.Types.Status.Unmanaged; return result; }
            var newest = new Lease { Resource = "body", Epoch = epoch, Sequence = { latestLease } };
            result.LatestKnownLease = newest;
            if (lease == null || lease.Sequence.Count == 0) result.Status = LeaseUseResult.Types.Status.InvalidLease;
            else if (lease.Epoch != epoch) result.Status = LeaseUseResult.Types.Status.WrongEpoch;
            else if (lease.Sequence[0] != leaseRoot) result.Status = lease.Sequence[0] < leaseRoot ? LeaseUseResult.Types.Status.Revoked : LeaseUseResult.Types.Status.InvalidLease;
            else if (retain && compare(lease.Sequence, latestLease) < 0) { result.Status = LeaseUseResult.Types.Status.Older; result.PreviousLease = newest; }
            else if (compare(lease.Sequence, latestLease) > 0) latestLease = lease.Sequence.ToList();
            return result;
        }

        static int compare(IList<uint> a, IList<uint> b)
        {
            for (int i = 0; i < Math.Min(a.Count, b.Count); i++)
                if (a[i] != b[i]) return a[i].CompareTo(b[i]);
            return a.Count.CompareTo(b.Count);
        }

        /// <summary>Power, battery and the mission move on with time; called before each answer.</summary>
        public void advance()
        {
            var t = DateTime.UtcNow;
            if (motors == PowerState.Types.MotorPowerState.StateOn) battery = Math.Max(0, battery - (t - batteryAt).TotalMinutes * 0.5);
            batteryAt = t;
            if (motors == PowerState.Types.MotorPowerState.StatePoweringOn && t >= motorsSettleAt) motors = PowerState.Types.MotorPowerState.StateOn;
            if (motors == PowerState.Types.MotorPowerState.StatePoweringOff && t >= motorsSettleAt) motors = PowerState.Types.MotorPowerState.StateOff;
            if (missionStatus == Elraria.Api.Mission.State.Types.Status.Running)
            {
                if (missionArrives.HasValue && t >= missionArrives)
                {
                    var w = waypoints.First(p => p.Id == missionTarget);
                    x = w.WaypointTformKo?.Position?.X ?? x;
                    y = w.WaypointTformKo?.Position?.Y ?? y;
                    localizedAt = w.Id;
                    missionStatus = Elraria.Api.Mission.State.Types.Status.Success;
                    navigation = NavigationFeedbackResponse.Types.Status.ReachedGoal;
                }
                else if (missionPauseAt.HasValue && now > missionPauseAt) missionStatus = Elraria.Api.Mission.State.Types.Status.Paused;
            }
        }

        public void cutMotors()
        {
            motors = PowerState.Types.MotorPowerState.StateOff;
            standing = false;
            speed = 0;
            if (missionStatus == Elraria.Api.Mission.State.Types.Status.Running) missionStatus = Elraria.Api.Mission.State.Types.Status.Failure;
        }

        public RobotState state()
        {
            advance();
            var s = new RobotState
            {
                PowerState = new PowerState { MotorPowerState = motors, Timestamp = Timestamp.FromDateTime(now) },
                BatteryStates = { new BatteryState {
                    Identifier = "battery", ChargePercentage = battery,
                    EstimatedRuntime = Duration.FromTimeSpan(TimeSpan.FromMinutes(battery * 0.9)) } },
                EstopStates = { new EStopState {
                    Name = "software_estop", Type = EStopState.Types.Type.Software,
                    State = estopped ? EStopState.Types.State.Estopped : EStopState.Types.State.NotEstopped } },
                BehaviorFaultState = new BehaviorFaultState(),
                SystemFaultState = new SystemFaultState(),
                KinematicState = new KinematicState { VelocityOfBodyInOdom = new SE3Velocity { Linear = new Vec3 { X = speed * Math.Cos(yaw), Y = speed * Math.Sin(yaw) } } },
            };
            if (battery < 10) s.SystemFaultState.Faults.Add(new SystemFault { Name = "battery_low", ErrorMessage = "Battery below 10 %" });
            return s;
        }

        public string pose => $"pose ({x:0.00}, {y:0.00}, {yaw:0.00} rad) {(standing ? "standing" : "sitting")}, motors {motors}";

        /// <summary>The QR codes within 3 m of the robot.</summary>
        public List<int> visibleFiducials() =>
            fiducials.Where(f => Math.Sqrt(Math.Pow(f.Value.x - x, 2) + Math.Pow(f.Value.y - y, 2)) <= 3).Select(f => f.Key).ToList();

        public WorldObject fiducialObject(int tag) => new WorldObject
        {
            Id = tag, Name = "world_obj_apriltag_" + tag, AcquisitionTime = Timestamp.FromDateTime(now),
            ApriltagProperties = new AprilTagProperties { TagId = tag, FrameNameFiducial = "fiducial_" + tag, Dimensions = new Vec2 { X = 0.146, Y = 0.146 } }
        };
    }
}
