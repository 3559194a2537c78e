// Part of the Unity engine stand-in: sprite mesh kind.
namespace UnityEngine
{
    public enum SpriteMeshType { FullRect = 0, Tight = 1 }
}
