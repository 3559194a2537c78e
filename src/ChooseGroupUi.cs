/*
 * Lets the user pick one of several groups from a dropdown and passes that choice to a callback.
 * The groups come from the error data's details, and each dropdown option updates the remembered
 * selection when it is chosen. Pressing CONTINUE invokes the callback with the remembered group
 * and then closes the screen.
 */
using System;
using System.Collections.Generic;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

public class ChooseGroupUi : UiScreen
{
    private ErrorUploadData errorData;
    private System.Action<GroupDetail> onGroupPicked;
    private GroupDetail groupSelected;
    private GroupDetail selectedGroup;


    public ChooseGroupUi(ErrorUploadData errorData, System.Action<GroupDetail> onGroupPicked)
    {
        this.errorData = errorData;
        this.onGroupPicked = onGroupPicked;
    }

    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        var container = f.newDefaultVerticalContainer(target, -1);

        // The cancel handler returns false on every cancel request.
        target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () => { return false; };
        {
            container.aEx_addChild(f.newActionbar(ui, "Choose Group", TextAnchor.MiddleLeft), false);
        }
        {
            var panel = container.aEx_addChild(f.newVerticalPanel(3, 8), false);
            panel.aEx_addChild(f.newText(Tex.t("As you are part of more than one Group please choose the group to which the project should be uploaded."), 1), false);

            // The default selection is the first group, which matches dropdown index 0. This means
            // the group list must hold at least one entry.
            this.selectedGroup = errorData.details.groups[0];
            panel.aEx_addChild(f.newDropdown(newGroupOptions(ui, errorData.details.groups), 0, default(DropdownExt.RemoteContr)), false);
            panel.aEx_addChild(f.newPlaceholder(1), false);

            panel.aEx_addChild(f.newButton("CONTINUE", (a) =>
            {
                onGroupPicked?.Invoke(this.selectedGroup);
                ui.cancelAndCloseScreen();
            }), false);

        }
    }


    /// <summary>
    /// Builds one dropdown option per group, in list order, so option index i selects groups[i].
    /// </summary>
    List<Pair<Dropdown.OptionData, Action>> newGroupOptions(SimpleUiScreen ui, List<GroupDetail> groups)
    {
        var r = new List<Pair<Dropdown.OptionData, Action>>();
        for (int i = 0; i < groups.Count; i++)
        {
            // Copying the group into a local inside the loop gives each lambda its own variable.
            // If the lambdas captured i instead, they would all share it and see groups.Count once
            // the loop ends.
            GroupDetail group = groups[i];
            r.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData(group.name), () =>
            {
                this.selectedGroup = group;
            }));
        }
        return r;
    }


}
