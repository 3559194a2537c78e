/*
 * Runs a guided autonomous dog walk as a screen that switches between four containers in order:
 * place, start countdown, progress and success. createUi gathers the waypoint slides for one robot
 * map, sorts them by timestamp and wires the UI and a BLE remote. It then asks the bot to sit and
 * waits for the user to confirm placement, and a countdown coroutine precedes the walk itself.
 * Progress callbacks turn the bot's remaining count into captured points and an animated fill bar.
 * isCanceled, countdownCR and fillAnimationCR are shared between the button handlers and the
 * coroutines, so a cancel can stop pending work.
 */
using UnityEngine;


using System;
using System.Collections.Generic;

using System.Linq;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi;

using Elraria.Api;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;
using TaltaVia;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;
using static UiInjectionsExtensions;
using static CoreUnityExtensions;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace JallaRex.UI
{

  [Obsolete("use DogWalkProgressUI instead!")]
  public class JWDogWalkProgressScreen : UiScreen
  {
    private GameObject uiGo;
    private UiInjectionLinkMap uiMap;
    private SimpleUiScreen ui;

    private Slide currentFloorplanSlide;
    private List<Slide> dogwalkWaypoints = new List<Slide>();
    private DateTime startDate;
    /// <summary>
    /// Length of each countdown in seconds; it also sizes the bot's wait at its location.
    /// </summary>
    private static int COUNTDOWN_SECONDS = 15;
    private int totalPointsToCapture;
    private int pointsCaptured;

    protected AbstractGoTween _tween;

    private Project project;
    private SlideContainer slideContainer;
    /// <summary>
    /// Set by any cancel button; countdown completions check it so a canceled screen never starts
    /// or resumes the walk.
    /// </summary>
    private bool isCanceled = false;

    private Coroutine fillAnimationCR;
    /// <summary>
    /// Holds the running countdown coroutine, and is reset to null only when a countdown reaches
    /// its completion; togglePausePlay uses it to refuse a second concurrent countdown.
    /// </summary>
    private Coroutine countdownCR;

    private bool reverseOrder = false;
    private string robotMapID;
    private GameObject pausePlayButton;

    public JWDogWalkProgressScreen(Project project, SlideContainer slideContainer, Slide floorplan, string robotMapID, bool reverseOrder = false)
    {
      currentFloorplanSlide = floorplan;
      this.project = project;
      this.robotMapID = robotMapID;
      this.slideContainer = slideContainer;
      startDate = DateTime.Now;
      this.reverseOrder = reverseOrder;
    }

    /// <summary>
    /// Starts a BLE server whose text messages are mapped to commands and rebroadcast on the
    /// EventBus, with listeners on the target turning them into pause/play toggles or an emergency
    /// stop.
    /// </summary>
    void setupRemote(GameObject target)
    {
      string lastTriggeredTask = "";
      var bleServer = SimpleBLENetworkingServer.instance(this);
      bleServer.StartServer("DOGWALK_SERVER", (newDevice) =>
      {
        Toast.show(Tex.t("Remote client connected: {0}", newDevice));
        RobotId current = BotManager.shared().getConnectedRobot();
        bleServer.SendMessageToAllConnectedBleClients($"Connected to {(current != null ? current.Nickname : "server")}");
      }, (message) =>
      {
        Toast.show(Tex.t("message=") + message, 6);

        // A message matching neither keyword leaves the command empty, which resets the repeat
        // check below.
        string commandReceived = "";

        if (message.Contains("ESTOP"))
        {
          commandReceived = "ESTOP";
        }

        // Checked after ESTOP, so a message containing both keywords counts as PAUSE_DOG.
        if (message.Contains("PAUSE_DOG"))
        {
          commandReceived = "PAUSE_DOG";
        }

        // Only a change of command is broadcast: two PAUSE_DOG messages in a row toggle once, but
        // PAUSE_DOG, any other message, then PAUSE_DOG toggles twice.
        if (lastTriggeredTask != commandReceived)
        {
          EventBus.Broadcast("BLE_EVENT:" + commandReceived);
        }
        lastTriggeredTask = commandReceived;
      });

      // Relies on pausePlayButton, which setupUI assigns, so setupUI must run before this.
      EventBus.AddEventListener(target, "BLE_EVENT:PAUSE_DOG", () =>
      {
        togglePausePlay(pausePlayButton);
      });

      EventBus.AddEventListener(target, "BLE_EVENT:ESTOP", () =>
      {
        var botManger = BotManager.shared();
        botManger.eStop((e) =>
        {
        });
      });
    }

    /// <summary>
    /// Entry point: the order below matters because setupUI fills pausePlayButton for the remote
    /// listener, and the walk only starts after the placement confirmation and a countdown finish.
    /// </summary>
    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
      this.ui = ui;

      uiGo = target.aEx_addChild(RenraVo.SimpleUi.Util.IO.loadPrefab("JWDogWalkProgressScreenV2", false), false, false);
      uiMap = uiGo.createUiInjectionLinkMap();

      // Collects waypoints from the floorplan's nodes and their direct children only, keeping
      // those with a waypoint name and the same robotMapID; deeper descendants are not searched.
      dogwalkWaypoints.Clear();
      currentFloorplanSlide.slideNodesV2.ForEach((slide) =>
      {
        if (DogWalkLogic.hasDogWalkWaypointNameSlide(slide) && slide.metadata.robotMapID == robotMapID)
        {
          dogwalkWaypoints.Add(slide);
        }

        if (slide.slideNodesV2 != null)
        {
          var filteredChildren = slide.slideNodesV2.Filter(cs => DogWalkLogic.hasDogWalkWaypointNameSlide(cs) && cs.metadata.robotMapID == robotMapID).ToList();
          if (!filteredChildren.isNullOrEmpty())
          {
            dogwalkWaypoints.AddRange(filteredChildren);
          }
        }
      });

      // Sorts ascending by UTC timestamp, so the oldest waypoint is visited first unless
      // reverseOrder flips the list.
      dogwalkWaypoints = dogwalkWaypoints.OrderBy(x => x.getTimeStampUtc()).ToList();

      if (reverseOrder)
      {
        dogwalkWaypoints.Reverse();
      }


      totalPointsToCapture = dogwalkWaypoints.Count;
      setupUI();
      setupRemote(target);

      BotManager.shared().doSpotCommand(SpotCommands.Sit);

      placeDeviceOnTheRobotUI(() =>
      {
        enableStart();
        
        //Give it 3 seconds before running the command
        BotManager.shared().waitAtLocation(COUNTDOWN_SECONDS + 3);
        // The bot is told to wait three seconds longer than this countdown lasts.
        countdown(COUNTDOWN_SECONDS, () =>
        {
          if (isCanceled)
          {
            return;
          }
          // Resets the bar to 0 without animation before the progress container appears.
          updateProgress(0, totalPointsToCapture, null, false);
          enableProgress();
          
          // A copy of the list is passed, so the queue built from it leaves dogwalkWaypoints
          // untouched.
          startAutonoumos(dogwalkWaypoints.ToList(), (error) =>
          {
            if (error != null)
            {
              Toast.show(error.ToString(), 20, 10f);
            }
            else
            {
              autoWalkDoneUI();
            }
          });
        });
      });
    }

    /// <summary>
    /// Sits the bot and powers it off only if the sit succeeds; either way, the success container
    /// is shown once the final progress fill completes.
    /// </summary>
    async void autoWalkDoneUI()
    {
      var error = await BotManager.shared().doSpotCommand(SpotCommands.Sit);

      if (error == null)
      {
        await BotManager.shared().powerOnOff(false);
      }
      else
      {
        Toast.show(error.message);
      }

      updateProgress(pointsCaptured, totalPointsToCapture, () =>
      {
        string totalTime = (startDate - DateTime.Now).ToString(@"hh\:mm\:ss");
        enableSuccess(totalTime, pointsCaptured);
      });
    }

    private void placeDeviceOnTheRobotUI(System.Action onReady)
    {
      enablePlace();
      uiMap.setupButton("PlaceReady", (go) =>
      {
        onReady?.Invoke();
      });
    }

    /// <summary>
    /// When the bot is playing this pauses it and tints the button red; otherwise it restarts the
    /// countdown and resumes the walk, turning the button white right away.
    /// </summary>
    private void togglePausePlay(GameObject pausePlayButton)
    {
      Image img = pausePlayButton.GetComponent<Image>();

      if (BotManager.shared().IsPlaying())
      {
        BotManager.shared().pauseWalk();
        if (img != null) img.aEx_setColor(new Color(0.49f, 0.09f, 0.08f));
      }
      else
      {
        // A countdown already in progress blocks a second resume.
        if (countdownCR != null)
        {
          return;
        }
        enableStart();
        BotManager.shared().waitAtLocation(COUNTDOWN_SECONDS + 3);
        countdown(COUNTDOWN_SECONDS, () =>
        {
          if (isCanceled)
          {
            return;
          }

          enableProgress();

          // Same progress math as startAutonoumos: captured equals total minus what is left to
          // capture.
          BotManager.shared().continuePlayWalk((leftToCapture) =>
          {
            pointsCaptured = totalPointsToCapture - leftToCapture;
            updateProgress(pointsCaptured, totalPointsToCapture);
          }, (error) =>
          {
            if (error != null)
            {
              Toast.show(error.ToString(), 20, 15f);
              if (img != null) img.aEx_setColor(new Color(0.49f, 0.09f, 0.08f));

            }
            else
            {
              autoWalkDoneUI();
            }
          });
        });
        // Runs right away, before the countdown finishes, not when the walk actually resumes.
        if (img != null) img.aEx_setColor(Color.white);
      }
    }

    private void setupUI()
    {
      uiMap.setupText("SuccessTotalTimeText", "");
      uiMap.setupText("SuccessCountText", "");

      var progressbarImg = uiMap.getTargetComp<Image>("ProgressBarImage");

      uiMap.setupText("SuccessTotalTimeText", "");
      uiMap.setupText("ProgressCountText", "");

      // The returned button's GameObject is kept so the BLE pause event can toggle the same
      // button.
      var pausePlayButtonButton = uiMap.setupButton("PausePlayButton", (go) =>
      {
        togglePausePlay(go);
      });
      pausePlayButton = pausePlayButtonButton.gameObject;

    }

    private void enablePlace()
    {
      uiMap.setupTextLocalized("TitleText", "Place the device on Spot");

      uiMap.getGameObject("PlaceContainer").aEx_SetActive(true);
      uiMap.getGameObject("SuccessContainer").aEx_SetActive(false);
      uiMap.getGameObject("StartContainer").aEx_SetActive(false);
      uiMap.getGameObject("ProgressContainer").aEx_SetActive(false);

      uiMap.setupTextLocalized("CancelButtonText", "Cancel DogWalk");

      // Each phase sets up CancelButton with its own handler; here the screen only needs closing,
      // since nothing has started yet.
      uiMap.setupButton("CancelButton", (go) =>
      {
        isCanceled = true;
        ui.cancelAndCloseScreen();
      });
    }

    private void enableStart()
    {
      uiMap.setupTextLocalized("StartText", "Walk starting in {0} seconds", COUNTDOWN_SECONDS);
      uiMap.setupTextLocalized("TitleText", "Spot will capture {0} locations", totalPointsToCapture);

      uiMap.getGameObject("PlaceContainer").aEx_SetActive(false);
      uiMap.getGameObject("SuccessContainer").aEx_SetActive(false);
      uiMap.getGameObject("StartContainer").aEx_SetActive(true);
      uiMap.getGameObject("ProgressContainer").aEx_SetActive(false);

      uiMap.setupTextLocalized("CancelButtonText", "Cancel DogWalk");
      // During the countdown, canceling also stops the pending countdown coroutine so its
      // completion never fires.
      uiMap.setupButton("CancelButton", (go) =>
      {
        isCanceled = true;
        if (countdownCR != null)
        {
          MainThread.getInstance().StopCoroutine(countdownCR);
        }
        ui.cancelAndCloseScreen();
      });
    }
    private void enableProgress()
    {
      uiMap.setupTextLocalized("TitleText", "DogWalk in progress");

      uiMap.getGameObject("PlaceContainer").aEx_SetActive(false);
      uiMap.getGameObject("SuccessContainer").aEx_SetActive(false);
      uiMap.getGameObject("StartContainer").aEx_SetActive(false);
      uiMap.getGameObject("ProgressContainer").aEx_SetActive(true);

      // The forced continue is delayed by five seconds after the toast announces it.
      uiMap.setupButton("ForceContinueButton", (go) =>
      {
        Toast.show(Tex.t("Force continuing capturing, in {0} seconds", 5), 16, 5);
        MainThread.getInstance().execAfterXSec(5f, () =>
        {
          BotManager.shared().forceContinueMission();
        });
      });


      // Disables the button while the bot cancels, stops any fill animation, then shows the
      // success container with the points captured so far once the cancel call returns.
      uiMap.setupButton("CancelButton", (go) =>
      {
        isCanceled = true;
        uiMap.setupTextLocalized("CancelButtonText", "Canceling DogWalk, please wait...");
        uiMap.getTargetComp<Button>("CancelButton").interactable = false;
        if (fillAnimationCR != null) MainThread.getInstance().StopCoroutine(fillAnimationCR);

        BotManager.shared().cancelAutonoumosWalk((error) =>
        {
          string totalTime = (startDate - DateTime.Now).ToString(@"hh\:mm\:ss");
          uiMap.getTargetComp<Button>("CancelButton").interactable = true;
          enableSuccess(totalTime, pointsCaptured);
        });
      });
    }

    /// <summary>
    /// Writes "captured/total" text and sets the bar fill, for example 5 of 8 gives "5/8" and
    /// 0.625.
    /// </summary>
    private void updateProgress(int captured, int totalLocations, System.Action completion = null, bool animated = true)
    {
      uiMap.setupText("ProgressCountText", captured.ToString() + "/" + totalLocations.ToString());
      // With zero locations only the text changes, and completion is never invoked.
      if (totalLocations > 0)
      {
        Image image = uiMap.getTargetComp<Image>("ProgressBarImage");
        if (animated)
        {
          fillAnimationCR = MainThread.getInstance().StartCoroutine(animateFillImage(image, (float)captured / totalLocations, 0.3f, completion));
        }
        else
        {
          image.fillAmount = (float)captured / totalLocations;
          completion?.InvokeIfNotNull();
        }
      }
    }

    /// <summary>
    /// Each frame lerps from the bar's current fill toward the target by a factor that grows from 0
    /// to 1 over the duration, so the last pass lands exactly on the target.
    /// </summary>
    private IEnumerator<object> animateFillImage(Image img, float to, float duration, Action completion)
    {
      float journey = 0;
      while (journey <= duration && uiGo.aEx_isActiveInHierarchy())
      {
        journey = journey + Time.deltaTime;

        float normalized = Mathf.Clamp01(journey / duration);
        img.fillAmount = Mathf.Lerp(img.fillAmount, to, normalized);
        yield return null;
      }
      completion?.InvokeIfNotNull();
    }

    private void enableSuccess(string time, int capturedLocation)
    {
      uiMap.setupTextLocalized("TitleText", "DogWalk complete!");

      uiMap.getGameObject("PlaceContainer").aEx_SetActive(false);
      uiMap.getGameObject("SuccessContainer").aEx_SetActive(true);
      uiMap.getGameObject("StartContainer").aEx_SetActive(false);
      uiMap.getGameObject("ProgressContainer").aEx_SetActive(false);

      uiMap.setupText("SuccessTotalTimeText", time);
      uiMap.setupText("SuccessCountText", capturedLocation.ToString());

      // In the success container CancelButton becomes the Done button, which saves and closes the
      // screen.
      var btn = uiMap.setupButton("CancelButton", (go) =>
      {
        ui.saveAndCloseScreen();
      }).image.fillCenter = true;

      uiMap.setupTextLocalized("CancelButtonText", "Done").GetComponent<ThemeColorEnforcer>().selectedColor = ThemeColorEnforcer.MaterialColorElem.Green200;
    }

    /// <summary>
    /// Recursive countdown: each call runs a one-second coroutine and then calls itself with one
    /// second less. From 15 it shows 15 down to 0, and the call with -1 clears countdownCR and runs
    /// completion.
    /// </summary>
    private void countdown(int seconds, System.Action completion)
    {
      if (seconds < 0)
      {
        countdownCR = null;
        completion?.InvokeIfNotNull();
        return;
      }

      countdownCR = MainThread.getInstance().StartCoroutine(countdownCoroutine(seconds, () =>
      {
        countdown(--seconds, completion);
      }));
    }

    /// <summary>
    /// Shows the current second, waits one second, then hands control back to countdown.
    /// </summary>
    private IEnumerator<object> countdownCoroutine(int seconds, Action completion)
    {
      uiMap.setupTextLocalized("StartText", "Walk starting in {0} seconds", seconds);
      yield return new WaitForSeconds(1f);
      completion?.InvokeIfNotNull();
    }

    private void startAutonoumos(List<Slide> waypoints, Action<BotError> completion)
    {
      // The queue keeps the sorted order, the negated reverseOrder flag is passed along, and each
      // leftToCapture report updates pointsCaptured and the bar.
      BotManager.shared().startAutonoumosWalk(project, slideContainer, new Queue<Slide>(waypoints), !reverseOrder, (leftToCapture) =>
      {
        pointsCaptured = totalPointsToCapture - leftToCapture;
        updateProgress(pointsCaptured, totalPointsToCapture);
      }, (error) =>
      {
        completion?.InvokeIfNotNull(error);
      });
    }
  }
}
