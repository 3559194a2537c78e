/*
 * Two classes each attach a waypoint prefab as a stretched child of a waypoint object and drive
 * its "Progress" image as a fill circle. ContinuousCaptureProgressUi follows a float percentage
 * from the event bus. SMWaypointView instead binds to a view model's progress and state values and
 * turns on an alpha component aimed at the AR camera. Both switch the circle to the accent color
 * when capture finishes, keeping the circle's current alpha.
 */
using System;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UcArFoundationExtensions;
using UcJobWalk.SpeedMode;
using UnityEngine;
using UnityEngine.UI;
using UC.WorkInSpeedMode;

public class ContinuousCaptureProgressUi
{
	SimpleUiFactory f = Singleton.instance<SimpleUiFactory>();
	GameObject uiGameObject;

	public ContinuousCaptureProgressUi(GameObject waypointGameObject)
	{
		uiGameObject = waypointGameObject
										.aEx_addChild(IO.loadPrefab(nameof(SMWaypointView)));
		uiGameObject.GetComponent<RectTransform>().aEx_initStretchStretchV2();

		var map = uiGameObject.createUiInjectionLinkMap();

		var progressCircle = map.getTargetComp<Image>("Progress");
		// Scales the circle's parent rather than the circle itself, so the whole indicator grows
		// by a factor of 1.8.
		progressCircle.gameObject.aEx_GetParent().transform.localScale *= 1.8f;

		progressCircle.fillAmount = 0;
		// Progress arrives as a percentage, so 50 becomes a fill of 0.5.
		EventBus.AddEventListener<float>(uiGameObject, JwaSpeedModeManager.EVENT_CONTINUOUS_CAPTURE_IN_PROGRESS, progress =>
		{
			progressCircle.fillAmount = progress / 100;
			// Only a value of exactly 100 triggers the accent color and a full circle.
			if (progress == 100)
			{
				var color = f.usedColors.colorAccent;
				// Copies the current alpha so only the hue changes, not the transparency.
				color.a = progressCircle.color.a;
				progressCircle.aEx_setColor(color);
				progressCircle.fillAmount = 1;
			}
		});
	}

	public void destroyWaypointView() => uiGameObject.aEx_destroy();
}
public class SMWaypointView
{
	SimpleUiFactory f = Singleton.instance<SimpleUiFactory>();
	public GameObject uiGameObject;

	public SMWaypointView(GameObject waypointGameObject, ARCaptureViewModel viewModel)
	{
		uiGameObject = waypointGameObject
										.aEx_addChild(IO.loadPrefab(nameof(SMWaypointView)));
		uiGameObject.GetComponent<RectTransform>().aEx_initStretchStretchV2();

		var map = uiGameObject.createUiInjectionLinkMap();


		uiGameObject.aEx_GetOrAddComponent<ArImagesAlphaAutoMode>().enabled = true;
		uiGameObject.aEx_GetOrAddComponent<ArImagesAlphaAutoMode>().targetCameraTransform = ARTrackingManager.shared().trackerManager.arCamera.transform;

		// Unlike the event-bus path, the view model value is written straight to the fill with no
		// division, and Unity clamps it to 0 to 1.
		viewModel.progress.onValueUpdate(() => { map.getTargetComp<Image>("Progress").fillAmount = viewModel.progress.Value; });
		viewModel.state.onValueUpdate(() =>
		{
			var progressCircle = map.getTargetComp<Image>("Progress");
			if (viewModel.state.Value == ARCaptureState.captured)
			{
				var color = f.usedColors.colorAccent;
				color.a = progressCircle.color.a;
				progressCircle.aEx_setColor(color);
				progressCircle.fillAmount = 1;
			}
		});

		viewModel.viewDidLoad();
	}
}
