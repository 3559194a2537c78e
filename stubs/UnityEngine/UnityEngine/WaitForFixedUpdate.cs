// Part of the Unity engine stand-in: wait for the next fixed step (the next frame here).
namespace UnityEngine
{
    public sealed class WaitForFixedUpdate : YieldInstruction { }
}
