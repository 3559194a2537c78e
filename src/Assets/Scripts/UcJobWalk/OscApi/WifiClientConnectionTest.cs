/*
 * Builds a debug screen for driving a 360 camera in Wi-Fi client mode, sending camera plugin
 * commands and exchanging a session token. createUi adds an action bar and a vertical panel to the
 * target object. Three input fields write into one shared discovery object and the clientPw field,
 * and the buttons read those values when pressed, not when the UI is built. Eight buttons each run
 * discovery, split the first result into address and camera id, re-initialise the client
 * connection and send one command whose outcome is only logged or ignored. The last button waits a
 * second, then runs getJsessionIDFromToken.
 */
using System;
using RenraVo.SimpleUi;
using UnityEngine;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using UcJobWalk.Osc;
using UcJobWalk.SiteStream;
using UcHoloplayer.UI;
using GalroLia.Osc;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.Util;

namespace Assets.Scripts.UcJobWalk.OscApi
{
    /// <summary>
    /// Screen whose only state is clientPw; every other value lives in locals captured by the
    /// button and field callbacks that createUi creates.
    /// </summary>
    class WifiClientConnectionTest : UiScreen
    {

		/// <summary>
		/// Password sent to the camera for client mode and by every plugin command. The Client PW
		/// input field overwrites it, and the button callbacks read it through this, so they always
		/// see the latest typed value.
		/// </summary>
		private string clientPw = "12345678";

		public WifiClientConnectionTest()
        {
           

           
         
        }

       
        /// <summary>
        /// Builds the whole screen once; all later behaviour runs inside the callbacks registered
        /// here, against the ui and target passed in.
        /// </summary>
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            

            GameObject container = f.newDefaultVerticalContainer(target);
            GameObject actionbar = f.newActionbar(ui, "Test connection client mode");
            container.aEx_addChild(actionbar);

            GameObject verticalPanel = container.aEx_addChild(f.newVerticalPanel());

            // One discovery object shared by the IP and Wifi PW fields and by every button, so
            // edits made in those fields reach later discovery and client-mode runs.
            CamDiscovery camD = new CamDiscovery();

            // Each input field takes a label, a numeric option, an initial value, null and a
            // change callback; the callback stores each edit straight into the matching field.
            verticalPanel.aEx_addChild(f.newInputFieldV2(
                "IP*",
                1,
                camD.ip_forDebugging, null,
                (string newIp) =>
                {
                    camD.ip_forDebugging = newIp;
                }));


            // The field is labelled as a Wi-Fi password but stores into thetaUserId_forDebugging
            // on the discovery object; the plugin commands below use clientPw instead.
            verticalPanel.aEx_addChild(f.newInputFieldV2(
                "Wifi PW*",
                1,
                camD.thetaUserId_forDebugging, null,
                (string newPw) =>
                {
                    camD.thetaUserId_forDebugging = newPw;
                }));

            verticalPanel.aEx_addChild(f.newInputFieldV2(
               "Client PW*",
               1,
               clientPw, null,
               (string newPw) =>
               {
                   clientPw = newPw;
               }));



            //TEst Theta V


            verticalPanel.aEx_addChild(f.newButton("Test Theta V client mode!", delegate (GameObject a)
            {
                // Creates a connection only when none exists, so the getConnection() call inside
                // the completion callback below can reach one.
                if (Cam360Manager.getConnection() == null)
                {
                    Cam360Manager.createNewConnection();
                }

                // Switches the camera to client mode with the discovery settings and clientPw;
                // only after that completes does it take a picture as a check.
                ThetaClientModeHelper.startClientModeV2(camD, clientPw, target, delegate
                {
                    // Passed by ref so takePicture can assign an abort action to it; the progress
                    // callback ignores progress, and errors are only logged.
                    Action abortPicture = null;
                    Cam360Manager.getConnection().takePicture(delegate (byte[] img)
                    {
                        Log.e("Image now taken");
                        Toast.show("Image now taken", 16, 1.5f, false);
                    },
                       delegate (float progress)
                       {
                       },
                       delegate (Cam360StatusError error)
                       {
                           Log.e(error + "");
                       },
                       ref abortPicture);
                });

            }));




