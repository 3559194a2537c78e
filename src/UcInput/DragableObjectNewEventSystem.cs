/*
 * Forwards EventSystem begin-drag, drag and end-drag callbacks to the matching DragableObjectBase
 * methods.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UcInput {
    [System.Obsolete("use DraggableV3 instead")]
    public class DragableObjectNewEventSystem : DragableObjectBase, IBeginDragHandler, IDragHandler, IEndDragHandler {

        //use with Eventsystem comp and PhysicsRaycaster comp
        public void OnEnable() {
            // Runs on each enable with whatever camera is assigned at that moment.
            this.setupForInputSystemIfNeeded(false, camera);
        }

        public void OnBeginDrag(PointerEventData eventData) {
            onBeginDrag();
        }

        public void OnDrag(PointerEventData eventData) {
            onDrag();
        }

        public void OnEndDrag(PointerEventData eventData) {
            onEndDrag();
        }

    }

}
