/*
 * Checks that a sphere slide whose `markerV3` has only an origin image URL counts as broken, and
 * that repairing it downloads that image into a local photo. A local `HttpListener` on a free port
 * answers every request with three bytes. The repair tasks are awaited by running frames, and the
 * downloaded file must hold exactly those bytes.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.Controller.FixLogic;
using UcHoloplayer.DataModel;
using UnityEngine;
using Xunit;

namespace Tests.UcHoloplayer
{
    [Collection("UnityEngine scene")]
    public class BrokenMarkerTests
    {
        [Fact]
        public void aPhotoWithoutSlicesIsDownloadedAgainFromItsOriginImage()
        {
            EngineLoop.reset();
            MainThread.getInstance();
            // Binding to port 0 makes the system pick a free port. The probe is stopped right away
            // so the `HttpListener` can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            // A background thread, so it cannot keep the process alive. `GetContext` throws once
            // the listener is stopped, and the loop then returns.
            new Thread(() => {
                while (listener.IsListening) {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch (System.Exception) { return; }
                    ctx.Response.OutputStream.Write(new byte[] { 1, 2, 3 }, 0, 3);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
            // A unique temp folder per run, deleted with its contents in `finally`.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "fixmarker-" + System.Guid.NewGuid())).FullName;
            try
            {
                var sc = JsonConvert.DeserializeObject<SlideContainer>(
                    "{\"slides\":[{\"slideName\":\"P\",\"sId\":2,\"timeStamp\":7,\"markerType\":\"TYPE_SPHERE\"," +
                    "\"markerV3\":{\"originImageUrl\":\"" + url + "origin.jpg\"}}]}");
                var slide = sc.slides[0];
                Assert.True(FixBrokenMarkerV3.hasBrokenMarkerV3(slide, false));

                // Returns one task per slide. The tasks only finish while frames run, which is why
                // `MainThread` is set up first.
                var tasks = FixBrokenMarkerV3.fixMissingSourcesInSlides(sc.slides, new FileX(dir), false);
                Assert.True(EngineLoop.runUntil(() => tasks[slide].IsCompleted, 10));

                Assert.True(tasks[slide].Result);
                // The repaired marker holds exactly one local photo waiting for upload, and that
                // photo is the downloaded file.
                var photo = slide.markerV3.local360PhotosToUpload.Single().localPhotoFile;
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(photo.path));
            }
            finally
            {
                listener.Stop();
                Directory.Delete(dir, true);
            }
        }
    }
}
