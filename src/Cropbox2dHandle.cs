/*
 * Drag handle that reshapes or moves its parent RectTransform. On enable it picks a mode from its
 * own anchors. Bottom-left anchoring edits the parent's offsetMin, top-right edits offsetMax, and
 * centre moves the whole parent. Any other anchoring logs the anchors and disables the component.
 * Each drag converts the pointer into parent-local coordinates and shifts them by the parent's
 * localPosition. It then clamps the result so the edited corner never crosses the opposite one.
 */
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
 
public class Cropbox2dHandle : MonoBehaviour, IDragHandler {
    private static Vector2 mid = new Vector2(.5f,.5f);
    /// <summary>
    /// 0 means not yet chosen, 1 bottom-left corner, 2 top-right corner, 3 centre move.
    /// </summary>
    int mode = 0;

    RectTransform parentTransform;
    void OnEnable() {
         this.setupForInputSystemIfNeeded();

        var anchorMin = GetComponent<RectTransform>().anchorMin;
        var anchorMax =  GetComponent<RectTransform>().anchorMax;

        if (anchorMin == Vector2.zero && anchorMax == Vector2.zero) {
          mode = 1;
          return;
        }
 
         if (anchorMin == Vector2.one && anchorMax == Vector2.one) {
          mode = 2;
          return;
        }

        
        if (anchorMin == mid && anchorMax == mid) {
          mode = 3;
          return;
        }
        
        Log.e("Cropbox2dHandle currently only can handle left bottom or up right corners!");
        Log.e("  > min=" + anchorMin);
        Log.e("  > max=" + anchorMax);
        enabled = false;
    }

    public void OnDrag(PointerEventData data) {
        // The parent is looked up lazily on the first drag and then cached.
        if (parentTransform == null)
            parentTransform = transform.parent as RectTransform;

        var localMousePos = Vector2.zero;
        var success = RectTransformUtility.ScreenPointToLocalPointInRectangle(
            parentTransform,
            data.position,
            data.pressEventCamera,
            out localMousePos);

        // If the screen point can't be mapped into the parent rectangle, the drag event is
        // ignored.
        if (success) {
            if(mode == 1) {
              var tempMinOffset = parentTransform.offsetMin;
              // Adding the parent's localPosition puts the pointer in the frame the offsets are
              // compared in. For example, local (-10, 5) with parent at (100, 50) gives (90, 55).
              var localMousePosInRec = localMousePos + (Vector2)parentTransform.localPosition;

              // The new min is pinned to offsetMax when the pointer passes it, so width and height
              // never go below zero.
              if (localMousePosInRec.x < parentTransform.offsetMax.x)
                tempMinOffset.x = localMousePosInRec.x;
              else
                tempMinOffset.x = parentTransform.offsetMax.x;

              if (localMousePosInRec.y < parentTransform.offsetMax.y)
                tempMinOffset.y = localMousePosInRec.y;
              else
                tempMinOffset.y = parentTransform.offsetMax.y;

              parentTransform.offsetMin = tempMinOffset;
            }else if(mode == 2) {
              var tempMaxOffset = parentTransform.offsetMax;
              var localMousePosInRec = localMousePos + (Vector2)parentTransform.localPosition;
              // Mirror of the mode 1 clamp: the max corner stops at offsetMin.
              if (localMousePosInRec.x > parentTransform.offsetMin.x)
                tempMaxOffset.x = localMousePosInRec.x;
              else
                tempMaxOffset.x = parentTransform.offsetMin.x;

              if (localMousePosInRec.y > parentTransform.offsetMin.y)
                tempMaxOffset.y = localMousePosInRec.y;
              else
                tempMaxOffset.y = parentTransform.offsetMin.y;

              parentTransform.offsetMax = tempMaxOffset;
            }else if(mode == 3) {
              var p = localMousePos + (Vector2)parentTransform.localPosition;

              // The parent's pivot follows the pointer, so the box moves without changing size.
              parentTransform.localPosition = p;
            }
        }
    }
}
