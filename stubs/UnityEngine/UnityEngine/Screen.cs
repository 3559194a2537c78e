// Part of the Unity engine stand-in: a fixed virtual screen (size from env UNITY_SCREEN, default 1280x800).
using System;

namespace UnityEngine
{
    public static class Screen
    {
        static int w = -1, h;

        static void init()
        {
            if (w >= 0) return;
            w = 1280; h = 800;
            var s = Environment.GetEnvironmentVariable("UNITY_SCREEN");
            if (s != null)
            {
                var p = s.Split('x');
                if (p.Length == 2 && int.TryParse(p[0], out var a) && int.TryParse(p[1], out var b)) { w = a; h = b; }
            }
        }

        public static int width { get { init(); return w; } }
        public static int height { get { init(); return h; } }
        public static float dpi { get { return 96f; } }
        public static bool fullScreen { get; set; }
        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.Windowed;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static Rect safeArea { get { return new Rect(0f, 0f, width, height); } }
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
        public static Resolution[] resolutions { get { return new[] { currentResolution }; } }

        /// <summary>
        /// The size changes at once here. In Unity the switch happens only after the current frame,
        /// so width and height still read the old size until then.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { init(); w = width; h = height; fullScreen = fullscreen; }
        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode) { init(); w = width; h = height; fullScreenMode = fullscreenMode; }
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { SetResolution(width, height, fullscreen); }
    }
}
