/*
 * Starts each JobWalk test scene component on a fresh object and drives the buttons it shows by
 * their labels. start resets the engine loop and gets the MainThread instance before the component
 * is added. It then runs frames so the scene can build its screens. Opened pages and mails are
 * read from console output through SidebarAndSettingsTests.opened. The file browser test writes
 * two PDFs into the browser's folder and deletes them in a finally block, so a failed assertion
 * does not leave them for later tests.
 */
using System;
using System.IO;
using Assets.Scripts.UcJobWalk.UI;
using RenraVo.SimpleUi.Util;
using Tests.HoloViewer;
using UcJobWalk;
using UcJobWalk.UI.Tests;
using UcJobWalk.UI.Ui1SidebarTests;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.UcJobWalk
{
    /// <summary>
    /// The JobWalk test scenes, started by class name as the Player starts them.
    /// </summary>
    [Collection("UnityEngine scene")]
    public class TestScreensTests : IDisposable
    {
        public void Dispose()
        {
            EngineLoop.reset();
        }

        private static void start<T>() where T : MonoBehaviour
        {
            EngineLoop.reset();
            MainThread.getInstance();
            new GameObject(typeof(T).Name).AddComponent<T>();
            EngineLoop.runFramesFor(0.2f);
        }

        [Fact]
        public void projectListSceneOpensTheProjectMenuForItsDummyProject()
        {
            start<Ui2ProjectListTest>();

            ViewerUi.clickLabel("Test PopupProjListJwa");
            EngineLoop.runFrame();

            // The project menu's name field must show the dummy project's name.
            Assert.Equal("bluub", ViewerUi.find("ProjectName-InputField").GetComponent<InputField>().text);
        }

        [Fact]
        public void projectListSceneListsItsDummyLocalProjects()
        {
            start<Ui2ProjectListTest>();

            ViewerUi.clickLabel("Test ListUiItemForLocalProject");
            EngineLoop.runFramesFor(0.2f);

            Assert.Contains("Project 19", ViewerUi.texts());
        }

        [Fact]
        public void sidebarSceneShowsTheCameraNotCompatibleWarning()
        {
            start<Ui1SidebarTest>();

            ViewerUi.clickLabel("Show ContinuousMode Warning Screen <> Camera not compatible");
            EngineLoop.runFrame();

            Assert.Contains("Camera not compatible", ViewerUi.texts());
        }

        [Fact]
        public void slidePasswordScreenHandsOnTheConfirmedPassword()
        {
            start<TestHelperForUploadProjectUI>();
            ViewerUi.clickLabel("show SlidePassword Config UI");
            EngineLoop.runFrame();

            // The password and its confirmation match, and the value the screen hands on must
            // appear as Password=abc.
            ViewerUi.type("enterPass", "abc");
            ViewerUi.type("confirmPass", "abc");
            ViewerUi.click("Button:Save");
            EngineLoop.runFrame();

            Assert.Contains("Password=abc", ViewerUi.texts());
        }

        [Fact]
        public void upgradingAnUnlistedProjectOpensThePricingPage()
        {
            start<TestHelperForUploadProjectUI>();
            ViewerUi.clickLabel("show UnlistedUpgradeUI");
            EngineLoop.runFrame();
            Assert.Contains("Project name: bluuuub", ViewerUi.texts());

            var page = SidebarAndSettingsTests.opened(() => ViewerUi.click("button-upgrade"));

            Assert.Contains(global::UcHoloplayer.Constants.pricingPageUrl, page);
        }

        [Fact]
        public void withoutAPlanTheUserAsksForAQuoteByMail()
        {
            start<TestHelperForUploadProjectUI>();
            ViewerUi.clickLabel("show BasicUpgradeUI");
            EngineLoop.runFrame();

            var mail = SidebarAndSettingsTests.opened(() => ViewerUi.click("button-contact-us"));

            Assert.Contains("Request%20for%20a%20quote", mail);
        }

        [Fact]
        public void fileBrowserSceneCountsTwoMarkedFilesInItsFooter()
        {
            // The folder is fetched with the same arguments that both the writes and the deletes
            // below use.
            var folder = IO.getFolderForUserFriendlyInteraction(null, false, true);
            File.WriteAllText(folder.getChild("t020b-a.pdf").path, "%PDF-1.4");
            File.WriteAllText(folder.getChild("t020b-b.pdf").path, "%PDF-1.4");
            try
            {
                start<TestFileBrowserUI>();

                ViewerUi.clickLabel("t020b-a.pdf");
                // With one file marked the footer uses the singular; after the second mark it uses
                // the plural.
                Assert.Contains("IMPORT 1 FILE AS SHEET", ViewerUi.texts());
                ViewerUi.clickLabel("t020b-b.pdf");

                Assert.Contains("IMPORT 2 FILES AS SHEETS", ViewerUi.texts());
            }
            finally
            {
                File.Delete(folder.getChild("t020b-a.pdf").path);
                File.Delete(folder.getChild("t020b-b.pdf").path);
            }
        }
    }
}
