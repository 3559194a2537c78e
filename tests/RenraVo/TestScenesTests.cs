using System;
using System.Collections.Generic;
using System.Linq;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Xunit;

namespace Tests.RenraVo
{
    /// Collects what is logged (from any thread) while it lives.
    sealed class LogCapture : IDisposable
    {
        private readonly List<string> lines = new List<string>();

        public LogCapture() { Application.logMessageReceivedThreaded += onLog; }

        private void onLog(string condition, string stackTrace, LogType type) { lock (lines) lines.Add(condition); }

        public int count(string text) { lock (lines) return lines.Count(l => l.Contains(text)); }

        public override string ToString() { lock (lines) return string.Join("\n", lines); }

        public void Dispose() { Application.logMessageReceivedThreaded -= onLog; }
    }

    /// The RenraVo test scenes, each started as the Player starts them: by class name, in a scene,
    /// with some of their Inspector values set.
    [Collection("UnityEngine scene")]
    public class TestScenesTests
    {
        public TestScenesTests()
        {
            EngineLoop.reset();
            MainThread.getInstance();
            // Scenes block pool threads on purpose (sleeps, waiting consumers); enough threads
            // from the start keep one scene's leftovers from delaying the next.
            System.Threading.ThreadPool.GetMinThreads(out _, out var io);
            System.Threading.ThreadPool.SetMinThreads(256, io);
        }

        static Component startScene(string className, params (string name, object value)[] inspectorValues)
        {
            var go = new GameObject(className);
            go.SetActive(false);
            var scene = go.AddComponent(typeof(MainThread).Assembly.GetTypes().First(t => t.Name == className));
            foreach (var (name, value) in inspectorValues) {
                scene.GetType().GetField(name).SetValue(scene, value);
            }
            go.SetActive(true);
            return scene;
        }

        static int counter(Component scene, string name)
        {
            return (int)scene.GetType().GetField(name).GetValue(scene);
        }

        // The barrier starts a second batch; the finish handler fires and nothing fails.
        [Fact]
        public void taskQueueV2BarrierStartsASecondBatch()
        {
            var scene = startScene("TaskQueueV2Test2");
            Assert.True(EngineLoop.runUntil(() => counter(scene, "lastTaskCounter") == 1, 30));
            EngineLoop.runFramesFor(0.3f);
            Assert.Equal(1, counter(scene, "lastTaskCounter"));
        }

        // The replaced finish handler fires exactly once, the first one never.
        [Fact]
        public void taskQueueV2FinishHandlerFiresOnce()
        {
            using (var log = new LogCapture()) {
                // One consumer, as the scene ships: with three, a consumer waiting for a first task can miss
                // every task to the others and hold the barriers (TaskQueueV2's race, not this job's).
                var scene = startScene("TaskQueueV2Test3", ("additionalTaskCount", 5));
                Assert.True(EngineLoop.runUntil(() => counter(scene, "lastTaskCounter") == 1, 30), log.ToString());
                EngineLoop.runFramesFor(0.3f);
                Assert.Equal(1, counter(scene, "lastTaskCounter"));
                Assert.Equal(0, log.count("Should never be called"));
            }
        }

        // 4 chains of 3 sequential queues on one scheduler finish 12 queues.
        [Fact]
        public void taskQueueV2ChainsFinishEveryQueue()
        {
            var scene = startScene("TaskQueueV2Test4", ("nrOfSequentialQueues", 3));
            Assert.True(EngineLoop.runUntil(() => counter(scene, "lastTaskCounter") == 12, 30));
        }

        // With random early starts and barriers every chain still finishes.
        [Fact]
        public void taskQueueV2RandomStartsAndBarriersFinish()
        {
            var scene = startScene("TaskQueueV2Test5");
            Assert.True(EngineLoop.runUntil(() => counter(scene, "lastTaskCounter") == 4, 30));
        }

        // The simple run, then the run whose finish handler is replaced twice.
        [Fact]
        public void taskQueueV3ReplacedFinishHandler()
        {
            using (var log = new LogCapture()) {
                var scene = startScene("TaskQueueV3Test", ("minMs", 5), ("maxMs", 20));
                Assert.True(EngineLoop.runUntil(() => counter(scene, "finishedTasksCounter") == 21, 30));
                Assert.Equal(0, log.count("This should never be called"));
            }
        }

        // Chained V3 queues on a shared scheduler with random awaits: every queue
        // reports its end (once more for each pause in which it ran empty).
        [Fact]
        public void taskQueueV3ChainsFinish()
        {
            var scene = startScene("TaskQueueV3Test5");
            Assert.True(EngineLoop.runUntil(() => counter(scene, "lastTaskCounter") >= 4, 30));
        }

        // A task of the second queue aborts the first queue.
        [Fact]
        public void taskQueueV3AbortFromAnotherQueue()
        {
            using (var log = new LogCapture()) {
                startScene("TaskQueueV3Test6", ("minMs", 100), ("maxMs", 101));
                Assert.True(EngineLoop.runUntil(() => log.count("Task1 is not available anymore - Test ok") > 0, 30));
                Assert.Equal(0, log.count("Should never reach the OnFinishedLastTask of the first queue"));
            }
        }

