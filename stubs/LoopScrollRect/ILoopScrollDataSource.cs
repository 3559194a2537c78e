// Stand-in for the LoopScrollRect asset (not served on NuGet): the item count of a LoopScrollRect
// and the filling of a cell for an item. Written from the program's callers.
namespace UnityEngine.UI
{
    public interface ILoopScrollDataSource
    {
        int NumberOfItems();

        void PrepareCellView(GameObject cell, int index);
    }
}
