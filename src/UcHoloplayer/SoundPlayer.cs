/*
 * Plays one command's audio on its GameObject, streaming it from a URL or from a local copy that a
 * Downloader caches in a folder. SceneController calls config, then playSound or stopSound. Config
 * with autoplay, or playSound before any clip exists, starts downloadFile. That method streams at
 * once when no cached file exists, and loads the cached file once the download finishes.
 * tryToLoadAutoClip creates the clips by trying a fixed queue of audio types until one loads, and
 * the result goes into an AudioSource added on demand.
 */
using UcHoloplayer.Controller;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Networking;
using UcHttp;
using System.Collections.Generic;

namespace UcHoloplayer
{
    class SoundPlayer : MonoBehaviour
    {
        private bool repeat;
        private bool autoplay;
        private string url;
        private string fallbackFileName;
        private FileX folderToDownloadTo;
        private AudioSource audioSource;


        /// <summary>
        /// playDirectly is stored as autoplay. When it is set, loading and playback start at once;
        /// otherwise nothing loads until playSound is called.
        /// </summary>
        public void config(bool repeat, bool playDirectly, string url, FileX folderToDownloadTo, string fallbackFileName)
        {

            this.repeat = repeat;
            this.autoplay = playDirectly;
            this.url = url;
            this.folderToDownloadTo = folderToDownloadTo;
            this.fallbackFileName = fallbackFileName;

            if (playDirectly)
            {
                downloadFile(true);
            }
        }

        private void downloadFile(bool playDirectly = false)
        {
            var expectedFile = folderToDownloadTo.getChild(fallbackFileName);
            // Streams from the URL only when playback is wanted now and no cached file exists yet.
            // Example: on a first autoplay with no local file, the URL is streamed, and the
            // finished download is not reloaded because audioSource already exists.
            bool playAsapViaUrl = playDirectly && !expectedFile.exists;

            if (playAsapViaUrl)
                createAudioClipFor(url, playDirectly);

            // The download runs in every case, and its callback loads the local file unless a URL
            // stream has already produced an AudioSource.
            new Downloader().downloadToFolderIfNeededAsync(url, folderToDownloadTo, fallbackFileName, audioFile =>
            {
                if (!playAsapViaUrl || audioSource == null)
                    createAudioClipFor("file://" + audioFile, playDirectly);
            });
        }

        private void createAudioClipFor(string audioFilePathToPlay, bool playDirectly = false)
        {
            // The full type queue is passed, so loading starts with MPEG rather than with
            // auto-detection.
            tryToLoadAutoClip(audioFilePathToPlay, generateListOfAllTypesToTry(), c =>
            {
                this.audioSource = gameObject.aEx_GetOrAddComponent<AudioSource>();
                audioSource.clip = c;
                // A spatialBlend of 0.9 makes the sound mostly positional, with a tenth of it 2D.
                audioSource.spatialBlend = 0.9f;
                if (playDirectly)
                    this.playSound();
            });
        }


        /// <summary>
        /// Returns true after handing a clip to onRes. A null queue tries auto-detection first and,
        /// on failure, falls back to a fresh full queue. Otherwise each call dequeues one type and
        /// recurses on the rest after a null clip or an exception. It returns false when the queue
        /// runs empty or a request times out.
        /// </summary>
        private static bool tryToLoadAutoClip(string path, Queue<AudioType> audioTypesToTry, System.Action<AudioClip> onRes)
        {
            AudioClip clip = null;
            try
            {
                if (audioTypesToTry == null)
                {
                    clip = new WWW(path).GetAudioClip(true, true);
                    if (clip != null)
                    {
                        onRes(clip);
                        return true;
                    }
                    else
                        Log.e("failed for auto-type ");
                }
                else
                {
                    if (audioTypesToTry.Count == 0)
                        return false;
                    var tryThisType = audioTypesToTry.Dequeue();

                    UnityWebRequest soundRequest = UnityWebRequestMultimedia.GetAudioClip(path, tryThisType);
                    var startTime = System.DateTime.Now;
                    float maxMillis = 1000;


                    // The wait blocks the calling thread, polling every 30 ms for up to 1000 ms
                    // per type.
                    soundRequest.Send();
                    //no results without waiting here
                    while (!soundRequest.isDone && (System.DateTime.Now - startTime).TotalMilliseconds < maxMillis)
                    {
                        System.Threading.Thread.Sleep(30);
                    }
                    // A timeout aborts the request and returns false at once, so the remaining
                    // types are not tried.
                    if (!soundRequest.isDone)
                    {
                        soundRequest.Abort();
                        Log.e("not loaded in time, t=" + tryThisType);
                        return false;
                    }

                    clip = DownloadHandlerAudioClip.GetContent(soundRequest);

                    if (clip != null)
                    {
                        onRes(clip);
                        return true;
                    }
                    else
                        Log.e("failed, t=" + tryThisType);
                }
            }
            catch (System.Exception e)
            {
                Log.e("try failed", e);
            }
            if (clip != null)
            {
                onRes(clip);
                return true;
            }
            else
            {
                // Example: if MPEG yields no clip, the call recurses with the six remaining types,
                // starting with OGGVORBIS.
                if (audioTypesToTry == null)
                    audioTypesToTry = generateListOfAllTypesToTry();
                return tryToLoadAutoClip(path, audioTypesToTry, onRes);
            }
        }

        private static Queue<AudioType> generateListOfAllTypesToTry()
        {
            var audioTypesToTry = new Queue<AudioType>();
            audioTypesToTry.Enqueue(UnityEngine.AudioType.MPEG);
            audioTypesToTry.Enqueue(UnityEngine.AudioType.OGGVORBIS);
            audioTypesToTry.Enqueue(UnityEngine.AudioType.WAV);
            audioTypesToTry.Enqueue(UnityEngine.AudioType.AIFF);
            audioTypesToTry.Enqueue(UnityEngine.AudioType.VAG);
            audioTypesToTry.Enqueue(UnityEngine.AudioType.XM);
            audioTypesToTry.Enqueue(UnityEngine.AudioType.MOD);
            return audioTypesToTry;
        }

        /// <summary>
        /// Without an AudioSource this starts loading with playback and returns true before any
        /// sound plays. It returns false only after an exception, and SceneController's desktop
        /// fallback relies on that.
        /// </summary>
        public bool playSound()
        {
            try
            {
                if (this.audioSource == null)
                {
                    this.downloadFile(true);
                    return true;
                }
                // repeat only ever turns looping on; this method never resets it to false.
                if (repeat)
                {
                    audioSource.loop = true;
                }
                if (audioSource.clip.loadState == AudioDataLoadState.Unloaded)
                    audioSource.clip.LoadAudioData();

                audioSource.Play();
                return true;
            }
            catch (System.Exception e)
            {
                Log.e("Failed to play sound, because: " + e + ". Now opening in external app.");
            }
            return false;
        }
        /// <summary>
        /// False when no AudioSource exists yet, such as before the first clip has loaded.
        /// </summary>
        public bool isPlaying()
        {
            if (audioSource == null) return false;
            return audioSource.isPlaying;
        }

        /// <summary>
        /// Returns false when nothing has been loaded yet or when stopping throws.
        /// </summary>
        public bool stopSound()
        {

            try
            {
                if (this.audioSource == null)
                {
                    return false;
                }
                audioSource.Stop();
                return true;
            }
            catch (System.Exception e)
            {
                Log.e(e);
            }
            return false;
        }
    }
}
