// Stand-in for the 360 cameras the app drives over HTTP (written for this project, not any camera maker's
// code): one console program answers as an OSC camera (Theta and the other OSC models), an Insta360 One X/R,
// an Insta360 Pro (command and image ports), a 360fly, a Garmin VIRB 360 and the Theta's site-stream plugin.
// The engine's UNITY_HOSTS setting points each camera's fixed address here and keeps that address in the
// Host header, so each host is one camera with its own files, options, sessions and capture state, kept in
// memory. Every capture stores a 2:1 JPEG drawn here with its sequence number; a video capture stores a
// placeholder file. `--sd-card none` and `--battery <0..1>` make every camera report a missing card and that
// battery level the way each kind reports them (an OSC camera, a Theta, still captures into its internal memory).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Camera360
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 0;
            bool sdCard = true;
            double battery = 0.8;
            for (var i = 0; i + 1 < args.Length; i += 2) {
                switch (args[i]) {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--sd-card": sdCard = args[i + 1] != "none"; break;
                    case "--battery": battery = double.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                }
            }
            if (port <= 0) {
                Console.Error.WriteLine("usage: Camera360.exe --port <p> [--sd-card none] [--battery <0..1>]");
                return 2;
            }
            using (new CameraStandIn(port, sdCard, battery)) {
                Console.WriteLine("Camera360: listening on port " + port + (sdCard ? "" : ", no SD card") + ", battery " + battery.ToString(CultureInfo.InvariantCulture));
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }

    /// One stored capture of a camera.
    sealed class StoredFile
    {
        public string name;
        public byte[] data;
        public bool video;
        public DateTime time;
        public int width, height, recordTime;
    }

    /// A command that runs on (inProgress) until its time is up, then answers its result.
    sealed class Running
    {
        public DateTime readyAt;
        public JObject answer;
    }

    /// One camera, found by the host the app addressed.
    sealed class Camera
    {
        public string host, kind, manufacturer, model, firmware;
        public readonly List<StoredFile> files = new List<StoredFile>();
        public readonly JObject options = new JObject();
        public readonly HashSet<string> sessions = new HashSet<string>();
        public readonly Dictionary<string, Running> commands = new Dictionary<string, Running>();
        public readonly Dictionary<int, Running> proCaptures = new Dictionary<int, Running>();
        public readonly DateTime started = DateTime.UtcNow;
        public DateTime? recordingSince;
        public int sequence, lastId;
        public string fingerprint = "";
        public bool pluginRunning;
        public string pluginBoot;
        public Dictionary<string, string> pluginSettings;
    }

    sealed class Reply
    {
        public int status = 200;
        public string contentType = "application/json;charset=utf-8";
        public byte[] body = new byte[0];
        public string location, note = "";

        public static Reply json(JToken j, int status = 200) =>
            new Reply { status = status, body = Encoding.UTF8.GetBytes(j.ToString(Formatting.None)) };
    }

    public sealed class CameraStandIn : IDisposable
    {
        public const string SITE_STREAM_PLUGIN = "com.zenterio.jobwatcher";
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Camera> cameras = new Dictionary<string, Camera>();
        private readonly bool sdCard;
        private readonly double battery;
        public readonly int port;
        public Action<string> log = Console.WriteLine;

        public CameraStandIn(int port, bool sdCard = true, double battery = 0.8)
        {
            this.port = port;
            this.sdCard = sdCard;
            this.battery = battery;
            // Any Host: the mapped requests keep the camera's own address in it.
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            new Thread(serve) { IsBackground = true, Name = "Camera360" }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void serve()
        {
            while (listener.IsListening) {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => handle(ctx));
            }
        }

        private void handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            var host = req.Headers["Host"] ?? req.Url.Authority;
            string body;
            using (var reader = new StreamReader(req.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            Reply reply;
            try {
                lock (cameras) reply = answer(host, req.HttpMethod, req.Url.AbsolutePath, body);
            } catch (Exception e) {
                reply = Reply.json(new JObject { ["error"] = e.Message }, 500);
            }
            try {
                ctx.Response.StatusCode = reply.status;
                ctx.Response.ContentType = reply.contentType;
                if (reply.location != null) ctx.Response.AddHeader("Location", reply.location);
                ctx.Response.ContentLength64 = reply.body.Length;
                ctx.Response.OutputStream.Write(reply.body, 0, reply.body.Length);
                ctx.Response.Close();
            } catch (Exception) {
                // the app gave up on the request (timeout, abort)
            }
            log(DateTime.Now.ToString("HH:mm:ss.fff") + " " + req.HttpMethod + " " + host + req.Url.PathAndQuery + " " + reply.note + " -> " + reply.status);
        }

        private Camera cameraAt(string host)
        {
            var parts = host.Split(':');
            var name = parts[0];
            var port = parts.Length > 1 ? parts[1] : "80";
            var pro = name == "192.168.43.1" && (port == "20000" || port == "8000");
            var key = pro ? name + ":pro" : name;
            if (cameras.TryGetValue(key, out var cam)) return cam;
            cam = new Camera { host = host, kind = pro ? "pro" : name == "192.168.42.1" ? "insta" : "osc" };
            string[] m;
            if (pro) m = new[] { "Insta360", "Insta360 Pro2", "1.1.12" };
            else if (name == "192.168.42.1") m = new[] { "Arashi Vision", "Insta360 ONE X2", "v1.18.43" };
            else if (name == "192.168.1.1") m = new[] { "RICOH", "RICOH THETA X", "1.41.0" };
            else if (name == "192.168.107.1") m = new[] { "Samsung", "SM-C200", "1.0" };
            else if (name == "192.168.43.1") m = new[] { "Samsung", "SM-R210", "1.0" };
            else if (name == "10.15.1.1") m = new[] { "Iris", "Iris360", "1.0" };
            else if (name == "192.168.0.100") m = new[] { "Bubl", "Bublcam", "1.0" };
            else m = new[] { "RICOH", "RICOH THETA V", "3.82.1" }; // a Theta in client mode, found by its own address
            cam.manufacturer = m[0];
            cam.model = m[1];
            cam.firmware = m[2];
            cam.options["captureMode"] = "image";
            cam.options["hdr"] = "off";
            cam.options["sleepDelay"] = 180;
            cam.options["offDelay"] = 600;
            cam.options["dateTimeZone"] = DateTime.Now.ToString("yyyy:MM:dd HH:mm:sszzz", CultureInfo.InvariantCulture);
            cameras[key] = cam;
            return cam;
        }

        private Reply answer(string host, string method, string path, string body)
        {
            var cam = cameraAt(host);
            if (path.StartsWith("/360fly")) return fly360(cam, method, path);
            if (path == "/virb") return virb(cam, body);
            if (path.StartsWith("/api/")) return plugin(cam, method, path, body);
            if (path == "/osc/info") return Reply.json(info(cam));
            if (path == "/osc/state") return Reply.json(state(cam));
            if (path == "/osc/commands/execute") return execute(cam, JObject.Parse(body));
            if (path == "/osc/commands/status") return status(cam, JObject.Parse(body));
            if (method == "GET" && path.StartsWith("/files/")) return download(cam, path.Substring("/files/".Length));
            if (method == "GET" && path.StartsWith("/media/") && path.EndsWith("/pano.jpg"))
                return download(cam, path.Split('/')[2] + ".JPG");
            return new Reply { status = 404, note = "unknown route" };
        }

        // ---- OSC (Theta and the other OSC cameras, Insta360 One X/R, Insta360 Pro) ----

        private JObject info(Camera cam)
        {
            return new JObject {
                ["manufacturer"] = cam.manufacturer,
                ["model"] = cam.model,
                ["serialNumber"] = "SN" + Math.Abs(cam.host.GetHashCode() % 100000000).ToString("00000000"),
                ["firmwareVersion"] = cam.firmware,
                ["supportUrl"] = "",
                ["gps"] = false,
                ["gyro"] = true,
                ["uptime"] = (int)(DateTime.UtcNow - cam.started).TotalSeconds,
                ["api"] = new JArray("/osc/info", "/osc/state", "/osc/checkForUpdates", "/osc/commands/execute", "/osc/commands/status"),
                ["endpoints"] = new JObject { ["httpPort"] = 80, ["httpUpdatesPort"] = 80 },
                ["apiLevel"] = new JArray(1, 2),
                ["captureMode"] = cam.options["captureMode"],
            };
        }

        private JObject state(Camera cam)
        {
            var now = DateTime.UtcNow;
            var ready = cam.proCaptures.Where(c => c.Value.readyAt <= now).Select(c => c.Key);
            var latest = cam.files.LastOrDefault();
            return new JObject {
                ["fingerprint"] = "FIG_" + cam.files.Count.ToString("0000") + (cam.recordingSince.HasValue ? "R" : ""),
                ["state"] = new JObject {
                    ["sessionId"] = cam.sessions.LastOrDefault(),
                    ["batteryLevel"] = Math.Round(battery, 2),
                    ["storageUri"] = storage(cam) ? "http://" + cam.host + "/files/" : "",
                    ["storageChanged"] = false,
                    ["_captureStatus"] = cam.recordingSince.HasValue ? "shooting" : "idle",
                    ["_recordedTime"] = cam.recordingSince.HasValue ? (int)(now - cam.recordingSince.Value).TotalSeconds : 0,
                    ["_recordableTime"] = storage(cam) ? 1500 : 0,
                    ["_latestFileUrl"] = latest == null ? "" : fileUrl(cam, latest),
                    ["_batteryState"] = "disconnect",
                    ["_apiVersion"] = 2,
                    ["_cameraError"] = new JArray(),
                    ["_cardState"] = sdCard ? "pass" : "noCard",
                    ["_battery"] = new JObject { ["battery_level"] = Math.Round(battery * 100), ["battery_charge"] = 0 },
                    ["_idRes"] = new JArray(ready),
                },
            };
        }

        private static JObject done(string name, JObject results = null)
        {
            var j = new JObject { ["name"] = name, ["state"] = "done" };
            if (results != null) j["results"] = results;
            return j;
        }

        private static Reply error(string name, string code, string message)
        {
            return Reply.json(new JObject {
                ["name"] = name, ["state"] = "error",
                ["error"] = new JObject { ["code"] = code, ["message"] = message },
            }, 400);
        }

        private static string fileUrl(Camera cam, StoredFile f) => "http://" + cam.host + "/files/" + f.name;

        private bool hdrOn(Camera cam)
        {
            var hdr = cam.options["hdr"];
            return hdr != null && (hdr.Type == JTokenType.Boolean ? (bool)hdr : (string)hdr != "off" && (string)hdr != "");
        }

        /// The OSC cameras (a Theta) also have internal memory; the others store on their card.
        private bool storage(Camera cam) => sdCard || cam.kind == "osc";

        private long totalSpace(Camera cam) => storage(cam) ? 64L * 1024 * 1024 * 1024 : 0;

        private long remainingSpace(Camera cam) => storage(cam) ? totalSpace(cam) - cam.files.Sum(f => (long)f.data.Length) : 0;

        private StoredFile capture(Camera cam, string prefix, float exposure = 0)
        {
            // The picture is drawn and listed the moment the command arrives, while the reply
            // still says inProgress. An OSC camera lists the file only once the capture has
            // finished.
            cam.sequence++;
            var f = new StoredFile {
                name = prefix + cam.sequence.ToString("0000000") + ".JPG",
                time = DateTime.Now, width = 1024, height = 512,
            };
            f.data = draw(cam.sequence, cam.model + (hdrOn(cam) ? " HDR" : ""), exposure);
            cam.files.Add(f);
            return f;
        }

        private Reply execute(Camera cam, JObject cmd)
        {
            var name = (string)cmd["name"];
            var p = cmd["parameters"] as JObject ?? new JObject();
            var reply = executeCommand(cam, name, p);
            reply.note = name + (p["options"] is JObject o ? " " + string.Join(",", o.Properties().Select(x => x.Name + "=" + x.Value)) : "");
            return reply;
        }

        private Reply executeCommand(Camera cam, string name, JObject p)
        {
            switch (name) {
                case "camera.startSession": {
                    var id = "SID_" + (cam.sessions.Count + 1).ToString("0000");
                    cam.sessions.Add(id);
                    // Sessions here never expire, even though the reply states a 180 s timeout. An
                    // OSC camera ends a session that stays idle past its timeout.
                    return Reply.json(done(name, new JObject { ["sessionId"] = id, ["timeout"] = 180 }));
                }
                case "camera.updateSession":
                    return Reply.json(done(name, new JObject { ["sessionId"] = p["sessionId"], ["timeout"] = 180 }));
                case "camera.closeSession":
                    cam.sessions.Remove((string)p["sessionId"] ?? "");
                    return Reply.json(done(name));
                case "camera.setOptions":
                    // Any option name and value is stored unchecked. An OSC camera rejects
                    // unsupported names or values with invalidParameterName or
                    // invalidParameterValue.
                    foreach (var option in (p["options"] as JObject ?? new JObject()).Properties()) cam.options[option.Name] = option.Value;
                    return Reply.json(done(name));
                case "camera.getOptions": {
                    var options = new JObject();
                    foreach (var n in p["optionNames"] ?? new JArray()) {
                        var option = (string)n;
                        switch (option) {
                            case "totalSpace": options[option] = totalSpace(cam); break;
                            case "remainingSpace": options[option] = remainingSpace(cam); break;
                            // This assumes a fixed 400000 bytes per picture. A camera estimates
                            // the count from its current image settings.
                            case "remainingPictures": options[option] = remainingSpace(cam) / 400000; break;
                            case "captureStatus": options[option] = cam.recordingSince.HasValue ? "shooting" : "idle"; break;
                            // Unknown names are left out without an error. An OSC camera answers
                            // them with invalidParameterName.
                            default: if (cam.options[option] != null) options[option] = cam.options[option]; break;
                        }
                    }
                    return Reply.json(done(name, new JObject { ["options"] = options }));
                }
                case "camera.takePicture": {
                    if (!storage(cam)) return error(name, "serviceUnavailable", "No SD card inserted");
                    if ((string)cam.options["captureMode"] == "video")
                        return cam.kind == "insta"
                            ? error(name, "disabledCommand", "currently camera is not working in image mode")
                            : error(name, "disabledCommand", "Command executed is currently disabled");
                    JObject results;
                    if (cam.kind == "insta" && hdrOn(cam)) {
                        // a bracket of three exposures
                        var group = new JArray();
                        foreach (var ev in new[] { -0.5f, 0f, 0.5f }) group.Add(fileUrl(cam, capture(cam, "IMG_", ev)));
                        results = new JObject { ["_fileGroup"] = group };
                    } else {
                        var f = capture(cam, cam.kind == "insta" ? "IMG_" : "R");
                        results = cam.kind == "insta"
                            ? new JObject { ["fileUri"] = "/files/" + f.name }
                            : new JObject { ["fileUrl"] = fileUrl(cam, f) };
                    }
                    return running(cam, name, results);
                }
                case "camera.getImage": {
                    var reply = download(cam, ((string)p["fileUri"] ?? "").Split('/').Last());
                    return reply;
                }
                case "camera.listFiles": {
                    var type = (string)p["fileType"] ?? "all";
                    var start = (int?)p["startPosition"] ?? 0;
                    var count = (int?)p["entryCount"] ?? 100;
                    var all = cam.files.Where(f => type == "all" || f.video == (type == "video")).Reverse().ToList();
                    var entries = new JArray(all.Skip(start).Take(count).Select(f => entry(cam, f)));
                    return Reply.json(done(name, new JObject { ["entries"] = entries, ["totalEntries"] = all.Count }));
                }
                case "camera.delete": {
                    var urls = (p["fileUrls"] ?? new JArray()).Select(u => (string)u).ToList();
                    var gone = cam.files.RemoveAll(f => urls.Contains("all") || urls.Contains(f.video ? "video" : "image")
                        || urls.Any(u => u.Split('/').Last() == f.name));
                    return gone > 0 || urls.Count == 0 ? Reply.json(done(name)) : error(name, "invalidParameterValue", "No such file");
                }
                case "camera.startCapture":
                    if (!storage(cam)) return error(name, "serviceUnavailable", "No SD card inserted");
                    if ((string)cam.options["captureMode"] != "video") return error(name, "disabledCommand", "Not in video mode");
                    cam.recordingSince = DateTime.UtcNow;
                    return Reply.json(done(name));
                case "camera.stopCapture": {
                    if (!cam.recordingSince.HasValue) return error(name, "disabledCommand", "Not recording");
                    cam.sequence++;
                    var seconds = (int)Math.Ceiling((DateTime.UtcNow - cam.recordingSince.Value).TotalSeconds);
                    // The stored video is a line of text served as video/mp4, not a playable file.
                    var video = new StoredFile {
                        name = "VID_" + cam.sequence.ToString("0000000") + ".MP4", video = true, time = DateTime.Now,
                        width = 3840, height = 1920, recordTime = seconds,
                        data = Encoding.ASCII.GetBytes("placeholder 360 video #" + cam.sequence + " of " + cam.model + ", " + seconds + " s\n"),
                    };
                    cam.files.Add(video);
                    cam.recordingSince = null;
                    return Reply.json(done(name, new JObject { ["fileUrls"] = new JArray(fileUrl(cam, video)) }));
                }
                case "camera._listPlugins":
                    return Reply.json(done(name, new JObject {
                        ["plugins"] = new JArray(new JObject {
                            ["applicationName"] = "Site stream", ["packageName"] = SITE_STREAM_PLUGIN, ["version"] = "1.0.0",
                            ["type"] = "user", ["running"] = cam.pluginRunning, ["foreground"] = cam.pluginRunning,
                            ["boot"] = cam.pluginBoot == SITE_STREAM_PLUGIN, ["webServer"] = true, ["exitStatus"] = "success", ["message"] = "",
                        }),
                    }));
                case "camera._setPlugin":
                    cam.pluginBoot = (bool?)p["boot"] == false ? null : (string)p["packageName"];
                    return Reply.json(done(name));
                case "camera._pluginControl":
                    cam.pluginRunning = (string)p["action"] == "boot";
                    if (!cam.pluginRunning) cam.pluginSettings = null;
                    return Reply.json(done(name));
                case "camera._connect":
                    cam.fingerprint = "FP_" + Guid.NewGuid().ToString("N").Substring(0, 12);
                    return Reply.json(done(name, new JObject { ["Fingerprint"] = cam.fingerprint }));
                case "camera._disconnect":
                    cam.fingerprint = "";
                    return Reply.json(done(name));
                case "camera._takePicture": {
                    if (!storage(cam)) return error(name, "serviceUnavailable", "No SD card inserted");
                    var f = capture(cam, "PRO_");
                    cam.proCaptures[cam.sequence] = new Running {
                        readyAt = DateTime.UtcNow.AddSeconds(0.5),
                        answer = new JObject {
                            ["id"] = cam.sequence,
                            ["results"] = done(name, new JObject { ["_picUrl"] = "/media/" + Path.GetFileNameWithoutExtension(f.name) }),
                        },
                    };
                    var reply = done(name, new JObject());
                    reply["sequence"] = cam.sequence;
                    return Reply.json(reply);
                }
                case "camera._getResult": {
                    var now = DateTime.UtcNow;
                    var list = new JArray();
                    foreach (var id in p["list_ids"] ?? new JArray())
                        if (cam.proCaptures.TryGetValue((int)id, out var r) && r.readyAt <= now) list.Add(r.answer);
                    return Reply.json(done(name, new JObject { ["res_array"] = list }));
                }
                default:
                    return error(name, "unknownCommand", "Command " + name + " is unknown");
            }
        }

        /// The command's answer comes through /osc/commands/status once the camera is done.
        private Reply running(Camera cam, string name, JObject results)
        {
            var id = (++cam.lastId).ToString();
            // Every command finishes after a fixed half second. A camera finishes when its capture
            // is processed, and it reports a real completion value where this reply gives 0 or
            // 0.5.
            cam.commands[id] = new Running { readyAt = DateTime.UtcNow.AddSeconds(0.5), answer = done(name, results) };
            return Reply.json(new JObject {
                ["name"] = name, ["state"] = "inProgress", ["id"] = id, ["progress"] = new JObject { ["completion"] = 0 },
            });
        }

        private Reply status(Camera cam, JObject body)
        {
            var id = (string)body["id"] ?? "";
            if (!cam.commands.TryGetValue(id, out var r)) return error("camera.status", "invalidParameterValue", "No command " + id);
            if (r.readyAt > DateTime.UtcNow) {
                return Reply.json(new JObject {
                    ["name"] = r.answer["name"], ["state"] = "inProgress", ["id"] = id, ["progress"] = new JObject { ["completion"] = 0.5 },
                });
            }
            cam.commands.Remove(id);
            var reply = Reply.json(r.answer);
            reply.note = (string)r.answer["name"];
            return reply;
        }

        private JObject entry(Camera cam, StoredFile f)
        {
            var j = new JObject {
                ["name"] = f.name, ["fileUrl"] = fileUrl(cam, f), ["size"] = f.data.Length,
                ["dateTimeZone"] = f.time.ToString("yyyy:MM:dd HH:mm:sszzz", CultureInfo.InvariantCulture),
                ["dateTime"] = f.time.ToString("yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture),
                ["_dateTime"] = f.time.ToString("yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture),
                ["width"] = f.width, ["height"] = f.height, ["lat"] = 0, ["lng"] = 0, ["isProcessed"] = true, ["previewUrl"] = "",
                ["_projectionType"] = "Equirectangular",
            };
            if (f.video) {
                j["_codec"] = "H.264/MPEG-4 AVC";
                j["_frameRate"] = 30;
                j["_recordTime"] = f.recordTime;
            }
            return j;
        }

        private Reply download(Camera cam, string name)
        {
            var f = cam.files.FirstOrDefault(x => x.name == name);
            if (f == null) return new Reply { status = 404, note = "no file " + name };
            return new Reply { body = f.data, contentType = f.video ? "video/mp4" : "image/jpeg", note = name };
        }

        // ---- 360fly REST ----

        private Reply fly360(Camera cam, string method, string path)
        {
            cam.model = "360fly 4K";
            switch (path) {
                case "/360fly/ping": return Reply.json(new JObject { ["status"] = "ok" });
                case "/360fly/time": return Reply.json(new JObject { ["time"] = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds });
                case "/360fly/info":
                    return Reply.json(new JObject {
                        ["model_no"] = cam.model, ["sw_version"] = "1.3.2", ["hw_version"] = "2", ["serial_no"] = "FLY" + port,
                        ["manufacturer"] = "360fly", ["name"] = "360fly", ["mac_address"] = "", ["ble_version"] = "1", ["system_id"] = "",
                    });
                case "/360fly/status":
                    return Reply.json(new JObject {
                        ["cam_status"] = new JObject {
                            ["mode"] = 0, ["usb"] = false, ["low_battery"] = battery <= 0.3, ["low_storage"] = !sdCard,
                            ["high_temperature"] = false, ["rec_error"] = 0,
                        },
                        ["battery"] = new JObject { ["charge_mode"] = 0, ["level"] = (int)Math.Round(battery * 100), ["status"] = 0 },
                        ["storage"] = new JObject { ["capacity"] = totalSpace(cam) / 1048576, ["usage"] = (totalSpace(cam) - remainingSpace(cam)) / 1048576, ["available"] = remainingSpace(cam) / 1048576 },
                        ["power"] = new JObject { ["mode"] = 0 },
                    });
                case "/360fly/camera/photo":
                    if (method != "POST") break;
                    if (!sdCard) return Reply.json(new JObject { ["error"] = "storage full" }, 507);
                    var f = capture(cam, "FLY_");
                    return new Reply { status = 201, location = "/360fly/media/" + f.name, note = f.name };
                case "/360fly/media":
                    return Reply.json(new JArray(cam.files.Select(x => "/360fly/media/" + x.name)));
            }
            if (path.StartsWith("/360fly/media/")) {
                var name = path.Substring("/360fly/media/".Length);
                if (method == "DELETE") return new Reply { status = cam.files.RemoveAll(x => x.name == name) > 0 ? 204 : 404 };
                return download(cam, name);
            }
            return new Reply { status = 404, note = "unknown route" };
        }

        // ---- Garmin VIRB 360: one JSON command endpoint ----

        private Reply virb(Camera cam, string body)
        {
            cam.model = "VIRB 360";
            var command = (string)JObject.Parse(body)["command"];
            var reply = virbCommand(cam, command, JObject.Parse(body));
            reply.note = command;
            return reply;
        }

        private Reply virbCommand(Camera cam, string command, JObject body)
        {
            switch (command) {
                case "status":
                    return Reply.json(new JObject {
                        ["result"] = 1, ["apiMin"] = 1, ["apiMax"] = 4, ["totalSpace"] = totalSpace(cam), ["availableSpace"] = remainingSpace(cam),
                        ["photosRemaining"] = remainingSpace(cam) / 400000, ["photoCount"] = cam.files.Count,
                        ["recordingTimeRemaining"] = sdCard ? 7200 : 0, ["recordingTime"] = 0, ["wifiMode"] = "AP", ["state"] = "idle",
                        ["batteryLevel"] = Math.Round(battery * 100), ["batteryChargingState"] = 0,
                    });
                case "deviceInfo":
                    return Reply.json(new JObject {
                        ["result"] = 1,
                        ["deviceInfo"] = new JArray(new JObject {
                            ["model"] = cam.model, ["firmware"] = 470, ["type"] = "VIRB", ["partNumber"] = "006-B0000-00",
                            ["deviceId"] = 3000000000L + port, ["macAddress"] = "",
                        }),
                    });
                case "snapPicture":
                    if (!sdCard) return Reply.json(new JObject { ["result"] = 0 }, 503);
                    var f = capture(cam, "V");
                    return Reply.json(new JObject {
                        ["result"] = 1,
                        ["media"] = new JObject { ["type"] = "photo", ["url"] = fileUrl(cam, f), ["thumbUrl"] = fileUrl(cam, f), ["name"] = f.name },
                    });
                case "mediaList":
                    return Reply.json(new JObject {
                        ["result"] = 1,
                        ["media"] = new JArray(cam.files.Select(x => new JObject { ["type"] = "photo", ["url"] = fileUrl(cam, x), ["name"] = x.name })),
                    });
                case "deleteFile":
                    var url = (string)body["file"] ?? "";
                    return Reply.json(new JObject { ["result"] = cam.files.RemoveAll(x => url.Split('/').Last() == x.name) > 0 ? 1 : 0 });
            }
            return Reply.json(new JObject { ["result"] = 0 }, 400);
        }

        // ---- the site-stream plugin's web server (port 8888 of a Theta in client mode) ----

        private Reply plugin(Camera cam, string method, string path, string body)
        {
            if (!cam.pluginRunning) return new Reply { status = 503, note = "plugin not running" };
            if (path == "/api/isConfigured") {
                var s = cam.pluginSettings;
                var has = new Func<string, bool>(k => s != null && !string.IsNullOrEmpty(s.TryGetValue(k, out var v) ? v : null));
                return Reply.json(new JObject {
                    ["isConfigured"] = has("JSESSIONID") && has("projectUrl") && has("projectRoomId"),
                    ["projectUrl"] = has("projectUrl"), ["roomId"] = has("projectRoomId"),
                    ["projectPassword"] = has("projectPassword"), ["jsession"] = has("JSESSIONID"),
                });
            }
            if (path == "/api/settings" && method == "POST") {
                var form = HttpUtility.ParseQueryString(body);
                cam.pluginSettings = new Dictionary<string, string>();
                foreach (string k in form.AllKeys) if (k != null) cam.pluginSettings[k] = form[k];
                return Reply.json(new JObject { ["status"] = "ok" });
            }
            return new Reply { status = 404, note = "unknown route" };
        }

        // ---- pictures ----

        /// A 2:1 equirectangular-looking picture: sky and ground, a grid of meridians, and the sequence number.
        private static byte[] draw(int sequence, string label, float exposure)
        {
            // Every picture is 1024 by 512 whatever the model. A camera stores its own resolution.
            using (var bmp = new Bitmap(1024, 512))
            using (var g = Graphics.FromImage(bmp)) {
                using (var sky = new LinearGradientBrush(new Rectangle(0, 0, 1024, 256), Color.SteelBlue, Color.LightSkyBlue, 90f))
                    g.FillRectangle(sky, 0, 0, 1024, 256);
                using (var ground = new LinearGradientBrush(new Rectangle(0, 256, 1024, 256), Color.DarkKhaki, Color.SaddleBrown, 90f))
                    g.FillRectangle(ground, 0, 256, 1024, 256);
                using (var pen = new Pen(Color.FromArgb(90, Color.White), 1)) {
                    for (var x = 0; x < 1024; x += 64) g.DrawLine(pen, x, 0, x, 512);
                    for (var y = 64; y < 512; y += 64) g.DrawLine(pen, 0, y, 1024, y);
                }
                try {
                    using (var big = new Font(FontFamily.GenericSansSerif, 96, FontStyle.Bold))
                    using (var small = new Font(FontFamily.GenericSansSerif, 20)) {
                        var text = "#" + sequence;
                        var size = g.MeasureString(text, big);
                        g.DrawString(text, big, Brushes.White, (1024 - size.Width) / 2, (512 - size.Height) / 2);
                        g.DrawString(label, small, Brushes.White, 12, 12);
                    }
                } catch (Exception) {
                    // no font on this machine: the picture keeps its number as bars
                    for (var i = 0; i < sequence && i < 60; i++) g.FillRectangle(Brushes.White, 40 + i * 16, 220, 10, 72);
                }
                if (exposure != 0) {
                    // The exposure bracket is imitated with a white or black veil. An exposure of
                    // ±0.5 gives an alpha of 127 over the whole picture.
                    using (var veil = new SolidBrush(Color.FromArgb((int)(Math.Abs(exposure) * 255), exposure > 0 ? Color.White : Color.Black)))
                        g.FillRectangle(veil, 0, 0, 1024, 512);
                }
                using (var ms = new MemoryStream()) {
                    bmp.Save(ms, ImageFormat.Jpeg);
                    return ms.ToArray();
                }
            }
        }
    }
}
