// Part of the Unity engine stand-in: XR settings (no XR device here).
namespace UnityEngine.XR
{
    /// <summary>
    /// LoadDeviceByName ignores its name here, while Unity loads that device.
    /// </summary>
    public static class XRSettings
    {
        public static bool enabled { get; set; }
        public static string loadedDeviceName { get { return ""; } }
        public static bool isDeviceActive { get { return false; } }
        public static int eyeTextureWidth { get { return 0; } }
        public static int eyeTextureHeight { get { return 0; } }
        public static float renderViewportScale { get; set; } = 1f;
        public static string[] supportedDevices { get { return new string[0]; } }
        public static void LoadDeviceByName(string deviceName) { }
    }
}
