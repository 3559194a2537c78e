// Part of the Unity engine stand-in: settings of a row or column layout (held, no layout runs).
namespace UnityEngine.UI
{
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
        public bool childForceExpandWidth { get; set; } = true;
        public bool childForceExpandHeight { get; set; } = true;
        public bool childControlWidth { get; set; } = true;
        public bool childControlHeight { get; set; } = true;
        public bool childScaleWidth { get; set; }
        public bool childScaleHeight { get; set; }
        public bool reverseArrangement { get; set; }
        protected void CalcAlongAxis(int axis, bool isVertical) { }
        protected void SetChildrenAlongAxis(int axis, bool isVertical) { }
    }
}
