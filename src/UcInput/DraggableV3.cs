/*
 * Tracks one press at a time: OnPointerDown records the time and position, Update turns a press
 * held long enough into a long press, and OnPointerUp ends the press. On release it fires
 * onLongPressEnd after a long press, or onClick only if there was neither a long press nor a drag.
 * Dragging moves the transform by the pointer delta, unless startDragAfterLongpress holds it back
 * until the long press has begun.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UcInput
{
    /// <summary>
    /// Drags a UI object with the pointer. A press held for minLongPressDurationInS starts a long
    /// press; with startDragAfterLongpress the object only moves during a long press. A release
    /// that neither dragged nor long-pressed is a click.
    /// </summary>
    public class DraggableV3 : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public UnityEvent onClick = new UnityEvent();
        public UnityEvent onLongPressStart = new UnityEvent();
        public UnityEvent onLongPressEnd = new UnityEvent();
        public Action<PointerEventData> onEndDragParent;

        public float minLongPressDurationInS = 0.5f;
        public bool startDragAfterLongpress;
        public bool adjustRotation = true; // callers switch it off; dragging here never rotates

        /// <summary>
        /// Written on every release for other code to read: down at (100,100) and up at (103,104)
        /// gives 5.
        /// </summary>
        public float distanceBetweenDownAndUpInPixel;

        private bool pointerDown;
        private bool longPressActive;
        private bool dragged;
        private float pointerDownTime;
        private Vector2 pointerDownPos;

        private void Update()
        {
            // Time.time is scaled game time, so with Time.timeScale at 0 a held press never
            // becomes a long press.
            if (pointerDown && !longPressActive && Time.time - pointerDownTime >= minLongPressDurationInS)
            {
                startLongPress();
            }
        }

        private void startLongPress()
        {
            longPressActive = true;
            onLongPressStart.Invoke();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            pointerDown = true;
            dragged = false;
            longPressActive = false;
            pointerDownTime = Time.time;
            pointerDownPos = eventData.position;
            // A threshold of 0 or less starts the long press at once, so such a press can never be
            // a click.
            if (minLongPressDurationInS <= 0)
            {
                startLongPress();
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            pointerDown = false;
            distanceBetweenDownAndUpInPixel = (eventData.position - pointerDownPos).magnitude;
            if (longPressActive)
            {
                longPressActive = false;
                onLongPressEnd.Invoke();
            }
            else if (!dragged)
            {
                onClick.Invoke();
            }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            // Set even when OnDrag refuses to move, so that release is not counted as a click.
            dragged = true;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (startDragAfterLongpress && !longPressActive)
            {
                return;
            }
            transform.position += new Vector3(eventData.delta.x, eventData.delta.y, 0);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            onEndDragParent?.Invoke(eventData);
        }
    }
}
