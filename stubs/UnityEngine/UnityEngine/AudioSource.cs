// Part of the Unity engine stand-in: plays audio clips (silently; play state is kept).
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        /// <summary>
        /// time and timeSamples are stored apart and never advance, while in Unity both follow
        /// playback and setting one moves the other.
        /// </summary>
        public float time { get; set; }
        public int timeSamples { get; set; }
        public bool isPlaying { get; private set; }
        public float spatialBlend { get; set; }
        public void Play() { isPlaying = clip != null; }
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = clip != null; }
            public void GetOutputData(float[] samples, int channel) { System.Array.Clear(samples, 0, samples.Length); }
    }
}
