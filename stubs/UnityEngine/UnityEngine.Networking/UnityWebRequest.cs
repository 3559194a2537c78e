// Part of the Unity engine stand-in: an HTTP request doing real HTTP (HttpWebRequest on a worker thread; done in a later frame).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    /// <summary>
    /// Each send runs perform on a thread of its own, which fills result, error, headers and the
    /// download handler and then posts isDone and completion to EngineLoop, so isDone turns true on
    /// the main loop only after the worker has written the rest; the static constructor raises
    /// connection and thread-pool limits for the whole process, which Unity's class never touches.
    /// </summary>
    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress = 0, Success = 1, ConnectionError = 2, ProtocolError = 3, DataProcessingError = 4 }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbCREATE = "CREATE";
        public const string kHttpVerbDELETE = "DELETE";

        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, string> responseHeaders;
        HttpWebRequest running;
        UnityWebRequestAsyncOperation operation;
        volatile bool aborted, timedOut;

        // Mono's HttpWebRequest runs on pool threads, and its ServicePoint waits for a pool task while it holds its lock: a burst
        // of requests to one host (the internet checks) stalled every request for seconds while the pool grew a thread at a time.
        static UnityWebRequest() { ServicePointManager.DefaultConnectionLimit = Math.Max(ServicePointManager.DefaultConnectionLimit, 64); System.Threading.ThreadPool.GetMinThreads(out _, out var io); System.Threading.ThreadPool.SetMinThreads(256, io); }

        public UnityWebRequest() { method = kHttpVerbGET; }
        public UnityWebRequest(string url) : this() { this.url = url; }
        public UnityWebRequest(Uri uri) : this() { this.uri = uri; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(Uri uri, string method) { this.uri = uri; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) : this(url, method)
        {
            this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }
        public UnityWebRequest(Uri uri, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) : this(uri, method)
        {
            this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public Uri uri { get { return new Uri(url); } set { url = value.AbsoluteUri; } }
        public string method { get; set; }
        public int timeout { get; set; }
        public bool useHttpContinue { get; set; } = true;
        public bool chunkedTransfer { get; set; }
        public int redirectLimit { get; set; } = 32;
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;
        public bool disposeCertificateHandlerOnDispose { get; set; } = true;
        public CertificateHandler certificateHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }

        public bool isDone { get; private set; }
        public bool isModifiable { get { return operation == null; } }
        public Result result { get; private set; }
        public bool isNetworkError { get { return result == Result.ConnectionError; } }
        public bool isHttpError { get { return result == Result.ProtocolError; } }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        /// <summary>
        /// Both progress values report only -1 before sending, 0 while running and 1 when done,
        /// where Unity reports the fraction transferred so far.
        /// </summary>
        public float downloadProgress { get { return isDone ? 1f : operation == null ? -1f : 0f; } }
        public float uploadProgress { get { return isDone ? 1f : operation == null ? -1f : 0f; } }
        public ulong downloadedBytes { get; private set; }
        public ulong uploadedBytes { get; private set; }

        public void SetRequestHeader(string name, string value)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("Cannot set a Request Header with a null or empty name");
            if (value == null) throw new ArgumentException("Cannot set a Request header with a null");
            requestHeaders[name] = value;
        }
        public string GetRequestHeader(string name) { return requestHeaders.TryGetValue(name, out var v) ? v : null; }
        public string GetResponseHeader(string name) { return responseHeaders != null && responseHeaders.TryGetValue(name, out var v) ? v : null; }
        public Dictionary<string, string> GetResponseHeaders() { return responseHeaders; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its request cannot be sent again.");
            operation = new UnityWebRequestAsyncOperation { webRequest = this };
            result = Result.InProgress;
            var op = operation;
            // each request on a thread of its own, as the engine's native web threads: none waits for a free pool thread
            new System.Threading.Thread(() => { try { perform(); } finally { EngineLoop.post(() => { isDone = true; op.complete(); }); } }) { IsBackground = true }.Start();
            return op;
        }

        [Obsolete("Use SendWebRequest.")]
        public AsyncOperation Send() { return SendWebRequest(); }

        public void Abort()
        {
            aborted = true;
            try { running?.Abort(); } catch (Exception) { }
        }

        /// <summary>
        /// The certificate handler is never disposed here, whatever
        /// disposeCertificateHandlerOnDispose says, where Unity disposes it when that flag is set.
        /// </summary>
        public void Dispose()
        {
            if (operation != null && !isDone) Abort();
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
        }

        void fail(Result r, string message)
        {
            result = r;
            error = message;
            if (downloadHandler != null) downloadHandler.m_error = message;
        }

        /// <summary>Runs the request on the worker thread and fills in the response.</summary>
        void perform()
        {
            // As Unity, the timeout is for the whole request, not for each read.
            var deadline = timeout > 0 ? new System.Threading.Timer(_ => { timedOut = true; Abort(); }, null, timeout * 1000, System.Threading.Timeout.Infinite) : null;
            try
            {
                if (aborted) { fail(Result.ConnectionError, "Request aborted"); return; }
                if (string.IsNullOrEmpty(url)) { fail(Result.ConnectionError, "Malformed URL"); return; }
                Uri u;
                if (Path.IsPathRooted(url) && File.Exists(url)) u = new Uri(Path.GetFullPath(url));
                else if (!Uri.TryCreate(url, UriKind.Absolute, out u)) { fail(Result.ConnectionError, "Malformed URL"); return; }
                if (u.IsFile) { performFile(u); return; }
                var verb = method ?? kHttpVerbGET;
                var body = uploadHandler?.data;
                HttpWebResponse resp;
                // Redirects are followed here, so that each hop goes through the name resolution.
                for (int hops = 0; ; hops++)
                {
                    resp = send(u, verb, body);
                    var code = (int)resp.StatusCode;
                    var location = resp.Headers["Location"];
                    if (redirectLimit <= 0 || location == null || (code != 301 && code != 302 && code != 303 && code != 307 && code != 308)) break;
                    resp.Close();
                    if (hops >= redirectLimit) { fail(Result.ConnectionError, "Redirect limit exceeded"); return; }
                    u = new Uri(u, location);
                    if (code == 303 || (code <= 302 && verb == kHttpVerbPOST)) { verb = kHttpVerbGET; body = null; }
                }
                using (resp)
                {
                    responseCode = (long)resp.StatusCode;
                    responseHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (string k in resp.Headers.AllKeys) responseHeaders[k] = resp.Headers[k];
                    // The whole body is buffered and handed to the download handler once at the
                    // end, where Unity passes data to the handler as it arrives.
                    var ms = new MemoryStream();
                    using (var rs = resp.GetResponseStream()) if (rs != null) rs.CopyTo(ms);
                    var bytes = ms.ToArray();
                    downloadedBytes = (ulong)bytes.Length;
                    downloadHandler?.receive(bytes);
                    if (downloadHandler != null) downloadHandler.m_done = true;
                    if (responseCode >= 400) fail(Result.ProtocolError, "HTTP/1.1 " + responseCode + " " + resp.StatusDescription);
                    else result = Result.Success;
                }
            }
            catch (Exception) when (timedOut)
            {
                fail(Result.ConnectionError, "Request timeout");
            }
            catch (WebException we)
            {
                if (aborted) { fail(Result.ConnectionError, "Request aborted"); return; }
                switch (we.Status)
                {
                    case WebExceptionStatus.NameResolutionFailure: fail(Result.ConnectionError, "Cannot resolve destination host"); break;
                    case WebExceptionStatus.Timeout: fail(Result.ConnectionError, "Request timeout"); break;
                    case WebExceptionStatus.TrustFailure: case WebExceptionStatus.SecureChannelFailure: fail(Result.ConnectionError, "Unable to complete SSL connection"); break;
                    default: fail(Result.ConnectionError, "Cannot connect to destination host"); break;
                }
            }
            catch (Exception e)
            {
                fail(aborted ? Result.ConnectionError : Result.DataProcessingError, aborted ? "Request aborted" : e.Message);
            }
            finally { running = null; deadline?.Dispose(); }
        }

        /// <summary>Sends one request to u (at the address the name resolution gives, its own host in the Host header).</summary>
        HttpWebResponse send(Uri u, string verb, byte[] body)
        {
            var to = HostMap.resolve(u);
            var req = (HttpWebRequest)WebRequest.Create(to);
            running = req;
            if (to != u) req.Host = u.Authority;
            req.Method = verb;
            req.Timeout = timeout > 0 ? timeout * 1000 : System.Threading.Timeout.Infinite;
            req.ReadWriteTimeout = req.Timeout;
            req.AllowAutoRedirect = false;
            // Expect100Continue is set on the ServicePoint that all requests to the same host
            // share, so the last request's useHttpContinue applies to the others too, unlike
            // Unity's per-request setting.
            req.ServicePoint.Expect100Continue = useHttpContinue;
            req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            // The certificate handler is consulted only when the platform's own validation fails,
            // so it cannot reject a certificate the system accepts; in Unity a set handler decides
            // on every certificate.
            if (certificateHandler != null)
                req.ServerCertificateValidationCallback = (s, cert, chain, errors) => errors == System.Net.Security.SslPolicyErrors.None || certificateHandler.validate(cert?.GetRawCertData());
            string contentType = uploadHandler?.contentType;
            foreach (var h in requestHeaders)
            {
                switch (h.Key.ToLowerInvariant())
                {
                    case "content-type": contentType = h.Value; break;
                    case "user-agent": req.UserAgent = h.Value; break;
                    case "accept": req.Accept = h.Value; break;
                    case "referer": req.Referer = h.Value; break;
                    case "connection": if (h.Value.Equals("keep-alive", StringComparison.OrdinalIgnoreCase)) req.KeepAlive = true; else if (h.Value.Equals("close", StringComparison.OrdinalIgnoreCase)) req.KeepAlive = false; break;
                    case "content-length": case "host": case "transfer-encoding": break;
                    case "expect": break;
                    case "if-modified-since": req.IfModifiedSince = DateTime.Parse(h.Value); break;
                    case "date": req.Date = DateTime.Parse(h.Value); break;
                    default: req.Headers[h.Key] = h.Value; break;
                }
            }
            // Before the body: writing it sends the headers.
            var kept = cookies.GetCookieHeader(u);
            if (kept != "") req.Headers["Cookie"] = requestHeaders.TryGetValue("Cookie", out var own) && own != "" ? own + "; " + kept : kept;
            if (body != null && verb != kHttpVerbGET && verb != kHttpVerbHEAD)
            {
                req.ContentType = contentType ?? "application/octet-stream";
                req.ContentLength = body.Length;
                if (chunkedTransfer) req.SendChunked = true;
                using (var s = req.GetRequestStream()) s.Write(body, 0, body.Length);
                // uploadedBytes and the upload progress change only once the whole body is
                // written, not during the upload as in Unity.
                uploadedBytes = (ulong)body.Length;
                if (uploadHandler != null) uploadHandler.progress = 1f;
            }
            else if (contentType != null && requestHeaders.ContainsKey("Content-Type")) req.ContentType = contentType;
            // A POST or PUT with no body says so (Content-Length: 0), as Unity's transport does.
            if (body == null && (verb == kHttpVerbPOST || verb == kHttpVerbPUT)) req.ContentLength = 0;
            HttpWebResponse resp;
            try { resp = (HttpWebResponse)req.GetResponse(); }
            catch (WebException we) when (we.Response is HttpWebResponse)
            {
                resp = (HttpWebResponse)we.Response;
            }
            var set = resp.Headers["Set-Cookie"];
            if (!string.IsNullOrEmpty(set)) try { cookies.SetCookies(u, set); } catch (CookieException) { }
            return resp;
        }

        /// <summary>Unity's cookie store: cookies a response sets, sent back to their domain (the URL's own host) for the rest of the run.</summary>
        static volatile CookieContainer cookies = new CookieContainer();
        public static void ClearCookieCache() { cookies = new CookieContainer(); }

        void performFile(Uri u)
        {
            var path = u.LocalPath;
            if (!File.Exists(path)) { fail(Result.ConnectionError, "Cannot connect to destination host"); return; }
            var bytes = File.ReadAllBytes(path);
            responseCode = 0;
            responseHeaders = new Dictionary<string, string>();
            downloadedBytes = (ulong)bytes.Length;
            downloadHandler?.receive(bytes);
            if (downloadHandler != null) downloadHandler.m_done = true;
            result = Result.Success;
        }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest Get(Uri uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest Head(string uri) { return new UnityWebRequest(uri, kHttpVerbHEAD); }
        public static UnityWebRequest Delete(string uri) { return new UnityWebRequest(uri, kHttpVerbDELETE); }

        public static UnityWebRequest Put(string uri, byte[] bodyData)
        {
            return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData));
        }
        public static UnityWebRequest Put(string uri, string bodyData) { return Put(uri, Encoding.UTF8.GetBytes(bodyData)); }

        /// <summary>As Unity: the string is URL-encoded and sent as application/x-www-form-urlencoded.</summary>
        public static UnityWebRequest Post(string uri, string postData)
        {
            var r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), null);
            if (!string.IsNullOrEmpty(postData))
                r.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(WWW.EscapeURL(postData))) { contentType = "application/x-www-form-urlencoded" };
            return r;
        }
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), null);
            if (formData != null)
            {
                var data = formData.data;
                if (data.Length > 0) r.uploadHandler = new UploadHandlerRaw(data) { contentType = formData.headers["Content-Type"] };
            }
            return r;
        }
        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            var form = new WWWForm();
            foreach (var f in formFields) form.AddField(f.Key, f.Value);
            return Post(uri, form);
        }

        public static string EscapeURL(string s) { return WWW.EscapeURL(s); }
        public static string UnEscapeURL(string s) { return WWW.UnEscapeURL(s); }
    }
}
