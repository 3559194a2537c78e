/*
 * Builds a list row for a string item: a title, a clickable button and a checked/unchecked radio.
 * A click reports the string to the current PopupSelectQRCode screen's onItemSelected and
 * broadcasts it so every row restyles itself. The listener on each row object is replaced on each
 * setup, so reused rows follow their current string.
 */
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi.Util;

namespace UcJobWalk.UI
{
    public class QRCodeUiItem : ListUiItem<string>
    {
        string prefabName = "DogWalkPlayRecording/QRCodeItemJwa";
        string EVENT_SELECTED_ITEM = "event selected qr code item";

        Text title;
        Button button;

        public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, string model)
        {
            var onButtonClicked = new UnityEngine.Events.UnityAction<UnityEngine.GameObject>((a) => {
                ui.getCurrentScreenAs<PopupSelectQRCode>()?.onItemSelected?.Invoke(model);
                // Every row listens for this event and compares the broadcast string with its own
                // model.
                EventBus.Broadcast(EVENT_SELECTED_ITEM, model);
            });

            // The Text and Button references are taken from the row being set up, on first load
            // and on reuse.
            if (reusableObj == null)
            {
                reusableObj = RenraVo.SimpleUi.Util.IO.loadPrefab(prefabName);
                UiInjectionLinkMap linkMap = reusableObj.createUiInjectionLinkMap();

                title = linkMap.setupText("QRCodeName", model);

                button = linkMap.setupButton("button-QRCode-item", onButtonClicked);
            }
            else
            {
                UiInjectionLinkMap linkMap = reusableObj.createUiInjectionLinkMap();
                title = linkMap.getTargetComp<Text>("QRCodeName");
                button = linkMap.getTargetComp<Button>("button-QRCode-item");
                title.text = model;
                button.setOnClickAction(onButtonClicked);
            }

            // The previous listener is dropped first, so a row object never keeps one per earlier
            // model.
            EventBus.RemoveEventListener(reusableObj, EVENT_SELECTED_ITEM);
            EventBus.AddEventListener<string>(reusableObj, EVENT_SELECTED_ITEM, (selected) => {
                // Strings compare by value, so rows holding equal strings all appear selected
                // together.
                var isSelected = model == selected;

                UiInjectionLinkMap linkMap = reusableObj.createUiInjectionLinkMap();
                linkMap.getTargetComp<Text>("RadioUnchecked").gameObject.aEx_SetActive(!isSelected);
                linkMap.getTargetComp<Text>("RadioChecked").gameObject.aEx_SetActive(isSelected);

                var textEnforcer = linkMap.getTargetComp<Text>("QRCodeName").gameObject.GetComponent<ThemeColorEnforcer>();
                // Selected rows get text-on-accent text on an accent button. Unselected rows swap
                // these, with accent-colored text on a text-on-accent button.
                textEnforcer.selectedColor = isSelected ? ThemeColorEnforcer.MaterialColorElem.textOnAccent : ThemeColorEnforcer.MaterialColorElem.colorAccent;
                var buttonEnforcer = linkMap.getTargetComp<Button>("button-QRCode-item").gameObject.GetComponent<ThemeColorEnforcer>();
                buttonEnforcer.selectedColor = isSelected ? ThemeColorEnforcer.MaterialColorElem.colorAccent : ThemeColorEnforcer.MaterialColorElem.textOnAccent;
            });

            return reusableObj;
        }

        /// <summary>
        /// Left empty, because setupUi rebinds the text, the click action and the listener itself.
        /// </summary>
        public void prepareForReuse(GameObject reusableObj)
        {
        }
    }
}
