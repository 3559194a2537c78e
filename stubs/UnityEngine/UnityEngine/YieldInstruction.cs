// Part of the Unity engine stand-in: base of what a coroutine may yield.
namespace UnityEngine
{
    public class YieldInstruction { }
}
