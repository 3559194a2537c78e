// Stand-in for the LoopScrollRect asset (not served on NuGet): the LoopScrollRect that scrolls
// up and down. Written from the program's callers.
namespace UnityEngine.UI
{
    public class LoopVerticalScrollRect : LoopScrollRect
    {
    }
}
