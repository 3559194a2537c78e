using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UcGoogleAnalytics;
using UcHoloplayer;
using UcHoloplayer.UI;
using UcJobWalk;
using UcJobWalk.UI;
using GalroLia.UI;
using UcRest;
using UnityEngine;

/// <summary>
/// The app's start: sets up the main thread, analytics, the internet check and the user manager,
/// then shows the project list.
/// </summary>
public class JobWalkStart : MonoBehaviour
{
    public static SimpleUiScreen getMainScreen()
    {
        return SimpleUiScreen.getOrAddScreen("MainScreen");
    }

    public static void setupAnalyticsManagers()
    {
        if (!JobWalkSettings.getAnalyticsEnabled())
        {
            return;
        }
        AnalyticsHelper.instance(true).customSystemParametersProvider = new CustomSystemParametersProvider();
    }

    void OnEnable()
    {
        MainThread.getInstance(); // created here, on the main thread, before any async request

        setupAnalyticsManagers();
        JWSettingsScreenV2.applyUiScaleToAllScreens(JobWalkSettings.getUiScaleFactor()); // the scale chosen in the settings

        RateAppManager.onAppOpened(); // counted for the rate-app prompt's rules
        ShareManager.syncShare(); // receives photos shared to the app (OnIntentFilter)

        MultiSelectHelper.instance(true); // the project list's selection state, a scene object in the app
        IoC.registerDefaultSingletonProvider<ZentaFen.Controller.HoloDetailsScreenController>(Singleton.instance<JWHoloDetailsScreenController>(true));

        InternetConnectionHelper.instance(true).domainUsedForInetTests = Constants.secureURL;

        UserManager.InstanceV2(this).redirectUrlSchemeAfterLogin = Constants.loginRedirectUrlSchemeForJobwalkApp;

        getMainScreen().lastScreenCanBeClosed = false;
        getMainScreen().show(new JwaProjectListV3());
    }
}
