/*
 * Loads the capture prefab under the given object and keeps that object as its root. It binds the
 * prefab to a shared ARCaptureViewModel: the PlayPause button goes to pausePlayClicked, the
 * progress bindable drives the "Progress" fill, and the state bindable swaps the pause, play and
 * check icons. When the state becomes captured, the button is locked and the fill is completed in
 * the accent colour. The constructor ends by calling viewDidLoad, which resets the view model and
 * links it to its model.
 */
using UnityEngine;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using UnityEngine.UI;
using UcArFoundationExtensions;
using UC.WorkInSpeedMode;
using UcJobWalk.SpeedMode;
using RenraVo.SimpleUi.Util;

public class ARCaptureView
{
    SimpleUiFactory f = Singleton.instance<SimpleUiFactory>();

    public GameObject uiGameObject;

    public ARCaptureView(GameObject parentGameObject, ARCaptureViewModel viewModel)
    {
        this.uiGameObject = parentGameObject;

        var view = uiGameObject.aEx_addChild(RenraVo.SimpleUi.Util.IO.loadPrefab("ARCaptureViewUI"));
        view.aEx_GetOrAddComponent<ArImagesAlphaAutoMode>().enabled = true;
        view.aEx_GetOrAddComponent<ArImagesAlphaAutoMode>().isReversed = true;
        // The alpha component is fetched three times, but aEx_GetOrAddComponent adds at most one.
        // It is enabled, reversed and given the AR camera's transform.
        view.aEx_GetOrAddComponent<ArImagesAlphaAutoMode>().targetCameraTransform = ARTrackingManager.shared().trackerManager.arCamera.transform;

        var uiInjectionLinkMap = view.createUiInjectionLinkMap();
        var playPauseButton = uiInjectionLinkMap.setupButton("PlayPause", (GameObject go) => { viewModel.pausePlayClicked(); });
        viewModel.progress.onValueUpdate(()=> 
        {
            // The Image is looked up again on every update rather than cached.
            var progress = uiInjectionLinkMap.getTargetComp<Image>("Progress");
            progress.fillAmount = viewModel.progress.Value;
        });
        viewModel.state.onValueUpdate(() => 
        {
            var progress = uiInjectionLinkMap.getTargetComp<Image>("Progress");
            var pauseIcon =  uiInjectionLinkMap.getTargetComp<Image>("Pause");
            var playIcon = uiInjectionLinkMap.getTargetComp<Image>("Play");
            var checkIcon = uiInjectionLinkMap.getTargetComp<Image>("Check");

            if (viewModel.state.Value == ARCaptureState.captured) 
            {
                // The accent colour takes on the progress image's current alpha, so the image's
                // transparency survives the colour change.
                var c = f.usedColors.colorAccent;
                c.a = progress.color.a;
                progress.aEx_setColor(c);
                progress.fillAmount = 1;
            }

            // For each of the three states handled here, exactly one icon is active. In the
            // captured state the check icon shows and the button is disabled.
            playPauseButton.interactable = !(viewModel.state.Value == ARCaptureState.captured);
            checkIcon.gameObject.aEx_SetActive(viewModel.state.Value == ARCaptureState.captured);
            pauseIcon.gameObject.aEx_SetActive(viewModel.state.Value == ARCaptureState.countdown);
            playIcon.gameObject.aEx_SetActive(viewModel.state.Value == ARCaptureState.paused);
        });

        // Called last, after both handlers are registered.
        viewModel.viewDidLoad();
    }
}
