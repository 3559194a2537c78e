/*
 * Forwards Unity's mouse press, drag and release callbacks to the base class drag handlers, but
 * only while a flag set in OnEnable and cleared in OnDisable is true. Enabling also registers
 * EventBus listeners so that a scroll rect's start and end events switch this component off and
 * back on again.
 */
using System;
using UnityEngine;
using RenraVo.SimpleUi.Util;

namespace UcInput
{
   /// <summary>
   /// Attach this to any 3D object, that should be draggable around VERTICAL and HORIZONTAL (relative to the camera / hmd) within 3D space (if there is no bounding box)
   /// </summary>
   [Obsolete("use DraggableV3 instead")]
   public class DragableObjectOldEventSystem : DragableObjectBase
   {
      private bool isEnabled;


      void OnEnable()
      {
         isEnabled = true;
         this.setupForInputSystemIfNeeded(false);
         setupEventListeners();
      }

      private void setupEventListeners()
      {
         // Removing before adding keeps repeated enable cycles from stacking duplicate listeners
         // for the same event.
         EventBus.RemoveEventListener(gameObject, "ScrollRectV2 scroll start");
         EventBus.RemoveEventListener(gameObject, "ScrollRectV2 scroll end");

         //stop if a child scroll rect has started
         EventBus.AddEventListener(gameObject, "ScrollRectV2 scroll start", delegate { this.aEx_setEnabled(false); });
         // Scroll end switches the component back on, which runs OnEnable again and re-registers
         // both listeners.
         EventBus.AddEventListener(gameObject, "ScrollRectV2 scroll end", delegate { this.aEx_setEnabled(true); });
      }

      void OnDisable()
      {
         isEnabled = false;
      }

      //turn this on so it works for non-Event based touches (Oculus Rift)
      void OnMouseDown()
      {
         // The flag mirrors the enabled state, so a press, drag or release that arrives after
         // OnDisable is ignored.
         if (isEnabled)
            base.onBeginDrag( );
      }

      void OnMouseDrag()
      {
         if (isEnabled)
            base.onDrag( );
      }

      void OnMouseUp()
      {
         if (isEnabled)
            base.onEndDrag();
      }

   }
}
