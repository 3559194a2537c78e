/*
 * Loads the floorplan submenu prefab as a child of the given menu. It binds the prefab to the
 * shared ARCaptureViewModel in the same way as the capture view: PlayPause toggles the countdown,
 * progress sets the fill, and state chooses the icon and locks the button once captured. The
 * constructor ends with another viewDidLoad, which resets progress to zero and state to countdown.
 */
using UnityEngine;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.Helper;
using UnityEngine.UI;
using UC.WorkInSpeedMode;
using RenraVo.SimpleUi.Util;

public class SMFloorplanSubmenuView
{
    SimpleUiFactory f = Singleton.instance<SimpleUiFactory>();


    public GameObject uiGameObject;

    public SMFloorplanSubmenuView(GameObject parentGameObject, ARCaptureViewModel viewModel)
    {
        // Unlike ARCaptureView, this view adds a child to its parent and keeps that child as its
        // root, so destroy removes only the submenu.
        this.uiGameObject = parentGameObject.aEx_addChild(RenraVo.SimpleUi.Util.IO.loadPrefab("SMFloorplanSubmenuView"));
        
        var uiInjectionLinkMap = uiGameObject.createUiInjectionLinkMap();
        var playPauseButton = uiInjectionLinkMap.setupButton("PlayPause", (GameObject go) => { viewModel.pausePlayClicked(); });
        viewModel.progress.onValueUpdate(()=> 
        {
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
                // The full accent colour is applied, including its alpha, so any transparency set
                // in the prefab is replaced.
                progress.aEx_setColor(f.usedColors.colorAccent);
                progress.fillAmount = 1;
            }

            playPauseButton.interactable = !(viewModel.state.Value == ARCaptureState.captured);
            checkIcon.gameObject.aEx_SetActive(viewModel.state.Value == ARCaptureState.captured);
            pauseIcon.gameObject.aEx_SetActive(viewModel.state.Value == ARCaptureState.countdown);
            playIcon.gameObject.aEx_SetActive(viewModel.state.Value == ARCaptureState.paused);
        });

        // When ARCaptureView was built first, this repeats its reset and sets the delegate again.
        viewModel.viewDidLoad();
    }
}
