// Part of the Unity engine stand-in: the kinds of light.
namespace UnityEngine
{
    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
}
