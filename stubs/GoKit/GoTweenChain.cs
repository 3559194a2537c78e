// Stand-in for the GoKit tweening library: tweens run one after the other.
public class GoTweenChain : GoTweenFlow
{
    public GoTweenChain(GoTweenCollectionConfig config) : base(config)
    {
    }

    public GoTweenChain append(AbstractGoTween tween)
    {
        insert(duration, tween);
        return this;
    }
}
