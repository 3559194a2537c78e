using TaltaVia;
using UnityEngine;
using Xunit;

namespace Tests.Elraria
{
    public class BleRemoteTests
    {
        [Fact]
        public void remoteCommandReachesTheWalkServerAndTheReplyComesBack()
        {
            EngineLoop.reset();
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
