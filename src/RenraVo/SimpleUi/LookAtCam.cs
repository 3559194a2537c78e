using UnityEngine;

namespace RenraVo.SimpleUi
{
    /// Keeps the object turned towards the main camera.
    public class LookAtCam : MonoBehaviour
    {
        private void Update()
        {
            var cam = this.cam != null ? this.cam : Camera.main;
            if (cam != null) {
                transform.LookAt(cam.transform);
            }
        }

        /// The camera to face; null means Camera.main.
        public Camera cam;
    }
}
