// Part of the Unity engine stand-in: when a RuntimeInitializeOnLoadMethod runs.
namespace UnityEngine
{
    public enum RuntimeInitializeLoadType { AfterSceneLoad = 0, BeforeSceneLoad = 1 }
}
