using System;
using UnityEngine;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.Util;
using UcHoloplayer.UI;
using UcRest;
using Rollbar;
using BraneVio;

public class RevitUploaderStart : MonoBehaviour {
    public static SimpleUiScreen getMainScreen() {
        return SimpleUiScreen.getOrAddScreen("MainScreen");
    }

    void Start() {
        ApiRequestHeaderSetup.setupApiRequestHeaderSetter("revit-plugin");
        // The fullscreen flag is cleared first and windowed mode is then forced, so the app always
        // starts in a window whatever the player settings were.
        if (Screen.fullScreen) {
            Screen.fullScreen = !Screen.fullScreen;
        }

        Screen.fullScreenMode = FullScreenMode.Windowed;

        try {
            string commandLine = Environment.CommandLine;
            // Only the text after the first ".exe" is searched, so a "-minimize" inside the
            // executable path itself does not minimize the window.
            if (!commandLine.isNullOrEmpty() && commandLine.Contains(".exe") && commandLine.Split(".exe")[1].SubstringAfter(" ").Contains("-minimize")) {
                //for autodesk fusion 360 we need to hide the window to prevent it from showing
                SystemHelper.MinimizeWindow();
            }
        } catch (Exception e) {
            Log.e("failed checkCurrentIntentsForValidHoloFile=" + e);
        }
    }

    void OnEnable() {
        MainThread.getInstance(); //important: init the maintthread before any async requests to make sure it is created on the correct thread!

        InternetConnectionHelper.instance().domainUsedForInetTests = UcHoloplayer.Constants.secureURL;

        // The main screen must keep its last screen open, so the user can never close it down to
        // an empty window.
        getMainScreen().lastScreenCanBeClosed = false;
        FpsWhenInBackgroundManager.instance();

        UserManager.InstanceV2(this).redirectUrlSchemeAfterLogin = "http://localhost:8083";
        UserManager.InstanceV2(this).loginScreenUIPrefabName = "AutodeskSignIn";

        RollbarApi.instance().accessToken = "<ROLLBAR_ACCESS_TOKEN>"; //this is the rollbar ID for the plugin version of holowidget

        // Each host build reports to its own Sentry DSN, so errors from the two plugins stay
        // apart.
        if (RevitPluginHelper.isRevitBuild()) {
            ErrorTrackingViaSentrySetup.setupSentry("<SENTRY_DSN_REVIT_PLUGIN>");
        }
        else {
            ErrorTrackingViaSentrySetup.setupSentry("<SENTRY_DSN_AUTODESK_PLUGIN>");
        }

        const string remoteVersionFilePath = UcHoloplayer.Constants.revitUpdateUrl;
        AppUpdateChecker.setupDefaultUpdateChecker(remoteVersionFilePath);

        // The first screen is shown only after headers, login, error tracking and the update check
        // are set up above.
        getMainScreen().show(new NoActionSelectedUI(new NoActionSelectedModel()));
    }
}
