// Stand-in for the project backend (stubs/Server): a plain HTTP/1.1 listener on 127.0.0.1 that hands each
// request to the backend's routes. Any Host header is accepted, so one listener answers all of the
// backend's host names (the engine's UNITY_HOSTS points them here and keeps the original host).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    /// <summary>
    /// Serves HTTP/1.1 on the loopback address: HttpHost's constructor starts listening (port 0
    /// yields a free port, read back into port), and a background thread accepts connections,
    /// giving each one its own thread. Each connection loops reading a request into a Req (method
    /// upper-cased, path unescaped, query parsed into q, host stripped of its port, body read by
    /// Content-Length or chunked decoding), passes it to the handler, and writes the returned Res
    /// with Content-Length and any added headers, omitting the body for HEAD. A handler exception
    /// becomes a 500 JSON error. The loop ends at end of stream, on a Connection: close request, or
    /// after Dispose, which sets the stop flag and stops the listener so that the accept loop
    /// returns.
    /// </summary>
    public class Req
    {
        public string method, path, query = "", host;
        public Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> q = new Dictionary<string, string>();
        public byte[] body = new byte[0];

        public string text => Encoding.UTF8.GetString(body);
        public JToken json => body.Length == 0 ? null : JToken.Parse(text);
        public string header(string name) => headers.TryGetValue(name, out var v) ? v : null;

        public Dictionary<string, string> form()
        {
            return parseQuery(text);
        }

        public static Dictionary<string, string> parseQuery(string s)
        {
            var d = new Dictionary<string, string>();
            foreach (var part in s.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var kv = part.Split(new[] { '=' }, 2);
                d[Uri.UnescapeDataString(kv[0].Replace('+', ' '))] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "";
            }
            return d;
        }
    }

    public class Res
    {
        public int code = 200;
        public string type = "application/json; charset=utf-8";
        public byte[] body = new byte[0];
        public List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();

        public static Res json(object o, int code = 200)
        {
            return new Res { code = code, body = Encoding.UTF8.GetBytes(o is JToken t ? t.ToString(Formatting.None) : JsonConvert.SerializeObject(o)) };
        }

        public static Res plain(string s, int code = 200)
        {
            return new Res { code = code, type = "text/plain; charset=utf-8", body = Encoding.UTF8.GetBytes(s) };
        }

        public Res header(string name, string value)
        {
            headers.Add(new KeyValuePair<string, string>(name, value));
            return this;
        }
    }

    public class HttpHost : IDisposable
    {
        readonly TcpListener listener;
        readonly Func<Req, Res> handler;
        volatile bool stopped;
        public int port { get; }

        public HttpHost(int port, Func<Req, Res> handler)
        {
            this.handler = handler;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            this.port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(acceptLoop) { IsBackground = true, Name = "Server accept" }.Start();
        }

        void acceptLoop()
        {
            while (!stopped)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); }
                catch { return; }
                new Thread(() => serve(c)) { IsBackground = true }.Start();
            }
        }

        void serve(TcpClient c)
        {
            using (c)
            using (var s = c.GetStream())
            {
                try
                {
                    while (!stopped)
                    {
                        var req = readRequest(s);
                        if (req == null) return;
                        Res res;
                        try { res = handler(req); }
                        catch (Exception e)
                        {
                            Console.Error.WriteLine("Server: " + e);
                            res = Res.json(new { status = "error", error = "internal_error", message = e.Message }, 500);
                        }
                        Console.WriteLine($"{req.method} {req.host}{req.path}{(req.query.Length > 0 ? "?" + req.query : "")} -> {res.code} ({res.body.Length} bytes)");
                        writeResponse(s, req, res);
                        if ("close".Equals(req.header("Connection"), StringComparison.OrdinalIgnoreCase)) return;
                    }
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }
        }

        static string readLine(Stream s)
        {
            var sb = new StringBuilder();
            while (true)
            {
                int b = s.ReadByte();
                if (b < 0) return sb.Length == 0 ? null : sb.ToString();
                if (b == '\n') return sb.ToString().TrimEnd('\r');
                sb.Append((char)b);
            }
        }

        static byte[] readExactly(Stream s, int n)
        {
            var buf = new byte[n];
            int off = 0;
            while (off < n)
            {
                int r = s.Read(buf, off, n - off);
                if (r <= 0) throw new IOException("connection closed in body");
                off += r;
            }
            return buf;
        }

        static Req readRequest(Stream s)
        {
            var first = readLine(s);
            while (first == "") first = readLine(s);
            if (first == null) return null;
            var parts = first.Split(' ');
            var req = new Req { method = parts[0].ToUpperInvariant() };
            string line;
            while (!string.IsNullOrEmpty(line = readLine(s)))
            {
                int i = line.IndexOf(':');
                if (i > 0) req.headers[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
            }
            var target = parts.Length > 1 ? parts[1] : "/";
            if (target.StartsWith("http://") || target.StartsWith("https://")) target = new Uri(target).PathAndQuery;
            int qi = target.IndexOf('?');
            req.path = Uri.UnescapeDataString(qi < 0 ? target : target.Substring(0, qi));
            req.query = qi < 0 ? "" : target.Substring(qi + 1);
            req.q = Req.parseQuery(req.query);
            req.host = (req.header("Host") ?? "").Split(':')[0];
            if ("100-continue".Equals(req.header("Expect"), StringComparison.OrdinalIgnoreCase))
            {
                var cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                s.Write(cont, 0, cont.Length);
            }
            if ("chunked".Equals(req.header("Transfer-Encoding"), StringComparison.OrdinalIgnoreCase))
            {
                var ms = new MemoryStream();
                while (true)
                {
                    int size = Convert.ToInt32(readLine(s).Split(';')[0].Trim(), 16);
                    if (size == 0) { while (!string.IsNullOrEmpty(readLine(s))) { } break; }
                    var chunk = readExactly(s, size);
                    ms.Write(chunk, 0, size);
                    readLine(s);
                }
                req.body = ms.ToArray();
            }
            else if (int.TryParse(req.header("Content-Length"), out var len) && len > 0)
            {
                req.body = readExactly(s, len);
            }
            return req;
        }

        static void writeResponse(Stream s, Req req, Res res)
        {
            var sb = new StringBuilder();
            sb.Append("HTTP/1.1 ").Append(res.code).Append(' ').Append(reason(res.code)).Append("\r\n");
            sb.Append("Content-Type: ").Append(res.type).Append("\r\n");
            sb.Append("Content-Length: ").Append(res.body.Length).Append("\r\n");
            foreach (var h in res.headers) sb.Append(h.Key).Append(": ").Append(h.Value).Append("\r\n");
            sb.Append("\r\n");
            var head = Encoding.UTF8.GetBytes(sb.ToString());
            s.Write(head, 0, head.Length);
            if (req.method != "HEAD") s.Write(res.body, 0, res.body.Length);
            s.Flush();
        }

        static string reason(int code)
        {
            switch (code)
            {
                case 200: return "OK";
                case 400: return "Bad Request";
                case 401: return "Unauthorized";
                case 403: return "Forbidden";
                case 404: return "Not Found";
                case 409: return "Conflict";
                default: return code < 400 ? "OK" : "Error";
            }
        }

        public void Dispose()
        {
            stopped = true;
            listener.Stop();
        }
    }
}
