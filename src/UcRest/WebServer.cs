// Own code of the program, written from its callers (the UploaderWebServer copies,
// ProjectServerMigrationHelperEU): a small HTTP server on HttpListener and the
// request/response helpers its handlers call.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using RenraVo.SimpleUi.Util;

namespace UcRest
{
    public static class WebServer
    {
        /// <summary>
        /// Start runs on the caller's thread, so failures such as a prefix that is already taken
        /// throw to the caller. Accepted contexts go to the thread pool, so onRequest can run on
        /// several threads at once. Keep the returned listener for StopServer.
        /// </summary>
        public static HttpListener StartServer(string[] prefixes, Action<HttpListenerContext, HttpListenerRequest, HttpListenerResponse> onRequest)
        {
            var listener = new HttpListener();
            foreach (var prefix in prefixes)
                listener.Prefixes.Add(prefix);
            listener.Start();
            var thread = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    // GetContext throws once the listener is stopped or closed, and that ends the
                    // accept loop.
                    try { context = listener.GetContext(); }
                    catch (Exception) { break; }
                    ThreadPool.QueueUserWorkItem(_ => handle(context, onRequest));
                }
            });
            // As a background thread it does not keep the process alive.
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }

        static void handle(HttpListenerContext context, Action<HttpListenerContext, HttpListenerRequest, HttpListenerResponse> onRequest)
        {
            try
            {
                onRequest(context, context.Request, context.Response);
            }
            catch (Exception e)
            {
                Log.e("WebServer request failed: " + e);
                context.Response.StatusCode = 500;
            }
            finally
            {
                // The response is always closed to finish the exchange. Errors from closing, such
                // as a client that has gone, are ignored.
                try { context.Response.Close(); } catch (Exception) { }
            }
        }

        public static void StopServer(HttpListener server)
        {
            if (server.IsListening)
                server.Stop();
            // Closing makes the pending GetContext throw, which ends the accept thread.
            server.Close();
        }

        public static string GetQueryParam(this HttpListenerRequest request, string name)
        {
            return request.QueryString[name];
        }

        public static T GetJsonBody<T>(this HttpListenerRequest request)
        {
            // Falls back to UTF-8 when the request names no encoding. Json.NET gives null for an
            // empty body.
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
            {
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
            }
        }

        public static void SetResponseString(this HttpListenerResponse response, string text)
        {
            // A null text sends an empty body. ContentLength64 is set before the write, as
            // HttpListener needs the length before the first bytes.
            var bytes = Encoding.UTF8.GetBytes(text ?? "");
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        public static void SetJsonResponse(this HttpListenerResponse response, object body)
        {
            // The content type goes first because headers are sent with the first body write.
            response.ContentType = "application/json";
            response.SetResponseString(JsonConvert.SerializeObject(body));
        }
    }
}