            verticalPanel.aEx_addChild(f.newButton("Execute SET Plugin command!", delegate (GameObject a)
            {
                // Discovery is asynchronous: the callback receives the set of discovered entries,
                // and everything after it runs only once discovery reports back.
                camD.collectAllCamerasFound(target, delegate (HashSet<string> intents)
                {
                    // A HashSet has no defined order, so when several cameras are found, which one
                    // First() picks is not predictable.
                    string intent = intents.First();
                    Toast.show("intent found: " + intent, 5, 1.5f, false);
                    Log.e("intent on startCamDiscovery: " + intent);
                    // The entry is split on colons: part 0 is taken as the IP address and part 2
                    // as the camera id, and part 1 is skipped. For example, "a:b:c" gives ipAddr
                    // "a" and camId "c".
                    string[] parts = intent.Split(":");
                    string ipAddr = parts[0];
                    string camId = parts[2];
                    // The Client PW field supplies this, not the Wifi PW field bound to the
                    // discovery object.
                    string wifiPW = clientPw;
                    string appPackageName = "com.zenterio.jobwatcher";
                    // The connection object comes from instance(), and init is called before every
                    // command. So each button uses the address, id and password from its own
                    // discovery run, not values left by an earlier button.
                    CameraWiFiClientConnection cwcc = CameraWiFiClientConnection.instance();
                    cwcc.init(camId, wifiPW, ipAddr, appPackageName);

                    Log.e("ipAddr: " + ipAddr);
                    cwcc.setPlugin(
                        (resp) =>
                        {
                            // A null response is logged as such; any non-null response is ignored.
                            if (resp == null)
                            {
                                Log.e("resp is null!");
                            }
                        }, (e) =>
                        {
                            Log.e(e);
                        });
                });
            }));



            verticalPanel.aEx_addChild(f.newButton("Execute Configure Plugin command!", delegate (GameObject a)
            {
                camD.collectAllCamerasFound(target, delegate (HashSet<string> intents)
                {
                    string intent = intents.First();
                    Toast.show("intent found: " + intent, 5, 1.5f, false);
                    Log.e("intent on startCamDiscovery: " + intent);
                    string[] parts = intent.Split(":");
                    string ipAddr = parts[0];
                    string camId = parts[2];
                    string wifiPW = clientPw;
                    string appPackageName = "com.zenterio.jobwatcher";
                    CameraWiFiClientConnection cwcc = CameraWiFiClientConnection.instance();
                    cwcc.init(camId, wifiPW, ipAddr, appPackageName);
                    Log.e("ipAddr: " + ipAddr);

                    // Reads the JSESSIONID cookie for that domain and root path from the shared
                    // cookie jar and passes its value to configureCamera as the session.
                    string jsession = HTTP.CookieJar.Instance.GetCookie("JSESSIONID", new HTTP.CookieAccessInfo("zenterio.com", "/")).value;
                    string projectId = "projectId";
                    string roomId = "roomId";
                    string inspectionId = "123456";

                    cwcc.configureCamera(projectId, roomId, inspectionId, jsession,
                        (b) =>
                        {
                        }, (e) =>
                        {
                            Log.e(e);
                        });
                });
            }));




            verticalPanel.aEx_addChild(f.newButton("(Theta plugin) Execute isConfigured Plugin command!", delegate (GameObject a)
            {
                camD.collectAllCamerasFound(target, delegate (HashSet<string> intents)
                {
                    string intent = intents.First();
                    Toast.show("intent found: " + intent, 5, 1.5f, false);
                    string[] parts = intent.Split(":");
                    string ipAddr = parts[0];
                    string camId = parts[2];
                    string wifiPW = clientPw;
                    string appPackageName = "com.zenterio.jobwatcher";
                    CameraWiFiClientConnection cwcc = CameraWiFiClientConnection.instance();
                    cwcc.init(camId, wifiPW, ipAddr, appPackageName);
                    // Logs the response's isConfigured flag; errors are logged too.
                    cwcc.isConfigured((resp) =>
                    {
                        Log.e("resp: "+resp.isConfigured);
                    }, (e) =>
                    {
                        Log.e(e);
                    });
                });
            }));



            verticalPanel.aEx_addChild(f.newButton("Execute disable sleep mode Plugin command!", delegate (GameObject a)
            {
                camD.collectAllCamerasFound(target, delegate (HashSet<string> intents)
                {
                    string intent = intents.First();
                    Toast.show("intent found: " + intent, 5, 1.5f, false);
                    Log.e("intent on startCamDiscovery: " + intent);
                    string[] parts = intent.Split(":");
                    string ipAddr = parts[0];
                    string camId = parts[2];
                    string wifiPW = clientPw;
                    string appPackageName = "com.zenterio.jobwatcher";
                    CameraWiFiClientConnection cwcc = CameraWiFiClientConnection.instance();
                    cwcc.init(camId, wifiPW, ipAddr, appPackageName);
                    Log.e("ipAddr: " + ipAddr);
                    cwcc.disableSleepMode(
                        (resp) =>
                        {
                        }, (e) =>
                        {
                            Log.e(e);
                        });
                });
            }));


            verticalPanel.aEx_addChild(f.newButton("Execute checkPassword command!", delegate (GameObject a)
            {
                camD.collectAllCamerasFound(target, delegate (HashSet<string> intents)
                {
                    string intent = intents.First();
                    Toast.show("intent found: " + intent, 5, 1.5f, false);
                    Log.e("intent on startCamDiscovery: " + intent);
                    string[] parts = intent.Split(":");
                    string ipAddr = parts[0];
                    string camId = parts[2];
                    string wifiPW = clientPw;
                    string appPackageName = "com.zenterio.jobwatcher";
                    CameraWiFiClientConnection cwcc = CameraWiFiClientConnection.instance();
                    cwcc.init(camId, wifiPW, ipAddr, appPackageName);
                    // The result of the password check reaches an empty callback, so pressing this
                    // button shows only the discovery toast and log lines.
                    cwcc.checkPassword(
                        (valid) => {
                        }
                        );
                });
            }));

