/*
 * Abstract list row for a project paired with a flag. When no reusable object is supplied, it
 * loads the MainListItem prefab. It fills in the project's name and its modification date, then
 * hands the button click to the subclass's onProjectClicked.
 */
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI.Helper;
using UnityEngine;

namespace BraneVio
{
    public abstract class ProjMainListItem : ListUiItem<Pair<Project, bool>>
    {
        private const string prefabName = "MainListItem";
        private UiInjectionLinkMap uiLinks;
        /// <summary>
        /// Records the object the cached link map was built from, so the map is only reused for
        /// that same object.
        /// </summary>
        private GameObject uiLinksObj;

        internal abstract void onProjectClicked(SimpleUiScreen ui, Pair<Project, bool> model);

        public void prepareForReuse(GameObject reusableObj)
        {
        }

        public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, Pair<Project, bool> model)
        {
            // The action captures this call's ui and model, so a click always reports the project
            // bound at the last setup.
            var onProjectClick = new UnityEngine.Events.UnityAction<GameObject>(a => onProjectClicked(ui, model));
            if (reusableObj == null)
            {
                reusableObj = IO.loadPrefab(prefabName);
            }

            // Same caching as the sheet row: the link map is rebuilt whenever this instance is given
            // a different object.
            if (uiLinks == null || uiLinksObj != reusableObj)
            {
                uiLinks = reusableObj.createUiInjectionLinkMap();
                uiLinksObj = reusableObj;
            }

            uiLinks.setupText("Title", model.first.name);
            // Format gives an abbreviated month, two-digit day, four-digit year and 24-hour hours
            // and minutes.
            uiLinks.setupText("Date", model.first.modifiedAt.toReadableDateTimeString("MMM dd, yyyy HH:mm"));
            uiLinks.setupButton("button-main", onProjectClick);
            return reusableObj;
        }
    }
}
