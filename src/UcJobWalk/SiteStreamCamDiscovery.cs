/*
 * Finds site-stream cameras and connects to the one the user picks. A progress display runs while
 * camera intents are collected. The user then either picks a camera in a discovery screen, or is
 * sent to a how-to screen when nothing is found. A picked intent is split into fingerprint and
 * SSID, and the password is taken from the SSID. The Wi-Fi client connection is initialised before
 * the password is checked. Two small screens follow: one shows the connected state and leads back
 * to the project list, the other shows setup help with back and how-to buttons.
 */
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
namespace UcJobWalk {
    using System;
    using RenraVo.SimpleUi;
    using RenraVo.SimpleUi.Util;
    using UnityEngine;
    using static CoreStringExtensions;
    public class SiteStreamCamDiscovery {
        /// <summary>
        /// This is the completion callback for every outcome of checkCameraPassword, whether the
        /// password proves valid or not.
        /// </summary>
        private Action onPasswordValid;

        public SiteStreamCamDiscovery(Action onPasswordValid) {
            this.onPasswordValid = onPasswordValid;
        }

        public void startDiscovery(SimpleUiScreen ui, GameObject listener) {
            // The key collectAllCameraFound ties this progress display to the call in the
            // discovery callback that reports 100 for it.
            ProgressScreen.showProgress("collectAllCameraFound", forceShow: true,
                message: Tex.t("Searching for available cameras..."));
            var discovery = new CamDiscovery();
            discovery.collectAllCamerasFound(listener, delegate(System.Collections.Generic.HashSet<string> intents) {
                ProgressScreen.showProgress("collectAllCameraFound", 100, true);
                // A null or empty intent set leads to the how-to screen instead of the picker.
                if (intents.isNullOrEmpty() == false) {
                    ui.show(new CameraDiscoveryUI(discovery, intents, (camIntentPicked) => {
                        checkCameraPassword(ui, camIntentPicked);
                    }, listener), false);
                }
                else {
                    Log.e("no camera found (WiFi client mode)!");
                    Toast.show(Tex.t("no camera found!"));
                    ui.show(new SiteStreamHowToUI(), false);
                }
            });
        }

        private void checkCameraPassword(SimpleUiScreen ui, string camIntentPicked) {
            if (!camIntentPicked.isNullOrEmpty()) {
                // The intent is colon-separated: field 0 is the fingerprint and field 2 is the
                // SSID, while field 1 is not read. An intent with fewer than three fields throws
                // here.
                string[] dataset = camIntentPicked.Split(":");
                string fp = dataset[0];
                string ssid = dataset[2];
                // The password comes from the SSID itself, taken by SubstringAfter with the marker
                // YL, and is not entered by the user.
                string password = ssid.SubstringAfter("YL");
                var plugginSocketConnection = CameraWiFiClientConnection.instance();
                plugginSocketConnection.init(ssid, password, fp, UcHoloplayer.Constants.jobwatcherPackageName);
                // If the plugin is already running, the password check is skipped and the valid
                // callback fires. Otherwise checkCameraPasswordV2 decides, and a failure goes to
                // onPasswordInvalid.
                plugginSocketConnection.isPlugginRunning((isRunning) => {
                    if (!isRunning) {
                        Action error = onPasswordInvalid;
                        JobWatchPluginHelper.checkCameraPasswordV2(ui, password, () => onPasswordValid.InvokeIfNotNull(), error);
                    }
                    else {
                        onPasswordValid.InvokeIfNotNull();
                    }
                });
            }
            else {
                // An empty pick is handled the same way as a wrong password.
                onPasswordInvalid();
            }
        }

        /// <summary>
        /// Destroys the connection object at once, then invokes onPasswordValid: callers tell the
        /// failure by the connection being gone.
        /// </summary>
        private void onPasswordInvalid() {
            CameraWiFiClientConnection.instance(false).aEx_destroyGameObject(true);
            onPasswordValid.InvokeIfNotNull();
        }
    }

    public class SiteStreamConnectedUI : UiScreen {
        private long slideId;

        CaldaDor.DataModel.Project project;

        private string siteStreamPrefabName = "SiteStreamCameraConnected";

        public SiteStreamConnectedUI(CaldaDor.DataModel.Project proj, long slideId) {
            this.project = proj;
            this.slideId = slideId;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
            var map = target.aEx_addChild(IO.loadPrefab(siteStreamPrefabName)).createUiInjectionLinkMap();
            map.setupButton("button-return-proj-screen", (a) => {
                // History is cleared before the project list is shown, so the list opens as a new
                // start of navigation.
                ui.clearHistory();
                ui.show(new UI.JwaProjectListV3());
               
            });
        }
    }

    /// <summary>
    /// This screen is shown when discovery finds no camera. It offers a back button and a link to
    /// the site-stream how-to page.
    /// </summary>
    public class SiteStreamHowToUI : UiScreen {
        private string prefabName = "SiteStreamInfo";


        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
            var map = target.aEx_addChild(IO.loadPrefab(prefabName)).createUiInjectionLinkMap();
            map.setupButton("button-back", (a) => {
                ui.cancelAndCloseScreen();
            });

            map.setupButton("button-howto", (a) => {
                ShareHelper.openUrl(UcHoloplayer.Constants.howToSiteStream);
            });
        }
    }
}
