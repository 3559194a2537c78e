/*
 * Shows a searchable list of rooms, each a Slide, and passes the tapped one to onRoomSelected.
 * setupUiLinks stores the link map, builds a non-pooled list over roomsToShow with JwaRoomListItem
 * rows, and makes each change of the search field set a case-insensitive name filter on the list.
 * Disabling the field empties it and refreshes the list.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UcJobWalk;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util = RenraVo.SimpleUi.Util;

namespace UcJobWalk.UI {
  public class PopupPickARoom :
      MenuOverlayV2 {
    public FilterableList<Slide> roomsToShow;
    public Func<Slide, Task<bool>> onRoomSelected;
    public string listItemPrefabName;

    // property to help us fetch the input text
    UiInjectionLinkMap uiLinks;

    InputField getSearchInputField() {
      if (uiLinks.isNullOrEmpty()) {
        return null;
      }

      return uiLinks.getTargetComp<InputField>("input-text");
    }

    /// <summary>
    /// The condition uses Unity's object truth test, which is false for a null or destroyed field,
    /// and then the search counts as empty and matches every room.
    /// </summary>
    string currentSearchString
      => getSearchInputField()
          ? getSearchInputField().text
          : "";

    public string uiTitle {
      // Assigning before setupUiLinks does nothing, because uiLinks is still null and the ?. skips
      // the call.
      set => uiLinks?.setupText("UiTitle", value);
    }

    public PopupPickARoom(
        FilterableList<Slide> roomsToShow,
        Func<Slide, Task<bool>> onRoomSelected,
        string popupUiPrefabName = "PopupPickARoom",
        string listItemPrefabName = "JwaRoomListItem")
      : base(popupUiPrefabName) {
      this.roomsToShow = roomsToShow;
      this.onRoomSelected = onRoomSelected;
      this.listItemPrefabName = listItemPrefabName;
    }

    public override void setupUiLinks(
        SimpleUiScreen ui,
        SimpleUiFactory f,
        GameObject target,
        UiInjectionLinkMap map) {
      this.uiLinks = map;

      NonPooledFilterableListUi.createNonPooledListUi<Slide, JwaRoomListItem>(
          items: roomsToShow,
          ui,
          f,
          container: uiLinks.getGameObject("RoomContainer"));

      // add action on input field to perform the filtering capability
      getSearchInputField().onValueChanged.AddListener(
          (_) => roomsToShow.setFilter(
            (e) => e != null
              && onSearchFilterRequest(
                e.slideName,
                currentSearchString)));

      // setup auto reset on disable
      getSearchInputField()
        .gameObject
        .aEx_GetOrAddComponent<LifecycleListener>()
          .setup(
            taskOnEnable: null,
            taskOnDisable: () => {
              getSearchInputField().text = "";
              roomsToShow.refreshList();
            },
            taskOnDestroy: null);
    }

    /// <summary>
    /// Called for each non-null slide by the filter that is set on every search change, with the
    /// field's text read again rather than taken from the event argument. Both sides are
    /// lowercased, so "kit" matches "Kitchen 2", and an empty search matches all.
    /// </summary>
    bool onSearchFilterRequest(
        string slideName,
        string searchString) =>
      searchString.isNullOrEmpty()
        || slideName.ToLower().Contains(searchString.ToLower());

    /// <summary>
    /// Returns every slide of the room's floorplan except one: the room itself when its parent is a
    /// floorplan slide, otherwise the parent. currentRoom and its parent must be non-null.
    /// </summary>
    public static FilterableList<Slide> getNeighborRoomsOnSameSheet(Slide currentRoom) {
      var parent = currentRoom.getParentSlide();
      var currentSlideFpId = parent.isFloorplanSlide()
        ? currentRoom.sId
        : parent.sId;

      return new FilterableList<Slide>(
          currentRoom.getParentFloorplan()
            .slideNodesV2
            .Where(s => s.sId != currentSlideFpId)
            .ToList());
    }

    class JwaRoomListItem : ListUiItem<Slide> {
      Text title;
      Button button;

      public GameObject setupUi(
          GameObject reusableObj,
          SimpleUiScreen ui,
          SimpleUiFactory f,
          Slide model) {
        var screen = ui.getCurrentScreenAs<PopupPickARoom>();
        var buttonCallbackFunc = new UnityAction<UnityEngine.GameObject>((_) =>
            cancelScreenOnRoomSelected(ui, model, screen).LogTaskErrors());

        // A null reusableObj loads a fresh prefab and keeps its title and button on this item;
        // otherwise those kept references are updated in place.
        if (reusableObj == null) {
          reusableObj = Util.IO.loadPrefab(
              screen.listItemPrefabName,
              keepPrefabName: false);
          var injectionMap = reusableObj.createUiInjectionLinkMap();

          string displayName = model.slideName;
          // Slides for which isTimetravelChild is true show their readable timestamp instead of
          // the slide name.
          if (model.isTimetravelChild()) {
            displayName = model.getReadableTimeStampString();
          }

          this.title = injectionMap.setupText("room-name",
              displayName);

          this.button = injectionMap.setupButton("button-sheet-item",
              buttonCallbackFunc);

        } else {
          this.title.text = model.slideName;
          this.button.setOnClickAction(buttonCallbackFunc);
        }

        return reusableObj;
      }

      static async Task cancelScreenOnRoomSelected(
          SimpleUiScreen ui,
          Slide model,
          PopupPickARoom screen) {
        // The popup closes only when onRoomSelected returns true; false leaves it open with the
        // list as it was.
        if (await screen.onRoomSelected(model)) {
          ui.cancelAndCloseScreen();
        }
      }

      public void prepareForReuse(UnityEngine.GameObject reusableObj) {
      }
    }
  }
}
