// Part of the Unity engine stand-in: a layout controller of children.
namespace UnityEngine.UI
{
    public interface ILayoutGroup : ILayoutController { }
}
