// Part of the Unity engine stand-in: audio samples held in memory (nothing plays).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        float[] m_data = new float[0];
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
        public AudioDataLoadState loadState { get; internal set; } = AudioDataLoadState.Loaded;
        public bool LoadAudioData() { return true; }
        public bool UnloadAudioData() { return true; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // stream is ignored and the sizes go unchecked, where Unity rejects a length, channel
            // count or frequency that is not above zero.
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, m_data = new float[lengthSamples * channels] };
        }
        public bool GetData(float[] data, int offsetSamples) { System.Array.Copy(m_data, offsetSamples * channels, data, 0, System.Math.Max(0, System.Math.Min(data.Length, m_data.Length - offsetSamples * channels))); return true; }
        public bool SetData(float[] data, int offsetSamples) { System.Array.Copy(data, 0, m_data, offsetSamples * channels, System.Math.Max(0, System.Math.Min(data.Length, m_data.Length - offsetSamples * channels))); return true; }
    }
}
