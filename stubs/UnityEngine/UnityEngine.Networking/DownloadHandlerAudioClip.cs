// Part of the Unity engine stand-in: turns the response body into an AudioClip (length unknown: an empty clip).
namespace UnityEngine.Networking
{
    public sealed class DownloadHandlerAudioClip : DownloadHandler
    {
        AudioClip m_clip;
        public DownloadHandlerAudioClip(string url, AudioType audioType) { }
        public DownloadHandlerAudioClip(System.Uri uri, AudioType audioType) { }
        public bool streamAudio { get; set; }
        public bool compressed { get; set; }
        public AudioClip audioClip { get { if (m_clip == null && m_data != null) m_clip = AudioClip.Create("download", 0, 1, 44100, false); return m_clip; } }
        public static AudioClip GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerAudioClip)?.audioClip; }
    }
}
