using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Networking;

namespace UcRest
{
    /// A small JSON REST client: GET, POST, PUT and HEAD requests whose JSON answer is read into
    /// the result type and handed to the callback on the main thread; failures go to onError,
    /// to the handlers chained on the returned RestResultFactory, or else to the log.
    public class Rest
    {
        /// The error text of a request that timed out.
        public const string REQUEST_TIMEOUT_ERROR = "Request timeout";

        public static readonly JSONReader jsonReader = IO.newDefaultJsonReader();
        public static readonly JSONWriter jsonWriter = IO.newDefaultJsonWriter();

        private readonly int timeoutInMs;
        private readonly bool logErrors = true;

        public Rest(int timeoutInMs = 30000)
        {
            this.timeoutInMs = timeoutInMs;
        }

        /// Its callers pass the timeout in milliseconds (61000) under the name timeoutInSec;
        /// logErrors false keeps unhandled failures out of the log.
        public Rest(int timeoutInSec, bool logErrors = true)
        {
            this.timeoutInMs = timeoutInSec;
            this.logErrors = logErrors;
        }

        public static T castTo<T>(string json)
        {
            return jsonReader.Read<T>(json);
        }

        public RestResultFactory<T> get<T>(string url, Action<T> onResult, Action<Exception> onError = null)
        {
            return send(UnityWebRequest.Get(url), r => castTo<T>(r.downloadHandler.text), onResult, onError);
        }

        /// GET with the parameters appended to the url as a query string.
        public RestResultFactory<T> get<T>(string url, Dictionary<string, string> queryParams, Action<T> onResult)
        {
            return get<T>(withQuery(url, queryParams), onResult);
        }

        public RestResultFactory<T> post<T>(string url, object body, Action<T> onResult, Action<Exception> onError = null)
        {
            return send(jsonRequest(url, "POST", body), r => castTo<T>(r.downloadHandler.text), onResult, onError);
        }

        public RestResultFactory<TResp> post<TReq, TResp>(string url, TReq body, Action<TResp> onResult)
        {
            return post<TResp>(url, body, onResult);
        }

        public RestResultFactory<TResp> put<TReq, TResp>(string url, TReq body, Action<TResp> onResult)
        {
            return send(jsonRequest(url, "PUT", body), r => castTo<TResp>(r.downloadHandler.text), onResult, null);
        }

        /// POST of form fields (application/x-www-form-urlencoded); the callback gets the finished
        /// request (headers, cookies, body).
        public RestResultFactory<UnityWebRequest> post(string url, Dictionary<string, string> formParams, Action<UnityWebRequest> onResult)
        {
            var form = string.Join("&", (formParams ?? new Dictionary<string, string>())
                .Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
            var req = new UnityWebRequest(url, "POST");
            req.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(form));
            req.downloadHandler = new DownloadHandlerBuffer();
            req.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            return send(req, r => r, onResult, null);
        }

        /// HEAD request; the callback gets the response headers.
        public RestResultFactory<Headers> head(string url, Action<Headers> onResult)
        {
            return send(UnityWebRequest.Head(url), r => new Headers(r.GetResponseHeaders()), onResult, null);
        }

        private static UnityWebRequest jsonRequest(string url, string method, object body)
        {
            var req = new UnityWebRequest(url, method);
            req.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(jsonWriter.Write(body)));
            req.downloadHandler = new DownloadHandlerBuffer();
            req.SetRequestHeader("Content-Type", "application/json");
            return req;
        }

        private static string withQuery(string url, Dictionary<string, string> queryParams)
        {
            if (queryParams == null || queryParams.Count == 0) {
                return url;
            }
            var query = string.Join("&", queryParams.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
            return url + (url.Contains("?") ? "&" : "?") + query;
        }

        private RestResultFactory<T> send<T>(UnityWebRequest req, Func<UnityWebRequest, T> read, Action<T> onResult, Action<Exception> onError)
        {
            var handle = new RestResultFactory<T>();
            if (onError != null) handle.setOnError(onError);
            req.timeout = Math.Max(1, timeoutInMs / 1000);
            req.applyApiRequestHeaders();
            MainThread.InvokeAsync(() => MainThread.startCoroutine(run(req, read, onResult, handle, logErrors)));
            return handle;
        }

        private static IEnumerator run<T>(UnityWebRequest req, Func<UnityWebRequest, T> read, Action<T> onResult, RestResultFactory<T> handle, bool logErrors)
        {
            // One frame passes before the request goes out, so handlers chained on the returned
            // RestResultFactory are in place even when the call starts on the main thread.
            yield return null;
            yield return req.SendWebRequest();
            Exception error = null;
            T result = default(T);
            if (!string.IsNullOrEmpty(req.error)) {
                error = new Exception(req.method + " " + req.url + " failed: " + req.error);
            } else {
                try {
                    result = read(req);
                } catch (Exception e) {
                    error = e;
                }
            }
            if (error != null) {
                if (!handle.fail(error, req) && logErrors) Log.e(error);
            } else if (onResult != null) {
                onResult(result);
            }
        }
    }
}
