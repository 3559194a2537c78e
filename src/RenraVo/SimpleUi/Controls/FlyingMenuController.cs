/*
 * Keeps a menu floating a fixed horizontal distance in front of the main camera, offset by
 * verticalVec. The target point follows the camera only while the camera is outside the
 * CameraZone. Entering the zone freezes the point and opens the child RadialLayoutGroup; leaving
 * collapses it. Each frame the object moves smoothly toward the target, or jumps there when it is
 * maxDistance or more away.
 */
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.Events;

namespace RenraVo.SimpleUi.Controls {

    [RequireComponent(typeof(CameraZone))]
    [RequireComponent(typeof(LookAtCam))]
    public class FlyingMenuController : MonoBehaviour {
        private const float f = 0.55f;
        public float horizontalDistance = 0.55f;
        public Vector3 verticalVec = new Vector3(0, -1.1f, 0);
        public float lerpSpeed = 1f;
        public float maxDistance = 50;

        private bool zoneEntered;
        private Vector3 targetPos;

        public void OnEnable() {
            var cameraZone = GetComponent<CameraZone>();
            cameraZone.zoneEntered += onZoneEntered;
            cameraZone.zoneLeft += onZoneLeft;

            // Seeds the target so the first Update moves toward a valid point.
            targetPos = this.calcTargetPos();
        }

        /// <summary>
        /// Unsubscribing keeps repeated enable cycles from attaching the handlers more than once.
        /// </summary>
        public void OnDisable() {
            var cameraZone = GetComponent<CameraZone>();
            cameraZone.zoneEntered -= onZoneEntered;
            cameraZone.zoneLeft -= onZoneLeft;
        }

        private void onZoneLeft() {
            zoneEntered = false;
            //Close menu
            var menu = gameObject.GetComponentInChildren<RadialLayoutGroup>();
            if (menu != null) {
                menu.collapseChildren();
            }
        }

        private void onZoneEntered() {
            zoneEntered = true;
            //Open menu
            var menu = gameObject.GetComponentInChildren<RadialLayoutGroup>();
            if (menu != null) {
                menu.arangeChildrenInCircle();
            }
        }

        public void Update() {
            //Update target pos when outside zone only
            if (!zoneEntered) {
                targetPos = this.calcTargetPos();
            }
            if ((targetPos - transform.position).magnitude < maxDistance) {
                // Moves a fraction of the remaining gap each frame. Example: lerpSpeed 1 at 0.02 s
                // per frame covers 2% of the distance.
                transform.position = Vector3.Lerp(transform.position, targetPos, Time.deltaTime * lerpSpeed);
            } else {
                transform.position = targetPos;
            }
        }

        private Vector3 calcTargetPos() {
            var t = Camera.main.transform;
            var a = t.forward;
            // Dropping the vertical part of the view direction keeps the distance independent of
            // camera pitch. Looking straight down leaves a zero vector, so the menu sits directly
            // below the camera.
            a.y = 0;
            a = a.normalized * horizontalDistance;
            return t.position + a + verticalVec;
        }
    }

}
