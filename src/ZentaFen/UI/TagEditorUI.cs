/*
 * Shows a selectable tag list as a panel over a transparent backdrop and reports selections
 * through EventBus. The constructor wraps each Label with its flag into a TagItem pair held in a
 * FilterableList. createUi builds the CrudList from it and insets the panel from the left. It
 * saves and closes the screen on cancel or on a click outside the panel. Of the CrudList
 * callbacks, add, remove and single-click requests return false, toggles return true, and selected
 * items are broadcast.
 */
using System;
using System.Collections.Generic;
using UcHoloplayer.Controller;

using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;

using UcHoloplayer.DataModel;
using UnityEngine;
using UnityEngine.UI;
using System.Threading.Tasks;
using UcJobWalk.Algorithms;

namespace ZentaFen.UI
{
    public class TagEditorUI : UiScreen, CrudListEvents<Pair<TagItem, bool>>
    {
        private CrudListFactory.CrudListConfig config;
        private FilterableList<Pair<TagItem, bool>> tagsFilterableList;
        private List<Pair<Label, bool>> tags;
        private const float SLIDER_UI_SIZE = 150f;
        private const float SLIDER_UI_PERCENTAGE = .55f;
        private string title;
        public TagEditorUI(List<Pair<Label, bool>> tags, string title)
        {
            this.tags = tags;

            config = new CrudListFactory.CrudListConfig(true, false, false);
            config.enableInstantSelection = true;
            config.confBtnText = "Done";
            config.showBackButton = false;
            // Each pair keeps the bool of its source pair, while the Label is wrapped in a new
            // TagItem.
            tagsFilterableList = new FilterableList<Pair<TagItem, bool>>(tags.ConvertAll(x => { return new Pair<TagItem, bool>(new TagItem(x.first), x.second); }));
            this.title = title;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            var listGO = CrudListFactory.newCrudList(f, ui, this, tagsFilterableList, title, config);

            var listInTarget = target.aEx_addChild(listGO);
            target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () => ui.saveAndCloseScreen();
            target.GetComponent<CanvasGroup>().blocksRaycasts = true;

            var rt = listInTarget.GetComponent<RectTransform>();

            var sliderSize = SLIDER_UI_SIZE;
            // set back initial offsetMin.x
            if (Screen.width < SLIDER_UI_SIZE)
            {
                // Below 150 pixels of width the inset becomes 55 percent of the width, e.g. a
                // width of 100 pixels gives 55.
                sliderSize = SLIDER_UI_PERCENTAGE * Screen.width;
				Log.e("Screen.width: " + Screen.width + " < 150, will set back TagEditorUI size to " + sliderSize);
            }
            rt.offsetMin = new Vector2(sliderSize, 0);

            // Applies the new offsetMin to the layout in this frame rather than waiting for the
            // next layout pass.
            LayoutRebuilder.ForceRebuildLayoutImmediate(rt);

            target.aEx_GetOrAddComponent<Image>().color = f.usedColors.colorTransparent;

            f.setOnClick(target, (a) =>
            {
                ui.saveAndCloseScreen();
            }, true);

            // ignoreParentGroups keeps the CanvasGroup settings of target, such as its
            // blocksRaycasts, from being applied to the list.
            listInTarget.aEx_GetOrAddComponent<CanvasGroup>().ignoreParentGroups = true;

            // avoid closing if a click occurs in the white area
            f.setOnClick(listInTarget, (a) => { }, false);
        }

        public bool onAddRequest(SimpleUiScreen ui, FilterableList<Pair<TagItem, bool>> l)
        {
            return false;
        }

        public bool onItemsSelected(SimpleUiScreen ui, IEnumerable<Pair<TagItem, bool>> selectedItems)
        {
            // Every selection is broadcast under AlgoFloorplanManagerHud's placeholder event key,
            // so listeners receive the pairs with their bools.
            EventBus.Broadcast<IEnumerable<Pair<TagItem, bool>>>(AlgoFloorplanManagerHud.EVENT_ON_ITEM_SELECTED_PLACEHOLDER, selectedItems);
            return true;
        }

        public bool onRemoveRequest(SimpleUiScreen ui, FilterableList<Pair<TagItem, bool>> l, IEnumerable<Pair<TagItem, bool>> itemsToRemove)
        {
            return false;
        }

        public bool onSearchFilterRequest(Pair<TagItem, bool> elem, string searchString)
        {
            // A null or empty search matches everything; otherwise the match is a case-insensitive
            // substring test on the tag name, e.g. "flo" matches "Floor".
            return searchString.isNullOrEmpty() || elem.first.tag.name.ToLower().Contains(searchString.ToLower());
        }

        public async Task<bool> onSingleItemClicked(SimpleUiScreen ui, Pair<TagItem, bool> clickedItem)
        {
            return false;
        }

        internal GameObject getCrudList(SimpleUiScreen ui, SimpleUiFactory f)
        {
            // Builds a second list from the same filterable list and config, without the layout
            // and click handling of createUi.
            return CrudListFactory.newCrudList(f, ui, this, tagsFilterableList, title, config);
        }

        public bool onItemToggleRequest(SimpleUiScreen ui, Pair<TagItem, bool> toggeledItem, bool newToggleState)
        {
            return true;
        }
    }
}
