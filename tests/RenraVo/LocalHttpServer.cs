using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests.RenraVo
{
    /// A small HTTP server on this machine: answer gives the status and body for a request (path
    /// and body read); every request body is kept in lastBody, its headers in lastHeaders; setCookie,
    /// when set, is sent as Set-Cookie. It answers whatever the Host header names.
    sealed class LocalHttpServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Func<string, string, Tuple<int, string>> answer;
        public readonly string baseUrl;
        public volatile string lastBody;
        public volatile System.Collections.Specialized.NameValueCollection lastHeaders;
        public volatile string setCookie;
        /// When set, adds response headers for a request (path and body bytes read).
        public volatile Action<string, byte[], HttpListenerResponse> addHeaders;
        public int requests;

        public LocalHttpServer(Func<string, string, Tuple<int, string>> answer)
        {
            this.answer = answer;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            baseUrl = "http://localhost:" + port + "/";
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            new Thread(serve) { IsBackground = true }.Start();
        }

        private void serve()
        {
            while (listener.IsListening) {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch (Exception) { return; }
                var raw = new MemoryStream();
                ctx.Request.InputStream.CopyTo(raw);
                var body = Encoding.UTF8.GetString(raw.ToArray());
                lastBody = body;
                lastHeaders = ctx.Request.Headers;
                Interlocked.Increment(ref requests);
                var result = answer(ctx.Request.Url.PathAndQuery, body);
                var bytes = Encoding.UTF8.GetBytes(result.Item2);
                ctx.Response.StatusCode = result.Item1;
                if (setCookie != null) ctx.Response.AddHeader("Set-Cookie", setCookie);
                addHeaders?.Invoke(ctx.Request.Url.PathAndQuery, raw.ToArray(), ctx.Response);
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
