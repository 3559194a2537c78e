/*
 * Builds the markup edit dialog from a prefab and wires its controls to a MarkupModel. The model
 * receives each edit as it happens and calls back through DidUpdateUser when the assignee changes.
 * ShowMarkupDialog opens the screen and returns a task that finishes true after a valid save or
 * false on cancel. SetupUI fills every control from the model's current values. Confirming reads
 * the date picker into the model, validates, saves through the model and closes the screen.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UcGoogleAnalytics;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.CollectionView;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using static LoadProjectExtension;
using UI.Dates;
using Color = UnityEngine.Color;
using Texture2D = UnityEngine.Texture2D;
using Toast = RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast;
using UcDropBox.Util;
using static RenraVo.SimpleUi.UI.DropdownExt;
using static ZentaFen.DataModel.MarkupDataUtils;
using UcHoloplayer;

public class MarkupDialogView : IMarkupModelDelegate
{
    private SimpleUiScreen  ui;
    private SearchResultInputFieldView assigneeField;
    private InputField titleField;
    private RemoteContr dropdownController;
    private Toggle assignToMeToggle;
    private DatePicker datePicker;
    private InputField commentsField;
    private MarkupModel model;

    public MarkupDialogView(MarkupModel model)
    {
        this.model = model;
        // Registering here lets the model push assignee changes back into the assignee field and
        // the toggle, such as a picked search result or a flipped toggle.
        this.model.modelDelegate = this;
    }

    private class Constants
    {
        public const int DROPDOWN_ITEM_HEIGHT = 35;
        public const int DROPDOWN_LIST_OFFSET_POS_Y = 15;
    }
    
    public Task<bool> SetupUI(string title)
    {
        TaskCompletionSource<bool> result = new TaskCompletionSource<bool>();
        // The callback runs once the screen is built. The returned task stays pending until a save
        // succeeds or cancel is pressed, so a failed validation leaves the dialog open and the
        // caller waiting.
        SimpleUiScreen.getOrAddScreen(title).show(title, (ui, f, target) =>
        {
            this.ui = ui;
            UiInjectionLinkMap injectionMap = UiInjectionsExtensions.createUiInjectionLinkMap(target.aEx_addChild(IO.loadPrefab ("MarkupDialogV2")));
            var dropdownSettings = new SimpleUiDropDownSettings
            {
                useBlackBottomLine = false,
                useDropDownLabelPadding = true,
                dropDownListOffsetPosY = Constants.DROPDOWN_LIST_OFFSET_POS_Y,
                dropDownListElementBackgroundColor = f.usedColors.colorElementBackground,
                dropDownListScrollBarColor = f.usedColors.colorShadows
            };

            List<Pair<Dropdown.OptionData, Action>> dropdownItems = new List<Pair<Dropdown.OptionData, Action>>();
            dropdownController = new RemoteContr();
            // The '-' entry passes its own label as the status, so index 0 stores '-', which
            // GetMarkupStatusToStartWith maps back to 0.
            dropdownItems.Add(newDropdownItem("-", StatusDidSelect));
            // Display labels are translated, while StatusDidSelect receives the English key, so
            // a saved status maps back to an index in any locale.
            dropdownItems.Add(newDropdownItem("Open".t(), _ => StatusDidSelect("Open")));
            dropdownItems.Add(newDropdownItem("In Progress".t(), _ => StatusDidSelect("In Progress")));
            dropdownItems.Add(newDropdownItem("To Review".t(), _ => StatusDidSelect("To Review")));
            dropdownItems.Add(newDropdownItem("Resolved".t(), _ => StatusDidSelect("Resolved")));
            var value = GetMarkupStatusToStartWith();
            var dropDown = f.newDropdown(dropdownItems, value, dropdownController, 0.6f, Constants.DROPDOWN_ITEM_HEIGHT, dropdownSettings);
            injectionMap.getTargetComp<GameObject> ("StatusDropdown").aEx_addChild (dropDown);
            
            GameObject gameObject = injectionMap.getTargetComp<GameObject>("AssigneeInputField");
            assigneeField = gameObject.aEx_GetOrAddComponent<SearchResultInputFieldView>();
            assigneeField.collectionViewBackgroundColor = f.usedColors.colorElementBackground;
            var assigneeFieldViewModel = new MarkupSearchResultInputFieldViewModel(model);
            assigneeField.model = assigneeFieldViewModel;
            // Pushes the current assignee name into the field. The toggle is not created yet at
            // this point, so DidUpdateUser skips it, and the toggle takes its initial state from
            // model.isAssignedToMe further down.
            DidUpdateUser();
            
            injectionMap.setupButton("ConfirmButton", _ =>
            {
                // This is tracked on every confirm press, before any confirmation prompt or
                // validation, so a save that is later cancelled or rejected still counts.
                AnalyticsHelper.TrackEventV2("scene", "edit markup", getEventProperties_editMarkup());
                ConfirmAction(result);
            });
            injectionMap.setupButton("CancelButton", _ => { CancelAction(result); });
            datePicker = injectionMap.getTargetComp<DatePicker>("DatePicker");
            SetupDataPicketSettings();

            titleField = injectionMap.setupInputField("MarkupTitle", model.title, null, SetTitleAction);
            commentsField = injectionMap.setupInputField("MarkupInfo", model.comment, null, SetCommentAction);
            assignToMeToggle = injectionMap.setupToggleCheckbox("AssignToMeToggle", model.isAssignedToMe, null, UpdateAssignToMeToggleAction);
        });

        return result.Task;
    }

    /// <summary>
    /// Returns the dropdown index whose entry carries the model's status key, in the same order the
    /// items are added in SetupUI. For example 'To Review' gives 3, and null or any unknown value
    /// falls back to 0, the '-' entry.
    /// </summary>
    private int GetMarkupStatusToStartWith()
    {
        switch (model.status)
        {
            case "-":
                return 0;
            case "Open":
                return 1;
            case "In Progress":
                return 2;
            case "To Review":
                return 3;
            case "Resolved":
                return 4;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Leaves the picker untouched when the model has no date. Otherwise the stored string must
    /// match DatePickerUtilities.DateFormat exactly, because ParseExact throws on any other shape.
    /// </summary>
    private void SetupDataPicketSettings()
    {
        if (!model.date.isNullOrEmpty())
        {
            DateTime dateTime = DateTime.ParseExact(model.date, DatePickerUtilities.DateFormat, null);
            datePicker.SelectedDate = new SerializableDate() { Date = dateTime };   
        }
    }

    private bool UpdateAssignToMeToggleAction(bool isOn)
    {
        return model.SetAssignToMe(isOn);
    }
    
    private void SetTitleAction(string title)
    {
        model.SetTitle(title);
    }

    private void SetCommentAction(string comment)
    {
        model.SetComment(comment);
    }

    /// <summary>
    /// Existing markups ask for confirmation first. Choosing Cancel there only closes the prompt,
    /// leaving the dialog open and the task pending.
    /// </summary>
    private void ConfirmAction(TaskCompletionSource<bool> result)
    {
        if(!model.isNewMarkup)
            DialogBoxOverlayV2.showWithTwoOptions("Markup Details".t(), "Are you sure you want to make changes to this markup?".t(), "Save".t(), () =>
            {
                OnSaveClicked(result);
            }, "Cancel", () =>
            {
            });
        else
            OnSaveClicked(result);
    }

    private void OnSaveClicked(TaskCompletionSource<bool> result)
    {
        // The date is the one value not pushed to the model as it changes, so it is read from the
        // picker here, before validation and save.
        SetDate();
        // When the title is missing, the model shows a toast and the screen stays open, so the
        // user can fix it and confirm again.
        if (model.isDataValid() && model.save())
        {
            ui.saveAndCloseScreen();
            result.SetResult(true);
        }
    }

    private void CancelAction(TaskCompletionSource<bool> result)
    {
        ui.cancelAndCloseScreen();
        result.SetResult(false);
    }

    private void SetDate()
    {
        model.SetDate(DatePickerUtilities.ToDateString(datePicker.SelectedDate));
    }

    private void StatusDidSelect(string status)
    {
        model.SetStatus(status);
    }

    /// <summary>
    /// The click handler hands the label to onClicked. The translated entries ignore that argument
    /// and pass their English key instead.
    /// </summary>
    private Pair<Dropdown.OptionData, Action> newDropdownItem(string statusName, Action<string> onClicked)
    {
        return new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData(statusName), () =>
        {
            onClicked(statusName);
        });
    }

    public  async Task<bool> ShowMarkupDialog()
    {
        return await SetupUI($"Markup Dialog");
    }
    
    private Dictionary<string, object> getEventProperties_editMarkup()
    {
        // Each flag is a plain null check, so an empty comment or the '-' status still counts as
        // added.
        bool isUserSelected = model.selectedUser is not null;
        bool isAssignedToMe = model.isAssignedToMe;
        bool isStatusAdded = model.status is not null;
        bool isDateSelected = model.date is not null;
        bool isCommentAdded = model.comment is not null;
        var result = AnalyticsEventsHelper.getEventProperties_editMarkup(
            isUserSelected, isAssignedToMe, isStatusAdded, isDateSelected, isCommentAdded
        );
        
        return result;
    }

    /// <summary>
    /// The model calls this after assignee changes, and SetupUI calls it once during setup. The
    /// toggle check covers any call made before the toggle exists.
    /// </summary>
    public void DidUpdateUser()
    {
        assigneeField.SetSelectedData(model.selectedUser?.name ?? "");
        if(assignToMeToggle != null)
            assignToMeToggle.isOn = model.isAssignedToMe;
    }
}
