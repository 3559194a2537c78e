/*
 * Builds a warning panel from a prefab under the given parent and wires its try-again button to
 * the caller's action. Show and Dismiss only toggle whether the panel is active.
 */
using System;
using static RenraVo.SimpleUi.Util.IO;
using static UiInjectionsExtensions;
using UnityEngine;

namespace UcJobWalk.UI.UiVideoWalk{


public class AlreadyRecordingWarningView 
{
    static string PREFAB = "VideoMode-AlreadyRecordingWarningView";
    static string TryAgainButton = "TryAgainButton";

    private GameObject view;
    public AlreadyRecordingWarningView(GameObject parent, Action OnTryButtonAction)
	{
	    this.view = parent.aEx_addChild(loadPrefab(PREFAB));

	    view.createUiInjectionLinkMap()
	        .setupButton(TryAgainButton, a => OnTryButtonAction?.Invoke());
        
	    // The panel starts hidden until the owner calls Show.
	    view.aEx_SetActive(false);
    }

    public void Dismiss()
    {
        this.view.aEx_SetActive(false);
    }

    public void Show()
    {
        this.view.aEx_SetActive(true);
    }
    
}
}
