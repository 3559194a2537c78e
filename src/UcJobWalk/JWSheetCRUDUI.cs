/*
 * Presents a project's floorplan slides as a searchable CRUD list of sheets and turns list actions
 * into project changes. The constructor copies the container's floorplan slides into list entries,
 * and createUi builds the list with multi-select, create and delete enabled. The list then calls
 * back into the request methods: adding opens the floorplan chooser, removing takes slides out of
 * the holo, and confirmed selections go to the caller's callback.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Log = RenraVo.SimpleUi.Util.Log;
using CaldaDor.DataModel;

namespace UcJobWalk {
  public class JWSheetCRUDUI : UiScreen,
    CrudListEvents<Pair<SheetCheckListItem, bool>> {
    /// <summary>
    /// Caller-supplied handler for the confirmed selection; its return value becomes the result of
    /// onItemsSelected.
    /// </summary>
    private readonly Func<SimpleUiScreen, IEnumerable<Pair<SheetCheckListItem, bool>>, bool> onSelectionDone;
    private readonly FilterableList<Pair<SheetCheckListItem, bool>> sheets;

    private readonly SlideContainer slideContainer;

    private bool allowMultiSelect = true;
    private bool isCreateAllowed = true;
    private bool isDeleteAllowed = true;
    private readonly Project project;

    public JWSheetCRUDUI(Project project, SlideContainer slideContainer,
      Func<SimpleUiScreen, IEnumerable<Pair<SheetCheckListItem, bool>>, bool> onItemsSelected) {
      this.project = project;
      this.slideContainer = slideContainer;
      var floorplanSlides = slideContainer.getFloorplanSlides();

      // Each floorplan slide becomes one entry paired with false, all sharing one download icon.
      // Slides added to the container afterwards do not appear in this list.
      sheets = new FilterableList<Pair<SheetCheckListItem, bool>>(floorplanSlides.ConvertAll(x =>
        new Pair<SheetCheckListItem, bool>(
          new SheetCheckListItem(x, "RenraVo/SimpleUi/Icons/white/toolbar/download11"), false)));
      onSelectionDone = onItemsSelected;
    }

    public void createUi(SimpleUiScreen ui, SimpleUiFactory f,
      GameObject target) {
      var crudConfig = new CrudListFactory.CrudListConfig(allowMultiSelect, isCreateAllowed, isDeleteAllowed);

      target.aEx_addChild(CrudListFactory.newCrudList(f, ui, this, sheets, "Available Sheets", crudConfig));
    }

    public bool onAddRequest(SimpleUiScreen ui, FilterableList<Pair<SheetCheckListItem, bool>> l) {
      // Returning true accepts the add although no entry is created here; new sheets are left to
      // the floorplan chooser opened after this screen is saved and closed.
      ui.saveAndCloseScreen();
      ui.show(new ChooseFloorplanUIV2(project));
      return true;
    }

    public bool onItemsSelected(SimpleUiScreen ui, IEnumerable<Pair<SheetCheckListItem, bool>> selectedItems) {
      // With no callback, the selection is reported as not handled (false).
      return onSelectionDone != null && onSelectionDone(ui, selectedItems);
    }

    public bool onItemToggleRequest(SimpleUiScreen ui, Pair<SheetCheckListItem, bool> toggeledItem,
      bool newToggleState) {
      return true;
    }

    public bool onRemoveRequest(SimpleUiScreen ui, FilterableList<Pair<SheetCheckListItem, bool>> l,
      IEnumerable<Pair<SheetCheckListItem, bool>> itemsToRemove) {
      // Each selected sheet's root slide is removed from the holo itself, not only from the list,
      // and the request is always accepted.
      itemsToRemove
        .ForEach(item => { item.first.rootSlide.enforceRemoveSlideFromHolo(); });
      return true;
    }

    public bool onSearchFilterRequest(Pair<SheetCheckListItem, bool> elem, string searchString) {
      var name = elem.first.rootSlide.slideName;
      // Matching is by substring of the name, ignoring case. An empty name or
      // empty search always matches.
      return name.isNullOrEmpty() || searchString.isNullOrEmpty() || name.ToLower().Contains(searchString.ToLower());
    }

    public async Task<bool> onSingleItemClicked(SimpleUiScreen ui, Pair<SheetCheckListItem, bool> clickedItem) {
      return true;
    }
  }

  /// <summary>
  /// Adapts a floorplan slide to a list row: the title and subtext are read from the slide's name
  /// and description on each call, while the icon path is fixed at construction.
  /// </summary>
  public class SheetCheckListItem : CrudListItem {
    public string icon;

    public Slide rootSlide;

    public SheetCheckListItem(Slide rootSlide, string icon) {
      this.rootSlide = rootSlide;
      this.icon = icon;
    }

    public string getTitle() {
      return rootSlide.slideName;
    }

    public string getIconPath() {
      return icon;
    }

    public string getSubtext() {
      return rootSlide.slideDescription;
    }
  }
}
