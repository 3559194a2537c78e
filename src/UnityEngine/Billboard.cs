// Own code of the program, written from its caller (ARTrackingManager's AR waypoints): keeps an
// object turned towards a target, e.g. the AR camera.
namespace UnityEngine
{
    public class Billboard : MonoBehaviour
    {
        public Transform TargetTransform;

        void LateUpdate()
        {
            if (TargetTransform != null)
                transform.rotation = Quaternion.LookRotation(transform.position - TargetTransform.position);
        }
    }
}
