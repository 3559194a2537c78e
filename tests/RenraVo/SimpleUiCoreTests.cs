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
    /// <summary>
    /// Sharing the "UnityEngine scene" collection name with the other scene test classes makes
    /// xUnit run them one after another, never at the same time.
    /// </summary>
    [Collection("UnityEngine scene")]
    public class SimpleUiCoreTests
    {
        public SimpleUiCoreTests()
        {
            // xUnit creates a new instance for every test, so this reset runs before each one.
            EngineLoop.reset();
        }

        // A second screen hides the first; cancelling it shows the first again; cancelling
        // the last one quits the app.
        [Fact]
        public void screenHostKeepsABackStack()
        {
            var host = SimpleUiScreen.getOrAddScreen("TestHost");
            // Without this flag, the last cancel below would not set quitRequested, and the final
            // assert checks exactly that.
            host.killAppOnLastScreenClosed = true;
            host.show(new UiModifier((ui, f, t) => t.aEx_addChild(f.newText("A")), "A"));
            var uiA = host.getCurrentUi();
            Assert.False(host.hasPreviousScreen());

            host.show(new UiModifier((ui, f, t) => t.aEx_addChild(f.newText("B")), "B"));
            Assert.True(host.hasPreviousScreen());
            // Showing B deactivates A's UI object but keeps the reference alive, so it can be
            // checked and shown again later.
            Assert.False(uiA.activeSelf);
            Assert.Equal("B", host.getCurrentScreenAndUi().first.getScreenName());

            // The true result means B was closed; A becomes current and its UI becomes active
            // again.
            Assert.True(host.cancelAndCloseScreen());
            Assert.Equal("A", host.getCurrentScreenAndUi().first.getScreenName());
            Assert.True(uiA.activeSelf);

            // A is now the last screen, so the result is not checked; only the quit request is.
            host.cancelAndCloseScreen();
            Assert.True(EngineLoop.quitRequested);
        }

        // A cancel listener that refuses keeps the screen open.
        [Fact]
        public void cancelListenerCanKeepTheScreenOpen()
        {
            var host = SimpleUiScreen.getOrAddScreen("TestHost2");
            host.show(new UiModifier((ui, f, t) => { }, "A"));
            // A listener that returns false makes cancelAndCloseScreen return false and leaves B
            // as the current screen.
            host.show(new UiModifier((ui, f, t) => t.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () => false, "B"));
            Assert.False(host.cancelAndCloseScreen());
            Assert.Equal("B", host.getCurrentScreenAndUi().first.getScreenName());
        }

        // Clearing the history with the cancel logic stops at a last screen that cannot be closed,
        // asking that screen once.
        [Fact]
        public void clearHistoryWithCancelLogicStopsAtALastScreenThatStays()
        {
            var host = SimpleUiScreen.getOrAddScreen("TestHost3");
            host.lastScreenCanBeClosed = false;
            var asked = 0;
            // Because of ++asked == 1, the first ask agrees and any later ask refuses; asked
            // staying at 1 shows that A is asked exactly once.
            host.show(new UiModifier((ui, f, t) => t.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () => ++asked == 1, "A"));
            host.show(new UiModifier((ui, f, t) => { }, "B"));
            // B has no listener; the result of 1 and A remaining current show that only B was
            // taken off the stack.
            Assert.Equal(1, host.clearHistory(true));
            Assert.Equal(1, asked);
            Assert.Equal("A", host.getCurrentScreenAndUi().first.getScreenName());
        }

        // Views are bound by their UiInjectionLink ids; a click is broadcast with its id.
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

            // The map is built from the UiInjectionLink ids found under view.
            var map = view.createUiInjectionLinkMap();
            map.setupText("title", "Hi");
            Assert.Equal("Hi", title.GetComponent<Text>().text);

            var clicked = 0;
            string broadcastId = null;
            // The listener is registered with this as its owner, so the call below can remove it
            // from the static bus before other tests run.
            EventBus.AddEventListener<string, string>(this, "UiInject.BtnClick", (screen, id) => broadcastId = id);
            map.setupButton("ok", go => clicked++);
            // One click does two things: it runs the setupButton handler and it broadcasts
            // "UiInject.BtnClick" with the link's id.
            ok.GetComponent<Button>().onClick.Invoke();
            EventBus.RemoveAllEventListeners(this);
            Assert.Equal(1, clicked);
            Assert.Equal("ok", broadcastId);
            // An unknown id gives null instead of throwing.
            Assert.Null(map.getTargetComp<Text>("missing"));

            view.aEx_addChild(new GameObject("Ok2")).AddComponent<UiInjectionLink>().id = "ok";
            // A second link with the id "ok" makes building the map throw, so duplicate ids are
            // refused.
            Assert.ThrowsAny<Exception>(() => view.createUiInjectionLinkMap());
        }

        // A question dialog runs its ok action once; a second dialog reuses the same object.
        [Fact]
        public void dialogHelperQuestionRunsOkOnce()
        {
            var ok = 0;
#pragma warning disable 618
            // Warning 618 is the compiler's obsolete-member warning, turned off only around this
            // call.
            DialogHelper.showQuestion("Delete?", "Remove photo?", () => ok++, "Cancel", "Ok");
#pragma warning restore 618
            var dialog = GameObject.Find("UiDialog");
            // The ok button is found by its label, the last argument passed to showQuestion.
            var okButton = dialog.GetComponentsInChildren<Button>().First(b => b.GetComponentInChildren<Text>().text == "Ok");
            okButton.onClick.Invoke();
            Assert.Equal(1, ok);
#pragma warning disable 618
            DialogHelper.showInfo("Info", "Done");
#pragma warning restore 618
            // The info dialog is found as the same UiDialog object the question used.
            Assert.Same(dialog, GameObject.Find("UiDialog"));
        }

        // Plural forms of a locale table, and arguments filled in.
        [Fact]
        public void i18nPicksPluralForms()
        {
            var file = Path.Combine(Path.GetTempPath(), "i18n-" + Guid.NewGuid() + ".json");
            // "apples" has zero, one and other forms; "hi" is a plain string with one placeholder.
            File.WriteAllText(file, "{\"apples\":{\"zero\":\"no apples\",\"one\":\"one apple\",\"other\":\"{0} apples\"},\"hi\":\"Hello {0}\"}");
            var i18n = new I18n(new FileX(file));
            Assert.Equal("no apples", i18n.__("apples", 0));
            Assert.Equal("one apple", i18n.__("apples", 1));
            // A count of 5 picks the "other" form and fills {0}, giving "5 apples".
            Assert.Equal("5 apples", i18n.__("apples", 5));
            Assert.Equal("Hello Ann", i18n.__("hi", "Ann"));
            // A key missing from the table gives null.
            Assert.Null(i18n.__("missing"));
        }

        // A folder zipped and unzipped again; an entry pointing outside is refused.
        [Fact]
        public void zipHelperV2ZipsAndUnzips()
        {
            var root = new FileX(Path.Combine(Path.GetTempPath(), "zip-" + Guid.NewGuid())).createDir();
            var src = root.getChild("src").createDir();
            File.WriteAllText(src.getChild("a.txt").path, "A");
            File.WriteAllText(src.getChild("b.txt").path, "B");
            var zip = root.getChild("out.zip");
            Assert.True(ZipHelperV2.zipFolder(src, zip));
            // unzipV2 returns a task whose result is the destination folder.
            var dst = ZipHelperV2.unzipV2(zip, root.getChild("dst")).Result;
            Assert.Equal("A", File.ReadAllText(dst.getChild("a.txt").path));
            Assert.Equal("B", File.ReadAllText(dst.getChild("b.txt").path));

            var evil = root.getChild("evil.zip");
            using (var s = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(evil.path))) {
                // Extracted into dst2, this entry would land in root, one level up; the test
                // expects an exception and no file there.
                s.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("../evil.txt"));
                s.Write(new byte[] { 1 }, 0, 1);
            }
            Assert.ThrowsAny<Exception>(() => ZipHelperV2.unzipV2(evil, root.getChild("dst2")).Wait());
            Assert.False(File.Exists(root.getChild("evil.txt").path));
        }

        // An archive with folder entries unzips each file into its folder.
        [Fact]
        public void zipHelperV2UnzipsFolderEntries()
        {
            var root = new FileX(Path.Combine(Path.GetTempPath(), "zip-" + Guid.NewGuid())).createDir();
            var zip = root.getChild("dirs.zip");
            using (var s = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(zip.path))) {
                // The explicit folder entry comes before its file; the check below finds c.txt in
                // dst/sub.
                s.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("sub/"));
                s.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("sub/c.txt"));
                s.Write(new byte[] { (byte)'C' }, 0, 1);
            }
            var dst = ZipHelperV2.unzipV2(zip, root.getChild("dst")).Result;
            Assert.Equal("C", File.ReadAllText(Path.Combine(dst.path, "sub", "c.txt")));
        }

        // The TaskQueueV3Test3 scene awaits all its queued tasks.
        [Fact]
        public void taskQueueV3Test3SceneFinishesAllTasks()
        {
            var go = new GameObject("Test");
            // The object is made inactive first so that minMs and maxMs are set before the
            // component starts when the object is activated.
            go.SetActive(false);
            var test = go.AddComponent<Tests.Threading.TaskQueueV3Test3>();
            test.minMs = 10;
            test.maxMs = 30;
            go.SetActive(true);
            // The test passes only if runUntil returns true, meaning the finished counter reached
            // nrOfTasks within the given limit.
            Assert.True(EngineLoop.runUntil(() => test.finishedTasksCounter == test.nrOfTasks, 10));
        }
    }
}
