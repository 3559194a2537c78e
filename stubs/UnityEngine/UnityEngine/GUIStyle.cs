// Part of the Unity engine stand-in: immediate-mode GUI style (values only).
namespace UnityEngine
{
    public sealed class GUIStyle
    {
        public GUIStyle() { }
        /// <summary>
        /// Copies only five values, whereas Unity also copies font, normal, padding and margin.
        /// </summary>
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; alignment = other.alignment; fontStyle = other.fontStyle; wordWrap = other.wordWrap; richText = other.richText; }
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
        public FontStyle fontStyle { get; set; }
        public bool wordWrap { get; set; }
        public bool richText { get; set; }
        public Font font { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public RectOffset padding { get; set; } = new RectOffset();
        public RectOffset margin { get; set; } = new RectOffset();
    }
}
