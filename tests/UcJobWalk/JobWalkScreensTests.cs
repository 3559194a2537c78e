using System;
using System.Collections.Generic;
using System.Linq;
using CaldaDor.DataModel;
using GalroLia;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using UcJobWalk;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class JobWalkScreensTests
    {
        public JobWalkScreensTests()
        {
            EngineLoop.reset();
            MainThread.getInstance();
        }

        static Button button(string name)
        {
            return Object.FindObjectsOfType<Button>().Single(b => b.name == name);
        }

        // The settings show the stored countdown; choosing 5 s and Save stores what the walk reads.
        [Fact]
        public void spotWalkSettingsSaveTheChosenCountdown()
        {
            SpotSettingsPrefs.autoWalkCountdownSeconds = 15;
            SpotSettingsPrefs.autoWalkActionAtTheEnd = 0;
            SimpleUiScreen.getOrAddScreen("SpotHost").show(new SpotWalkSettingsUI());
            EngineLoop.runFrame();
            var timer = Object.FindObjectsOfType<Dropdown>().Single(d => d.name == "TimerDropDown");
            var action = Object.FindObjectsOfType<Dropdown>().Single(d => d.name == "ActionsDropDown");
            Assert.Equal(2, timer.value);
            Assert.Equal(1, action.value);

            timer.value = 0;
            button("SaveButton").onClick.Invoke();

            Assert.Equal(5, SpotSettingsPrefs.autoWalkCountdownSeconds);
            Assert.Equal(0, SpotSettingsPrefs.autoWalkActionAtTheEnd);
        }

        // The disconnect step hands its screen to the caller on OK; off a phone the Wi-Fi
        // settings button is hidden and the third placeholder fills its place.
        [Fact]
        public void disconnectThetaWifiStepReportsOk()
        {
            SimpleUiScreen done = null;
            var host = SimpleUiScreen.getOrAddScreen("WifiHost");
            host.show(new StepDisconnectThetaWifiV2(ui => done = ui));
            EngineLoop.runFrame();
            Assert.Empty(Object.FindObjectsOfType<Button>().Where(b => b.name == "WifiSettingsButton"));
            Assert.NotNull(GameObject.Find("Placeholder3"));

            button("OkButton").onClick.Invoke();

            Assert.Same(host, done);
        }

        // Every "MigrationAndroidFiles" event counts one migrated file (3 of 8 = 37.5 %).
        [Fact]
        public void migrationScreenCountsMigratedFiles()
        {
            SimpleUiScreen.getOrAddScreen("MigrationHost").show(new AndroidMigrationDataUIScreen(8));
            EngineLoop.runFrame();
            var text = GameObject.Find("Value").GetComponent<Text>();
            Assert.Equal("Migrating... 0/8 files", text.text);

            for (int i = 0; i < 3; i++) EventBus.Broadcast("MigrationAndroidFiles", 1);

            Assert.StartsWith("Migrating... 37" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "5%", text.text);
            Assert.EndsWith("3 / 8 files", text.text);
        }

        // The assignee search filters the project's users by any word of the name or by the
        // mail; the first row is the "as of last save" note.
        [Fact]
        public void markupAssigneeSearchFiltersTheProjectUsers()
        {
            var project = new Project { projectFileName = "markup-" + Guid.NewGuid() };
            bool saved = false;
            project.SaveUserListToJson(new List<User> {
                new User { name = "Anna Berg", userId = "1", mail = "anna@site.test" },
                new User { name = "Tom Lee", userId = "2", mail = "tom@site.test" },
                new User { name = "Ivo Kral", userId = "3", mail = "ivo@hanse.test" } }, ok => saved = ok);
            Assert.True(EngineLoop.runUntil(() => saved, 5));
            var model = new MarkupModel(new Node(), project, 0, true);

            var found = model.Search("an").Result.objects;

            Assert.Null(found[0].name);
            Assert.Equal(new[] { "1", "3" }, found.Skip(1).Select(u => u.userId));
            Assert.Empty(model.Search("").Result.objects);
        }

        // A markup assigned to a user no longer in the project's list opens with no assignee.
        [Fact]
        public void aMarkupWhoseAssigneeLeftTheProjectOpensWithNoAssignee()
        {
            var project = new Project { projectFileName = "markup-" + Guid.NewGuid() };
            bool saved = false;
            project.SaveUserListToJson(new List<User> { new User { name = "Anna Berg", userId = "1" } }, ok => saved = ok);
            Assert.True(EngineLoop.runUntil(() => saved, 5));
            var node = new Node { markupData = new MarkupData { assignee = new MarkupAssigne { id = "2" } } };

            Assert.Null(new MarkupModel(node, project, 0, false).selectedUser);
        }

        // Two markups saved one right after the other, off the main thread, both stay in the
        // project's markup list.
        [Fact]
        public void twoMarkupsSavedInARowBothStayInTheMarkupList()
        {
            var project = new Project { projectFileName = "markup-" + Guid.NewGuid() };
            global::UcHoloplayer.UI.UserManager.InstanceV2(this).loggedInUser = new HoloUser { userId = "1" };
            var a = new Node { modelGUID = "a", markupData = new MarkupData { isMarkup = true } };
            var b = new Node { modelGUID = "b", markupData = new MarkupData { isMarkup = true } };

            var saves = System.Threading.Tasks.Task.Run(() => new[] { a.SaveMarkupDataDictToJson(project, 0), b.SaveMarkupDataDictToJson(project, 0) }).Result;

            Assert.True(EngineLoop.runUntil(() => saves.All(t => t.IsCompleted), 5));
            Assert.Equal(new[] { "0+a", "0+b" }, ZentaFen.NotificationUtils.GetMarkupPayloads(project).Keys.OrderBy(k => k));
        }
    }
}
