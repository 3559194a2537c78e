// Part of the Unity engine stand-in: microphones (none here).
namespace UnityEngine
{
    public sealed class Microphone
    {
        static bool recording;
        public static string[] devices { get { return new string[0]; } }
        /// <summary>
        /// No audio is captured: the clip stays silent and IsRecording stays false, unlike Unity.
        /// </summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency) { recording = false; return AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false); }
        public static void End(string deviceName) { recording = false; }
        public static bool IsRecording(string deviceName) { return recording; }
        public static int GetPosition(string deviceName) { return 0; }
        public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq) { minFreq = 0; maxFreq = 0; }
    }
}
