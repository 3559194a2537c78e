/*
 * Runs one autonomous robot walk. setup collects the capture waypoints for the chosen floorplans
 * and robot map, startSpotWalk hands them to BotManager, and progress, status and errors come back
 * through the handlers set in onUpdate. Status changes come from walk callbacks or from BLE remote
 * commands. setStatus only records, logs and notifies; acting on the new status is left to the
 * onStatusUpdate handler. Call setup and onUpdate before starting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using TaltaVia;
using JallaRex;
using UcHoloplayer.DataModel;
using GalroLia.Osc;
using UnityEngine;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using UcJobWalk.Osc;
using RenraVo.SimpleUi.Util;

/// <summary>
/// This class controls autonomous walk related tasks and task queue 
/// </summary>
public class SpotWalkProgressManager
{
    private List<long> floorplanIDs = new List<long>();
    private List<Slide> dogwalkWaypoints = new List<Slide>();
    public bool useSpotCamera = false;
    public DateTime startDate;
    string robotMapID;

    Slide floorplan;
    Project project;
    SlideContainer slideContainer;

    /// <summary>
    /// Each handler slot holds a single delegate; onUpdate replaces these slots rather than adding
    /// to them.
    /// </summary>
    Action<int, int> onProgress;//pointsCaptured, totalPoints
    Action<BotError> onError;
    Action<SpotWalkProgressStatus> onStatusUpdate;
    SpotWalkProgressStatus status = SpotWalkProgressStatus.init;
    /// <summary>
    /// Set once by prepareSpotWaypoints; pointsCaptured is derived from BotManager's remaining
    /// count.
    /// </summary>
    int totalPointsToCapture;
    int pointsCaptured = 0;
    bool isBLEListening = false;

    /// <summary>
    /// floorplanIDs, slideContainer and robotMapID must be stored before prepareSpotWaypoints reads
    /// them. startDate is taken again when the walk starts.
    /// </summary>
    public void setup(Project project, SlideContainer slideContainer, Slide floorplan, string robotMapID, List<long> floorplanIDs, bool useSpotCamera)
    {
        this.floorplanIDs = floorplanIDs;
        this.floorplan = floorplan;
        this.project = project;
        this.robotMapID = robotMapID;
        this.slideContainer = slideContainer;
        startDate = DateTime.Now;
        dogwalkWaypoints = prepareSpotWaypoints();
        this.useSpotCamera = useSpotCamera;
    }

    /// <summary>
    /// flatten hierarchy of capture points for all floorplan ID's to a list
    /// </summary>
    private List<Slide> prepareSpotWaypoints()
    {
        List<Slide> waypoints = new List<Slide>();

        // Keeps only slides whose sId is in floorplanIDs, so nested floorplans are searched only
        // when their own IDs were passed in.
        var floorplanIDAndNestedFloorplanIDs = slideContainer.slides.Filter(s => floorplanIDs.Contains(s.sId)).ToList();

        for (int i = 0; i < floorplanIDAndNestedFloorplanIDs.Count; i++)
        {
            var slideNode = floorplanIDAndNestedFloorplanIDs[i].slideNodesV2;//root floorplan

            for (int j = 0; j < slideNode.Count; j++)
            {
                var node = slideNode[j];

                // A node is kept only when hasDogWalkWaypointNameSlide is true and it was recorded
                // on the same robot map. Children are searched one level deep.
                if (node.hasDogWalkWaypointNameSlide() && node.metadata.robotMapID == robotMapID)
                {
                    waypoints.Add(node);
                }

                //if slide has child slides, add to waypoint list to visit
                if (node.slideNodesV2 != null)
                {
                    var childIds = node.slideNodesV2.Filter(cs => cs.hasDogWalkWaypointNameSlide() && cs.metadata.robotMapID == robotMapID).ToList();

                    if (!childIds.isNullOrEmpty())
                    {
                        waypoints.AddRange(childIds);
                    }
                }
            }
        }

        //sort slides by creation time
        waypoints = waypoints.OrderBy(x => x.getTimeStampUtc()).ToList();
        // Fixed here and used as the total for every progress report.
        totalPointsToCapture = waypoints.Count;

        return waypoints;
    }

    public void startBLEListening()
    {
        if (isBLEListening) return;

        isBLEListening = true;

        // Shared by both callbacks, so a command seen first by name and then by message fires
        // once. Unmatched input resets it to empty, so the same command can fire again later.
        string lastTriggeredTask = "";
        SimpleBLENetworkingServer.instance(this).StartServer("DOGWALK_SERVER", (newDevice) =>
        {
            string task = "";

            // Checks run in order and later matches overwrite earlier ones; for example, a name
            // containing both PAUSE_DOG and START_DOG yields START_DOG.
            if (newDevice.Name.Contains("ESTOP"))
            {
                task = "ESTOP";
            }

            if (newDevice.Name.Contains("PAUSE_DOG"))
            {
                task = "PAUSE_DOG";
            }

            if (newDevice.Name.Contains("RESUME_DOG"))
            {
                task = "RESUME_DOG";
            }
            if (newDevice.Name.Contains("START_DOG"))
            {
                task = "START_DOG";
            }

            if (lastTriggeredTask != task)//prevent multiple triggers
            {
                bleMessageReceived(task);

                EventBus.Broadcast("BLE_EVENT:" + task);
            }
            lastTriggeredTask = task;

            Toast.show(Tex.t("message=") + newDevice, 6, 1.5f, false);

        }, (message) =>
        {
            Toast.show(Tex.t("message=") + message, 6, 1.5f, false);

            string task = "";

            if (message.Contains("ESTOP"))
            {
                task = "ESTOP";
            }

            if (message.Contains("PAUSE_DOG"))
            {
                task = "PAUSE_DOG";
            }

            if (message.Contains("RESUME_DOG"))
            {
                task = "RESUME_DOG";
            }
            if (message.Contains("START_DOG"))
            {
                task = "START_DOG";
            }

            if (lastTriggeredTask != task)//prevent multiple triggers
            {
                bleMessageReceived(task);

                EventBus.Broadcast("BLE_EVENT:" + task);
            }
            lastTriggeredTask = task;
        });


    }

    private void bleMessageReceived(string msg)
    {
        if (msg.Contains("PAUSE_DOG"))
        {
            // Pause is skipped only when the status is already pause and BotManager reports not
            // playing. The resume and start branches use the mirrored test.
            if (status != SpotWalkProgressStatus.pause || BotManager.shared().IsPlaying())
            {
                setStatus(SpotWalkProgressStatus.pause);
            }
        }
        else if (msg.Contains("ESTOP"))
        {
            // Status becomes pause at once, before the E-stop finishes; the callback then reports
            // the remote E-stop through onError.
            setStatus(SpotWalkProgressStatus.pause);
            
            BotManager.shared().eStop((error) =>
            {
                onError?.Invoke(new BotError("Remote controller E-Stopped Spot", BotErrorCode.UNKNOWN));
            });
        }
        else if (msg.Contains("RESUME_DOG"))
        {
            if (status != SpotWalkProgressStatus.resume || !BotManager.shared().IsPlaying())
            {
                setStatus(SpotWalkProgressStatus.resume);
            }
        }
        else if (msg.Contains("START_DOG"))
        {
            if (status != SpotWalkProgressStatus.start || !BotManager.shared().IsPlaying())
            {
                setStatus(SpotWalkProgressStatus.start);
            }
        }
    }

    public void stopBleListening()
    {
        isBLEListening = false;
        // The flag is cleared first so startBLEListening can run again, and then the server's
        // GameObject is destroyed.
        var ble = SimpleBLENetworkingServer.instance(this, false);
        ble.aEx_destroyGameObject();
    }

    public void eStop()
    {
        BotManager.shared().eStop((error) =>
        {
            // The walk is marked completed rather than paused, and an error is forwarded only when
            // one is given.
            setStatus(SpotWalkProgressStatus.completed);

            if (error != null) onError?.Invoke(error);
        });
    }

    public async void initSpotPrepareStep()
    {
        await BotManager.shared().doSpotCommand(SpotCommands.Sit);
    }

    public void startSpotWalk()
    {
        startDate = DateTime.Now;
        //set start value
        onProgress?.Invoke(pointsCaptured, totalPointsToCapture);

        // A new Queue copies the waypoints, so dogwalkWaypoints is not emptied as BotManager
        // dequeues. For example, 8 points with 3 left reports 5 captured.
        BotManager.shared().startAutonoumosWalk(project, slideContainer, new System.Collections.Generic.Queue<Slide>(dogwalkWaypoints), true, (int leftToCapture) =>
            {
                pointsCaptured = totalPointsToCapture - leftToCapture;
                onProgress?.Invoke(pointsCaptured, totalPointsToCapture);

            }, async (error) =>
                {
                    if (error != null)
                    {
                        // An engaged E-stop maps to pause status instead of going to onError.
                        if (error.statusCode == BotErrorCode.ESTOP_ENGAGED)
                        {
                            setStatus(SpotWalkProgressStatus.pause);
                        }
                        else
                        {
                            onError?.Invoke(error);
                        }
                    }
                    else
                    {
                        // A null error means the walk finished. The robot sits, power is switched
                        // off, and only after both awaits does the status become completed.
                        await BotManager.shared().doSpotCommand(SpotCommands.Sit);
                        // turn off power to the robot.
                        await BotManager.shared().powerOnOff(false);

                        setStatus(SpotWalkProgressStatus.completed);
                    }
                });
    }

    public void pauseSpotWalk()
    {
        BotManager.shared().pauseWalk();
    }

    public void resumeSpotWalk()
    {
        // Continues from BotManager's own queue. Unlike startSpotWalk, every non-null error here
        // goes to onError.
        BotManager.shared().continuePlayWalk((int leftToCapture) =>
        {
            pointsCaptured = totalPointsToCapture - leftToCapture;
            onProgress?.Invoke(pointsCaptured, totalPointsToCapture);

        }, async (error) =>
        {
            if (error != null)
            {
                onError?.Invoke(error);
            }
            else
            {
                await BotManager.shared().doSpotCommand(SpotCommands.Sit);
                // turn off power to the robot.
                await BotManager.shared().powerOnOff(false);
           
                setStatus(SpotWalkProgressStatus.completed);
            }
        });

      
        // Logged without awaiting, right after the resume request is issued.
        BotManager.shared().addInfoToMetricsAsync("User resumed auto walk");
    }

    public void setUseSpotCamera(bool use)
    {
        useSpotCamera = use;
        // Sets the local flag and BotManager's flag together, while setup sets only the local one.
        BotManager.shared().useSpotCamera = use;
    }

    /// <summary>
    /// First tries client mode with no SSID and, if that fails, retries once with a fixed SSID. The
    /// result is true on either success and false only when the retry fails.
    /// </summary>
    public static async Task<bool> connectToThetaCamera()
    {
        //unity object param can be anything.
        var target = MainThread.getInstance().gameObject;

        TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

        CamDiscovery camDiscovery = new CamDiscovery();

        Cam360Manager.createNewConnection(false, "osc connection");
        ThetaClientModeHelper.startClientModeV2(camDiscovery, null
                , target, () =>
        {
            tcs.SetResult(true);
        }, () =>
        {
            //try again with ssid=12345678
            string ssid = "12345678";
            ThetaClientModeHelper.startClientModeV2(camDiscovery, ssid, target, () =>
            {
                tcs.SetResult(true);
            }, () =>
            {
                tcs.SetResult(false);
            });
        });

        // 20000 ms gives the whole sequence, retry included, 20 seconds.
        return await WaitMax(tcs.Task, 20000);
    }

    private static async Task<bool> WaitMax(Task<bool> self, int timeout)
    {
        // WhenAny returns whichever task finishes first. If the delay wins, this returns false
        // while the connection attempt continues in the background.
        return await Task.WhenAny(self, Task.Delay(timeout)) == self && self.Result;
    }
    public void setStatus(SpotWalkProgressStatus status)
    {
        // The metric is logged only when the status actually changes, but onStatusUpdate fires on
        // every call, repeats included.
        if (this.status != status)
        {
            BotManager.shared().addInfoToMetricsAsync("New spotwalk mission play status: " + status.ToString());
        }

        this.status = status;

        onStatusUpdate?.Invoke(status);
    }

    public void onUpdate(Action<SpotWalkProgressStatus> onStatusUpdate, Action<int, int> onProgress, Action<BotError> onError)
    {
        this.onProgress = onProgress;
        this.onError = onError;
        this.onStatusUpdate = onStatusUpdate;
    }
}
