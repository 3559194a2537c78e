/*
 * Builds delegates that let a child pass its drag events on to the nearest ancestor that handles
 * dragging. The search starts at the parent and goes upward. It returns that ancestor together
 * with its IDragHandler components, or null when none exists. From the ancestor's begin and end
 * drag components, a drag delegate and an end-drag delegate are built. Both outputs stay null when
 * no such ancestor exists or the relevant handler array is empty.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using RenraVo.SimpleUi.Util;
using UcInput;

namespace RenraVo.SimpleUi.EventSystems {
    public static class EventPropagationToParentHelper {

        /*======================PUBLIC======================*/
        public static void createDragRedirectHandlers(GameObject gameObject, out Action<PointerEventData> onDragParent, out Action<PointerEventData> onEndDragParent) {
            // Out parameters must be assigned on every path, including the one where no ancestor
            // is found.
            onDragParent = null;
            onEndDragParent = null;
            //Find first parent which has IDragHandler -> Redirect Events to that parent
            Pair<GameObject, IDragHandler[]> parentPair = gameObject.aEx_GetParent().aEx_getComponentsInParents<IDragHandler>();
            if (parentPair != null) {

                //Redirect DragStart,Drag and End Drag
                IBeginDragHandler [] dragBeginHandlers = parentPair.first.GetComponents<IBeginDragHandler>();
                IEndDragHandler [] dragEndHandlers = parentPair.first.GetComponents<IEndDragHandler>();

                // The begin handlers go into the drag delegate because that delegate turns its
                // first call into OnBeginDrag.
                onDragParent = newDragRedirectHandler(dragBeginHandlers, parentPair.second);
                onEndDragParent = newDragEndRedirectHandler(dragEndHandlers);
            }
        }

        /*======================PRIVATE======================*/
        private static Action<PointerEventData> newDragEndRedirectHandler(IEndDragHandler[] dragEndHandlers) {
            // Null when the ancestor has no end-drag handlers, so callers must check before
            // invoking.
            if (!dragEndHandlers.isNullOrEmpty()) {
                int endDragHandlersCount = dragEndHandlers.Length;
                return data => {
                    for (int i = 0; i < endDragHandlersCount; i++) {
                        dragEndHandlers[i].OnEndDrag(data);
                    }
                };
            }
            return null;
        }

        private static Action<PointerEventData> newDragRedirectHandler(IBeginDragHandler[] dragBeginHandlers, IDragHandler[] dragHandlers) {
            if (!dragHandlers.isNullOrEmpty()) {
                int dragHandlersLength = dragHandlers.Length;
                // The flag is captured per delegate and never set back to true. Only its first
                // call sends begin-drag, and that call is not also forwarded as OnDrag. Example:
                // three calls give one OnBeginDrag per begin handler, then two OnDrag calls per
                // drag handler.
                bool firstEvent = true;
                return eventData => {
                    if (firstEvent) {
                        firstEvent = false;
                        //Send BeginDrag to all OnBeginDrag Components
                        dragBeginHandlers.ForEach(h => h.OnBeginDrag(eventData));
                    } else {
                        for (int i = 0; i < dragHandlersLength; i++) {
                            dragHandlers[i].OnDrag(eventData);
                        }
                    }
                };
            }
            return null;
        }
    }
}
