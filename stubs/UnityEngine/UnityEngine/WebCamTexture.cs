// Part of the Unity engine stand-in: a camera feed. One desktop webcam is listed; playing, it delivers
// 1280x720 plain grey frames (16x16 before Play, as Unity reports before the first frame).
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

        public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { name = "Webcam", isFrontFacing = true } }; } }
        public string deviceName { get; set; }
        public float requestedFPS { get; set; }
        public int requestedWidth { get; set; }
        public int requestedHeight { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// True on every frame while playing, unlike Unity, which is true only on frames that
        /// brought a new camera image.
        /// </summary>
        public bool didUpdateThisFrame { get { return isPlaying; } }
        public int videoRotationAngle { get { return 0; } }
        public bool videoVerticallyMirrored { get { return false; } }
        public override int width { get { return isPlaying ? 1280 : 16; } set { } }
        public override int height { get { return isPlaying ? 720 : 16; } set { } }

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
        public Color32[] GetPixels32() { var frame = new Color32[width * height]; for (var i = 0; i < frame.Length; i++) frame[i] = new Color32(128, 128, 128, 255); return frame; }
        public Color32[] GetPixels32(Color32[] colors) { var frame = GetPixels32(); if (colors == null || colors.Length != frame.Length) return frame; frame.CopyTo(colors, 0); return colors; }
        /// <summary>
        /// Returns a default-filled array sized to the current width and height. GetPixels32 gives
        /// grey pixels instead, while Unity returns the camera frame from both.
        /// </summary>
        public Color[] GetPixels() { return new Color[width * height]; }
    }
}
