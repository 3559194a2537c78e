using UnityEngine;

namespace RenraVo.SimpleUi.Util {
    public static class CameraViewExtensions {
        /// <summary>
        /// The point distance units in front of the camera and the width and height the camera
        /// sees at that distance (perspective camera).
        /// </summary>
        public static void calcWorldSpaceCoordsToCenterObject(this Camera cam, out Vector3 centerPosition,
            out Vector2 viewRange, float distance) {
            centerPosition = cam.transform.position + cam.transform.forward * distance;
            var height = 2 * distance * Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
            viewRange = new Vector2(height * cam.aspect, height);
        }
    }
}
