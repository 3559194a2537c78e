/*
 * Copies the main camera's position onto this object every frame. The camera transform is looked
 * up lazily, so the frame that first finds it only caches it and does not move. A missing camera
 * is logged once on enable.
 */
using UnityEngine;
using RenraVo.SimpleUi.Util;

namespace RenraVo.SimpleUi.Controls {
    public class StayAtCamera : MonoBehaviour {

        private Transform camTransform;

        private void OnEnable() {
            if (Camera.main == null) {
                Log.e("There is no main camera, this script will not do anything!", gameObject);
            }
        }

        public void Update() {
            if (camTransform == null && Camera.main != null) {
                camTransform = Camera.main.transform;
            } else if (camTransform != null) {
                gameObject.transform.position = camTransform.position;
            }
        }
    }

}
