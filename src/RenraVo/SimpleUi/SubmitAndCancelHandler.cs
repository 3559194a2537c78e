/*
 * Forwards the submit and cancel events that Unity's event system sends through these EventTrigger
 * overrides to a SimpleUiScreen on the same GameObject. An event is ignored when no such screen
 * component is attached.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using RenraVo.SimpleUi;

namespace RenraVo.SimpleUi
{
    class SubmitAndCancelHandler : UnityEngine.EventSystems.EventTrigger
    {
        ///Wires up events to SimpleUiScreen
        public override void OnSubmit(BaseEventData data)
        {
            // The screen is looked up on every event rather than cached, so a screen component
            // added or removed after startup is still handled correctly.
            var screen = gameObject.GetComponent<SimpleUiScreen>();
            if (screen != null)
            {
                screen.onSubmitEventByUser();
            }
        }

        public override void OnCancel(BaseEventData data)
        {
            var screen = gameObject.GetComponent<SimpleUiScreen>();
            if (screen != null)
            {
                screen.onCancelEventByUser();
            }
        }
    }
}
