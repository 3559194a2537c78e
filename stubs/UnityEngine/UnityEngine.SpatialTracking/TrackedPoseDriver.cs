// Part of the Unity engine stand-in: drives a transform from a tracked device (no device here: the pose stays).
namespace UnityEngine.SpatialTracking
{
    public class TrackedPoseDriver : MonoBehaviour
    {
        public enum DeviceType { GenericXRDevice = 0, GenericXRController = 1, GenericXRRemote = 2 }
        public enum TrackedPose { LeftEye = 0, RightEye = 1, Center = 2, Head = 3, LeftPose = 4, RightPose = 5, ColorCamera = 6, RemotePose = 9 }
        public enum TrackingType { RotationAndPosition = 0, RotationOnly = 1, PositionOnly = 2 }
        public enum UpdateType { UpdateAndBeforeRender = 0, Update = 1, BeforeRender = 2 }
        public DeviceType deviceType { get; set; }
        public TrackedPose poseSource { get; set; }
        public TrackingType trackingType { get; set; }
        public UpdateType updateType { get; set; }
        public bool UseRelativeTransform { get; set; }
        public bool SetPoseSource(DeviceType deviceType, TrackedPose pose) { this.deviceType = deviceType; poseSource = pose; return true; }
    }
}
