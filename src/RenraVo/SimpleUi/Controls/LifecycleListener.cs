/*
 * Forwards Unity's enable, disable and destroy callbacks to assignable actions, skipping any that
 * are null. setup fills them in and returns the component for chaining.
 */
using UnityEngine;
using UnityEngine.Events;
using RenraVo.SimpleUi.Util;

namespace RenraVo.SimpleUi.Controls {
    public class LifecycleListener : MonoBehaviour {
        public UnityAction taskOnEnable;
        public UnityAction taskOnDisable;
        public UnityAction taskOnDestroy;

        public void OnEnable() {
            taskOnEnable.InvokeIfNotNull();
        }

        public void OnDisable() {
            taskOnDisable.InvokeIfNotNull();
        }

        public void OnDestroy() {
            taskOnDestroy.InvokeIfNotNull();
        }

        public LifecycleListener setup(UnityAction taskOnEnable, UnityAction taskOnDisable = null, UnityAction taskOnDestroy = null) {
            this.taskOnDisable = taskOnDisable;
            this.taskOnDestroy = taskOnDestroy;

            // When the component is already enabled outside edit mode, OnEnable has already run.
            // The enable task is therefore called on the next update and only stored afterwards,
            // so it does not fire twice.
            if (enabled && taskOnEnable != null && !SystemHelper.isExecutingScriptInEditMode(true)) {
                gameObject.execOnNextUpdate(() => {
                    taskOnEnable();
                    //Must come after
                    this.taskOnEnable = taskOnEnable;
                });
            } else {
                //Must come before because its used in OnEnable method
                this.taskOnEnable = taskOnEnable;
            }


            return this;
        }

    }
}
