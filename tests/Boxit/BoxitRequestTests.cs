/*
 * Tests the cloud-file client, BoxitRequest and ParameterCollection. A POST goes to a one-shot
 * HttpListener on a free loopback port, and the test checks the method, path, headers and body
 * that arrived, along with the parsed Metadata. Other tests show that a download onto an existing
 * local file warns before any network call, and how ParameterCollection renders headers and fields
 * as a string and as a form. A final test revokes a token without a request. Coroutines run either
 * through EngineLoop.runUntil or by stepping the enumerator by hand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Boxit2;
using Boxit2.Complex_Requests;
using Boxit2.Responses;
using UnityEngine;
using Xunit;

namespace Tests.Boxit
{
    /// <summary>The cloud-file client's requests, answered by a listener on this machine.</summary>
    [Collection("Engine")]
    public class BoxitRequestTests
    {
        /// <summary>
        /// The listener task fills these fields before it writes the reply, so they are set by the
        /// time the client's callback lets runUntil return.
        /// </summary>
        class Received
        {
            public string method, body, authorization, contentType, url;
        }

        /// <summary>Answers one request with the given body and records what came in.</summary>
        static string serveOnce(string answer, Received received)
        {
            // Binding to port 0 lets the system choose a free port. The probe is stopped at once
            // so HttpListener can take that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            // The + prefix accepts any host name, so the URL returned with localhost matches it.
            listener.Prefixes.Add("http://+:" + port + "/");
            listener.Start();
            // GetContext is called only once, so only the first request is answered. The listener
            // then stops two seconds after replying, which frees the port.
            Task.Run(() => {
                var context = listener.GetContext();
                // The body is read before the reply is sent, so it is recorded even if the client
                // closes early.
                using (var reader = new StreamReader(context.Request.InputStream)) received.body = reader.ReadToEnd();
                received.method = context.Request.HttpMethod;
                received.url = context.Request.Url.AbsolutePath;
                received.authorization = context.Request.Headers["Authorization"];
                received.contentType = context.Request.ContentType;
                var bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
                Task.Delay(2000).ContinueWith(_ => listener.Stop());
            });
            return "http://localhost:" + port + "/";
        }

        [Fact]
        public void aPostSendsTheJsonBodyWithItsHeadersAndParsesTheMetadata()
        {
            var received = new Received();
            // The listener serves the root path, so appending 2/files/get_metadata makes the
            // server see /2/files/get_metadata, which is checked below.
            var url = serveOnce("{\".tag\": \"file\", \"name\": \"note.txt\", \"id\": \"id:1\", \"size\": 12, \"path_display\": \"/JW/note.txt\"}", received) + "2/files/get_metadata";
            // This component only hosts the coroutine, since StartCoroutine needs a MonoBehaviour
            // that lives in the engine loop.
            var host = new GameObject("boxit").AddComponent<BoxitClient>();
            var parameters = new ParameterCollection();
            parameters.AddHeader("Authorization", "Bearer t0k");
            parameters.AddHeader("Content-Type", "application/json");
            Metadata result = null;
            string failure = null;
            var request = new BoxitRequest(r => { });
            host.StartCoroutine(request.Post<Metadata>(url, parameters, "{\"path\":\"/JW/note.txt\"}",
                (id, m) => result = m, (id, message) => failure = message, log => { }, r => { }));

            // Frames are pumped until either the success or the failure callback has set its
            // value, within a limit of 10. A false result means neither fired.
            Assert.True(EngineLoop.runUntil(() => result != null || failure != null, 10));
            Assert.Null(failure);
            Assert.Equal("POST", received.method);
            Assert.Equal("/2/files/get_metadata", received.url);
            Assert.Equal("Bearer t0k", received.authorization);
            Assert.Equal("application/json", received.contentType);
            Assert.Equal("{\"path\":\"/JW/note.txt\"}", received.body);
            Assert.Equal("file", result.tag);
            Assert.Equal("note.txt", result.name);
            // The value 12 comes from the size field of the served JSON.
            Assert.Equal(12, result.size);
        }

        [Fact]
        public void aDownloadOntoAnExistingFileWarnsAndSendsNothing()
        {
            // GetTempFileName creates an empty file, so the local target already exists before the
            // download starts.
            var local = Path.GetTempFileName();
            string warning = null;
            var removed = false;
            var request = new BoxitRequest(r => { });
            // The success and error callbacks throw, so the test fails if the request downloads
            // anything or reports an error instead of the warning. Port 1 is never contacted.
            var steps = request.DownloadFile("http://localhost:1/never", "/JW/note.txt", local, false,
                (id, path) => throw new Exception("no download expected"), (id, p) => { }, (id, message) => warning = message,
                (id, message) => throw new Exception(message), log => { }, r => removed = true);
            // The coroutine is stepped to its end without engine frames, because the warning path
            // finishes on its own.
            while (steps.MoveNext()) { }
            Assert.StartsWith("File already exists locally", warning);
            // The last callback runs on the warning path too, so the caller is told the request is
            // finished.
            Assert.True(removed);
        }

        [Fact]
        public void fieldsGoIntoTheFormAndAnEmptyFormGetsAPlaceholder()
        {
            var parameters = new ParameterCollection();
            parameters.AddField("code", "c1");
            parameters.AddField("code", "c2");
            parameters.AddHeader("h", "v");
            // The second AddField with the same key "code" is not in the output, so the first
            // value c1 is kept and c2 is dropped. Headers are listed before fields.
            Assert.Equal("&header h=v&field code=c1", parameters.ToString());
            // Only fields go into the form, never headers.
            Assert.Equal("code=c1", Encoding.UTF8.GetString(parameters.ToForm().data));
            // A form with no fields still gets one placeholder pair rather than an empty body.
            Assert.Equal("FakeKey=FakeData", Encoding.UTF8.GetString(new ParameterCollection().ToForm().data));
        }

        [Fact]
        public void revokingTheTokenSignsOutWithoutARequest()
        {
            var client = new GameObject("boxit").AddComponent<BoxitClient>();
            client.boxitClientId = "test-" + Guid.NewGuid();
            client.Token = "abc";
            Assert.True(client.IsAuthorized);
            long requestId = 0;
            // The callback gets -1 as its id, which shows no request was sent. IsAuthorized goes
            // false straight away.
            client.RevokeToken(id => requestId = id);
            Assert.Equal(-1, requestId);
            Assert.False(client.IsAuthorized);
        }
    }
}
