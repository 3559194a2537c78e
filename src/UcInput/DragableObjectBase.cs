/*
 * Moves this object under the mouse or a single touch, keeping the initial offset between pointer
 * and object so it does not jump. onBeginDrag has to run before onDrag, since it records the
 * object's screen depth, the offset and either its camera distance or its locked axes, which
 * onDrag reuses; onEndDrag announces the end on the EventBus and calls onDragEndAction.
 */
using UnityEngine;
using RenraVo.SimpleUi.Util;

namespace UcInput {
    [System.Obsolete("will be integrated in DraggableV3")]
    public class DragableObjectBase : MonoBehaviour {

        private Vector3 screenPos;
        private Vector3 dist;
        private Vector3 fixedCoordinates;

        public bool keepDistToCam;
        private float distToCam;

        public bool allowXdrag = true;
        public bool allowYdrag = true;
        private bool allowZdrag = true;

        public Camera camera;

        public float maxDragDelta = 500;

        private Vector3 lastPos;

        private float x;
        private float y;


        public UnityEngine.Events.UnityAction onDragEndAction;

        public void onBeginDrag() {

            if (Input.touchCount > 1) {
                return;
            }

            if (camera == null) {
                return;
            }
            EventBus.Broadcast("drag event started");


            lastPos = Input.mousePosition;

            screenPos = camera.WorldToScreenPoint(transform.position);

            // The pointer is unprojected at the object's own screen depth, so dist is the world
            // offset from that point to the object.
            dist = transform.position - camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPos.z));



            if (keepDistToCam) {
                distToCam = (transform.position - camera.transform.position).magnitude;
            } else {
                //restrictions
                if (!allowXdrag || !allowYdrag || !allowZdrag) {
                    // Locked axes keep their start value; allowed axes get 0, which onDrag never
                    // reads.
                    fixedCoordinates = new Vector3(
                    !allowXdrag ? transform.position.x : 0,
                    !allowYdrag ? transform.position.y : 0,
                    !allowZdrag ? transform.position.z : 0
                    );
                }

            }


        }

        public void onDrag() {

            if (Input.touchCount > 1) {
                return;
            }

            if (camera == null) {
                return;
            }

            // A pointer jump of more than maxDragDelta pixels since the last accepted position is
            // ignored without updating lastPos, so dragging resumes only once the pointer comes
            // back within range.
            if ((lastPos - Input.mousePosition).magnitude <= maxDragDelta) {
                lastPos = Input.mousePosition;


                Vector3 curPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPos.z);

                Vector3 vector = camera.ScreenToWorldPoint(curPos) + dist;

                if (keepDistToCam) {
                    // Places the object on a sphere around the camera with the recorded radius, in
                    // the direction of the dragged point.
                    transform.position = camera.transform.position + (vector - camera.transform.position).normalized * distToCam;
                } else {
                    //restrictions
                    if (!allowXdrag || !allowYdrag || !allowZdrag) {
                        vector = new Vector3(
                        !allowXdrag ? fixedCoordinates.x : vector.x,
                        !allowYdrag ? fixedCoordinates.y : vector.y,
                        !allowZdrag ? fixedCoordinates.z : vector.z
                        );
                    }
                    transform.position = vector;
                }

            }
        }

        public void onEndDrag() {
            EventBus.Broadcast("drag event ended");

            if (onDragEndAction != null) {
                onDragEndAction();
            }
        }

    }

}
