/*
 * Drives the upload form through the engine loop. It resets the scene, shows the form on the main
 * screen and runs one frame to build it. It then types the fields, sets the unit dropdown, checks
 * a warning and presses upload. The form's callback captures the created project for the checks.
 */
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using Tests.HoloViewer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.UcHoloplayer
{
    [Collection("UnityEngine scene")]
    public class NewProjectFormTests
    {
        [Fact]
        public void anAreaInSquareMetresIsStoredInSquareFeet()
        {
            EngineLoop.reset();
            Project created = null;
            SimpleUiScreen.getOrAddScreen("MainScreen").show(new UploadProjectUIV2(p => created = p));
            EngineLoop.runFrame();

            ViewerUi.type("input-projName", "Tour A");
            ViewerUi.find("ddWrapper").GetComponentInChildren<Dropdown>().value = 1;
            ViewerUi.type("input-projArea", "abc");
            // A non-numeric area shows its warning as soon as it is typed, before any click.
            Assert.Contains("Please enter a valid project area", ViewerUi.texts());
            ViewerUi.type("input-projArea", "100");
            ViewerUi.type("input-projAddress", "Street 1");
            ViewerUi.click("button-upload");

            // The callback may come on a later frame, so frames run until it has fired, with a
            // limit of 10.
            Assert.True(EngineLoop.runUntil(() => created != null, 10));
            Assert.Equal("Tour A", created.name);
            // The 100 typed with dropdown entry 1 is stored as 1076, about 10.76 square feet per
            // square metre.
            Assert.Equal(1076, created.sqrftUse);
            // Deletes the created project's folder so it does not remain after the test.
            created.getProjectFolder(true).delete();
        }
    }
}
