/*
 * Turns discrete scroll-wheel ticks into a start/end pair on the EventBus. The first tick
 * broadcasts start, and every tick resets the timer. Update broadcasts end once more than
 * maxTimeInSec passes without a tick. Example: with 0.5, end follows just over half a second after
 * the last tick.
 */
using UnityEngine.EventSystems;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;

namespace RenraVo.SimpleUi.EventSystems {
    public class ScrollStartEndBroadcaster : UnityEngine.MonoBehaviour, IScrollHandler {
        public float maxTimeInSec = 0.5f;
        [ReadOnly]public bool scrolling;
        private float timer;

        public void OnScroll(PointerEventData eventData) {
            timer = 0;
            if (!scrolling) {
                scrolling = true;
                EventBus.Broadcast(DragStartEndBroadcaster.EVENT_SCROLL_START);
            }
        }

        public void Update() {
            if (scrolling) {
                timer += UnityEngine.Time.deltaTime;
                if (timer > maxTimeInSec) {
                    scrolling = false;
                    EventBus.Broadcast(DragStartEndBroadcaster.EVENT_SCROLL_END);
                }
            }
        }
    }
}
