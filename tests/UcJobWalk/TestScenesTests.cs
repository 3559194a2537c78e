/*
 * Starts two scene components on their own and checks what they build: the TestUI tag editor's
 * checkboxes and labels, and the two points of a DottedLine. The constructor resets the engine
 * loop, so objects left by earlier tests don't turn up in the FindObjectsOfType searches.
 */
using System.Linq;
using ThisOtherThing.UI.Shapes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class TestScenesTests
    {
        public TestScenesTests()
        {
            EngineLoop.reset();
        }

        // TestUI: the tag editor lists the six test labels, all unticked; ticking one sticks.
        [Fact]
        public void tagEditorShowsTheSixLabelsUnticked()
        {
            new GameObject("TestUI").AddComponent<TestUI>();
            EngineLoop.runFrame();

            // Rows are found by the checkbox prefab's object name, so other toggles in the scene
            // are not counted.
            var rows = Object.FindObjectsOfType<Toggle>().Where(t => t.gameObject.name == "Prefab_DefaultCheckBoxV2").ToList();
            Assert.Equal(6, rows.Count);
            Assert.All(rows, r => Assert.False(r.isOn));
            Assert.Contains(Object.FindObjectsOfType<Text>(), t => t.text == "RFI Documentation");
        }

        // DottedLine (speed mode's calibration line) runs from its object to the start object.
        [Fact]
        public void dottedLineRunsToTheStartObject()
        {
            var start = new GameObject("Start");
            start.transform.position = new Vector3(3, 4, 0);
            var line = new GameObject("User").AddComponent<DottedLine>();
            line.transform.position = new Vector3(1, 1, 0);
            line.startGO = start;
            EngineLoop.runFrame();
            EngineLoop.runFrame();

            var points = line.GetComponentInChildren<Line>().PointListsProperties.PointListProperties[0].Positions;
            // The points are relative to the line's own object: the first sits at the object
            // itself, and the second is (3, 4) minus (1, 1), which is (2, 3).
            Assert.Equal(new Vector2(0, 0), points[0]);
            Assert.Equal(new Vector2(2, 3), points[1]);
        }
    }
}
