using UnityEngine;

namespace RenraVo.SimpleUi.UI
{
    /// Marks an object of a prefab view with an id, so code can find its components by id.
    public class UiInjectionLink : MonoBehaviour
    {
        public string id;

        /// The component T of this object (the GameObject itself for T = GameObject).
        public T getTargetComp<T>() where T : class
        {
            if (typeof(T) == typeof(GameObject)) {
                return gameObject as T;
            }
            return GetComponent(typeof(T)) as T;
        }
    }
}
