/*
 * Drives the offline project list through its UI in a fresh scene. One test checks that a name
 * search narrows the shown projects. The other checks that the footer's Open Project button still
 * has its caption after its start-up animation. Both tests reset the frame loop, build the list on
 * a new HoloViewer object and read the screen only through ViewerUi.
 */
using System.Linq;
using CaldaDor.DataModel;
using EltaZo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZentaFen;

namespace Tests.HoloViewer
{
    [Collection("UnityEngine scene")]
    public class OfflineProjectsListTests
    {
        [Fact]
        public void theSearchOfMyOfflineProjectsKeepsTheProjectsWhoseNameHoldsIt()
        {
            EngineLoop.reset();
            ProjectStatusManager.getTours();
            try
            {
                ProjectStatusManager.addOrReplaceProject(new Project { id = "h018-site", name = "Site North" });
                ProjectStatusManager.addOrReplaceProject(new Project { id = "h018-office", name = "Office Tower" });
                global::RenraVo.SimpleUi.Util.MainThread.getInstance();
                new GameObject("HoloViewer").AddComponent<ALProjectsCRUDList>();
                EngineLoop.runFramesFor(0.2f);
                Assert.Contains("My Offline Projects", ViewerUi.texts());
                Assert.Contains("Office Tower", ViewerUi.texts());

                ViewerUi.click("button-search");
                var search = ViewerUi.find("title").GetComponent<InputField>();
                // Upper-case text matching "Site North" shows that the search ignores case.
                search.text = "SITE";
                EngineLoop.runFramesFor(0.2f);

                Assert.Contains("Site North", ViewerUi.texts());
                Assert.DoesNotContain("Office Tower", ViewerUi.texts());
                search.text = "";
                EngineLoop.runFramesFor(0.2f);
            }
            finally
            {
                // Removes every project this class added, found by the h018- id prefix; the null
                // check skips entries that have no id.
                ProjectStatusManager.getTours().RemoveAll(pair => pair.first.id != null && pair.first.id.StartsWith("h018-"));
            }
        }

        // The footer's Open Project keeps its icon and caption once their fade-in has ended: the user taps it by its caption.
        [Fact]
        public void theFootersOpenProjectKeepsItsCaptionAfterItsFadeIn()
        {
            EngineLoop.reset();
            global::RenraVo.SimpleUi.Util.MainThread.getInstance();
            new GameObject("HoloViewer").AddComponent<ALProjectsCRUDList>();
            // Two seconds of frames let the footer's fade-in end before the caption is looked up.
            EngineLoop.runFramesFor(2f);

            // First throws when no active object carries that caption, so a caption hidden after
            // the fade-in fails the test here.
            var caption = ViewerUi.active().Select(g => g.GetComponent<Text>()).First(t => t != null && t.text == "Open Project");
            Assert.NotNull(caption.GetComponentInParent<Button>());
        }
    }
}
