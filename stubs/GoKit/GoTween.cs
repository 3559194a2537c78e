// Stand-in for the GoKit tweening library: one tween of a target's properties over a duration;
// onBegin runs when an iteration reaches it, then the properties move linearly to their end values.
using System;

public class GoTween : AbstractGoTween
{
    internal readonly object target;
    private readonly float tweenDuration;
    private readonly GoTweenConfig config;
    private readonly Action<AbstractGoTween> onComplete;
    private bool begun, completed;

    public GoTween(object target, float duration, GoTweenConfig config, Action<AbstractGoTween> onComplete = null)
    {
        this.target = target;
        tweenDuration = duration;
        this.config = config;
        this.onComplete = onComplete;
    }

    public override float duration => tweenDuration;

    internal override void goTo(float t)
    {
        if (!begun) {
            begun = true;
            config.properties.ForEach(p => p(this, -1));
            config.onBeginAction?.Invoke(this);
        }
        float f = tweenDuration <= 0 ? 1 : Math.Min(1, Math.Max(0, t / tweenDuration));
        config.properties.ForEach(p => p(this, f));
        if (f >= 1 && !completed) {
            completed = true;
            onComplete?.Invoke(this);
        }
    }

    internal override void reset()
    {
        begun = false;
        completed = false;
    }
}
