using UnityEngine;
using UnityEngine.EventSystems;
using UcInput.TouchGestures;
using UcInput;
using RenraVo.SimpleUi.Util;

namespace RenraVo.SimpleUi.EventSystems {

    /// <summary>
    /// Zooms the target by changing its local scale from three inputs: the scroll wheel, a
    /// two-finger pinch turned into a scroll delta, and the zoomIn/zoomOut steps. While enabled it
    /// keeps the target's ScrollStartEndBroadcaster enabled, adding one if needed, and disables it
    /// on disable. During a pinch it turns off the DraggableV3 on this object so the pinch does not
    /// also pan. It turns DraggableV3 back on when at most one touch remains. With
    /// moveObjectToKeepZoomCenter it shifts the object after scaling so the content under the
    /// pointer, or at the anchor, stays in place.
    /// </summary>
    [RequireComponent(typeof(ScrollStartEndBroadcaster))]
    public class ZoomableViaScale : MonoBehaviour, IScrollHandler, IDragHandler, IPointerUpHandler {
        public GameObject targetGameObject;

        public float speedViaTouch = 0.005f;
        public float sensitivity = 10f;
        public float zoomStepSize = 0.7f;
        public float maxZoom = 30f;
        public float minZoom = 1f;
        public bool moveObjectToKeepZoomCenter = true;

        /// <summary>
        /// Scratch value holding the pointer's local point before the scale change, compared with
        /// the point after it.
        /// </summary>
        public Vector2 mouseCoordBeforeZoom;

        private void OnEnable() {
            this.setupForInputSystemIfNeeded(false);

            // Without an explicit target, the object itself is zoomed.
            if (targetGameObject == null) {
                targetGameObject = gameObject;
            }

            targetGameObject.aEx_GetOrAddComponent<ScrollStartEndBroadcaster>().aEx_setEnabled(true);
        }

        private void OnDisable() {
            targetGameObject.aEx_GetOrAddComponent<ScrollStartEndBroadcaster>().aEx_setEnabled(false);
        }

        public void OnDrag(PointerEventData eventData) {
            if (Input.touchCount == 2) {
                GetComponent<DraggableV3>().aEx_setEnabled(false);

                // Example: a pinch delta of -100 gives 0.5 on both axes. OnScroll then adds (0.5 +
                // 0.5) / 10 = 0.1 to the scale.
                float delta = -TouchHelper.getCurrentPinchDelta() * speedViaTouch;
                eventData.scrollDelta = new Vector2(delta, delta);
                OnScroll(eventData);
            }
        }

        public void OnPointerUp(PointerEventData eventData) {
            reEnableDraggableV3IfNeeded();
        }

        /// <summary>
        /// Returns false when there is no DraggableV3 or it is already enabled, otherwise true. If
        /// more than one touch is still down, it checks once more after a delay of 50. The check is
        /// pushed back to the main thread because Unity's Input and component APIs are used from
        /// there.
        /// </summary>
        private bool reEnableDraggableV3IfNeeded() {
            DraggableV3 dragComp = GetComponent<DraggableV3>();
            if (dragComp == null || dragComp.aEx_isEnabled()) {
                return false;
            }

            if (Input.touchCount <= 1) {
                dragComp.aEx_setEnabled(true);
            } else {
                DelayedTaskExecutor.instance(keepRunning: true).addDelayedTask("ZoomableViaScale.OnPointerUp", 50, () => {
                    MainThread.InvokeAsync(() => { if (Input.touchCount <= 1) dragComp.aEx_setEnabled(true); });
                });
            }
            return true;
        }

        public void OnScroll(PointerEventData data) {
            //Native way!ScrollDelta.x is basicaly 0
            Vector3 newZoomFactor = targetGameObject.transform.localScale.addTo((data.scrollDelta.x / sensitivity) + (data.scrollDelta.y / sensitivity));

            // Both bounds are exclusive and tested on x only. Example: scale 1.05 with a delta of
            // -0.1 gives 0.95, which is at or below minZoom 1, so nothing changes.
            if (newZoomFactor.x <= minZoom || newZoomFactor.x >= maxZoom) {
                return;
            }

            //Calc macous img coords before zoom
            if (moveObjectToKeepZoomCenter) {
                // The pointer's position in the target's local space is taken before scaling, so
                // it can be compared with the same screen point after scaling.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(targetGameObject.transform as RectTransform, data.position, data.pressEventCamera, out mouseCoordBeforeZoom);
            }

            //Apply Zoom
            targetGameObject.transform.localScale = newZoomFactor;

            //Move object after zoom und reset pos before zoom
            if (moveObjectToKeepZoomCenter) {
                //Calc mouseCoordAfterZoom
                RectTransformUtility.ScreenPointToLocalPointInRectangle(targetGameObject.transform as RectTransform, data.position, data.pressEventCamera, out Vector2 mouseCoordAfterZoom);

                // Both local points are multiplied by this object's world scale to bring them into
                // comparable units before taking their difference.
                mouseCoordBeforeZoom.x = mouseCoordBeforeZoom.x * transform.lossyScale.x;
                mouseCoordBeforeZoom.y = mouseCoordBeforeZoom.y * transform.lossyScale.y;

                mouseCoordAfterZoom.x = mouseCoordAfterZoom.x * transform.lossyScale.x;
                mouseCoordAfterZoom.y = mouseCoordAfterZoom.y * transform.lossyScale.y;

                //Move zoom content
                transform.Translate(-mouseCoordBeforeZoom + mouseCoordAfterZoom);
            }
        }

        public void zoomIn() {
            Vector3 oldScale = targetGameObject.transform.localScale;
            // Only the scale before the step is checked against the bound.
            if (oldScale.x >= maxZoom) {
                return;
            }

            targetGameObject.transform.localScale += new Vector3(zoomStepSize, zoomStepSize, zoomStepSize);

            if (moveObjectToKeepZoomCenter) {
                Vector3 newScale = targetGameObject.transform.localScale;
                Vector2 oldPos = GetComponent<RectTransform>().anchoredPosition;
                // The anchored position is scaled by the same ratio as the zoom. Example: scale 1
                // to 1.7 with position (100, 0) gives (170, 0).
                GetComponent<RectTransform>().anchoredPosition = newScale.x / oldScale.x * oldPos;
            }
        }

        public void zoomOut() {
            Vector3 oldScale = targetGameObject.transform.localScale;
            if (oldScale.x <= minZoom) {
                return;
            }

            targetGameObject.transform.localScale -= new Vector3(zoomStepSize, zoomStepSize, zoomStepSize);

            if (moveObjectToKeepZoomCenter) {
                Vector3 newScale = targetGameObject.transform.localScale;
                Vector2 oldPos = GetComponent<RectTransform>().anchoredPosition;
                // Same ratio rule as zoomIn. Example: scale 1.7 to 1.0 with position (170, 0)
                // gives (100, 0).
                GetComponent<RectTransform>().anchoredPosition = newScale.x / oldScale.x * oldPos;
            }
        }
    }
}
