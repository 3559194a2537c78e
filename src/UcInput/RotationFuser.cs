using System;
using UnityEngine;

namespace UcInput {
    /// <summary>
    /// Combines the rotation from the device sensors with the rotation dragged by touch or mouse
    /// into the rotation of the camera it sits on: sensor rotation first, then the touch pitch
    /// (up/down, clamped to +-90 degrees) and roll (left/right) on top.
    /// </summary>
    public class RotationFuser : MonoBehaviour {
        public float touchPitchUpDown;
        public float touchRollLeftRight;
        public bool blockPitchUpDown;
        /// <summary>
        /// Called with each touch rotation step (pitch, roll), e.g. to turn a second camera along.
        /// </summary>
        public Action<float, float> onRotatedCallback;

        Quaternion gyroRotation = Quaternion.identity;

        /// <summary>
        /// The fuser on the main camera, added there if asked for and missing.
        /// </summary>
        public static RotationFuser instance(bool createIfNull = true) {
            var cam = Camera.main;
            if (cam == null) {
                return null;
            }

            var fuser = cam.GetComponent<RotationFuser>();
            if (fuser == null && createIfNull) {
                fuser = cam.gameObject.AddComponent<RotationFuser>();
            }
            return fuser;
        }

        public void OnGyroRotationUpdate(Quaternion rotation) {
            gyroRotation = rotation;
        }

        public void OnTouchRotationUpdate(float pitchUpDown, float rollLeftRight) {
            if (blockPitchUpDown) {
                pitchUpDown = 0;
            }
            touchPitchUpDown = Mathf.Clamp(touchPitchUpDown + pitchUpDown, -90f, 90f);
            touchRollLeftRight += rollLeftRight;
            onRotatedCallback?.Invoke(pitchUpDown, rollLeftRight);
        }

        /// <summary>
        /// Makes the camera look in the given direction (x = pitch, y = heading in degrees).
        /// </summary>
        public void setDirectionValuesTo(float pitchUpDown, float rollLeftRight) {
            gyroRotation = Quaternion.identity;
            touchPitchUpDown = pitchUpDown;
            touchRollLeftRight = rollLeftRight;
        }

        public void resetTouchRotation() {
            touchPitchUpDown = 0;
            touchRollLeftRight = 0;
        }

        void LateUpdate() {
            transform.rotation = Quaternion.Euler(0, touchRollLeftRight, 0) * gyroRotation * Quaternion.Euler(touchPitchUpDown, 0, 0);
        }
    }
}
