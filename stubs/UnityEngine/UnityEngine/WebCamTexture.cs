// Part of the Unity engine stand-in: a camera feed (no cameras here: devices is empty, Play delivers no frames).
namespace UnityEngine
{
    public sealed class WebCamTexture : Texture
    {
        public WebCamTexture() { }
        public WebCamTexture(string deviceName) { this.deviceName = deviceName; }
        public WebCamTexture(int requestedWidth, int requestedHeight) { this.requestedWidth = requestedWidth; this.requestedHeight = requestedHeight; }
        public WebCamTexture(int requestedWidth, int requestedHeight, int requestedFPS) : this(requestedWidth, requestedHeight) { this.requestedFPS = requestedFPS; }
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight) : this(requestedWidth, requestedHeight) { this.deviceName = deviceName; }
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS) : this(deviceName, requestedWidth, requestedHeight) { this.requestedFPS = requestedFPS; }

        public static WebCamDevice[] devices { get { return new WebCamDevice[0]; } }
        public string deviceName { get; set; }
        public float requestedFPS { get; set; }
        public int requestedWidth { get; set; }
        public int requestedHeight { get; set; }
        public bool isPlaying { get; private set; }
        public bool didUpdateThisFrame { get { return false; } }
        public int videoRotationAngle { get { return 0; } }
        public bool videoVerticallyMirrored { get { return false; } }
        public override int width { get { return 16; } set { } }
        public override int height { get { return 16; } set { } }

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
        public Color32[] GetPixels32() { return new Color32[width * height]; }
        public Color32[] GetPixels32(Color32[] colors) { return colors ?? GetPixels32(); }
        public Color[] GetPixels() { return new Color[width * height]; }
    }
}