        // Async background tasks with an internet check all finish.
        [Fact]
        public void taskQueueV3BackgroundTasksFinish()
        {
            using (var log = new LogCapture()) {
                startScene("TaskQueueV3Test7");
                Assert.True(EngineLoop.runUntil(() => log.count("Task.WhenAll finished") > 0 && log.count("OnFinishedLastTask") > 0, 30));
            }
        }

        // Ten tasks, at most five at once, then the finish event.
        [Fact]
        public void futureQueueRunsAllTasksAndFinishes()
        {
            var scene = startScene("FutureQueueTest1", ("minMs", 5), ("maxMs", 20));
            Assert.True(EngineLoop.runUntil(() => counter(scene, "finishedTasksCounter") == 11, 30));
        }

        // Insert order, chained queues and failing tasks: no failed task counts as done.
        [Fact]
        public void futureQueueFailuresDoNotReachSuccess()
        {
            using (var log = new LogCapture()) {
                startScene("FutureQueueTest2", ("iterations_run_testChainedFutureQueues", 5));
                EngineLoop.runFramesFor(2f);
                Assert.Equal(0, log.count("done successfully"));
            }
        }

        // Crashes inside queued main-thread actions are all logged and frames go on.
        [Fact]
        public void mainThreadSurvivesCrashes()
        {
            using (var log = new LogCapture()) {
                startScene("MainThreadTests");
                Assert.True(EngineLoop.runUntil(() => Enumerable.Range(1, 4).All(i => log.count("Crash " + i) > 0), 30));
            }
        }

        // The simple thread pool reports the end once.
        [Fact]
        public void threadPoolReportsTheEndOnce()
        {
            using (var log = new LogCapture()) {
                startScene("ThreadPoolTest1", ("minMs", 1), ("maxMs", 5));
                Assert.True(EngineLoop.runUntil(() => log.count("All tasks done") > 0, 30));
                EngineLoop.runFramesFor(0.3f);
                Assert.Equal(1, log.count("All tasks done"));
            }
        }

        // The last finish handler of the thread queue shows its toast.
        [Fact]
        public void threadQueueShowsTheFinishToast()
        {
            using (var log = new LogCapture()) {
                startScene("ThreadPoolTest2", ("minMs", 1), ("maxMs", 5));
                Assert.True(EngineLoop.runUntil(() => log.count("Toast: OnFinishedLastTask with finishedTasksCounter=200") > 0, 30));
                Assert.Equal(0, log.count("This should never be called"));
            }
        }

        // The DelayedTaskExecutorTests scene: of the ten adds made at once for one key and
        // the one made while they wait, only one runs.
        [Fact]
        public void delayedTaskSceneRunsOneOfTheMergedTasks()
        {
            using (var log = new LogCapture()) {
                startScene("DelayedTaskExecutorTests");
                Assert.True(EngineLoop.runUntil(() => log.count("Executed second action") > 0, 20), log.ToString());
                EngineLoop.runFramesFor(1f);
                Assert.Equal(1, log.count("starting second action"));
            }
        }

        // The demo screen's button shows a toast; disabling the singletons container is
        // reported.
        [Fact]
        public void toastSceneShowsAToastAndWatchesTheContainer()
        {
            using (var log = new LogCapture()) {
                startScene("ToastOnEnable");
                var button = UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Button>().First(b => b.name == "Button:start toast!");
                button.onClick.Invoke();
                Assert.Equal(1, log.count("Toast: blub blub"));
                Assert.NotNull(GameObject.Find("Toast"));

                Singleton.getSingletonsMasterGo().SetActive(false);
                Assert.Equal(1, log.count("singletonsContainer was DISABLED!"));
                Singleton.getSingletonsMasterGo().SetActive(true);
            }
        }

        // Without the device's .holo file the zip screen says so in a toast.
        [Fact]
        public void zipSceneReportsAMissingArchive()
        {
            using (var log = new LogCapture()) {
                startScene("ZipAndroidTestScene");
                Assert.True(EngineLoop.runUntil(() => log.count("Toast: File doesn't exists=/storage/emulated/0/6654662603177984.holo") == 1, 5));
                Assert.NotNull(UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Button>().FirstOrDefault(b => b.name == "Button:unzip using Ionic lib"));
            }
        }
   
        // A download that takes longer than the 1 s timeout ends with an error, though its
        // data keeps coming (the timeout is for the whole request).
        [Fact]
        public void downloadIsAbortedByItsTimeout()
        {
            using (var server = new LocalHttpServer((path, body) => Tuple.Create(200, "")))
            using (var log = new LogCapture()) {
                server.addHeaders = (path, body, response) => {
                    try {
                        for (int i = 0; i < 40; i++) {
                            response.OutputStream.Write(new byte[1024], 0, 1024);
                            response.OutputStream.Flush();
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                    catch (Exception) { } // the client hung up
                };
                var watch = System.Diagnostics.Stopwatch.StartNew();
                startScene("TimeoutTest", ("url", server.baseUrl + "512MB.zip"));
                Assert.True(EngineLoop.runUntil(() => log.count("imeout") > 0 || log.count("abort") > 0, 10), log.ToString());
                Assert.InRange(watch.ElapsedMilliseconds, 900, 3500);
            }
        }
    }
}
