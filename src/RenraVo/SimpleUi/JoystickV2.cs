using UnityEngine;
using UnityEngine.EventSystems;

namespace RenraVo.SimpleUi
{
    /// <summary>
    /// On-screen joystick: dragging the handle away from the centre gives a direction of length
    /// up to 1; releasing it returns to zero. With moveOnArc the handle stays on the upper half
    /// circle's edge, so only the angle counts.
    /// </summary>
    public class JoystickV2 : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
    {
        public bool moveOnArc;

        private Vector2 inputDirection = Vector2.zero;

        public Vector2 GetInputDirection()
        {
            return inputDirection;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            OnDrag(eventData);
        }

        public void OnDrag(PointerEventData eventData)
        {
            RectTransform rt = GetComponent<RectTransform>();
            float radius = rt != null ? Mathf.Max(1f, Mathf.Min(rt.rect.width, rt.rect.height) / 2f) : 1f;
            Vector2 direction = (eventData.position - (Vector2)transform.position) / radius;
            if (moveOnArc)
            {
                direction.y = Mathf.Max(0f, direction.y);
                direction = direction.sqrMagnitude > 0f ? direction.normalized : Vector2.zero;
            }
            inputDirection = direction.magnitude > 1f ? direction.normalized : direction;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            inputDirection = Vector2.zero;
        }
    }
}
