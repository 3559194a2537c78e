using TaltaVia;
using UnityEngine;
using Xunit;

namespace Tests.Elraria
{
    // The engine's scene is shared: this test runs frames, so it runs apart from tests that run in
    // parallel.
    [CollectionDefinition("ElrariaAlone", DisableParallelization = true)]
    public class ElrariaAloneCollection { }

    [Collection("ElrariaAlone")]
    public class BleRemoteTests
    {
        [Fact]
        public void remoteCommandReachesTheWalkServerAndTheReplyComesBack()
        {
            var server = SimpleBLENetworkingServer.instance(null);
            string received = null;
            server.onDataFromClient = (device, message) => {
                received = message;
                server.SendMessageToBleClient(device, "ack " + message);
            };
            server.StartServer("DOGWALK_SERVER", device => { }, message => { });
            EngineLoop.runFramesFor(0.3f);

            var client = SimpleBLENetworkingClient.instance(null);
            string reply = null;
            client.ConnectToServer("DOGWALK_SERVER", "PAUSE_DOG", (characteristic, json) => reply = json);

            Assert.Equal("PAUSE_DOG", received);
            Assert.Equal("ack PAUSE_DOG", reply);
            Assert.False(client.isConnected);
            server.StopServer();
            reply = null;
            client.ConnectToServer("DOGWALK_SERVER", "RESUME_DOG", (characteristic, json) => reply = json);
            Assert.Null(reply);
            Assert.False(client.isConnecting);
        }
    }
}
