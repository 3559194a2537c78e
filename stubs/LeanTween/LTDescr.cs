// Stand-in for the LeanTween tweening library (not served as a package): one running tween. Each
// frame it moves a value from its start to its end over the duration (after the delay), through the
// ease curve, and hands the value to the setter; on the end it calls onComplete.
using System;
using UnityEngine;

public class LTDescr
{
    public int id;
    internal float from, to, time, delay, passed;
    internal Action<float> setter;
    internal Func<float> getStart;
    internal LeanTweenType ease = LeanTweenType.linear;
    internal Action onComplete;
    internal bool paused;
    internal bool started;

    public LTDescr setEase(LeanTweenType easeType)
    {
        ease = easeType;
        return this;
    }

    public LTDescr setDelay(float delayInSec)
    {
        delay = delayInSec;
        return this;
    }

    public LTDescr setOnComplete(Action onCompleteAction)
    {
        onComplete = onCompleteAction;
        return this;
    }

    public LTDescr pause()
    {
        paused = true;
        return this;
    }

    public LTDescr resume()
    {
        paused = false;
        return this;
    }

    /// Advances the tween by dt seconds; true once it has ended.
    internal bool update(float dt)
    {
        if (paused) return false;
        if (delay > 0) {
            delay -= dt;
            return false;
        }
        if (!started) {
            started = true;
            if (getStart != null) from = getStart();
        }
        passed += dt;
        var ratio = time <= 0 ? 1f : Mathf.Clamp01(passed / time);
        setter(from + (to - from) * eased(ratio));
        return ratio >= 1f;
    }

    private float eased(float t)
    {
        switch (ease) {
            case LeanTweenType.easeOutQuad: return -t * (t - 2);
            case LeanTweenType.easeInQuad: return t * t;
            case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
            case LeanTweenType.easeInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1);
            case LeanTweenType.easeSpring:
                return (Mathf.Sin(t * Mathf.PI * (0.2f + 2.5f * t * t * t)) * Mathf.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
            case LeanTweenType.easeInOutBounce:
                return t < 0.5f ? (1 - bounceOut(1 - 2 * t)) / 2 : (1 + bounceOut(2 * t - 1)) / 2;
            default: return t;
        }
    }

    private static float bounceOut(float t)
    {
        if (t < 1 / 2.75f) return 7.5625f * t * t;
        if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }
}
