/*
 * Registers a project whose id starts with h018- and gives it a folder holding slides.json. The
 * test then opens the offline viewer's main screen and clicks the project row's last click
 * handler. It checks that both the folder and the caption are gone. The screen type is looked up
 * by name in the assembly that holds AfterLifeHelper and created through Activator. The finally
 * block removes every h018- project from the status list, so tests sharing the collection don't
 * see it.
 */
using System;
using System.IO;
using System.Linq;
using CaldaDor.DataModel;
using EltaZo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZentaFen;

namespace Tests.HoloViewer
{
    [Collection("UnityEngine scene")]
    public class OfflineProjectsDeleteTests
    {
        [Fact]
        public void deletingAnOfflineProjectRemovesItsFolderAndItsRow()
        {
            EngineLoop.reset();
            ProjectStatusManager.getTours();
            try
            {
                var proj = new Project { id = "h018-delete", name = "Plan Delete" };
                ProjectStatusManager.addOrReplaceProject(proj);
                // The next line writes into this folder, so the folder must exist after
                // getProjectFolder(true).
                var folder = proj.getProjectFolder(true).path;
                File.WriteAllText(Path.Combine(folder, "slides.json"), "{}");
                MainThread.getInstance();
                var ui = SimpleUiScreen.getOrAddScreen("MainScreen");
                // If the type name stops matching, Assembly.GetType returns null and
                // Activator.CreateInstance throws ArgumentNullException.
                ui.show((UiScreen)Activator.CreateInstance(typeof(AfterLifeHelper).Assembly.GetType("UcHoloplayer.OfflineViewerMainScreenUI")));
                EngineLoop.runFramesFor(0.2f);
                Assert.Contains("Plan Delete", ViewerUi.texts());

                // The row on the screen: its caption shares a parent with the row's delete icon.
                var row = ViewerUi.active().Where(g => g.GetComponent<Text>()?.text == "Plan Delete")
                    .Select(g => g.transform.parent?.parent).First(r => r != null && r.GetComponentsInChildren<IPointerClickHandler>().Any());
                // This takes the last click handler in the row's hierarchy order, so the delete
                // icon has to stay the row's last clickable child.
                ViewerUi.click(row.GetComponentsInChildren<IPointerClickHandler>().Cast<Component>().Last().gameObject);
                EngineLoop.runFramesFor(0.2f);

                Assert.False(Directory.Exists(folder));
                Assert.DoesNotContain("Plan Delete", ViewerUi.texts());
            }
            finally
            {
                // Removal runs even when an assertion fails, and it matches on the id prefix, so
                // nothing this test added is left behind.
                ProjectStatusManager.getTours().RemoveAll(pair => pair.first.id != null && pair.first.id.StartsWith("h018-"));
            }
        }
    }
}
