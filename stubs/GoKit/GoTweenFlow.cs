// Stand-in for the GoKit tweening library: tweens (or chains) that each start at their own time and
// run side by side; a chain is a flow whose items start one after the other.
using System.Collections.Generic;

public class GoTweenFlow : AbstractGoTween
{
    private readonly List<KeyValuePair<float, AbstractGoTween>> items = new List<KeyValuePair<float, AbstractGoTween>>();

    public GoTweenFlow(GoTweenCollectionConfig config)
    {
        iterations = config.iterations;
        id = config.id;
    }

    public override float duration {
        get {
            float end = 0;
            foreach (var item in items) end = System.Math.Max(end, item.Key + item.Value.duration);
            return end;
        }
    }

    public GoTweenFlow insert(float startTime, AbstractGoTween tween)
    {
        items.Add(new KeyValuePair<float, AbstractGoTween>(startTime, tween));
        return this;
    }

    internal override void goTo(float t)
    {
        foreach (var item in items) {
            if (t >= item.Key) item.Value.goTo(t - item.Key);
        }
    }

    internal override void reset()
    {
        items.ForEach(item => item.Value.reset());
    }
}
