/*
 * Abstract list row that shows a project's name and modification date on a reusable prefab and
 * hands clicks to onProjectClicked, which subclasses implement.
 */
using System;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace ZalleVel
{

    /// <summary>
    /// The model pairs a project with a bool; this row reads only the project.
    /// </summary>
    public abstract class ProjMainListItem : ListUiItem<Pair<Project, bool>>
    {
        private const string prefabName = "MainListItem";
        private UiInjectionLinkMap uiLinks;
        private GameObject uiLinksObj;

        internal abstract void onProjectClicked(SimpleUiScreen ui, Pair<Project, bool> model);

        public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, Pair<Project, bool> model)
        {

            // Captures this call's model, so a reused object's button acts on the row it currently
            // shows.
            Action<GameObject> clickAction = a =>
            {
                onProjectClicked(ui, model);
            };

            // When there is no object to reuse, a fresh prefab instance is loaded.
            if (reusableObj == null)
            {
                reusableObj = IO.loadPrefab(prefabName);

            }

            // As in SheetMainListItem, the map is rebuilt whenever a different object is passed in.
            if (uiLinks == null || uiLinksObj != reusableObj)
            {
                uiLinks = reusableObj.createUiInjectionLinkMap();
                uiLinksObj = reusableObj;
            }

            uiLinks.setupText("Title", model.first.name);

            uiLinks.setupText("Date", model.first.modifiedAt.toReadableDateTimeString("MMM dd, yyyy HH:mm"));

            uiLinks.setupButton("button-main", new UnityEngine.Events.UnityAction<GameObject>(clickAction));

            return reusableObj;
        }
    }
}
