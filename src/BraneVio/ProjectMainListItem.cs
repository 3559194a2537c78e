/*
 * Concrete project row whose click broadcasts the Project on the event bus. UploaderMainList
 * listens under this constant to start the download, so listeners must subscribe with the
 * constant's value.
 */
using UcHoloplayer;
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
    public class ProjectMainListItem : ProjMainListItem
    {
        private const string prefabName = "MainListItem";
        private UiInjectionLinkMap uiLinks;
        public const string EVENT_PROJECT_CLICKED_CLICKED_LOCAL = "EVENT_PROJECT_ITEM_CLICKED";

        internal override void onProjectClicked(SimpleUiScreen ui, Pair<Project, bool> model)
        {
            // Only the Project half of the pair is broadcast.
            EventBus.Broadcast(EVENT_PROJECT_CLICKED_CLICKED_LOCAL, model.first);
        }
    }
}
