/*
 * Builds a screen where the user picks a 360 camera model from a dropdown, reads that model's
 * setup instructions and connects to it. Each dropdown handler stores a connection-type string and
 * an IP in instance fields, which the connect button later passes to the static
 * connectOscIfNeeded. That method reuses, reactivates or recreates the connection held by
 * Cam360Manager, connects if needed, and then runs OnCamConnectedAction. OnCamConnectedAction
 * shows camera errors, broadcasts the connect event, may show an HDR info screen and finally calls
 * the caller's callback. The screen also retries connecting when the app regains focus and, on
 * Android, warns when the internet comes through the phone network.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using UcGoogleAnalytics;
using UcHoloplayer;
using UcJobWalk.Osc;
using UcRest;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using GalroLia;
using GalroLia.Osc;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using Util = RenraVo.SimpleUi.Util;
using static RenraVo.SimpleUi.UI.DropdownExt;

namespace UcJobWalk
{
    /// <summary>
    /// Screen object whose state lives in its fields. createUi must run first, because every
    /// handler relies on uiMap and the containers it fills in.
    /// </summary>
    public class ConnectCamInfoUIV3 : UiScreen
    {
        /// <summary>
        /// Instruction panels, one per camera model, looked up from the prefab in createUi.
        /// DisableAllDesctiprions hides all of them, and each model handler then shows its own
        /// panel, so at most one is visible at a time.
        /// </summary>
        private GameObject thetaVVertContainer;
        private GameObject thetaSVertContainer;
        private GameObject gearVertContainer;
        private GameObject gear17VertContainer;
        private GameObject irisVertContainer;
        private GameObject lgVertContainer;
        private GameObject bublVertContainer;

        private GameObject instaProVertContainer;
        private GameObject instaOneVertContainer;
        private GameObject instaOneRVertContainer;

        private GameObject fly360VertContainer;
        private GameObject virbVertContainer;

        /// <summary>
        /// Callback run with the screen once a camera is connected, passed on to every connect
        /// call.
        /// </summary>
        private Action<SimpleUiScreen> onConnectedAction;
        private Action onScreenCanceled;
        /// <summary>
        /// Read only in createUi, where it triggers a single vibration.
        /// </summary>
        private bool isContiniousCaptureActive;

        private GameObject thetaSCVertContainer;

        private Button connectButton;
        private const int DROPDOWN_ITEM_HEIGHT = 40;
        private GameObject uiGo;
        private UiInjectionLinkMap uiMap;
        /// <summary>
        /// IP for the selected model, or null for models connected by type alone. It is read when
        /// the connect button is clicked, not when a model is selected.
        /// </summary>
        private string selectedDeviceIP = "";
        /// <summary>
        /// Connection-type string, compared against connection.connectionType() in
        /// connectOscIfNeeded to decide whether the current connection can be reused.
        /// </summary>
        private string selectedDevice = "osc connection";
        /// <summary>
        /// Used only for button clicks. It doubles the default timeout that the focus and startup
        /// connects use.
        /// </summary>
        private int onConnectClickTimeout = OscApiV2.DEFAULT_TIMEOUT * 2;

        public ConnectCamInfoUIV3(Action<SimpleUiScreen> onCamConnectedAction, Action onScreenCanceled = null, bool isContiniousCaptureActive = false)
        {
            onConnectedAction = onCamConnectedAction;
            this.onScreenCanceled = onScreenCanceled;
            this.isContiniousCaptureActive = isContiniousCaptureActive;
        }
        
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
			if (isContiniousCaptureActive)
			{
				CommandDeviceVibrate.vibrateOnce();
			}
            // Matches the IP of the first dropdown item, which setupDropdown selects, so the field
            // is consistent even before any handler runs.
            selectedDeviceIP = "192.168.1.1";

            // Every later lookup goes through uiMap by element name, so the names used below must
            // exist in this prefab.
            uiGo = target.aEx_addChild(Util.IO.loadPrefab("ConnectCamInfoUIV4"));
            uiMap = uiGo.createUiInjectionLinkMap();
            // The cellular-internet warning is only scheduled on Android.
            if (SystemHelper.isAndroid())
            {
                checkIfInetViaCellular(ui);
            }

            // Each per-model button only opens the system Wi-Fi settings. The camera choice itself
            // comes from the dropdown.
            uiMap.setupButton("button-ThetaV", a => ShareHelper.openWifiSettings());
            uiMap.setupButton("button-ThetaS", a => ShareHelper.openWifiSettings());
            uiMap.setupButton("button-ThetaSC", a => ShareHelper.openWifiSettings());
            uiMap.setupButton("button-Gear", a => ShareHelper.openWifiSettings());
            uiMap.setupButton("button-Gear2017", a => ShareHelper.openWifiSettings());
            uiMap.setupButton("button-Iris360", a => ShareHelper.openWifiSettings());
            uiMap.setupButton("button-LG360", a => ShareHelper.openWifiSettings());
            uiMap.setupButton("button-BulbCam", a => ShareHelper.openWifiSettings());
            uiMap.setupButton("button-Fly360", a => ShareHelper.openWifiSettings());
            uiMap.setupButton("button-Virb", a => ShareHelper.openWifiSettings());
            uiMap.setupButton("button-InstaPro", a => ShareHelper.openWifiSettings());
            uiMap.setupButton("button-InstaOne", a => ShareHelper.openWifiSettings());
            uiMap.setupButton("button-InstaOneR", a => ShareHelper.openWifiSettings());
            uiMap.setupButton("insta360-button-link", a => ShareHelper.openUrl(Constants.insta360FirmwareLink, false));

            // These panels must be fetched before setupDropdown runs, because it invokes the first
            // item's handler, and that handler calls DisableAllDesctiprions on them.
            thetaVVertContainer = uiMap.getTargetComp<GameObject>("vp-ThetaV");
            thetaSVertContainer = uiMap.getTargetComp<GameObject>("vp-ThetaS");
            thetaSCVertContainer = uiMap.getTargetComp<GameObject>("vp-ThetaSC");
            gearVertContainer = uiMap.getTargetComp<GameObject>("vp-Gear");
            gear17VertContainer = uiMap.getTargetComp<GameObject>("vp-Gear2017");
            irisVertContainer = uiMap.getTargetComp<GameObject>("vp-Iris360");
            lgVertContainer = uiMap.getTargetComp<GameObject>("vp-LG360");
            bublVertContainer = uiMap.getTargetComp<GameObject>("vp-BulbCam");
            fly360VertContainer = uiMap.getTargetComp<GameObject>("vp-Fly360");
            instaProVertContainer = uiMap.getTargetComp<GameObject>("vp-InstaPro");
            instaOneVertContainer = uiMap.getTargetComp<GameObject>("vp-InstaOne");
            instaOneRVertContainer = uiMap.getTargetComp<GameObject>("vp-InstaOneR");
            virbVertContainer = uiMap.getTargetComp<GameObject>("vp-Virb");

            // Besides building the dropdown, this disconnects any existing camera connection and
            // applies the first item's selection.
            setupDropdown(f);

            // The hint rows next to the Wi-Fi buttons are shown only when opening Wi-Fi settings
            // is supported on this platform.
            uiMap.getTargetComp<GameObject>("hp-ThetaV").SetActive(ShareHelper.isOpenWifiSettingsSupported());
            uiMap.getTargetComp<GameObject>("hp-ThetaS").SetActive(ShareHelper.isOpenWifiSettingsSupported());
            uiMap.getTargetComp<GameObject>("hp-ThetaSC").SetActive(ShareHelper.isOpenWifiSettingsSupported());
            uiMap.getTargetComp<GameObject>("hp-Gear").SetActive(ShareHelper.isOpenWifiSettingsSupported());
            uiMap.getTargetComp<GameObject>("hp-Gear2017").SetActive(ShareHelper.isOpenWifiSettingsSupported());
            uiMap.getTargetComp<GameObject>("hp-Iris360").SetActive(ShareHelper.isOpenWifiSettingsSupported());
            uiMap.getTargetComp<GameObject>("hp-LG360").SetActive(ShareHelper.isOpenWifiSettingsSupported());
            uiMap.getTargetComp<GameObject>("hp-BulbCam").SetActive(ShareHelper.isOpenWifiSettingsSupported());
            uiMap.getTargetComp<GameObject>("hp-Fly360").SetActive(ShareHelper.isOpenWifiSettingsSupported());
            uiMap.getTargetComp<GameObject>("hp-InstaPro").SetActive(ShareHelper.isOpenWifiSettingsSupported());
            uiMap.getTargetComp<GameObject>("hp-InstaOne").SetActive(ShareHelper.isOpenWifiSettingsSupported());
            uiMap.getTargetComp<GameObject>("hp-InstaOneR").SetActive(ShareHelper.isOpenWifiSettingsSupported());
            uiMap.getTargetComp<GameObject>("hp-Virb").SetActive(ShareHelper.isOpenWifiSettingsSupported());

            uiMap.setupTextLocalized("ButtonConnectText", "Continue with Ricoh Theta V");
            // connectButton is assigned only here, after setupDropdown has run. The default item's
            // handler must therefore not use connectButton; the Theta V handler sets the label
            // through uiMap instead.
            connectButton = uiMap.getTargetComp<Button>("button-connect");
            Text connectButtonText = uiMap.getTargetComp<Text>("ButtonConnectText");
            // The button stays disabled while a connect is in progress. Only the not-found
            // callback re-enables it and restores its label.
            uiMap.setupButton("button-connect", a =>
            {
                connectButton.interactable = false;
                // The label is captured at click time, so the restored text is that of the model
                // selected when the user clicked, not the initial one.
                string oldButtonText = connectButtonText.text;
                connectButtonText.text = "Connecting...".t();
                // Passing a non-null onCamNotFound makes connectOscApi take its single-retry
                // branch, so the user gets quick feedback. The button's longer timeout is passed
                // along too.
                connectOscIfNeeded(ui, onConnectedAction, selectedDevice, (() =>
                {
                    Toast.show("No camera connected to Wi-Fi!".t(), 3);
                    connectButton.interactable = true;
                    uiMap.setupText("ButtonConnectText", oldButtonText);
                }), selectedDeviceIP, onConnectClickTimeout);
            });
            
            //make sure that app goes back to fullscreen after devices settings were opened
            target.AddComponent<RenraVo.SimpleUi.Controls.LifecycleListener>().setup(() =>
            {
                // The first callback turns fullscreen off and subscribes to the focus event; the
                // second turns fullscreen back on and unsubscribes. Both are keyed by this, so the
                // removal matches the registration.
                Screen.fullScreen = false;
                EventBus.AddEventListener<bool>(this, "onAppFocusStateChange", (isAppPaused) =>
                {
                    // The connect runs only when the event reports false. It passes no IP and no
                    // not-found callback, so connectOscApi uses its 100 branch with the default
                    // timeout.
                    if (!isAppPaused)
					{
						connectOscIfNeeded(ui, onConnectedAction, selectedDevice);
					}
                });
            }, (() =>
            {
                Screen.fullScreen = true;
                EventBus.RemoveEventListener(this, "onAppFocusStateChange");
            }));

            // On cancel, the camera connection is torn down before the caller is notified.
            // Returning true is handed back to OnCancelListener.
            target.AddComponent<OnCancelListener>().onCancel = () =>
            {
                disconnectOscApi();
                onScreenCanceled.InvokeIfNotNull();
                return true;
            };

			//delay this because prefab viewpoint loading (DOTween async) could overwrite changes
			//can happen because OpenRequest is sending http request in between => context switch
			target.execOnNextUpdate(() => connectOscForceRestart(onConnectedAction, selectedDevice, ui));
        }

        /// <summary>
        /// Destroys whatever connection Cam360Manager currently reports.
        /// </summary>
        public static void disconnectOscApi()
        {
            Cam360Manager.destroyInstance(Cam360Manager.getConnection());
        }

        /// <summary>
        /// Recreates cam instance and connects to it again.
        /// </summary>
        public static void connectOscForceRestart(Action<RenraVo.SimpleUi.SimpleUiScreen> onConnectedAction, string selectedDevice, RenraVo.SimpleUi.SimpleUiScreen ui = null, Action onCamNotFound = null, string selectedDeviceIP = "")
        {
            //restart osc connection
            var connection = Cam360Manager.getConnection();
            // An existing connection is destroyed; otherwise a new one of the selected type is
            // created. Either way, connectOscIfNeeded reads the connection from Cam360Manager
            // again and works from there.
            if (connection != null)
            {
                Cam360Manager.destroyInstance(connection);
            }
            else
            {
                connection = Cam360Manager.createNewConnection(true, selectedDevice);
            }
            connectOscIfNeeded(ui, onConnectedAction, selectedDevice, onCamNotFound, selectedDeviceIP);
        }

        /// <summary>
        /// A negative timeout means the default. There are four cases: a connection of another type
        /// is destroyed and recreated; an active one of the same type has its component enabled if
        /// needed; an inactive one is activated and enabled; and a missing one is created. Every
        /// case ends in connectOscIfNotConnected. Example: the current connection is "osc
        /// connection" and the user picks Insta360 One, which gives "instaone connection". The
        /// types differ, so a new connection is built.
        /// </summary>
        public static void connectOscIfNeeded(SimpleUiScreen ui, Action<SimpleUiScreen> onConnectedAction, string selectedDevice, Action onCamNotFound=null, string selectedDeviceIP="", int timeout=-1)
        {
            if (timeout < 0)
            {
                timeout = OscApiV2.DEFAULT_TIMEOUT;
            }
            var connection = Cam360Manager.getConnection();

			if (connection != null)
            {
                // This is an exact string comparison, so the type strings set by the handlers must
                // match what connectionType() returns.
                if (connection.connectionType() != selectedDevice)
                {
                    connection.gameObject().aEx_destroy();
                    connection = Cam360Manager.createNewConnection(true, selectedDevice);
                    // New connections are both activated and have their MonoBehaviour enabled
                    // before connecting, just as in the inactive branch below.
                    connection.gameObject().aEx_SetActive(true);
                    connection.gameObject().GetComponent<MonoBehaviour>().enabled = true;
                    connectOscIfNotConnected(connection, ui, onConnectedAction, timeout, onCamNotFound, selectedDeviceIP);
                }
                else if (connection.gameObject().activeInHierarchy)
                {
                    if (connection.gameObject().GetComponent<MonoBehaviour>().enabled)
                    {
                        connectOscIfNotConnected(connection, ui, onConnectedAction, timeout, onCamNotFound, selectedDeviceIP);
                    }
                    else
                    {
                        connection.gameObject().GetComponent<MonoBehaviour>().enabled = true;
                        connectOscIfNotConnected(connection, ui, onConnectedAction, timeout, onCamNotFound, selectedDeviceIP);
                    }
                }
                else
                {
                    connection.gameObject().aEx_SetActive(true);
                    connection.gameObject().GetComponent<MonoBehaviour>().enabled = true;
                    connectOscIfNotConnected(connection, ui, onConnectedAction, timeout, onCamNotFound, selectedDeviceIP);
                }
            }
            else
            {
                connection = Cam360Manager.createNewConnection(true, selectedDevice);
                connection.gameObject().aEx_SetActive(true);
                connection.gameObject().GetComponent<MonoBehaviour>().enabled = true;
                connectOscIfNotConnected(connection, ui, onConnectedAction, timeout, onCamNotFound, selectedDeviceIP);
            }
        }
        
        /// <summary>
        /// An already connected camera skips the connect and goes straight to the post-connect
        /// steps, with the toast suppressed.
        /// </summary>
        private static void connectOscIfNotConnected(Cam360Connection camera360, SimpleUiScreen ui, Action<SimpleUiScreen> onConnectedAction, int timeout, Action onCamNotFound=null, string selectedDeviceIP="")
        {
            if (!(camera360.isConnectedToCamera()))
            {
                connectOscApi(camera360, ui, onConnectedAction, timeout, onCamNotFound, selectedDeviceIP);
            }
            else
            {
                OnCamConnectedAction(ui, onConnectedAction, camera360, false).LogTaskErrors();
            }
        }
        
        /// <summary>
        /// With no not-found callback and no IP (the focus-regain and startup calls), 100 is passed
        /// in the argument position that the other branch fills with retries. With either one
        /// present (the connect button), a single retry is used, and the callback and IP are
        /// forwarded.
        /// </summary>
        private static void connectOscApi(Cam360Connection camera360, SimpleUiScreen ui, Action<SimpleUiScreen> onConnectedAction, int timeout, Action onCamNotFound = null, string selectedDeviceIP = "")
        {
            if (onCamNotFound == null && selectedDeviceIP.isNullOrEmpty())
            {
                camera360.connect(new Action(() =>
                {
                    OnCamConnectedAction(ui, onConnectedAction, camera360).LogTaskErrors();
                }), 100, null, null, timeout);
            }
            else
            {
                int retries = 1;
                camera360.connect(new Action(() =>
                {
                    OnCamConnectedAction(ui, onConnectedAction, camera360).LogTaskErrors();
                }), retries, onCamNotFound, selectedDeviceIP, timeout);
            }
        }

        /// <summary>
        /// The steps run in order: optional toast, then awaiting error screens, then analytics for
        /// the last camera used, then the connect broadcast. While the setting reports that the HDR
        /// info screen has not been shown, it shows that screen and waits until its callback
        /// completes the TaskCompletionSource. onConnectedAction is reached only after that
        /// callback fires.
        /// </summary>
        private static async Task OnCamConnectedAction(SimpleUiScreen ui, Action<SimpleUiScreen> onConnectedAction, Cam360Connection camera360, bool showToast = true)
        {
            if (showToast)
            {
                Toast.show("360 camera connected".t(), 16);
            }
            await OscErrorScreens.showOscErrorsToTheUser(camera360);
            camera360.SetLastCameraUsedAnalytics();
            EventBus.Broadcast(Cam360Manager.EVENT_CAM_CONNECT, true);
            
            if (!JobWalkSettings.getHDRInfoscreenShown())
            {

                TaskCompletionSource<bool> t = new TaskCompletionSource<bool>();
                HDRInfoScreenUIV2.showHDRInfoScreen(()=> t.SetResult(true));
                await t.Task;

            }
            
            onConnectedAction.InvokeIfNotNull(ui);
        }

        /// <summary>
        /// Items are added in display order, and index 0 (Theta V) is the default. The two test
        /// entries exist only in the editor or in debug mode.
        /// </summary>
        private void setupDropdown(SimpleUiFactory f)
        {
           List<Pair<Dropdown.OptionData, Action>> items = new List<Pair<Dropdown.OptionData, Action>>();
           RemoteContr remoteContr = new RemoteContr();
           
			items.Add(newDropdownItem("Ricoh Theta V / Z1 / X", () => OnThetaVClicked()));
            items.Add(newDropdownItem("Insta360 One X2/ One X", () => OnInstaOneClicked()));
            items.Add(newDropdownItem("Insta360 X3/ ONE R", () => OnInstaOneRClicked()));
            items.Add(newDropdownItem("Insta360 Pro / Pro2", () => OnInstaProClicked()));
            items.Add(newDropdownItem("Samsung Gear 360 (1st Generation)", () => OnGear360Clicked()));
            items.Add(newDropdownItem("Samsung Gear 360 2017", () => OnGear3602017Clicked()));
            items.Add(newDropdownItem("Ricoh Theta S", () => OnThetaSClicked()));
            items.Add(newDropdownItem("Ricoh Theta SC / SC2", () => OnThetaSCClicked()));
            items.Add(newDropdownItem("Garmin VIRB", () => OnVirbClicked()));
            items.Add(newDropdownItem("NCTech Iris 360", () => OnIrisClicked()));
            items.Add(newDropdownItem("LG 360 CAM", () => OnLG360Clicked()));
            items.Add(newDropdownItem("Bublcam", () => OnBublcamClicked()));
            items.Add(newDropdownItem("Fly360", () => OnFly360Clicked()));
			if (SystemHelper.isRunningInUnityEditor() || SystemHelper.isDebugModeEnabled())
			{
                items.Add(newDropdownItem("Test 360 Camera", () => OnTest360Clicked()));
                items.Add(newDropdownItem("Test 360 Insta One Camera", () => OnTest360InstaClicked()));
            }
			int indexToSelect = 0;

			// 0.6f and DROPDOWN_ITEM_HEIGHT are passed straight to the factory's dropdown builder.
			GameObject dropdown = f.newDropdown(items, indexToSelect, remoteContr, 0.6f, DROPDOWN_ITEM_HEIGHT);
            uiMap.getTargetComp<GameObject>("dropdown").aEx_addChild(dropdown);
            
            // Any leftover connection is dropped before the default selection is applied. A later
            // connect then creates a connection of the selected type.
            disconnectOscApi();
            // The default selection is applied by invoking the wrapped action directly, so it also
            // sends the analytics event, exactly like a user click.
            items[indexToSelect].second.InvokeIfNotNull();
        }

        /// <summary>
        /// Hides all thirteen model panels. Handlers call this before showing their own panel.
        /// </summary>
        private void DisableAllDesctiprions()
        {
            thetaVVertContainer.aEx_SetActive(false);
            thetaSVertContainer.aEx_SetActive(false);
            thetaSCVertContainer.aEx_SetActive(false);
            gearVertContainer.aEx_SetActive(false);
            irisVertContainer.aEx_SetActive(false);
            lgVertContainer.aEx_SetActive(false);
            gear17VertContainer.aEx_SetActive(false);
            bublVertContainer.aEx_SetActive(false);
            fly360VertContainer.aEx_SetActive(false);
            virbVertContainer.aEx_SetActive(false);

            instaProVertContainer.aEx_SetActive(false);
            instaOneVertContainer.aEx_SetActive(false);
            instaOneRVertContainer.aEx_SetActive(false);
        }

        /// <summary>
        /// Each model handler follows the same pattern: set the IP and connection type read at
        /// connect time, hide all panels, show its own, and relabel the connect button. The Ricoh,
        /// Samsung, Iris, LG and Bublcam handlers use "osc connection" with a model-specific IP.
        /// </summary>
        private void OnThetaSClicked()
        {
            selectedDeviceIP = "192.168.1.1";
			selectedDevice = "osc connection";
            DisableAllDesctiprions();
            thetaSVertContainer.aEx_SetActive(true);
            uiMap.setupTextLocalized("ButtonConnectText", "Continue with Ricoh Theta S");
        }

        private void OnThetaVClicked()
        {
            selectedDeviceIP = "192.168.1.1";
			selectedDevice = "osc connection";
            DisableAllDesctiprions();
            thetaVVertContainer.aEx_SetActive(true);
            uiMap.setupTextLocalized("ButtonConnectText", "Continue with Ricoh Theta V");
        }

        private void OnThetaSCClicked()
        {
            selectedDeviceIP = "192.168.1.1";
            selectedDevice = "osc connection";
            DisableAllDesctiprions();
            thetaSCVertContainer.aEx_SetActive(true);
            uiMap.setupTextLocalized("ButtonConnectText", "Continue with Ricoh Theta SC");
        }

        private void OnIrisClicked()
        {
            selectedDeviceIP = "10.15.1.1";
			selectedDevice = "osc connection";
            DisableAllDesctiprions();
            irisVertContainer.aEx_SetActive(true);
            uiMap.setupTextLocalized("ButtonConnectText", "Continue with Iris 360");
        }

        private void OnGear3602017Clicked()
        {
            selectedDeviceIP = "192.168.43.1";
			selectedDevice = "osc connection";
            DisableAllDesctiprions();
            gear17VertContainer.aEx_SetActive(true);
            uiMap.setupTextLocalized("ButtonConnectText", "Continue with Samsung Gear (2017)");
        }
        
        private void OnGear360Clicked()
        {
            selectedDeviceIP = "192.168.107.1";
			selectedDevice = "osc connection";
            DisableAllDesctiprions();
            gearVertContainer.aEx_SetActive(true);
            uiMap.setupTextLocalized("ButtonConnectText", "Continue with Samsung Gear (1st Generation)");
        }

        private void OnLG360Clicked()
        {
            selectedDeviceIP = "192.168.43.1";
			selectedDevice = "osc connection";
            DisableAllDesctiprions();
            lgVertContainer.aEx_SetActive(true);
            uiMap.setupTextLocalized("ButtonConnectText", "Continue with LG 360 Cam");
        }

        private void OnBublcamClicked()
        {
            selectedDeviceIP = "192.168.0.100";
			selectedDevice = "osc connection";
            DisableAllDesctiprions();
            bublVertContainer.aEx_SetActive(true);
            uiMap.setupTextLocalized("ButtonConnectText", "Continue with Bublcam");
        }

        /// <summary>
        /// Insta360 models use their own connection types and no IP. Their label is written through
        /// connectButton, which exists only once createUi has assigned it.
        /// </summary>
        private void OnInstaOneRClicked()
        {
            selectedDeviceIP = null;
			selectedDevice = "instaoner connection";
            DisableAllDesctiprions();
            instaOneRVertContainer.aEx_SetActive(true);
            connectButton.GetComponentInChildren<Text>().text = "Continue with Insta360".t();
        }


        private void OnInstaOneClicked()
        {
            selectedDeviceIP = null;
			selectedDevice = "instaone connection";
            DisableAllDesctiprions();
            instaOneVertContainer.aEx_SetActive(true);
            connectButton.GetComponentInChildren<Text>().text = "Continue with Insta360".t();
        }

        /// <summary>
        /// The test entries show no instruction panel, so after this call all panels stay hidden.
        /// </summary>
        private void OnTest360Clicked()
        {
            selectedDeviceIP = null;
			selectedDevice = "test360 connection";
            DisableAllDesctiprions();
            connectButton.GetComponentInChildren<Text>().text = "Continue with Test 360 camera".t();
        }

        private void OnTest360InstaClicked()
        {
            selectedDeviceIP = null;
			selectedDevice = "test360 insta one connection";
            DisableAllDesctiprions();
            connectButton.GetComponentInChildren<Text>().text = "Continue with Test 360 camera".t();
        }

        private void OnInstaProClicked()
        {
            selectedDeviceIP = null;
			selectedDevice = "instapro connection";
            DisableAllDesctiprions();
            instaProVertContainer.aEx_SetActive(true);
            connectButton.GetComponentInChildren<Text>().text = "Continue with Insta360".t();
        }

        private void OnFly360Clicked()
        {
            selectedDeviceIP = null;
			selectedDevice = "fly360 connection";
            DisableAllDesctiprions();
            fly360VertContainer.aEx_SetActive(true);
            uiMap.setupTextLocalized("ButtonConnectText", "Continue with Fly360");
        }

        private void OnVirbClicked()
        {
            selectedDeviceIP = null;
			selectedDevice = "virb connection";
            DisableAllDesctiprions();
            virbVertContainer.aEx_SetActive(true);
            uiMap.setupTextLocalized("ButtonConnectText", "Continue with Garmin VIRB");
        }

        /// <summary>
        /// The displayed option text is wrapped in &lt;b&gt; tags to render it bold, while the
        /// analytics event gets the plain name. The handler runs before the event is tracked.
        /// </summary>
        private Pair<Dropdown.OptionData, Action> newDropdownItem(string cameraName, Action onClicked)
        {
            return new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData("<b>" + cameraName + "</b>"), () =>
            {
                onClicked();
                AnalyticsHelper.TrackEventV2("camera dropdown", "select type", withContext(cameraName));
            });
        }

        /// <summary>
        /// Builds the analytics payload with the camera name under a single key.
        /// </summary>
        private Dictionary<string, object> withContext(string cameraName)
        {
            var dict = new Dictionary<string, object>();
            dict.AddOrReplace("camera name", cameraName);
            return dict;
        }
        
        /// <summary>
        /// Schedules the check on a later update of the screen. The numeric arguments are passed as
        /// given to execOnNextUpdate.
        /// </summary>
        private void checkIfInetViaCellular(SimpleUiScreen ui)
        {
            ui.execOnNextUpdate(() => showInfoToUserWhenInetViaCellular(ui).LogTaskErrors(), 1, 1, 5);
        }

        /// <summary>
        /// While the internet is reachable via Wi-Fi, the check reschedules itself and keeps
        /// polling. Otherwise, if the phone network provides internet and no camera is connected,
        /// the overlay is shown once and polling stops. Both probes get 1.5f.
        /// </summary>
        private async Task showInfoToUserWhenInetViaCellular(SimpleUiScreen ui)
        {
            if (await InternetConnectionHelper.hasInternetViaWifi(1.5f))
            {
                checkIfInetViaCellular(ui);
            }
            else
            {
                if (await InternetConnectionHelper.hasInternetViaPhoneNetwork(1.5f) && !ExtensionsForOscApi.isConnectedToCamera(Cam360Manager.getConnection()))
                {
                    // The overlay's content comes from showWarningNoCellularNetworkAllowed. The
                    // flags and 200 are passed as given to showOverlay.
                    TransparentOverlay.showOverlay(showWarningNoCellularNetworkAllowed, true, true, 200);

                }
            }
        }
        
        /// <summary>
        /// Fills the overlay with one centered caption, font size 20, asking the user to turn off
        /// mobile data while connected to the camera.
        /// </summary>
        private void showWarningNoCellularNetworkAllowed(SimpleUiScreen ui, SimpleUiFactory f, GameObject v)
        {
            v.aEx_addChild(f.newTextCaption( 
                "To avoid communication problems with your 360 camera, you should deactivate your mobile data connection so that you don't have internet while being connected to the camera!".t()
                ,20,
                TextAnchor.MiddleCenter));
        }
    }

}
