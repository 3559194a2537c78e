/*
 * Sets up a container that allows two labels, with one slide per label and one unlabeled slide.
 * With only `Electrical` selected in the filter manager, only the `Electrical` slide passes. The
 * `Plumbing` slide and the slide with no labels are filtered out.
 */
using System.Collections.Generic;
using CaldaDor.DataModel;
using Newtonsoft.Json;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.Controller;
using UcHoloplayer.DataModel;
using UnityEngine;
using Xunit;

namespace Tests.UcHoloplayer
{
    [Collection("UnityEngine scene")]
    public class FilterTests
    {
        [Fact]
        public void onlySlidesWithASelectedCategoryPassTheFilter()
        {
            EngineLoop.reset();
            var sc = JsonConvert.DeserializeObject<SlideContainer>(
                "{\"labels\":{\"allowedToUse\":[{\"name\":\"Electrical\"},{\"name\":\"Plumbing\"}]},\"slides\":[" +
                "{\"slideName\":\"E\",\"sId\":1,\"labels\":{\"used\":[{\"name\":\"Electrical\"}]}}," +
                "{\"slideName\":\"P\",\"sId\":2,\"labels\":{\"used\":[{\"name\":\"Plumbing\"}]}}," +
                "{\"slideName\":\"U\",\"sId\":3}]}");
            var filter = FilterManager.instance(true);
            filter.init(new Project(), sc);
            // `Electrical` is selected and `Plumbing` is not. The unlabeled slide matches neither.
            filter.setFilterLabels(new List<Pair<Label, bool>> {
                new Pair<Label, bool>(new Label("Electrical"), true), new Pair<Label, bool>(new Label("Plumbing"), false) });

            Assert.False(filter.isSlideFilteredOut(sc.slides[0]));
            Assert.True(filter.isSlideFilteredOut(sc.slides[1]));
            // A slide with no `labels` is filtered out once any label is selected.
            Assert.True(filter.isSlideFilteredOut(sc.slides[2]));
        }
    }
}
