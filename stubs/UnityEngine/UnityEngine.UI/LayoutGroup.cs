// Part of the Unity engine stand-in: base of layout groups (settings held, no layout runs).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        [SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }
        public TextAnchor childAlignment { get { return m_ChildAlignment; } set { m_ChildAlignment = value; } }
        protected RectTransform rectTransform { get { return transform as RectTransform; } }
        /// <summary>
        /// The list is rebuilt from the active children on every read; Unity fills it in
        /// CalculateLayoutInputHorizontal and also leaves out children whose layout element ignores
        /// layout.
        /// </summary>
        protected List<RectTransform> rectChildren
        {
            get
            {
                var l = new List<RectTransform>();
                foreach (Transform t in transform) if (t.gameObject.activeInHierarchy && t is RectTransform r) l.Add(r);
                return l;
            }
        }

        public virtual void CalculateLayoutInputHorizontal() { }
        public abstract void CalculateLayoutInputVertical();
        public virtual float minWidth { get { return 0f; } }
        public virtual float preferredWidth { get { return 0f; } }
        public virtual float flexibleWidth { get { return 0f; } }
        public virtual float minHeight { get { return 0f; } }
        public virtual float preferredHeight { get { return 0f; } }
        public virtual float flexibleHeight { get { return 0f; } }
        public virtual int layoutPriority { get { return 0; } }
        public abstract void SetLayoutHorizontal();
        public abstract void SetLayoutVertical();
        /// <summary>
        /// Nothing is marked; Unity asks its layout rebuilder to mark the group for a layout pass.
        /// </summary>
        protected void SetDirty() { }
        protected void SetLayoutInputForAxis(float totalMin, float totalPreferred, float totalFlexible, int axis) { }
        protected void SetChildAlongAxis(RectTransform rect, int axis, float pos) { }
        protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size) { }
        protected float GetTotalMinSize(int axis) { return 0f; }
        protected float GetTotalPreferredSize(int axis) { return 0f; }
        protected float GetTotalFlexibleSize(int axis) { return 0f; }
        protected float GetStartOffset(int axis, float requiredSpaceWithoutPadding) { return 0f; }
        protected virtual void OnTransformChildrenChanged() { }
    }
}
