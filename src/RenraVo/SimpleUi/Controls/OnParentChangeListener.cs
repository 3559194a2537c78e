/*
 * Reports each parent change to onParentChange, passing the new parent's game object, or null when
 * the object is moved to the scene root.
 */
using System;
using UnityEngine;

namespace RenraVo.SimpleUi.Controls {

    class OnParentChangeListener : MonoBehaviour {
        internal Action<GameObject> onParentChange;

        public void OnTransformParentChanged() {
            if (onParentChange != null) {
                onParentChange(transform.parent != null ? transform.parent.gameObject : null);
            }
        }

    }
}
