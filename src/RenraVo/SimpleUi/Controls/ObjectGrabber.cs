/*
 * While the left mouse button is held, parents the object to the main camera so it moves with the
 * view, then restores the previous parent on release.
 */
using UnityEngine;
namespace RenraVo.SimpleUi.Controls {

    public class ObjectGrabber : MonoBehaviour {
        private bool dragging;
        private Transform oldParent;

        // Update is called once per frame
        void Update() {

            if (!dragging && Input.GetMouseButtonDown(0)) {
                dragging = true;
                oldParent = transform.parent;
                transform.parent = Camera.main.transform;
            } else if (Input.GetMouseButtonUp(0)) {
                dragging = false;
                transform.parent = oldParent;
            }

        }
    }
}
