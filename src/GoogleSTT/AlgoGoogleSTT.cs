/*
 * Converts an AudioClip to 16-bit PCM and sends it, base64-encoded in a JSON body, to the speech
 * recognition endpoint. The reply is deserialized into SttResponse and passed to the callback.
 * Because the request is awaited by yielding, toText has to be run as a coroutine.
 */
using System;
using System.Collections;
using System.Text;
using Newtonsoft.Json;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Networking;

namespace GoogleSTT
{
    /// Sends a recorded clip to Google Cloud Speech-to-Text and hands its transcripts on.
    public static class AlgoGoogleSTT
    {
        public static string recognizeUrl = "https://speech.googleapis.com/v1/speech:recognize";

        /// The clip goes as 16-bit PCM (LINEAR16) at the given sample rate. A failed request is
        /// logged and onResult is not called.
        public static IEnumerator toText(AudioClip clip, string apiKey, int frequency, Action<SttResponse> onResult)
        {
            // Samples are interleaved across channels, so a stereo clip gives twice clip.samples
            // floats.
            var samples = new float[clip.samples * clip.channels];
            clip.GetData(samples, 0);
            var pcm = new byte[samples.Length * 2];
            for (int i = 0; i < samples.Length; i++) {
                // Clamped, then scaled. For example, 1.0 becomes 32767, -1.0 becomes -32767, and
                // 0.5 becomes 16383.
                short s = (short)(Mathf.Clamp(samples[i], -1f, 1f) * short.MaxValue);
                // The low byte is written first, giving the little-endian order that LINEAR16
                // uses.
                pcm[i * 2] = (byte)s;
                pcm[i * 2 + 1] = (byte)(s >> 8);
            }
            var body = JsonConvert.SerializeObject(new {
                config = new { encoding = "LINEAR16", sampleRateHertz = frequency, languageCode = "en-US" },
                audio = new { content = Convert.ToBase64String(pcm) }
            });
            // The key is URL-escaped because it is sent in the query string.
            using (var request = new UnityWebRequest(recognizeUrl + "?key=" + Uri.EscapeDataString(apiKey), UnityWebRequest.kHttpVerbPOST)) {
                request.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(body));
                request.downloadHandler = new DownloadHandlerBuffer();
                request.SetRequestHeader("Content-Type", "application/json");
                yield return request.SendWebRequest();
                if (request.isNetworkError || request.isHttpError) {
                    Log.e("Google STT failed: " + request.error);
                    yield break;
                }
                onResult(JsonConvert.DeserializeObject<SttResponse>(request.downloadHandler.text));
            }
        }
    }
}
