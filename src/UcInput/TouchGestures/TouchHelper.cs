using UnityEngine;

namespace UcInput.TouchGestures
{
    public static class TouchHelper
    {
        /// How much the distance between the first two touches shrank since the last frame:
        /// negative while the fingers spread, 0 with fewer than two touches.
        public static float getCurrentPinchDelta()
        {
            if (Input.touchCount < 2) {
                return 0;
            }
            Touch t0 = Input.GetTouch(0), t1 = Input.GetTouch(1);
            float previousDistance = ((t0.position - t0.deltaPosition) - (t1.position - t1.deltaPosition)).magnitude;
            float currentDistance = (t0.position - t1.position).magnitude;
            return previousDistance - currentDistance;
        }
    }
}
