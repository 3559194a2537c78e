// Part of the Unity engine stand-in: a scroll view holding content, viewport and normalized position with onValueChanged;
// a drag moves the content by the pointer's move (past the content's edge rubber-banded, when elastic), and after the
// release an elastic content springs back within the view (no layout, inertia or scrollbars follow).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }
        public enum ScrollbarVisibility { Permanent = 0, AutoHide = 1, AutoHideAndExpandViewport = 2 }
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content;
        [SerializeField] RectTransform m_Viewport;
        [SerializeField] Scrollbar m_HorizontalScrollbar;
        [SerializeField] Scrollbar m_VerticalScrollbar;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        Vector2 m_Normalized = new Vector2(0f, 1f);
        bool m_Dragging;
        Vector2 m_PointerStartLocalCursor, m_ContentStartPosition;
        RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; } }

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public MovementType movementType { get; set; } = MovementType.Elastic;
        public float elasticity { get; set; } = 0.1f;
        public bool inertia { get; set; } = true;
        public float decelerationRate { get; set; } = 0.135f;
        public float scrollSensitivity { get; set; } = 1f;
        public Vector2 velocity { get; set; }
        /// <summary>
        /// The scrollbar is only stored; Unity also subscribes to its onValueChanged, so dragging
        /// the bar scrolls the content, which does not happen here.
        /// </summary>
        public Scrollbar horizontalScrollbar { get { return m_HorizontalScrollbar; } set { m_HorizontalScrollbar = value; } }
        public Scrollbar verticalScrollbar { get { return m_VerticalScrollbar; } set { m_VerticalScrollbar = value; } }
        public ScrollbarVisibility horizontalScrollbarVisibility { get; set; }
        public ScrollbarVisibility verticalScrollbarVisibility { get; set; }
        public float horizontalScrollbarSpacing { get; set; }
        public float verticalScrollbarSpacing { get; set; }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public Vector2 normalizedPosition
        {
            get { return m_Normalized; }
            set { SetNormalizedPosition(value.x, 0); SetNormalizedPosition(value.y, 1); }
        }
        public float horizontalNormalizedPosition { get { return m_Normalized.x; } set { SetNormalizedPosition(value, 0); } }
        public float verticalNormalizedPosition { get { return m_Normalized.y; } set { SetNormalizedPosition(value, 1); } }

        /// <summary>
        /// Only the stored value, the scrollbar and the event change; unlike Unity, the content is
        /// never moved to match, and the getter does not read the content's real position.
        /// </summary>
        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            if (m_Normalized[axis] == value) return;
            var n = m_Normalized; n[axis] = value; m_Normalized = n;
            var bar = axis == 0 ? m_HorizontalScrollbar : m_VerticalScrollbar;
            if (bar != null) bar.SetValueWithoutNotify(value);
            m_OnValueChanged.Invoke(m_Normalized);
        }

        public virtual void StopMovement() { velocity = Vector2.zero; }
        public virtual void Rebuild(CanvasUpdate executing) { }
        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { velocity = Vector2.zero; }
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null) return;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out m_PointerStartLocalCursor);
            m_ContentStartPosition = m_Content.anchoredPosition;
            m_Dragging = true;
        }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            // The conversion's result is ignored here; Unity skips the drag step when the pointer
            // can't be mapped into the view.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out var cursor);
            var position = m_ContentStartPosition + (cursor - m_PointerStartLocalCursor);
            var offset = CalculateOffset(position - m_Content.anchoredPosition);
            position += offset;
            if (movementType == MovementType.Elastic)
                for (int axis = 0; axis < 2; axis++)
                    if (offset[axis] != 0) position[axis] -= RubberDelta(offset[axis], viewRect.rect.size[axis]);
            SetContentAnchoredPosition(position);
        }
        public virtual void OnEndDrag(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) m_Dragging = false; }
        /// <summary>
        /// Does nothing; Unity moves the content by the wheel delta times scrollSensitivity.
        /// </summary>
        public virtual void OnScroll(PointerEventData data) { }
        protected void UpdateBounds() { }
        protected void SetContentAnchoredPosition(Vector2 position)
        {
            if (m_Content == null) return;
            if (!horizontal) position.x = m_Content.anchoredPosition.x;
            if (!vertical) position.y = m_Content.anchoredPosition.y;
            m_Content.anchoredPosition = position;
        }

        protected virtual void LateUpdate()
        {
            // Returns at once unless elastic; in Unity, a clamped content left outside the view is
            // also snapped back in this update.
            if (m_Content == null || m_Dragging || movementType != MovementType.Elastic) return;
            var offset = CalculateOffset(Vector2.zero);
            var position = m_Content.anchoredPosition;
            var v = velocity;
            for (int axis = 0; axis < 2; axis++)
            {
                if (offset[axis] == 0) { v[axis] = 0; continue; }
                // a critically damped spring taking about elasticity seconds (Unity's SmoothDamp)
                float omega = 2f / elasticity, x = omega * Time.unscaledDeltaTime, damp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
                float temp = (v[axis] - omega * offset[axis]) * Time.unscaledDeltaTime;
                v[axis] = (v[axis] - omega * temp) * damp;
                var next = position[axis] + offset[axis] + (-offset[axis] + temp) * damp;
                if ((offset[axis] > 0) == (next > position[axis] + offset[axis])) { next = position[axis] + offset[axis]; v[axis] = 0; }
                position[axis] = next;
            }
            velocity = v;
            SetContentAnchoredPosition(position);
        }

        /// <summary>How far the content, moved by delta, must move back to fill the view (a content smaller than the view
        /// counts as the view's size, placed by its pivot; a vertical one keeps to the top).</summary>
        Vector2 CalculateOffset(Vector2 delta)
        {
            var offset = Vector2.zero;
            if (movementType == MovementType.Unrestricted) return offset;
            var view = viewRect.rect;
            var corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            Vector2 min = viewRect.InverseTransformPoint(corners[0]), max = viewRect.InverseTransformPoint(corners[2]);
            for (int axis = 0; axis < 2; axis++)
            {
                var excess = view.size[axis] - (max[axis] - min[axis]);
                if (excess > 0) { min[axis] -= excess * m_Content.pivot[axis]; max[axis] += excess * (1 - m_Content.pivot[axis]); }
            }
            min += delta; max += delta;
            if (horizontal)
            {
                if (view.xMin - min.x < -0.001f) offset.x = view.xMin - min.x;
                else if (view.xMax - max.x > 0.001f) offset.x = view.xMax - max.x;
            }
            if (vertical)
            {
                if (view.yMax - max.y > 0.001f) offset.y = view.yMax - max.y;
                else if (view.yMin - min.y < -0.001f) offset.y = view.yMin - min.y;
            }
            return offset;
        }

        static float RubberDelta(float overStretching, float viewSize)
        {
            return (1 - (1 / ((Mathf.Abs(overStretching) * 0.55f / viewSize) + 1))) * viewSize * Mathf.Sign(overStretching);
        }
    }
}
