/*
 * Shows or hides this object's children when a bool event named eventName arrives on the EventBus,
 * listening only between OnEnable and OnDisable.
 */
using UnityEngine;
using RenraVo.SimpleUi.Util;

namespace RenraVo.SimpleUi.Controls {
    public class ShowHideEventListener : MonoBehaviour {
        public string eventName;

        private void OnEnable() {
            // Listens only while enabled. The bool event toggles direct children only.
            EventBus.AddEventListener<bool>(gameObject, eventName, triggerChildrenActive);
        }

        private void triggerChildrenActive(bool showChildren) {
            foreach (Transform t in transform) {
                // Grandchildren keep their own active flags and simply follow their parent's
                // visibility.
                t.gameObject.SetActive(showChildren);
            }
        }

        private void OnDisable() {
            EventBus.RemoveAllEventListeners(gameObject);
        }
    }
}
