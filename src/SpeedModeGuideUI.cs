/*
 * Runs a guided setup flow built from UI prefabs: tutorial info screens, a setup popup, distance
 * estimation steps, a saved-configuration popup and a tips sequence. Every screen is a prefab
 * loaded by name and added under one container child, and its buttons are wired by name through an
 * injection link map. Screen sequences are chained by passing the previous and next methods as
 * delegates, so Back and Continue walk the chain while the caller's onCancel and onSuccess are
 * passed along unchanged. First-use flags and per-user capture counts persist in PlayerPrefsV2 and
 * decide whether the tutorial runs. setDistanceUI feeds the sheet-scaling screen indirectly,
 * through an EventBus broadcast that the screen listens for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using UcHoloplayer;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using static UcGoogleAnalytics.AnalyticsHelper;

public class SpeedModeGuideUI
{
    /// <summary>
    /// Event name shared by the broadcast in setDistanceUI and the listener in
    /// showEstimationSecondStep; both must use the same string or progress never reaches the
    /// screen.
    /// </summary>
    static string SPEEDMODE_SETUP_PROGRESS = "SPEEDMODE_SETUP_PROGRESS";
    internal static int COUNT_OF_SUCCESSFULL_CAPTURE_CC_UNTIL_SHOW_TUTORIAL = 3;
    internal static int COUNT_OF_SUCCESSFULL_CAPTURE_SPEEDMODE_UNTIL_SHOW_TUTORIAL = 3;

    /// <summary>
    /// First-use flag for non-continuous mode; it reads true when the key has never been stored, so
    /// a fresh install starts with the tutorial.
    /// </summary>
    private bool isFirstTimeSpeedmodeUsage
    {
        get => PlayerPrefsV2.GetBool("isFirstTimeSpeedmodeUsage", true);
        set => PlayerPrefsV2.SetBool("isFirstTimeSpeedmodeUsage", value);
    }

    /// <summary>
    /// First-use flag consulted by showInitialStep when continuous capturing is on; like the other
    /// flag it defaults to true when unset.
    /// </summary>
    private bool isFirstTimeSpeedmodeUsageV2
    {
        get => PlayerPrefsV2.GetBool("isFirstTimeSpeedmodeUsageV2", true);
        set => PlayerPrefsV2.SetBool("isFirstTimeSpeedmodeUsageV2", value);
    }

    /// <summary>
    /// The key is suffixed with the logged-in user's id, so counts are per user; with no user
    /// logged in, the null-conditional gives null, which concatenates as an empty string, so all
    /// such sessions share the bare-prefix key. An unstored value reads as 0.
    /// </summary>
    internal static int countOfSuccessfullCapturesSpeedmode
    {
        get => PlayerPrefsV2.GetIntV2("countOfSuccessfullCapturesSpeedmode_" + UserManager.InstanceV2().loggedInUser?.userId) ?? 0;
        set => PlayerPrefsV2.SetIntV2("countOfSuccessfullCapturesSpeedmode_" + UserManager.InstanceV2().loggedInUser?.userId, value);
    }

    internal static int countOfSuccessfullCapturesCC
    {
        get => PlayerPrefsV2.GetIntV2("countOfSuccessfullCapturesCC_" + UserManager.InstanceV2().loggedInUser?.userId) ?? 0;
        set => PlayerPrefsV2.SetIntV2("countOfSuccessfullCapturesCC_" + UserManager.InstanceV2().loggedInUser?.userId, value);
    }

    /// <summary>
    /// Resolved through the IoC container, with the requester passed along.
    /// </summary>
    public static SpeedModeGuideUI instance(object requester)
    {
        return IoC.inject<SpeedModeGuideUI>(requester);
    }


    private string PREFAB_BOTTOM_ENTER_AR_MODE = "Bottom_Popup_EnterARMode";
    private string PREFAB_SECOND_WAYPOINT = "Bottom_Popup_TapCurrentLocation_second_waypoint";
    private string PREFAB_BOTTOM_SMALL_POPUP_SETUP = "Bottom_Popup";

    private string PREFAB_FIRST_WAYPOINT = "Bottom_Popup_TapCurrentLocation_first_waypoint";

    private string PREFAB_BOTTOM_SHEET_SCALING = "Bottom_Popup_SheetScaling";
    private string PREFAB_POP_UP_CONFIG_SAVED = "PopUp_Configuration_Saved_without_CC";
    private string PREFAB_INFO_SCREEN_1 = "InfoScreen_1";
    private string PREFAB_INFO_SCREEN_1_0 = "InfoScreen_1_0";

    [Obsolete("", true)] private string PREFAB_INFO_SCREEN_1_1 = "InfoScreen_1_1";
    [Obsolete("", true)] private string PREFAB_INFO_SCREEN_1_2 = "InfoScreen_1_2";
    [Obsolete("", true)] private string PREFAB_INFO_SCREEN_1_3 = "InfoScreen_1_3";
    private string PREFAB_INFO_SCREEN_2 = "InfoScreen_2";
    private string PREFAB_INFO_SCREEN_3 = "InfoScreen_3";
    private string PREFAB_AR_MODE_INFOSCREEN = "InfoScreen_ARMode";
    private string PREFAB_VIEW_TIPS_1 = "InfoScreen_PositionTrackingCorrection";
    private string PREFAB_VIEW_TIPS_1_1 = "InfoScreen_PositionTrackingCorrection_without_CC";
    private string PREFAB_VIEW_TIPS_2 = "InfoScreen_TwoWaysToCapture";
    private string PREFAB_VIEW_TIPS_3 = "InfoScreen_Combined_ARMode";
    private string PREFAB_RESET_SCREEN_INFOSCREEN = "InfoScreen_Reset";
    private string PREFAB_RESET_SCREEN_INFOSCREEN_2 = "InfoScreen_Reset_without_CC";
    private string PREFAB_SETTING_UP_SCREEN_INFOSCREEN = "InfoScreen_SettingsUpSheet";
    private string PREFAB_CONTINUOUS_CAPTURE_INFOSCREEN = "InfoScreen_ContinuousCapture";

    /// <summary>
    /// Parent of every screen this class shows; hide() empties it while keeping it, destroy()
    /// removes it entirely.
    /// </summary>
    private GameObject container;

    private bool continuousCapturing;
    private bool sheetAlreadyScaled;
    internal Dictionary<string, object> analyticsEventContextData;

    /// <summary>
    /// Both flags are fixed for the object's lifetime and select which prefab variants and screen
    /// chains are used. An existing "SpeedModeContainer" child is reused rather than duplicated,
    /// and it is stretched to fill its parent.
    /// </summary>
    public SpeedModeGuideUI(GameObject parentGameobject, bool continuousCapturing, bool sheetAlreadyScaled)
    {
        this.continuousCapturing = continuousCapturing;
        this.sheetAlreadyScaled = sheetAlreadyScaled;

        container = parentGameobject.aEx_GetOrAddChild("SpeedModeContainer");
        container.aEx_GetOrAddComponent<RectTransform>().aEx_initStretchStretchV2();
    }

    public void hide()
    {
        container.aEx_destroyAllChildren();
    }

    public void destroy()
    {
        container.aEx_destroy();
    }

    /// <summary>
    /// Trace for continuous mode with the flag still true: a count of 2 (below the threshold of 3)
    /// shows the tutorial, while a count of 3 goes straight to setup. In non-continuous mode the
    /// tutorial runs once, and later calls go straight to showSetupARMode.
    /// </summary>
    public void showInitialStep(Action onCancel, Action onSuccess)
    {
        // Each capture mode has its own first-use flag, so using one mode does not hide the
        // tutorial of the other. The non-continuous flag is cleared here once its tutorial starts.
        if (continuousCapturing ? isFirstTimeSpeedmodeUsageV2 : isFirstTimeSpeedmodeUsage)
        {
            if (!continuousCapturing)
            {
                isFirstTimeSpeedmodeUsage = false;
                UcGoogleAnalytics.AnalyticsHelper.TrackEventV2("speedmode", "start tutorial");
                showInfoScreen1(onCancel: onCancel, onSuccess: onSuccess);
            }
            else
            {
                if (countOfSuccessfullCapturesSpeedmode < COUNT_OF_SUCCESSFULL_CAPTURE_SPEEDMODE_UNTIL_SHOW_TUTORIAL)
                {
                    UcGoogleAnalytics.AnalyticsHelper.TrackEventV2("speedmode", "start tutorial");
                    showInfoScreen1(onCancel: onCancel, onSuccess: onSuccess);
                }
                else
                {
                    showSetupARMode(onCancel, onSuccess);
                }
            }
        }
        else
        {
            showSetupARMode(onCancel, onSuccess);
        }
    }

    /// <summary>
    /// In continuous mode screens 2 and 3 are skipped, and Continue on screen 1 leads directly to
    /// the setup popup.
    /// </summary>
    private Action<Action, Action> nextScreenAfter1() =>
        continuousCapturing ? showSetupARMode : (Action<Action, Action>)showInfoScreen2;

    private void showInfoScreen1(Action onCancel, Action onSuccess)
    {
        showIntroInfoScreen(
            continuousCapturing ? PREFAB_INFO_SCREEN_1_0 : PREFAB_INFO_SCREEN_1, 
            onCancel, onSuccess, 
            null, 
            nextScreenAfter1(), 
            1);
    }
    private Action<Action, Action> nextScreenAfter1_3() =>
        continuousCapturing ? showSetupARMode : (Action<Action, Action>)showInfoScreen2;

    /// <summary>
    /// Back on screen 2 returns to screen 1, which itself has no previous step.
    /// </summary>
    private void showInfoScreen2(Action onCancel, Action onSuccess)
        => showIntroInfoScreen(PREFAB_INFO_SCREEN_2, onCancel, onSuccess, prevScreen2(), showInfoScreen3, 2);

    private Action<Action, Action> prevScreen2() => showInfoScreen1;

    private void showInfoScreen3(Action onCancel, Action onSuccess)
        => showIntroInfoScreen(PREFAB_INFO_SCREEN_3, onCancel, onSuccess, showInfoScreen2, showSetupARMode, 3);


    /// <summary>
    /// Shows one tutorial screen and wires whichever buttons the prefab contains, since all except
    /// SkipButton are looked up first. currentStep is used only as the analytics property for a
    /// skip.
    /// </summary>
    private void showIntroInfoScreen(string prefabName, Action onCancel, Action onSuccess,
        Action<Action, Action> prevStepAction, Action<Action, Action> nextStepAction, int currentStep)
    {
        GameObject prefab = container.aEx_addChild(prefabName.loadPrefab());

        var map = prefab.createUiInjectionLinkMap();

        if (map.ContainsKey("BackButton"))
        {
            // With no previous step, Back aborts the whole flow through onCancel; otherwise it
            // re-shows the previous screen with the same callbacks.
            map.setupButton("BackButton", (a) =>
            {
                prefab.aEx_destroy();
                if (prevStepAction == null)
                    onCancel?.Invoke();
                else
                    prevStepAction?.Invoke(onCancel, onSuccess);
            });
        }

        // Skip does not destroy this screen itself; showSetupARMode begins with hide(), which
        // clears it together with any other children.
        map.setupButton("SkipButton", (a) =>
        {
            UcGoogleAnalytics.AnalyticsHelper.TrackEventV2("speedmode", "skip tutorial", AnalyticsEventsHelper.getEventProperties("currentStep", currentStep));
            showSetupARMode(onCancel, onSuccess);
        });

        if (map.ContainsKey("Cancel"))
        {
            // Unlike BackButton, Cancel with no previous step only removes the screen and calls
            // nothing.
            map.setupButton("Cancel", (a) =>
            {
                prefab.aEx_destroy();
                prevStepAction?.Invoke(onCancel, onSuccess);
            });
        }

        if (map.ContainsKey("Continue"))
        {
            map.setupButton("Continue", (a) =>
            {
                prefab.aEx_destroy();
                nextStepAction?.Invoke(onCancel, onSuccess);
            });
        }

        if (map.ContainsKey("Button_Letsgo"))
        {
            // Acts like Continue but also records that the tutorial was finished.
            map.setupButton("Button_Letsgo", (a) =>
            {
                UcGoogleAnalytics.AnalyticsHelper.TrackEventV2("speedmode", "finish tutorial");
                prefab.aEx_destroy();
                nextStepAction?.Invoke(onCancel, onSuccess);
            });
        }
    }

    /// <summary>
    /// Two stages: the bottom popup, then the settings-up info screen. onSuccess fires only after
    /// GotItButton on the second screen. hide() first removes any tutorial screen that is still
    /// present.
    /// </summary>
    private void showSetupARMode(Action onCancel, Action onSuccess)
    {
        hide();

        var prefab = container.aEx_addChild(PREFAB_BOTTOM_SMALL_POPUP_SETUP.loadPrefab());

        var map = prefab.createUiInjectionLinkMap();
        map.setupButton("Button_XClose", _ => onCancel?.Invoke());
        map.setupButton("GotItButton", _ =>
        {
            UcGoogleAnalytics.AnalyticsHelper.TrackEventV2("speedmode", "start configuration");
            prefab.aEx_destroy();

            var prefabInfo = container.aEx_addChild(PREFAB_SETTING_UP_SCREEN_INFOSCREEN.loadPrefab());

            // Reassigns the captured map variable to the second screen's map, so the old popup's
            // map is no longer reachable through it.
            map = prefabInfo.createUiInjectionLinkMap();
            map.setupButton("GotItButton", go =>
            {
                prefabInfo.aEx_destroy();
                onSuccess?.Invoke();
            });
        });
    }


    public void infoContinuousCapture(Action onCancel, Action onSuccess)
    {
        hide();
        // Moves the container to the end of its parent's children, which draws it above its
        // siblings in Unity UI.
        container.transform.SetAsLastSibling();
        var prefab = container.aEx_addChild(PREFAB_CONTINUOUS_CAPTURE_INFOSCREEN.loadPrefab());
        var map = prefab.createUiInjectionLinkMap();
        
        map.setupButton("Cancel", (a) =>
        {
            prefab.aEx_destroy();
            onCancel?.Invoke();
        });
        map.setupButton("Continue", (a) =>
        {
            prefab.aEx_destroy();
            onSuccess?.Invoke();
        });
    }
    
    /// <summary>
    /// Confirm starts disabled. The method hands back, through the ref parameter, an action that
    /// enables it, and the caller decides when to run that action. Confirm here calls onSuccess
    /// without removing this popup.
    /// </summary>
    public void showEstimationFirstStep(Action onCancel, Action onSuccess ,ref Action onActionDone)
    {
        var prefab = container.aEx_addChild(PREFAB_FIRST_WAYPOINT.loadPrefab());

        var map = prefab.createUiInjectionLinkMap();
        map.setupButton("Button_XClose", (a) => onCancel?.Invoke());
        map.setupButton("BottomSetup_BackButton", (a) => onCancel?.Invoke());
        var confirmButton = map.setupButton("BottomSetup_ConfirmButton", (a) => onSuccess?.Invoke());
        confirmButton.interactable = false;
        // Overwrites whatever the caller passed in, so the caller must read onActionDone after
        // this call returns.
        onActionDone = () => confirmButton.interactable = true;
    }

    /// <summary>
    /// GotItButton swaps the AR info screen for the enter-AR bottom popup.
    /// </summary>
    public void showEstimationHoldDeviceStep(Action onCancel, Action onSuccess, ref Action onActionDone)
    {
        var prefab = container.aEx_addChild(PREFAB_AR_MODE_INFOSCREEN.loadPrefab());

        var map = prefab.createUiInjectionLinkMap();
        map.setupButton("GotItButton", (a) =>
        {
            prefab.aEx_destroy();

            // Reassigning the captured prefab variable means onActionDone destroys whichever
            // screen is current. Before GotIt it removes the info screen, and after GotIt it
            // removes the bottom popup.
            prefab = container.aEx_addChild(PREFAB_BOTTOM_ENTER_AR_MODE.loadPrefab());

            map = prefab.createUiInjectionLinkMap();
            map.setupButton("Button_XClose", (b) =>
            {
                prefab.aEx_destroy();
                onCancel?.Invoke();
            });

            map.setupButton("BackButton", (c) =>
            {
                prefab.aEx_destroy();
                onCancel?.Invoke();
            });
        });
        // Completion comes only from the caller invoking this action; no button here calls
        // onSuccess.
        onActionDone = () =>
        {
            prefab.aEx_destroy();
            onSuccess?.Invoke();
        };
    }


    /// <summary>
    /// Progress arrives only through the SPEEDMODE_SETUP_PROGRESS event, which setDistanceUI
    /// broadcasts.
    /// </summary>
    public void showEstimationSecondStep(Action onCancel)
    {
        hide();
        var prefab = container.aEx_addChild(PREFAB_BOTTOM_SHEET_SCALING.loadPrefab());

        var map = prefab.createUiInjectionLinkMap();
        map.setupButton("BackButton", (a) =>
        {
            prefab.aEx_destroy();
            onCancel?.Invoke();
        });
        map.setupButton("Button_XClose", (a) => onCancel?.Invoke());

        // The named components are fetched once and then captured by the listener below.
        var imageSlider = map.getTargetComp<Image>("DistanceProgress");
        Text defaultText = map.getTargetComp<Text>("Text-default");
        Text text30 = map.getTargetComp<Text>("Text-30");
        Text text80 = map.getTargetComp<Text>("Text-80");

        // For values in [0,1] exactly one text is active. For example, 0.2 shows the default text,
        // 0.5 shows text30 and 0.75 shows text80, and 1 also destroys the screen.
        prefab.AddEventListener<float>(SPEEDMODE_SETUP_PROGRESS, (progress) =>
        {
            imageSlider.fillAmount = progress;
            defaultText.gameObject.aEx_SetActive(progress < 0.3f);
            text30.gameObject.aEx_SetActive(progress >= 0.3f && progress < 0.7f);
            text80.gameObject.aEx_SetActive(progress >= 0.7);

            if (progress >= 1)
                prefab.aEx_destroy();
        });
    }

    /// <summary>
    /// Same pattern as the first waypoint step, but this screen first clears the container, and
    /// Confirm removes the popup before calling onSuccess.
    /// </summary>
    public void showEstimationLastStep(Action onCancel, Action onSuccess, ref Action onActionDone)
    {
        hide();

        var prefab = container.aEx_addChild(PREFAB_SECOND_WAYPOINT.loadPrefab());

        var map = prefab.createUiInjectionLinkMap();
        map.setupButton("Button_XClose", (a) => onCancel?.Invoke());
        map.setupButton("BottomSetup_BackButton", (a) => onCancel?.Invoke());
        var confinrmButton = map.setupButton("BottomSetup_ConfirmButton", (a) =>
        {
            prefab.aEx_destroy();
            onSuccess?.Invoke();
        });
        confinrmButton.interactable = false;
        onActionDone = () => confinrmButton.interactable = true;
    }

    /// <summary>
    /// Resolves true when OK is pressed. When tips are viewed it resolves false once the tips
    /// sequence has ended.
    /// </summary>
    public async Task<bool> showEstimationDone()
    {
        var taskCompletionSource = new TaskCompletionSource<bool>();

        var prefab = container.aEx_addChild(PREFAB_POP_UP_CONFIG_SAVED.loadPrefab());
        var map = prefab.createUiInjectionLinkMap();
        map.setupButton("Button_OK", (a) =>
        {
            prefab.aEx_destroy();
            taskCompletionSource.SetResult(true);
        });

        map.setupButton("Button_ViewTips", (a) =>
        {
            prefab.aEx_destroy();
            // IsCompleted is also true for faulted tasks, so any finished tips task resolves this
            // as false.
            startTips().ContinueWith(task => { if (task.IsCanceled || task.IsCompleted) taskCompletionSource.SetResult(false); });
        });

        return await taskCompletionSource.Task;
    }

    private void loadAnimationPrefab(string animation)
    {
    }

    /// <summary>
    /// The returned task completes when onTipsFinished runs, either through Continue on the last
    /// tip or ExitButton on any tip.
    /// </summary>
    public async Task startTips()
    {
        UcGoogleAnalytics.AnalyticsHelper.TrackEventV2("speedmode", "show tips");
        var taskCompletionSource = new TaskCompletionSource<bool>();

        container.transform.SetAsLastSibling();
        Action onTipsFinished = () =>
        {
            taskCompletionSource.SetResult(true);
        };
        
        showTip1(onTipsFinished);

        await taskCompletionSource.Task;
    }

    /// <summary>
    /// Continuous mode runs tips 1→2→3→4. Non-continuous mode runs the tracking tip without CC,
    /// then the reset screen without CC, and Continue on that screen ends the sequence.
    /// </summary>
    private void showTip1(Action onTipsFinished) =>
        showTip(continuousCapturing ? PREFAB_VIEW_TIPS_1 : PREFAB_VIEW_TIPS_1_1, 
            onTipsFinished,
            prevTipAction: null, 
            nextTipAction: showTip2);


    private void showTip2(Action onTipsFinished) => 
        showTip(continuousCapturing ? PREFAB_VIEW_TIPS_2 : PREFAB_RESET_SCREEN_INFOSCREEN_2,
        onTipsFinished, 
        showTip1,
        continuousCapturing ? showTip3 : null);

    private void showTip3(Action onTipsFinished) => showTip(PREFAB_VIEW_TIPS_3,
        onTipsFinished, 
        showTip2, showTip4);

    private void showTip4(Action onTipsFinished) => showTip(PREFAB_RESET_SCREEN_INFOSCREEN, 
        onTipsFinished, showTip3, null);


    /// <summary>
    /// Each button destroys the current tip before showing the next one or finishing, so at most
    /// one tip from this chain is on screen. ExitButton is wired unconditionally and ends the whole
    /// sequence from any tip.
    /// </summary>
    private void showTip(string prefabTipName, Action onTipsFinished, Action<Action> prevTipAction, Action<Action> nextTipAction)
    {
        var prefabTip = container.aEx_addChild(prefabTipName.loadPrefab());

        var map = prefabTip.createUiInjectionLinkMap();
        if (map.ContainsKey("Continue"))
            map.setupButton("Continue", (a) =>
            {
                // A null next tip marks the end of the chain, so Continue finishes the sequence
                // instead of advancing.
                if (nextTipAction == null)
                {
                    prefabTip.aEx_destroy();
                    onTipsFinished.InvokeIfNotNull();
                }
                else
                {
                    prefabTip.aEx_destroy();
                    nextTipAction.InvokeIfNotNull<Action>(onTipsFinished);
                }
            });

        map.setupButton("ExitButton", (a) =>
        {
            prefabTip.aEx_destroy();
            onTipsFinished.InvokeIfNotNull();
        });
        
        if (map.ContainsKey("BackButton"))
            map.setupButton("BackButton", (a) =>
            {

                prefabTip.aEx_destroy();
                prevTipAction.InvokeIfNotNull<Action>(onTipsFinished);
            });
    }

    /// <summary>
    /// One foot is 0.3048 m, so 1 m converts to about 3.28 ft.
    /// </summary>
    private static float metersToFeet(float distanceInMeters) => distanceInMeters / 0.3048f;

    public void setDistanceUI(float distanceInMeters, float minDistanceInMeters)
    {
        // Progress is distance divided by the minimum, clamped to [0,1]. For example, 1.5 m of 3 m
        // gives 0.5, and 4 m gives 1, which closes the sheet. Negative distances give 0, and a
        // zero minimum gives 1, including 0/0, because Mathf.Min returns its second argument for
        // NaN.
        float progress = Mathf.Max(0,
            Mathf.Min(
                distanceInMeters
                / minDistanceInMeters
                , 1));

        // If no sheet-scaling screen is listening, nothing reacts to this broadcast.
        EventBus.Broadcast<float>(SPEEDMODE_SETUP_PROGRESS, progress);
    }
}
