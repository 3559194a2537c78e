/*
 * Plain holder of dropdown look options. A fresh instance starts with a black bottom line, label
 * padding, white list items and a black scrollbar at 0.3 alpha.
 */
using UnityEngine;

namespace RenraVo.SimpleUi
{
    /// Look of dropdowns built by SimpleUiFactory.newDropdown.
    public class SimpleUiDropDownSettings
    {
        public bool useBlackBottomLine = true;
        public bool useDropDownLabelPadding = true;
        public float dropDownListOffsetPosY = 0;
        public Color dropDownListElementBackgroundColor = Color.white;
        public Color dropDownListScrollBarColor = new Color(0, 0, 0, 0.3f);
        public float customArrowMinWidthValue = 0;
    }
}
