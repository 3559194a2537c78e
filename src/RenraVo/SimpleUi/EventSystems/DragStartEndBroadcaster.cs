/*
 * Turns drag and pointer press/release on this object into the scroll start/end events on the
 * EventBus. Pointer down/up are routed through the same methods as drag begin/end. The two
 * event-name constants are also used by ScrollStartEndBroadcaster.
 */
using UcInput;
using RenraVo.SimpleUi.Util;
using UnityEngine.EventSystems;

namespace RenraVo.SimpleUi.EventSystems {

    public class DragStartEndBroadcaster : UnityEngine.MonoBehaviour, IBeginDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler {
        public const string EVENT_SCROLL_START = "ScrollRectV2 scroll start";
        public const string EVENT_SCROLL_END = "ScrollRectV2 scroll end";

        public void OnBeginDrag(PointerEventData eventData) {
            EventBus.Broadcast(EVENT_SCROLL_START);
        }

        public void OnEndDrag(PointerEventData eventData) {
            EventBus.Broadcast(EVENT_SCROLL_END);
        }
        public void OnPointerDown(PointerEventData eventData) {
            OnBeginDrag(eventData);
        }

        public void OnPointerUp(PointerEventData eventData) {
            OnEndDrag(eventData);
        }
    }
}
