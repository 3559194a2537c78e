using UnityEngine;
using UnityEngine.Events;

namespace RenraVo.SimpleUi.Controls {
    /// <summary>
    /// Invokes onUpdate every frame when it is set, letting code hook into Update without its own
    /// component.
    /// </summary>
    public class UpdateListenerMono : MonoBehaviour {
        public UnityAction onUpdate;

        public void Update() {
            onUpdate.InvokeIfNotNull();
        }
    }
}
