// Stand-in for Unity's AR Foundation package (not served), as on a device with AR: a session
// reports SessionInitializing once its ARSession component runs and SessionTracking from the next
// frame; the device's pose (TrackedPoseDriver) stays where it is and the camera background draws
// nothing. Only the members the project's callers use.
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
        /// <summary>None until a session runs; Ready again once it stops.</summary>
        public static ARSessionState state { get; private set; }

        void OnEnable()
        {
            state = ARSessionState.SessionInitializing;
        }

        void Update()
        {
            if (state == ARSessionState.SessionInitializing)
                state = ARSessionState.SessionTracking;
        }

        void OnDisable()
        {
            state = ARSessionState.Ready;
        }
    }

    /// <summary>Draws the device camera's feed behind the scene; no feed here.</summary>
    public class ARCameraBackground : MonoBehaviour
    {
    }
}
