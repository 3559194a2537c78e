/*
 * Scales this object from a two-finger gesture reported by the required MultitouchHandler and
 * draws a debug rectangle and finger markers in the Scene view. Enabling subscribes to finger
 * additions; once the second finger arrives, the combination of fingers 0 and 1 feeds OnGesture,
 * which changes the scale and then refreshes the values OnDrawGizmos draws.
 */
using System.Linq;
using System.Collections.Generic;

using UnityEngine;

[RequireComponent(typeof(MultitouchHandler))]
public class MultiTouchExample2_Zoom : MonoBehaviour {
    public float scaleFactor = 1;

    private Vector2 rectSize = Vector2.one * 2;
    private Vector2 skewedRectSize = Vector2.one * 1;
    private Vector2 rectPos = Vector2.zero;

    private List<Vector3> FingerPositions = new List<Vector3>();

    private void OnEnable() {
        GetComponent<MultitouchHandler>().OnFingerAdded += OnGestureStart;
    }

    private void OnDisable() {
        GetComponent<MultitouchHandler>().OnFingerAdded -= OnGestureStart;
    }

    private void OnGestureStart(int touchCount, MultitouchHandler sender) {
        if (touchCount != 2) {
            return;
        }
        sender.GetFingerCombination(new int[] { 0, 1 }).OnChange += OnGesture;
    }

    private void OnGesture(MultitouchHandler.Gesture gesture, MultitouchHandler.FingerCombination sender) {
        transform.localScale = transform.localScale.addTo(gesture.SizeDelta * scaleFactor);

        calcDebugUiValues(gesture, sender);

    }

    private void calcDebugUiValues(MultitouchHandler.Gesture gesture, MultitouchHandler.FingerCombination sender) {
        rectSize *= gesture.SizeDelta;
        FingerPositions = sender.Fingers.Select(x => Camera.main.ScreenToWorldPoint(x.Data.position)).ToList();
        // The tangent of the gesture angle skews the debug rectangle: at 45 degrees it is 1 and
        // the rectangle keeps rectSize, while larger angles narrow it and make it taller.
        float skew = Mathf.Tan(gesture.Angle * Mathf.Deg2Rad);
        skewedRectSize = new Vector2(rectSize.x / skew, rectSize.y * skew);
        rectPos += gesture.CenterDelta / 50;
    }

    public void OnDrawGizmos() {
        Gizmos.color = Color.red;
        Gizmos.DrawCube(rectPos, skewedRectSize);

        Gizmos.color = Color.blue;
        foreach (var pos in FingerPositions) {
            // Vector3.forward shifts each marker one unit along world z from the finger's world
            // point.
            Gizmos.DrawSphere(pos + Vector3.forward, 0.5f);
        }
    }

}
