// Part of the Unity engine stand-in: event data bound to an event system.
namespace UnityEngine.EventSystems
{
    public class BaseEventData : AbstractEventData
    {
        public BaseEventData(EventSystem eventSystem) { this.eventSystem = eventSystem; }
        public EventSystem eventSystem { get; private set; }
        public BaseInputModule currentInputModule { get { return null; } }
        public GameObject selectedObject { get { return eventSystem != null ? eventSystem.currentSelectedGameObject : null; } set { eventSystem?.SetSelectedGameObject(value); } }
    }
}
