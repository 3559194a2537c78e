/*
 * Offsets changes in the parent's local scale. On each tick of a short timer, Update calls resize,
 * which compares the parent's current scale with the last recorded one and subtracts that change,
 * divided by scaleFactor, from this object's scale. resize does nothing while scaleFactor is
 * negative, as it is until setScaleFactor is called.
 */
using UnityEngine;
using static CoreUnityExtensions;
using System;

[Obsolete("Use LockToScreenSizeV2 instead")]
public class LockToScreenSizeUI : MonoBehaviour
{

    private Func<bool> onTimerRestart = TimerCountdown.newTimeCounter(0.05f);
    private float scaleFactor = -1;
    private float minScale = 0.1f;

    private Vector3 localScale;
  
    private void Update()
    {
        if (!onTimerRestart())
        {
            return;
        }
        resize();
    }

    public void resize()
    {
        if (scaleFactor < 0)
        {
            return;
        }
        if (localScale == gameObject.aEx_GetParent().transform.localScale)
        {
            return;
        }
     
        // Example: scaleFactor 2 and parent x going from 1.0 to 1.2 give diff.x 0.1, so this
        // object's x drops by 0.1.
        Vector3 diff = (gameObject.aEx_GetParent().transform.localScale - localScale) / scaleFactor;

        // The baseline is updated before the minScale check, so a shrink that is refused is
        // dropped and never retried.
        localScale = gameObject.aEx_GetParent().transform.localScale;
        if (transform.localScale.x - diff.x <= minScale)
        {
            return;
        }

        transform.localScale -= diff;
    }

    public void setScaleFactor(float scaleFactor)
    {
        this.scaleFactor = scaleFactor;
        // Also records the parent's scale as the baseline that resize compares against.
        this.transform.localScale = gameObject.aEx_GetParent().transform.localScale/ scaleFactor;
        localScale = gameObject.aEx_GetParent().transform.localScale;
    }
}
