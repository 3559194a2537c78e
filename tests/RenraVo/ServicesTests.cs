/*
 * Runs service classes against LocalHttpServer, a local HTTP server that records request counts
 * and bodies, while EngineLoop.runUntil pumps frames until a callback result shows up or ten
 * seconds pass. Covered are speech recognition, TaskQueueV2 concurrency, the app update feed,
 * Rollbar error reporting with de-duplication, legacy storage migration, the location permission
 * check and the two REST examples. Settings changed through static fields or Application.platform
 * are set before the call under test; the platform is set back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using GoogleSTT;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Xunit;

namespace Tests.RenraVo
{
    [Collection("UnityEngine scene")]
    public class ServicesTests
    {
        /// <summary>
        /// The MainThread instance is fetched after the reset, so it exists before any test starts
        /// background work.
        /// </summary>
        public ServicesTests()
        {
            EngineLoop.reset();
            MainThread.getInstance();
        }

        // Without a microphone recording cannot start; a finished recording is sent as
        // 16 kHz PCM with the key, and the transcript comes back through onSttResult.
        [Fact]
        public void speechRecognitionSendsTheRecordingAndReportsTheTranscript()
        {
            var answer = "{\"results\":[{\"alternatives\":[{\"transcript\":\"open project\",\"confidence\":0.9}]}]}";
            // The server answers 200 only when the path ends in ?key=k1, so a success shows the
            // key was sent in the query.
            using (var server = new LocalHttpServer((path, body) => Tuple.Create(path.EndsWith("?key=k1") ? 200 : 403, answer))) {
                AlgoGoogleSTT.recognizeUrl = server.baseUrl + "v1/speech:recognize";
                var stt = new GameObject("Stt").AddComponent<SpeechRecognition>();
                stt.googleSttApiKey = "k1";
                // With no microphone, startRecording throws and nothing is recorded.
                Assert.Throws<InvalidOperationException>(() => stt.startRecording());

                // What startRecording leaves behind on a device with a microphone: a 5 s clip.
                var clip = AudioClip.Create("Microphone", 5 * 16000, 1, 16000, false);
                // Only the first two samples are set; the other 79,998 stay zero.
                clip.SetData(new[] { 0.5f, -0.5f }, 0);
                var fields = typeof(SpeechRecognition);
                // These three private fields are set by reflection to put the component into a
                // started recording on microphone "Mic".
                fields.GetField("recording", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(stt, clip);
                fields.GetField("chosenMicro", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(stt, "Mic");
                fields.GetField("recordingStarted", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(stt, true);
                var ended = 0;
                stt.recordingEnded = () => ended++;
                SttResponse result = null;
                stt.onSttResult.AddListener(r => result = r);

                // Pumps frames for up to 10 s until the transcript arrives; recordingEnded must
                // have fired exactly once by then.
                Assert.True(EngineLoop.runUntil(() => result != null, 10));
                Assert.Equal(1, ended);
                Assert.Equal("open project", result.results[0].alternatives[0].transcript);
                Assert.Contains("\"sampleRateHertz\":16000", server.lastBody);
                // The base64 audio is cut out of the raw JSON body between "content":" and the
                // next quote.
                var pcm = Convert.FromBase64String(server.lastBody.Split(new[] { "\"content\":\"" }, StringSplitOptions.None)[1].Split('"')[0]);
                // 5 s × 16,000 samples per second × 2 bytes per 16-bit sample = 160,000 bytes.
                Assert.Equal(5 * 16000 * 2, pcm.Length);
                // 0.5 × 32,767 = 16,383.5, which the cast truncates to 16,383 for the first
                // little-endian sample.
                Assert.Equal((short)(0.5f * short.MaxValue), BitConverter.ToInt16(pcm, 0));
            }
        }

        // Six tasks on two consumers never run more than two at once; the finish handler
        // fires once, and a task added after the end is refused.
        [Fact]
        public void taskQueueV2RunsAtMostNAtOnce()
        {
#pragma warning disable 618
            // The warning is off because this constructor and its scheduler are marked obsolete;
            // the scheduler is made for two at a time.
            var q = new TaskQueueV2<bool>(TaskQueueV2<bool>.newDefaultScheduler(2));
#pragma warning restore 618
            var running = 0;
            var maxRunning = 0;
            var finished = 0;
            q.start(2);
            for (var i = 0; i < 6; i++) {
                q.addTask(() => {
                    // Increment returns the new count, so each task sees how many tasks run
                    // alongside it, itself included.
                    var now = Interlocked.Increment(ref running);
                    // Math.Max is a read, compare and write, so it runs under a lock to keep two
                    // tasks from losing an update.
                    lock (q) maxRunning = Math.Max(maxRunning, now);
                    // The sleep keeps tasks overlapping, so any run of more than two at once would
                    // show in maxRunning.
                    Thread.Sleep(100);
                    Interlocked.Decrement(ref running);
                    return true;
                });
            }
            // The handler is attached after the tasks were added; three rounds of two 100 ms tasks
            // take about 300 ms, which leaves time for this.
            q.OnFinishedLastTask = () => finished++;
            Assert.True(EngineLoop.runUntil(() => finished == 1, 10));
            Assert.True(maxRunning <= 2);
            var refused = Assert.ThrowsAny<Exception>(() => q.addTask(() => true));
            Assert.Contains("this queue has ended", refused.Message);
        }
   
        // A newer version in the feed for this platform is offered; an enforced one on
        // Wi-Fi must be installed; an equal version triggers nothing.
        [Fact]
        public void appUpdateCheckerOffersOrEnforcesANewerVersion()
        {
            // VERSION and ENFORCE are replaced on each request, so changing the two variables
            // below changes what the next check reads.
            var feed = "{\"id\":\"app\",\"latestVersions\":[{\"platform\":\"win64\",\"version\":\"VERSION\",\"updateUrl\":\"http://localhost/get\",\"enforceUpdate\":ENFORCE}]}";
            var version = "1.2.0";
            var enforce = "false";
            using (var server = new LocalHttpServer((path, body) => Tuple.Create(200, feed.Replace("VERSION", version).Replace("ENFORCE", enforce)))) {
                // The platform setter is used to pick the win64 entry of the feed, while the app
                // reports version 1.0.0.
                Application.platform = RuntimePlatform.WindowsPlayer;
                Application.version = "1.0.0";
                try {
                    var offered = new List<string>();
                    var enforced = new List<string>();
                    AppUpdateChecker.setupDefaultUpdateChecker(server.baseUrl, d => offered.Add(d.version), d => enforced.Add(d.version));
                    Assert.True(EngineLoop.runUntil(() => offered.Count == 1, 10));
                    Assert.Equal("1.2.0", offered[0]);

                    enforce = "true";
                    AppUpdateChecker.setupDefaultUpdateChecker(server.baseUrl, d => offered.Add(d.version), d => enforced.Add(d.version));
                    Assert.True(EngineLoop.runUntil(() => enforced.Count == 1, 10));

                    // With the feed at 1.0.0, equal to the app version, neither callback may fire.
                    version = "1.0.0";
                    AppUpdateChecker.setupDefaultUpdateChecker(server.baseUrl, d => offered.Add(d.version), d => enforced.Add(d.version));
                    // Waits for the third request, then runs 0.3 s more so a late callback would
                    // still be counted.
                    Assert.True(EngineLoop.runUntil(() => server.requests == 3, 10));
                    EngineLoop.runFramesFor(0.3f);
                    Assert.Single(offered);
                    Assert.Single(enforced);
                } finally {
                    Application.platform = RuntimePlatform.WindowsPlayer;
                }
            }
        }
   
        /// <summary>
        /// Two separate methods give two different stack traces; calling the first one again
        /// repeats its trace.
        /// </summary>
        static void failInFirstPlace()
        {
            try { throw new InvalidOperationException("first failure"); } catch (Exception e) { Debug.LogException(e); }
        }

        static void failInSecondPlace()
        {
            try { throw new InvalidOperationException("second failure"); } catch (Exception e) { Debug.LogException(e); }
        }

        // Errors become Rollbar items posted to the configured address; the same error
        // again (same trace) is not sent twice.
        [Fact]
        public void rollbarPostsEachNewErrorOnce()
        {
            var payloads = new List<string>();
            // The body is URL-decoded, with + turned into spaces, so the JSON text can be
            // searched; the list is locked because requests come in on the server thread.
            using (var server = new LocalHttpServer((path, body) => { lock (payloads) payloads.Add(Uri.UnescapeDataString(body.Replace('+', ' '))); return Tuple.Create(200, "{}"); })) {
                var rollbar = Rollbar.RollbarApi.instance(true);
                rollbar.apiUrl = server.baseUrl + "api/1/item/";
                failInFirstPlace();
                failInSecondPlace();
                failInFirstPlace();
                // Three errors logged but only two distinct traces, so exactly two posts are
                // expected.
                Assert.True(EngineLoop.runUntil(() => server.requests == 2, 10));
                // Runs 0.5 s more so a late duplicate post would still show in the count.
                EngineLoop.runFramesFor(0.5f);
                Assert.Equal(2, server.requests);
                Assert.Contains(payloads, p => p.Contains("first failure") && p.Contains("\"level\":\"Exception\""));
                Assert.Contains(payloads, p => p.Contains("second failure"));
                // The Rollbar game object is destroyed so its settings do not reach later tests.
                rollbar.aEx_destroyGameObject();
            }
        }

        // The Rollbar check sends its two null reference errors while reporting is on.
        [Fact]
        public void rollbarCheckSendsTwoNullReferenceErrors()
        {
            var payloads = new List<string>();
            using (var server = new LocalHttpServer((path, body) => { lock (payloads) payloads.Add(Uri.UnescapeDataString(body.Replace('+', ' '))); return Tuple.Create(200, "{}"); })) {
                Rollbar.RollbarApi.instance(true).apiUrl = server.baseUrl;
                Rollbar.RollbarTest.testIfNullPointerErrorsAreSentCorrectlyToRollbar();
                Assert.True(EngineLoop.runUntil(() => server.requests == 2, 10));
                // Every payload that arrived must name NullReferenceException.
                Assert.All(payloads, p => Assert.Contains("NullReferenceException", p));
                Rollbar.RollbarApi.instance(false).aEx_destroyGameObject();
            }
        }
   
        // With no legacy storage root there is nothing to count or migrate; on iOS a
        // location service the user has not allowed counts as blocked.
        [Fact]
        public void legacyStorageAndLocationPermission()
        {
            // No legacy folder exists here, so the count is zero and migration reports success
            // without creating the app folder.
            Assert.Equal(0, global::RenraVo.SimpleUi.android.AndroidUtils.GetTotalFilesInOldZenterioFolder("MyApp"));
            Assert.True(global::RenraVo.SimpleUi.android.AndroidUtils.MigrateFilesIfNeeded("MyApp").Result);
            Assert.False(System.IO.Directory.Exists(Application.persistentDataPath + "/MyApp"));

            // On the default Windows platform the check gives false; switched to iOS it gives
            // true.
            Assert.False(global::RenraVo.SimpleUi.Utils.IsLocationPermissionBlocked());
            Application.platform = RuntimePlatform.IPhonePlayer;
            try {
                Assert.True(global::RenraVo.SimpleUi.Utils.IsLocationPermissionBlocked());
            } finally {
                Application.platform = RuntimePlatform.WindowsPlayer;
            }
        }
   
        // Both REST examples read the user the server answers with.
        [Fact]
        public void restExamplesReadTheUser()
        {
            // Only /v2/users/42 gets 200, so both examples must build the same path from usersApi
            // and the id.
            using (var server = new LocalHttpServer((path, body) => Tuple.Create(path == "/v2/users/42" ? 200 : 404, "{\"name\":\"Ann\"}"))) {
                global::RestExample.RestExample1.usersApi = server.baseUrl + "v2/users/";
                global::RestExample.RestExample2.usersApi = server.baseUrl + "v2/users/";
                string first = null, second = null;
                new global::RestExample.RestExample1().getUser("42", u => first = u.name);
                new global::RestExample.RestExample2().getUser("42", u => second = u.name);
                Assert.True(EngineLoop.runUntil(() => first != null && second != null, 10));
                Assert.Equal("Ann", first);
                Assert.Equal("Ann", second);
            }
        }
    }
}
