// Part of the Unity engine stand-in: draws a mesh (nothing is drawn).
namespace UnityEngine
{
    public class MeshRenderer : Renderer { }
}
