using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Tests.HoloViewer;
using Xunit;

namespace Tests.BraneVio
{
    /// <summary>
    /// What the user does on the uploader's alignment screens.
    /// </summary>
    static class UploaderUi
    {
        /// <summary>
        /// Marks a point (fractions of the sheet from its bottom left) on the sheet of the current
        /// two-point step, once the sheet is loaded, and goes to the next step.
        /// </summary>
        public static void markPointAndGoOn(float x, float y)
        {
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("SoftwareFloorplan")?.GetComponent<Image>().sprite != null, 10));
            var sheet = ViewerUi.find("SoftwareFloorplan");
            var rect = sheet.GetComponent<RectTransform>();
            var onScreen = rect.TransformPoint(new Vector3(rect.rect.xMin + x * rect.rect.width, rect.rect.yMin + y * rect.rect.height, 0));
            ExecuteEvents.Execute<IPointerClickHandler>(sheet, new PointerEventData(EventSystem.current) { position = onScreen, pointerPress = sheet },
                ExecuteEvents.pointerClickHandler);
            var next = ViewerUi.find("button-next");
            ViewerUi.click(next);
            Assert.True(EngineLoop.runUntil(() => !next.activeInHierarchy, 10));
        }

        /// <summary>
        /// Marks the two pairs of the two-point alignment: the plugin's sheet points run along x, the
        /// project sheet's along y, so the overlay turns the project sheet by -90 degrees.
        /// </summary>
        public static void markBothPointPairs()
        {
            markPointAndGoOn(0.2f, 0.5f);
            markPointAndGoOn(0.3f, 0.3f);
            markPointAndGoOn(0.8f, 0.5f);
            markPointAndGoOn(0.3f, 0.9f);
        }

        /// <summary>
        /// The overlay HUD, once both sheets are loaded and aligned: the project sheet's turn in degrees.
        /// </summary>
        public static float overlayTurn()
        {
            Assert.True(EngineLoop.runUntil(() => ViewerUi.find("HB-FloorplanImage")?.GetComponent<Image>().sprite != null, 10));
            EngineLoop.runFramesFor(0.1f);
            return ViewerUi.find("HB-FloorplanImage").transform.localRotation.eulerAngles.z;
        }
    }
}
