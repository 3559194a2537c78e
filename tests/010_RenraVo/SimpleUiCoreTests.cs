using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Localization;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.RenraVo
{
    [Collection("UnityEngine scene")]
    public class SimpleUiCoreTests
    {
        public SimpleUiCoreTests()
        {
            EngineLoop.reset();
        }

        // 010-01: a second screen hides the first; cancelling it shows the first again; cancelling
        // the last one quits the app.
        [Fact]
        public void screenHostKeepsABackStack()
        {
            var host = SimpleUiScreen.getOrAddScreen("TestHost");
            host.killAppOnLastScreenClosed = true;
            host.show(new UiModifier((ui, f, t) => t.aEx_addChild(f.newText("A")), "A"));
            var uiA = host.getCurrentUi();
            Assert.False(host.hasPreviousScreen());

            host.show(new UiModifier((ui, f, t) => t.aEx_addChild(f.newText("B")), "B"));
            Assert.True(host.hasPreviousScreen());
            Assert.False(uiA.activeSelf);
            Assert.Equal("B", host.getCurrentScreenAndUi().first.getScreenName());

            Assert.True(host.cancelAndCloseScreen());
            Assert.Equal("A", host.getCurrentScreenAndUi().first.getScreenName());
            Assert.True(uiA.activeSelf);

            host.cancelAndCloseScreen();
            Assert.True(EngineLoop.quitRequested);
        }

        // 010-01: a cancel listener that refuses keeps the screen open.
        [Fact]
        public void cancelListenerCanKeepTheScreenOpen()
        {
            var host = SimpleUiScreen.getOrAddScreen("TestHost2");
            host.show(new UiModifier((ui, f, t) => { }, "A"));
            host.show(new UiModifier((ui, f, t) => t.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () => false, "B"));
            Assert.False(host.cancelAndCloseScreen());
            Assert.Equal("B", host.getCurrentScreenAndUi().first.getScreenName());
        }

        // 010-03: views are bound by their UiInjectionLink ids; a click is broadcast with its id.
        [Fact]
        public void uiInjectionLinksBindTextsAndButtons()
        {
            var view = new GameObject("View");
            var title = view.aEx_addChild(new GameObject("Title"));
            title.AddComponent<Text>();
            title.AddComponent<UiInjectionLink>().id = "title";
            var ok = view.aEx_addChild(new GameObject("Ok"));
            ok.AddComponent<Button>();
            ok.AddComponent<UiInjectionLink>().id = "ok";

            var map = view.createUiInjectionLinkMap();
            map.setupText("title", "Hi");
            Assert.Equal("Hi", title.GetComponent<Text>().text);

            var clicked = 0;
            string broadcastId = null;
            EventBus.AddEventListener<string, string>(this, "UiInject.BtnClick", (screen, id) => broadcastId = id);
            map.setupButton("ok", go => clicked++);
            ok.GetComponent<Button>().onClick.Invoke();
            EventBus.RemoveAllEventListeners(this);
            Assert.Equal(1, clicked);
            Assert.Equal("ok", broadcastId);
            Assert.Null(map.getTargetComp<Text>("missing"));

            view.aEx_addChild(new GameObject("Ok2")).AddComponent<UiInjectionLink>().id = "ok";
            Assert.ThrowsAny<Exception>(() => view.createUiInjectionLinkMap());
        }

        // 010-06: a question dialog runs its ok action once; a second dialog reuses the same object.
        [Fact]
        public void dialogHelperQuestionRunsOkOnce()
        {
            var ok = 0;
#pragma warning disable 618
            DialogHelper.showQuestion("Delete?", "Remove photo?", () => ok++, "Cancel", "Ok");
#pragma warning restore 618
            var dialog = GameObject.Find("UiDialog");
            var okButton = dialog.GetComponentsInChildren<Button>().First(b => b.GetComponentInChildren<Text>().text == "Ok");
            okButton.onClick.Invoke();
            Assert.Equal(1, ok);
#pragma warning disable 618
            DialogHelper.showInfo("Info", "Done");
#pragma warning restore 618
            Assert.Same(dialog, GameObject.Find("UiDialog"));
        }

        // 010-11: plural forms of a locale table, and arguments filled in.
        [Fact]
        public void i18nPicksPluralForms()
        {
            var file = Path.Combine(Path.GetTempPath(), "i18n-" + Guid.NewGuid() + ".json");
            File.WriteAllText(file, "{\"apples\":{\"zero\":\"no apples\",\"one\":\"one apple\",\"other\":\"{0} apples\"},\"hi\":\"Hello {0}\"}");
            var i18n = new I18n(new FileX(file));
            Assert.Equal("no apples", i18n.__("apples", 0));
            Assert.Equal("one apple", i18n.__("apples", 1));
            Assert.Equal("5 apples", i18n.__("apples", 5));
            Assert.Equal("Hello Ann", i18n.__("hi", "Ann"));
            Assert.Null(i18n.__("missing"));
        }

        // EventBus: only listeners whose parameter types fit get the event; a destroyed target none.
        [Fact]
        public void eventBusCallsFittingListeners()
        {
            var target = new GameObject("Listener");
            var got = new List<string>();
            EventBus.AddEventListener<string>(target, "e1", s => got.Add("string " + s));
            EventBus.AddEventListener<int>(target, "e1", i => got.Add("int " + i));
            Assert.True(EventBus.Broadcast("e1", "x"));
            Assert.Equal(new[] { "string x" }, got);
            UnityEngine.Object.DestroyImmediate(target);
            Assert.False(EventBus.Broadcast("e1", "y"));
        }

        // MainThread: queued actions run in the next frame; one that throws does not stop the next.
        [Fact]
        public void mainThreadRunsQueuedActionsDespiteErrors()
        {
            MainThread.getInstance();
            var ran = 0;
            Task.Run(() => {
                MainThread.InvokeAsync(() => { throw new Exception("Crash"); });
                MainThread.InvokeAsync(() => ran++);
            }).Wait();
            Assert.True(EngineLoop.runUntil(() => ran == 1, 5));
        }

        // 010-36/37/39: TaskQueueV3 runs at most n at once, hands back each result, calls the
        // finish handler on the main thread, and an abort cancels what has not started.
        [Fact]
        public void taskQueueV3LimitsParallelismAndAborts()
        {
            MainThread.getInstance();
            var q = new TaskQueueV3<int>(2);
            var running = 0;
            var maxRunning = 0;
            var finished = 0;
            q.OnFinishedLastTask = () => finished++;
            var tasks = Enumerable.Range(0, 6).Select(i => q.addTask(() => {
                var now = Interlocked.Increment(ref running);
                lock (q) maxRunning = Math.Max(maxRunning, now);
                Thread.Sleep(50);
                Interlocked.Decrement(ref running);
                return i;
            })).ToList();
            Assert.Equal(Enumerable.Range(0, 6), Task.WhenAll(tasks).Result);
            Assert.True(maxRunning <= 2);
            Assert.True(EngineLoop.runUntil(() => finished == 1, 5));

            var q2 = new TaskQueueV3<bool>(1);
            var started = new ManualResetEventSlim();
            var first = q2.addTask(() => { started.Set(); Thread.Sleep(200); return true; });
            var second = q2.addTask(() => true);
            Assert.True(started.Wait(5000));
            q2.AbortAndCancelAllTasks();
            Assert.True(first.Result);
            Assert.ThrowsAny<Exception>(() => second.Wait());
            EngineLoop.runFramesFor(0.2f);
            Assert.Equal(0, q2.getNotCompletedTasksCount());
        }

        // 010-43: tasks added under a key while one is waiting are merged into it.
        [Fact]
        public void delayedTaskExecutorMergesTasksOfAKey()
        {
            var runs = 0;
            var key = "test-" + Guid.NewGuid();
            Assert.True(DelayedTaskExecutor.instance().addDelayedTask(key, 100, () => Interlocked.Increment(ref runs)));
            for (var i = 0; i < 10; i++) {
                Assert.False(DelayedTaskExecutor.instance().addDelayedTask(key, 100, () => Interlocked.Increment(ref runs)));
            }
            Thread.Sleep(400);
            Assert.Equal(1, runs);
            Assert.True(DelayedTaskExecutor.instance().addDelayedTask(key, 10, () => Interlocked.Increment(ref runs)));
        }

        // 010-24: a folder zipped and unzipped again; an entry pointing outside is refused.
        [Fact]
        public void zipHelperV2ZipsAndUnzips()
        {
            var root = new FileX(Path.Combine(Path.GetTempPath(), "zip-" + Guid.NewGuid())).createDir();
            var src = root.getChild("src").createDir();
            File.WriteAllText(src.getChild("a.txt").path, "A");
            File.WriteAllText(src.getChild("b.txt").path, "B");
            var zip = root.getChild("out.zip");
            Assert.True(ZipHelperV2.zipFolder(src, zip));
            var dst = ZipHelperV2.unzipV2(zip, root.getChild("dst")).Result;
            Assert.Equal("A", File.ReadAllText(dst.getChild("a.txt").path));
            Assert.Equal("B", File.ReadAllText(dst.getChild("b.txt").path));

            var evil = root.getChild("evil.zip");
            using (var s = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(evil.path))) {
                s.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("../evil.txt"));
                s.Write(new byte[] { 1 }, 0, 1);
            }
            Assert.ThrowsAny<Exception>(() => ZipHelperV2.unzipV2(evil, root.getChild("dst2")).Wait());
            Assert.False(File.Exists(root.getChild("evil.txt").path));
        }

        // 010-37: the TaskQueueV3Test3 scene awaits all its queued tasks.
        [Fact]
        public void taskQueueV3Test3SceneFinishesAllTasks()
        {
            var go = new GameObject("Test");
            go.SetActive(false);
            var test = go.AddComponent<Tests.Threading.TaskQueueV3Test3>();
            test.minMs = 10;
            test.maxMs = 30;
            go.SetActive(true);
            Assert.True(EngineLoop.runUntil(() => test.finishedTasksCounter == test.nrOfTasks, 10));
        }
    }
}
