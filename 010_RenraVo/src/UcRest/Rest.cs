using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using RenraVo.SimpleUi.Util;
using UnityEngine.Networking;

namespace UcRest
{
    /// A small JSON REST client: GET, POST, PUT and HEAD requests whose JSON answer is read into the
    /// result type and handed to the callback on the main thread; failures go to the error callback
    /// set on the returned factory (or the log).
    public class Rest
    {
        /// The error text of a request that timed out.
        public const string REQUEST_TIMEOUT_ERROR = "Request timeout";

        public static readonly JSONReader jsonReader = IO.newDefaultJsonReader();
        public static readonly JSONWriter jsonWriter = IO.newDefaultJsonWriter();

        private readonly int timeoutInSec;
        private readonly bool logErrors;

        /// The timeout is handed on to SendV2 as it is.
        public Rest(int timeoutInSec = 30000, bool logErrors = true)
        {
            this.timeoutInSec = timeoutInSec;
            this.logErrors = logErrors;
        }

        public static T castTo<T>(string json)
        {
            return jsonReader.Read<T>(json);
        }

        public RestResultFactory<T> get<T>(string url, Action<T> onResult)
        {
            return send(UnityWebRequest.Get(url), onResult);
        }

        public RestResultFactory<T> get<T>(string url, Dictionary<string, string> queryParams, Action<T> onResult)
        {
            return get(url + UcHoloplayer.RestHelper.queryParamsToString(queryParams), onResult);
        }

        public RestResultFactory<T> post<T>(string url, object body, Action<T> onResult)
        {
            return post<object, T>(url, body, onResult);
        }

        public RestResultFactory<R> post<B, R>(string url, B body, Action<R> onResult)
        {
            return send(newJsonRequest(url, "POST", body), onResult);
        }

        /// A form post; the callback gets the finished request.
        public RestResultFactory<UnityWebRequest> post(string url, Dictionary<string, string> formParams, Action<UnityWebRequest> onResult)
        {
            return send(UnityWebRequest.Post(url, formParams), onResult);
        }

        public RestResultFactory<R> put<B, R>(string url, B body, Action<R> onResult)
        {
            return send(newJsonRequest(url, "PUT", body), onResult);
        }

        /// Only the headers are fetched.
        public RestResultFactory<Headers> head(string url, Action<Headers> onResult)
        {
            var req = UnityWebRequest.Head(url);
            var factory = new RestResultFactory<Headers>(logErrors);
            var response = req.SendV2(timeoutInSec);
            response.onSuccess<UnityWebRequest>(r => onResult(new Headers(r.GetResponseHeaders())));
            factory.listenTo(response);
            return factory;
        }

        private static UnityWebRequest newJsonRequest<B>(string url, string method, B body)
        {
            var req = new UnityWebRequest(url, method);
            req.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(body is string s ? s : jsonWriter.Write(body)));
            req.downloadHandler = new DownloadHandlerBuffer();
            req.SetRequestHeader("Content-Type", "application/json");
            return req;
        }

        private RestResultFactory<T> send<T>(UnityWebRequest req, Action<T> onResult)
        {
            var factory = new RestResultFactory<T>(logErrors);
            var response = req.SendV2(timeoutInSec);
            response.onSuccess(onResult);
            factory.listenTo(response);
            return factory;
        }
    }

    /// What a Rest call gives back: the place to set its error callbacks.
    public class RestResultFactory<T>
    {
        private readonly bool logErrors;
        private Action<Exception> onError;
        private Action<UnityWebRequest> onErrorV2;

        public RestResultFactory(bool logErrors)
        {
            this.logErrors = logErrors;
        }

        public RestResultFactory<T> setOnError(Action<Exception> onError)
        {
            this.onError = onError;
            return this;
        }

        public RestResultFactory<T> setOnErrorV2(Action<UnityWebRequest> onErrorV2)
        {
            this.onErrorV2 = onErrorV2;
            return this;
        }

        internal void listenTo(UnityWebResponse response)
        {
            response.onError = e => {
                if (onError != null) onError(e);
                else if (onErrorV2 == null && logErrors) Log.e(e);
            };
            response.onErrorV2 = req => {
                if (onErrorV2 != null) onErrorV2(req);
            };
        }
    }

    /// The response headers of a request, with the file name and size a server sends for a file.
    public class Headers
    {
        private readonly Dictionary<string, string> headers;

        public Headers(Dictionary<string, string> headers)
        {
            this.headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (headers != null) foreach (var h in headers) this.headers[h.Key] = h.Value;
        }

        public string get(string name)
        {
            return headers.TryGetValue(name, out var v) ? v : null;
        }

        /// The file name of the Content-Disposition header, or null.
        public string getFileNameOnServer()
        {
            var disposition = get("Content-Disposition");
            if (disposition == null) return null;
            foreach (var part in disposition.Split(';')) {
                var kv = part.Trim();
                if (kv.StartsWith("filename=", StringComparison.OrdinalIgnoreCase)) {
                    return kv.Substring("filename=".Length).Trim('"');
                }
            }
            return null;
        }

        /// The Last-Modified header in UTC, or the fallback.
        public DateTime getLastModified(DateTime fallback)
        {
            return DateTime.TryParse(get("Last-Modified"), System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.AdjustToUniversal, out var date) ? date : fallback;
        }

        /// The Content-Length header, or -1.
        public long getFileSizeInBytesOnServer()
        {
            return long.TryParse(get("Content-Length"), out var size) ? size : -1;
        }
    }
}
