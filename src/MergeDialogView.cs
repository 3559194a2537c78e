/*
 * Shows a dialog that edits a MergeModel's source and target project IDs and reports the user's
 * choice through a Task<bool>. It uses the same flow as the copy dialog without the dates: the
 * show callback loads the MergeUI prefab, binds both input fields so that each change goes
 * straight to the model, and wires confirm and cancel to a shared TaskCompletionSource.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static RenraVo.SimpleUi.Util.IO;

public class MergeDialogView
{
    SimpleUiScreen ui;
    
    MergeModel model;

    public MergeDialogView(MergeModel model)
    {
        this.model = model;
    }
    
    /// <summary>
    /// The task stays pending until confirm (true) or cancel (false) is pressed. The model already
    /// holds any typed IDs in either case.
    /// </summary>
    public Task<bool> SetupUI(string title)
    {
        var result = new TaskCompletionSource<bool>();
        
        SimpleUiScreen.getOrAddScreen(title).show(title, (ui, f, target) =>
        {
            this.ui = ui;
            
            var linkMap = target.aEx_addChild(loadPrefab("UcAdminApp/MergeUI")).createUiInjectionLinkMap();
            
            linkMap.setupInputField("Source", model.originalProjectId, newValue => { model.SetOriginalProjectId(newValue); return true; });
            linkMap.setupInputField("Target", model.copyProjectId, newValue => { model.SetCopyProjectId(newValue); return true; });
            
            linkMap.setupButton("ConfirmButton",(e)=>ConfirmAction((result)));
            linkMap.setupButton("CancelButton",(e)=>CancelAction((result)));
            
        });
        return result.Task;
    }

    private void CancelAction(TaskCompletionSource<bool> result)
    {
        ui.cancelAndCloseScreen();
        result.SetResult(false);
    }

    /// <summary>
    /// There is nothing to copy on confirm, because the input-field callbacks have already written
    /// both IDs.
    /// </summary>
    private void ConfirmAction(TaskCompletionSource<bool> result)
    {
        result.SetResult(true);
        ui.saveAndCloseScreen();
    }
}
