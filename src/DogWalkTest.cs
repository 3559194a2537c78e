/*
 * Drives a legged robot from a Unity scene through a SpotController, using buttons, on-screen
 * joysticks, optional hardware joysticks, the keyboard and the device gyroscope. Awake enables the
 * gyroscope and calls createMap, which builds the controller and binds every named button to a
 * controller call. createMap also schedules one input callback through MainThread that merges all
 * input sources and sends either body velocity or body orientation. Waypoint rows built under
 * "Content" call onWaypointClicked, which shares a single cancellation source with the StopMission
 * button. OnDisable starts the disconnect sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Elraria.Api;
using Elraria.Api.GraphNav;
using JallaRex;
using JallaRex.SpotAPI;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;
using Quaternion = UnityEngine.Quaternion;
using CancellationTokenSource = System.Threading.CancellationTokenSource;

public class DogWalkTest : MonoBehaviour
{
    [SerializeField] public RenraVo.SimpleUi.JoystickV2 singleJoystick;

    /// <summary>
    /// Built in createMap. Every button lambda reads this field when it is clicked, not when it is
    /// created.
    /// </summary>
    private SpotController controller;
    private Gyroscope       gyro;
    /// <summary>
    /// Picks which command the input callback sends: true sends body velocity, false sends body
    /// orientation. The WalkStand button flips it.
    /// </summary>
    private bool            walkMode = true;

    /// <summary>
    /// When true, the input callback also sends a body orientation from the gyroscope, measured
    /// against startAngle.
    /// </summary>
    private bool  gyroMode;
    /// <summary>
    /// Gyroscope reading, in the 0..1 units that getGyroAngle returns, taken each time the Gyro
    /// button is pressed. Gyro tilt is measured from this reading.
    /// </summary>
    private Vector3 startAngle = Vector3.zero;
    
    /// <summary>
    /// Tag id of the last fiducial in the most recent non-empty reading list. It stays 0 until a
    /// reading arrives, and Localize passes it to localizeRobot.
    /// </summary>
    private int      fiducialNumber;
    private HardwareJoysticks hardwareJoysticks;
    /// <summary>
    /// Owned by the current waypoint move. onWaypointClicked replaces it, and StopMission cancels
    /// it.
    /// </summary>
    private CancellationTokenSource cancellationTokenSource;
    /// <summary>
    /// Scales walk velocities. It starts at 0.66, the same value the Medium button sets.
    /// </summary>
    private          float          speedMult     = 0.66f;
    /// <summary>
    /// Starts true so no velocity is sent until input first crosses the threshold. After input
    /// returns to rest it becomes true again, once a single near-zero command has gone out.
    /// </summary>
    private          bool           isLastZeroSent = true;

    private void Awake()
    {
        // Called only for its side effect; the return value is discarded.
        MainThread.getInstance();
        gyro         = Input.gyro;
        // Enabled before createMap so gyroscope attitude is available to the Gyro button and the
        // input callback.
        gyro.enabled = true;
        hardwareJoysticks = gameObject.aEx_GetOrAddComponent<HardwareJoysticks>();
        createMap();
    }

    /// <summary>
    /// Keeps x and y and negates z and w. This is the usual conversion of a right-handed device
    /// gyroscope attitude into Unity's left-handed space.
    /// </summary>
    private static Quaternion ConvertRotation(Quaternion q)
    {
        return new Quaternion(q.x, q.y, -q.z, -q.w);
    }

    /// <summary>
    /// Euler angles are divided by 360 so each axis falls in 0..1 before being scaled into degrees
    /// by the caller. Angles wrap, so the caller takes the shortest signed difference from the start.
    /// </summary>
    private Vector3 getGyroAngle() => ConvertRotation(gyro.attitude).eulerAngles / 360;

    /// <summary>
    /// Keys override the value passed in, axis by axis, so a held key wins over both joysticks.
    /// Opposing keys are checked in order and the later one wins: S over W, D over A, E over Q, F
    /// over R. Keys that aren't held leave their axis untouched.
    /// </summary>
    private void handleKeyBoardInput(ref Vector2 move, ref Vector2 rotate)
    {
        if (Input.GetKey(KeyCode.W))
        {
            move.y =  1f;
        }

        if (Input.GetKey(KeyCode.S))
        {
            move.y = -1f;
        }

        if (Input.GetKey(KeyCode.A))
        {
            move.x = -1f;
        }

        if (Input.GetKey(KeyCode.D))
        {
            move.x =  1f;
        }

        if (Input.GetKey(KeyCode.Q))
        {
            rotate.x = -1f;
        }

        if (Input.GetKey(KeyCode.E))
        {
            rotate.x = 1f;
        }

        if (Input.GetKey(KeyCode.R))
        {
            rotate.y = 1f;
        }

        if (Input.GetKey(KeyCode.F))
        {
            rotate.y = -1f;
        }
    }
    
    /// <summary>
    /// Steps run in order: sit, wait three seconds, power off, return the lease, then cancel the
    /// controller's tasks. An error from sit or power-off returns at once, so the later steps don't
    /// run. The error from returnLease is returned only after cancelAllTasks has run.
    /// </summary>
    public async Task<BotError> disconnect()
    {
        var error = await controller.sit();
        if (error != null) return error;
        // Fixed three-second pause between the sit command and power-off.
        await Task.Delay(3000);
        error = await controller.powerOnOff(false);
        if (error != null) return error;
        error = await controller.returnLease();
        controller.cancellAllTasks();
        return error;
    }

    private void createMap()
    {
        RenraVo.SimpleUi.UI.UiInjectionLinkMap map = gameObject.createUiInjectionLinkMap();

        // Resources.Load returns null for a missing asset, so a missing token or certificate file
        // throws here, before the controller exists.
        string appToken = Resources.Load<TextAsset>("JallaRex/application_token").text;
        string certs    = SpotIPAddresses.rootCertificate(Resources.Load<TextAsset>("JallaRex/certificates/robot").text);
        controller = new SpotController(appToken, certs);

        // Each registerEStop call gets a new CancellationTokenSource that is not stored anywhere,
        // so nothing in this class can cancel it.
        map.setupButton("EStop",
                            (go) => controller.registerEStop(error =>
                            {
                                if (error == null)
                                    Debug.Log("RegisterEStop Success ");
                                else
                                    Debug.Log("RegisterEStop Error: " + error);
                            }, new CancellationTokenSource()));

        map.setupButton("EStopCut",
                            (go) => controller.eStop(error =>
                            {
                                if (error == null)
                                    Debug.Log("EStop cut Success ");
                                else
                                    Debug.Log("EStop cut Error: " + error);
                            }));
        
        map.setupButton("CreateWaypoint", 
                        (go) => controller.createWaypoint((waypoint,error) =>
                        {
                            if (error == null)
                                Debug.Log("User CreateWaypoint Success: " + waypoint);
                            else
                                Debug.Log("CreateWaypoint Error: " + error);
                        }));

        
        // Dead zone for every stick and key magnitude below. For example, a stick at (0.005,
        // 0.005) has magnitude about 0.007 and counts as idle.
        double joystickThreshhold = 0.01;

        var joystick =map.getTargetComp<RenraVo.SimpleUi.JoystickV2>("Joystick");
        var joystick2 =map.getTargetComp<RenraVo.SimpleUi.JoystickV2>("Joystick2");
        
        // The callback reads and merges inputs, then sends commands. Every value it uses
        // (walkMode, gyroMode, speedMult, startAngle) is read from fields on each run, so the
        // buttons change its behaviour without re-registering it.
        MainThread.getInstance().execOnNextFrame(async () =>
                                                 {
                                                     Vector2 move = joystick.GetInputDirection();
                                                     Vector2 rotate = joystick2.GetInputDirection();

                                                     // Hardware sticks replace both on-screen sticks only
                                                     // when at least one hardware stick is past the dead
                                                     // zone. Otherwise the on-screen values stay in use.
                                                     if (hardwareJoysticks != null && hardwareJoysticks.hasHardwareJoystick)
                                                     {
                                                         if (hardwareJoysticks.getLeftJoystick().magnitude > joystickThreshhold ||
                                                             hardwareJoysticks.getRightJoystick().magnitude >
                                                             joystickThreshhold)
                                                         {
                                                             move   = hardwareJoysticks.getLeftJoystick();
                                                             rotate = hardwareJoysticks.getRightJoystick();
                                                         }
                                                     }

                                                     handleKeyBoardInput(ref move, ref rotate);

                                                     // Sends only while input is active, plus exactly one
                                                     // extra send after it stops. For example, with move
                                                     // magnitudes 0.5, 0.5, 0: the first two runs send
                                                     // with the flag false. The third still passes
                                                     // because the flag is false, then sets it true and
                                                     // sends the near-zero input. A fourth idle run is
                                                     // skipped.
                                                     if (move.magnitude   > joystickThreshhold ||
                                                         rotate.magnitude > joystickThreshhold || !isLastZeroSent)
                                                     {
                                                         isLastZeroSent = false;
                                                     
                                                         if (Math.Abs(move.magnitude) < joystickThreshhold && Math.Abs(rotate.magnitude) < joystickThreshhold)
                                                         {
                                                             isLastZeroSent = true;
                                                         }
                                                 
                                                         // Walk uses move scaled by speedMult as the planar
                                                         // velocity and rotate.x as the turn value. rotate.y
                                                         // is ignored here. A full forward stick (0, 1) at
                                                         // Medium sends (0, 0.66).
                                                         if (walkMode)
                                                         {
                                                             var walkError = await controller
                                                                 .setBodyVelocity(move * speedMult, rotate.x*speedMult);

                                                             if (walkError != null)
                                                                 Debug.Log("SetBodyVelocity Error: " + walkError);
                                                         }
                                                         else
                                                         {
                                                             // Stand mode maps each axis from -1..1 to degrees:
                                                             // move.x gives ±25 about X, rotate.y gives ±45 about
                                                             // Y, and rotate.x gives ±25 about Z. move.y is
                                                             // passed through as setBodyOrientation's second
                                                             // argument.
                                                             var orientation = Quaternion.Euler(move.x * 25, rotate.y * 45, rotate.x * 25);

                                                             controller.setBodyOrientation(orientation, move.y, error =>
                                                                                                                {
                                                                                                                    if (error != null)
                                                                                                                        Debug.Log("setBodyOrientation Error: " + error);
                                                                                                                });
                                                         }
                                                     }

                                                     // This check is independent of walkMode and of the
                                                     // idle logic above. With gyroMode on, an orientation
                                                     // is sent on every run, even in the same run that
                                                     // already sent a velocity or orientation.
                                                     if (gyroMode)
                                                     {
                                                         var     angle      = getGyroAngle();
                                                         // Each axis is scaled back to degrees and takes the
                                                         // shortest signed difference from startAngle, giving
                                                         // -180..180, then is divided by 360 to give
                                                         // -0.5..0.5. For example, start 0.97 (349.2°) and
                                                         // now 0.02 (7.2°) give DeltaAngle 18°, which becomes
                                                         // 0.05.
                                                         var     euler      = new Vector3(Mathf.DeltaAngle(startAngle.x * 360, angle.x * 360),
                                                                                          Mathf.DeltaAngle(startAngle.y * 360, angle.y * 360),
                                                                                          Mathf.DeltaAngle(startAngle.z * 360, angle.z * 360)) / 360;

                                                         // Same axis limits as stand mode, applied to the
                                                         // -0.5..0.5 range: ±12.5° about X and Z and ±22.5°
                                                         // about Y. In the example above, 0.05 × 25 gives
                                                         // 1.25° about X.
                                                         var quat = Quaternion.Euler(euler.x * 25, euler.y * 45, euler.z * 25);
                                                         controller.setBodyOrientation(quat, move.y, error =>
                                                                                                     {
                                                                                                         if (error != null) 
                                                                                                             Debug.Log("setBodyOrientation Error: " + error);
                                                                                                     });
                                                     }
                                                 },-1,5,0);
        

        map.setupButton("StartLooking",
                            go =>
                            {
                                // Toggles fiducial reading. A new reading session only replaces
                                // fiducialNumber when it receives a non-empty list, and then takes
                                // the last entry's tag id.
                                if (controller.isReadingFiducialsImage())
                                    controller.stopReadingFiducials();
                                else
                                    controller.startReadingFiducials(
                                                                     list =>
                                                                     {
                                                                         if (list.Count > 0)
                                                                         {
                                                                             Debug.Log("List of fiducials" +
                                                                                       list.Last().TagId);
                                                                             fiducialNumber = list.Last().TagId;
                                                                         }
                                                                     },   new CancellationTokenSource());
                            });

        map.setupButton("WalkStand", go => walkMode = !walkMode);

        // The baseline is re-read on every press, when turning gyro mode on and when turning it
        // off. Tilt is always measured from the pose at the last toggle.
        map.setupButton("Gyro", go =>
        {
            gyroMode = !gyroMode;
            startAngle = getGyroAngle();
        });

        // These three buttons only change the multiplier. The next input run picks it up,
        // including the next walk command.
        map.setupButton("Slow",   go => {speedMult = 0.33f; });
        map.setupButton("Medium", go => {speedMult = 0.66f; });
        map.setupButton("Fast",   go => {speedMult = 1f;    });
        
        map.setupButton("Clock",    go => controller.syncClock((clockID,error) => Debug.Log("SyncClock: " + clockID + " Error: " + error)));

        map.setupButton("Lease",
                            go => controller.requestLease((lease,error) =>
                                                          {
                                                              if (error == null)
                                                                  Debug.Log("RequestLease Success: " + lease);
                                                              else
                                                                  Debug.LogError("RequestLease Error: " +
                                                                                 error);
                                                          }, new CancellationTokenSource()));

        map.setupButton("PowerOn",
                            async go =>
                            {
                                // Requests the opposite of the current power state, so the same
                                // button powers on and off.
                                bool isPowerOn = controller.isPowerOn();
                                var error      = await controller.powerOnOff(!isPowerOn);
                                if (error == null)
                                    Debug.Log("PowerOn Success");
                                else
                                    Debug.Log("PowerOn Error: " + error);
                            });

        map.setupButton("Stand", async go => 
                                                  {
                                                                  var error = await controller.stand();
                                                                  if (error == null)
                                                                      Debug.Log("Stand Command Success");
                                                                  else
                                                                      Debug.Log("Stand Command Error: " + error);
                                                              });

        map.setupButton("Sit", async go =>
                                          {
                                                      var error = await controller.sit();
                                                      if (error == null)
                                                          Debug.Log("Sit Command Success");
                                                      else
                                                          Debug.Log("Sit Command Error: " + error);
                                                  });

        map.setupButton("Discover",
                            async (gameObject) =>
                            {
                                Debug.Log("Start Robot Discover");
                                // A null robot id produces no log line.
                                var robotId = await controller.discoverRobot(SpotIPAddresses.robotAddress("192.168.80.3"));
                                if (robotId != null)
                                    Debug.Log("Robot Discovered:" + robotId.Nickname);
                                
                            });


        map.setupButton("Connect", async go =>
                                   {                                                   
                                                   var error = await controller.authenticate(SpotIPAddresses.robotAddress("192.168.80.3"), "admin", "YOUR_PASSWORD");
                                                                   if (error != null)
                                                                       Debug.Log("Connect error:" + error);
                                                                   else
                                                                       Debug.Log("Connect Success");
                                                               });

        GameObject content = map.getGameObject("Content");
        

        // Starts recording into a test map backed by a local folder, then clears the waypoint rows
        // so stale entries aren't clicked during recording.
        map.setupButton("Start",
                            (go) =>
                            {
                                controller.startRecording(RobotMap.createTestMap(new FileX("/Users/norbeno/Desktop/map/", true)), null, "", null);
                                content.aEx_destroyAllChildren();
                            });

        map.setupButton("Stop", go =>
                                        {
                                                    // saveJsonGraph runs in the stop callback whatever
                                                    // error value is passed in.
                                                    controller.stopRecording((error) => { controller.map.saveJsonGraph(); });
                                                });

        map.setupButton("DownloadGraph", (go) => controller.getLastWaypointEdge((waypoint, edge, error) => { },
                                                                                (wps, eds) => { }));
        map.setupButton("LoadMap", async (go) =>
                                        {
                                            // Loads a saved graph from the same folder that Start
                                            // records into. It replaces controller.map before
                                            // loadMap uses it, so later GetWaypoints and Localize
                                            // calls see the loaded graph.
                                            controller.map = await RobotMap.loadJsonGraph(null,new FileX("/Users/norbeno/Desktop/map/", true));
                                            controller.loadMap(controller.map, 
                                                               error => Debug.Log("LoadMap error: " + error),
                                                               progress => Debug.Log($"LoadMap progress: {progress}"));
                                        });
        
        // Uses whatever fiducialNumber holds at click time, which is 0 if no fiducial list has
        // arrived, together with the current controller.map.
        map.setupButton("Localize", (go) => controller.localizeRobot(fiducialNumber, controller.map,(local,error) =>
                                                                                                         {
                                                                                                             if (error == null)
                                                                                                                 Debug.Log("LocalizeRobot Success: " + local);
                                                                                                             else
                                                                                                                 Debug.Log("LocalizeRobot error: " + error);
                                                                                                         }));

        map.setupButton("State", (go) => controller.startListenRobotState((state,stuck) =>
                                                                          {
                                                                              Debug.LogError("startListenRobotState error: " + state);
                                                                          }));
        
        map.setupButton("GetWaypoints",
                            async (go) =>
                            {
                                // Rebuilds the row list from scratch. Waypoints and edges are
                                // walked by one shared index, and each step adds a waypoint row,
                                // then an edge row. For example, 3 waypoints and 1 edge run 3
                                // steps, and only the first adds an edge row.
                                content.aEx_destroyAllChildren();
                                var waypoints = controller.map.getAllWaypointsIDs().ToList();
                                var edges     = controller.map.getAllEdgesIDs().ToList();
                                Debug.Log("getWaypointsEdgesIDs W" + waypoints + " E: " + edges);
                                int wCount  = waypoints?.Count ?? 0;
                                int eCount  = edges?.Count ?? 0;
                                int count = Math.Max(wCount, eCount);

                                for (int i = 0; i < count; i++)
                                {
                                    Waypoint waypoint = null;
                                    Edge     edge     = null;
                                    if (i < wCount)
                                    {
                                        waypoint = await controller.map.getWaypointByID(waypoints[i]);
                                    }

                                    if (i < eCount)
                                    {
                                        edge = await controller.map.getEdgeByID(edges[i]);
                                    }

                                    if (waypoint != null)
                                    {
                                        // Each row is a new prefab instance under Content.
                                        // Clicking it starts a move to the id stored on the row.
                                        var uiText = content.aEx_addChild(IO.loadPrefab("JallaRex/FeedbackTestUIText"))
                                                        .GetComponent<FeedbackTestUIText>();

                                        uiText.onClick = onWaypointClicked;
                                        uiText.setID(waypoint.Id, waypoint.Annotations.Name);
                                    }

                                    if (edge != null)
                                    {
                                        var uiText = content.aEx_addChild(IO.loadPrefab("JallaRex/FeedbackTestUIText"))
                                                        .GetComponent<FeedbackTestUIText>();

                                        uiText.onClick = onWaypointClicked;
                                        // Edge rows store the edge's combinedID with an empty
                                        // name, and the true argument is the edge flag. They still
                                        // get onWaypointClicked, so clicking one passes the edge
                                        // id to moveToLocation.
                                        uiText.setID(edge.combinedID(), "", true);
                                    }
                                }
                            });
        
        // For each row under Content, reattaches the click handler. If the row has an id, it is
        // passed to the matching download call by isEdge, and null goes to the other call. Both
        // downloads are awaited in turn for every row.
        map.setupButton("DownloadWaypoints",  go=> {
                                                                         content.ForEachChild(async goFe => 
                                                                         {
                                                                             var marker = goFe.GetComponent<FeedbackTestUIText>();
                                                                             marker.onClick = onWaypointClicked;
                                                                             if(marker.id!=null)
                                                                             {
                                                                                 string edgeID = marker.isEdge ? marker.id : null;
                                                                                 string waypointID = !marker.isEdge ? marker.id : null;

                                                                                 var wp   = await controller.downloadWaypoint(waypointID);
                                                                                 var edge = await controller.downloadEdge(edgeID);

                                                                                 Debug.Log("Downloaded wp: " + wp + " edge: " + edge);
                                                                             }
                                                                         });
                                                             });

        var img = map.getTargetComp<Image>("Image");
        map.setupButton("Capture", go => capture(img));
        
        // Cancels whichever move onWaypointClicked started last. If none has started, the null
        // check makes this a no-op.
        map.setupButton("StopMission", (go) =>
                                           {
                                                       cancellationTokenSource?.Cancel();
                                                   });
        
        map.setupButton("AdvanceLease", (go) =>
                                            {
                                                        controller.advanceLease();
                                                    });
        
        mapSequences(map);
    }

    /// <summary>
    /// Cancels any earlier move before starting the new one, and stores the new source so
    /// StopMission and the next click can cancel it.
    /// </summary>
    public async void onWaypointClicked(FeedbackTestUIText text)
    {
        cancellationTokenSource?.Cancel();
        var cts                 = new CancellationTokenSource();
        cancellationTokenSource = cts;
        var error              = await controller.moveToLocation(text.id, cts.Token);
        // After a cancelled move, this branch is skipped, so a superseded or stopped move neither
        // logs completion nor waits at the location.
        if (!cts.IsCancellationRequested)
        {
            Debug.Log("Finished Moving to waypoint: " + text.id + " With error: " + error);
            // Waits at the reached location with the same token, so StopMission or a new click
            // also cuts the wait short.
            var       waitError = await controller.waitAtLocation(60, false, cts.Token);
            Debug.Log("Finished wait at waypoint error: " + waitError);
        }
    }

    public void capture(Image img)
    {
        // The stitched image arrives as PNG bytes. They are written to image.png relative to the
        // working directory and read back from that file to make the sprite shown in img.
        controller.captureImageStitched(async (pngBytes, error) =>
                                        {
                                            var saved360Img = new FileX("./image.png", true);
                                            await IO.saveToFileAsync(saved360Img, pngBytes);
                                            img.sprite = IO.loadAsset<Sprite>(saved360Img);
                                        }, progress =>
                                           {
                                               Debug.Log($"Image capture progress {progress}");
                                           });
    }

    private void OnDisable()
    {
        // The returned task is not awaited, so the sit, power-off and lease steps continue after
        // OnDisable returns.
        disconnect();
    }

    /// <summary>
    /// Adds the AutoConnect button, which runs authentication and control setup in one click.
    /// </summary>
    public void mapSequences(RenraVo.SimpleUi.UI.UiInjectionLinkMap map)
    {
        map.setupButton("AutoConnect", async (go) =>
                                       {
                                                     await          controller.authenticate(SpotIPAddresses.robotAddress("192.168.80.3"), "admin", "YOUR_PASSWORD");

                                                     // establishControl runs whatever authenticate
                                                     // returned. Its callback reports only the
                                                     // establishControl result.
                                                     controller.establishControl(error =>
                                                                                 {                                                      
                                                                                     if (error == null)
                                                                                         Debug.Log("AutoConnect Success");
                                                                                     else
                                                                                         Debug.Log("AutoConnect error:" +
                                                                                                   error);
                                                                                 }, new CancellationTokenSource());
                                                 });
    }
}
