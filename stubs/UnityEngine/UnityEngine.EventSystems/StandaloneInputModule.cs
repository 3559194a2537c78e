// Part of the Unity engine stand-in: the standard input module (no input here).
namespace UnityEngine.EventSystems
{
    public class StandaloneInputModule : BaseInputModule { }
}
