using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace RenraVo.SimpleUi.Commands
{
    /// Runs onClick when its object (a UI element or a collider) is clicked.
    public class OnClickCommand : MonoBehaviour, IPointerClickHandler
    {
        public UnityAction<PointerEventData> onClick;

        public void OnPointerClick(PointerEventData eventData)
        {
            if (onClick != null) onClick(eventData);
        }

        /// Whether a hands-free (stereo mode) gaze click may trigger this command.
        public bool triggerInStereoMode = true;

        /// Asks for a larger click area than the object's own bounds (small 3D markers).
        public bool forceBiggerHitbox;

        void Start()
        {
            // The larger click area: a box collider twice the size of the object's own box.
            if (forceBiggerHitbox) {
                var box = gameObject.aEx_GetOrAddComponent<BoxCollider>();
                box.size *= 2f;
            }
        }
    }
}
