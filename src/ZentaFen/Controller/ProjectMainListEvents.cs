#if RENRAVO && UC_ANALYTICS_PLUGINS

using System.Collections.Generic;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace ZentaFen.Controller
{
    public interface ProjectMainListEvents
    {
        bool OnProjectListEmpty(SimpleUiScreen ui);
        bool NextScreenToShowOnItemClicked(SimpleUiScreen ui, Project project);
        bool OnEnableMainList(SimpleUiScreen ui, GameObject mainListGO, System.Action OnSyncToursWithWeb);
        bool OnDisableMainList(GameObject mainListGO, System.Action OnSyncToursWithWeb = null);
        bool ConfigureHeader(SimpleUiScreen ui, SimpleUiFactory f, GameObject headerActionBar, bool listIsEmpty);
        bool fillFooterUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject footer, CrudListFactory.CrudListConfig config);
        bool forceDownloadAllAssets();
        List<Pair<Project, bool>> filterAccessToOnlineProjects(List<Pair<Project, bool>> onlineProjects);
        void OnDownloadProjectClicked(SimpleUiScreen ui, IEnumerable<Pair<CheckListItem, bool>> selectedItems, System.Action<List<Project>, bool> onSelected);
    }
}
#endif
