// Part of the Unity engine stand-in: a light (state only, nothing is lit).
namespace UnityEngine
{
    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
    }
}
