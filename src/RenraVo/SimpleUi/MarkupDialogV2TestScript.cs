/*
 * Builds a status dropdown at startup and places it inside the markupDialogV2 object. Start calls
 * ShowMarkupDialog, which takes dropdown colors from the factory's color set and collects five
 * status options paired with empty actions through newDropdownItem. It then asks the factory for
 * the dropdown with the first option preselected and adds it as a child of the object mapped to
 * StatusDropdown in markupDialogV2's injection link map.
 */
using UnityEngine;
using UI = UnityEngine.UI;
using RenraVo.SimpleUi.Util;
using System;
using System.Collections.Generic;
using static RenraVo.SimpleUi.UI.DropdownExt;

namespace RenraVo.SimpleUi
{
    public class MarkupDialogV2TestScript : MonoBehaviour
    {
        public GameObject markupDialogV2;
        private const int DROPDOWN_ITEM_HEIGHT = 35;

        private void Start()
        {
            ShowMarkupDialog();
        }

        private void ShowMarkupDialog()
        {
            var f = Singleton.instance<SimpleUiFactory>(true);
            var ddConfig = new SimpleUiDropDownSettings
            {
                useBlackBottomLine = false,
                useDropDownLabelPadding = true,
                dropDownListOffsetPosY = 15,
                dropDownListElementBackgroundColor = f.usedColors.colorElementBackground,
                dropDownListScrollBarColor = f.usedColors.colorShadows
            };
            var dropdownItems = new List<Pair<global::UnityEngine.UI.Dropdown.OptionData, Action>>();
            var inspectorContr = new RemoteContr();
            dropdownItems.Add(newDropdownItem("-", () =>
            {
            }));
            dropdownItems.Add(newDropdownItem("Open", () =>
            {
            }));
            dropdownItems.Add(newDropdownItem("In Progress", () =>
            {
            }));
            dropdownItems.Add(newDropdownItem("Review", () =>
            {
            }));
            dropdownItems.Add(newDropdownItem("Resolved", () =>
            {
            }));

            // Index 0 selects the "-" entry, the first one added.
            var preselectedIndex = 0;
            var dd = f.newDropdown(dropdownItems, preselectedIndex, inspectorContr, 0.6f, DROPDOWN_ITEM_HEIGHT, ddConfig);

            var uiMap = markupDialogV2.createUiInjectionLinkMap();
            // markupDialogV2 must be assigned and its map must contain StatusDropdown, since the
            // result is used without a check.
            var statusDropdown = uiMap.getTargetComp<GameObject>("StatusDropdown");
            statusDropdown.aEx_addChild(dd, false, false);

        }

        private Pair<global::UnityEngine.UI.Dropdown.OptionData, Action> newDropdownItem(string statusName, Action onClicked)
        {
            // The stored action is a new lambda that calls onClicked, so a null onClicked fails
            // only when the option's action is invoked, not here.
            return new Pair<global::UnityEngine.UI.Dropdown.OptionData, Action>(new global::UnityEngine.UI.Dropdown.OptionData(statusName), () => onClicked());
        }
    }
}
