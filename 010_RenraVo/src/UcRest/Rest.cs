using System;
using System.Collections;
using System.Text;
using RenraVo.SimpleUi.Util;
using UnityEngine.Networking;

namespace UcRest
{
    /// A small JSON REST client: GET and POST requests whose JSON answer is read into the result
    /// type and handed to the callback on the main thread; failures go to onError (or the log).
    public class Rest
    {
        public static readonly JSONReader jsonReader = IO.newDefaultJsonReader();
        private static readonly JSONWriter jsonWriter = IO.newDefaultJsonWriter();

        private readonly int timeoutInMs;

        public Rest(int timeoutInMs = 30000)
        {
            this.timeoutInMs = timeoutInMs;
        }

        public static T castTo<T>(string json)
        {
            return jsonReader.Read<T>(json);
        }

        public void get<T>(string url, Action<T> onResult, Action<Exception> onError = null)
        {
            send(UnityWebRequest.Get(url), onResult, onError);
        }

        public void post<T>(string url, object body, Action<T> onResult, Action<Exception> onError = null)
        {
            var req = new UnityWebRequest(url, "POST");
            req.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(jsonWriter.Write(body)));
            req.downloadHandler = new DownloadHandlerBuffer();
            req.SetRequestHeader("Content-Type", "application/json");
            send(req, onResult, onError);
        }

        private void send<T>(UnityWebRequest req, Action<T> onResult, Action<Exception> onError)
        {
            req.timeout = Math.Max(1, timeoutInMs / 1000);
            MainThread.InvokeAsync(() => MainThread.startCoroutine(run(req, onResult, onError)));
        }

        private static IEnumerator run<T>(UnityWebRequest req, Action<T> onResult, Action<Exception> onError)
        {
            yield return req.SendWebRequest();
            Exception error = null;
            T result = default(T);
            if (!string.IsNullOrEmpty(req.error)) {
                error = new Exception(req.method + " " + req.url + " failed: " + req.error);
            } else {
                try {
                    result = castTo<T>(req.downloadHandler.text);
                } catch (Exception e) {
                    error = e;
                }
            }
            if (error != null) {
                if (onError != null) onError(error); else Log.e(error);
            } else if (onResult != null) {
                onResult(result);
            }
        }
    }
}
