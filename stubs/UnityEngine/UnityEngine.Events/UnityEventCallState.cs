// Part of the Unity engine stand-in: when a persistent listener runs.
namespace UnityEngine.Events
{
    public enum UnityEventCallState { Off = 0, EditorAndRuntime = 1, RuntimeOnly = 2 }
}
