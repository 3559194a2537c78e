using UnityEngine;

namespace UcInput {
    /// <summary>
    /// Zooms the camera it sits on (else the main camera) by changing its field of view between
    /// minFov and maxFov, with the mouse wheel or the zoom buttons.
    /// </summary>
    public class ZoomableV2 : MonoBehaviour {
        public float minFov = 30;
        public float maxFov = 90;
        public float zoomStep = 10;

        public static ZoomableV2 instance(bool createIfNull = true) {
            var cam = Camera.main;
            if (cam == null) {
                return null;
            }

            var comp = cam.GetComponent<ZoomableV2>();
            if (comp == null && createIfNull) {
                comp = cam.gameObject.AddComponent<ZoomableV2>();
            }
            return comp;
        }

        public void zoomIn() {
            changeFov(-zoomStep);
        }

        public void zoomOut() {
            changeFov(zoomStep);
        }

        void changeFov(float delta) {
            var cam = GetComponent<Camera>() ?? Camera.main;
            if (cam != null) {
                cam.fieldOfView = Mathf.Clamp(cam.fieldOfView + delta, minFov, maxFov);
            }
        }

        void Update() {
            var scroll = Input.mouseScrollDelta.y;
            if (scroll != 0) {
                changeFov(-scroll * zoomStep);
            }
        }
    }
}
