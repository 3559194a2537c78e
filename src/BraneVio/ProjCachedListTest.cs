/*
 * Builds a test screen for the cached project list. createUi creates a vertical screen and gets a
 * ProjectsListCached instance. It then starts the login-and-initialise sequence without awaiting
 * it and adds a button that loads more online projects. Errors from both asynchronous calls go to
 * LogTaskErrors, so the button can be pressed before initialisation has finished.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BraneVio;
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using CaldaDor.DataModel;

namespace BraneVio
{
    [RequireComponent(typeof(SimpleUiScreen))]
    public class ProjCachedListTest : MonoBehaviour, UiScreen
    {
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            GameObject root =
                (GameObject)
                    f
                        .newDefaultVerticalScreen(ui, target, "Project Cached List");


            ProjectsListCached projList = ProjectsListCached.InstanceV2(this);

            // createUi returns at once while login and list initialisation carry on in the
            // background.
            getLoggedInUserAndInitProjectList(ui, projList).LogTaskErrors();


            root
                .aEx_addChild(
                    f.newButton(
                        "load next projects", delegate (GameObject a)
                        {
                            projList.asyncLoadOnlineProjectsForUser().LogTaskErrors();
                        }
                    )
                );
        }


        private async Task getLoggedInUserAndInitProjectList(SimpleUiScreen ui, ProjectsListCached projList)
        {
            await UserManager.InstanceV2(this).getLoggedInUserAndShowLoginScreenIfNotLoggedIn(ui);

            // Login must complete first; the list then starts from an empty filterable list of
            // project/flag pairs.
            await projList.initProjectList(
                new FilterableList<Pair<Project, bool>>(
                    new List<Pair<Project, bool>>()));

            // Runs only after initialisation finishes, so the count reflects the freshly
            // initialised list.
            Log.e(
                "#1 ProjList count=" + projList.onlineProjects.Count);
        }
    }
}
