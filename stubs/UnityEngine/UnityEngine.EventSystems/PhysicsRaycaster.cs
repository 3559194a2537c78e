// Part of the Unity engine stand-in: raycasts into 3D colliders (no physics: nothing is hit).
namespace UnityEngine.EventSystems
{
    public class PhysicsRaycaster : BaseRaycaster
    {
        public override Camera eventCamera { get { return GetComponent<Camera>(); } }
        public int depth { get { return 0; } }
        public LayerMask eventMask { get; set; } = -1;
        public int finalEventMask { get { return eventMask; } }
        public int maxRayIntersections { get; set; }
    }
}
