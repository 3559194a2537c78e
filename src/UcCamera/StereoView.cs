/*
 * Splits the main camera into side-by-side stereo views. Enabling shrinks this camera to the left
 * half of the screen and adds a second camera for the right half, shifted sideways by distance;
 * disabling destroys that camera and restores the full view. Update keeps the right field of view
 * following the left one, and screen sleep is held off while enabled.
 */
using System;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcCamera {
    [Obsolete("Not needed anymore with ArFoundation and VR solutions", true)]
    [RequireComponent(typeof(Camera))]
    public class StereoView : MonoBehaviour
    {
        [Tooltip("Distance between the two stereo cameras")]
        public float distance;
        [Tooltip("Create the second camera as child object (will be created at the same hierarchy level otherwise)")]
        public bool child = true;

        private Camera leftCamera, rightCamera;
        private int oldSleedTimeout;

        public static StereoView instance(bool createIfNull) {
            // With createIfNull false this returns null when the main camera has no StereoView.
            return !createIfNull ? UserHead.mainCamera.GetComponent<StereoView>() : UserHead.mainCamera.aEx_GetOrAddComponent<StereoView>();
        }

        void OnEnable()
        {
            if (VRHelper.IsExternalMainCam)
            {
                Debug.LogError("externalVrInputEnabled, no need to use StereoView, will disable it");
                this.enabled = false;
                return;
            }
            leftCamera = GetComponent<Camera>();
            GameObject newCam = new GameObject("StereoCamRight");
            rightCamera = newCam.AddComponent<Camera>();
            newCam.transform.parent = child ? transform : transform.parent;
            leftCamera.rect = new Rect(0, 0, 0.5f, 1);
            // CopyFrom also brings over the half-screen rect just set on the left camera, so the
            // right rect is assigned after it.
            rightCamera.CopyFrom(leftCamera);
            rightCamera.rect = new Rect(0.5f, 0, 0.5f, 1);
            rightCamera.transform.position = new Vector3(rightCamera.transform.position.x + distance, rightCamera.transform.position.y, rightCamera.transform.position.z);
            // The previous timeout is kept so OnDisable can put it back.
            oldSleedTimeout = SystemHelper.setScreenToNeverSleep();
        }

        void OnDisable() {
            Destroy(rightCamera.gameObject);
            leftCamera.rect            = new Rect(0, 0, 1, 1);
            Screen.sleepTimeout = oldSleedTimeout;
        }

        public void Update() {
            // Only the field of view is kept in step; other changes to the left camera don't reach
            // the right one.
            if (leftCamera.fieldOfView != rightCamera.fieldOfView) {
                rightCamera.fieldOfView = leftCamera.fieldOfView;
            }
        }

        public Camera getRightCamera()
        {
            return rightCamera;
        }
    }
}
