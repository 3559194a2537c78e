using UnityEngine;

public static class ColorCollections
{
    /// <summary>
    /// Filled by the static initializer when OpenColor is first used, so every caller reads the
    /// same values; assigning a field changes it for all later readers.
    /// </summary>
    public static class OpenColor
    {
        /// <summary>
        /// Every entry passes six hex digits with no '#' prefix; new entries should keep that form.
        /// </summary>
        public static Color darkGray = ColorUtil.HexToColor(hex: "495057");
        public static Color gray     = ColorUtil.HexToColor(hex: "868e96");
        public static Color red      = ColorUtil.HexToColor(hex: "fa5252");
        public static Color redLila  = ColorUtil.HexToColor(hex: "e64980");
        public static Color lila     = ColorUtil.HexToColor(hex: "be4bdb");
        public static Color darkLila = ColorUtil.HexToColor(hex: "7950f2");
        public static Color strongBlue  = ColorUtil.HexToColor(hex: "4c6ef5");
        public static Color blue     = ColorUtil.HexToColor(hex: "228ae6");
        public static Color cyan     = ColorUtil.HexToColor(hex: "15aabf");
        public static Color strongGreen = ColorUtil.HexToColor(hex: "12b886");
        public static Color green    = ColorUtil.HexToColor(hex: "40c057");
        public static Color lightGreen = ColorUtil.HexToColor(hex: "82c91e");
        public static Color yellow      = ColorUtil.HexToColor(hex: "fab005");
        public static Color orange      = ColorUtil.HexToColor(hex: "fd7e14");
    }
}
