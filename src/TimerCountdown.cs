using System;
using UnityEngine;

/// <summary>
/// Timers read once a frame, on game time.
/// </summary>
public static class TimerCountdown
{
    /// <summary>
    /// A check that answers true once each interval has passed, then starts the next interval;
    /// e.g. with 0.1 it is true at most ten times a second.
    /// </summary>
    public static Func<bool> newTimeCounter(float intervalInSeconds)
    {
        var next = Time.time + intervalInSeconds;
        return () => {
            if (Time.time < next) {
                return false;
            }
            next = Time.time + intervalInSeconds;
            return true;
        };
    }

    /// <summary>
    /// The seconds left of the duration, counting down to 0.
    /// </summary>
    public static Func<float> newTimeCounter2(float durationInSeconds)
    {
        var end = Time.time + durationInSeconds;
        return () => Mathf.Max(0f, end - Time.time);
    }
}
