// Part of the Unity engine stand-in: a UI control that can be interactable, selected and pressed.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler, IMoveHandler
    {
        public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }
        protected enum SelectionState { Normal = 0, Highlighted = 1, Pressed = 2, Selected = 3, Disabled = 4 }

        static readonly List<Selectable> s_Selectables = new List<Selectable>();
        public static Selectable[] allSelectablesArray { get { lock (s_Selectables) return s_Selectables.ToArray(); } }
        public static int allSelectableCount { get { lock (s_Selectables) return s_Selectables.Count; } }

        [SerializeField] bool m_Interactable = true;
        [SerializeField] Graphic m_TargetGraphic;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public Graphic targetGraphic { get { return m_TargetGraphic; } set { m_TargetGraphic = value; } }
        public Image image { get { return m_TargetGraphic as Image; } set { m_TargetGraphic = value; } }
        public Transition transition { get; set; } = Transition.ColorTint;
        public ColorBlock colors { get; set; } = ColorBlock.defaultColorBlock;
        public SpriteState spriteState { get; set; }
        public Navigation navigation { get; set; } = Navigation.defaultNavigation;
        /// <summary>
        /// Only Disabled, Pressed and Normal come out here; Unity also gives Selected and
        /// Highlighted, from the event system's selection and the pointer being inside.
        /// </summary>
        protected SelectionState currentSelectionState { get { return !IsInteractable() ? SelectionState.Disabled : isPointerDown ? SelectionState.Pressed : SelectionState.Normal; } }
        bool isPointerDown;

        protected override void Awake() { if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>(); }
        protected override void OnEnable() { lock (s_Selectables) s_Selectables.Add(this); }
        protected override void OnDisable() { lock (s_Selectables) s_Selectables.Remove(this); }

        /// <summary>Interactable and not inside a CanvasGroup that blocks interaction.</summary>
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            for (var t = transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (g != null && g.enabled) { if (!g.interactable) return false; if (g.ignoreParentGroups) break; }
            }
            return true;
        }

        protected bool IsPressed() { return isPointerDown; }
        public virtual void Select() { EventSystem.current.SetSelectedGameObject(gameObject); }
        public virtual void OnPointerDown(PointerEventData eventData) { if (IsInteractable()) isPointerDown = true; }
        public virtual void OnPointerUp(PointerEventData eventData) { isPointerDown = false; }
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
        public virtual void OnSelect(BaseEventData eventData) { }
        public virtual void OnDeselect(BaseEventData eventData) { }
        public virtual void OnMove(AxisEventData eventData) { }
        /// <summary>
        /// Nothing is shown; Unity tints targetGraphic with colors, swaps sprites or sets animator
        /// triggers, by transition.
        /// </summary>
        protected virtual void DoStateTransition(SelectionState state, bool instant) { }
        protected virtual void InstantClearState() { isPointerDown = false; }
        /// <summary>
        /// navigation's explicit target is always returned; Unity does so only in explicit mode and
        /// otherwise searches for the nearest selectable in that direction.
        /// </summary>
        public Selectable FindSelectableOnUp() { return navigation.selectOnUp; }
        public Selectable FindSelectableOnDown() { return navigation.selectOnDown; }
        public Selectable FindSelectableOnLeft() { return navigation.selectOnLeft; }
        public Selectable FindSelectableOnRight() { return navigation.selectOnRight; }
            public static List<Selectable> allSelectables { get { lock (s_Selectables) return new List<Selectable>(s_Selectables); } }
    }
}
