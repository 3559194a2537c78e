using UnityEngine;

namespace RenraVo.SimpleUi.UI {
    /// <summary>
    /// The display's DPI and size in pixels, as the settings screens show them.
    /// </summary>
    public static class ScreenV2 {
        public static float dpi => Screen.dpi;
        public static int width => Screen.width;
        public static int height => Screen.height;
    }
}
