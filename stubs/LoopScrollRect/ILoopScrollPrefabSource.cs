// Stand-in for the LoopScrollRect asset (not served on NuGet): where a LoopScrollRect takes its
// cells from and gives them back to for reuse. Written from the program's callers.
namespace UnityEngine.UI
{
    public interface ILoopScrollPrefabSource
    {
        GameObject GetObject(int index);

        void ReturnObject(Transform trans);
    }
}
