/*
 * Shows one list entry for each merge conflict held by the merge manager, and lets the user
 * resolve each one by keeping either the local or the online version. createUi loads the screen
 * prefab, clones an entry prefab into its conflictContainer for each conflict, and hands the entry
 * to fillUiBoxForConflixt. That method fills in the texts and optional images and wires the two
 * buttons. Each button runs the conflict's chosen action and destroys that entry; once the
 * container holds no children, it tries to save and close the screen, then calls the all-resolved
 * callback. Cancelling leaves the project marked as pending merge.
 */
using System;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using static UcGoogleAnalytics.AnalyticsHelper;
using CaldaDor.DataModel;
using Toast = RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast;

public class MergeConflictUIV2 : UiScreen {

    const string jwaMergeConflictPrefabName = "MergeConflictUIV2";

    const string jwaMergeConflictListEntry = "ConflictListItem";

    public MergeConflictUIV2(Project proj, MergeManager mergeManager, LastEditor lastEditor, Action onAllMergeConflictsResolved)
    {
        this.mergeManager = mergeManager;
        this.lastEditor = lastEditor;
        this.onAllMergeConflictsResolved = onAllMergeConflictsResolved;
        this.proj = proj;
    }

    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        var upManager = target.aEx_addChild(IO.loadPrefab(jwaMergeConflictPrefabName)).createUiInjectionLinkMap();
        var conflictContainer = upManager.getGameObject("conflictContainer");

        foreach (var conflict in mergeManager.getAllMergeConflicts())
        {
            var mergeConflictBox = conflictContainer.aEx_addChild(IO.loadPrefab(jwaMergeConflictListEntry));
            var uiMap = mergeConflictBox.createUiInjectionLinkMap();
            fillUiBoxForConflixt(conflict, lastEditor, ui, f, mergeConflictBox, uiMap, conflictContainer, onAllMergeConflictsResolved);
        }

        // Cancelling the screen sets the project status to PendingMerge, so the unresolved
        // conflicts stay flagged, and the listener returns true.
        target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () =>
        {
            proj.setStatus(HoloStatus.PendingMerge);
            return true;
        };
        
    }
    
    static void fillUiBoxForConflixt(MergeConflict conflict, LastEditor lastEditor, SimpleUiScreen ui, SimpleUiFactory f, GameObject uiBox, UiInjectionLinkMap uiMap, GameObject parentOfAllUiBoxes, Action onAllMergeConflictsResolved)
    {
        uiMap.setupText("conflictCaption", conflict.mergeCaption);

        uiMap.setupText("localInfoText", conflict.localInfoText);

        uiMap.setupTextLocalized("lastEditor", "Online version last edited by <b>{0}</b>:", lastEditor.name);

        uiMap.setupText("onlineInfoText", conflict.onlineInfoText);

        // Each image is added only when its path is set, so an entry can show no image, one image
        // or both, added after the prefab's own content.
        if (!conflict.localImgUrl.isNullOrEmpty())
        {
            uiBox.aEx_addChild(f.newImage(new FileX(conflict.localImgUrl, false), "JobWalk version", 200));
        }
        if (!conflict.onlineImgUrl.isNullOrEmpty())
        {
            uiBox.aEx_addChild(f.newImage(new FileX(conflict.onlineImgUrl, false), "Online version", 200));
        }

        // Both buttons keep the same order: apply the chosen version, remove this entry, then
        // check whether any entries remain.
        uiMap.setupButton("useLocal", a =>
        {
            conflict.useLocalVersion.InvokeIfNotNull();
            hideUiBoxAfterMergeConflictResolved(uiBox, parentOfAllUiBoxes);
            closeScreenIfAllChildrenAreHidden(ui, parentOfAllUiBoxes, onAllMergeConflictsResolved);
        });

        uiMap.setupButton("useOnline", a =>
        {
            conflict.useOnlineVersion.InvokeIfNotNull();
            hideUiBoxAfterMergeConflictResolved(uiBox, parentOfAllUiBoxes);
            closeScreenIfAllChildrenAreHidden(ui, parentOfAllUiBoxes, onAllMergeConflictsResolved);
        });

        // Every entry registers a save listener that returns false.
        uiBox.aEx_GetOrAddComponent<OnSaveListener>().onSave = () =>
        {
            return false;
        };
    }
    
    /// <summary>
    /// Acts only when the container reports zero children. If saveAndCloseScreen returns false, the
    /// screen stays open and a toast asks the user to resolve all conflicts. Otherwise the
    /// all-resolved callback runs, skipped when null.
    /// </summary>
    static void closeScreenIfAllChildrenAreHidden(SimpleUiScreen ui, GameObject parentOfAllUiBoxes, Action onAllMergeConflictsResolved)
    {
        if (parentOfAllUiBoxes.aEx_GetChildCount() == 0)
        {
            TrackScreenEvent("MergeConflictUi", "Close Merge UI", "");
            if (!ui.saveAndCloseScreen())
            {
                Toast.show(@Tex.t("Please resolve all Merge conflicts"), 16);
            }
            else
            {
                onAllMergeConflictsResolved.InvokeIfNotNull();
            }
        }
    }

    /// <summary>
    /// Climbs from the given object through its parents until it reaches the container's direct
    /// child, then destroys that child and returns the destroy result. A button or image nested
    /// deep inside an entry therefore still removes the whole entry. Passing the container itself
    /// logs an error and returns false.
    /// </summary>
    static bool hideUiBoxAfterMergeConflictResolved(GameObject uiBox, GameObject parentOfAllUiBoxes)
    {
        if (parentOfAllUiBoxes == uiBox)
        {
            Log.e("hideUiBoxAfterMergeConflictResolved: parentOfAllUiBoxes == uiBox");
            return false;
        }

        var parent = uiBox.aEx_GetParent();
        if (parentOfAllUiBoxes == parent)
        {
            return uiBox.aEx_destroy();
        }
        else
        {
            return hideUiBoxAfterMergeConflictResolved(parent, parentOfAllUiBoxes);
        }
    }

    MergeManager mergeManager;
    Action onAllMergeConflictsResolved;
    LastEditor lastEditor;
    Project proj;
}
