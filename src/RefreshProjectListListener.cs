/*
 * Acts as a pull-to-refresh trigger: whenever the timer counter allows, it checks the anchored y
 * position of its RectTransform. It fires onRefreshRequest once when that position falls below
 * refreshTrigger, then stays blocked until the primary mouse button is released.
 */
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;

public class RefreshProjectListListener : MonoBehaviour
{
    /// <summary>
    /// Compared with anchoredPosition.y, so it uses the same units; with -56, pulling the content
    /// more than 56 down fires.
    /// </summary>
    public float refreshTrigger = -56f;

    [ReadOnly]
    public bool refreshCurrentlyTriggered = false;

    private System.Func<bool> counter;

    public UnityEvent onRefreshRequest;

    private RectTransform rt;

    void OnEnable()
    {
        // Position checks run only when this counter returns true; a new counter is made each time
        // the component is enabled.
        counter = TimerCountdown.newTimeCounter(0.1f);
        rt = GetComponent<RectTransform>();
    }

    void Update()
    {
        if (counter())
        {
            if (refreshCurrentlyTriggered)
            {
                // While the flag is set, a tick only checks for release; the position is not
                // tested again until a later tick.
                if(!Input.GetMouseButton(0)) refreshCurrentlyTriggered = false;
                return;
            }
            
            if(rt.anchoredPosition.y < refreshTrigger)
            {
                refreshCurrentlyTriggered = true;
                onRefreshRequest?.Invoke();
            }
        }
    }
}
