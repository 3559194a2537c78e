/*
 * Concrete project row whose click broadcasts the clicked Project on the event bus under
 * EVENT_PROJECT_ITEM_CLICKED; the bool in the model pair is not sent.
 */
using System;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace ZalleVel
{
    public class ProjectMainListItem : ProjMainListItem
    {
        private const string prefabName = "MainListItem";
        private UiInjectionLinkMap uiLinks;
        public const String EVENT_PROJECT_CLICKED_CLICKED_LOCAL = "EVENT_PROJECT_ITEM_CLICKED";

        internal override void onProjectClicked(SimpleUiScreen ui, Pair<Project, bool> model)
        {
            EventBus.Broadcast(EVENT_PROJECT_CLICKED_CLICKED_LOCAL, model.first);
        }

    }

}
