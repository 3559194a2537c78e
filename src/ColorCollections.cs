/*
 * Holds a fixed palette of named Unity colors, each built from a six-digit hex string by
 * ColorUtil.HexToColor when OpenColor is first touched. The fields are static and not readonly, so
 * a reassignment is seen by all later readers.
 */
using UnityEngine;

public static class ColorCollections
{
    public static class OpenColor
    {
        /// <summary>
        /// Hex strings carry no leading '#'; ColorUtil.HexToColor decides how they are parsed.
        /// </summary>
        public static Color darkGray = ColorUtil.HexToColor("495057");
        public static Color gray     = ColorUtil.HexToColor("868e96");
        public static Color red      = ColorUtil.HexToColor("fa5252");
        public static Color redLila  = ColorUtil.HexToColor("e64980");
        public static Color lila     = ColorUtil.HexToColor("be4bdb");
        public static Color darkLila = ColorUtil.HexToColor("7950f2");
        public static Color strongBlue  = ColorUtil.HexToColor("4c6ef5");
        public static Color blue     = ColorUtil.HexToColor("228ae6");
        public static Color cyan     = ColorUtil.HexToColor("15aabf");
        public static Color strongGreen = ColorUtil.HexToColor("12b886");
        public static Color green    = ColorUtil.HexToColor("40c057");
        public static Color lightGreen = ColorUtil.HexToColor("82c91e");
        /// <summary>
        /// The fields run roughly through the hue circle, from grays through red and blue to yellow
        /// and orange.
        /// </summary>
        public static Color yellow      = ColorUtil.HexToColor("fab005");
        public static Color orange      = ColorUtil.HexToColor("fd7e14");
    }
}
