/*
 * A side menu, passed the name "JwaSidebarV1" for its base, that routes its buttons to the main
 * screen. Settings, help and feedback are shown on mainUiScreen, and projects rewinds its history
 * to the project list. Login and logout swap which of the two account buttons is visible. Most
 * actions then close the sidebar itself with ui.cancelAndCloseScreen.
 */
using UcGoogleAnalytics;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcJobWalk.JWUi;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using System.Threading.Tasks;
using ZentaFen;
using UcHoloplayer;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
namespace UcJobWalk.UI
{
  public class JwaSideBar : MenuOverlayV2
  {
    private SimpleUiScreen  mainUiScreen;
    /// <summary>
    /// When true, settings and help close the main screen's current screen before showing their
    /// own.
    /// </summary>
    private bool closeMainScreen = false;

    public JwaSideBar(SimpleUiScreen mainUiScreen, bool closeMainScreen = false): base("JwaSidebarV1")
    {
      this.mainUiScreen = mainUiScreen;
      this.closeMainScreen = closeMainScreen;
    }

    public override void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map)
    {
      
      map.setupButton("BtnSettings", delegate
      {
        if (closeMainScreen)
        {
          mainUiScreen.cancelAndCloseScreen();
        }
        mainUiScreen.show(JWSettingsScreenV2.newSettingsUiScreen());
        ui.cancelAndCloseScreen();
      });

      // Both buttons are declared before setup because each button's callback toggles the other
      // one. A user kept on the device whose session is gone counts as signed out, as on the project list.
      var user = UserManager.InstanceV2(this).isUserLoggedIn() ? UserManager.InstanceV2(this).loggedInUser : null;
      Button logoutBtn = null;
      Button loginBtn = null;

      logoutBtn = map.setupButton("BtnLogout", delegate
      {
        try
        {
          // Only a successful logout swaps the buttons and closes the sidebar; a failure shows a
          // toast instead. The analytics event records the success flag in both cases.
          UserManager.InstanceV2(this).logoutV2(delegate (bool logOutSuc) 
          {
            if (logOutSuc)
            {
              // loginBtn is assigned later in this method, but this callback runs only after a
              // click, so both variables are set by then.
              logoutBtn.gameObject.aEx_SetActive(false);
              loginBtn.gameObject.aEx_SetActive(true);
              ui.cancelAndCloseScreen();
            }
            else
            {
              Toast.show(Tex.t("You need an internet connection to logout"));
            }
            AnalyticsHelper.TrackEventV2("user", "logout",
              UcHoloplayer.Util.AnalyticsEventsHelper.getEventProperties("success", logOutSuc));
          });
        }
        catch
        {
          // If logoutV2 throws, the event is still tracked, with success set to false.
          AnalyticsHelper.TrackEventV2("user", "logout",
                UcHoloplayer.Util.AnalyticsEventsHelper.getEventProperties("success", false));
        }

      });
      // Visibility reflects the user read once at setup; afterwards only the login and logout
      // handlers change it.
      logoutBtn.gameObject.aEx_SetActive(user!=null);

      loginBtn = map.setupButton("BtnLogin", delegate
      {
        // The click handler does not await the login flow; the task is passed to LogTaskErrors.
        loginAndToogleButtons(ui, logoutBtn, loginBtn).LogTaskErrors();
      });
      loginBtn.gameObject.aEx_SetActive(user == null);
      map.setupButton("BtnProjects", delegate
      {
        ui.cancelAndCloseScreen();
        // If the project list is already current, nothing more happens; otherwise history is
        // cleared until a JwaProjectListV3 screen is found.
        if (!(mainUiScreen.getCurrentScreenAndUi().first is JwaProjectListV3))
        {
          mainUiScreen.clearHistoryUntilScreenFound(
            false,
            delegate (UiScreen x) { return x is JwaProjectListV3; });
        }
      });
      // Both texts use the user read at setup and do not change while this sidebar stays open.
      map.setupText("Text-UserName", user == null ? Tex.t("not logged in") : user.name);
      map.setupText("Text-UserEmail", user == null ? Tex.t("not logged in") : user.mailAddress);

      map.setupButton("BtnHelp", delegate
      {
        if (closeMainScreen)
        {
          mainUiScreen.cancelAndCloseScreen();
        }
        mainUiScreen.show(new JwaHelpFeedbackUI());
        ui.cancelAndCloseScreen();
      });
      // The feedback button shows only when the saved rate-app model reports feedback as
      // available, checked once per setup.
      bool showFeedbackBtn = RateAppModel.load().isFeedbackAvailable();
      var feedBackBtn = map.setupButton("BtnFeedback", delegate
      {
        SimpleUiScreen mainScreen = mainUiScreen;
        UiScreen s = new FeedbackUI(true);
        mainScreen.show(s);
        ui.cancelAndCloseScreen();
      });
      feedBackBtn.gameObject.aEx_SetActive(showFeedbackBtn);
    }

    /// <summary>
    /// Once the user manager call returns, shows logout, hides login and closes the sidebar without
    /// checking the returned user. If the call throws, none of these steps run.
    /// </summary>
    async Task loginAndToogleButtons(SimpleUiScreen ui, Button logoutBtn, Button loginBtn)
    {
      await UserManager.InstanceV2(this).getLoggedInUserAndShowLoginScreenIfNotLoggedIn(mainUiScreen);
      logoutBtn.gameObject.aEx_SetActive(true);
      loginBtn.gameObject.aEx_SetActive(false);
      ui.cancelAndCloseScreen();
    }
  }
}
