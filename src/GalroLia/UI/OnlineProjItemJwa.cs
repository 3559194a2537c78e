/*
 * Supplies the list row for a project that exists online, with the base list class calling these
 * overrides. A tap on the row and a tap on its menu both open the same online project popup, so no
 * detail screen opens from here. The status line shows the last modified date. The left icon
 * broadcasts the online event, which lets listeners tell it apart from the local row.
 */
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UcHoloplayer.UI;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using UnityEngine;
using UnityEngine.UI;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using UcJobWalk.UI;

namespace GalroLia.UI
{
    class OnlineProjItemJwa : ListUiItemForProject
    {
        const string prefabName = "OnlineProjItemJwa";
        internal override string getPrefabName()
        {
            return prefabName;
        }

        internal override void onProjectClicked(SimpleUiScreen ui, Pair<Project, bool> model)
        {
            PopupOnlineProjListJwa.show(new PopupOnlineProjListJwa(ui, model.first));
        }

        internal override void onProjectMenuClicked(SimpleUiScreen ui, Pair<Project, bool> model)
        {
            PopupOnlineProjListJwa.show(new PopupOnlineProjListJwa(ui, model.first));
        }

        internal override string getProjStatusText(Pair<Project, bool> proj)
        {
            // Tex.t gets the string after interpolation, so the text it receives already contains
            // the date.
            return Tex.t($"Last modified at {proj.first.getModifiedAtDate()}");
        }

        internal override void onLeftButtonClicked(Pair<Project, bool> item)
        {
            EventBus.Broadcast(EVENT_LEFT_ICON_CLICKED_ONLINE, item);
        }
    }
}
