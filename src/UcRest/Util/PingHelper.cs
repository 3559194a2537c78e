using System;
using System.Collections;
using System.Diagnostics;
using RenraVo.SimpleUi.Util;
using UnityEngine.Networking;

namespace UcRest.Util {
    /// <summary>
    /// Checks whether a server answers: a HEAD request that gets any HTTP reply within the timeout
    /// counts as success. The callback runs on the main thread with the seconds it took.
    /// </summary>
    public static class PingHelper {
        public static void ping(string url, Action<bool, float> onResult, float timeoutInS) {
            MainThread.startCoroutine(pingRoutine(url, onResult, timeoutInS));
        }

        static IEnumerator pingRoutine(string url, Action<bool, float> onResult, float timeoutInS) {
            var watch = Stopwatch.StartNew();
            var request = UnityWebRequest.Head(url);
            request.timeout = (int)Math.Ceiling(timeoutInS);
            yield return request.SendWebRequest();
            var answered = request.responseCode > 0 && !request.isNetworkError;
            request.Dispose();
            onResult((float)watch.Elapsed.TotalSeconds <= timeoutInS && answered, (float)watch.Elapsed.TotalSeconds);
        }
    }
}
