/*
 * Settings screen for the auto-walk countdown and end action. It loads a prefab, preselects both
 * dropdowns from SpotSettingsPrefs and writes the chosen values back on Save. The dropdowns store
 * positions, and the two static lists convert between positions and stored values.
 */
using System.Collections.Generic;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SpotWalkSettingsUI : UiScreen
{
    static string SPOTWALK_SETTING_PREFAB = "SpotWalkSettings/SpotWalkSettings";
    static List<int> TIMER_DROPDOWN_VALUES = new List<int> { 5, 10, 15 };
    /// <summary>
    /// List order must match the dropdown's option order: position 0 stores 1 (sit) and position 1
    /// stores 0 (nothing).
    /// </summary>
    static List<int> ACTION_DROPDOWN_VALUES = new List<int> { 1,0 };//sit, nothing

    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        var go = target.aEx_addChild(IO.loadPrefab(SPOTWALK_SETTING_PREFAB));
        var map = go.createUiInjectionLinkMap();
        map.setupButton("CancelButton", (btn) =>
        {
            ui.cancelAndCloseScreenV2(this);
        });
        // For example, a stored countdown of 10 maps to index 1, and saving index 2 writes 15.
        int timerIdx = TIMER_DROPDOWN_VALUES.IndexOf(SpotSettingsPrefs.autoWalkCountdownSeconds);
        int actionIdx = ACTION_DROPDOWN_VALUES.IndexOf(SpotSettingsPrefs.autoWalkActionAtTheEnd);
        map.getTargetComp<DropdownExt>("ActionsDropDown").GetComponent<Dropdown>().value = actionIdx;
        map.getTargetComp<DropdownExt>("TimerDropDown").GetComponent<Dropdown>().value = timerIdx;

        map.setupButton("SaveButton", (btn) =>
        {
            actionIdx = map.getTargetComp<DropdownExt>("ActionsDropDown").GetComponent<Dropdown>().value;
            timerIdx = map.getTargetComp<DropdownExt>("TimerDropDown").GetComponent<Dropdown>().value;
            SpotSettingsPrefs.autoWalkCountdownSeconds = TIMER_DROPDOWN_VALUES[timerIdx];
            SpotSettingsPrefs.autoWalkActionAtTheEnd = ACTION_DROPDOWN_VALUES[actionIdx];
            ui.cancelAndCloseScreenV2(this);
        });
    }
}
