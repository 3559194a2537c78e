/*
 * Test entry point: enabling the behaviour shows a screen holding a vertical list of ten
 * placeholder projects, each drawn as a HoloViewerProjectListView row.
 */
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using UnityEngine;
using UnityEngine.UI;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using System.Collections.Generic;

namespace EltaZo
{
    public class StartHoloViewerTestScene :  MonoBehaviour
    {
        private void OnEnable()
        {
            // Runs on every enable, so re-enabling shows a new test screen again.
            getMainScreen().show(new HoloViewerTestScreen(), false);
        }

        public static SimpleUiScreen getMainScreen()
        {
            return SimpleUiScreen.getOrAddScreen("MainScreen");
        }
    }

    public class HoloViewerTestScreen : UiScreen
    {
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            target.AddComponent<VerticalLayoutGroup>();

            // Create UI from List Data Model.
            var audiobooks = new FilterableList<Project>(new List<Project>());
            var cnt = 10;
            for (int i = 0; i < cnt; i++)
            {
                audiobooks.Add(new Project{ name = "Project " + i });
            }

            // Passes the ten projects, named "Project 0" to "Project 9", into the target object,
            // with HoloViewerProjectListView as the row type.
            NonPooledFilterableListUi.createNonPooledListUi<Project, HoloViewerProjectListView>(audiobooks, ui, f, target);
        }
    }

}
