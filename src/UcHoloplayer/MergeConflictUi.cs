/*
 * Builds a screen that lists every merge conflict reported by the merge manager, one panel per
 * conflict, and lets the user pick the local or the online version of each. Each panel shows the
 * conflict caption, local and online info texts, the last editor's name and, where set, an image
 * for each side. Picking a version runs that conflict's matching callback and removes its panel.
 * Once the panel holding all conflicts has no children left, the screen is saved and closed, and
 * the resolved callback runs only if that close succeeds. Cancelling the screen sets the project's
 * status to MergeConflict.
 */
namespace UcHoloplayer
{
    using System;
    using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
    using EltaZo;
    using UcGoogleAnalytics;
    using UcHoloplayer.DataModel;
    using CaldaDor.DataModel;
    using RenraVo.SimpleUi;
    using RenraVo.SimpleUi.Util;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// The attribute's second argument is true, so any code that references this type fails to
    /// compile.
    /// </summary>
    [Obsolete("Use MergeConflictUIV2 instead", true)]
    public class MergeConflictUi : UiScreen
    {
        /// <summary>
        /// These four values come from the constructor and are only passed on to the UI built in
        /// createUi.
        /// </summary>
        private MergeManager mergeManager;
        private Action onAllMergeConflictsResolved;
        private LastEditor lastEditor;
        private Project proj;

        public MergeConflictUi(Project proj, MergeManager mergeManager, LastEditor lastEditor, Action onAllMergeConflictsResolved)
        {
            this.mergeManager = mergeManager;
            this.lastEditor = lastEditor;
            this.onAllMergeConflictsResolved = onAllMergeConflictsResolved;
			this.proj = proj;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            var defaultScreen = f.newDefaultVerticalContainer(target);
            defaultScreen.aEx_addChild(f.newActionbar(ui, "Merge Conflicts"));

            // This panel is the parent of every conflict box, and its child count decides when the
            // screen closes.
            var scrollview = defaultScreen.aEx_addChild(f.newVerticalPanel(16));
            foreach (var conflict in mergeManager.getAllMergeConflicts())
            {
                var uiBox = scrollview.aEx_addChild(f.newVerticalPanel());
                fillUiBoxForConflixt(conflict, lastEditor, ui, f, uiBox, scrollview, onAllMergeConflictsResolved);
            }

			// Backing out of the screen leaves the project marked as still in conflict, and the
			// listener returns true.
			target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () => {
				proj.setStatus(HoloStatus.MergeConflict);
				return true;
			};
        }

        /// <summary>
        /// The two buttons' handlers capture both uiBox and parentOfAllUiBoxes, so each button
        /// removes exactly its own box.
        /// </summary>
        private static void fillUiBoxForConflixt(MergeConflict conflict, LastEditor lastEditor, SimpleUiScreen ui, SimpleUiFactory f, GameObject uiBox, GameObject parentOfAllUiBoxes, Action onAllMergeConflictsResolved)
        {
            uiBox.aEx_addChild(f.newText(conflict.mergeCaption));
            
            var localChangesInfoRow = uiBox.aEx_addChild(f.newHorizontalPanel());
            localChangesInfoRow.aEx_addChild(f.newText("JobWalk version:", 0.3f));
            localChangesInfoRow.aEx_addChild(f.newText(conflict.localInfoText, 0.6f));

            var onlineChangesInfoRow = uiBox.aEx_addChild(f.newHorizontalPanel());
            onlineChangesInfoRow.aEx_addChild(f.newText("Online version last edited by <b>" + lastEditor.name + "</b>: ", 0.3f));
            onlineChangesInfoRow.aEx_addChild(f.newText(conflict.onlineInfoText, 0.6f));


            // Each image is added only when its URL is non-empty, so a conflict can show zero, one
            // or two images.
            if (!conflict.localImgUrl.isNullOrEmpty())
            {
                uiBox.aEx_addChild(f.newImage(new FileX(conflict.localImgUrl, false), "JobWalk version", 200));
            }

            if (!conflict.onlineImgUrl.isNullOrEmpty())
            {
                uiBox.aEx_addChild(f.newImage(new FileX(conflict.onlineImgUrl, false), "Online version", 200));
            }

            var mergeCaptionRow = uiBox.aEx_addChild(f.newHorizontalPanel());
            // Order matters: the chosen version is applied first, then the box is removed, and
            // only then are the remaining boxes counted. If the box were still present, the count
            // would never reach zero.
            mergeCaptionRow.aEx_addChild(f.newButton("Use JobWalk version", 0.5f, f.usedColors.colorAccent, (go) => {
                conflict.useLocalVersion?.Invoke();
                hideUiBoxAfterMergeConflictResolved(uiBox, parentOfAllUiBoxes);
                closeScreenIfAllChildrenAreHidden(ui, parentOfAllUiBoxes, onAllMergeConflictsResolved);
            }));
            mergeCaptionRow.aEx_addChild(f.newButton("Use ONLINE version", 0.5f, f.usedColors.colorAccent, (go) => {
                conflict.useOnlineVersion?.Invoke();
                hideUiBoxAfterMergeConflictResolved(uiBox, parentOfAllUiBoxes);
                closeScreenIfAllChildrenAreHidden(ui, parentOfAllUiBoxes, onAllMergeConflictsResolved);
            }));
            uiBox.aEx_addChild(f.newSeperatorLine(2));


            // Every conflict box gets a save listener that returns false.
            uiBox.aEx_GetOrAddComponent<OnSaveListener>().onSave = () => false;
        }

        /// <summary>
        /// Nothing happens while any box remains. At zero children the close is tracked in
        /// analytics, then saveAndCloseScreen is tried. On success the resolved callback runs, and
        /// on failure a toast asks the user to resolve all conflicts.
        /// </summary>
        private static void closeScreenIfAllChildrenAreHidden(SimpleUiScreen ui, GameObject parentOfAllUiBoxes, Action onAllMergeConflictsResolved)
        {
            if (parentOfAllUiBoxes.aEx_GetChildCount() == 0)
            {
                AnalyticsHelper.TrackScreenEvent(typeof(MergeConflictUi).Name, "Close Merge UI", "");
                if (ui.saveAndCloseScreen())
                {
                    onAllMergeConflictsResolved?.Invoke();
                }
                else
                {
                    Toast.show("Please resolve all Merge conflicts");
                }
            }
        }

        /// <summary>
        /// Climbs from uiBox towards parentOfAllUiBoxes and destroys the ancestor that is a direct
        /// child of it. For a box added directly to the panel, the first call destroys it. For a
        /// nested widget, each recursion moves up one parent. If the climb reaches the panel
        /// itself, it logs an error and returns false without destroying anything.
        /// </summary>
        private static bool hideUiBoxAfterMergeConflictResolved(GameObject uiBox, GameObject parentOfAllUiBoxes)
        {
            if (parentOfAllUiBoxes == uiBox)
            {
                Log.e("hideUiBoxAfterMergeConflictResolved: parentOfAllUiBoxes == uiBox");
                return false;
            }

            var uiBoxPar = uiBox.aEx_GetParent();
            if (parentOfAllUiBoxes == uiBoxPar)
            {
                return uiBox.aEx_destroy();
            }

            return hideUiBoxAfterMergeConflictResolved(uiBoxPar, parentOfAllUiBoxes);
        }
    }

}
