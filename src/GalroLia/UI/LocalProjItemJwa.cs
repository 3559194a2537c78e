/*
 * Supplies the list row for a project stored on the device, with the base list class calling these
 * overrides for the prefab, taps, status line and left icon. A tap on the row loads the project's
 * slide container before it opens the detail screen. The menu button opens the local project
 * popup, and the status line is the project's own subtext.
 */
using ZentaFen;
using ZentaFen.BusinessLogic;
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
    class LocalProjItemJwa : ListUiItemForProject
    {
        const string prefabName = "LocalProjItemJwa";
        internal override string getPrefabName()
        {
            return prefabName;
        }

        internal override void onProjectClicked(SimpleUiScreen ui, Pair<Project, bool> model)
        {
            // The detail screen opens only from the callback, once the slide container has been
            // loaded. Analytics dimensions and the screen switch go through MainThread.Invoke
            // because they touch UI and shared state.
            TourManager.getSlideContainerAsync(model.first, (sc =>
            {
                MainThread.Invoke(() =>
                {
                    AnalyticsEventsHelper.addProjectGlobalDimensions(model.first);
                    ui.show(new JwaProjDetailScreenV3(model.first));
                });
            }));
        }

        internal override void onProjectMenuClicked(SimpleUiScreen ui, Pair<Project, bool> model)
        {
            PopupProjListJwa.show(new PopupProjListJwa(ui, model.first));
        }

        internal override string getProjStatusText(Pair<Project, bool> proj)
        {
            return proj.first.getSubtext();
        }

        internal override void onLeftButtonClicked(Pair<Project, bool> item)
        {
            EventBus.Broadcast(EVENT_LEFT_ICON_CLICKED_LOCAL, item);
        }
    }
}
