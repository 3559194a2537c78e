/*
 * Watches this object's rotation every frame and fires OnNoMovementStart when it stays within
 * noMovementMaxDiffAngle of the last recorded rotation, and OnNoMovementEnd when it moves past
 * that angle again. Enabling, disabling and starting are announced on the EventBus.
 */
using UnityEngine;
using RenraVo.SimpleUi.Util;
using UnityEngine.Events;

namespace UcInput {
	public class CameraMovementDetector : MonoBehaviour {

        [Range(0,179)]
        [Tooltip("How much rotation difference is allowed to cound as no movement")]
        public float noMovementMaxDiffAngle = 1;

        public UnityEvent OnNoMovementStart;
        public UnityEvent OnNoMovementEnd;

        private bool noMovementActive;

        private Quaternion lastRot;

        private void OnEnable() {
            // Rotation made while disabled is not counted, and the first Update after enabling
            // reports no movement.
            lastRot = transform.rotation;
            noMovementActive = false;
            EventBus.Broadcast("camera movement detector enabled");
        }

        private void OnDisable() {
            EventBus.Broadcast("camera movement detector disabled");
        }

        void Start () {
            if (OnNoMovementStart == null) {
                OnNoMovementStart = new UnityEvent();
            }
            if (OnNoMovementEnd == null) {
                OnNoMovementEnd = new UnityEvent();
            }
            EventBus.Broadcast("camera movement detector started", this);
        }

        void Update () {
            rotationUpdate(transform.rotation);
        }

        private void rotationUpdate(Quaternion curRot){
            // lastRot is only replaced when the threshold is crossed, so slow drift adds up
            // against it: with 1 degree, turning 0.3 degrees per frame ends the no-movement state
            // on the fourth frame.
            if (Quaternion.Angle(lastRot, curRot) > noMovementMaxDiffAngle) {
                if (noMovementActive) {
                    noMovementActive = false;
                    if (OnNoMovementEnd != null) {
                        OnNoMovementEnd.Invoke();
                    }
                }
                lastRot = curRot;
            } else {
                if (!noMovementActive) {
                    noMovementActive = true;
                    if (OnNoMovementStart != null) {
                        OnNoMovementStart.Invoke();
                    }
                }
            }

        }
	}
}
