// Stand-in for the GoKit tweening library: the Transform shortcuts that make and play a tween.
using UnityEngine;

public static class GoKitTweenExtensions
{
    public static GoTween rotationTo(this Transform self, float duration, Quaternion endValue, bool isRelative = false)
    {
        var tween = new GoTween(self, duration, new GoTweenConfig().rotation(endValue, isRelative));
        tween.play();
        return tween;
    }
}
