/*
 * Moves the sibling SimpleUiScreen's UI into world space each time that component shows a screen,
 * and optionally adds camera-following behaviour.
 */
using UnityEngine;
using UnityEngine.Scripting;
using RenraVo.SimpleUi.Controls;

namespace RenraVo.SimpleUi.Util {
[RequireComponent(typeof(SimpleUiScreen))]
public class VrUiConverter : MonoBehaviour {

    public float uiScreenSize = 1f;
    public bool enableFollowCameraLogic = true;
    public Vector2 fixedPixelSize = new Vector2(-1, -1);
    public void OnEnable() {
        EventBus.AddEventListener<SimpleUiScreen, UiScreen, GameObject>(this, "EventShowScreen", onUiScreenShown);
    }

    /// <summary>
    /// Handles a screen that was already current before Start, because the listener registered in
    /// OnEnable would have missed that event.
    /// </summary>
    public void Start() {
        SimpleUiScreen screen = GetComponent<SimpleUiScreen>();
        var instanceScreenUi = screen.getCurrentScreenAndUi();
        if(instanceScreenUi != null) {
            onUiScreenShown(screen, instanceScreenUi.first, instanceScreenUi.second);
        }
    }

    void onUiScreenShown(SimpleUiScreen screen, UiScreen m, GameObject ui) {
        // Handlers receive the sending SimpleUiScreen, so events from other screen components are
        // ignored.
        if (screen == GetComponent<SimpleUiScreen>()) {
            screen.uiFactory.placeScreenInWorldSpace(ui, uiScreenSize, fixedPixelSize: fixedPixelSize); 
            if (enableFollowCameraLogic) {
                ui.aEx_GetOrAddComponent<FlyingMenuController>();
            }
        }
    }
}
}
