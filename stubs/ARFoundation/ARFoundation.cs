// Stand-in for Unity's AR Foundation package (not served): this machine has no AR device, so
// the session reports Unsupported and the camera background draws nothing. Only the members the
// project's callers use.
namespace UnityEngine.XR.ARFoundation
{
    public enum ARSessionState
    {
        None,
        Unsupported,
        CheckingAvailability,
        NeedsInstall,
        Installing,
        Ready,
        SessionInitializing,
        SessionTracking
    }

    public class ARSession : MonoBehaviour
    {
        /// <summary>No AR device here: always Unsupported.</summary>
        public static ARSessionState state
        {
            get { return ARSessionState.Unsupported; }
        }
    }

    /// <summary>Draws the device camera's feed behind the scene; no feed here.</summary>
    public class ARCameraBackground : MonoBehaviour
    {
    }
}
