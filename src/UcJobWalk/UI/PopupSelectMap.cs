/*
 * Shows a popup overlay from a prefab layout so the user can pick one DogWalkMap from a list and
 * continue with it. PopupSelectMap fills the list with DogWalkMapUiItem rows and keeps Continue
 * disabled until a row is clicked. A row click calls the popup's onItemSelected, which enables
 * Continue and binds it to that map. It also broadcasts an event that makes every row restyle
 * itself as selected or not.
 */
using System;
using System.Collections.Generic;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using UnityEngine;
using UnityEngine.UI;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;

namespace UcJobWalk.UI
{
    public class PopupSelectMap : MenuOverlayV2
    {
        private readonly List<DogWalkMap> mapList;
        private readonly Action<DogWalkMap> onContinueClicked;
        private readonly Action onCancel;

        /// <summary>
        /// Set only in setupUiLinks. Rows reach it through the current screen with null checks, so
        /// a click before setup does nothing.
        /// </summary>
        public Action<DogWalkMap> onItemSelected;

        public PopupSelectMap(List<DogWalkMap> mapList, Action<DogWalkMap> onStartedClicked, Action onCancel)
            : base("DogWalkPlayRecording/DogWalkPlayRecording_Step4")
        {
            this.mapList = mapList;
            this.onContinueClicked = onStartedClicked;
            this.onCancel = onCancel;
        }

        public override void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map)
        {
            var filterable = new FilterableList<DogWalkMap>(mapList);
            // Back cancels the popup first, then invokes onCancel if one was given.
            map.setupButton("BackButton", a => {
                ui.cancelAndCloseScreenV2(this);
                onCancel.InvokeIfNotNull();
            });

            map.getTargetComp<Button>("ContinueButton").interactable = false;

            onItemSelected = (selectedMap) => {
                // Runs on every row click, so Continue is set up again with the most recently
                // clicked map. Continue then destroys the popup and the MenuOverlayV2 screen
                // object.
                map.setupButton("ContinueButton", a => {
                    onContinueClicked.InvokeIfNotNull(selectedMap);
                    target.aEx_destroy();
                    SimpleUiScreen.getOrAddScreen("MenuOverlayV2").aEx_destroyGameObject();
                });
                map.getTargetComp<Button>("ContinueButton").interactable = true;
            };

            NonPooledFilterableListUi
                .createNonPooledListUi<DogWalkMap, DogWalkMapUiItem>(filterable,
                    ui,
                    f,
                    map.getGameObject("QRCodeContainer"));

            // A broadcast of "event_play_button" destroys the popup object without calling either
            // callback.
            EventBus.AddEventListener<string>(
                target,
                "event_play_button",
                (buttonClicked) => {
                    target.aEx_destroy();
                }
            );
        }
    }

    public class DogWalkMapUiItem : ListUiItem<DogWalkMap>
    {
        /// <summary>
        /// The row prefab and the selection event name are shared by every row. One broadcast
        /// reaches all rows, and each row compares the selected model with its own.
        /// </summary>
        string prefabName = "DogWalkPlayRecording/QRCodeItemJwa";
        string EVENT_SELECTED_ITEM = "event selected robot map item";

        Text title;
        Button button;

        /// <summary>
        /// Loads and links the prefab only when no row object is given. A reused row gets its text
        /// and click action updated through the title and button references kept from the first
        /// setup.
        /// </summary>
        public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, DogWalkMap model)
        {
            var onButtonClicked = new UnityEngine.Events.UnityAction<UnityEngine.GameObject>((a) => {
                // Informs the open PopupSelectMap, if it is the current screen, and then tells
                // every row which map is selected.
                ui.getCurrentScreenAs<PopupSelectMap>()?.onItemSelected?.Invoke(model);
                EventBus.Broadcast(EVENT_SELECTED_ITEM, model);
            });

            if (reusableObj == null)
            {
                reusableObj = RenraVo.SimpleUi.Util.IO.loadPrefab(prefabName);
                UiInjectionLinkMap linkMap = reusableObj.createUiInjectionLinkMap();

                title = linkMap.setupText("QRCodeName", model.name);

                button = linkMap.setupButton("button-QRCode-item", onButtonClicked);
                _ = linkMap.getTargetComp<Text>("RadioUnchecked");
                _ = linkMap.getTargetComp<Text>("RadioChecked");

            }
            else
            {
                title.text = model.name;
                button.setOnClickAction(onButtonClicked);
            }

            // Removes the listener left from this object's previous model before adding one that
            // captures the current model, so a reused row reacts only to its own map.
            EventBus.RemoveEventListener(reusableObj, EVENT_SELECTED_ITEM);
            EventBus.AddEventListener<DogWalkMap>(reusableObj, EVENT_SELECTED_ITEM, (selected) => {
                // A selected row shows the checked radio, accent button color and text-on-accent
                // text. Others show the unchecked radio, primary button color and main text color.
                var isSelected = model == selected;

                UiInjectionLinkMap linkMap = reusableObj.createUiInjectionLinkMap();
                linkMap.getTargetComp<Text>("RadioUnchecked").gameObject.aEx_SetActive(!isSelected);
                linkMap.getTargetComp<Text>("RadioChecked").gameObject.aEx_SetActive(isSelected);

                var textEnforcer = linkMap.getTargetComp<Text>("QRCodeName").gameObject.GetComponent<ThemeColorEnforcer>();
                textEnforcer.selectedColor = isSelected ? ThemeColorEnforcer.MaterialColorElem.textOnAccent : ThemeColorEnforcer.MaterialColorElem.textMain;
                var buttonEnforcer = linkMap.getTargetComp<Button>("button-QRCode-item").gameObject.GetComponent<ThemeColorEnforcer>();
                buttonEnforcer.selectedColor = isSelected ? ThemeColorEnforcer.MaterialColorElem.colorAccent : ThemeColorEnforcer.MaterialColorElem.colorPrimary;
            });

            return reusableObj;
        }

        /// <summary>
        /// Empty, so all per-row state is reset inside setupUi.
        /// </summary>
        public void prepareForReuse(GameObject reusableObj)
        {
        }
    }
}
