// Part of the Unity engine stand-in: a movie texture (no video playback here).
namespace UnityEngine
{
    public sealed class MovieTexture : Texture
    {
        public bool isPlaying { get; private set; }
        public bool isReadyToPlay { get { return true; } }
        public bool loop { get; set; }
        public float duration { get { return 0f; } }
        public AudioClip audioClip { get { return null; } }
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
    }
}
