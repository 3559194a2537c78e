/*
 * Builds a list screen whose rows are (item, selected) pairs, with checkboxes or delete icons per
 * row, a select-all checkbox, create/delete/confirm footers and an optional search field in the
 * header. Selection lives in each pair's second value, and a CrudListEvents controller can refuse
 * any toggle, handle clicks, and decide which pairs a search keeps. newCrudList stores the
 * controller, the config and the toggle and delete actions as user values on the current UI.
 * CrudItemUi reads them back from there when it builds a row. After each toggle, delete or
 * select-all, updateFooterVisibility shows one of three footers, chosen by how many pairs are
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static RenraVo.SimpleUi.Util.Log;
using static UnityEngine.Object;
using Object = UnityEngine.Object;

namespace RenraVo.SimpleUi.UI.ListUi {

    public static class CrudListFactory {

        /// <summary>
        /// Holds the list options and the header and footer objects; newCrudList creates any header
        /// or footer left null and then reads them from here.
        /// </summary>
        public class CrudListConfig {
            public bool allowMultiSelect = true;
            public bool allowCreate = true, allowDelete = true;
            public bool showBackButton = true;
            internal string deleteBtnIcon = "RenraVo/SimpleUi/Icons/white/toolbar/can";
            public string deleteBtnText = "Delete";
            public bool enableInstantSelection;
            public GameObject header, nonSelectFooter, singleSelectFooter, multiSelectFooter;
            public float scaleFactor = .6f;
            public string confBtnIcon = "RenraVo/SimpleUi/Icons/white/toolbar/25643", confBtnText = "Select";
            public string addButtonIcon = "RenraVo/SimpleUi/Icons/white/toolbar/ic_add_white_48dp", addButtonText = "Add";
            public Action<CrudListItem, Text, Text, Image> onUiForItemUpdated;
            public Action triggerItemsSelected;

            // The list has no sort or "select none" controls, so withSorting and withSelectNone change nothing.
            public CrudListConfig(bool allowMultiSelect = false, bool allowCreate = false, bool allowDelete = false,
                bool multipleSelected = false, bool withSorting = false, bool withSelectNone = false) {
                // The field initializers default to true, but the constructor overwrites them with
                // its own false defaults, so new CrudListConfig() leaves multi-select, create and
                // delete all off.
                this.allowMultiSelect = allowMultiSelect || multipleSelected;
                this.allowCreate = allowCreate;
                this.allowDelete = allowDelete;
            }

            public GameObject setupFooterUi(GameObject footer, SimpleUiFactory f) {
                // Only a footer that has children gets a transparent Image background. Every
                // footer starts hidden until updateFooterVisibility activates one.
                if(footer != null && footer.aEx_GetChildCount() > 0) footer.aEx_GetOrAddComponent<Image>().color = f.usedColors.colorTransparent;
                footer.aEx_SetActive(false);
                return footer;
            }

            /// <summary>
            /// Creates an icon button that looks and acts disabled: clicks are off, the ripple
            /// effect is turned off, and the icon takes the button's disabled tint.
            /// </summary>
            public GameObject newDisableIconButtonWithText(SimpleUiFactory f, string iconPath, string text) {
                var go = f.newIconButtonWithText(iconPath, text, Color.white, Color.clear, null, scaleFactor, .5f);
                var b = go.GetComponent<Button>();
                b.interactable = false;
                go.GetComponentInChildren<MaterialUI.RippleConfig>().enabled = false;
                go.aEx_GetChild("Image").GetComponent<Image>().color = b.colors.disabledColor;
                return go;
            }

            /// <summary>
            /// Creates an action bar with the title and padding, then appends the search toggle.
            /// newCrudList later adds the select-all checkbox to this same header.
            /// </summary>
            public GameObject newDefaultHeader<T>(SimpleUiScreen ui, SimpleUiFactory f, CrudListEvents<Pair<T,bool>> controller, FilterableList<Pair<T,bool>> items, string title) where T : CrudListItem {
                var header = f.newActionbar(title, f.usedColors.colorPrimary, ui, showBackButton);
                var headerLayout = header.GetComponent<HorizontalLayoutGroup>();
                headerLayout.padding.left = 24;
                headerLayout.padding.right = 24;
                headerLayout.padding.bottom = 8;
                headerLayout.padding.top = 8;
                headerLayout.spacing = 12;
                header.aEx_addChild(newSearchButton(f, controller, items, title, header));
                return header;
            }

            public GameObject newIconButtonWithText(SimpleUiFactory f, string icon, string text, UnityAction<GameObject> onClick) {
                return f.newIconButtonWithText(icon, text, Color.white, Color.clear, onClick, scaleFactor);
            }

            /// <summary>
            /// The search icon turns the header's title Text into an InputField. Clicking it again
            /// while the field exists clears the search and restores the title.
            /// </summary>
            static GameObject newSearchButton<T>(SimpleUiFactory f, CrudListEvents<Pair<T,bool>> controller, FilterableList<Pair<T,bool>> items, string title, GameObject target) where T : CrudListItem {
                const string searchIcon = "RenraVo/SimpleUi/Icons/white/toolbar/ic_search_white_48dp";
                const string closeIcon = "RenraVo/SimpleUi/Icons/white/toolbar/ic_clear_white_48dp";
                return f.newIcon(searchIcon, searchButton => {
                    Text t = target.GetComponentInChildren<Text>();
                    // This must be read before aEx_GetOrAddComponent runs, because that call adds
                    // an InputField when none exists.
                    bool searchActive = t.gameObject.GetComponent<InputField>() != null;
                    InputField inputField = t.gameObject.aEx_GetOrAddComponent<InputField>();
                    var onValueChanged = new UnityAction<string>(searchString => {
                        // An empty string ends the search: the field is removed, the search icon
                        // returns, and the title text is put back on the next update.
                        if(searchString.isNullOrEmpty()) {
                            inputField.aEx_setEnabled(false);
                            inputField.aEx_RemoveFromParent();
                            searchButton.GetComponent<Image>().aEx_setImageSprite(searchIcon);
                            target.execOnNextUpdate(() => t.text = title);
                            // Clearing the search passes null to the controller, which is the same
                            // value newCrudList uses for its initial filter.
                            searchString = null;
                        } else {
                            searchString = searchString.ToLower();
                        }
                        // The filter is replaced on every keystroke, so the controller sees only
                        // the current lowercase string. Null pairs are dropped before the
                        // controller is asked.
                        items.setFilter(e => e != null && controller.onSearchFilterRequest(e, searchString));
                    });

                    if(searchActive) {
                        onValueChanged(null);
                        return;
                    }

                    inputField.textComponent = t;
                    inputField.text = "";
                    inputField.Select();
                    inputField.ActivateInputField();
                    searchButton.GetComponent<Image>().aEx_setImageSprite(closeIcon);
                    inputField.onValueChanged.AddListener(onValueChanged);
                }, true);
            }
        }

        
        /// <summary>
        /// These keys name the values newCrudList stores on the current UI; CrudItemUi reads the
        /// same keys back when it builds rows.
        /// </summary>
        const string
            KEY_CRUD_EVENTS_LISTENER = "CrudListEvents", 
            KEY_CRUD_LIST_CONFIG = "CrudListConfig", 
            KEY_ON_ITEM_TOGGELED_ACTION = "OnItemClickedAction",
            KEY_ON_ITEM_DELETED_ACTION = "OnItemDeletedAction";

        /// <summary>
        /// For an easy to use list with checkboxes, display the given items in a list. 
        /// </summary>
        /// <param name="f">FactoryScope that helps setup UI element with MaterialUI styles.</param>
        /// <param name="ui">SimpleUiScreen to display this list on.</param>
        /// <param name="items">Pairs of data to display in the list and they indicate the selected state</param>
        /// <param name="controller">Implement this interface to take actions when requests e.g. when item clicked</param>
        public static GameObject newCrudList<T>(this SimpleUiFactory f, SimpleUiScreen ui, CrudListEvents<Pair<T,bool>> controller,
                                            FilterableList<Pair<T,bool>> items, string title, CrudListConfig config) where T : CrudListItem {

            // This overload fills in a default header and an empty no-selection footer. The other
            // overload uses config.header and config.nonSelectFooter exactly as given.
            if(config.header == null) config.header = config.newDefaultHeader(ui, f, controller, items, title);
            if(config.nonSelectFooter == null) config.nonSelectFooter = f.newHorizontalPanel();

            return newCrudList(f, ui, controller, items, config);
        }

        public static GameObject newCrudList<T>(this SimpleUiFactory f, SimpleUiScreen ui, CrudListEvents<Pair<T,bool>> controller,
                                                FilterableList<Pair<T,bool>> items, CrudListConfig config) where T : CrudListItem {

            GameObject selectAllButton = null;
            // When a refresh leaves the list empty, the footers are recomputed, which shows the
            // no-selection footer.
            items.addRefreshRequestListener((a, b, c) => {
                if(items.isNullOrEmpty()) updateFooterVisibility(items, config);
            });

            // Deletes every selected pair plus the pair passed in. Footer buttons pass null, and a
            // row's delete icon passes its own pair. For example, with A and B selected and C's
            // icon clicked, the controller receives [A, B, C].
            var onDeleteItemAction = new Action<Pair<T,bool>>(itemToDelete => {
                var itemsToDelete = getSelectedPairs(items).ToList();
                if(itemToDelete != null) itemsToDelete.Add(itemToDelete);
                controller.onRemoveRequest(ui, items, itemsToDelete);
                updateFooterVisibility(items, config);
            });  
            
            if(config.allowMultiSelect) {
                // The starting icon reflects the current state. On an empty list, 0 selected
                // equals 0 items, so the checked icon shows.
                var icon = areAllChecked(items) ? "RenraVo/MaterialUi/Images/Checkbox/checkbox_200%" : "RenraVo/MaterialUi/Images/Checkbox/checkboxframe_thin_200%";
                selectAllButton = f.newIcon(icon, clickedCheckboxGo => {
                    // If every pair is checked the click unchecks all of them; otherwise it checks
                    // all. The controller can refuse single items, so the icon is recomputed from
                    // the result instead of taken from newState.
                    var newState = !areAllChecked(items);
                    setNewCheckStateForAllItems(ui, controller, items, newState);
                    items.refreshList();
                    updateFooterVisibility(items, config);
                    updatedShownIcon(clickedCheckboxGo, areAllChecked(items));
                    if(config.enableInstantSelection) controller.onItemsSelected(ui, items); 
                }, true);
                config.header.aEx_addChild(selectAllButton);
            }
            if (config.allowCreate)
                config.nonSelectFooter.aEx_addChild(newAddButton(ui, f, controller, items, config));
                
            // When no custom footers are given, the single-select and multi-select footers get the
            // same default buttons.
            if(config.singleSelectFooter == null) {
                config.singleSelectFooter = f.newHorizontalPanel();
                config.singleSelectFooter.addDefaultButtonsToFooter(f, ui, controller, items, config, onDeleteItemAction);
            }
            if(config.multiSelectFooter == null) {
                config.multiSelectFooter = f.newHorizontalPanel();
                config.multiSelectFooter.addDefaultButtonsToFooter(f, ui, controller, items, config, onDeleteItemAction);
            }

            // This lets code outside the list confirm the current selection without pressing the
            // confirm button.
            config.triggerItemsSelected = () => controller.onItemsSelected(ui, getSelectedPairs(items));
            
            // The three footers are stacked in one panel, and updateFooterVisibility keeps only
            // one of them active.
            var footer = f.newVerticalPanel(-1, 0);
            footer.aEx_addChild(config.setupFooterUi(config.nonSelectFooter, f));
            footer.aEx_addChild(config.setupFooterUi(config.singleSelectFooter, f));
            footer.aEx_addChild(config.setupFooterUi(config.multiSelectFooter, f));
            var listUi = f.createListUi<Pair<T, bool>, CrudItemUi<T>>(ui, items, config.header, footer);

            ui.getCurrentUi().aEx_setUserValue(KEY_CRUD_EVENTS_LISTENER, controller);

            var onItemToggled = 
                new Action<Pair<T, bool>>(item => {
                    if(!config.allowMultiSelect && item != null && item.second) {
                        setNewCheckStateForAllItems(ui, controller, getSelectedPairs(items), false); //deselect other item as only one is allowed
                        items.refreshList();
                    }
                    // The select-all button is null in single-select mode; updatedShownIcon
                    // ignores null.
                    updateFooterVisibility(items, config);
                    updatedShownIcon(selectAllButton, areAllChecked(items));
                    // In instant-selection mode the controller gets only the toggled pair,
                    // whatever else is selected.
                    if(config.enableInstantSelection) {
                        List<Pair<T,bool>> instantItem = new List<Pair<T, bool>>();
                        instantItem.Add(item); 
                        controller.onItemsSelected(ui, instantItem); //continue with one item only
                    }
                });
            ui.getCurrentUi().aEx_setUserValue(KEY_ON_ITEM_TOGGELED_ACTION, onItemToggled);
            ui.getCurrentUi().aEx_setUserValue(KEY_ON_ITEM_DELETED_ACTION, onDeleteItemAction);
            ui.getCurrentUi().aEx_setUserValue(KEY_CRUD_LIST_CONFIG, config);
            // Sets the starting filter, so the controller decides row visibility before any
            // search; a null search string means no search is active.
            items.setFilter(e => e != null && controller.onSearchFilterRequest(e, null));
            updateFooterVisibility(items, config);
            // Footers are recomputed whenever the list object is enabled again, because the
            // selection may have changed while it was hidden.
            listUi.aEx_GetOrAddComponent<LifecycleListener>().taskOnEnable 
                = () => updateFooterVisibility(items, config);
            
            return listUi;
        }


        /// <summary>
        /// Adds a delete button (if allowed), an add button (if allowed) and a confirm button. The
        /// confirm button is left out in instant-selection mode, because each toggle already
        /// reports the selection.
        /// </summary>
        private static void addDefaultButtonsToFooter<T>(this GameObject footer, SimpleUiFactory f, SimpleUiScreen ui, CrudListEvents<Pair<T,bool>> controller,
                                                   FilterableList<Pair<T, bool>> items, CrudListConfig config, Action<Pair<T, bool>> onItemDeleteAction) where T : CrudListItem {

            if(footer == null) return;
            if (config.allowDelete)
                footer.aEx_addChild(f.newIconButtonWithText(config.deleteBtnIcon, config.deleteBtnText, Color.white, Color.clear,
                    a => {
                        // Null means only the currently selected pairs are deleted.
                        onItemDeleteAction(null);
                    }, config.scaleFactor));
            if (config.allowCreate)
                footer.aEx_addChild(newAddButton(ui, f, controller, items, config));
            if (!config.enableInstantSelection)
                footer.aEx_addChild(f.newIconButtonWithText(config.confBtnIcon, config.confBtnText, Color.white, Color.clear,
                    a => {
                        controller.onItemsSelected(ui, getSelectedPairs(items));
                    }, config.scaleFactor));
        }

        /// <summary>
        /// Row click for rows without a checkbox: the controller's result is awaited, but nothing
        /// is done with it.
        /// </summary>
        static async Task assertionWhenClickWasNotConsumed<T>(SimpleUiScreen ui, Pair<T,bool> m,
                                                              CrudListEvents<Pair<T,bool>> crudListEvents) where T : CrudListItem {
            await crudListEvents.onSingleItemClicked(ui, m);
        }

        
        // ReSharper disable once InconsistentNaming
        class CrudItemUi<T> : ListUiItem<Pair<T,bool>> where T : CrudListItem {
            /// <summary>
            /// These fields are set when a row is first built and read again when the row is
            /// refilled for another pair.
            /// </summary>
            Text name, descr;
            Image icon;
            Toggle pickTggle;
            GameObject deleteIcon;
            Action<Pair<T,bool>> onToggleSuccess, onDeleteItemListener;
            CrudListConfig crudListConfig;

            /// <summary>
            /// On first use this builds the row; on reuse it only updates texts, icon, listeners
            /// and click target. An icon, subtitle or checkbox exists only if the model or config
            /// present at first build called for one.
            /// </summary>
            public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, Pair<T,bool> m) {
                var model = m.first;
                var isSelected = m.second;
                var crudListEvents = getCrudListEventListener(ui);
                if (reusableObj == null) {
                    reusableObj = f.newHorizontalPanel(24, 24);
                    var layout = reusableObj.aEx_GetOrAddComponent<HorizontalLayoutGroup>();
                    // Rows with neither subtext nor icon get no vertical padding; others get 8 on
                    // top.
                    if(model.getSubtext().isNullOrEmpty() && model.getIconPath().isNullOrEmpty()) {
                        layout.padding.top = 0;
                        layout.padding.bottom = 0;
                    } else {
                        layout.padding.top = 8;
                        layout.padding.bottom = 0;
                    }
                    
                    if(!model.getIconPath().isNullOrEmpty()) {
                        icon = reusableObj.aEx_addChild(f.newIcon(model.getIconPath())).GetComponent<Image>();
                        icon.color = f.usedColors.colorWeakContrastToBackground;
                    }
                    var textUi = reusableObj.aEx_addChild(f.newTextCaption(model.getTitle(), f.defaultSubcaptionFontSize));
                    name = textUi.GetComponentInChildren<Text>();
                    
                    if(!model.getSubtext().isNullOrEmpty()) {
                        descr = textUi.aEx_addChild(f.newText(model.getSubtext())).GetComponent<Text>();
                    }
                    
                    onToggleSuccess = ui.getCurrentUi().aEx_getUserValue<Action<Pair<T,bool>>>(KEY_ON_ITEM_TOGGELED_ACTION);
                    crudListConfig = ui.getCurrentUi().aEx_getUserValue<CrudListConfig>(KEY_CRUD_LIST_CONFIG);
                    // Multi-select rows get a checkbox. Otherwise, when delete is allowed, each
                    // row gets its own delete icon. If neither is true, the row has neither
                    // control.
                    if (crudListConfig.allowMultiSelect) {
                        var cb = f.newCheckboxV2(null, isSelected, null, onValueChanged: newOnToggleListener(ui, m, crudListEvents, onToggleSuccess));
                        pickTggle = reusableObj.aEx_addChild(cb).GetComponentInChildren<Toggle>();
                    } else if (crudListConfig.allowDelete) {
                        onDeleteItemListener = ui.getCurrentUi().aEx_getUserValue<Action<Pair<T ,bool>>>(KEY_ON_ITEM_DELETED_ACTION);
                        deleteIcon = reusableObj.aEx_addChild(f.newIcon("RenraVo/SimpleUi/Icons/white/toolbar/can", deleteIcon => {
                            onDeleteItemListener(m);
                        }, true));
                    }
                } else {
                    name.text = model.getTitle();
                    if(descr != null) descr.text = model.getSubtext();
                    if (icon != null) {
                        var sprite = IO.loadAsset<Sprite>(model.getIconPath());
                        icon.sprite = sprite;
                        icon.color = f.usedColors.colorWeakContrastToBackground;
                    }

                    if (pickTggle != null) {
                        // Old listeners are removed so a reused row no longer toggles its previous
                        // pair. isOn is set before the new listener is attached, so this
                        // assignment doesn't send a toggle request.
                        pickTggle.onValueChanged.RemoveAllListeners();
                        pickTggle.isOn = isSelected;
                        var onChangeListener = newOnToggleListener(ui, m, crudListEvents, onToggleSuccess);
                        pickTggle.onValueChanged.AddListener(newValue => {
                            // When the controller refuses, the checkbox is flipped back. That flip
                            // calls the listener again with the old value, which matches
                            // modelPair.second, so it returns true at once and doesn't loop.
                            if(!onChangeListener(newValue)) pickTggle.isOn = !newValue;
                        });
                    }

                    // Rebinds the row's delete icon to the pair the row now shows.
                    if (onDeleteItemListener != null) f.setOnClick(deleteIcon, a => onDeleteItemListener(m), true);
                }


                // With a checkbox, the controller sees the click first; if it isn't consumed, the
                // checkbox is flipped, which runs its toggle listener.
                if (pickTggle != null) f.setOnClick(reusableObj, a => forwardClickToCheckboxIfNotConsumed(crudListEvents, ui, m).LogTaskErrors(), true);
                else f.setOnClick(reusableObj, a => assertionWhenClickWasNotConsumed(ui, m, crudListEvents).LogTaskErrors(), true);

                // crudListConfig is assigned only when the row is first built. This callback lets
                // the caller restyle the row's texts and icon after each update.
                if (crudListConfig != null) 
                    crudListConfig.onUiForItemUpdated.InvokeIfNotNull(m.first, name, descr, icon);

                return reusableObj;
            }

            async Task forwardClickToCheckboxIfNotConsumed(CrudListEvents<Pair<T,bool>> crudListEvents, SimpleUiScreen ui, Pair<T,bool> m) {
                // A false result means the controller didn't consume the click, so the click
                // toggles the checkbox instead.
                if (!await crudListEvents.onSingleItemClicked(ui, m)) {
                    pickTggle.isOn = !pickTggle.isOn;
                }
            }

            static CrudListEvents<Pair<T,bool>> getCrudListEventListener(SimpleUiScreen ui) {
                return ui.getCurrentUi().aEx_getUserValue<CrudListEvents<Pair<T,bool>>>(KEY_CRUD_EVENTS_LISTENER);
            }

            public void prepareForReuse(GameObject reusableObj) { }
        }

        /// <summary>
        /// The returned function reports true when there is nothing to change or the controller
        /// allows the toggle. It reports false when the controller refuses, and then the pair is
        /// left unchanged.
        /// </summary>
        static Func<bool, bool> newOnToggleListener<T>(SimpleUiScreen ui, Pair<T, bool> modelPair, CrudListEvents<Pair<T,bool>> crudListEvents, 
                                                       Action<Pair<T,bool>> onToggleSuccess) where T : CrudListItem {
            return newCheckedValue => {
                if(modelPair.second == newCheckedValue) return true;
                var canBeToggled = crudListEvents.onItemToggleRequest(ui, modelPair, newCheckedValue);
                if (canBeToggled) {
                    modelPair.setSecond(newCheckedValue);
                    // On success the pair is updated before the list's toggle action runs, so that
                    // action already counts this pair as selected.
                    if(onToggleSuccess != null) onToggleSuccess(modelPair);
                    else e("CrudList:onClickListener was null");
                    return true;
                } return false;
            };
        }

        /// <summary>
        /// Only pairs whose state differs are sent to the controller; any it refuses keep their old
        /// state.
        /// </summary>
        static void setNewCheckStateForAllItems<T>(SimpleUiScreen ui, CrudListEvents<Pair<T,bool>> controller, IEnumerable<Pair<T,bool>> items, bool newToggleState) where T : CrudListItem {
            items.ForEach(itemToToggle => {
                if (newToggleState != itemToToggle.second && controller.onItemToggleRequest(ui, itemToToggle, newToggleState)) {
                    itemToToggle.setSecond(newToggleState);
                }
            });
        }
        static GameObject newAddButton<T>(SimpleUiScreen ui, SimpleUiFactory f, CrudListEvents<Pair<T,bool>> c,
                                          FilterableList<Pair<T, bool>> items, CrudListConfig config) where T : CrudListItem {
                return f.newIconButtonWithText(config.addButtonIcon, config.addButtonText, Color.white, Color.clear,
                                          a => c.onAddRequest(ui, items), config.scaleFactor);
        }

        /// <summary>
        /// Swaps the select-all checkbox between its checked and empty images.
        /// </summary>
        static void updatedShownIcon(GameObject checkboxGo, bool newState) {
            if (checkboxGo == null) return;
            var icon = newState ? "RenraVo/MaterialUi/Images/Checkbox/checkbox_200%" : "RenraVo/MaterialUi/Images/Checkbox/checkboxframe_thin_200%";
            checkboxGo.GetComponentInChildren<Image>().aEx_setImageSprite(icon);
        }
        /// <summary>
        /// Example: 0 selected shows the no-selection footer, 1 shows the single-select footer, and
        /// 3 shows the multi-select footer. If singleSelectFooter is null, 1 selected also shows
        /// the multi-select footer.
        /// </summary>
        static void updateFooterVisibility<T>(FilterableList<Pair<T, bool>> items, CrudListConfig config) where T : CrudListItem {
            var selectedCount = getSelectedItems(items).Count();
            if (selectedCount == 0) {
                config.nonSelectFooter.aEx_SetActive(true);
                config.singleSelectFooter.aEx_SetActive(false);
                config.multiSelectFooter.aEx_SetActive(false);
            } else if (config.singleSelectFooter != null && selectedCount == 1) {
                config.nonSelectFooter.aEx_SetActive(false);
                config.singleSelectFooter.aEx_SetActive(true);
                config.multiSelectFooter.aEx_SetActive(false);
            } else {
                config.nonSelectFooter.aEx_SetActive(false);
                config.singleSelectFooter.aEx_SetActive(false);
                config.multiSelectFooter.aEx_SetActive(true);
            }
            // Invoked after each footer change, and only when a handler is set.
            items.onNowScrollingUp.InvokeIfNotNull();
        }

        /// <summary>
        /// Compares the selected count with items.Count: 3 of 3 gives true, 2 of 3 false, and an
        /// empty list true.
        /// </summary>
        static bool areAllChecked<T>(FilterableList<Pair<T, bool>> items) where T : CrudListItem {
            return getSelectedPairs(items).Count() == items.Count;
        }

        static IEnumerable<T> getSelectedItems<T>(FilterableList<Pair<T, bool>> items) where T : CrudListItem {
            return getSelectedPairs(items).Map(e => e.first);
        }
        /// <summary>
        /// The bool half of each pair is its selected flag, so this yields the checked pairs.
        /// </summary>
        static IEnumerable<Pair<T, bool>> getSelectedPairs<T>(FilterableList<Pair<T, bool>> items) where T : CrudListItem {
            return items.Filter(p => p.second);
        }
    }
}
