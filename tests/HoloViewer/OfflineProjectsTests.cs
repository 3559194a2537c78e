/*
 * Checks that the add-project form refuses an empty id or link: clicking DOWNLOAD shows an error,
 * and the form stays on screen.
 */
using System;
using System.Linq;
using EltaZo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using CaldaDor.DataModel;
using UnityEngine;
using Xunit;

namespace Tests.HoloViewer
{
    [Collection("UnityEngine scene")]
    public class OfflineProjectsTests
    {
        [Fact]
        public void addingAProjectWithoutIdOrLinkIsRefused()
        {
            EngineLoop.reset();
            var ui = SimpleUiScreen.getOrAddScreen("MainScreen");
            // The '+' in the name selects a nested type; the screen is built by reflection with
            // the empty list as its one constructor argument.
            var addScreenType = typeof(AfterLifeHelper).Assembly.GetType("UcHoloplayer.OfflineViewerMainScreenUI+AddOfflineProjectUI");
            var list = new FilterableList<Pair<Project, bool>>(new System.Collections.Generic.List<Pair<Project, bool>>());
            ui.show((UiScreen)Activator.CreateInstance(addScreenType, list));
            EngineLoop.runFrame();

            ViewerUi.clickLabel("DOWNLOAD");
            EngineLoop.runFrame();

            Assert.Contains("Please enter a valid URL or project ID", ViewerUi.texts());
            Assert.Contains("Add New Project", ViewerUi.texts());
        }
    }
}
