// Part of the Unity engine stand-in: drives a transform from a tracked device (no device here: the pose stays).
namespace UnityEngine.SpatialTracking
{
    public class TrackedPoseDriver : MonoBehaviour { }
}
