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

        /// Whether a hands-free (gaze) click in stereo mode may trigger it.
        public bool triggerInStereoMode = true;
    }
}
