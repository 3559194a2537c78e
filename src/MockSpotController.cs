/*
 * Implements the robot controller interface with fixed, locally built answers, so the rest of the
 * app can run through its flows. Many calls wait a fixed delay of 200 ms to 3 s and then return a
 * null error, or an empty or constant object. A few fields carry state from one call to another.
 * The battery drains on each state request. The power, fiducial, recording and control flags are
 * each set by one call and read by another. The map property holds the map given to
 * startRecording, which writeMap fills in the background until stopRecording, and which
 * createWaypoint and saveLocation then extend.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Elraria.Api;
using Elraria.Api.GraphNav;
using JallaRex;
using JallaRex.SpotAPI;
using RenraVo.SimpleUi.Util;
using UnityEngine;

public class MockSpotController : ISpotController
{
    /// <summary>
    /// Charge reported by requestRobotState; it starts at 100 and drops by 10 after each request.
    /// </summary>
    private long battery = 100;

    public MockSpotController(string appToken, string rootCertificate)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        // setup has an empty body, so the token and certificate are not used.
        setup(appToken, rootCertificate);
    }

    public void setup(string appToken, string rootCertificate)
    {
    }

    public void discover(Action<HashSet<RobotId>> completion)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        // The callback runs synchronously, before discover returns, with a set holding one robot.
        completion?.Invoke(new HashSet<RobotId>
        {
            new RobotId
            {
                Nickname = "MockRobot"
            }
        });
    }

    /// <summary>
    /// Marked async without any await, so the returned task is already complete; the address is not
    /// read.
    /// </summary>
    public async Task<RobotId> discoverRobot(string address)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        return new RobotId
        {
            Nickname = "Mock Robot"
        };
    }

    public async Task<BotError> authenticate(string ip, string user, string password)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        return await waitTask();
    }

    /// <summary>
    /// The token source is not read; an empty fault list comes back after one second.
    /// </summary>
    public async Task<List<Elraria.Api.BehaviorFault>> requestBehaviorFaults(CancellationTokenSource tokenSource)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        await Task.Delay(1000);
        return new List<Elraria.Api.BehaviorFault>();
    }

    public async Task clearBehaviorFaults()
    {
        LogRobot(MethodBase.GetCurrentMethod());
        await Task.Delay(1000);
    }

    public async Task<BotError> selfRight()
    {
        LogRobot(MethodBase.GetCurrentMethod());
        return await waitTask();
    }

    /// <summary>
    /// Shared one-second wait for the simple commands; its result is always null, so those commands
    /// return no error.
    /// </summary>
    private async Task<BotError> waitTask()
    {
        await Task.Delay(1000);
        return null;
    }

    public async Task<BotError> stand()
    {
        LogRobot(MethodBase.GetCurrentMethod());
        return await waitTask();
    }

    public async Task<BotError> sit()
    {
        LogRobot(MethodBase.GetCurrentMethod());
        return await waitTask();
    }

    public void syncClock(Action<string, BotError> completion)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        // Reports a fixed clock identifier with no error, synchronously.
        completion?.Invoke("clockID", null);
    }

    public void registerEStop(Action<BotError> completion, CancellationTokenSource tokenSource)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        // The token source is not observed; the callback runs at once with a null error.
        completion?.Invoke(null);
    }

    public void eStop(Action<BotError> completion)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        completion?.Invoke(null);
    }

    public void requestLease(Action<Lease, BotError> completion, CancellationTokenSource tokenSource)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        // Hands back a new empty Lease; hasValidLease does not look at it and depends on
        // establishControl instead.
        completion?.Invoke(new Lease(), null);
    }

    public async Task<BotError> returnLease()
    {
        LogRobot(MethodBase.GetCurrentMethod());
        return await waitTask();
    }

    public void stopReatinLease()
    {
    }

    public async Task<RobotState> requestRobotState()
    {
        LogRobot(MethodBase.GetCurrentMethod());
        await Task.Delay(200);
        // Each snapshot holds one battery entry, one clearable hardware behavior fault and one
        // system fault; only the battery values change between calls.
        var state = new RobotState
        {
            BatteryStates = {
                            new List<BatteryState> {
                                    // The estimated runtime in seconds equals the charge value, so
                                    // a charge of 70 gives 70 seconds.
                                    new BatteryState { ChargePercentage = battery, EstimatedRuntime = new Google.Protobuf.WellKnownTypes.Duration { Seconds = battery}}
                            }
            },
            BehaviorFaultState = new BehaviorFaultState
            {
                Faults = {
                            new List<BehaviorFault> {
                                    new BehaviorFault { Cause = BehaviorFault.Types.Cause.Hardware, Status = BehaviorFault.Types.Status.Clearable}
                            }

                }
            },
            SystemFaultState = new SystemFaultState
            {
                Faults = {
                            new List<SystemFault> {
                                    new SystemFault { Name = "Test System Fault", ErrorMessage = "Robot is Hungry"}
                            }
                }
            }
        };
        // The drain comes after the state is built, so this call reports the old value. The
        // sequence is 100, 90, …, 10, 0; after reporting 0 the field becomes -10 and resets to
        // 100, so the cycle repeats every 11 calls.
        battery -= 10;
        if (battery < 0)
            battery = 100;
        return state ;
    }

    public async Task<Elraria.Api.GraphNav.NavigationFeedbackResponse> requestRobotNavigationState()
    {
        LogRobot(MethodBase.GetCurrentMethod());
        // Always reports FollowingRoute after 200 ms, whether or not moveToLocation was called.
        await Task.Delay(200);
        return new Elraria.Api.GraphNav.NavigationFeedbackResponse
        {
            Status = Elraria.Api.GraphNav.NavigationFeedbackResponse.Types.Status.FollowingRoute
        };
    }

    public void startListenRobotState(Action<RobotState, NavigationFeedbackResponse> onUpdate)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        var state = new RobotState
        {
            BatteryStates = {
                            new List<BatteryState> {
                                    new BatteryState { ChargePercentage = 0.5}
                            }
            }
        };
        // onUpdate is called once, synchronously, with a single battery entry of charge 0.5 and no
        // navigation feedback; nothing repeats, so stopListenRobotState has nothing to stop.
        onUpdate?.Invoke(state,null);
    }

    /// <summary>
    /// Read by isPowerOn and changed only by powerOnOff.
    /// </summary>
    private bool _isPowered = false;

    public bool isPowerOn()
    {
        LogRobot(MethodBase.GetCurrentMethod());
        return _isPowered;
    }

    public void stopListenRobotState()
    {
    }

    public async Task<BotError> powerOnOff(bool isOn)
    {
        // The flag changes only after the three-second wait, so isPowerOn returns the old state
        // while this call is pending.
        await Task.Delay(3000);
        LogRobot(MethodBase.GetCurrentMethod());
        _isPowered = isOn;
        return null;
    }

    public void setBodyOrientation(UnityEngine.Quaternion rotation, float height, Action<BotError> completion)
    {
        LogRobot(MethodBase.GetCurrentMethod());
    }

    public async Task<BotError> setBodyVelocity(Vector2 velocity, float anglularVel, bool stairHint)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        return null;
    }

    /// <summary>
    /// Set by startReadingFiducials, cleared by stopReadingFiducials, read by
    /// isReadingFiducialsImage.
    /// </summary>
    private bool _isReadingF = false;

    public void startReadingFiducials(Action<List<AprilTagProperties>> onFound, CancellationTokenSource tokenSource)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        _isReadingF = true;
        // Reports tag 777 once, synchronously; the token source is not used, so only
        // stopReadingFiducials clears the flag.
        onFound?.Invoke(new List<AprilTagProperties> { new AprilTagProperties { TagId = 777} });
    }

    public bool isReadingFiducialsImage()
    {
        LogRobot(MethodBase.GetCurrentMethod());
        return _isReadingF;
    }

    public void stopReadingFiducials()
    {
        LogRobot(MethodBase.GetCurrentMethod());
        _isReadingF = false;
    }

    public async Task<BotError> cleanMapData()
    {
        LogRobot(MethodBase.GetCurrentMethod());
        return await waitTask();
    }

    /// <summary>
    /// Set by startRecording; createWaypoint and saveLocation need it non-null, while loadMap and
    /// localizeRobot use their own map parameter instead.
    /// </summary>
    public RobotMap map { get ; set; }

    /// <summary>
    /// Keeps writeMap's loop running; stopRecording clears it.
    /// </summary>
    private bool _isRecording = false;

    public void startRecording(RobotMap map, Action<BotError> completion, string waypointPrefix = "", Waypoint connectedWaypoint = null)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        _isRecording = true;
        this.map = map;
        // writeMap is not awaited, but it runs synchronously up to its first delay, so the first
        // edge, waypoint and home waypoint are already in the map when completion is invoked
        // below.
        writeMap();
        completion?.Invoke(null);
    }

    /// <summary>
    /// Adds one edge, one waypoint and the tag-777 fiducial every two seconds while recording is
    /// on; a stop is seen only after the current two-second wait ends.
    /// </summary>
    private async void writeMap() 
    {
        bool homeSet = false;
        while (_isRecording)
        {
            // The edge's Id is a fresh empty message, so its from and to waypoints are left unset;
            // only its snapshot id is unique.
            var edge = new Edge { Id = new Edge.Types.Id(), SnapshotId = Guid.NewGuid().ToString() };
            var edgeSnap = new EdgeSnapshot { Id = edge.SnapshotId };
            map.addEdge(edge, edgeSnap);
            // The count is read before this waypoint is added, so a map holding 3 waypoint ids
            // names the new one waypoint_3.
            var waypointCount = map.getAllWaypointsIDs().Count;
            var waypoint = new Waypoint { 
                Id = Guid.NewGuid().ToString(),
                SnapshotId = Guid.NewGuid().ToString(),
                Annotations = new Waypoint.Types.Annotations {
                    Name = "waypoint_" + waypointCount
                }
            };
            var waypointSnap = new WaypointSnapshot { Id = waypoint.SnapshotId };
            map.addWaypoint(waypoint, waypointSnap);
            map.addFiducial(new List<AprilTagProperties> { new AprilTagProperties { TagId= 777 } });
            // Only the first waypoint written in this recording becomes home.
            if (!homeSet)
            {
                homeSet = true;
                map.setHomeWaypointID(waypoint.Id);
            }
            await Task.Delay(2000);
        }
    }

    public async void createWaypoint(Action<global::Elraria.Api.GraphNav.Waypoint, BotError> completion)
    {
        if (map == null)
        {
            // A null map fails at once, without the log or the delay.
            completion?.Invoke(null, new BotError("Map is zero",BotErrorCode.none));
            return;
        }
        LogRobot(MethodBase.GetCurrentMethod());
        await Task.Delay(1000);

        var waypointCount = map.getAllWaypointsIDs().Count;
        var waypoint = new Waypoint
        {
            Id = Guid.NewGuid().ToString(),
            SnapshotId = Guid.NewGuid().ToString(),
            Annotations = new Waypoint.Types.Annotations
            {
                Name = "waypoint_" + waypointCount
            }
        };
        var waypointSnap = new WaypointSnapshot { Id = waypoint.SnapshotId };
        map.addWaypoint(waypoint, waypointSnap);
        completion?.Invoke(waypoint, null);
    }

    public void stopRecording(Action<BotError> completion)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        _isRecording = false;
        completion?.Invoke(null);
    }

    public async void loadMap(RobotMap map, Action<BotError> completion, Action<float> progressAction)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        if (map == null)
        {
            completion?.Invoke(new BotError("Map was null",BotErrorCode.none));
            return;
        }
        // Progress goes 0, 1/n, …, (n-1)/n with 500 ms between steps, so 4 waypoints give 0, 0.25,
        // 0.5, 0.75 over two seconds, then completion. The value 1.0 is never sent, an empty map
        // completes at once, and the map property is left unchanged.
        var waypointCount = map.getAllWaypointsIDs().Count;
        for (var i = 0; i < waypointCount; i++)
        {
            progressAction?.Invoke((float)i / (float)waypointCount);
            await Task.Delay(500);
        }
        completion?.Invoke(null);
    }

    public async void localizeRobot(int fiducialID, RobotMap map, Action<global::Elraria.Api.GraphNav.Localization, BotError> completion)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        await Task.Delay(1000);
        // The fiducial id and map are not read; an empty Localization comes back after one second.
        completion?.Invoke(new Localization(), null);
    }

    public void cancellAllTasks()
    {
    }

    public void saveLocation(Action<string, string, BotError> completion)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        // createWaypoint is async void, so this callback runs after its one-second delay, or at
        // once with the error when map is null.
        createWaypoint((waypoint, error) => {
            if (waypoint != null)
            {
                // createWaypoint yields a waypoint only when map was set, so map.id is read from a
                // non-null map here.
                completion?.Invoke(waypoint.Id, map.id, null);
                return;
            }
            completion?.Invoke(null, null, error);
        });
    }

    public async Task<BotError> moveToLocation(string waypointName, System.Threading.CancellationToken cancellationToken)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        // Waits three seconds and returns no error; the name and token are not read, so
        // cancellation does not shorten the wait.
        await Task.Delay(3000);
        return null;
    }

    public async Task<BotError> waitAtLocation(double seconds, bool sitted, System.Threading.CancellationToken cancellationToken)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        await Task.Delay(500);
        return null;
    }


    public async Task<BotError> addAnnotation(Elraria.Api.LogAnnotationTextMessage.Types.Level level, string msg, string serviceName = "HB_Metrics")
    {
        LogRobot(MethodBase.GetCurrentMethod());
        // Also forwards the annotation to SpotMetrics for this controller; the null-conditional
        // skips this when instance gives null.
        SpotMetrics.instance(this)?.addAnnotation(level, msg, serviceName);
        await Task.Delay(500);
        return null;
    }

    public void captureImage(Action<byte[], BotError> completion, Action<float> progress = null)
    {
        // Reads a fixed image from the streaming assets folder on each call; progress 1.0 is
        // reported before the bytes are delivered, both synchronously.
        var file = new FileX(Application.streamingAssetsPath + "/GalroLia/Test360Camera/360mock.jpg", true);
        Debug.Log("+++++++ " + file);
        progress.InvokeIfNotNull(1.0f);
        completion.InvokeIfNotNull(file.readAllBytes(), null);
    }

    public void captureImageStitched(Action<byte[], BotError> completion, Action<float> progress = null)
    {
        // Stitched capture returns the same file.
        captureImage(completion, progress);
    }

    private bool isControlled = false;

    public async void establishControl(Action<BotError> completion, CancellationTokenSource tokenSource)
    {
        LogRobot(MethodBase.GetCurrentMethod());
        // The flag is set before the three-second wait, so hasValidLease is already true while
        // this call is pending; nothing in this class clears it.
        isControlled = true;
        await Task.Delay(3000);
        completion?.Invoke(null);
    }

    public bool shouldRun()
    {
        return true;
    }

    public bool hasValidLease()
    {
        return isControlled;
    }

    /// <summary>
    /// Empty body, so no LogRobot call produces output, though each caller still evaluates
    /// MethodBase.GetCurrentMethod for the argument.
    /// </summary>
    private void LogRobot(object message)
    {
    }
}
