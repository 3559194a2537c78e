// Part of the Unity engine stand-in: the event system (current selection; pointer input comes from the Player).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Tracks the selected object and sends deselect then select events on a change; unlike Unity,
    /// current builds an EventSystem when none exists, and the pointer checks and RaycastAll always
    /// report no hits.
    /// </summary>
    public class EventSystem : UIBehaviour
    {
        static EventSystem s_current;
        GameObject m_selected;

        /// <summary>The active event system; one is made on demand so selection works without a scene.</summary>
        public static EventSystem current
        {
            get
            {
                if (s_current == null) s_current = new GameObject("EventSystem").AddComponent<EventSystem>();
                return s_current;
            }
            set { s_current = value; }
        }

        protected override void OnEnable() { s_current = this; }

        public GameObject currentSelectedGameObject { get { return m_selected; } }
        public GameObject firstSelectedGameObject { get; set; }
        public bool sendNavigationEvents { get; set; } = true;
        public int pixelDragThreshold { get; set; } = 10;
        public bool alreadySelecting { get { return false; } }
        public BaseInputModule currentInputModule { get { return GetComponent<BaseInputModule>(); } }
        public bool isFocused { get { return true; } }

        public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_selected == selected) return;
            var old = m_selected;
            m_selected = selected;
            if (old != null) ExecuteEvents.Execute<IDeselectHandler>(old, pointer, (h, d) => h.OnDeselect(d));
            if (selected != null) ExecuteEvents.Execute<ISelectHandler>(selected, pointer, (h, d) => h.OnSelect(d));
        }
        public bool IsPointerOverGameObject() { return false; }
        public bool IsPointerOverGameObject(int pointerId) { return false; }
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { raycastResults.Clear(); }
        public void UpdateModules() { }
    }
}
