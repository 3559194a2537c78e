// Stand-in for the LeanTween tweening library (not served as a package): the ease curves the code names.
public enum LeanTweenType
{
    notUsed, linear, easeOutQuad, easeInQuad, easeInOutQuad, easeInOutSine, easeSpring, easeInOutBounce
}
