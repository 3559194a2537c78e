/*
 * Lists online projects in a multi-select CRUD list so the user can pick projects to download. The
 * constructor wraps each (project, flag) pair into a (CheckListItem, flag) pair and keeps the
 * flag. createUi shows the list with a Download confirm button and two footers, or a plain message
 * when there are no projects. Creating and deleting are switched off, and add and remove requests
 * are refused. Confirming the selection hands the chosen pairs to the onSelectionDone callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UcHoloplayer.DataModel;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using static UcGoogleAnalytics.AnalyticsHelper;
using static RenraVo.SimpleUi.Util.ProgressScreen;
using static RenraVo.SimpleUi.UI.ListUi.CrudListFactory;
using static RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast;
using CaldaDor.DataModel;

public class ProjectCheckListCRUD : UiScreen, CrudListEvents<Pair<CheckListItem, bool>> {

    /// <summary>
    /// Both stay false and are passed into CrudListConfig, so the list offers no create or delete
    /// action.
    /// </summary>
    private bool isCreateAllowed = false;
    private bool isDeleteAllowed = false;
    private string ic_foot_right;
    private string ic_foot_mid;
    private string ic_foot_left;

    private FilterableList<Pair<CheckListItem, bool>> checkList;

    private bool allowMultiSelect = true;

    Action<SimpleUiScreen, IEnumerable<Pair<CheckListItem, bool>>> onSelectionDone;

    public ProjectCheckListCRUD(List<Pair<Project,bool>> projectList, 
                                Action<SimpleUiScreen, IEnumerable<Pair<CheckListItem, bool>>> onSelectionDone,
                                string ic_item_left, string ic_foot_right, string ic_foot_mid, string ic_foot_left)
    {
        this.ic_foot_right = ic_foot_right;
        this.ic_foot_mid = ic_foot_mid;
        this.ic_foot_left = ic_foot_left;
        this.onSelectionDone = onSelectionDone;

        // ConvertAll keeps the list order, and every item gets the same left icon.
        checkList = new FilterableList<Pair<CheckListItem, bool>>
            (projectList.ConvertAll(x => new Pair<CheckListItem, bool>(new CheckListItem(x.first, ic_item_left), x.second)));
    }

    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        TrackScreenEvent(nameof(ProjectCheckListCRUD), "project list", "");

        // isNullOrEmpty covers both a null list and an empty one; in either case the screen shows
        // an action bar and a message instead of the list.
        if (!checkList.isNullOrEmpty())
        {
            var config = new CrudListConfig(allowMultiSelect, isCreateAllowed, isDeleteAllowed);
            config.confBtnIcon = ic_foot_right;
            config.confBtnText = "Download";

            setupMultiSelectFooter(f, config);
            setupSingleSelectFooter(f, config, checkList);

            target.aEx_addChild(f.newCrudList(ui, this, checkList, "Online Projects", config));
        }
        else
        {
            GameObject vc = f.newDefaultVerticalContainer(target, -1);
            vc.aEx_addChild(f.newActionbar(ui, "Online Projects", TextAnchor.MiddleLeft));
            vc.aEx_addChild(f.newHorizontalPanel(16, 24, TextAnchor.MiddleCenter))
              .aEx_addChild(f.newTextCaption(@Tex.t("Currently there are no online projects that haven't been downloaded to your device"), 20, TextAnchor.MiddleCenter));
        }
    }

    private void setupMultiSelectFooter(SimpleUiFactory f, CrudListConfig config)
    {
        // With more than one item selected, the footer offers View and Share only as disabled
        // buttons.
        config.multiSelectFooter = f.newHorizontalPanel(TextAnchor.MiddleCenter);
        config.multiSelectFooter.aEx_addChild(config.newDisableIconButtonWithText(f, ic_foot_left, "View"));
        config.multiSelectFooter.aEx_addChild(config.newDisableIconButtonWithText(f, ic_foot_mid, "Share"));

    }

    private void setupSingleSelectFooter(SimpleUiFactory f, CrudListConfig config, FilterableList<Pair<CheckListItem, bool>> checkList)
    {
        config.singleSelectFooter = f.newHorizontalPanel(TextAnchor.MiddleCenter);

        // Both handlers find their project through the first entry whose second value is true, so
        // they expect at least one such entry when clicked. View opens the project's share URL,
        // and Share hands that URL to the share dialog.
        config.singleSelectFooter.aEx_addChild(config.newIconButtonWithText(f, ic_foot_left, "View", a => 
                ShareHelper.openUrl(
                    LoadProjectExtension.getShareUrlForHolo(
                        checkList.Filter(e => e.second).First().first.project), false)));

        config.singleSelectFooter.aEx_addChild(config.newIconButtonWithText(f, ic_foot_mid, "Share", a => 
                ShareHelper.shareUrl(
                    LoadProjectExtension.getShareUrlForHolo(
                        checkList.Filter(e => e.second).First().first.project), null, "Share..")));
    }

    public bool onAddRequest(SimpleUiScreen ui, FilterableList<Pair<CheckListItem, bool>> l)
    {
        return false;
    }

    /// <summary>
    /// Forwards the confirmed selection and returns true; a null callback is skipped.
    /// </summary>
    public bool onItemsSelected(SimpleUiScreen ui, IEnumerable<Pair<CheckListItem, bool>> selectedItems)
    {
        onSelectionDone.InvokeIfNotNull(ui, selectedItems);

        return true;
    }

    public bool onRemoveRequest(SimpleUiScreen ui, FilterableList<Pair<CheckListItem, bool>> l, IEnumerable<Pair<CheckListItem, bool>> itemsToRemove)
    {
        return false;
    }

    /// <summary>
    /// A null search string matches every project. Both the project name and the search string are
    /// lowered, so matching ignores case.
    /// </summary>
    public bool onSearchFilterRequest(Pair<CheckListItem, bool> elem, string searchString)
    {
        if (searchString == null) return true;

        return elem.first.project.name.ToLower().Contains(searchString.ToLower());
    }

    /// <summary>
    /// Clicks on a single item are not handled and return false, while toggle requests are always
    /// accepted.
    /// </summary>
    public async Task<bool> onSingleItemClicked(SimpleUiScreen ui, Pair<CheckListItem, bool> clickedItem)
    {
        return false;
    }

    public bool onItemToggleRequest(SimpleUiScreen ui, Pair<CheckListItem, bool> toggeledItem, bool newToggleState)
    {
        return true;
    }
}

/// <summary>
/// Adapts a Project to the list item interface: the title is the project name, and the icon is the
/// path given at construction.
/// </summary>
public class CheckListItem : CrudListItem
{
    public Project project;
    public string icon;
    public CheckListItem(Project proj, string icon)
    {
        project = proj;
        this.icon = icon;
    }

    public string getTitle()
    {
        return project.name;
    }

    public string getIconPath()
    {
        return icon;
    }

    public string getSubtext()
    {
        // modifiedAt is read as a Unix timestamp, converted to local time and formatted as
        // year/month/day with 24-hour time.
        DateTime localDateTimeCreatedAt = new DateTime().NewDateTimeFromUnixTimestamp(project.modifiedAt).ToLocalTime();
        return localDateTimeCreatedAt.ToString("yyyy/MM/dd HH:mm");
    }
}
