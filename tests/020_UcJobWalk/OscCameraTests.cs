using System;
using System.Collections.Concurrent;
using GalroLia.Osc;
using RenraVo.SimpleUi.Util;
using Tests.RenraVo;
using UcJobWalk.Osc;
using UnityEngine;
using Xunit;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class OscCameraTests
    {
        // C1: the manager makes the OSC driver, which connects to the camera at the address it is given
        // (here a listener on this machine standing in for the camera's /osc/state).
        [Fact]
        public void oscCameraConnectsThroughTheManagerAtTheGivenAddress()
        {
            EngineLoop.reset();
            MainThread.getInstance();
            var paths = new ConcurrentQueue<string>();
            using (var camera = new LocalHttpServer((path, body) => {
                paths.Enqueue(path);
                return Tuple.Create(200, path == "/osc/state"
                    ? "{\"fingerprint\":\"f1\",\"state\":{\"_apiVersion\":2,\"batteryLevel\":0.8}}" : "{}");
            })) {
                var connection = Cam360Manager.createNewConnection(true, Cam360Manager.OSC_CONNECTION);
                Assert.IsType<OscApiV2>(connection);
                bool connected = false, notFound = false;

                connection.connect(() => connected = true, 1, () => notFound = true,
                    new Uri(camera.baseUrl).Authority);

                Assert.True(EngineLoop.runUntil(() => connected || notFound, 10));
                Assert.True(connected);
                Assert.True(connection.isConnectedToCamera());
                Assert.Equal(Cam360Manager.OSC_CONNECTION, connection.connectionType());
                Assert.Contains("/osc/state", paths);
            }
        }
    }
}
