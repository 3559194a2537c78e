// Part of the Unity engine stand-in: a UI label holding its text and font settings.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = "";

        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool alignByGeometry { get; set; }
        public bool supportRichText { get; set; } = true;
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMinSize { get; set; } = 10;
        public int resizeTextMaxSize { get; set; } = 40;
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }
        public float lineSpacing { get; set; } = 1f;
        public float pixelsPerUnit { get { return 1f; } }
        /// <summary>
        /// Always null here, while Unity gives the font's texture when a font is set.
        /// </summary>
        public override Texture mainTexture { get { return null; } }

        /// <summary>A rough width: half the font size per character of the longest line.</summary>
        public virtual float preferredWidth
        {
            get { var max = 0; foreach (var l in text.Split('\n')) max = System.Math.Max(max, l.Length); return max * fontSize * 0.5f; }
        }
        /// <summary>
        /// Estimated from line count, font size and line spacing, where Unity measures the text
        /// with its font.
        /// </summary>
        public virtual float preferredHeight { get { return text.Split('\n').Length * fontSize * lineSpacing * 1.2f; } }
        public virtual float minWidth { get { return 0f; } }
        public virtual float minHeight { get { return 0f; } }
        public virtual float flexibleWidth { get { return -1f; } }
        public virtual float flexibleHeight { get { return -1f; } }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public void FontTextureChanged() { }
    }
}
