using System;
using UnityEngine;

namespace RenraVo.SimpleUi.Controls {
    /// <summary>
    /// Watches whether the main camera looks at this object: the zone is entered when the angle
    /// between the camera's forward direction and the direction to the object drops below
    /// maxAngle, and left when it grows above it again.
    /// </summary>
    public class CameraZone : MonoBehaviour {
        public float maxAngle = 30f;
        public event Action zoneEntered;
        public event Action zoneLeft;

        bool inZone;

        void Update() {
            var cam = Camera.main;
            if (cam == null) {
                return;
            }

            var toObject = transform.position - cam.transform.position;
            var nowInZone = Vector3.Angle(cam.transform.forward, toObject) < maxAngle;
            if (nowInZone == inZone) {
                return;
            }

            inZone = nowInZone;
            if (inZone) {
                zoneEntered?.Invoke();
            } else {
                zoneLeft?.Invoke();
            }
        }
    }
}
