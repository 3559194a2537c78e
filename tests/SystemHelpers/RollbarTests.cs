/*
 * Checks the error-report client while every HTTP call it makes goes to a local recorder instead
 * of the network. The constructor installs the recorder as the shared handler on `RestExtensions`
 * and `Dispose` puts the earlier handler back, so each test sees only its own requests. The
 * reports are sent in the background, so the tests poll or wait before looking at what was
 * recorded. One test decodes the posted form body and checks the JSON fields, and the other checks
 * that a cancellation produces no post.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using com.zenterio;
using Xunit;

namespace Tests.SystemHelpers
{
    /// <summary>The error-report client, with its HTTP calls answered on this machine.</summary>
    public class RollbarTests : IDisposable
    {
        /// <summary>
        /// Keeps every request together with its body as a string, and answers each one with 200
        /// and a fixed text body so the client sees success.
        /// </summary>
        class Recorder : HttpMessageHandler
        {
            public readonly List<KeyValuePair<HttpRequestMessage, string>> requests = new List<KeyValuePair<HttpRequestMessage, string>>();

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // The body is read here, while the content is still open, because only the string
                // is kept. A request with no content is stored with a null body.
                var body = request.Content == null ? null : await request.Content.ReadAsStringAsync();
                // The client may send from a background thread while the test thread reads the
                // list through `posts`, so both sides lock on the same list.
                lock (requests) requests.Add(new KeyValuePair<HttpRequestMessage, string>(request, body));
                return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent("local-answer") };
            }

            public List<KeyValuePair<HttpRequestMessage, string>> posts()
            {
                // Returns a copy taken under the lock, so the caller can enumerate it while new
                // requests are still arriving.
                lock (requests) return requests.Where(r => r.Key.Method == HttpMethod.Post).ToList();
            }
        }

        /// <summary>
        /// Field initializers run before the constructor, so this holds the handler that was in
        /// place before the swap, and `Dispose` restores it for later tests.
        /// </summary>
        readonly HttpMessageHandler original = RestExtensions.handler;
        readonly Recorder recorder = new Recorder();

        public RollbarTests()
        {
            RestExtensions.handler = recorder;
        }

        public void Dispose()
        {
            RestExtensions.handler = original;
        }

        [Fact]
        public void anExceptionIsPostedAsAPayloadWithClassLevelAndTitle()
        {
            var client = new rollbar.Rollbar("token-1", "2.5");
            // Thrown, so the report carries the short trace from the throw, not the test runner's whole stack.
            try { throw new InvalidOperationException("boom"); } catch (Exception e) { client.TrackException(e); }
            // Polls every 20 ms for at most 500 rounds, about 10 s, and stops at the first
            // recorded POST, because the report is sent asynchronously.
            for (int i = 0; i < 500 && recorder.posts().Count == 0; i++) Thread.Sleep(20);

            var post = recorder.posts().Single();
            Assert.Equal("https://api.rollbar.com/api/1/item/", post.Key.RequestUri.ToString());
            // The body is form-encoded as `payload=<url-encoded JSON>`, so the prefix is cut off
            // before decoding.
            var payload = WebUtility.UrlDecode(post.Value.Substring("payload=".Length));
            var json = (Dictionary<string, object>)new JsonFx.Json.JsonReader().Read(payload);
            Assert.Equal("token-1", json["access_token"]);
            var data = (Dictionary<string, object>)json["data"];
            Assert.Equal("error", data["level"]);
            Assert.StartsWith("boom:", (string)data["title"]);
            var exception = (Dictionary<string, object>)((Dictionary<string, object>)((Dictionary<string, object>)data["body"])["trace"])["exception"];
            Assert.True(exception.ContainsKey("class"));
            // The exception must carry its type under `class`, and no key or text named `_class`
            // may appear anywhere in the JSON.
            Assert.DoesNotContain("_class", payload);
            Assert.Equal("2.5", ((Dictionary<string, object>)data["client"])["appVersion"]);
        }

        [Fact]
        public void aCancellationIsNotReported()
        {
            var client = new rollbar.Rollbar("token-1", "2.5");
            client.TrackException(new OperationCanceledException());
            // No request is expected, so there is nothing to poll for. The 200 ms wait gives a
            // background send time to show up before the list is checked.
            Thread.Sleep(200);
            Assert.Empty(recorder.posts());
        }
    }
}
