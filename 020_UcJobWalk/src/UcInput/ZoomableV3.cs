using UnityEngine;

namespace UcInput {
    /// <summary>
    /// Zooms a camera (the one on this object, else the main camera) by changing its field of view
    /// between minFov and maxFov with the mouse wheel.
    /// </summary>
    public class ZoomableV3 : MonoBehaviour {
        public float minFov = 30;
        public float maxFov = 90;
        public float zoomStep = 10;

        void Update() {
            var scroll = Input.mouseScrollDelta.y;
            var cam = GetComponent<Camera>() ?? Camera.main;
            if (scroll != 0 && cam != null) {
                cam.fieldOfView = Mathf.Clamp(cam.fieldOfView - scroll * zoomStep, minFov, maxFov);
            }
        }
    }
}
