using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BraneVio;
using Newtonsoft.Json.Linq;
using RenraVo.SimpleUi.Util;
using Tests.HoloViewer;
using UnityEngine;
using Xunit;

namespace Tests.BraneVio
{
    [Collection("UnityEngine scene")]
    public class UploaderTests
    {
        public UploaderTests()
        {
            EngineLoop.reset();
        }

        /// Posts a command to the uploader's local server as the CAD plugin does, running frames until
        /// the answer is back (the server answers on the main thread).
        static JObject postCommand(string json)
        {
            using (var client = new HttpClient())
            {
                var reply = client.PostAsync(UploaderWebServer.serverUrl, new StringContent(json, Encoding.UTF8, "application/json"))
                    .ContinueWith(t => t.Result.Content.ReadAsStringAsync().Result);
                Assert.True(EngineLoop.runUntil(() => reply.IsCompleted, 20));
                return JObject.Parse(reply.Result);
            }
        }

        // The plugin's upload command is answered with success and handed on to the screens.
        [Fact]
        public void pluginUploadCommandIsAnsweredAndHandedOn()
        {
            MainThread.getInstance();
            var server = UploaderWebServer.instance();
            string receivedPath = null;
            EventBus.AddEventListener<string, UploaderWebServer.PluginCommand, string>(server, UploaderWebServer.EVENT_UPLOAD_MODE,
                (path, command, metadata) => receivedPath = path);

            var answer = postCommand("{\"mode\":2,\"pluginJsonPath\":\"C:/t/plugin.json\",\"labelOrLocationCommand\":\"label\"}");

            Assert.Equal("success", (string)answer["status"]);
            Assert.Equal(2, (int)answer["mode"]);
            Assert.Equal("C:/t/plugin.json", receivedPath);
        }

        // A second command while the first is still being handled is refused as busy.
        [Fact]
        public void busyUploaderRefusesTheNextCommand()
        {
            MainThread.getInstance();
            UploaderWebServer.instance();
            postCommand("{\"mode\":2,\"pluginJsonPath\":\"C:/t/first.json\"}");

            var answer = postCommand("{\"mode\":2,\"pluginJsonPath\":\"C:/t/plugin.json\"}");

            Assert.Equal("error", (string)answer["status"]);
            Assert.Contains("Uploader is busy, the current status:Uploading", (string)answer["message"]);
        }

        // The plugin-driven start shows the home screen waiting for the plugin, with its version.
        [Fact]
        public void revitUploaderStartShowsTheHomeScreen()
        {
            new GameObject("Uploader").AddComponent<RevitUploaderStart>();
            EngineLoop.runFramesFor(0.5f);

            Assert.Contains("Waiting for the Navisworks plugin", ViewerUi.texts());
            Assert.Contains("  Version: " + Application.version, ViewerUi.texts());
        }

        // An upload command whose plugin file is gone asks the user to trigger it again.
        [Fact]
        public void uploadCommandWithoutThePluginFileShowsAnError()
        {
            new GameObject("Uploader").AddComponent<RevitUploaderStart>();
            EngineLoop.runFramesFor(0.5f);

            postCommand("{\"mode\":2,\"pluginJsonPath\":\"/nonexistent/plugin.json\",\"labelOrLocationCommand\":\"label\"}");
            EngineLoop.runFramesFor(0.2f);

            Assert.Contains("Can't find file from plugin", ViewerUi.texts());
        }
    }
}
