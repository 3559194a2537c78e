using UnityEngine;
using UnityEngine.EventSystems;

namespace RenraVo.SimpleUi.Util
{
    public static class InputHelper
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
    }
}
