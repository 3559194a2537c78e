// Stand-in for the Dropbox service (not Dropbox's code): the routes the app's Dropbox client calls, on HttpListener,
// serving the files and folders under one folder as one account. The three Dropbox hosts are told apart by the Host
// header (the engine's UNITY_HOSTS keeps it); a request to this machine's own name reaches every route.
//   www.dropbox.com          GET  /oauth2/authorize?response_type=token&redirect_uri=U  -> 302 to U#access_token=T&...
//   api.dropboxapi.com       POST /2/users/get_current_account, /2/files/list_folder, /2/files/list_folder/continue
//   content.dropboxapi.com   GET or POST /2/files/download (arg and token in the query or in headers)
// Every route but the sign-in needs a token this server issued and that has not expired. One log line a request.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace DropboxStandIn
{
    public class DropboxServer : IDisposable
    {
        const int pageSize = 500;
        const string signInHost = "www.dropbox.com", apiHost = "api.dropboxapi.com", contentHost = "content.dropboxapi.com";

        public readonly string root;
        readonly string email;
        readonly TimeSpan tokenLifetime;
        readonly TextWriter log;
        readonly ConcurrentDictionary<string, DateTime> tokenExpiries = new ConcurrentDictionary<string, DateTime>();
        HttpListener listener;

        public DropboxServer(string root, string email, TimeSpan tokenLifetime, TextWriter log)
        {
            this.root = Path.GetFullPath(root);
            this.email = email;
            this.tokenLifetime = tokenLifetime;
            this.log = log;
        }

        string accountId { get { return "dbid:" + hash(email); } }

        public void start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://+:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => handle(context));
                }
            }) { IsBackground = true, Name = "Dropbox stand-in" }.Start();
        }

        public void Dispose()
        {
            try { listener?.Stop(); listener?.Close(); } catch (ObjectDisposedException) { }
        }

        class DropboxError : Exception
        {
            public readonly int status;
            public readonly JObject body;
            public DropboxError(int status, string summary, JObject error) : base(summary)
            {
                this.status = status;
                body = new JObject { ["error_summary"] = summary, ["error"] = error };
            }
            public static DropboxError tag(int status, string tag) { return new DropboxError(status, tag + "/", new JObject { [".tag"] = tag }); }
            public static DropboxError path(string reason)
            {
                return new DropboxError(409, "path/" + reason + "/", new JObject { [".tag"] = "path", ["path"] = new JObject { [".tag"] = reason } });
            }
        }

        void handle(HttpListenerContext context)
        {
            var request = context.Request;
            var host = (request.Headers["Host"] ?? "").Split(':')[0].ToLowerInvariant();
            var route = request.Url.AbsolutePath;
            try
            {
                if (route == "/oauth2/authorize" && servedAt(host, signInHost)) authorize(context);
                else if (route == "/2/users/get_current_account" && servedAt(host, apiHost)) currentAccount(context);
                else if (route == "/2/files/list_folder" && servedAt(host, apiHost)) listFolder(context, false);
                else if (route == "/2/files/list_folder/continue" && servedAt(host, apiHost)) listFolder(context, true);
                else if (route == "/2/files/download" && servedAt(host, contentHost)) download(context);
                else throw new DropboxError(404, "not_found/", new JObject { [".tag"] = "not_found" });
            }
            catch (Exception e)
            {
                var error = e as DropboxError ?? new DropboxError(500, "internal_error/", new JObject { [".tag"] = "other", ["message"] = e.Message });
                try { answer(context, error.status, error.body); } catch (Exception) { }
            }
            log.WriteLine(DateTime.UtcNow.ToString("HH:mm:ss.fff") + " " + request.HttpMethod + " " + host + route + " -> " + context.Response.StatusCode);
            try { context.Response.Close(); } catch (Exception) { }
        }

        static bool servedAt(string host, string dropboxHost)
        {
            return host == dropboxHost || !host.Contains("dropbox");
        }

        /// <summary>The implicit grant: a new token goes back to the app in the redirect's fragment.</summary>
        void authorize(HttpListenerContext context)
        {
            var query = context.Request.QueryString;
            var redirect = query["redirect_uri"];
            if (query["response_type"] != "token") throw DropboxError.tag(400, "unsupported_response_type");
            if (string.IsNullOrEmpty(redirect)) throw DropboxError.tag(400, "invalid_redirect_uri");
            var token = newToken();
            tokenExpiries[token] = DateTime.UtcNow + tokenLifetime;
            // The redirect goes out at once, with no sign-in or consent page as Dropbox shows, and
            // the fragment carries no state value: a state field in the query is ignored here,
            // while Dropbox's authorize echoes the state it was given back to the redirect URI.
            var location = redirect + "#access_token=" + Uri.EscapeDataString(token) + "&token_type=bearer&expires_in="
                + (int)tokenLifetime.TotalSeconds + "&account_id=" + Uri.EscapeDataString(accountId) + "&uid=" + hash(email);
            context.Response.StatusCode = 302;
            context.Response.RedirectLocation = location;
            var page = Encoding.UTF8.GetBytes("<html><body><a href=\"" + WebUtility.HtmlEncode(location) + "\">Back to the app</a></body></html>");
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.OutputStream.Write(page, 0, page.Length);
        }

        static string newToken()
        {
            var bytes = new byte[32];
            using (var random = RandomNumberGenerator.Create()) random.GetBytes(bytes);
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        /// <summary>The token from the Authorization header, or from the "authorization" query field of a content link.</summary>
        void checkToken(HttpListenerRequest request)
        {
            var authorization = request.Headers["Authorization"] ?? request.QueryString["authorization"] ?? "";
            var token = authorization.StartsWith("Bearer ") ? authorization.Substring(7).Trim() : "";
            DateTime expiry;
            if (!tokenExpiries.TryGetValue(token, out expiry)) throw DropboxError.tag(401, "invalid_access_token");
            if (expiry < DateTime.UtcNow)
            {
                tokenExpiries.TryRemove(token, out expiry);
                throw DropboxError.tag(401, "expired_access_token");
            }
        }

        static JObject bodyArg(HttpListenerRequest request)
        {
            string text;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) text = reader.ReadToEnd();
            return parseArg(text);
        }

        static JObject parseArg(string text)
        {
            try
            {
                var token = string.IsNullOrWhiteSpace(text) ? null : JToken.Parse(text);
                return token as JObject ?? new JObject();
            }
            catch (Newtonsoft.Json.JsonException e) { throw new DropboxError(400, "bad_input/", new JObject { [".tag"] = "bad_input", ["message"] = e.Message }); }
        }

        void currentAccount(HttpListenerContext context)
        {
            checkToken(context.Request);
            var name = email.Split('@')[0];
            // The account holds only these fields, with fixed values for locale, verification and
            // an empty surname; Dropbox's get_current_account also returns fields such as
            // account_type, country and root_info, which a client reading them finds missing here.
            answer(context, 200, new JObject
            {
                ["account_id"] = accountId,
                ["name"] = new JObject { ["given_name"] = name, ["surname"] = "", ["familiar_name"] = name, ["display_name"] = name, ["abbreviated_name"] = name.Substring(0, Math.Min(2, name.Length)).ToUpperInvariant() },
                ["email"] = email,
                ["email_verified"] = true,
                ["disabled"] = false,
                ["locale"] = "en",
                ["is_paired"] = false,
            });
        }

        /// <summary>
        /// A folder's entries, folders and files by name, one page at a time; the cursor names the folder, whether the
        /// listing is recursive and where the next page starts.
        /// </summary>
        void listFolder(HttpListenerContext context, bool next)
        {
            checkToken(context.Request);
            var arg = bodyArg(context.Request);
            string path;
            bool recursive;
            int start = 0, limit = (int?)arg["limit"] ?? pageSize;
            if (next)
            {
                try
                {
                    // The cursor here only records the path, the flags and the next start index,
                    // so continue returns the next slice of a fresh listing; Dropbox's
                    // list_folder/continue instead reports the changes since the cursor, including
                    // deleted entries, and this server never returns a deleted entry.
                    var cursor = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String((string)arg["cursor"] ?? "")));
                    path = (string)cursor["path"];
                    recursive = (bool)cursor["recursive"];
                    start = (int)cursor["start"];
                    limit = (int)cursor["limit"];
                }
                catch (Exception) { throw DropboxError.tag(409, "reset"); }
            }
            else
            {
                path = (string)arg["path"] ?? "";
                recursive = (bool?)arg["recursive"] ?? false;
            }
            var folder = resolve(path);
            if (folder == null) throw DropboxError.path("not_found");
            if (!Directory.Exists(folder)) throw DropboxError.path("not_folder");
            var all = entries(folder, recursive).ToList();
            var end = Math.Min(all.Count, start + Math.Max(1, limit));
            var cursorText = new JObject { ["path"] = path, ["recursive"] = recursive, ["start"] = end, ["limit"] = limit }.ToString(Newtonsoft.Json.Formatting.None);
            answer(context, 200, new JObject
            {
                ["entries"] = new JArray(all.Skip(start).Take(end - start).Select(metadata)),
                ["cursor"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(cursorText)),
                ["has_more"] = end < all.Count,
            });
        }

        static System.Collections.Generic.IEnumerable<string> entries(string folder, bool recursive)
        {
            foreach (var dir in Directory.GetDirectories(folder).OrderBy(x => x, StringComparer.OrdinalIgnoreCase))
            {
                yield return dir;
                if (recursive) foreach (var inner in entries(dir, true)) yield return inner;
            }
            foreach (var file in Directory.GetFiles(folder).OrderBy(x => x, StringComparer.OrdinalIgnoreCase)) yield return file;
        }

        /// <summary>The file's bytes; its metadata goes in the Dropbox-API-Result header.</summary>
        void download(HttpListenerContext context)
        {
            var request = context.Request;
            checkToken(request);
            var arg = parseArg(request.QueryString["arg"] ?? request.Headers["Dropbox-API-Arg"]);
            var file = resolve((string)arg["path"] ?? "");
            if (file == null) throw DropboxError.path("not_found");
            if (!File.Exists(file)) throw DropboxError.path("not_file");
            var response = context.Response;
            response.StatusCode = 200;
            response.ContentType = "application/octet-stream";
            response.Headers["Dropbox-API-Result"] = metadata(file).ToString(Newtonsoft.Json.Formatting.None);
            using (var stream = File.OpenRead(file))
            {
                response.ContentLength64 = stream.Length;
                stream.CopyTo(response.OutputStream);
            }
        }

        /// <summary>
        /// The local path of a Dropbox path ("" or "/" is the root), each name matched regardless of case as Dropbox
        /// does; null when nothing is there.
        /// </summary>
        string resolve(string dropboxPath)
        {
            if (dropboxPath != "" && !dropboxPath.StartsWith("/")) return null;
            var current = root;
            foreach (var name in dropboxPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (name == "." || name == ".." || !Directory.Exists(current)) return null;
                var children = Directory.GetFileSystemEntries(current);
                current = children.FirstOrDefault(c => Path.GetFileName(c) == name)
                    ?? children.FirstOrDefault(c => string.Equals(Path.GetFileName(c), name, StringComparison.OrdinalIgnoreCase));
                if (current == null) return null;
            }
            return current;
        }

        JObject metadata(string local)
        {
            var display = local.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/');
            var result = new JObject
            {
                [".tag"] = Directory.Exists(local) ? "folder" : "file",
                ["name"] = Path.GetFileName(local),
                ["id"] = "id:" + hash(display.ToLowerInvariant()),
                ["path_lower"] = display.ToLowerInvariant(),
                ["path_display"] = display,
            };
            if (File.Exists(local))
            {
                var info = new FileInfo(local);
                var modified = info.LastWriteTimeUtc.ToString("yyyy-MM-ddTHH:mm:ssZ");
                // Both times come from the local file's last write time, while on Dropbox
                // client_modified is the time the uploading client supplied and can differ from
                // server_modified.
                result["client_modified"] = modified;
                result["server_modified"] = modified;
                result["rev"] = info.LastWriteTimeUtc.Ticks.ToString("x");
                result["size"] = info.Length;
            }
            return result;
        }

        static string hash(string text)
        {
            using (var sha = SHA1.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text)).Take(8).Select(b => b.ToString("x2")));
        }

        static void answer(HttpListenerContext context, int status, JObject body)
        {
            var bytes = Encoding.UTF8.GetBytes(body.ToString(Newtonsoft.Json.Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
