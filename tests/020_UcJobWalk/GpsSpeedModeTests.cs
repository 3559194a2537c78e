using System.IO;
using System.Linq;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZentaFen;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class GpsSpeedModeTests
    {
        public GpsSpeedModeTests()
        {
            EngineLoop.reset();
        }

        private static GameObject shown(string name) =>
            Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        // E5: a geo-referenced sheet in a project with the GPS plan shows the GPS toggle; switching
        // it on puts the user marker on the sheet and opens the GPS bar, waiting for a first fix.
        [Fact]
        public void gpsToggleOnAGeoSheetOpensTheGpsBar()
        {
            var picture = Path.Combine(Resources.appRoot, "020_UcJobWalk/src/StreamingAssets/UcJobWalk/Test360Camera/360mock.jpg");
            var corners = new[] { new Vector2(47.37f, 8.54f), new Vector2(47.37f, 8.55f), new Vector2(47.36f, 8.55f), new Vector2(47.36f, 8.54f) };
            TourManager.newProject(new FileX(picture), out Project project, "Site map", corners);
            project.features = new ProjectFeatures { jwa_capture_gps = new ProjectFeature { enabled = true } };
            DogWalkTests.openSheet(project);

            shown("LocationButton").GetComponent<Toggle>().isOn = true;

            Assert.NotNull(shown("User Position"));
            Assert.Contains(Object.FindObjectsOfType<Text>(), t => t.text.EndsWith("Loading accuracy..."));
        }

        // E6: without AR support the speed-mode toggle stays hidden.
        [Fact]
        public void speedModeToggleIsHiddenWithoutAr()
        {
            DogWalkTests.openSheet(DogWalkTests.newProject());
            Assert.Null(shown("ARToggle"));
            Assert.NotNull(shown("VideoModeButton"));
        }
    }
}
