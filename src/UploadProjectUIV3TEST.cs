/*
 * Builds a project-upload form by placing the "UploadProjectUIV3" prefab under a target object and
 * wiring its named parts through a UiInjectionLinkMap. The constructor only stores a project
 * callback, and the form is built when createUi is called. createUi sets up a back button, several
 * input fields, and four dropdowns. Each dropdown is given its own RemoteContr, which is kept in a
 * field. NewDropdownItem turns each option label into the label-and-action pair the dropdown
 * factory takes.
 */
using System;
using System.Collections.Generic;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using static RenraVo.SimpleUi.UI.DropdownExt;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using CaldaDor.DataModel;

public class UploadProjectUIV3TEST : UiScreen
{
    /// <summary>
    /// Stores the callback in onNewProjectCreated and builds no UI, so createUi must still be
    /// called.
    /// </summary>
    public UploadProjectUIV3TEST(Action<Project> onProjectCreated)
    {
        onNewProjectCreated = onProjectCreated;
    }

    /// <summary>
    /// Controller for the project manager dropdown, kept as a field so it outlives createUi.
    /// </summary>
    private RemoteContr dropdownController = null;

    private RemoteContr dropdownControllerUnit = null;
    private RemoteContr dropdownControllerCompany = null;
    private RemoteContr dropdownControllerGroup = null;

    private Action<Project> onNewProjectCreated = null;

    /// <summary>
    /// Every string key must match an element name in the prefab, because the map looks parts up by
    /// these names.
    /// </summary>
    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        // Later lookups go through the map built from this new prefab instance, not through
        // target.
        GameObject uiOrigin = target.aEx_addChild(IO.loadPrefab("UploadProjectUIV3"));
        UiInjectionLinkMap map = uiOrigin.createUiInjectionLinkMap();

        map.setupButton("back-button", o => { ui.cancelAndCloseScreen(); });

        // Project Name
        map.getTargetComp<ThemeColorEnforcer>("project-name-border");
        // Starts with empty text and uses a validator that accepts any string, and the address,
        // area and client fields are set up the same way.
        map.setupInputField("project-name-input-field", "", s => true, null);
        map.getGameObject("project-name-warning");

        //Project Manager
        map.getTargetComp<ThemeColorEnforcer>("project-manager-border");
        // One settings object is shared by all four dropdowns, so a change here affects each of
        // them.
        SimpleUiDropDownSettings settings = new SimpleUiDropDownSettings()
        {
            useBlackBottomLine = false,
            useDropDownLabelPadding = true,
            dropDownListOffsetPosY = 15,
            dropDownListElementBackgroundColor = f.usedColors.colorElementBackground,
            dropDownListScrollBarColor = f.usedColors.colorShadows
        };

        // The first option carries the "Project Manager*" label, and this list is the only one
        // built with -1 as its selection index instead of 0.
        List<Pair<Dropdown.OptionData, Action>> dropdownActions = new List<Pair<Dropdown.OptionData, Action>>();
        dropdownActions.Add(NewDropdownItem(Tex.t("Project Manager*"), (a) => { }));
        dropdownActions.Add(NewDropdownItem(Tex.t("1"), (a) => { }));
        dropdownActions.Add(NewDropdownItem(Tex.t("2"), (a) => { }));
        dropdownActions.Add(NewDropdownItem(Tex.t("3"), (a) => { }));
        dropdownActions.Add(NewDropdownItem(Tex.t("4"), (a) => { }));

        dropdownController = new RemoteContr();
        GameObject rendererDropdownGo = f.newDropdown(dropdownActions, -1, dropdownController, 0.6f, 34, settings);
        map.getTargetComp<GameObject>("project-manager-dropdown").aEx_addChild(rendererDropdownGo);
        // The caption is overwritten only after the dropdown has been built and attached, so it
        // replaces whatever caption the factory set.
        rendererDropdownGo.GetComponent<DropdownExt>().captionText.text = "test";
        map.getGameObject("project-manager-warning");

        map.getTargetComp<ThemeColorEnforcer>("project-address-border");
        map.setupInputField("project-address-input-field", "", s => true, null);
        map.getGameObject("project-address-warning");

        map.getTargetComp<ThemeColorEnforcer>("project-area-border");
        map.setupInputField("project-area-input-field", "", s => true, null);
        map.getGameObject("project-area-warning");

        List<Pair<Dropdown.OptionData, Action>> dropdownActionsUnit = new List<Pair<Dropdown.OptionData, Action>>();
        dropdownActionsUnit.Add(NewDropdownItem(Tex.t("sq ft"), (a) => { }));
        dropdownActionsUnit.Add(NewDropdownItem(Tex.t("sq m"), (a) =>{ }));
        dropdownControllerUnit = new RemoteContr();
        // Starts on index 0 ("sq ft") and passes 0.1f where the other dropdowns pass 0.6f.
        GameObject rendererDropdownGoUnit = f.newDropdown(dropdownActionsUnit, 0, dropdownControllerUnit, 0.1f, 34, settings);
        map.getTargetComp<GameObject>("unit-of-measurement-dropdown").aEx_addChild(rendererDropdownGoUnit);

        List<Pair<Dropdown.OptionData, Action>> dropdownActionsCompany = new List<Pair<Dropdown.OptionData, Action>>();
        dropdownActionsCompany.Add(NewDropdownItem(Tex.t("Company A"), (a) => { }));
        dropdownActionsCompany.Add(NewDropdownItem(Tex.t("Company 2"), (a) => { }));
        dropdownControllerCompany = new RemoteContr();
        GameObject rendererDropdownGoCompany = f.newDropdown(dropdownActionsCompany, 0, dropdownControllerCompany, 0.6f, 34, settings);
        map.getTargetComp<GameObject>("company-dropdown").aEx_addChild(rendererDropdownGoCompany);

        List<Pair<Dropdown.OptionData, Action>> dropdownActionsGroup = new List<Pair<Dropdown.OptionData, Action>>();
        // As with the project manager list, the first entry is a starred label, but this list
        // starts at index 0.
        dropdownActionsGroup.Add(NewDropdownItem(Tex.t("Group*"), (a) => { }));
        dropdownActionsGroup.Add(NewDropdownItem(Tex.t("Company 2"), (a) => { }));
        dropdownControllerGroup = new RemoteContr();
        GameObject rendererDropdownGoGroup = f.newDropdown(dropdownActionsGroup, 0, dropdownControllerGroup, 0.6f, 34, settings);
        map.getTargetComp<GameObject>("group-dropdown").aEx_addChild(rendererDropdownGoGroup);
        map.getGameObject("group-warning");
        map.getGameObject("group-border");

        map.setupInputField("client-input-field", "", s => true, null);

        map.setupButton("upload-button", (a) => { });
    }

    /// <summary>
    /// Pairs an OptionData showing statusName with a parameterless Action that passes the same
    /// label to onClicked. For example, choosing "sq m" calls onClicked("sq m"), so each handler
    /// receives its option's text.
    /// </summary>
    private Pair<Dropdown.OptionData, Action> NewDropdownItem(string statusName, Action<string> onClicked)
    {
        return new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData(statusName), () => { onClicked(statusName); });
    }
}
