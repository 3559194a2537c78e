/*
 * Calls ProjectMainList's search filter directly on a component added to a bare GameObject, with
 * each project in a Pair whose bool is false. Any-case part of a name matches, and the term "Debug
 * Mode" lets every project through.
 */
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using ZentaFen.Controller;
using Xunit;

namespace Tests.UcHoloplayer
{
    [Collection("UnityEngine scene")]
    public class ProjectMainListTests
    {
        [Fact]
        public void theSearchMatchesNamesInAnyCaseAndTheDebugKeywordKeepsAllProjects()
        {
            EngineLoop.reset();
            var list = new GameObject("MainList").AddComponent<ProjectMainList>();
            var tour = new Pair<Project, bool>(new Project { name = "Tour A" }, false);
            var site = new Pair<Project, bool>(new Project { name = "Site B" }, false);

            Assert.True(list.onSearchFilterRequest(tour, "tou"));
            Assert.False(list.onSearchFilterRequest(site, "tou"));
            Assert.True(list.onSearchFilterRequest(site, "Debug Mode"));
        }
    }
}
