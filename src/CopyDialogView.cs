/*
 * Shows a dialog that edits a CopyModel's source and target project IDs and its date range, and
 * reports the user's choice through a Task<bool>. SetupUI builds the screen inside the show
 * callback: it loads the CopyUI prefab, binds two input fields that pass each change to the model,
 * loads the model's dates into two date pickers, and wires the confirm and cancel buttons to one
 * shared TaskCompletionSource. The dates are copied back from the pickers only when the user
 * confirms.
 */
using System.Threading.Tasks;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static RenraVo.SimpleUi.Util.IO;

public class CopyDialogView
{
	 /// <summary>
	 /// Set inside the show callback. The button handlers use it, and those buttons exist only
	 /// after that callback has run.
	 /// </summary>
	 SimpleUiScreen ui;
		
	UI.Dates.DatePicker datePickerAfter;
	UI.Dates.DatePicker datePickerBefore;
	CopyModel model;
	
	public CopyDialogView(CopyModel model)
	{
		this.model = model;
	}
    /// <summary>
    /// The returned task completes when a button is pressed: true for confirm, false for cancel.
    /// Typed project IDs reach the model as they are entered, so a cancelled dialog can still leave
    /// edited IDs in the model.
    /// </summary>
    public Task<bool> SetupUI(string title) 
	{
		var result = new TaskCompletionSource<bool>();
		
	   SimpleUiScreen.getOrAddScreen(title).show(title, (ui, f, target) =>
	   {
	   	
		   this.ui= ui;
		   var linkMap = target.aEx_addChild(loadPrefab("UcAdminApp/CopyUI")).createUiInjectionLinkMap();
		   
		   linkMap.setupInputField("Source", model.originalProjectId, newValue => { model.SetOriginalProjectId(newValue); return true; });
		   linkMap.setupInputField("Target", model.copyProjectId, newValue => { model.SetCopyProjectId(newValue); return true; });
		   
		   datePickerAfter= linkMap.getTargetComp<UI.Dates.DatePicker>("DatePickerAfter");
		   // Both pickers open on the model's dates.
		   datePickerAfter.SelectedDate=model.dateAfter;
		   datePickerBefore = linkMap.getTargetComp<UI.Dates.DatePicker>("DatePickerBefore");
		   datePickerBefore.SelectedDate=model.dateBefore;
		   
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

	private void ConfirmAction(TaskCompletionSource<bool> result)
	{
		// Reading the pickers only here means that cancelling keeps the model's earlier dates.
		model.SetDateBefore(datePickerBefore.SelectedDate);
		model.SetDateAfter(datePickerAfter.SelectedDate);
		result.SetResult(true);
		ui.saveAndCloseScreen();
		
	}

    
}