            verticalPanel.aEx_addChild(f.newButton("Execute GET cam info command!", delegate (GameObject a)
            {
                camD.collectAllCamerasFound(target, delegate (HashSet<string> intents)
                {
                    string intent = intents.First();
                    Toast.show("intent found: " + intent, 5, 1.5f, false);
                    Log.e("intent on startCamDiscovery: " + intent);
                    string[] parts = intent.Split(":");
                    string ipAddr = parts[0];
                    string camId = parts[2];
                    string wifiPW = clientPw;
                    string appPackageName = "com.zenterio.jobwatcher";
                    CameraWiFiClientConnection cwcc = CameraWiFiClientConnection.instance();
                    cwcc.init(camId, wifiPW, ipAddr, appPackageName);
                    // Despite the button label, this sends isValidForLivestream, and its result is
                    // discarded; only errors are logged.
                    cwcc.isValidForLivestream(
                        (valid) => {
                        }
                        , (e) =>
                        {
                            Log.e(e);
                        });
                });
            }));


            verticalPanel.aEx_addChild(f.newButton("Execute listPlugin command!", delegate (GameObject a)
            {
                camD.collectAllCamerasFound(target, delegate (HashSet<string> intents)
                {
                    string intent = intents.First();
                    Toast.show("intent found: " + intent, 5, 1.5f, false);
                    Log.e("intent on startCamDiscovery: " + intent);
                    string[] parts = intent.Split(":");
                    string ipAddr = parts[0];
                    string camId = parts[2];
                    string wifiPW = clientPw;
                    string appPackageName = "com.zenterio.jobwatcher";
                    CameraWiFiClientConnection cwcc = CameraWiFiClientConnection.instance();
                    cwcc.init(camId, wifiPW, ipAddr, appPackageName);
                    // The installed flag is ignored; only errors reach the log.
                    cwcc.isPluginInstalled(
                        (isInstalled) => {
                        }
                        , (e) =>
                        {
                            Log.e(e);
                        });
                });
            }));




            verticalPanel.aEx_addChild(f.newButton("Execute IsPluggin running command!", delegate (GameObject a)
            {
                camD.collectAllCamerasFound(target, delegate (HashSet<string> intents)
                {
                    string intent = intents.First();
                    Toast.show("intent found: " + intent, 5, 1.5f, false);
                    Log.e("intent on startCamDiscovery: " + intent);
                    string[] parts = intent.Split(":");
                    string ipAddr = parts[0];
                    string camId = parts[2];
                    string wifiPW = clientPw;
                    string appPackageName = "com.zenterio.jobwatcher";
                    CameraWiFiClientConnection cwcc = CameraWiFiClientConnection.instance();
                    cwcc.init(camId, wifiPW, ipAddr, appPackageName);
                    // The running state goes to an empty callback, so this button gives no visible
                    // result beyond the discovery toast.
                    cwcc.isPlugginRunning(
                        (valid) =>
                        {
                        }
                        );
                });
            }));

            //TEst methods for jobwatch API


            verticalPanel.aEx_addChild(f.newButton("Get JsessionID from token", delegate (GameObject a)
            {
                // Waits one second on the main thread before starting the async work, and passes
                // the returned task to LogTaskErrors instead of awaiting it inside the click
                // callback.
                MainThread.getInstance().execAfterXSec(1.0f,
                    () =>
                    {
                        getJsessionIDFromToken(ui).LogTaskErrors();
                    });
            }));


        }

        /// <summary>
        /// Runs in three stages: it awaits login, showing the login screen if needed, then reads
        /// the session cookie, then after another second trades it for a stream session id. The
        /// result or the error message appears in a toast.
        /// </summary>
        private async Task getJsessionIDFromToken(SimpleUiScreen ui)
        {
			await UserManager.InstanceV2(this).getLoggedInUserAndShowLoginScreenIfNotLoggedIn(ui);
            // Read only after the await, so the cookie reflects a login that may have just
            // happened.
            string validJsession = UserManager.InstanceV2(this).getJsessionFromCookie();
            MainThread.getInstance().execAfterXSec(1.0f,
                    () =>
                    {
                        SiteStreamHelper.getJsessionViaToken(validJsession,
                           (jsessionForSiteStream) =>
                           {
                               Toast.show("JSESSIONID=" + jsessionForSiteStream, 24, 5f, false);
                           },
                           (e) =>
                           {
                               Toast.show(e.Message, 24, 5f, false);
                               // Shows the error message first, then throws whatever Log.e returns
                               // for the exception from inside the error callback.
                               throw Log.e(e);
                           });
                    });

        }


    }

}
