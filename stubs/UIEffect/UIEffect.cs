// Stand-in for UIEffect (a UI shader-effect asset, not served as a package): the component keeps
// the shadow and blur settings the code sets; the engine stand-in does not render them.
using UnityEngine;

public class UIEffect : MonoBehaviour
{
    public enum ShadowMode { None, Shadow, Shadow3, Outline, Outline8 }
    public enum BlurMode { None, FastBlur, FastBlur5x5, MediumBlur, DetailBlur }

    public ShadowMode shadowMode;
    public Color shadowColor;
    public BlurMode blurMode;
    public float shadowBlur;
    public Vector2 effectDistance;
}
