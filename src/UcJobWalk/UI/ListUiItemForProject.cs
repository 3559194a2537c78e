/*
 * Binds one project row of a list to a reusable prefab: it fills in the name and status text,
 * wires the row, menu and left-icon buttons, and switches the left side between a normal icon, an
 * empty selection square and a checked icon. Subclasses supply the prefab, the status text and the
 * click handlers, and the code tells online rows from local rows by checking the runtime type. The
 * bool in each pair is the row's selection flag, and the click closures, icon helpers and EventBus
 * listeners all read or write it. The fields are assigned in setupUi, so the private helpers must
 * only run after it.
 */
using System.Linq;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using ZentaFen;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CaldaDor.DataModel;
using GalroLia.UI;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk.UI
{
    /// <summary>
    /// Item that shows controls associated with the project (hide/cast/edit)
    /// The left button's behavior is specific to either a local or online project
    /// </summary>
    internal abstract class ListUiItemForProject : ListUiItem<Pair<Project, bool>>
    {
        internal static string EVENT_LEFT_ICON_CLICKED_ONLINE = "Left icon of an online project is clicked";
        internal static string EVENT_LEFT_ICON_CLICKED_LOCAL = "Left icon of a local project is clicked";

        /// <summary>
        /// The payload of these multi-select events is the whole FilterableList of project pairs,
        /// so every listening row recomputes its icons from the full selection.
        /// </summary>
        internal static string EVENT_MULTI_SELECT_ACTIVE_ONLINE = "Multiselect online is active";
        internal static string EVENT_MULTI_SELECT_ACTIVE_LOCAL = "Multiselect local is active";

        private Text projectName;
        private Text detailsText;

        private Button projectButton;
        private Button projectMenuButton;
        /// <summary>
        /// Checked icon, shown only while this row is selected and its project is writable;
        /// clicking it deselects the row.
        /// </summary>
        private Button mutliSelectMode_icon;
        /// <summary>
        /// Empty square shown during multi-select for an unselected row; clicking it selects the
        /// row.
        /// </summary>
        private Button mutliSelectMode_iconWrapper;
        /// <summary>
        /// Left icon for normal mode; online rows point it at either the edit or the view-only
        /// button.
        /// </summary>
        private Button normalMode_icon;

        /// <summary>
        /// Holds the bound project so the icon helpers can check write permission without the pair.
        /// </summary>
        private Project project;

        internal abstract string getProjStatusText(Pair<Project, bool> proj);
        internal abstract string getPrefabName();
        internal abstract void onProjectClicked(SimpleUiScreen ui, Pair<Project, bool> model);
        internal abstract void onProjectMenuClicked(SimpleUiScreen ui, Pair<Project, bool> model);
        internal abstract void onLeftButtonClicked(Pair<Project, bool> item);

        /// <summary>
        /// Builds the click closures first, because setupButton needs them. It then binds the
        /// views, restores the selection state and registers listeners, and returns the same object
        /// it bound, loading a fresh prefab if none was passed.
        /// </summary>
        public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, Pair<Project, bool> proj)
        {

            project = proj.first;

            UnityAction<GameObject> onProjectButtonClicked = a => onProjectClicked(ui, proj);
            UnityAction<GameObject> onProjectMenuButtonClicked = a => onProjectMenuClicked(ui, proj);
            // Handles a click on the checked icon and deselects the row; an online project without
            // write permission only gets a toast.
            UnityAction<GameObject> onLeftIconClickedOn = a =>
            {
                if (this is OnlineProjItemJwa && !proj.first.hasWritePermission())
                {
                    Toast.show("You don't have permission to edit this project");
                    return;
                }
                onSelectedActiveClicked(proj, onProjectButtonClicked, onProjectMenuButtonClicked, reusableObj, f);
            };
            // Selects the row and points both the row button and the menu button at deselection,
            // so a second tap anywhere on the row clears it; it then sets the flag and notifies
            // the subclass.
            UnityAction<GameObject> onProjectSelected = delegate (GameObject a)
            {
                if (this is OnlineProjItemJwa && !proj.first.hasWritePermission())
                {
                    Toast.show("You don't have permission to edit this project");
                    return;
                }
                projectButton.setOnClickAction(b => onSelectedActiveClicked(proj, onProjectButtonClicked, onProjectMenuButtonClicked, reusableObj, f));
                projectMenuButton.setOnClickAction(c => onSelectedActiveClicked(proj, onProjectButtonClicked, onProjectMenuButtonClicked, reusableObj, f));
                multiSelectedActivate(true);
                proj.setSecond(true);
                onLeftButtonClicked(proj);
            };

            if (reusableObj == null)
            {
                // No object to reuse, so a new instance of the subclass's prefab is loaded.
                reusableObj = IO.loadPrefab(getPrefabName());
            }

            var linkMap = reusableObj.createUiInjectionLinkMap();
            projectName = linkMap.setupText("ProjectName", proj.first.name);
            detailsText = linkMap.setupText("ProjStatusText", getProjStatusText(proj));
            projectButton = linkMap.setupButton("ProjectButton", onProjectButtonClicked);
            projectMenuButton = linkMap.setupButton("ProjMenuButton", onProjectMenuButtonClicked);

            // A read-only online row shows the view icon in place of the edit button but still
            // wires it to onProjectSelected, whose permission check turns the tap into a toast.
            if (this is OnlineProjItemJwa)
            {
                linkMap.getTargetComp<Button>("default-left-button").gameObject.aEx_SetActive(project.hasWritePermission());
                linkMap.getTargetComp<Button>("icon-view").gameObject.aEx_SetActive(!project.hasWritePermission());
                var iconName = project.hasWritePermission() ? "default-left-button" : "icon-view";
                normalMode_icon = linkMap.setupButton(iconName, onProjectSelected);
            }
            else
            {
                normalMode_icon = linkMap.setupButton("default-left-button", onProjectSelected);
            }
            mutliSelectMode_icon = linkMap.setupButton("icon-check-selected", onLeftIconClickedOn);
            mutliSelectMode_iconWrapper = linkMap.setupButton("icon-square-left", onProjectSelected);

            // Only writable projects restore their checked or square state on bind; read-only rows
            // keep the icons set above.
            if (project.hasWritePermission())
            {
                multiSelectedActivate(proj.second);
                activateLeftSquareIconIfNeeded(proj.second);
            }

            // Removing before adding keeps a reused object from holding listeners from its
            // previous binding, which would capture an older project pair.
            EventBus.RemoveEventListener(reusableObj, "Update project status");
            EventBus.AddEventListener(reusableObj, "Update project status", (Project eventProj, string statusMsg) =>
            {
                // Each row hears every status broadcast, so it acts only when the event's project
                // equals its own.
                if (eventProj.Equals(proj.first))
                {
                    updateProjStatusIfNeeded(proj.first, eventProj);
                    // A null or empty status message falls back to the project's own subtext.
                    detailsText.text = statusMsg.isNullOrEmpty() ? proj.first.getSubtext() : statusMsg;
                    projectName.text = eventProj.name;

                }
            });

            if (this is OnlineProjItemJwa)
            {
                if (project.hasWritePermission())
                {
                    EventBus.RemoveEventListener(reusableObj, EVENT_MULTI_SELECT_ACTIVE_ONLINE);
                    // Only writable online rows listen, so read-only rows never change icons on
                    // these broadcasts.
                    EventBus.AddEventListener(reusableObj, EVENT_MULTI_SELECT_ACTIVE_ONLINE, (FilterableList<Pair<Project, bool>> onlineProjects) =>
                      {
                          // For example, if one writable project in a list of three is selected,
                          // the list is non-empty and each row is told to show its square.
                          var selectedProjects = onlineProjects.Where(x => x.second && x.first.hasWritePermission()).ToList();
                          mutliSelectMode_icon.gameObject.aEx_SetActive(proj.second);
                          activateLeftSquareIconIfNeeded(!selectedProjects.isNullOrEmpty());
                      });
                }

            }
            else
            {
                EventBus.RemoveEventListener(reusableObj, EVENT_MULTI_SELECT_ACTIVE_LOCAL);
                EventBus.AddEventListener(reusableObj, EVENT_MULTI_SELECT_ACTIVE_LOCAL, (FilterableList<Pair<Project, bool>> localProjects) =>
                {
                    var selectedProjects = localProjects.Where(x => x.second).ToList();
                    mutliSelectMode_icon.gameObject.aEx_SetActive(proj.second);
                    activateLeftSquareIconIfNeeded(!selectedProjects.isNullOrEmpty());
                });
            }

            // A project already pending upload is handed to ProjectStatusManager instead of
            // showing an uploading status right away.
            if (proj.first.status.Equals(HoloStatus.pending_upload))
            {
                //Do not show "uploading" status automatically
                //Only show uploading status when it's actually uploading something
                ProjectStatusManager.setProjToPendingUpload(proj.first);
            }
            return reusableObj;


        }

        public void prepareForReuse(GameObject reusableObj)
        {

        }

        /// <summary>
        /// With global multi-select off, this always hides the square and shows the normal icon.
        /// With it on, an online row shows the square by write permission and ignores the argument,
        /// while a local row shows it only when the argument says some row is selected.
        /// </summary>
        private void activateLeftSquareIconIfNeeded(bool activateEmptySquare)
        {
            if (MultiSelectHelper.instance()._isMultiSelectActive)
            {

                if (this is OnlineProjItemJwa)
                {
                    //Don't show the one for online projects if we don't have permissions
                    mutliSelectMode_iconWrapper.gameObject.aEx_SetActive(project.hasWritePermission());
                    //The normal mode icon should show if we are not showing the left icon
                    normalMode_icon.gameObject.SetActive(!mutliSelectMode_iconWrapper.gameObject.activeInHierarchy);
                }
                else if (this is LocalProjItemJwa)
                {
                    mutliSelectMode_iconWrapper.gameObject.aEx_SetActive(activateEmptySquare);
                    //The normal mode icon should show if we are not showing the left icon
                    normalMode_icon.gameObject.SetActive(!mutliSelectMode_iconWrapper.gameObject.activeInHierarchy);

                }
            }
            else
            {
                mutliSelectMode_iconWrapper.gameObject.aEx_SetActive(false);
                normalMode_icon.gameObject.aEx_SetActive(true);
            }
        }

        /// <summary>
        /// Deselects the row: it restores the original row and menu handlers, clears the flag and
        /// notifies the subclass.
        /// </summary>
        private void onSelectedActiveClicked(Pair<Project, bool> proj, UnityAction<GameObject> onProjectButtonClicked, UnityAction<GameObject> onProjectMenuButtonClicked, GameObject reusableObj, SimpleUiFactory f)
        {
            multiSelectedActivate(false);
            projectButton.setOnClickAction(onProjectButtonClicked);
            projectMenuButton.setOnClickAction(onProjectMenuButtonClicked);
            proj.setSecond(false);
            onLeftButtonClicked(proj);
        }

        /// <summary>
        /// A checked row always hides the normal icon, but the checked icon appears only when the
        /// project is writable.
        /// </summary>
        private void multiSelectedActivate(bool isChecked)
        {
            normalMode_icon.gameObject.SetActive(!isChecked);
            mutliSelectMode_icon.gameObject.aEx_SetActive(isChecked && project.hasWritePermission());
        }

        /// <summary>
        /// The event's project can be a different instance that compares equal, so a differing
        /// status is copied into the row's project and logged.
        /// </summary>
        private static void updateProjStatusIfNeeded(Project tour, Project eventProj)
        {
            if (tour.status != eventProj.status)
            {
                Log.e("tour.status != eventProj status, will change tour.status with eventProj.status, proj: " + tour);
                tour.status = eventProj.status;
            }
        }
    }
}
