/*
 * Unity entry component that, on enable, sets up the app singletons, the internet-test domain, the
 * login redirect, error reporting and update checking. It then reads the launch intents and shows
 * StartScreen on the main screen with the "-holoPath" slide container file, or with null when no
 * such file was passed.
 */
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcRest;
using UcRevitPluginUploader.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;

public class RevitUploaderStart : MonoBehaviour {

    public static SimpleUiScreen getMainScreen() {
        return SimpleUiScreen.getOrAddScreen("MainScreen");
    }

    void OnEnable() {
        MainThread.getInstance();

        InternetConnectionHelper.instance().domainUsedForInetTests = "https://app.uploader.example";

        IntentFilter.instance().getCurrentIntents();
        // Keeps the last screen open so that closing it does not leave the main screen empty.
        getMainScreen().lastScreenCanBeClosed = false;
        FpsWhenInBackgroundManager.instance();
        UserManager.Instance.redirectUrlSchemeAfterLogin = "http://localhost:8083";

        Rollbar.RollbarApi.instance().accessToken = "YOUR_ROLLBAR_ACCESS_TOKEN";

        AppUpdateChecker.setupDefaultUpdateChecker("https://static.uploader.example/downloads/revit_plugin/revitUploaderVersions.txt", null, null, null);

        RevitPluginHelper.checkCurrentIntentsForValidHoloFile(slideContainerFile => {
            getMainScreen().show(new StartScreen(slideContainerFile));
        });
    }

}
