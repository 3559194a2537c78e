using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Camera360;
using Fly360Cam;
using Newtonsoft.Json.Linq;
using RenraVo.SimpleUi.Util;
using GalroLia.Osc;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using Tests.RenraVo;
using UcJobWalk;
using UcJobWalk.Algorithms;
using UcJobWalk.Osc;
using UcJobWalk.OscApi;
using UnityEngine;
using UnityEngine.UI;
using VIRBCam;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.UcJobWalk
{
    /// A camera's HTTP side on this machine: answers each request (method, path) with a JSON body and
    /// a digest challenge, and keeps each request's Authorization header.
    sealed class CameraOnThisMachine : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Func<string, string> answer;
        public readonly string address;
        public readonly ConcurrentQueue<Tuple<string, string, string>> requests = new ConcurrentQueue<Tuple<string, string, string>>();

        public CameraOnThisMachine(Func<string, string> answer)
        {
            this.answer = answer;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            address = "127.0.0.1:" + port;
            // any Host: a request the name resolution points here keeps the camera's own address in it
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            new Thread(serve) { IsBackground = true }.Start();
        }

        private void serve()
        {
            while (listener.IsListening) {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch (Exception) { return; }
                using (var reader = new StreamReader(ctx.Request.InputStream)) reader.ReadToEnd();
                var path = ctx.Request.Url.AbsolutePath;
                requests.Enqueue(Tuple.Create(ctx.Request.HttpMethod, path, ctx.Request.Headers["Authorization"]));
                var bytes = Encoding.UTF8.GetBytes(answer(path));
                ctx.Response.AddHeader("WWW-Authenticate", "Digest realm=\"RICOH THETA V\", qop=\"auth\", nonce=\"n0nce42\"");
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose() { listener.Stop(); }
    }

    /// The cameras' stand-in (stubs/Camera360) on a free port, with UNITY_HOSTS pointing every camera
    /// address the app names (and the given ones) at it for the test.
    sealed class CamerasOnThisMachine : IDisposable
    {
        private readonly CameraStandIn cameras;
        private readonly string hostsBefore = Environment.GetEnvironmentVariable("UNITY_HOSTS");
        public readonly ConcurrentQueue<string> log = new ConcurrentQueue<string>();
        public readonly string baseUrl;

        public CamerasOnThisMachine(bool sdCard = true, double battery = 0.8, params string[] moreHosts)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            cameras = new CameraStandIn(port, sdCard, battery) { log = log.Enqueue };
            baseUrl = "http://127.0.0.1:" + port;
            // 360fly is reached at the router's address (this machine's with .1), else at its own.
            var hosts = new List<string> { "192.168.1.1", "192.168.42.1", "192.168.43.1:20000", "192.168.43.1:8000", "192.168.0.1", "192.168.2.1", iOSUtils.getRouterIP() };
            hosts.AddRange(moreHosts);
            Environment.SetEnvironmentVariable("UNITY_HOSTS", string.Join(",", hosts.Where(h => h != null).Select(h => h + "=" + baseUrl)));
            // No camera chosen yet, as on a fresh start: the OSC driver, not an earlier test's camera.
            Cam360Manager.createNewConnection(true, Cam360Manager.OSC_CONNECTION);
            ConnectCamInfoUIV3.disconnectOscApi();
            EngineLoop.runFrame();
        }

        /// Whether a request for that host and path came (as the stand-in logs it: "host/path").
        public bool saw(string hostAndPath) => log.Any(l => l.Contains(hostAndPath + " "));

        /// An OSC command to the camera at that host, as the app sends it.
        public JObject execute(string host, string name, JObject parameters)
        {
            var request = (HttpWebRequest)WebRequest.Create(baseUrl + "/osc/commands/execute");
            request.Method = "POST";
            request.Host = host;
            var body = Encoding.UTF8.GetBytes(new JObject { ["name"] = name, ["parameters"] = parameters }.ToString());
            using (var s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            try {
                using (var response = request.GetResponse()) return JObject.Parse(new StreamReader(response.GetResponseStream()).ReadToEnd());
            } catch (WebException e) when (e.Response != null) {
                return JObject.Parse(new StreamReader(e.Response.GetResponseStream()).ReadToEnd());
            }
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UNITY_HOSTS", hostsBefore);
            cameras.Dispose();
        }
    }

    [Collection("UnityEngine scene")]
    public class JobWalkCameraTests
    {
        const string STATE = "{\"fingerprint\":\"f1\",\"state\":{\"_apiVersion\":2,\"batteryLevel\":0.8}}";

        public JobWalkCameraTests()
        {
            EngineLoop.reset();
            MainThread.getInstance();
        }

        static Button button(string name)
        {
            return Object.FindObjectsOfType<Button>().Single(b => b.name == name);
        }

        // The floor plan HUD's check finds no camera and opens the connect screen; its model list
        // holds the test cameras in debug mode; choosing one connects it through the camera
        // manager, then the HDR tip shows, and its OK stores the HDR choice and ends the check.
        [Fact]
        public void connectScreenConnectsTheTestCameraAndShowsTheHdrTip()
        {
            PlayerPrefs.DeleteKey("HDRInfoscreenShown");
            PlayerPrefs.DeleteKey("HDREnabled");
            var connected = AlgoFloorplanManagerHud.checkIfCameraConnectedAndShowConnectionScreen();
            var models = Object.FindObjectsOfType<Dropdown>().Single();
            var labels = models.options.Select(o => o.text).ToList();
            Assert.Equal(15, labels.Count);

            models.value = labels.IndexOf("<b>Test 360 Camera</b>");

            Assert.True(EngineLoop.runUntil(() => GameObject.Find("HdrOn") != null, 5));
            Assert.IsType<Test360Camera>(Cam360Manager.getConnection());
            Assert.False(connected.IsCompleted);
            GameObject.Find("HdrOn").GetComponent<Toggle>().isOn = true;
            button("OkButton").onClick.Invoke();
            Assert.True(EngineLoop.runUntil(() => connected.IsCompleted, 5));
            Assert.True(connected.Result);
            Assert.Equal(1, PlayerPrefs.GetInt("HDRInfoscreenShown", 0));
            Assert.Equal(1, PlayerPrefs.GetInt("HDREnabled", 0));
        }

        // Each kind: with the cameras' stand-in on this machine, the connect screen finds the Theta
        // at its address on opening; each model then picked and continued with connects its own driver
        // to that camera's address (Insta One X/R and Pro, VIRB, 360fly).
        [Fact]
        public void connectScreenConnectsEachCameraKindAtItsAddress()
        {
            PlayerPrefs.SetInt("HDRInfoscreenShown", 1);
            using (var cameras = new CamerasOnThisMachine()) {
                int connects = 0;
                SimpleUiScreen.getOrAddScreen("CamHost").show(new ConnectCamInfoUIV3(ui => connects++));
                Assert.True(EngineLoop.runUntil(() => connects >= 1 && Cam360Manager.getConnection() is OscApiV2 theta && theta.isConnectedToCamera(), 20), connects + " " + Cam360Manager.getConnection() + " " + string.Join("\n", cameras.log));
                Assert.True(cameras.saw("192.168.1.1/osc/info"));

                var models = Object.FindObjectsOfType<Dropdown>().Single();
                var kinds = new List<Tuple<string, Type, string>> {
                    Tuple.Create("Insta360 One X2", typeof(InstaOneXOSC), "192.168.42.1/osc/state"),
                    Tuple.Create("Insta360 X3", typeof(InstaOneROSC), "192.168.42.1/osc/info"),
                    Tuple.Create("Insta360 Pro", typeof(InstaProOSC), "192.168.43.1:20000/osc/state"),
                    Tuple.Create("Garmin VIRB", typeof(VIRBCamConnection), "192.168.0.1/virb"),
                    Tuple.Create("Fly360", typeof(Fly360CamConnection), "/360fly/ping"),
                };
                foreach (var kind in kinds) {
                    var before = connects;
                    models.value = models.options.FindIndex(o => o.text.Contains(kind.Item1));
                    button("button-connect").onClick.Invoke();
                    Assert.True(EngineLoop.runUntil(() => connects > before, 30), kind.Item1);
                    Assert.IsType(kind.Item2, Cam360Manager.getConnection());
                    Assert.True(Cam360Manager.getConnection().isConnectedToCamera(), kind.Item1);
                    Assert.True(cameras.saw(kind.Item3), kind.Item1 + ": " + string.Join("\n", cameras.log));
                }
            }
        }

        // The Insta360 Pro connected again, as after the camera dropped, reports connected again.
        [Fact]
        public void instaProConnectedAgainReportsConnected()
        {
            using (var cameras = new CamerasOnThisMachine()) {
                var connection = Cam360Manager.createNewConnection(true, Cam360Manager.INSTAPRO_OSC_CONNECTION);
                int connects = 0;
                connection.connect(() => connects++, 1, null, null);
                Assert.True(EngineLoop.runUntil(() => connects == 1, 20));

                connection.connect(() => connects++, 1, null, null);
                Assert.True(EngineLoop.runUntil(() => connects == 2, 20));
            }
        }

        // The errors of a connected VIRB that stops answering come back as an empty list.
        [Fact]
        public void virbThatStopsAnsweringReportsNoErrors()
        {
            Cam360Connection connection;
            using (var cameras = new CamerasOnThisMachine()) {
                connection = Cam360Manager.createNewConnection(true, Cam360Manager.VIRB_CONNECTION);
                bool connected = false;
                connection.connect(() => connected = true, 1, null, null);
                Assert.True(EngineLoop.runUntil(() => connected, 20));
            }

            List<string> errors = null;
            connection.getAllCamErrors(e => errors = e);
            Assert.True(EngineLoop.runUntil(() => errors != null, 10));
            Assert.Empty(errors);
        }

        // The HDR tip after connecting the Theta sets the camera's HDR as
        // chosen when it is confirmed: on, then off on the next connect.
        [Fact]
        public void hdrTipSwitchesTheCamerasHdrOnAndOff()
        {
            using (var cameras = new CamerasOnThisMachine()) {
                var hdr = new Func<string>(() => (string)cameras.execute("192.168.1.1", "camera.getOptions",
                    new JObject { ["optionNames"] = new JArray("hdr") })["results"]["options"]["hdr"]);
                foreach (var choice in new[] { "HdrOn", "HdrOff" }) {
                    PlayerPrefs.DeleteKey("HDRInfoscreenShown");
                    ConnectCamInfoUIV3.disconnectOscApi();
                    EngineLoop.runFrame();
                    var connected = AlgoFloorplanManagerHud.checkIfCameraConnectedAndShowConnectionScreen();
                    Assert.True(EngineLoop.runUntil(() => GameObject.Find(choice) != null, 20), choice + string.Join("\n", cameras.log));
                    Assert.IsType<OscApiV2>(Cam360Manager.getConnection());

                    GameObject.Find(choice).GetComponent<Toggle>().isOn = true;
                    button("OkButton").onClick.Invoke();
                    Assert.True(EngineLoop.runUntil(() => connected.IsCompleted, 5));
                    Assert.True(EngineLoop.runUntil(() => hdr() == (choice == "HdrOn" ? "hdr" : "off"), 5), choice);
                }
            }
        }

        // An Insta camera in HDR answers a capture with three exposures; all three are downloaded
        // and handed to the HDR stitcher, which this platform lacks, so the capture ends with the
        // stitching error instead of waiting forever.
        [Fact]
        public void instaHdrCaptureDownloadsTheThreeExposuresAndEnds()
        {
            using (var cameras = new CamerasOnThisMachine()) {
                var connection = Cam360Manager.createNewConnection(true, Cam360Manager.INSTAONER_OSC_CONNECTION);
                bool connected = false;
                connection.connect(() => connected = true, 1, null, null);
                Assert.True(EngineLoop.runUntil(() => connected, 20));
                connection.setHdrMode(true);
                Assert.True(EngineLoop.runUntil(() => cameras.saw("camera.setOptions"), 5));

                Cam360StatusError error = null;
                Action cancel = null;
                connection.takePicture(_ => { }, _ => { }, e => error = e, ref cancel);

                Assert.True(EngineLoop.runUntil(() => error != null, 20));
                Assert.Equal("-2", error.code);
                Assert.Equal(3, cameras.log.Count(l => l.Contains("192.168.42.1/files/IMG_") && l.EndsWith("-> 200")));
            }
        }

        // When the app gets the focus back (after the Wi-Fi settings), the chosen camera, still
        // connected, is reported again without a second HDR tip.
        [Fact]
        public void connectScreenReconnectsWhenTheAppGetsTheFocusBack()
        {
            PlayerPrefs.SetInt("HDRInfoscreenShown", 1);
            int connects = 0;
            SimpleUiScreen.getOrAddScreen("CamHost").show(new ConnectCamInfoUIV3(ui => connects++));
            var models = Object.FindObjectsOfType<Dropdown>().Single();
            models.value = models.options.FindIndex(o => o.text == "<b>Test 360 Camera</b>");
            Assert.True(EngineLoop.runUntil(() => connects == 1, 5));
            EngineLoop.runFrame();

            Assert.True(EventBus.Broadcast("onAppFocusStateChange", false));

            Assert.True(EngineLoop.runUntil(() => connects == 2, 5));
            Assert.Null(GameObject.Find("HdrOn"));
            Assert.IsType<Test360Camera>(Cam360Manager.getConnection());
        }

        // Opened, the connect screen shows the pairing steps of its default model only.
        [Fact]
        public void connectScreenOpensWithTheDefaultModelsStepsOnly()
        {
            SimpleUiScreen.getOrAddScreen("CamHost").show(new ConnectCamInfoUIV3(ui => { }));

            Assert.NotNull(GameObject.Find("vp-ThetaV"));
            Assert.Null(GameObject.Find("vp-ThetaS"));
            Assert.Null(GameObject.Find("vp-InstaOne"));
        }

        // Only a camera whose model names a Theta X may record video; the model is read again
        // when the camera's errors are fetched.
        [Fact]
        public void videoModeIsAllowedForThetaXOnly()
        {
            var model = "RICOH THETA X";
            using (var camera = new CameraOnThisMachine(path => path == "/osc/state" ? STATE
                : path == "/osc/info" ? "{\"model\":\"" + model + "\",\"firmwareVersion\":\"1.2\"}" : "{}")) {
                var connection = Cam360Manager.createNewConnection(true, Cam360Manager.OSC_CONNECTION);
                bool connected = false;
                connection.connect(() => connected = true, 1, null, camera.address);
                Assert.True(EngineLoop.runUntil(() => connected, 10));
                Assert.True(EngineLoop.runUntil(() => connection.CanUseInVideoMode().Result, 10));

                model = "RICOH THETA V";
                System.Collections.Generic.List<string> errors = null;
                connection.getAllCamErrors(e => errors = e);
                Assert.True(EngineLoop.runUntil(() => errors != null, 10));

                Assert.Empty(errors);
                Assert.False(connection.CanUseInVideoMode().Result);
            }
        }

        // After connecting, a low battery gets its own screen first, then the other codes are
        // listed together; the connect flow waits until the last screen's OK.
        [Fact]
        public void cameraErrorsAreShownOneScreenAfterTheOther()
        {
            using (var camera = new CameraOnThisMachine(path => path == "/osc/state"
                ? "{\"state\":{\"_apiVersion\":2,\"batteryLevel\":0.2,\"_cameraError\":[\"HIGH_TEMPERATURE\"]}}" : "{}")) {
                var connection = Cam360Manager.createNewConnection(true, Cam360Manager.OSC_CONNECTION);
                bool connected = false;
                connection.connect(() => connected = true, 1, null, camera.address);
                Assert.True(EngineLoop.runUntil(() => connected, 10));

                var shown = OscErrorScreens.showOscErrorsToTheUser(connection);
                Assert.True(EngineLoop.runUntil(() => GameObject.Find("BatteryOkButton") != null, 10));
                button("BatteryOkButton").onClick.Invoke();
                Assert.True(EngineLoop.runUntil(() => Object.FindObjectsOfType<Text>().Any(t => t.text == " - HIGH_TEMPERATURE"), 5));
                Assert.False(shown.IsCompleted);
                EngineLoop.runFrame();
                Assert.Null(GameObject.Find("BatteryOkButton"));
                Object.FindObjectsOfType<Button>().Single(b => b.GetComponentInChildren<Text>().text == "OK").onClick.Invoke();

                Assert.True(EngineLoop.runUntil(() => shown.IsCompleted, 5));
                EngineLoop.runFrame();
                Assert.Empty(Object.FindObjectsOfType<Text>().Where(t => t.text == " - HIGH_TEMPERATURE"));
            }
        }

        static string md5(string s)
        {
            using (var m = MD5.Create()) {
                return BitConverter.ToString(m.ComputeHash(Encoding.UTF8.GetBytes(s))).Replace("-", "").ToLower();
            }
        }

        // A Theta found in client mode ("ip:…:SSID") is connected with digest auth: user = SSID,
        // password = the SSID's last 8 characters, realm "RICOH THETA V", the camera's nonce.
        [Fact]
        public void clientModeSignsRequestsWithTheSsidAndItsLastEightCharacters()
        {
            // The discovery hands over the camera's address on the network; the name resolution points it here.
            using (var camera = new CameraOnThisMachine(path => path == "/osc/state" ? STATE
                : path == "/osc/info" ? "{\"model\":\"RICOH THETA V\"}" : "{}")) {
                var hostsBefore = Environment.GetEnvironmentVariable("UNITY_HOSTS");
                Environment.SetEnvironmentVariable("UNITY_HOSTS", "192.168.80.51=http://" + camera.address);
                try {
                    var connection = (OscApiV2)Cam360Manager.createNewConnection(true, Cam360Manager.OSC_CONNECTION);
                    bool success = false, failed = false;
                    var helper = typeof(OscApiV2).Assembly.GetType("UcJobWalk.Osc.ThetaClientModeHelper");
                    helper.GetMethod("startClientModeV2").Invoke(null, new object[] {
                        new CamDiscovery(), null, new GameObject("Discovery"), (Action)(() => success = true), (Action)(() => failed = true) });
                    EventBus.Broadcast("OnIntentFilter", "THETA/192.168.80.51:x:THETAYL00177790");

                    Assert.True(EngineLoop.runUntil(() => success || failed, 15));
                    Assert.True(success);
                    Assert.True(EngineLoop.runUntil(() => camera.requests.Any(r => r.Item3 != null), 10));
                    var signed = camera.requests.First(r => r.Item3 != null);
                    var field = new Func<string, string>(name => Regex.Match(signed.Item3, name + "=\"?([^\",]*)").Groups[1].Value);
                    Assert.Equal("THETAYL00177790", field("username"));
                    Assert.Equal("RICOH THETA V", field("realm"));
                    Assert.Equal("n0nce42", field("nonce"));
                    var ha1 = md5("THETAYL00177790:RICOH THETA V:00177790");
                    var ha2 = md5(signed.Item1 + ":" + field("uri"));
                    Assert.Equal(md5(ha1 + ":n0nce42:00000001:" + field("cnonce") + ":auth:" + ha2), field("response"));
                    Assert.Same(connection, Cam360Manager.getConnection());
                } finally {
                    Environment.SetEnvironmentVariable("UNITY_HOSTS", hostsBefore);
                }
            }
        }

        // The raw OSC test screen sends GET /osc/info to the base URL typed in and toasts the answer.
        [Fact]
        public void oscTestScreenGetsTheInfoFromTheTypedBaseUrl()
        {
            using (var camera = new CameraOnThisMachine(path => path == "/osc/info" ? "{\"model\":\"RICOH THETA Z1\"}" : "{}"))
            using (var log = new LogCapture()) {
                var go = new GameObject("OscApiV2TestUi");
                go.SetActive(false);
                go.AddComponent(typeof(OscApiV2).Assembly.GetType("GalroLia.Osc.Test.OscApiV2TestUi"));
                var screen = go.AddComponent<SimpleUiScreen>();
                go.SetActive(true);
                EngineLoop.runFrame();
                var input = go.GetComponentsInChildren<InputField>().Single();
                Assert.Equal("http://192.168.1.1", input.text);

                input.text = "http://" + camera.address;
                screen.saveScreen();
                Object.FindObjectsOfType<Button>().Single(b => b.GetComponentInChildren<Text>().text == "GET /osc/info").onClick.Invoke();

                Assert.True(EngineLoop.runUntil(() => log.count("Toast: {\"model\":\"RICOH THETA Z1\"}") == 1, 10), log.ToString());
                Assert.Equal("/osc/info", camera.requests.Single().Item2);
            }
        }
    }
}
