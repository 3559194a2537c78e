/*
 * Loads a prefab with two toggle buttons under a target object and keeps their state in fields.
 * The centering button flips isOn and swaps its two icons. The continuous capture button is shown
 * only when the project enables continuous capture. A tap on it either opens an
 * incompatible-camera screen or flips the toggle, updates the icons, calls the caller's callback
 * and broadcasts the new state. showTutorial locks that button behind a background until a
 * tooltip-shown event names the continuous capture step.
 */
using System;
using System.Threading.Tasks;
using UcJobWalk.Osc;
using UcJobWalk.UI;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using GalroLia.Osc;

public class SpeedModeTrackingButtons
{
	GameObject speedModeTrackingButtons;
	/// <summary>
	/// Broadcast with the new toggle state as a bool.
	/// </summary>
	public static string EVENT_CONTINUOUS_CAPTURE_CLICKED = "event countinuous capture clicked";
	public bool isContinuousCapturedButtonTogglOn = false;
	UiInjectionLinkMap map;

	/// <summary>
	/// Starts true, so the centering button first shows its enabled icon.
	/// </summary>
	public bool isOn = true;
	GameObject disabled_CC;
	GameObject enabled_CC;
	Button CCButton;
	Image tutorialBackgroundImage;
	/// <summary>
	/// Set on the thread that constructs the object, so the finalizer can tell whether it runs on
	/// that same thread before touching Unity objects.
	/// </summary>
	readonly int mainThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;

	public SpeedModeTrackingButtons(GameObject targetGO, bool continuousCaptureProjectEnabled, Action<bool> toggleContiniousCapture, bool instaOneCameraIsConnected)
	{
		speedModeTrackingButtons = IO.loadPrefab(nameof(SpeedModeTrackingButtons));
		targetGO.aEx_addChild(speedModeTrackingButtons);
		map = speedModeTrackingButtons.createUiInjectionLinkMap();

		GameObject enabledImage = map.getGameObject("EnabledIcon");
		GameObject disabledImage = map.getGameObject("DisabledIcon");

		EnableSpeedModeCenteringIcon(enabledImage, disabledImage);

		tutorialBackgroundImage = map.getGameObject("CCTutorialBackground").GetComponent<Image>();

		map.setupButton("SpeedModeTrackingButton", a =>
		{
			isOn = !isOn;
			EnableSpeedModeCenteringIcon(enabledImage, disabledImage);
		});

		disabled_CC = map.getGameObject("CC_DisabledIcon");
		enabled_CC = map.getGameObject("CC_EnabledIcon");

		CCButton = map.setupButton("ContinuousCapture", a =>
		{
			// Capture counts as allowed if a live check finds the camera, or if the caller
			// reported it as connected when this object was built.
			var IOCCislAllowedByDefaultAndNoIsTestCapabiltyFound = Cam360Manager.IsInstaOneCameraConnected() || instaOneCameraIsConnected;
			// The error screen can only block switching on. For example, with the toggle off, the
			// project enabled and no camera, the screen is shown; with the toggle already on, the
			// tap always switches it off.
			if (isContinuousCapturedButtonTogglOn == false && continuousCaptureProjectEnabled && IOCCislAllowedByDefaultAndNoIsTestCapabiltyFound == false)
				ContinuousModeWarningUis.ShowCameraNotcompatibleErrorScreen();
			else
			{
				isContinuousCapturedButtonTogglOn = !isContinuousCapturedButtonTogglOn;
				enableContinuousCaptureButton(isContinuousCapturedButtonTogglOn);
				toggleContiniousCapture(isContinuousCapturedButtonTogglOn);
				EventBus.Broadcast(EVENT_CONTINUOUS_CAPTURE_CLICKED, isContinuousCapturedButtonTogglOn);
			}
		});
		// Hidden when the project does not enable continuous capture.
		CCButton.gameObject.aEx_SetActive(continuousCaptureProjectEnabled);

	}

	void EnableSpeedModeCenteringIcon(GameObject enabledImage, GameObject disabledImage)
	{
		enabledImage.aEx_SetActive(isOn);
		disabledImage.aEx_SetActive(!isOn);
	}
	/// <summary>
	/// Finalizers usually run on the garbage collector's thread, so the prefab is destroyed here
	/// only when the thread matches the constructing one.
	/// </summary>
	~SpeedModeTrackingButtons()
	{
		if (System.Threading.Thread.CurrentThread.ManagedThreadId == mainThreadId)
			destroy();
	}

	public void destroy()
	{
		if (speedModeTrackingButtons != null)
			speedModeTrackingButtons.aEx_destroy();
	}

	/// <summary>
	/// Returns a task that completes with true only when the matching tooltip event arrives; until
	/// then the capture button stays non-interactive.
	/// </summary>
	internal Task<System.Boolean> showTutorial()
	{
		TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

		toggleTutorialBackground(true);
		CCButton.interactable = false;

		var tooltipSM_ContinuousCapture = map.getGameObject("TooltipWaypointCapture");
		tooltipSM_ContinuousCapture.aEx_SetActive(true);

		// Events for other tooltip names are ignored, and TrySetResult lets a repeated matching
		// event pass without throwing.
		EventBus.AddEventListener<string>(this, FueStep.TOOLTIP_WAS_SHOWN, fueStepName =>
		{
			if (fueStepName == "TooltipContinuousCapture")
			{
				toggleTutorialBackground(false);
				CCButton.interactable = true;
				tcs.TrySetResult(true);
			}
		});

		return tcs.Task;
	}

	private void toggleTutorialBackground(bool activate)
	{
		tutorialBackgroundImage.aEx_setEnabled(activate);
	}

	/// <summary>
	/// Sets the toggle and its icons without calling the callback or broadcasting, so outside code
	/// can sync the button to a state.
	/// </summary>
	internal void enableContinuousCaptureButton(bool enable)
	{
		isContinuousCapturedButtonTogglOn = enable;
		enabled_CC.aEx_SetActive(isContinuousCapturedButtonTogglOn);
		disabled_CC.aEx_SetActive(!isContinuousCapturedButtonTogglOn);
	}
}
