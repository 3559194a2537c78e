using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Elraria.Api;
using Elraria.Api.GraphNav;
using Newtonsoft.Json;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using JallaRex.SpotAPI;
using ZentaFen;
using UcHoloplayer.DataModel;
using UcJobWalk;
using UcJobWalk.Algorithms;
using UcJobWalk.Osc;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Quaternion = UnityEngine.Quaternion;
using CaldaDor.DataModel;
using GalroLia.Osc;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace JallaRex
{
    public class BotManager : MonoBehaviour
    {
        public bool useSpotCamera;

        private const bool ENFORCE_REAL_DOG_CONNECTION = true;
        public const string ROBOT_STATE_UPDATE = "ROBOT_STATE_UPDATE";

        public SpotModel spotModel = new SpotModel();

        private float controlsWaitingTimeSeconds = 0.1f;
        private bool _isConnected;

        private BotMode mode;
        private bool isCanceled;
        private bool isInit;
        private ISpotController controller;

        private bool isPlaying;

        private bool isLastZeroSent = true;
        private bool walkMode = true;
        private float speedMult = 0.66f;
        private float joystickThreshhold = 0.02f;
        private RobotId robot;
        private bool listenForContols;
        private float controlsTimer;
        private int retryCount = 2;

        private Project project;
        private SlideContainer slideContainer;
        private bool stairMode;
        private Coroutine updateCoroutine;

        private HardwareJoysticks hardwareJoysticks;

        private static CancellationTokenSource playMissionTokenSource;


        public Action forceContinueMissionAction = () => { playMissionTokenSource?.Cancel(); };
        
        private Func<Vector2> leftJoystickAction;
        private Func<Vector2> rightJoystickAction;
        private Queue<Slide> activeSlides;

        private string robotHomeWaypointID;

        private Action<int> progressAction;
        private Action<BotError> completionAction;

        // --------------- Singleton ----------------
        public static BotManager shared()
        {
            return Singleton.instance<BotManager>(true);
        }

        /**
     * Cleanup
     */
        public void destroy()
        {
            disconnect();
            gameObject.aEx_destroy();
            SpotMetrics.instance(this)?.cleanup();
        }

        public void setup(Project project)
        {
            this.project = project;
            slideContainer = TourManager.getSlideContainer(project);
            if (controller == null)
            {
                string token = Resources.Load<TextAsset>("JallaRex/application_token").text;
                string certificate = SpotIPAddresses.rootCertificate(Resources.Load<TextAsset>("JallaRex/certificates/robot").text);

                bool debug;
#if UNITY_EDITOR
                debug = true;
#else
                debug = SystemHelper.isDebugModeEnabled();
#endif
                controller = new SpotController(token, certificate);

                IoC.injectComp<SpotMetrics>(this, true)
                    .setup(project);

                IoC.injectComp<FpsReductionMngr>(this, false).aEx_setEnabled(false);
            }
        }
             public BotManager()
            {

        }
     
        public async void discover(Action<List<string>, BotError> completion)
        {
            RobotId robotId = await controller.discoverRobot(SpotIPAddresses.robotAddress("192.168.80.3"));
            if (robotId != null)
            {
                completion?.Invoke(new List<string>() { robotId.Nickname }, null);
            }
        }
        public async Task<RobotId> discoverRobot()
        {
            return await controller.discoverRobot(SpotIPAddresses.robotAddress("192.168.80.3"));
        }

        public RobotId getConnectedRobot()
        {
            return robot;
        }

        public string getCurrentMapName()
        {
            if (controller != null && controller.map != null && controller.map.getDogWalkMap() != null)
            {
                return controller.map.getDogWalkMap().name;
            }
            return null;
        }

        public async Task authenticate(string ip, string user, string password, Action<bool, BotError> completion)
        {
            // 1. Discover robot
            robot = await controller.discoverRobot(ip);
            if (robot == null)
            {
                completion?.Invoke(_isConnected,
                    new BotError("Check if you are connected to the robot's WiFi.", BotErrorCode.noConnectionOrFound));
                return;
            }

            //2. Authenticate
            BotError authError = await controller.authenticate(ip, user, password);
            _isConnected = authError == null;
            if (authError == null)
            {
                //3. Start Listening Robot state updates
                controller.startListenRobotState((state, navigationStatus) =>
                {
                    spotModel.state = state;
                    spotModel.navigationState = navigationStatus;
                    EventBus.Broadcast(ROBOT_STATE_UPDATE, state);
                });
            }

            completion?.Invoke(_isConnected, authError);
        }

        public async Task<BotError> disconnect()
        {
            try
            {
                cancelAutonoumosWalk(null);
            }
            catch (Exception e)
            {
                Log.e(e);
            }

            BotError errorSit = await controller.sit();
            if (errorSit != null)
            {
                Log.e("Disconnect robot: Sit, error=" + errorSit);
            }

            await Task.Delay(3000);

            BotError errorPower = await controller.powerOnOff(false);
            if (errorPower != null)
            {
                Log.e("Disconnect robot: Power, error=" + errorPower);
            }
            else
            {
                await addInfoToMetricsAsync("Robot disconnect triggered");
            }


            BotError returnLeaseError = await controller.returnLease();
            controller.cancellAllTasks();
            if (returnLeaseError != null)
            {
                Log.e("Disconnect robot: Lease, error=" + returnLeaseError);
            }

            return returnLeaseError;
        }

        public bool isControlEstablished()
        {
            return controller?.hasValidLease() ?? false;
        }

        public void establishControl(Action<BotError> completion)
        {
            controller.establishControl(completion, new CancellationTokenSource());
        }

        public bool isConnected()
        {
            return _isConnected;
        }

        public bool IsPlaying()
        {
            return isPlaying;
        }

        public BotMode getMode()
        {
            return mode;
        }

        public void setJoysticks(Func<Vector2> leftJoystickAction, Func<Vector2> rightJoystickAction)
        {
            this.leftJoystickAction = leftJoystickAction;
            this.rightJoystickAction = rightJoystickAction;
        }

        public void setHardwareJoysticks(HardwareJoysticks hardwareJoysticks)
        {
            this.hardwareJoysticks = hardwareJoysticks;
        }

        /**
     * Will change the stand orientation to switch perspective (pitch, roll) and change body height (tilt) 
     * Applies to both map iteration and robot controlls mode.
     */
        public void setWalkMode(bool walk)
        {
            if (walk)
            {
                controller.stand();
                setRobotControllsEnabled(true);
            }

            walkMode = walk;
        }

        /**
     * Joysticks to send orientation http post request.
     * Counter based frequency based on controlsWaitingTimeSeconds
     */
        private void Update()
        {
            if (listenForContols)
            {
                controlsTimer -= Time.deltaTime;
                if (controlsTimer <= 0)
                {
                    controlsTimer = controlsWaitingTimeSeconds;
                    controlSpot();
                }
            }
        }

        private void controlSpot()
        {
            Vector2 vector3 = leftJoystickAction != null ? leftJoystickAction() : Vector2.zero;
            Vector2 vector2 = rightJoystickAction != null ? rightJoystickAction() : Vector2.zero;

            if (hardwareJoysticks != null && hardwareJoysticks.hasHardwareJoystick)
            {
                if (hardwareJoysticks.getLeftJoystick().magnitude > joystickThreshhold ||
                    hardwareJoysticks.getRightJoystick().magnitude > joystickThreshhold)
                {
                    vector3 = hardwareJoysticks.getLeftJoystick();
                    vector2 = hardwareJoysticks.getRightJoystick();
                }
            }

            if (SystemHelper.isRunningInUnityEditor())
            {
                handleKeyBoardInput(ref vector3, ref vector2);
            }

            if (vector3.magnitude > joystickThreshhold || vector2.magnitude > joystickThreshhold || !isLastZeroSent)
            {
                isLastZeroSent = false;
                if (Math.Abs(vector3.magnitude) < joystickThreshhold &&
                    Math.Abs(vector2.magnitude) < joystickThreshhold)
                {
                    isLastZeroSent = true;
                }

                if (walkMode)
                {
                    controller.setBodyVelocity(vector3 * speedMult, vector2.x * speedMult, stairMode);
                }
                else
                {
                    Quaternion q = Quaternion.Euler(vector3.x * 25, vector2.y * 45, vector2.x * 25);
                    controller.setBodyOrientation(q, vector3.y, (error) => { });
                }
            }
        }

        /**
     * Toggle joystick input to robot movement and http post request.
     */
        public void setRobotControllsEnabled(bool isEnabled)
        {
            listenForContols = isEnabled;
        }

        public void startRecording(string mapName, int fiducialID, Action<BotError> completion)
        {
            if (mode != BotMode.recording)
            {
                RobotMap robotMap = RobotMap.create(mapName, project, slideContainer);
                controller.startRecording(
                    robotMap,
                    (error) =>
                    {
                        if (error == null)
                        {
                            mode = BotMode.recording;
                        }

                        completion?.Invoke(error);
                    });
            }
            else
            {
                completion?.Invoke(new BotError("The Spot is already recording."));
            }
        }

        public void stopRecording(Action<RobotMap, BotError> completion)
        {
            if (mode == BotMode.recording)
            {
                controller.stopRecording(
                    error =>
                    {
                        mode = BotMode.upload;
                        if (error == null)
                        {
                            if (controller.map != null)
                            {
                                controller.map.saveJsonGraph();
                                if (controller.map.isMapValid())
                                {
                                    slideContainer.dogWalkContainer.maps.Add(controller.map.getDogWalkMap());
                                    slideContainer.updateStatus(project);

                                    completion?.Invoke(controller.map, null);
                                }
                                else
                                {
                                    string message = "Failed to copy spot map from=" + controller.map;
                                    Log.e(message);
                                    completion?.Invoke(null, new BotError(message));
                                }
                            }
                            else
                            {
                                completion?.Invoke(null, new BotError("Folder empty"));
                            }
                        }
                        else
                        {
                            completion?.Invoke(controller.map, error);
                        }
                    });
            }
            else
            {
                if (controller.map != null)
                {
                    controller.map.saveJsonGraph();
                    if (controller.map.isMapValid())
                    {
                        slideContainer.dogWalkContainer.maps.Add(controller.map.getDogWalkMap());
                        slideContainer.updateStatus(project);

                        completion?.Invoke(controller.map, null);
                    }
                    else
                    {
                        string message = "Failed to copy spot map from=" + controller.map;
                        Log.e(message);
                        completion?.Invoke(null, new BotError(message));
                    }
                }
                else
                {
                    completion?.Invoke(null, new BotError("Folder empty"));
                }
            }
        }

        public void addIfNotExistFloorplanIDToDogWalkMap(Slide floorplanID)
        {
            if (controller.map.getDogWalkMap().sheetSlideIds == null)
            {
                controller.map.getDogWalkMap().sheetSlideIds = new List<long>();
            }

            if (!controller.map.getDogWalkMap().sheetSlideIds.Contains(floorplanID.sId))
            {
                controller.map.getDogWalkMap().sheetSlideIds.Add(floorplanID.sId);
            }
        }

        public void readingFiducials(bool read, Action<List<int>> onFound)
        {
            if (controller.isReadingFiducialsImage())
            {
                controller.stopReadingFiducials();
            }

            if (read)
            {
                controller.startReadingFiducials(
                    (list) =>
                    {
                        if (list.Count > 0)
                        {
                            onFound?.Invoke(list.Map(f => f.TagId).ToList());
                        }
                    },
                    new CancellationTokenSource());
            }
        }

        public void searchQRCode(bool shouldSearch, Action<List<int>> onFound = null)
        {
            readingFiducials(shouldSearch, onFound);
        }

        public async void loadMapAndLocalize(DogWalkMap dogWalkMap, int detectedCode, Action<RobotMap, BotError> completion, Action<float> progress)
        {
            progress?.Invoke(0.001f);
            readingFiducials(false, null);

            if (dogWalkMap != null)
            {
                addInfoToMetricsAsync($"Loading map: {dogWalkMap.id}");
                RobotMap robotMap = await RobotMap.load(dogWalkMap, project);
                controller.map = robotMap;

                if (!RobotMapTools.validFiles(robotMap))
                {
                    Toast.show(Tex.t("Map contains broken waypoint, trying to recover.."));
                    RobotMap buildMap = await RobotMapTools.fixEmptyWaypoints(robotMap);
                    if (buildMap == null)
                    {
                        Toast.show(Tex.t("Unable to recover map"));
                        completion?.Invoke(null, new BotError("Unable to recover map, please contact support."));
                        return;
                    }
                    else
                    {
                        Toast.show(Tex.t("Map recovered, proceeding forward"));
                        dogWalkMap.url = "";
                        controller.map = buildMap;
                    }
                }

                slideContainer.updateStatus(project, (a) =>
                {
                    controller.loadMap(controller.map, (loadMapError) =>
                    {
                        if (loadMapError == null)
                        {
                            addInfoToMetricsAsync("Loaded map, start localizing");

                            void Action(Localization localization, BotError localError)
                            {
                                addInfoToMetricsAsync("Localized against qrCode: " + detectedCode);
                                progress?.Invoke(0.9f);
                                completion?.Invoke(controller.map, localError);
                            }

                            controller.localizeRobot(detectedCode, controller.map, Action);
                        }
                        else
                        {
                            progress?.Invoke(1);
                            completion?.Invoke(null, loadMapError);
                            addInfoToMetricsAsync("MapLoadError: " + loadMapError);
                        }
                    }, progress);
                });
            }
            else
            {
                completion?.Invoke(null, new BotError("No code provided to load the map"));
            }
        }

        /**
     *  Save the current passive robot waypoint and fiducial as transform point.
     */
        public void saveLocation(Action<string, string, BotError> completion)
        {
            controller.saveLocation(completion);
        }

        // ------ WALK ------
        public void cancelAutonoumosWalk(Action<BotError> completion)
        {
            try
            {
                pauseWalk();
            }
            catch (Exception e)
            {
                Log.e(e);
            }

            isCanceled = true;
            playMissionTokenSource?.Cancel();
            waitAtLocation(1, true);
            completion?.Invoke(null);
        }

        public void startAutonoumosWalk(Project project, SlideContainer slideContainer, Queue<Slide> slides,
            bool goBackToFirst,
            Action<int> progress, Action<BotError> completion)
        {
            isCanceled = false;
            this.project = project;
            this.slideContainer = slideContainer;
            activeSlides = slides;
            progressAction = progress;
            completionAction = completion;

            if (slides.Any())
            {
                if (goBackToFirst)
                {
                    robotHomeWaypointID = controller.map.getHomeWaypointID();
                }

                isPlaying = true;
                continuePlayWalk(progress, completion);
                addInfoToMetricsAsync("User started auto walk");
            }
            else
            {
                completion?.Invoke(new BotError("Error: No Slides."));
            }
        }

        public void pauseWalk()
        {
            isPlaying = false;
            isCanceled = true;
            addInfoToMetricsAsync("User paused auto walk");
            waitAtLocation(60, true);
        }
        public void forceContinueMission()
        {
            forceContinueMissionAction?.Invoke();
        }
        public void continuePlayWalk(Action<int> progress, Action<BotError> completion)
        {
            progressAction = progress;
            completionAction = completion;

            isPlaying = true;
            isCanceled = false;
            if (activeSlides.Any())
            {
                retryCount = 2;
                moveToNextPoint(project, slideContainer,
                    activeSlides,
                    progressAction,
                    async error =>
                    {
                        if (error == null)
                        {
                            if (SpotSettingsPrefs.autoWalkActionAtTheEnd == 1 && robotHomeWaypointID != null)
                            {
                                BotError botError = await moveToLocation(robotHomeWaypointID);
                                isPlaying = false;
                                completionAction?.Invoke(botError);
                            }
                            else
                            {
                                isPlaying = false;
                                completionAction?.Invoke(null);
                            }
                        }
                        else
                        {
                            isPlaying = false;
                            completionAction?.Invoke(error);
                        }
                    });
            }
            else
            {
                Toast.show(Tex.t("Error: no waypoints left to capture"), 16, 6f);
            }
        }

        public async Task<BotError> moveToLocation(Slide slide)
        {
            return await moveToLocation(slide.metadata.waypointName);
        }
        
        public async Task<BotError> moveToLocationV2(Slide slide,CancellationToken token)
        {
            return await moveToLocationV2(slide.metadata.waypointName, token);
        }

        private async void moveToNextPoint(Project project, SlideContainer slideContainer, Queue<Slide> slides,
            Action<int> progress, Action<BotError> completion)
        {
            Slide slide = slides.Dequeue();

            Toast.show(Tex.t("Moving to next waypoint: {0}", slide.metadata?.waypointName ?? ""));
            BotError botError = await moveToLocation(slide.metadata.waypointName);
            Toast.show(Tex.t("At waypoint: {0}", slide.metadata?.waypointName) +
                       (botError != null ? " " + Tex.t("Error: {0}", botError.message) : ""));

            if (botError == null)
            {
                if (isCanceled)
                {
                    activeSlides = new Queue<Slide>(activeSlides.ToList().Prepend(slide));
                    completion?.Invoke(new BotError("Canceled by user!", BotErrorCode.noErrorCanceledByUser));
                }
                else
                {
                    waitAtLocation(30, false);

                    captureImage(2, project, slideContainer, slide, (errorCapture) =>
                    {
                        if (errorCapture == null)
                        {
                            if (!isCanceled)
                            {
                                //update progress bar
                                progress?.Invoke(slides.Count);
                            }


                            if (slides.Count > 0 && !isCanceled)
                            {
                                moveToNextPoint(project, slideContainer, slides, progress, completion);
                            }
                            else
                            {
                                if (isCanceled)
                                {
                                    activeSlides = new Queue<Slide>(activeSlides.ToList().Prepend(slide));
                                    completion?.Invoke(new BotError("Canceled by user!",
                                        BotErrorCode.noErrorCanceledByUser));
                                }
                                else
                                {
                                    completion?.Invoke(null);
                                }
                            }
                        }
                        else
                        {
                            completion?.Invoke(errorCapture);
                        }
                    });
                }
            }
            else
            {
                activeSlides = new Queue<Slide>(activeSlides.ToList().Prepend(slide));
                if (botError.statusCode == BotErrorCode.takingControl)
                {
                    completion?.Invoke(botError);
                }
                else
                {
                    if (retryCount <= 0 || isCanceled)
                    {
                        completion?.Invoke(botError);
                    }
                    else
                    {
                        waitAtLocation(3, false);
                        retryCount -= 1;
                        moveToNextPoint(project, slideContainer, activeSlides, progress, completion);
                    }
                }

                Toast.show(Tex.t("Error: Move to location error:") + botError);
            }
        }

        public async Task captureImage(int secondsDelay, Project project, SlideContainer slideContainer, Slide waypoint,
            Action<BotError> completion)
        {
            addInfoToMetricsAsync("Capture image start with useSpotCamera=" + useSpotCamera);

            Action cancelPhoto = () => { };
            Slide wp = waypoint;
            if ((wp.getParentSlide()?.isFloorplanSlide() ?? false) || !wp.hasOneOrMorePhotos())
            {
            }
            else
            {
                wp = waypoint.getParentSlide();
            }

            if (wp.hasOneOrMorePhotos())
            {
                wp = AlgoFloorplanManagerHud.createNewEmptyTimetravelChildSlide(project, slideContainer, wp,
                    FloorplanManagerV2.Mode.dogwalk);
            }

            wp.setTimeStamp(System.DateTime.UtcNow);

            await Task.Delay(secondsDelay * 1000);
            
            if (useSpotCamera)
            {
                RenraVo.SimpleUi.Util.ProgressScreen.showProgress("CaptureImage", 0, false, null, 30000);
                controller.captureImageStitched((pngBytes, error) =>
                {
                    if (error != null)
                    {
                        completion(error);
                    }
                    else
                    {
                        addInfoToMetricsAsync("Capture image finished with useSpotCamera=" + useSpotCamera);
                        MainThread.InvokeAsync(() => { SavePngBytesAsWaypointJpg(project, completion, pngBytes, wp); });
                    }
                }, progress =>
                {
                    try
                    {
                        RenraVo.SimpleUi.Util.ProgressScreen.showProgress("CaptureImage",
                            (int)Mathf.Round(progress * 100), false, null, 30000);
                    }
                    catch (Exception e)
                    {
                        Log.e(e);
                    }
                });
            }
            else
            {
                Func<bool> thetaCapture = () =>
                {
                    return OscApiHelper.takePhotoOscClientMode(slideContainer, project, wp, false, () =>
                    {
                        wp.setSphereMarkerType();

                        slideContainer.updateStatus(project);

                        MainThread.InvokeAsync(() => { completion?.Invoke(null); });

                        addInfoToMetricsAsync("Capture image finished with useSpotCamera=" + useSpotCamera);
                    }, ref cancelPhoto, null, () => { captureImage(secondsDelay,project,slideContainer,waypoint,completion); },
                    (error) =>
                        {
                            completion?.Invoke(new BotError(error.message));
                        });
                };

                Cam360Connection conn = Cam360Manager.getConnection();
                if (conn == null)
                {
                    Log.e("SpotWalk trying to capture but connectiong is null, will try to reconnect to camera in client mode: " + conn);
                    SpotWalkProgressManager.connectToThetaCamera().ContinueWithV2(result =>
                    {
                        bool r = thetaCapture();
                        if (!r)
                        {
                            DialogBoxOverlayV2.showWithTwoOptions(Tex.t("Camera Error"), Tex.t("Seems like the camera couldn't capture, retry?"), Tex.t("Retry"), async () =>
                            {
                                if(Cam360Manager.getConnection() != null)
                                {
                                    Cam360Manager.destroyInstance(Cam360Manager.getConnection());
                                }
                                await SpotWalkProgressManager.connectToThetaCamera();
                                thetaCapture();
                            }, Tex.t("Cancel"), () =>
                            {
                            }, null);
                        }
                    });
                }
                else
                {
                    bool r = thetaCapture();
                    if (!r)
                    {
                        DialogBoxOverlayV2.showWithTwoOptions(Tex.t("Camera Error"), Tex.t("Seems like the camera couldn't capture, retry?"), Tex.t("Retry"), async () =>
                        {
                            if (Cam360Manager.getConnection() != null)
                            {
                                Cam360Manager.destroyInstance(Cam360Manager.getConnection());
                            }
                            await SpotWalkProgressManager.connectToThetaCamera();
                            thetaCapture();
                        }, Tex.t("Cancel"), () =>
                        {
                        }, null);
                    }
                }
            }
        }
        private static void SavePngBytesAsWaypointJpg(Project p, Action<BotError> completion, byte[] pngBytes,
            Slide wp)
        {
            string imgPath = Application.temporaryCachePath + "/img" + DateTime.Now.toUnixTimestamp() + ".png";
            var tempFile = new FileX(imgPath, true);
            var tex = IO.loadTextureFromBytes(pngBytes, false);
            //jpg is smaller and renders faster
            byte[] pngEncoded = tex.EncodeToJPG(90);
            tex.destroy();

            RenraVo.SimpleUi.Util.ProgressScreen.showProgress("CaptureImage", 100, false, null, 30000);
            if (pngEncoded != null)
            {
                wp.saveToJpgAsync(pngEncoded, p.getProjectFolder(true)).ContinueWithV2(file =>
                {
                    TourManager.getSlideContainer(p).updateStatus(p);
                    completion?.Invoke(null);
                });
            }
            else
            {
                completion.Invoke(new BotError("Image is empty"));
            }
        }

        private async Task<BotError> moveToLocation(string waypointName)
        {
            CancellationTokenSource tokenSource = null;
            try
            {
                playMissionTokenSource?.Cancel();
                playMissionTokenSource = tokenSource = new CancellationTokenSource();
                var result = await controller.moveToLocation(waypointName, playMissionTokenSource.Token);
                if (playMissionTokenSource == tokenSource) playMissionTokenSource = null;

                return result;
            }
            catch (Exception e)
            {
                if (playMissionTokenSource == tokenSource) playMissionTokenSource = null;
                return new BotError(e.Message);
            }
        }
        
        
        private async Task<BotError> moveToLocationV2(string waypointName,CancellationToken token)
        {
            try
            {
                return await controller.moveToLocation(waypointName, token);
            }
            catch (TaskCanceledException)
            {
                return null;
            }
            catch (Exception e)
            {
                return new BotError(e.Message);
            }
        }

        public async void waitAtLocation(int seconds, bool sitted = true, Action<BotError> completion = null)
        {
            CancellationTokenSource tokenSource = null;
            try
            {
                playMissionTokenSource?.Cancel();
                playMissionTokenSource = tokenSource = new CancellationTokenSource();
                BotError result = await controller.waitAtLocation(seconds, sitted, playMissionTokenSource.Token);
                if (playMissionTokenSource == tokenSource) playMissionTokenSource = null;

                completion?.Invoke(result);
            }
            catch (Exception e)
            {
                if (playMissionTokenSource == tokenSource) playMissionTokenSource = null;
                completion?.Invoke(new BotError(e.Message));
            }
        }

        private void handleKeyBoardInput(ref Vector2 move, ref Vector2 rotate)
        {
            if (Input.GetKey(KeyCode.W))
            {
                move.y = 1;
            }

            if (Input.GetKey(KeyCode.S))
            {
                move.y = -1;
            }

            if (Input.GetKey(KeyCode.A))
            {
                move.x = -1;
            }

            if (Input.GetKey(KeyCode.D))
            {
                move.x = 1;
            }

            if (Input.GetKey(KeyCode.Q))
            {
                rotate.x = -1;
            }

            if (Input.GetKey(KeyCode.E))
            {
                rotate.x = 1;
            }


            if (Input.GetKey(KeyCode.R))
            {
                rotate.y = 1;
            }

            if (Input.GetKey(KeyCode.F))
            {
                rotate.y = -1;
            }
        }

        public void eStop(Action<BotError> completion)
        {
            addErrorToMetricsAsync("User triggered estop");
            controller.eStop(completion);
            _isPowerOn = false;
        }

        public async Task<BotError> powerOnOff(bool on)
        {
            try
            {
                _isPowerOn = on;
                setRobotControllsEnabled(on);

                if (!on)
                {
                    BotError errorSit = await controller.sit();
                    if (errorSit != null)
                    {
                        return errorSit;
                    }

                    await Task.Delay(3000);
                }

                BotError error = await controller.powerOnOff(on);
                if (error != null)
                {
                    Log.e("Power off robot error: " + error);
                }
                else
                {
                    addInfoToMetricsAsync("Switched power to " + on);
                }

                return error;
            }
            catch (Exception e)
            {
                return new BotError(e.Message);
            }
        }

        public async Task<BotError> addInfoToMetricsAsync(string info)
        {
            try
            {
                return await controller.addAnnotation(
                    LogAnnotationTextMessage.Types.Level.Info, info,
                    "HB_Metrics");
            }
            catch (Exception e)
            {
                Log.e(e);
                return new BotError(e.Message);
            }
        }

        public async Task<BotError> addWarningToMetricsAsync(string info)
        {
            try
            {
                return await controller.addAnnotation(
                    LogAnnotationTextMessage.Types.Level.Warn, info,
                    "HB_Metrics");
            }
            catch (Exception e)
            {
                Log.e(e);
                return new BotError(e.Message);
            }
        }

        public async Task<BotError> addErrorToMetricsAsync(string error)
        {
            try
            {
                return await controller.addAnnotation(
                    LogAnnotationTextMessage.Types.Level.Error, error,
                    "HB_Metrics");
            }
            catch (Exception e)
            {
                Log.e(e);
                return new BotError(e.Message);
            }
        }

        public async Task<BotError> doSpotCommand(SpotCommands command)
        {
            addInfoToMetricsAsync("DoSpotCommand:" + command);
            switch (command)
            {
                case SpotCommands.SelfRight:
                    return await controller.selfRight();
                case SpotCommands.Sit:
                    return await controller.sit();
                case SpotCommands.Stand:
                    return await controller.stand();
            }

            return new BotError("Wrong command");
        }

        public async Task<RobotState> requestRobotState()
        {
            RobotState state = await controller.requestRobotState();
            spotModel.state = state;
            return state;
        }

        public async Task<NavigationFeedbackResponse> requestRobotNavigationState()
        {
            NavigationFeedbackResponse spotModelNavigationState = await controller.requestRobotNavigationState();
            spotModel.navigationState = spotModelNavigationState;
            return spotModelNavigationState;
        }

        public async Task clearBehaviorFaults()
        {
            await controller.clearBehaviorFaults();
        }

        public void stairsMode(bool isOn)
        {
            stairMode = isOn;
        }

        public void setSpeed(float speed)
        {
            speedMult = speed;
        }

        public bool _isPowerOn;

        public bool isPowerOn()
        {
            if (controller == null)
            {
                return false;
            }

            return controller.isPowerOn();
        }
    }
}
