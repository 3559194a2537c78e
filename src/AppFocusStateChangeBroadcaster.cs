/*
 * Sends Unity's focus and pause callbacks out as one event bus event, whose bool is true whenever
 * the app is unfocused or paused.
 */
using RenraVo.SimpleUi.Util;
using UnityEngine;

/// Broadcasts "onAppFocusStateChange" (isAppPaused) when the app loses or regains the focus.
public class AppFocusStateChangeBroadcaster : MonoBehaviour
{
    public const string EVENT_APP_FOCUS_STATE_CHANGE = "onAppFocusStateChange";

    public static AppFocusStateChangeBroadcaster instance(bool createIfNull = false)
    {
        return Singleton.instance<AppFocusStateChangeBroadcaster>(createIfNull);
    }

    private void OnApplicationFocus(bool hasFocus)
    {
        // Focus is inverted so that losing focus sends true, the same meaning the pause flag has.
        EventBus.Broadcast(EVENT_APP_FOCUS_STATE_CHANGE, !hasFocus);
    }

    private void OnApplicationPause(bool isPaused)
    {
        EventBus.Broadcast(EVENT_APP_FOCUS_STATE_CHANGE, isPaused);
    }
}
