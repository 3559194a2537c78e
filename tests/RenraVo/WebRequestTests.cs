/*
 * Tests CachedUnityWebRequestFactory and the Downloader against local HTTP servers.
 * LocalJsonServer answers on a free loopback port from a background thread and counts requests, so
 * the tests can tell a cached or header-only answer from a real download. Going offline is set
 * through an environment variable, which is cleared in a finally block.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

namespace Tests.RenraVo
{
    /// A small HTTP server on this machine answering GET /projects with JSON and counting requests.
    sealed class LocalJsonServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly string baseUrl;
        /// <summary>
        /// Incremented with Interlocked on the server thread and read by the test.
        /// </summary>
        public int requests;

        public LocalJsonServer()
        {
            // Binding to port 0 makes the system choose a free port, which the listener then uses
            // after the probe has stopped.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            baseUrl = "http://localhost:" + port + "/";
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            // A background thread does not keep the process alive after the tests finish.
            new Thread(serve) { IsBackground = true }.Start();
        }

        private void serve()
        {
            while (listener.IsListening) {
                HttpListenerContext ctx;
                // GetContext throws once Stop has been called, which ends the thread.
                try { ctx = listener.GetContext(); } catch (Exception) { return; }
                Interlocked.Increment(ref requests);
                // AbsolutePath leaves out the query, so a URL like projects?<guid> still counts as
                // found.
                var found = ctx.Request.Url.AbsolutePath == "/projects";
                var body = Encoding.UTF8.GetBytes(found ? "{\"name\":\"Tower\",\"count\":3}" : "not found");
                ctx.Response.StatusCode = found ? 200 : 404;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            // Stopping the listener makes the serve loop leave through its catch.
            listener.Stop();
        }
    }

    /// <summary>
    /// The field names match the keys in the server's JSON.
    /// </summary>
    public class ProjectInfo
    {
        public string name;
        public int count;
    }

    [Collection("UnityEngine scene")]
    public class WebRequestTests
    {
        public WebRequestTests()
        {
            EngineLoop.reset();
            MainThread.getInstance();
        }

        // A GET answer is cached on disk; offline the cached answer comes back without a request.
        [Fact]
        public void cachedFactoryAnswersFromTheCacheWhenOffline()
        {
            using (var server = new LocalJsonServer()) {
                // The random query gives each run its own cache entry, while the path still
                // matches /projects.
                var url = server.baseUrl + "projects?" + Guid.NewGuid();
                ProjectInfo online = null;
                new CachedUnityWebRequestFactory<ProjectInfo>(5000).get(url, p => online = p);
                Assert.True(EngineLoop.runUntil(() => online != null, 10));
                Assert.Equal(1, server.requests);

                // NotReachable makes the factory see no network, so only the cache can answer; the
                // request count must stay at 1.
                Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", "NotReachable");
                try {
                    ProjectInfo offline = null;
                    new CachedUnityWebRequestFactory<ProjectInfo>(5000).get(url, p => offline = p);
                    Assert.True(EngineLoop.runUntil(() => offline != null, 10));
                    Assert.Equal("Tower", offline.name);
                    Assert.Equal(1, server.requests);
                } finally {
                    Environment.SetEnvironmentVariable("UNITY_INTERNET_REACHABILITY", null);
                }
            }
        }

        // The Downloader names the file as the server's headers say, and an unchanged file is not
        // downloaded again (only its headers are asked for).
        [Fact]
        public void theDownloaderNamesTheFileByTheHeadersAndSkipsAnUnchangedOne()
        {
            using (var server = new LocalHttpServer((path, body) => Tuple.Create(200, "plan"))) {
                // The header has both a plain filename and an encoded filename*; the assert
                // expects the encoded name plän.pdf to be used.
                server.addHeaders = (path, body, response) => response.AddHeader("Content-Disposition", "attachment; filename=\"a.pdf\"; filename*=UTF-8''pl%C3%A4n.pdf");
                var folder = new FileX(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dl-" + Guid.NewGuid())).createDir();
                var file = new global::UcHttp.Downloader().downloadToFolderIfNeededAsyncV2(server.baseUrl + "files/1", folder, "fallback.pdf");
                Assert.True(EngineLoop.runUntil(() => file.IsCompleted, 10));
                Assert.Equal("plän.pdf", file.Result.getFileName());
                Assert.Equal("plan", System.IO.File.ReadAllText(file.Result.path));

                var before = server.requests;
                var again = new global::UcHttp.Downloader().downloadToFolderIfNeededAsyncV2(server.baseUrl + "files/1", folder, "fallback.pdf");
                Assert.True(EngineLoop.runUntil(() => again.IsCompleted, 10));
                // The second call makes exactly one more request, for the headers only, and
                // downloads nothing.
                Assert.Equal(before + 1, server.requests);
            }
        }

        // A download answered with an HTTP error fails and writes no file.
        [Fact]
        public void theDownloaderFailsOnAnHttpErrorAndWritesNoFile()
        {
            using (var server = new LocalHttpServer((path, body) => Tuple.Create(404, "not found"))) {
                // The file lies in a folder that does not exist, so a written file would be easy
                // to spot.
                var file = new FileX(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dl-" + Guid.NewGuid(), "plan.pdf"));
                var download = new global::UcHttp.Downloader().downloadToFileIfNeededAsyncV2(server.baseUrl + "files/1", file, 0);
                Assert.True(EngineLoop.runUntil(() => download.IsCompleted, 10));
                // A 404 must fault the task and leave the file absent.
                Assert.True(download.IsFaulted);
                Assert.False(file.exists);
            }
        }
    }
}
