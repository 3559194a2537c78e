using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace RenraVo.SimpleUi.Util
{
    public class InputHelper
    {
        /// The scene's EventSystem, created if there is none.
        public static EventSystem getOrAddEventSystem()
        {
            var es = Object.FindObjectOfType<EventSystem>();
            if (es == null) {
                var go = new GameObject("EventSystem");
                es = go.AddComponent<EventSystem>();
            }
            return es;
        }
    

        /// The object a click at the screen position reaches: the handler of the first raycast hit
        /// that takes clicks, or null.
        public GameObject getClickableObjectAt(Vector2 screenPosition)
        {
            var es = getOrAddEventSystem();
            var hits = new List<RaycastResult>();
            es.RaycastAll(new PointerEventData(es) { position = screenPosition }, hits);
            foreach (var hit in hits) {
                var handler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(hit.gameObject);
                if (handler != null) return handler;
            }
            return null;
        }

        /// Clicks the object at the screen position, as a tap there would.
        public void simulateClick(Vector2 screenPosition)
        {
            var target = getClickableObjectAt(screenPosition);
            if (target != null) {
                ExecuteEvents.Execute(target, new PointerEventData(getOrAddEventSystem()) { position = screenPosition }, ExecuteEvents.pointerClickHandler);
            }
        }
    }
}
