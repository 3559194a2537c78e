/*
 * Shows the continuous-capture warning screens. Each entry point tracks an analytics event under
 * "continuous-capturing", gets or adds a named SimpleUiScreen, and loads a prefab into it whose
 * buttons are wired by name. The phone and camera screens close only by destroying the screen's
 * game object from PrimaryButton. The hardware screen hands back a Task<bool> that its two buttons
 * complete. The remaining classes are test UI that shows a button on the "MainScreen" screen, and
 * that button opens a dialog with the "NoInternetDialogBox" style.
 */
using System.Threading.Tasks;
using UcGoogleAnalytics;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Dynamic;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcJobWalk.UI;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.UI;

namespace UcJobWalk.UI
{
  public static class ContinuousModeWarningUis
  {
    /// <summary>
    /// The phone-requirement event is tracked before the screen is built.
    /// </summary>
    public static void ShowPhoneNotCompatibleErrorScreen()
    {
      AnalyticsHelper.TrackEventV2(
        "continuous-capturing", 
        "show phone requirement");
      var errorScreen = SimpleUiScreen.getOrAddScreen(
        "PhoneNotCompatible");
      errorScreen.show(
        "Phone Not Compatible Screen", 
        delegate(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
          var uiLinkMap = target.aEx_addChild(
            RenraVo.SimpleUi.Util.IO.loadPrefab(
              "ContinuousModeWarningScreen1_Phone")
          ).createUiInjectionLinkMap();
          uiLinkMap.setupButton(
            "PrimaryButton", 
            delegate { errorScreen.aEx_destroyGameObject(); }
          );
        });
    }

    /// <summary>
    /// Same flow as the phone screen, with its own screen name, prefab and event label.
    /// </summary>
    public static void ShowCameraNotcompatibleErrorScreen()
    {
      AnalyticsHelper.TrackEventV2(
        "continuous-capturing", 
        "show camera requirement");
      var errorScreen = SimpleUiScreen.getOrAddScreen("CameraNotCompatible");
      errorScreen.show(
        "CameraNotCompatibleScreen", 
        delegate(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
          var uiLinkMap = target.aEx_addChild(
            RenraVo.SimpleUi.Util.IO.loadPrefab(
              "ContinuousModeWarningScreen2_Camera")
          ).createUiInjectionLinkMap();
          uiLinkMap.setupButton(
            "PrimaryButton", 
            delegate { errorScreen.aEx_destroyGameObject(); });
        });
    }

    /// <summary>
    /// The returned task stays pending until a button is pressed: PrimaryButton completes it with
    /// true and SecondaryButton with false. No event is tracked here, because
    /// ShowHardwareRequirementWarningScreenAsync tracks it before calling this.
    /// </summary>
    public static Task<bool> ShowHardwareRequirementWarningScreen()
    {
      var result = new TaskCompletionSource<bool>();
      var warningScreen = SimpleUiScreen.getOrAddScreen("HardwareRequirement");
      warningScreen.show(
        "Hardware Requirement Screen", 
        delegate(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
          var uiLinkMap = target.aEx_addChild(
            RenraVo.SimpleUi.Util.IO.loadPrefab(
              "ContinuousModeWarningScreen3_Hardware_Requirements")
          ).createUiInjectionLinkMap();
          uiLinkMap.setupButton(
            "PrimaryButton", 
            delegate
            {
              // The primary path defers destroying the screen to the next frame but sets the
              // result in this same call, so the screen still exists when the result is set.
              warningScreen
                .gameObject
                .execOnNextFrame(() => { warningScreen.aEx_destroyGameObject(); });
              result.SetResult(true);
            }
          );
          uiLinkMap.setupButton(
            "SecondaryButton", 
            delegate
            {
              warningScreen.aEx_destroyGameObject();
              result.SetResult(false);
            });
        });
      return result.Task;
    }

    /// <summary>
    /// Tracks the hardware-requirement event, then awaits the screen and returns the button choice.
    /// </summary>
    internal static async Task<bool> ShowHardwareRequirementWarningScreenAsync(Toggle continuousModeCheckedToogle)
    {
      AnalyticsHelper.TrackEventV2(
        "continuous-capturing", 
        "show hardware requirement");
      return await ShowHardwareRequirementWarningScreen();
    }
  }

  /// <summary>
  /// On each enable, shows the test UI below on the shared "MainScreen" screen.
  /// </summary>
  public class TestDialogBoxNoInternet : MonoBehaviour
  {
    void OnEnable()
    {
      getMainScreen().show(new TestDialogBoxNoInetUI());
    }

    /// <summary>
    /// Gets or creates the game object named "MainScreen" and gets or adds its SimpleUiScreen, so
    /// repeated calls reach the same screen component.
    /// </summary>
    public static SimpleUiScreen getMainScreen()
    {
      return "MainScreen".aEx_GetOrAddGOSingleton().aEx_GetOrAddComponent<SimpleUiScreen>();
    }
  }

  class TestDialogBoxNoInetUI : UiScreen
  {
    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
      var mainContainer = f.
        newDefaultVerticalContainer(target, -1);

      mainContainer.aEx_addChild(
        f.
          newActionbar(
            ui, 
            "Testing dialog box"));

      mainContainer.aEx_addChild(
        f.newButton(
          "Show dialog box",
          delegate
          {
            // Each press builds a new dialog whose first two strings are empty and whose third is
            // "OK", then shows it on the same screen.
            var dialog = new DialogBoxOverlayV2(
              "", 
              "", 
              "OK");
            dialog.dialogStyle = "NoInternetDialogBox";
            dialog.onCreateUi = delegate(SimpleUiScreen dui, SimpleUiFactory df, UiInjectionLinkMap map)
            {
            };
            ui.show(dialog);
          }));
    }
  }


  class DialogBoxNoInternet : UiScreen
  {
    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
      var dialog =
        new DialogBoxOverlayV2(
          "",
          "",
          "");
      dialog.dialogStyle =
        "NoInternetDialogBox";
      dialog.onCreateUi = delegate(SimpleUiScreen dui, SimpleUiFactory df, UiInjectionLinkMap map)
      {
      };
    }
  }
}
