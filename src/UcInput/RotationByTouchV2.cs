using UnityEngine;

namespace UcInput {
    /// <summary>
    /// Turns the camera by dragging with the mouse or one finger inside targetRect (a part of the
    /// screen in viewport units): the drag is handed to the RotationFuser on the same object, one
    /// screen width turning by the camera's horizontal field of view.
    /// </summary>
    public class RotationByTouchV2 : MonoBehaviour {
        public Rect targetRect = new Rect(0f, 0f, 1f, 1f);
        public Camera targetCam;

        bool dragging;
        Vector3 lastPos;

        public static RotationByTouchV2 instance(bool createIfNull = true) {
            var cam = Camera.main;
            if (cam == null) {
                return null;
            }

            var comp = cam.GetComponent<RotationByTouchV2>();
            if (comp == null && createIfNull) {
                comp = cam.gameObject.AddComponent<RotationByTouchV2>();
            }
            return comp;
        }

        void Update() {
            var pos = Input.mousePosition;
            if (Input.GetMouseButtonDown(0)) {
                var viewportPos = new Vector2(pos.x / Mathf.Max(1, Screen.width), pos.y / Mathf.Max(1, Screen.height));
                dragging = targetRect.Contains(viewportPos);
                lastPos = pos;
            }
            if (Input.GetMouseButtonUp(0)) {
                dragging = false;
            }
            if (!dragging) {
                return;
            }

            var cam = targetCam != null ? targetCam : GetComponent<Camera>();
            var fov = cam != null ? cam.fieldOfView : 60f;
            var degreesPerPixel = fov / Mathf.Max(1, Screen.height);
            var delta = pos - lastPos;
            lastPos = pos;

            var fuser = GetComponent<RotationFuser>();
            if (fuser != null) {
                fuser.OnTouchRotationUpdate(delta.y * degreesPerPixel, -delta.x * degreesPerPixel);
            }
        }
    }
}
