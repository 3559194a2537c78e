using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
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

        public CameraOnThisMachine(Func<string, string> answer, int port = 0)
        {
            this.answer = answer;
            if (port == 0) {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            address = "127.0.0.1:" + port;
            listener.Prefixes.Add("http://" + address + "/");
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

        // D1: the floor plan HUD's check finds no camera and opens the connect screen; its model list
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

        // D1: when the app gets the focus back (after the Wi-Fi settings), the chosen camera, still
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

        // C2: only a camera whose model names a Theta X may record video; the model is read again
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

        // D1, after connecting: a low battery gets its own screen first, then the other codes are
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

        // C3: a Theta found in client mode ("ip:…:SSID") is connected with digest auth: user = SSID,
        // password = the SSID's last 8 characters, realm "RICOH THETA V", the camera's nonce.
        [Fact]
        public void clientModeSignsRequestsWithTheSsidAndItsLastEightCharacters()
        {
            // The discovery hands over an address without a port: the camera plays on port 80 here.
            using (var camera = new CameraOnThisMachine(path => path == "/osc/state" ? STATE
                : path == "/osc/info" ? "{\"model\":\"RICOH THETA V\"}" : "{}", 80)) {
                var connection = (OscApiV2)Cam360Manager.createNewConnection(true, Cam360Manager.OSC_CONNECTION);
                bool success = false, failed = false;
                var helper = typeof(OscApiV2).Assembly.GetType("UcJobWalk.Osc.ThetaClientModeHelper");
                helper.GetMethod("startClientModeV2").Invoke(null, new object[] {
                    new CamDiscovery(), null, new GameObject("Discovery"), (Action)(() => success = true), (Action)(() => failed = true) });
                EventBus.Broadcast("OnIntentFilter", "THETA/127.0.0.1:x:THETAYL00177790");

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
            }
        }

        // H5: the raw OSC test screen sends GET /osc/info to the base URL typed in and toasts the answer.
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
