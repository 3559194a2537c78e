using UnityEngine;

namespace RenraVo.SimpleUi
{
    /// Keeps a world-space UI just above the object it belongs to.
    public class WorldSpaceUiPlacer : MonoBehaviour
    {
        public GameObject targetToFollow;
        public Vector3 offset = new Vector3(0, 0.3f, 0);

        private void LateUpdate()
        {
            if (targetToFollow != null) {
                transform.position = targetToFollow.transform.position + offset;
            }
        }
    }
}
