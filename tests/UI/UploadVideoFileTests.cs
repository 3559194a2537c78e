/*
 * Drives the upload screen through a full chunked upload to a local `HttpListener`. The screen
 * reads a saved signed-URL answer that names two PUT chunks and a finalize call. A custom
 * synchronization context queues the component's awaited continuations, and the test runs them
 * between frames, so the async upload moves forward on the frame loop's thread. A background task
 * appends every chunk body to a byte list and stops after the finalize request. The test checks
 * that these bytes, joined in arrival order, equal the original file.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using RenraVo.SimpleUi.Util;
using Tests.HoloViewer;
using UcAdminApp.UI;
using UnityEngine;
using Xunit;

namespace Tests.UploadVideo
{
    /// <summary>
    /// Every test in this collection shares the one engine scene, so they never run in parallel
    /// with each other.
    /// </summary>
    [Collection("UnityEngine scene")]
    public class UploadVideoFileTests
    {
        public UploadVideoFileTests()
        {
            EngineLoop.reset();
        }

        /// Runs awaited continuations on the frame loop's thread, as the engine's own context does.
        class MainThreadContext : SynchronizationContext
        {
            readonly ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>> posted = new ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>>();
            /// <summary>
            /// Only `Post` is overridden, so continuations are queued and never run inline. They
            /// wait until the test drains them.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) { posted.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state)); }
            /// <summary>
            /// Drains the queue, including callbacks queued while earlier ones run. It always
            /// returns true so that it can sit at the front of a `runUntil` predicate and run on
            /// every frame.
            /// </summary>
            public bool runPosted()
            {
                while (posted.TryDequeue(out var p)) p.Key(p.Value);
                return true;
            }
        }

        /// <summary>
        /// Runs frames, draining posted callbacks on each one, until `seconds` of real time have
        /// passed. The `seconds + 5` limit lets `runUntil` end the loop if frames stall.
        /// </summary>
        static bool runFramesFor(MainThreadContext context, float seconds)
        {
            var end = Time.realtimeSinceStartup + seconds;
            return EngineLoop.runUntil(() => context.runPosted() && Time.realtimeSinceStartup > end, seconds + 5);
        }

        // A video is uploaded in the chunks a saved signed-URL answer names, then the upload is
        // finalized (the storage is a listener on this machine).
        [Fact]
        public void videoIsUploadedInChunksFromASavedAnswer()
        {
            var root = IO.getFolderForUserFriendlyInteraction("Zenterio", false, true);
            // Ten bytes, 0 to 9. The answer below splits them as start 0 with length 6 (bytes 0–5)
            // and start 6 with length 4 (bytes 6–9), so the joined chunks only equal `video` if
            // both arrive, in this order.
            var video = Enumerable.Range(0, 10).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(root.getChild("clip.mp4").path, video);
            const string storage = "http://localhost:5691/";
            File.WriteAllText(root.getChild("answer.json").path,
                "{\"status\":\"success\",\"data\":{\"downloadUrl\":\"" + storage + "clip.mp4\",\"chunks\":[" +
                "{\"url\":\"" + storage + "chunk0\",\"headers\":{},\"method\":\"PUT\",\"bytes\":{\"start\":0,\"length\":6}}," +
                "{\"url\":\"" + storage + "chunk1\",\"headers\":{},\"method\":\"PUT\",\"bytes\":{\"start\":6,\"length\":4}}]," +
                "\"finalize\":{\"url\":\"" + storage + "finalize\",\"headers\":{},\"body\":\"{}\",\"method\":\"PUT\"}}}");

            var received = new List<byte>();
            var finalized = false;
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(storage);
                listener.Start();
                Task.Run(() =>
                {
                    // Serves one request per round. The finalize call ends the loop, and its body
                    // is not added to `received`.
                    while (!finalized)
                    {
                        var ctx = listener.GetContext();
                        var body = new MemoryStream();
                        ctx.Request.InputStream.CopyTo(body);
                        if (ctx.Request.Url.AbsolutePath == "/finalize") finalized = true;
                        else lock (received) received.AddRange(body.ToArray());
                        ctx.Response.Close();
                    }
                });
                var context = new MainThreadContext();
                // Set before the component is created, so its awaits capture this context and
                // their continuations land in `posted`.
                SynchronizationContext.SetSynchronizationContext(context);
                new GameObject("Scene").AddComponent<UploadVideoFileTest>();
                EngineLoop.runFramesFor(0.2f);

                // The order of clicks matters: the retry button opens a file choice, the video is
                // picked first, and the saved answer second.
                ViewerUi.clickLabel("Retry upload chunks");
                EngineLoop.runFramesFor(0.1f);
                ViewerUi.clickLabel("clip.mp4");
                // Runs the continuations started by picking the video before the answer file is
                // chosen.
                runFramesFor(context, 0.5f);
                ViewerUi.clickLabel("answer.json");

                // Allows up to 20 s for both chunks and the finalize call to reach the listener.
                Assert.True(EngineLoop.runUntil(() => context.runPosted() && finalized, 20));
                Assert.Equal(video, received.ToArray());
            }
        }
    }
}
