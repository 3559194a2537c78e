/*
 * Drives the Spot robot control overlay on a floorplan HUD. A welcome prompt leads into a
 * controller prefab whose buttons connect, power, record, replay and emergency-stop the robot
 * through the shared BotManager. setupDogWalk wires the HUD entry button, and
 * setupMainControllerUI builds the controller. Most later steps (credential entry, power on, the
 * numbered recording screens, QR code and map selection) chain through callbacks rather than
 * awaited calls. Button state lives partly in the UI itself and partly in presenter flags such as
 * isRecording, isAutoWalking, tutorialStarted and wasEstopClickedOnce, and spotManager must be set
 * by initSpotController before any robot call. exitDogWalkMode tears the UI down, restores the
 * floorplan mode captured at construction and powers the robot off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elraria.Api;
using Google.Protobuf.Collections;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using ThisOtherThing.UI.Shapes;
using UcGoogleAnalytics;
using JallaRex;
using JallaRex.SpotAPI;
using UcHoloplayer.DataModel;
using UcJobWalk.Dogwalk;
using UcJobWalk.SpeedMode;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.Tooltips;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk.UI {
    /// <summary>
    /// Controller for DogWalk prefab controller
    /// prefab scene: Assets/Prefabs/Floorplans/DogWalk_Controller.prefab
    /// </summary>
    public class DogWalkPresenter {

        //Inputs made by the constructor
        JwaFloorplanHudV3 floorplanHud;
        /// <summary>
        /// Project handed to BotManager.setup and to DogWalkDataModel.filterDogWalkMaps when a
        /// recorded walk is picked for playback.
        /// </summary>
        Project holo;
        SlideContainer slideContainer;

        //Holds the mode that was active before switching to dogwalk, restored when leaving dogwalk
        FloorplanManagerV2.Mode oldModeBeforeDogWalkSwitch;

        //Spot management 
        BotManager spotManager;

        private bool walkMode = true;
        private int fiducialNumber;
        /// <summary>
        /// Mode icons filled by loadSpotSprites each time the controller is built, then shown in
        /// BottomModeIcon by the mode popup listener; the Self-right mode reuses sitIcon.
        /// </summary>
        internal Sprite sitIcon;
        internal Sprite stayIcon;
        internal Sprite walkIcon;
        internal Sprite stairsIcon;
        /// <summary>
        /// Background image of the right joystick, looked up in setupMainControllerUI; the mode
        /// listener swaps its sprite between the arrows art and the half-circle art depending on
        /// the chosen mode.
        /// </summary>
        private Image rightJoystickBack;


        /// <summary>
        /// Resolved through Lazy, so each joystick background asset is loaded on first access and
        /// the same Sprite is reused afterwards.
        /// </summary>
        private Sprite joystickBackHalfCircleSprite { get { return lazyJoystickBackHalfCircleSprite.Value; } }
        private Sprite joystickBackArrowsSprite { get { return lazyJoystickBackArrowsSprite.Value; } }

        internal Sprite hotspotDogWalkSprite => lazyHotspotDogWalkSprite.Value;

        // the uiinjectionlink of the prefab
        UiInjectionLinkMap presenterMap;

        /// <summary>
        /// Prefab names also serve to find instances again: the lookups in setupDogWalk and
        /// exitDogWalkMode rely on children added from a prefab being named Prefab_ followed by
        /// that name.
        /// </summary>
        private string prefabName = "DogWalk_Controller";
        private string PREFAB_DOGWALK_IN_PROGRESS_NAME = "DogWalk_InProgress";
        private string EVENT_DROPDOWN_OPENED = "event_dropdown_opened";
        /// <summary>
        /// Key broadcast by RunProgressTestCountdown together with the current step and the total
        /// of 20.
        /// </summary>
        private string EVENT_DOGWALK_INPROGRESS = "Placeholder for dogwalk in progress event";

        //bottom menu
        private const string EVENT_BOTTOM_MENU = "event_bottom_menu";
        /// <summary>
        /// Second argument of EVENT_BOTTOM_MENU. Each value picks which bottom panel the listener
        /// in addEventListeners opens, and a third bool argument says whether it ends up open or
        /// closed.
        /// </summary>
        private const string EVENT_BOTTOM_MENU_CONTROLS = "event_bottom_menu_controls";
        private const string EVENT_BOTTOM_MENU_MODE = "event_bottom_menu_mode";
        private const string EVENT_BOTTOM_MENU_SPEED = "event_bottom_menu_speed";

        //mode popup
        private const string EVENT_MODE_POPUP = "event_mode_popup";
        /// <summary>
        /// Payload values of EVENT_MODE_POPUP, sent by the buttons wired in setupWalkingModePanel
        /// and matched by the switch in addEventListeners; any other value falls through that
        /// switch with no case and only the mode panel closes.
        /// </summary>
        private const string EVENT_MODE_POPUP_SIT = "event_mode_popup_sit";
        private const string EVENT_MODE_POPUP_STAY = "event_mode_popup_stay";
        private const string EVENT_MODE_POPUP_WALK = "event_mode_popup_walk";
        private const string EVENT_MODE_POPUP_STAIRS = "event_mode_popup_stairs";
        private const string EVENT_MODE_POPUP_SELFRIGHT = "event_mode_popup_selfright";

        /// <summary>
        /// Public so code outside this presenter can listen for Play presses; the Play handler
        /// broadcasts it with BUTTON_CLICKED on every press, before deciding whether the press
        /// starts or cancels an autonomous walk.
        /// </summary>
        public const string EVENT_PLAY_BUTTON = "event_play_button";
        public const string BUTTON_CLICKED = "event_button_clicked";

        //Dogwalk presenter state
        private bool isRecording = false;
        /// <summary>
        /// Codes from the last QR scan that led into map selection for an autonomous walk; assigned
        /// right after the code selection popup is shown.
        /// </summary>
        List<int> lastDetectedQRCodes = new List<int>();

        private string PREFAB_DOGWALK_WELCOME_BOX = "WelcomeToSpotWalk";
        private string PREFAB_DOGWALK_PRO_OPTION = "ProOptions";
        /// <summary>
        /// Selects the tutorial branches. Set to true only by the SpotWalkTutorial choice, it makes
        /// power-on show the Let's walk panel, makes starting a recording show placement tips
        /// first, and makes finishing a recording show playback tips.
        /// </summary>
        private bool tutorialStarted = false;
        /// <summary>
        /// True from a Play press until resetAutoWalking runs; a Play press while it is true
        /// cancels the attempt instead of starting another one.
        /// </summary>
        private bool isAutoWalking = false;
        private bool startedWithRecordOption;
        /// <summary>
        /// Set from the camera chooser, where index 0 means true; passed on to
        /// DogWalkUtil.startAutonomousWalk when a walk starts.
        /// </summary>
        private bool useSpotCamera;
        /// <summary>
        /// Arms the two-step emergency stop shared by EStopButton and the scene-wide main E-stop
        /// button; see estopButtonClicked.
        /// </summary>
        private bool wasEstopClickedOnce;
        /// <summary>
        /// Set when a recording starts so finishRecording can report how many seconds were spent
        /// recording.
        /// </summary>
        private DateTime startRecordingDate;

        /// <summary>
        /// Sprites are wrapped in Lazy so constructing the presenter loads no assets; each path is
        /// loaded on first access only.
        /// </summary>
        Lazy<Sprite> lazyHotspotDogWalkSprite = new Lazy<Sprite>(() => IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_waypoint_dogwalk"));
        Lazy<Sprite> lazyJoystickBackHalfCircleSprite = new Lazy<Sprite>(() => IO.loadAsset<Sprite>(
			"DogWalkBottomAssets/right_joystick_back"));
        Lazy<Sprite> lazyJoystickBackArrowsSprite = new Lazy<Sprite>(() => IO.loadAsset<Sprite>(
			"DogWalkBottomAssets/left_joystick_back"));
        

        /// <summary>
        /// The floorplan mode is read once here, so oldModeBeforeDogWalkSwitch reflects the mode
        /// when the presenter was constructed, not the mode when dogwalk is started later. Every
        /// exit path and setup path passes that value back to restore the HUD.
        /// </summary>
        public DogWalkPresenter(
            JwaFloorplanHudV3 jwaFloorplanHudV3,
            Project project,
            SlideContainer slideContainer
        )
        {
            this.floorplanHud = jwaFloorplanHudV3;
            this.holo = project;
            this.slideContainer = slideContainer;
            this.oldModeBeforeDogWalkSwitch = FloorplanManagerV2.instance().getMode();
            isRecording = false;
        }


        [Obsolete("Use only to test grpc")]
        internal void grpcTest() {
            // Toggle behaviour: a second call finds the existing Prefab_GRPCTest child and
            // destroys it instead of adding another copy.
            var toggle = floorplanHud.targetUiGo.aEx_GetChild("Prefab_GRPCTest");
            if (toggle) {
                toggle.aEx_destroy(); 
                return;
            }
            floorplanHud.targetUiGo.aEx_addChild(IO.loadPrefab("GRPCTest"));
        }

        /// <summary>
        /// Wires the HUD's TriggerPlanMode button and sets the initial visibility of the dogwalk
        /// entry controls. The handler either asks to disconnect, when already in dogwalk mode, or
        /// toggles the welcome prompt.
        /// </summary>
        internal void setupDogWalk() {
            floorplanHud.map.setupButton("TriggerPlanMode", delegate (GameObject a) {
                // While dogwalk mode is active, the same entry button turns into a disconnect
                // action guarded by a confirmation dialog.
                if (FloorplanManagerV2.instance().getMode() == FloorplanManagerV2.Mode.dogwalk) {
                    DialogBoxOverlayV2.showWithTwoOptions(
                        Tex.t("Disconnect from Spot?"),
                        Tex.t("Are you sure want to disconnect from Spot?"),
                        Tex.t($"Disconnect"),
                        async () => {
                            // Order matters here. exitDogWalkMode powers Spot off if it is on, and
                            // that must happen while the connection still exists. Only then is the
                            // connection dropped and the shared manager destroyed.
                            // initSpotController then sets up a fresh shared manager for the next
                            // session. The HUD's hook goes first: this session ends here, so leaving
                            // the sheet must not disconnect and destroy the next session's manager.
                            try {
                                floorplanHud.exitDogWalkMode = null;
                                await exitDogWalkMode();
                                await BotManager.shared().disconnect();
                                BotManager.shared().destroy();
                                this.spotManager = null;
                                this.initSpotController();
                            } catch (Exception ex) {
                                Log.e(ex);
                            }
                        },
                        Tex.t($"NO"),
                        () => {
                            // Declining keeps the icon in its active color, since the session goes
                            // on.
                            floorplanHud.map.getGameObject("DogWalkIcon").GetComponent<ThemeColorEnforcer>().selectedColor = ThemeColorEnforcer.MaterialColorElem.Blue;
                        }
                    );
                    return;
                }

                // The welcome prompt acts as a toggle: a press while it already exists leaves
                // dogwalk and removes the prompt rather than opening a second one.
                string prefabDogWalkWelcome = "Prefab_" + PREFAB_DOGWALK_WELCOME_BOX;
                GameObject prefabWelcome = floorplanHud.targetUiGo.aEx_GetChild(prefabDogWalkWelcome);
                if (prefabWelcome == null) {
                    prefabWelcome = floorplanHud.targetUiGo.aEx_addChild(IO.loadPrefab(PREFAB_DOGWALK_WELCOME_BOX));
                }
                else {
                    exitDogWalkAndDestroyPrefab(prefabWelcome).LogTaskErrors();
                    return;
                }
                var welcomePrefabLinkmap = prefabWelcome.createUiInjectionLinkMap();

                // Hook the HUD calls when dogwalk is left from elsewhere. exitDogWalkMode is
                // awaited before the disconnect because it may power the robot off through
                // spotManager, which is cleared at the end.
                floorplanHud.exitDogWalkMode = async () => {
                    await exitDogWalkMode();
                    await BotManager.shared().disconnect();
                    BotManager.shared().destroy();
                    this.spotManager = null;
                };

                floorplanHud.map.getGameObject("DogWalkIcon").GetComponent<ThemeColorEnforcer>().selectedColor = ThemeColorEnforcer.MaterialColorElem.Blue;
                // Tutorial entry sets tutorialStarted before the controller is built, so later
                // power-on and recording steps take their tutorial branches.
                welcomePrefabLinkmap.setupButton("SpotWalkTutorial", (_) => {
                    AnalyticsHelper.addGlobalDimensions("appMode", "dogwalk");
                    prefabWelcome.aEx_destroy();
                    tutorialStarted = true;
                    setupMainControllerUI();

                    // The guide's first callback prepares the controller for the power-on step:
                    // bottom controller hidden, ConnectButton usable and pointed at by its
                    // tooltip, plus the robot name toast. The second callback leaves dogwalk.
                    new DogWalkGuideUI(floorplanHud, () => {
                        presenterMap.getGameObject("DogwalkBottomController").aEx_SetActive(false);
                        enableButton(presenterMap, "ConnectButton", true);
                        this.presenterMap.getGameObject("TooltipPowerOnButton").aEx_SetActive(true);
                        // spotManager is already set at this point, because setupMainControllerUI
                        // ran initSpotController before the guide was created.
                        this.showToastSpotDeviceName();
                    }, () => {
                        exitDogWalkMode().LogTaskErrors();
                    }).setupOnBoardingUI();
                    
                    DogWalkUtil.enablePlanMode(floorplanHud, holo, oldModeBeforeDogWalkSwitch);
                });
                // The Record and AutoWalk choices differ only in startedWithRecordOption. Both
                // skip the tutorial, leave only ConnectButton usable and briefly show the tips
                // tooltip.
                welcomePrefabLinkmap.setupButton("RecordButton", (_) => {
                    AnalyticsHelper.addGlobalDimensions("appMode", "dogwalk");
                    prefabWelcome.aEx_destroy();
                    this.startedWithRecordOption = true;
                    this.tutorialStarted = false;
                    setupMainControllerUI();
                    this.presenterMap.getGameObject("DogwalkBottomController").aEx_SetActive(false);
                    enableButton(presenterMap, "ConnectButton", true);
                    DogWalkUtil.enablePlanMode(floorplanHud, holo, oldModeBeforeDogWalkSwitch);
                    showToastSpotDeviceName();
                    showSpotWalkTipsTooltip();
                });

                welcomePrefabLinkmap.setupButton("AutoWalk", (_) => {
                    AnalyticsHelper.addGlobalDimensions("appMode", "dogwalk");
                    prefabWelcome.aEx_destroy();
                    tutorialStarted = false;
                    setupMainControllerUI();
                    this.presenterMap.getGameObject("DogwalkBottomController").aEx_SetActive(false);
                    enableButton(presenterMap, "ConnectButton", true);
                    DogWalkUtil.enablePlanMode(floorplanHud, holo, oldModeBeforeDogWalkSwitch);
                    showToastSpotDeviceName();
                    showSpotWalkTipsTooltip();
                });
            });

            // Initial HUD state: the autonomous start button hidden, and the dogwalk entry shown
            // only when dogWalkButtonCanBeEnabled allows it.
            floorplanHud.map.getTargetComp<Button>("StartAutonomousWalk").gameObject.aEx_SetActive(false);
            floorplanHud.map.getGameObject("DogWalk").aEx_SetActive(dogWalkButtonCanBeEnabled());
            floorplanHud.setModeUI(oldModeBeforeDogWalkSwitch);
            floorplanHud.map.getGameObject("VerticalMenu").aEx_SetActive(true);
            
            // A robot still connected from an earlier session skips the welcome prompt; the
            // controller is rebuilt directly and setupMainControllerUI restores its buttons from
            // the robot's state.
            if (BotManager.shared().isConnected()) {
                floorplanHud.map.getGameObject("DogWalkIcon").GetComponent<ThemeColorEnforcer>().selectedColor = ThemeColorEnforcer.MaterialColorElem.Blue;
                DogWalkUtil.enablePlanMode(floorplanHud, holo, oldModeBeforeDogWalkSwitch);
                setupMainControllerUI();
            }
        }

        /// <summary>
        /// Requires write permission on the project, and additionally either a dogwalk plan in the
        /// project or a run inside the Unity editor.
        /// </summary>
        private bool dogWalkButtonCanBeEnabled()
        {
            return floorplanHud.projectHasWritePermission() 
                && (floorplanHud.projectHasDogwalkPlan() || SystemHelper.isRunningInUnityEditor());
        }

        /// <summary>
        /// The exit is awaited before the prompt is removed, so the prompt stays on screen until
        /// teardown and any power-off have finished.
        /// </summary>
        private async Task exitDogWalkAndDestroyPrefab(GameObject prefab) {
            await exitDogWalkMode();
            prefab.aEx_destroy();
        }

        /// <summary>
        /// Shows the tips tooltip anchored to MoreButton and removes it after about two seconds.
        /// The coroutine is started on the MainThread instance because this class has no base type
        /// and cannot run coroutines itself.
        /// </summary>
        private void showSpotWalkTipsTooltip() {
            var targetTooltip = floorplanHud.map.getTargetComp<Button>("MoreButton").gameObject.GetComponent<RectTransform>();
            GameObject tooltipGameobject = floorplanHud.targetUiGo.aEx_addChild(IO.loadPrefab("TooltipSpotWalkTips"));
            tooltipGameobject.GetComponent<TooltipPlacer>().targetRt = targetTooltip;

            var presenterMap = tooltipGameobject.createUiInjectionLinkMap();
            var arrowTooltip = presenterMap.getGameObject("Arrow").GetComponent<Image>();
            arrowTooltip.color = Color.black;

            MainThread.getInstance().StartCoroutine(Wait2Seconds(() => {
                tooltipGameobject.aEx_destroy();
            }));

        }

        /// <summary>
        /// Asks the robot for its identity and shows a toast only when a nickname comes back
        /// non-empty; spotManager must already be set when this runs.
        /// </summary>
        private async Task showToastSpotDeviceName() {
            var robotId = await spotManager.discoverRobot();
            if (robotId != null && !robotId.Nickname.isNullOrEmpty()) {
                Toast.show(Tex.t("Connected to") + "\n" + robotId.Nickname, 16, 3f, false);
            }
        }

        /// <summary>
        /// Re-points spotManager at the shared manager, then opens the credential form. On its
        /// result, ConnectButton and EStopButton follow the success flag, and onCredentialSetupDone
        /// runs whether or not the login succeeded. The second callback leaves dogwalk.
        /// </summary>
        private void continueToCredentialUI(Action onCredentialSetupDone = null) {
            this.initSpotController();
            new DogWalkCredentialUI().
                setupDogWalkCredentialUI(spotManager, presenterMap, floorplanHud.targetUiGo, (succ) => {
                    // Made interactable first; enableButton on the next lines then sets
                    // interactable and outline together from succ, so a failed login ends with
                    // ConnectButton disabled.
                    enableButtonInteractable("ConnectButton", true);

                    enableButton(presenterMap, "ConnectButton", succ);
                    enableButton(presenterMap, "EStopButton", succ);

                    onCredentialSetupDone?.Invoke();
                }, 
                () => {
                    exitDogWalkMode().LogTaskErrors();
                });
        }

        /// <summary>
        /// Speed mode counts as on only when a JwaSpeedModeManager can be injected and is active
        /// and enabled; a null injection result yields false.
        /// </summary>
        private bool isSpeedModeEnabled() {
            var jwaSpeedModeManager = IoC.inject<JwaSpeedModeManager>(this, faultTolerant: false);
            if (jwaSpeedModeManager == null) return false;
            return jwaSpeedModeManager.isActiveAndEnabled;
        }

        private async Task exitDogWalkMode() {
            // The analytics app mode falls back to speedmode or default depending on
            // isSpeedModeEnabled.
            AnalyticsHelper.addGlobalDimensions("appMode", isSpeedModeEnabled() ? "speedmode" : "default");

            DogWalkUtil.enablePlanMode(floorplanHud, holo, oldModeBeforeDogWalkSwitch);
            // GetOrAdd followed by destroy removes the controller whether or not it exists at this
            // point.
            var mainControllerPrefab = floorplanHud.targetUiGo.aEx_GetOrAddChild($"Prefab_{prefabName}");
            mainControllerPrefab.aEx_destroy();
            floorplanHud.setModeUI(oldModeBeforeDogWalkSwitch);

            floorplanHud.map.getGameObject("VerticalMenu").aEx_SetActive(true);
            floorplanHud.map.getGameObject("DogWalkIcon").GetComponent<ThemeColorEnforcer>().selectedColor = ThemeColorEnforcer.MaterialColorElem.DogwalkGray;

            // The [[MAIN ESTOP BUTTON + BOTTOM CONTROLLER]] is shown
            // everytime we activate Dogwalk, so hide it when we leave Dogwalk.
            var hsUnityEstopButton = ResourcesV2.FindComponentsOfTypeAllInScene<UiInjectionLink>().First(x => x.id == "MainEstopButton");
            if (hsUnityEstopButton == null) {
                // do nothing
            } else {
                hsUnityEstopButton.gameObject.aEx_SetActive(false);
            }

            // Powering off comes last, after the UI is gone, and goes through spotManager; callers
            // that clear spotManager afterwards must await this method first.
            if (BotManager.shared().isPowerOn()) {
                await powerOffSpot();
            }
        }

        /// <summary>
        /// Powers the robot off, optionally wrapping the call in the PowerOff progress screen at 0
        /// and then at 100. The BotError is returned to the caller, not shown here.
        /// </summary>
        private async Task<BotError> powerOffSpot(bool showProgress = true) {
            if (showProgress) {
                ProgressScreen.showProgress("PowerOff", 0, true, Tex.t($"Powering off Spot..."));
            }
            BotError error = await this.spotManager.powerOnOff(false);
            if (showProgress) {
                ProgressScreen.showProgress("PowerOff", 100, true, Tex.t($"Powering off Spot..."));
            }
            return error;
        }

        /// <summary>
        /// Every robot call in this class goes through spotManager, so this must run before any of
        /// them. It is repeated on controller setup, on credential entry and after a disconnect
        /// destroys the shared manager.
        /// </summary>
        private void initSpotController() {
            spotManager = BotManager.shared();
            spotManager.setup(this.holo);
        }

        /// <summary>
        /// Fills the battery tooltip. Above 30 percent uses green, above 15 yellow, anything else
        /// red, so 42 gives green, 20 yellow and exactly 15 red. The bar fill is percent divided by
        /// 100, and the label is the floored percent, so 42.7 shows 42%.
        /// </summary>
        private void setBatterAndErrors(float percent, long secondsLeft, string errors) {
            UnityEngine.UI.Image img = presenterMap.getTargetComp<UnityEngine.UI.Image>("BatteryLevel");
            UnityEngine.UI.Text perText = presenterMap.getTargetComp<UnityEngine.UI.Text>("PercentageText");

            var green = new Color(0.3294118f, 1f, 0.3176471f);
            var yellow = new Color(0.9568627f, 0.9098039f, 0.2431373f);
            var red = new Color(0.9647059f, 0.2156863f, 0.0980392f);

            var color = percent > 30 ? green : percent > 15 ? yellow : red;

            img.color = color;
            img.fillAmount = (float)percent / 100f;
            perText.color = color;
            perText.text = Mathf.FloorToInt(percent) + "%";

            // Splits the seconds into whole hours and leftover minutes: 5400 gives 1 hour 30
            // minutes, and 3599 gives 0 hours 59 minutes.
            var hours = Mathf.FloorToInt(secondsLeft / 60f / 60f);
            var minDiff = Mathf.FloorToInt((secondsLeft - (hours * 60f * 60f)) / 60f);

            // A value of -1 marks an unknown runtime and blanks the text, so the hours and minutes
            // computed for it are never shown.
            var time = secondsLeft == -1 ? "" : Tex.t("{0} hours {1} minutes remaining", hours, minDiff);

            var remainingText = presenterMap.getTargetComp<UnityEngine.UI.Text>("RemainingText");
            remainingText.text = time;

            var errorsText = presenterMap.getTargetComp<UnityEngine.UI.Text>("BatteryErrorText");
            // A null or empty error string shows a localized No Errors instead.
            errorsText.text = errors.isNullOrEmpty() ? Tex.t($"No Errors") : errors;
        }

        /// <summary>
        /// Setup the main controller and everything it needs
        /// </summary>
        private void setupMainControllerUI() {
            // Init comes first because every handler wired below calls spotManager. A new
            // controller instance is added under the HUD, and its link map replaces the
            // presenterMap field, so all later lookups target this instance.
            this.initSpotController();
            GameObject prefab = floorplanHud.targetUiGo.aEx_addChild(IO.loadPrefab(prefabName));
            this.presenterMap = prefab.createUiInjectionLinkMap();

            // The first lifecycle callback resyncs the power-dependent buttons from the robot: the
            // power button is drawn filled when the robot is on, and Record and Play are usable
            // only while it is powered.
            prefab.aEx_GetOrAddComponent<LifecycleListener>()
                .setup(
                    () => {
                        this.changeButtonColorTopLeft(this.presenterMap, "ConnectButton",
                        "PowerButtonIcon", BotManager.shared().isPowerOn());
                        enableButton(presenterMap, "ConnectButton", true);
                        enableButton(presenterMap, "RecordButton", BotManager.shared().isPowerOn());
                        enableButton(presenterMap, "PlayButton", BotManager.shared().isPowerOn());
                    },
                    () => {
                    }
                );


            //LOAD SPOT UI assets
            this.loadSpotSprites();

            //SPOT BUSINESS LOGIC setup
            JoystickV2 joy1 = this.presenterMap.getTargetComp<JoystickV2>("LeftJoystick");
            // The robot reads joystick input through these delegates, so it always sees the live
            // on-screen direction; hardware joysticks are attached to the manager's GameObject as
            // a second input source.
            JoystickV2 joy2 = this.presenterMap.getTargetComp<JoystickV2>("RightJoystick");
            rightJoystickBack = this.presenterMap.getTargetComp<Image>("RightJoystickBack");
            HardwareJoysticks hs = spotManager.gameObject.
                aEx_GetOrAddComponent<HardwareJoysticks>();
            spotManager.setJoysticks(() => joy1.GetInputDirection(), () => joy2.GetInputDirection());
            spotManager.setHardwareJoysticks(hs);

            //UI BUTTONS//
            this.presenterMap.setupButton("ConnectButton", (_) => {

                // ConnectButton toggles power. When the robot is on, it asks for confirmation,
                // powers off, then returns the controller to its unpowered look with the bottom
                // controller hidden.
                if (BotManager.shared().isPowerOn()) {
                    DialogBoxOverlayV2.showWithTwoOptions(
                        Tex.t($"Power off Spot?"),
                        Tex.t($"Are you sure want to power off Spot?"),
                        Tex.t($"Power Off"),
                        async () => {
                            try {
                                await powerOffSpot();
                                floorplanHud.map.getGameObject("VerticalMenu").aEx_SetActive(true);
                                presenterMap.getGameObject("SpotPower").aEx_SetActive(false);
                                changeButtonColorTopLeft(this.presenterMap, "ConnectButton", "PowerButtonIcon", false);
                                enableButton(presenterMap, "ConnectButton", true);
                                presenterMap.getGameObject("DogwalkBottomController").aEx_SetActive(false);
                            } catch (Exception ex) {
                                Log.e(ex);
                            }
                        },
                        Tex.t($"NO"),
                        () => {
                            // do nothing
                        }
                    );
                    return;
                }

                this.presenterMap.getGameObject("TooltipPowerOnButton").aEx_SetActive(false); // if the "power on" gets pressed this tooltip has to be disabled

                // Without a connection, the credential form runs first and power-on follows from
                // its callback whatever the login result; with a connection, power-on starts
                // directly.
                if (!BotManager.shared().isConnected()) {
                    this.continueToCredentialUI(() => {
                        powerOnAction().LogTaskErrors();
                    });
                    return;
                }
                powerOnAction().LogTaskErrors();
            }).interactable = false; //Power on

            // Let's walk: after the first-time tips, the robot is told to stand, walk mode is
            // switched on, and the controls tooltip points at the bottom menu.
            this.presenterMap.setupButton("LetsWalkButton", (_) => {
                presenterMap.getGameObject("SpotPower").aEx_SetActive(false);
                new DogWalkFirstTimeTips(floorplanHud, () => {
                    // standAction turns walk mode off synchronously before its first await, so the
                    // setWalkMode(true) on the next line runs after it and walk mode ends up on
                    // while Stand is still in flight.
                    standAction();
                    spotManager.setWalkMode(true);
                    changeButtonColorTopLeft(this.presenterMap, "ConnectButton", "PowerButtonIcon", true);
                    enableButton(presenterMap, "RecordButton", true);
                    enableButton(presenterMap, "BatteryButton", true);
                    presenterMap.getGameObject("DogwalkBottomController").aEx_SetActive(true);
                    presenterMap.getGameObject("TooltipControllButtom").aEx_SetActive(true);
                    presenterMap.getTargetComp<Button>("ControlsButton").interactable = true;
                });
                
            });

            // Not yet: the same unlocks without a stand command; the power button keeps reflecting
            // the robot's actual power state.
            this.presenterMap.setupButton("NotYetButton", (_) => {
                presenterMap.getGameObject("SpotPower").aEx_SetActive(false);
                changeButtonColorTopLeft(this.presenterMap, "ConnectButton", "PowerButtonIcon", BotManager.shared().isPowerOn());
                enableButton(presenterMap, "RecordButton", true);
                enableButton(presenterMap, "BatteryButton", true);
                presenterMap.getGameObject("DogwalkBottomController").aEx_SetActive(true);
            });

            // While idle, RecordButton starts the numbered recording flow at screen 1; while
            // recording, it only opens the finish confirmation.
            this.presenterMap.setupButton("RecordButton", (_) => {
                this.presenterMap.getGameObject("TooltipRecordButton").aEx_SetActive(false);
                if (!isRecording) {
                    // The Record button is styled as active right away; Cancel on screen 1
                    // restores its idle style.
                    this.enableRecordButton(true);
                    presenterMap.getGameObject("DogWalkNewRecordingScreen1").aEx_SetActive(true);
                    presenterMap.setupButton("DogWalkNewRecordingScreen1-ContinueButton", (_) => {
                        this.showNewRecordingUI_Step2(prefab);
                    });
                    presenterMap.setupButton("DogWalkNewRecordingScreen1-CancelButton", (_) => {
                        presenterMap.getGameObject("DogWalkNewRecordingScreen1").aEx_SetActive(false);
                        this.enableRecordButton(false);
                    });
                }
                else {
                    presenterMap.getGameObject("TooltipFinishRecording").aEx_SetActive(true);
                }
            });

            this.presenterMap.setupButton("PlayButton", (_) => {
                presenterMap.getGameObject("TooltipPlayButton").aEx_SetActive(false);

                EventBus.Broadcast(EVENT_PLAY_BUTTON, BUTTON_CLICKED);

                // A first press starts an attempt: the button is drawn active, then a camera must
                // be chosen. The chooser's first callback takes the power-off path, its second
                // picks a camera directly, and its third aborts and resets.
                if (!isAutoWalking) {
                    isAutoWalking = true;
                    this.changeButtonColorTopLeft(this.presenterMap, "PlayButton", "PlayButtonIcon", true);
                    Action<int> onCameraPicked = (useSpotCamera) => {
                        // Index 0 selects the Spot camera; any other index, such as 1, leaves
                        // useSpotCamera false.
                        this.useSpotCamera = (useSpotCamera == 0);
                        this.changeButtonColorTopLeft(this.presenterMap, "PlayButton", "PlayButtonIcon", true);
                        enableButton(presenterMap, "PlayButton", true);
                        presenterMap.getGameObject("TooltipSpotAutoWalk").aEx_SetActive(true);
                        // Continue moves on to QR scanning for the walk, and Back cancels the
                        // whole autonomous walk attempt.
                        presenterMap.setupButton("PlayRecordingContinueButton", (_) => {
                            presenterMap.getGameObject("TooltipSpotAutoWalk").aEx_SetActive(false);
                            onPlayRecordingContinueClicked(prefab);
                        });
                        presenterMap.setupButton("PlayRecordingBackButton", (_) => {
                            presenterMap.getGameObject("TooltipSpotAutoWalk").aEx_SetActive(false);
                            this.resetAutoWalking();
                        });
                    };

                    DogWalkChooseCameraUI cameraChooser = new DogWalkChooseCameraUI();
                    cameraChooser.showCameraOptionsDropDown(floorplanHud.targetUiGo, 
                        () => {
                        powerOffSpot(onCameraPicked, cameraChooser).LogTaskErrors();
                        },
                        
                        onCameraPicked,
                        () => {
                        this.resetAutoWalking();
                        }); // will be disabled auto walking if user aborts camera selection

                } else {
                    // A press while an attempt is already running cancels it.
                    this.resetAutoWalking();
                }
            });

            // Toggles the battery tooltip, and fetches fresh robot state only when the tooltip is
            // being opened.
            this.presenterMap.setupButton("BatteryButton", (_) => {
                var message = presenterMap.getGameObject("TooltipBattery");
                var active = message.aEx_isActiveInHierarchy();
                message.aEx_SetActive(!active);

                if (!active) {
                    getRobotStateAndSetError().LogTaskErrors();
                }
            });

            // Record, Play, Battery, EStop and Connect all start disabled; the branches below and
            // later callbacks re-enable them step by step.
            this.disableButtonsOnStart(presenterMap, false);

            //SPOT CONTROLLER THINGS
            presenterMap.setupButton("ControlsButton", (_) => {
                // Each bottom button sends the opposite of its panel's current visibility, so a
                // press toggles. The listener in addEventListeners does the actual showing and
                // closes the other two panels.
                EventBus.Broadcast(EVENT_BOTTOM_MENU, EVENT_BOTTOM_MENU_CONTROLS, !presenterMap.getGameObject("ControlsModePanel").aEx_isActiveInHierarchy());
            });

            presenterMap.setupButton("ModeButton", (_) => {
                EventBus.Broadcast(EVENT_BOTTOM_MENU, EVENT_BOTTOM_MENU_MODE, !presenterMap.getGameObject("ModePanel").aEx_isActiveInHierarchy());
            });

            presenterMap.setupButton("SpeedButton", (_) => {
                EventBus.Broadcast(EVENT_BOTTOM_MENU, EVENT_BOTTOM_MENU_SPEED, !presenterMap.getGameObject("SpeedModePanel").aEx_isActiveInHierarchy());
            });

            var controlModePanel = presenterMap.getGameObject("ControlsModePanel");
            var modePanel = presenterMap.getGameObject("ModePanel");
            var speedModePanel = presenterMap.getGameObject("SpeedModePanel");

            var bottomModeImg = presenterMap.getTargetComp<Image>("BottomModeIcon");
            var bottomModeText = presenterMap.getTargetComp<Text>("BottomModeText");

            // Mode buttons only broadcast events; the actual mode change happens in the listener
            // added by addEventListeners.
            setupWalkingModePanel(presenterMap);

            presenterMap.setupButton("EStopButton", (_) => {
                estopButtonClicked();
            });

            // The scene-wide main E-stop is shown for the whole session and routed to the same
            // handler as EStopButton. Both therefore share one two-step state, so one press on
            // each counts as two presses.
            var hsUnityEstopButton = ResourcesV2.FindComponentsOfTypeAllInScene<UiInjectionLink>().First(x => x.id == "MainEstopButton");
            hsUnityEstopButton.gameObject.aEx_SetActive(true);
            hsUnityEstopButton.GetComponent<Button>().setOnClickAction((a) => {
                this.estopButtonClicked();
            });

            //BOTTOM CONTROLLER EVENTS
            this.addEventListeners(prefab);


            presenterMap.setupButton("FinishRecordingCancelButton", (_) => {
                presenterMap.getGameObject("TooltipFinishRecording").aEx_SetActive(false);
            });
            // Finishing clears isRecording before the robot confirms. On success Play is
            // re-enabled and the saved map name is shown; a failure only shows the toast from
            // finishRecording.
            presenterMap.setupButton("FinishRecordingButton", (_) => {
                presenterMap.getGameObject("TooltipFinishRecording").aEx_SetActive(false);
                this.enableRecordButton(false);
                isRecording = false;
                this.finishRecording((mapName) => {
                    enableButton(presenterMap, "PlayButton", true);
                    presenterMap.setupText("Confirmation-MapName", mapName);
                    presenterMap.getGameObject("TooltipSavingMapConfirmation").aEx_SetActive(true);
                    presenterMap.setupButton("DismissButton", (_) => {
                        presenterMap.getGameObject("TooltipSavingMapConfirmation").aEx_SetActive(false);
                        // Tutorial users get the playback tips and are then pointed at the Play
                        // button.
                        if (tutorialStarted) {
                            DogWalkFirstTimeTips.showPlaybackTipsScreen(floorplanHud, () => {
                                presenterMap.getGameObject("TooltipPlayButton").aEx_SetActive(true);
                            });
                        }
                    });
                });
            });

            // The power-on tooltip starts hidden; the tutorial guide's callback shows it later.
            presenterMap.getGameObject("TooltipPowerOnButton").aEx_SetActive(false);
            presenterMap.getGameObject("TooltipRecordButton");
            presenterMap.getGameObject("TooltipPoweringSpot");
            presenterMap.getGameObject("TooltipRecordingStarted");
            presenterMap.getGameObject("TooltipFinishRecording");
            presenterMap.getGameObject("TooltipSpotAutoWalk");
            presenterMap.getGameObject("DogwalkBottomController");
            presenterMap.getTargetComp<Button>("PlayRecordingContinueButton");
            presenterMap.getTargetComp<Button>("PlayRecordingBackButton");
            presenterMap.getTargetComp<Text>("PowerButtonIcon");
            presenterMap.getTargetComp<Text>("RecordButtonIcon");
            presenterMap.getGameObject("DogWalkNewRecordingScreen1");


            // Reopening with a live connection restores the controller from the robot: Battery and
            // Connect always, the rest only once control has been established.
            if (BotManager.shared().isConnected()) {

                presenterMap.getGameObject("SpotPower").aEx_SetActive(false);

                enableButton(presenterMap, "BatteryButton", true);
                enableButton(presenterMap, "ConnectButton", true);

                if (BotManager.shared().isControlEstablished()) {
                    enableButton(presenterMap, "RecordButton", true);
                    this.changeButtonColorTopLeft(this.presenterMap, "ConnectButton", "PowerButtonIcon",
                        BotManager.shared().isPowerOn());
                    if (BotManager.shared().isPowerOn()) {
                        this.presenterMap.getGameObject("SpotPower").aEx_SetActive(false);
                        this.presenterMap.getGameObject("DogwalkBottomController").aEx_SetActive(true);
                    }
                    // A robot that is already recording resumes the recording UI with Play locked;
                    // otherwise Play is available.
                    if (BotManager.shared().getMode() == BotMode.recording) {
                        this.isRecording = true;
                        this.enableRecordButton(true);
                        enableButton(presenterMap, "PlayButton", false);
                    }
                    else {
                        this.isRecording = false;
                        enableButton(presenterMap, "PlayButton", true);
                    }
                }
            }
            // In the tutorial, the first waypoint click explains recording and then points at
            // RecordButton.
            EventBus.AddEventListener(presenterMap, "event_first_waypoint_clicked",
                () => {
                    if (tutorialStarted) {
                        this.showRecordingDialogBoxIfNeeded(() => {
                            this.presenterMap.getGameObject("TooltipRecordButton").aEx_SetActive(true);
                        });
                    }
                });

        }

        /// <summary>
        /// Only the first battery is read. A missing charge counts as 0, and a missing runtime
        /// leaves duration at -1, which setBatterAndErrors shows as blank text.
        /// </summary>
        private async Task getRobotStateAndSetError() {
            var state = await spotManager.requestRobotState();

            float percentage = 0;
            long duration = -1;
            if (state.BatteryStates.Count > 0) {
                var bat = state.BatteryStates.First();

                percentage = (float)(bat.ChargePercentage ?? 0);
                if(bat.EstimatedRuntime != null) {
                    duration = bat.EstimatedRuntime.Seconds;
                }
            }

            // Each non-empty fault list adds a header and one line per fault, so two behavior
            // faults give three lines. With no faults in either list the joined string is empty
            // and the tooltip shows No Errors.
            string behaviorErrors = "";
            if (state.BehaviorFaultState != null && !state.BehaviorFaultState.Faults.isNullOrEmpty()) {
                var errors = state.BehaviorFaultState.Faults;
                behaviorErrors += "Behavior Faults:" + "\n";
                for (int i = 0; i < errors.Count; i++) {
                    var err = errors[i];
                    behaviorErrors += err.Cause + " - " + err.Status + "\n";
                }
            }
            string systemErrors = "";
            if (state.SystemFaultState != null && !state.SystemFaultState.Faults.isNullOrEmpty()) {
                var errors = state.SystemFaultState.Faults;

                systemErrors += "System Faults:" + "\n";
                for (int i = 0; i < errors.Count; i++) {
                    var err = errors[i];
                    systemErrors += err.Name + " - " + err.ErrorMessage + "\n";
                }
            }

            setBatterAndErrors(percentage, duration, behaviorErrors + systemErrors);
        }

        /// <summary>
        /// Power-off path of the camera chooser: it powers off without a progress screen, resets
        /// the controller to its unpowered state, then offers the camera options again. The chosen
        /// index powers the robot back on and only then reaches onCameraPicked.
        /// </summary>
        private async Task powerOffSpot(Action<int> onCameraPicked, DogWalkChooseCameraUI cameraChooser) {
            
            changeButtonColorTopLeft(this.presenterMap, "PlayButton", "PlayButtonIcon", false);
            await powerOffSpot(false);
            floorplanHud.map.getGameObject("VerticalMenu").aEx_SetActive(true);
            presenterMap.getGameObject("SpotPower").aEx_SetActive(false);
            disableButtonsOnStart(presenterMap, false);
            changeButtonColorTopLeft(this.presenterMap, "ConnectButton", "PowerButtonIcon", false);
            presenterMap.getGameObject("DogwalkBottomController").aEx_SetActive(false);
            cameraChooser.showCameraOptionsDropDownAfterPoweringOff(floorplanHud.targetUiGo, (index) => {
                powerOnAction(() => {
                    onCameraPicked(index);
                }).LogTaskErrors();
            });
        }

        /// <summary>
        /// True only when the button's rectangle draws its fill and the button is interactable,
        /// which is the combination changeButtonColorTopLeft gives an active button.
        /// </summary>
        private bool isButtonTopLeftEnabled(string buttonName)
        {
			var rect = presenterMap.getTargetComp<Button>(buttonName).gameObject.GetComponent<Rectangle>();
			return rect.ShapeProperties.DrawFill && presenterMap.getTargetComp<Button>(buttonName).interactable;
        }

        /// <summary>
        /// Adds the dialog on every call; OK removes it and then runs the callback.
        /// </summary>
        private void showRecordingDialogBoxIfNeeded(Action onOkButtonClicked) {
            GameObject dialogBox = floorplanHud.targetUiGo.aEx_addChild(IO.loadPrefab($"DogWalkNewRecordingAssets/After3WaypointsPopUp"));
            var linkmap = dialogBox.createUiInjectionLinkMap();
            linkmap.setupButton("OkButton", (_) => {
                dialogBox.aEx_destroy();
                onOkButtonClicked?.Invoke();
            });
        }

        /// <summary>
        /// Shows the powering tooltip, then either establishes control (which also powers on) or
        /// flips power with powerOnOff; both routes hand a single BotError to the local handler.
        /// </summary>
        private async Task powerOnAction(Action onPowerOn = null) {
            this.presenterMap.getGameObject("TooltipPoweringSpot").aEx_SetActive(true);

            // Result handler: an error shows a retry dialog and skips onPowerOn. On success the
            // tutorial shows the Let's walk panel with Not yet disabled, while other users first
            // see the safety tips and get the full controller unlocked when they close them.
            // onPowerOn runs at the end of either branch.
            Action<BotError> powerOnAction = (error) => {
                this.presenterMap.getGameObject("TooltipPoweringSpot").aEx_SetActive(false);
                if (error != null) {
                    Log.e("SpotWalk: Power on error: " + error.message);
                    DialogBoxOverlayV2.showError(Tex.t($"Error"),
                        Tex.t($"Could not power on:\n") + error.message + Tex.t($", please retry"),
                        Tex.t($"Close"), () => {
                            // do nothing
                        });
                    return;
                }
                changeButtonColorTopLeft(this.presenterMap, "ConnectButton", "PowerButtonIcon", spotManager.isPowerOn());
                
                if (tutorialStarted) {
                    presenterMap.getGameObject("SpotPower").aEx_SetActive(true);
                    presenterMap.getTargetComp<Button>("NotYetButton").interactable = false;
                    enableButtonInteractable("ConnectButton", true);
                    presenterMap.getTargetComp<Button>("ModeButton").interactable = true;
                    presenterMap.getTargetComp<Button>("SpeedButton").interactable = true;
                    enableButton(presenterMap, "PlayButton", true);
                    enableButton(presenterMap, "RecordButton", true);
 
                    if (onPowerOn != null) {
                        onPowerOn.Invoke();
                    }
                } else {
                    DogWalkFirstTimeTips.showSafetyTipsScreenOnly(floorplanHud, () => {
                        changeButtonColorTopLeft(this.presenterMap, "ConnectButton", "PowerButtonIcon", spotManager.isPowerOn());
                        enableButtonInteractable("ConnectButton", true);
                        enableButton(presenterMap, "RecordButton", true);
                        enableButton(presenterMap, "PlayButton", true);
                        enableButton(presenterMap, "BatteryButton", true);
                        presenterMap.getGameObject("DogwalkBottomController").aEx_SetActive(true);
                        presenterMap.getTargetComp<Button>("ModeButton").interactable = true;
                        presenterMap.getTargetComp<Button>("SpeedButton").interactable = true;
                        presenterMap.getGameObject("TooltipControllButtom").aEx_SetActive(false);
                        presenterMap.getTargetComp<Button>("ControlsButton").interactable = true;

                        if (onPowerOn != null) {
                            onPowerOn.Invoke();
                        }
                    });
                }
            };


            if (!spotManager.isControlEstablished()) {
                this.establishSpotControl((error) => {
                    powerOnAction(error);
                });
            } else {
                // powerOnOff receives the negated power state, so a robot that is already on would
                // be switched off by this call.
                BotError err = await spotManager.powerOnOff(!spotManager.isPowerOn());
                powerOnAction(err);
            }

        }

        /// <summary>
        /// Opens step 2 of playback and starts QR scanning. Empty scan results are ignored and
        /// scanning continues; the first non-empty result stops scanning, closes the screen and
        /// moves on to code selection.
        /// </summary>
        private void onPlayRecordingContinueClicked(GameObject prefab) {
            var dw_playing_recording_step2 = floorplanHud.targetUiGo.aEx_addChild(
                IO.loadPrefab(
                    $"DogWalkPlayRecording/DogWalkPlayRecording_Step2"));
            var linkmap = dw_playing_recording_step2.createUiInjectionLinkMap();
            // Cancel stops scanning, restores Play and closes step 2.
            linkmap.setupButton("CancelButton", (_) => {
                resetPlayButton();
                spotManager.searchQRCode(false);
                dw_playing_recording_step2.aEx_destroy();
            });

            searchQRCodeToWalk((detectedQRCodes) => {
                if (detectedQRCodes.Count == 0) {
                    return;
                }
                spotManager.searchQRCode(false);
                dw_playing_recording_step2.aEx_destroy();
                this.showAutonomousDetectedQRCodes(prefab,
                   detectedQRCodes);
                this.lastDetectedQRCodes = detectedQRCodes;
            });
        }

        /// <summary>
        /// Two popups in sequence: pick one detected code, then a recorded map filtered to that
        /// code. Picking a map uploads it with loadMapAndLocalize and, on success, starts the
        /// autonomous walk. Back on the map list reopens the code popup with the same list, and
        /// Cancel on the code popup restores Play.
        /// </summary>
        private void showAutonomousDetectedQRCodes(GameObject prefab, List<int> detectedQRCodes) {
            MenuOverlayV2.show(new PopupSelectQRCode(detectedQRCodes.Map(c => c + "")?.ToList(), (code) => {
                prefab.execOnNextFrame(() => {
                    // The strings were built from ints, so parsing gives back the same code, for
                    // example "12" becomes 12.
                    var iCode = int.Parse(code);
                    List<int> printedQrCodes = new List<int> { iCode };

                    var mapsFilteredByQRCode = DogWalkDataModel.filterDogWalkMaps(printedQrCodes,
                        holo,
                        this.slideContainer,
                        this.floorplanHud.currentFloorplanSlide);

                    MenuOverlayV2.show(new PopupSelectMap(mapsFilteredByQRCode,
                        (selectedMap) => {

                            spotManager.loadMapAndLocalize(selectedMap, iCode,
                            (robotMap, error) => {
                                // Completion first sets the LoadingMap progress to 100, then
                                // handles an error by toasting it and restoring Play.
                                ProgressScreen.showProgress("LoadingMap", 100, true, Tex.t($"Uploading the spot walk to the robot,\n please wait..."));
                                if (error != null) {
                                    Toast.show(error.message, 16, 6f, false);
                                    this.resetPlayButton();
                                    return;
                                }
                                // Both walk callbacks restore the Play button.
                                DogWalkUtil.startAutonomousWalk(MainThread.getInstance().gameObject,
                                    this.holo,
                                    this.floorplanHud,
                                    robotMap.id,
                                    selectedMap,
                                    () => {
                                        this.resetPlayButton();
                                    }, () => {
                                        this.resetPlayButton();
                                    },
                                    this.useSpotCamera);
                            }, 
                            (float progress) => {
                                // Progress arrives as a fraction and is scaled to percent and
                                // truncated: 0.427 becomes 42.
                                ProgressScreen.showProgress("LoadingMap", (int) (progress* 100), true, Tex.t($"Uploading the spot walk to the robot,\n please wait..."));
                            });
                        },
                        //Back button -> go back to before (QR screen)
                        () => {
                            showAutonomousDetectedQRCodes(prefab, detectedQRCodes);
                        }));
                }, 1, 1f, 0f);
            },
            /* Cancel QR code selection -> Ends the menu overlay*/
            () => {
                resetPlayButton();
            }));
        }

        /// <summary>
        /// Restores Play's inactive look and makes it usable; isAutoWalking keeps its value here,
        /// unlike in resetAutoWalking.
        /// </summary>
        private void resetPlayButton() {
            this.changeButtonColorTopLeft(this.presenterMap, "PlayButton", "PlayButtonIcon", false);
            enableButton(presenterMap, "PlayButton", true);
        }

        /// <summary>
        /// Screen 2 of a new recording hides screen 1, adds screen 2 inside the controller prefab,
        /// then scans for QR codes. Empty results keep the scan going; the first non-empty list
        /// stops the scan and opens screen 3 with it.
        /// </summary>
        private void showNewRecordingUI_Step2(GameObject prefab) {
            presenterMap.getGameObject("DogWalkNewRecordingScreen1").aEx_SetActive(false);
            GameObject newRecordingMapScreen_step2 = prefab.aEx_addChild(
                IO.loadPrefab(
                    $"DogWalkNewRecordingAssets/DogWalkNewRecordingScreen2"));
            var linkmap_step_2 = newRecordingMapScreen_step2.createUiInjectionLinkMap();
            linkmap_step_2.setupButton("CancelButton", (_) => {
                spotManager.searchQRCode(false);
                enableButton(presenterMap, "RecordButton", true);
                newRecordingMapScreen_step2.aEx_destroy();
            });
            this.searchQRCodeToRecord((detectedQRCodes) => {
                if (detectedQRCodes.Count == 0) {
                    return;
                }
                spotManager.searchQRCode(false);
                newRecordingMapScreen_step2.aEx_destroy();
                this.showNewRecordingUI_Step3(prefab,
                   detectedQRCodes);
            });
        }

        /// <summary>
        /// Screen 3 closes the controls panel and lists the detected codes one per line, so codes 3
        /// and 7 show on two lines. Cancel re-enables RecordButton and restores its idle style.
        /// </summary>
        private void showNewRecordingUI_Step3(GameObject prefab, List<int> detectedQRCodes) {
            EventBus.Broadcast(EVENT_BOTTOM_MENU, EVENT_BOTTOM_MENU_CONTROLS, false);
            GameObject newRecordingMapScreen_step3 = prefab.aEx_addChild(
                IO.loadPrefab(
                    $"DogWalkNewRecordingAssets/DogWalkNewRecordingScreen3"));
            var linkmap_step3 = newRecordingMapScreen_step3.createUiInjectionLinkMap();
            linkmap_step3.setupButton("CancelButton", (_) => {
                enableButton(presenterMap, "RecordButton", true);
                this.enableRecordButton(false);
                newRecordingMapScreen_step3.aEx_destroy();
            });
            linkmap_step3.setupButton("ContinueButton", (_) => {
                newRecordingMapScreen_step3.aEx_destroy();
                showNewRecordingUI_Step4(prefab, detectedQRCodes);
            });
            linkmap_step3.setupText("QRCodeDetected-Text-Value",
                string.Join("\n", detectedQRCodes.Map(it => it.ToString())));
        }

        /// <summary>
        /// Screen 4 collects the map name. Both input callbacks store the text in mapName; the
        /// validator reports whether it is non-empty, and the second callback makes Start usable.
        /// Start re-checks for an empty name and shows a toast instead of proceeding.
        /// </summary>
        private void showNewRecordingUI_Step4(GameObject prefab, List<int> detectedQRCodes) {
            GameObject newRecordingMapScreen_step4 = prefab.aEx_addChild(
                IO.loadPrefab(
                    $"DogWalkNewRecordingAssets/DogWalkNewRecordingScreen4"));
            var newmap_step_4 = newRecordingMapScreen_step4.createUiInjectionLinkMap();
            string mapName = "";
            newmap_step_4.setupInputField("NewRecording-NewMapName-InputField", "",
                (input) => {
                    mapName = input;
                    return !mapName.isNullOrEmpty();
                },
                (text) => {
                    mapName = text;
                    newmap_step_4.getTargetComp<Button>("StartRecordingButton").interactable = true;
                });
            // Back rebuilds screen 3 from the same detected codes.
            newmap_step_4.setupButton("BackButton", (_) => {
                newRecordingMapScreen_step4.aEx_destroy();
                this.showNewRecordingUI_Step3(prefab,
                   detectedQRCodes);
            });
            newmap_step_4.setupButton("StartRecordingButton", (_) => {
                if (mapName.isNullOrEmpty()) {
                    Toast.show(Tex.t($"Please enter a map name"), 16, 1.5f, false);
                    return;
                }
                this.enableButtonInteractable("RecordButton", true);
                // In the tutorial, recording starts only after the waypoint tips, and the controls
                // panel is reopened first.
                if (tutorialStarted) {
                    DogWalkFirstTimeTips.showPlacingWaypointTipsScreen(floorplanHud, () => {
                        EventBus.Broadcast(EVENT_BOTTOM_MENU, EVENT_BOTTOM_MENU_CONTROLS, true);
                        this.startRecordingProcess(newRecordingMapScreen_step4, mapName);
                    });
                } else {
                    this.startRecordingProcess(newRecordingMapScreen_step4, mapName);
                }
            });
        }

        /// <summary>
        /// Starts recording on the robot. On failure a dialog shows the error, and closing it
        /// re-enables RecordButton while screen 4 stays open. On success screen 4 closes and the
        /// controller switches to its recording state with Play locked.
        /// </summary>
        private void startRecordingProcess(GameObject newRecordingMapScreen_step4, string mapName) {
            startRecording(mapName, (error) => {
                if (error != null) {
                    DialogBoxOverlayV2.showError(Tex.t($"Failed to start recording"), error.message,
                        Tex.t($"Close"), () => {
                            enableButton(presenterMap, "RecordButton", true);
                        });
                    return;
                }

                // record start date
                startRecordingDate = System.DateTime.Now; // track time spent

                newRecordingMapScreen_step4.aEx_destroy();
                this.enableRecordButton(true);
                this.isRecording = true;
                enableButton(presenterMap, "PlayButton", false);
                presenterMap.getGameObject("DogwalkBottomController").aEx_SetActive(true);
                presenterMap.getTargetComp<Button>("ModeButton").interactable = true;
                presenterMap.getTargetComp<Button>("SpeedButton").interactable = true;
            });
        }

        /// <summary>
        /// Loads the mode icons from exact resource paths each time the controller is built.
        /// </summary>
        private void loadSpotSprites() {
            sitIcon = IO.loadAsset<Sprite>(new FileX(
                JWResourceConsts.ic_spot_sit, useExactFilePath: true));
            stayIcon = IO.loadAsset<Sprite>(new FileX(
                JWResourceConsts.ic_spot_stay, useExactFilePath: true));
            walkIcon = IO.loadAsset<Sprite>(new FileX(
                JWResourceConsts.ic_spot_walk, useExactFilePath: true));
            stairsIcon = IO.loadAsset<Sprite>(new FileX(
                JWResourceConsts.ic_spot_stairs, useExactFilePath: true));
        }

        /// <summary>
        /// Each mode button only broadcasts its EVENT_MODE_POPUP value. The parameter shadows the
        /// presenterMap field, and callers pass that field.
        /// </summary>
        private void setupWalkingModePanel(UiInjectionLinkMap presenterMap) {
            presenterMap.setupButton("SitButton", (_) => {
                EventBus.Broadcast(EVENT_MODE_POPUP, EVENT_MODE_POPUP_SIT);
            });
            presenterMap.setupButton("StayButton", (_) => {
                EventBus.Broadcast(EVENT_MODE_POPUP, EVENT_MODE_POPUP_STAY);
            });
            presenterMap.setupButton("WalkButton", (_) => {
                EventBus.Broadcast(EVENT_MODE_POPUP, EVENT_MODE_POPUP_WALK);
            });
            presenterMap.setupButton("StairsButton", (_) => {
                EventBus.Broadcast(EVENT_MODE_POPUP, EVENT_MODE_POPUP_STAIRS);
            });
            presenterMap.setupButton("SelfRightButton", (_) => {
                EventBus.Broadcast(EVENT_MODE_POPUP, EVENT_MODE_POPUP_SELFRIGHT);
            });
        }

        /// <summary>
        /// Both listeners are registered with the controller prefab as their owner. The mode
        /// listener closes the mode panel, then per mode sets the right joystick art and arc
        /// movement, sends the robot command and updates the bottom mode icon and label.
        /// </summary>
        private void addEventListeners(GameObject prefab) {
            EventBus.AddEventListener<string>(prefab, EVENT_MODE_POPUP, (modePopup) => {
                presenterMap.getGameObject("ModePanel").aEx_SetActive(false);
                switch (modePopup) {
                    case EVENT_MODE_POPUP_SIT:
                        // Sit, Stay and Self-right use the straight arrows art; Walk and Stairs
                        // switch to the half-circle art with arc movement.
                        rightJoystickBack.sprite = joystickBackArrowsSprite;
                        presenterMap.getTargetComp<JoystickV2>("RightJoystick").moveOnArc = false;
                        sitAction();
                        spotManager.stairsMode(false);
                        presenterMap.getTargetComp<Image>("BottomModeIcon").sprite = this.sitIcon;
                        presenterMap.setupTextLocalized("BottomModeText", "Sit");
                        break;
                    case EVENT_MODE_POPUP_STAY:
                        rightJoystickBack.sprite = joystickBackArrowsSprite;
                        presenterMap.getTargetComp<JoystickV2>("RightJoystick").moveOnArc = false;
                        standAction();
                        spotManager.stairsMode(false);
                        presenterMap.getTargetComp<Image>("BottomModeIcon").sprite = this.stayIcon;
                        presenterMap.setupTextLocalized("BottomModeText", "Stay");
                        break;
                    case EVENT_MODE_POPUP_WALK:
                        rightJoystickBack.sprite = joystickBackHalfCircleSprite;
                        presenterMap.getTargetComp<JoystickV2>("RightJoystick").moveOnArc = true;
                        spotManager.stairsMode(false);
                        spotManager.setWalkMode(true);
                        presenterMap.getTargetComp<Image>("BottomModeIcon").sprite = this.walkIcon;
                        presenterMap.setupTextLocalized("BottomModeText", "Walk");
                        JoystickV2 joy1 = presenterMap.getTargetComp<JoystickV2>("LeftJoystick");
                        JoystickV2 joy2 = presenterMap.getTargetComp<JoystickV2>("RightJoystick");
                        // Walk re-binds both joystick delegates to the current prefab's joysticks.
                        spotManager.setJoysticks(() => joy1.GetInputDirection(), () => joy2.GetInputDirection());
                        break;
                    case EVENT_MODE_POPUP_STAIRS:
                        rightJoystickBack.sprite = joystickBackHalfCircleSprite;
                        presenterMap.getTargetComp<JoystickV2>("RightJoystick").moveOnArc = true;
                        spotManager.stairsMode(true);
                        spotManager.setWalkMode(true);
                        presenterMap.getTargetComp<Image>("BottomModeIcon").sprite = this.stairsIcon;
                        presenterMap.setupTextLocalized("BottomModeText", "Stairs");
                        // Stairs also drops the speed to 0.33 through slowButtonClicked.
                        slowButtonClicked();
                        break;
                    case EVENT_MODE_POPUP_SELFRIGHT:
                        rightJoystickBack.sprite = joystickBackArrowsSprite;
                        presenterMap.getTargetComp<JoystickV2>("RightJoystick").moveOnArc = false;
                        selfRightAction();
                        spotManager.stairsMode(false);
                        // Self-right shows the sit icon and the Sit label.
                        presenterMap.getTargetComp<Image>("BottomModeIcon").sprite = this.sitIcon;
                        presenterMap.setupTextLocalized("BottomModeText", "Sit");
                        break;
                }
            });
            // Bottom menu listener: the chosen panel takes the opened flag and the other two
            // close, so at most one panel shows at a time; the icon colors follow the same rule.
            EventBus.AddEventListener<string, bool>(prefab, EVENT_BOTTOM_MENU, (bottomMode, opened) => {
                switch (bottomMode) {
                    case EVENT_BOTTOM_MENU_CONTROLS:
                        // Tutorial hand-off: while the controls tooltip is showing, opening or
                        // closing controls swaps it for the record tooltip.
                        if (presenterMap.getGameObject("TooltipControllButtom").activeInHierarchy) {
                            presenterMap.getGameObject("TooltipControllButtom").aEx_SetActive(false);
                            presenterMap.getGameObject("TooltipRecordButton").aEx_SetActive(true);
                        }
                        presenterMap.getGameObject("ModePanel").aEx_SetActive(false);
                        presenterMap.getGameObject("SpeedModePanel").aEx_SetActive(false);
                        presenterMap.getGameObject("ControlsModePanel").aEx_SetActive(opened);

                        this.switchIconColor("ControlsButton", "Icon-Controls-Button", "Text-Controls-Button", opened);
                        this.switchIconColor("ModeButton", "BottomModeIcon", "BottomModeText", false);
                        this.switchIconColor("SpeedButton", "Icon-Speed-Button", "Text-Speed-Button", false);
                        break;
                    case EVENT_BOTTOM_MENU_MODE:
                        presenterMap.getGameObject("ModePanel").aEx_SetActive(opened);
                        presenterMap.getGameObject("SpeedModePanel").aEx_SetActive(false);
                        presenterMap.getGameObject("ControlsModePanel").aEx_SetActive(false);

                        this.switchIconColor("ControlsButton", "Icon-Controls-Button", "Text-Controls-Button", false);
                        this.switchIconColor("ModeButton", "BottomModeIcon", "BottomModeText", opened);
                        this.switchIconColor("SpeedButton", "Icon-Speed-Button", "Text-Speed-Button", false);
                        break;
                    case EVENT_BOTTOM_MENU_SPEED:
                        presenterMap.getGameObject("ModePanel").aEx_SetActive(false);
                        presenterMap.getGameObject("SpeedModePanel").aEx_SetActive(opened);
                        presenterMap.getGameObject("ControlsModePanel").aEx_SetActive(false);

                        this.switchIconColor("ControlsButton", "Icon-Controls-Button", "Text-Controls-Button", false);
                        this.switchIconColor("ModeButton", "BottomModeIcon", "BottomModeText", false);
                        this.switchIconColor("SpeedButton", "Icon-Speed-Button", "Text-Speed-Button", opened);

                        // Speed applies the current slider value at once, then clears the slider's
                        // runtime listeners before adding one, so repeated opens leave a single
                        // listener.
                        spotManager.setSpeed(presenterMap.getGameObject("SpeedSlider").GetComponent<UnityEngine.UI.Slider>().value);
                        presenterMap.getGameObject("SpeedSlider").GetComponent<UnityEngine.UI.Slider>().onValueChanged.RemoveAllListeners();
                        presenterMap.getGameObject("SpeedSlider").GetComponent<UnityEngine.UI.Slider>().onValueChanged.AddListener((val) => {
                            spotManager.setSpeed((float)val);
                        });
                        break;
                }
            });
        }

        /// <summary>
        /// An opened button gets the highlight background with inverted icon and text colors; a
        /// closed one gets the reverse.
        /// </summary>
        private void switchIconColor(string buttonName, string imageName, string textName, bool opened) {
            this.presenterMap.getTargetComp<Button>(buttonName).gameObject.GetComponent<ThemeColorEnforcer>().selectedColor = (opened ? ThemeColorEnforcer.MaterialColorElem.WhiteHighEmphasis : ThemeColorEnforcer.MaterialColorElem.BlackDisabled);
            this.presenterMap.getTargetComp<Image>(imageName).gameObject.GetComponent<ThemeColorEnforcer>().selectedColor = (opened ? ThemeColorEnforcer.MaterialColorElem.BlackDisabled : ThemeColorEnforcer.MaterialColorElem.WhiteHighEmphasis);
            this.presenterMap.getTargetComp<Text>(textName).gameObject.GetComponent<ThemeColorEnforcer>().selectedColor = (opened ? ThemeColorEnforcer.MaterialColorElem.BlackDisabled : ThemeColorEnforcer.MaterialColorElem.WhiteHighEmphasis);
        }

        /// <summary>
        /// Ends an autonomous-walk attempt: clears isAutoWalking and restores the Play button.
        /// </summary>
        void resetAutoWalking()
        {
            this.isAutoWalking = false;
            this.changeButtonColorTopLeft(this.presenterMap, "PlayButton", "PlayButtonIcon", false);
            enableButton(presenterMap, "PlayButton", true);
        }

        /// <summary>
        /// Both QR wrappers start scanning with the same call. The callback may fire with an empty
        /// list, which the callers skip while scanning continues.
        /// </summary>
        private void searchQRCodeToWalk(Action<List<int>> onQRCodeToWalkDetected) {
            spotManager.searchQRCode(true, 
                (detectedQRCodes) => {
                    onQRCodeToWalkDetected(detectedQRCodes);
                });
        }

        private void searchQRCodeToRecord(Action<List<int>> onQRCodeDetected) {
            spotManager.searchQRCode(true, 
                (detectedQRCodes) => {
                    onQRCodeDetected(detectedQRCodes);
                });
        }

        /// <summary>
        /// Wraps stopRecording in a progress screen. The time since startRecordingDate is truncated
        /// to whole seconds, so 125.7 s sends MissionRecordingTimeInSeconds=125, and it is sent
        /// whether or not stopping failed. On success onFinished gets the map name.
        /// </summary>
        private void finishRecording(Action<string> onFinished) {
            ProgressScreen.showProgress("Finish_Recording", 0, true, Tex.t($"Finalizing recording,\n please wait..."));

            spotManager.stopRecording((RobotMap map, BotError err) => {
                var timeSpentRecoding = System.DateTime.Now - startRecordingDate;
                // send event to dashboard with time spent recording

                BotManager.shared().addInfoToMetricsAsync("MissionRecordingTimeInSeconds" + "=" + (int)timeSpentRecoding.TotalSeconds);

                ProgressScreen.showProgress("Finish_Recording", 100, true, Tex.t($"Finalizing recording,\n please wait..."));
                if (err != null) {
                    Toast.show(err.message, 16, 4f, false);
                } else {
                    onFinished?.Invoke(map.getDogWalkMap().name);
                }
            });
        }

        //START: Handle events

        private void startRecording(string mapName, Action<BotError> onRecordingStarted) {
            // Passed through as the fiducial size argument of startRecording.
            int fiducialSize = 1;

            this.spotManager.startRecording(mapName, fiducialSize, (err) => {
                onRecordingStarted?.Invoke(err);
            });
        }

        /// <summary>
        /// Two-step emergency stop: the first press sends Stand and pauses the walk, arming the
        /// flag. The next press from either E-stop button clears the flag and calls the real eStop.
        /// </summary>
        private void estopButtonClicked() {
            if (this.wasEstopClickedOnce) {
                this.wasEstopClickedOnce = false;
                this.triggerRealEstop();
            }
            else {
                this.wasEstopClickedOnce = true;
                this.spotManager.doSpotCommand(SpotCommands.Stand);
                this.spotManager.pauseWalk();
            }
        }

        void triggerRealEstop() {
            this.spotManager.eStop((error) => {
                if (error != null) {
                    Log.e("EStop cut Error: " + error);
                }
            });
        }

        /// <summary>
        /// Reports a single result: the control error if control failed, otherwise the result of
        /// powering on afterwards.
        /// </summary>
        private void establishSpotControl(Action<BotError> onSpotConnected) {
            this.spotManager.establishControl(async (error) => {
                if (error == null) {
                    BotError err = await this.spotManager.powerOnOff(true);
                    onSpotConnected?.Invoke(err);
                }
                else {
                    Log.e("EstablishControl Error: " + error);
                    onSpotConnected?.Invoke(error);
                }
            });
        }

        /// <summary>
        /// Fixed values passed to setSpeed: 0.33 here, 0.66 for medium and 1 for fast.
        /// </summary>
        private void slowButtonClicked() {
            this.spotManager.setSpeed(0.33f);
        }

        private void mediumButtonClicked() {
            this.spotManager.setSpeed(0.66f);
        }

        private void fastButtonClicked() {
            this.spotManager.setSpeed(1f);
        }

        /// <summary>
        /// The command is not awaited by callers; failures are only logged.
        /// </summary>
        private async void sitAction() {
            BotError err = await this.spotManager.doSpotCommand(SpotCommands.Sit);
            if (err != null) {
                Log.e("Sit Command Error: " + err);
            }
        }
        private async void selfRightAction() {
            BotError err = await this.spotManager.doSpotCommand(SpotCommands.SelfRight);
            if (err != null) {
                Log.e("SelfRight Command Error: " + err);
            }
        }
        /// <summary>
        /// Walk mode is turned off before the Stand command is sent.
        /// </summary>
        private async void standAction() {
            this.spotManager.setWalkMode(false);
            await this.spotManager.doSpotCommand(SpotCommands.Stand);
        }
        //END: handle events

        private void enableRecordButton(bool enable) {
            // Active recording gives a white icon on a filled rectangle in the hex color with no
            // outline; idle gives the icon in that color, the outline drawn and the fill off.
            var recordColor = enable ? Color.white : ColorUtil.HexToColor("#F63719");
            presenterMap.getTargetComp<Text>("RecordButtonIcon").color = recordColor;

            presenterMap.getTargetComp<Text>("RecordButtonIcon").gameObject.aEx_GetParent().GetComponent<Rectangle>().ShapeProperties.DrawFill = enable;
            presenterMap.getTargetComp<Text>("RecordButtonIcon").gameObject.aEx_GetParent().GetComponent<Rectangle>().ShapeProperties.DrawOutline = !enable;
            presenterMap.getTargetComp<Text>("RecordButtonIcon").gameObject.aEx_GetParent().GetComponent<Rectangle>().ShapeProperties.FillColor =
                enable ? ColorUtil.HexToColor("#F63719") : Color.white;
            // Rebuilds the shape mesh so the changed properties show.
            presenterMap.getTargetComp<Text>("RecordButtonIcon").gameObject.aEx_GetParent().GetComponent<Rectangle>().ForceMeshUpdate();
        }

        /// <summary>
        /// Active look shared by the top buttons: usable with a white outline, a filled rectangle
        /// and a black icon. Inactive means disabled with the fixed outline color, no fill and a
        /// white icon.
        /// </summary>
        private void changeButtonColorTopLeft(UiInjectionLinkMap presenterMap, string buttonName, string iconName, bool enable)
        {
            enableButton(presenterMap, buttonName, enable);
            this.fillDrawColorRectangle(presenterMap, buttonName, enable);
            presenterMap.getTargetComp<Text>(iconName).color = enable ? Color.black : Color.white;
        }

        private void fillDrawColorRectangle(UiInjectionLinkMap presenterMap, string rectangleButtonName, bool enable)
        {
            var rect = presenterMap.getTargetComp<Button>(rectangleButtonName).gameObject.GetComponent<Rectangle>();
            rect.ShapeProperties.DrawFill = enable;
            rect.ForceMeshUpdate();
        }

        /// <summary>
        /// Applies one value to Record, Play, Battery, EStop and Connect; despite the name, passing
        /// true enables them.
        /// </summary>
        private void disableButtonsOnStart(UiInjectionLinkMap presenterMap, bool enable)
        {
            enableButton(presenterMap, "RecordButton", enable);
            enableButton(presenterMap, "PlayButton", enable);
            enableButton(presenterMap, "BatteryButton", enable);
            enableButton(presenterMap, "EStopButton", enable);
            enableButton(presenterMap, "ConnectButton", enable);
        }

        /// <summary>
        /// Changes only interactable and leaves the outline color as enableButton last set it.
        /// </summary>
        private void enableButtonInteractable(string buttonName, bool interactable)
        {
            presenterMap.getTargetComp<Button>(buttonName).interactable = interactable;
        }

        /// <summary>
        /// Sets interactable and the outline together: white when enabled, the fixed hex color
        /// otherwise.
        /// </summary>
        private static void enableButton(UiInjectionLinkMap presenterMap, string buttonName, bool enable)
        {
            presenterMap.getTargetComp<Button>(buttonName).interactable = enable;
            var buttonColor = enable ? Color.white : ColorUtil.HexToColor("898989");
            presenterMap.getTargetComp<Button>(buttonName).gameObject.GetComponent<Rectangle>().ShapeProperties.OutlineColor = buttonColor;
            presenterMap.getTargetComp<Button>(buttonName).gameObject.GetComponent<Rectangle>().ForceMeshUpdate();
        }

        /// <summary>
        /// Flips the active state of the button's parent object.
        /// </summary>
        private void toogleButtonParentGameObject(string buttonName)
        {
            presenterMap.getTargetComp<Button>(buttonName).gameObject.aEx_GetParent().aEx_SetActive(!presenterMap.getTargetComp<Button>(buttonName).gameObject.aEx_GetParent().activeInHierarchy);
        }

        /// <summary>
        /// Fill on gives the child text the Neutral theme color; fill off gives WhiteHighEmphasis.
        /// </summary>
        private void changeRectangleButtonColor(string rectangleButtonName, bool drawFill)
        {
            var rect = presenterMap.getTargetComp<Button>(rectangleButtonName).gameObject;
            rect.GetComponent<Rectangle>().ShapeProperties.DrawFill = drawFill;
            rect.GetComponent<Rectangle>().ForceMeshUpdate();
            presenterMap.getTargetComp<Button>(rectangleButtonName).gameObject.GetComponentInChildren<Text>().gameObject.GetComponent<ThemeColorEnforcer>().selectedColor = drawFill ? ThemeColorEnforcer.MaterialColorElem.Neutral : ThemeColorEnforcer.MaterialColorElem.WhiteHighEmphasis;
        }

        /// <summary>
        /// Unlike dogWalkButtonCanBeEnabled, this does not check write permission.
        /// </summary>
        internal void enableDogWalkButton() {
            floorplanHud.map.getGameObject("DogWalk").aEx_SetActive(this.floorplanHud.projectHasDogwalkPlan() || SystemHelper.isRunningInUnityEditor());
        }


        /// <summary>
        /// Two one-second waits, so onDone runs about two seconds later in scaled time.
        /// </summary>
        private IEnumerator Wait2Seconds(Action onDone) {
            for (int cnt = 2; cnt > 0; cnt--) {
                yield return new WaitForSeconds(1f);
            }

            onDone?.Invoke();
        }

        private IEnumerator RunProgressTestCountdown(Action onDone)
        {
            // Broadcasts steps 1 through 20 with the total 20, one every 0.1 s, then runs onDone
            // after about two seconds.
            for (int cnt = 1; cnt <= 20; cnt++)
            {
                EventBus.Broadcast<int, int>(EVENT_DOGWALK_INPROGRESS, cnt, 20);
                yield return new WaitForSeconds(0.1f);
            }

            onDone?.Invoke();
        }
    }
}
