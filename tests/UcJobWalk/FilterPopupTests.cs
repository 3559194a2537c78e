/*
 * Shows a PopupSelectFilter through MenuOverlayV2 with two ticked labels and a waypoint count of
 * 4. The test finds the rows through their Toggle components and unticks one to check the callback
 * and the notification icons. The constructor resets EngineLoop, so no rows from an earlier test
 * are found.
 */
using System.Collections.Generic;
using System.Linq;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using UcJobWalk.UI.FloorplanHud;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.UcJobWalk
{
    [Collection("UnityEngine scene")]
    public class FilterPopupTests
    {
        public FilterPopupTests()
        {
            EngineLoop.reset();
        }

        // The category filter lists the labels; unticking one reports it, and only the
        // "Location Marker" row shows its waypoint count.
        [Fact]
        public void untickingACategoryReportsItAndTheMarkerRowShowsItsCount()
        {
            var quality = new Label("Quality Control");
            var marker = new Label("Location Marker");
            var changes = new List<Pair<Label, bool>>();
            var popup = MenuOverlayV2.show(new PopupSelectFilter(
                new List<Pair<Label, bool>> { new Pair<Label, bool>(quality, true), new Pair<Label, bool>(marker, true) },
                4, (label, isChecked) => changes.Add(new Pair<Label, bool>(label, isChecked)), "Filter"));
            // FindObjectsOfType searches the whole scene, so exactly two toggles also shows that
            // no rows remain from elsewhere.
            Assert.True(EngineLoop.runUntil(() => Object.FindObjectsOfType<Toggle>().Length == 2));

            var rows = Object.FindObjectsOfType<Toggle>().ToList();
            var qualityRow = rows.Single(t => t.GetComponentInChildren<Text>().text == "Quality Control");
            var markerRow = rows.Single(t => t.GetComponentInChildren<Text>().text == "Location Marker");
            // Setting isOn to a new value fires the toggle's change event, which reaches the
            // callback with the label and false.
            qualityRow.isOn = false;

            Assert.Equal(quality, changes.Single().first);
            Assert.False(changes.Single().second);
            // Only the "Location Marker" row shows the count's icon, which is why the two rows are
            // checked against each other.
            Assert.True(markerRow.transform.Find("notification-icon").gameObject.activeSelf);
            Assert.False(qualityRow.transform.Find("notification-icon").gameObject.activeSelf);
        }
    }
}
