/*
 * Starts the Navisworks uploader as a Unity component. OnEnable sets up shared singletons, the
 * login settings, error reporting and the update checker. On the next frame it registers a
 * slow-connection toast and runs the login, which shows the project list once a user is known.
 * Start tags API requests with the plugin name, forces a windowed screen and minimizes the window
 * when the command line asks for it.
 */
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using ZentaFen;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using System;
using UnityEngine;
using Rollbar;
using System.Threading.Tasks;
using BraneVio;
using BraneVio.Utils;

namespace BraneVio
{


    [ExecuteInEditMode]
    public class NavisworksUploaderStart : MonoBehaviour
    { //im ExecuteInEditMode wird Awake und OnEnable beim Start aufgerufen

        public static SimpleUiScreen getMainScreen()
        {
            return SimpleUiScreen.getOrAddScreen("MainScreen");
        }

        void Start()
        {
            ApiRequestHeaderSetup.setupApiRequestHeaderSetter("navisworks-plugin"); 

            if (Screen.fullScreen)
            {
                Screen.fullScreen = !Screen.fullScreen;
            }
            Screen.fullScreenMode = FullScreenMode.Windowed;

            try
            {
                var args = Environment.CommandLine;
                // Only the text after the first ".exe" is checked, so the executable's own path
                // can't trigger the minimize; any parsing error is caught and logged.
                if (!args.isNullOrEmpty() && args.Contains(".exe") &&
                    args.Split(".exe")[1].SubstringAfter(" ").Contains("-minimize"))
                {
                    SystemHelper.MinimizeWindow();
                }
            }
            catch(Exception e)
            {
                Log.e("failed checkCurrentIntentsForValidHoloFile=" + e);
            }
            
        }

        void OnEnable()
        {
            // The listener and login start one frame later; the main list shows once the user is
            // logged in, and login errors are only logged.
            gameObject.execOnNextFrame(new Action(() => {
                EventBus.AddEventListener<float>(gameObject, "slowInternetConnectionDetected", (pingInSecond) =>
                {
                    Toast.show("Slow Internet connection detected!", 16, 3f, false);
                });

                login().LogTaskErrors();
            }), 1);

            MainThread.getInstance();
            InternetConnectionHelper.instance().domainUsedForInetTests = UcHoloplayer.Constants.secureURL;


            IntentFilter.instance().getCurrentIntents();


            // The main screen may not be closed before login; showProjectMainList later lets
            // closing its last screen end the app.
            getMainScreen().lastScreenCanBeClosed = false;


            FpsWhenInBackgroundManager.instance();

            UserManager.InstanceV2(this).redirectUrlSchemeAfterLogin = "http://localhost:8083";
            UserManager.InstanceV2(this).loginScreenUIPrefabName = "AutodeskSignIn";

            RollbarApi.instance().accessToken = "YOUR_ROLLBAR_ACCESS_TOKEN";
            AppUpdateChecker.setupDefaultUpdateChecker(UcHoloplayer.Constants.navisworksUpdateUrl, null, null, null);

            // Align events from the local web server are received but not acted on.
            UploaderWebServer.instance().onAlignReceived = (eventt) => {
            };

        }

        private async Task login()
        {
            // Waits until a user is logged in, through the login screen if needed, before storing
            // the user and opening the list.
            HoloUser loggedInUser = await UserManager.InstanceV2(this).getLoggedInUserAndShowLoginScreenIfNotLoggedIn(getMainScreen());
            UserManager.InstanceV2(this).setLoggedInUser(loggedInUser);
            showProjectMainList();
        }

        private void showProjectMainList()
        {
            getMainScreen().killAppOnLastScreenClosed = true;
            // The project list opens with no initial data and ignores project selection.
            getMainScreen().show(new UploaderMainList(null, (project) => { }));
        }
    }
}
