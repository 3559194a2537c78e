/*
 * Overlay for picking one QR code from a list. Continue stays disabled until onItemSelected
 * receives a code. Each selection rebinds Continue to that code. On continue, the callback runs
 * and the overlay objects are removed.
 */
using System;
using System.Collections.Generic;
using JallaRex;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UcJobWalk.UI
{
    public class PopupSelectQRCode : MenuOverlayV2
    {
        private List<string> list;
        private Action<string> onContinueClicked;
        private Action onCancel;
        /// <summary>
        /// Public so code outside this class can report a selection. Each call replaces the
        /// Continue action with the latest code.
        /// </summary>
        public Action<string> onItemSelected = null;
        public PopupSelectQRCode(List<string> qrCodesList, Action<string> continueClicked, Action onCancel) : base("DogWalkPlayRecording/DogWalkPlayRecording_Step3", null)
        {
            list = qrCodesList;
            onContinueClicked = continueClicked;
            this.onCancel = onCancel;
        }

        public override void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map)
        {

            var listVM = new FilterableList<string>(list);

            map.setupButton("CancelButton", (a) =>
            {
                onCancel?.InvokeIfNotNull();
                ui.cancelAndCloseScreenV2(this);
            });

            // Disabled at first, so Continue cannot be pressed before any code has been selected.
            map.getTargetComp<Button>("ContinueButton").interactable = false;


            onItemSelected = selectedQRCode =>
            {
                map.setupButton("ContinueButton", (a) =>
               {
                   onContinueClicked?.InvokeIfNotNull(selectedQRCode);

                   // Removes this overlay and then the shared MenuOverlayV2 screen object after
                   // the choice has been handed on.
                   target.aEx_destroy();

                    SimpleUiScreen
                        .getOrAddScreen("MenuOverlayV2")
                        .aEx_destroyGameObject();


               });
                map.getTargetComp<Button>("ContinueButton").interactable = true;
            };

            NonPooledFilterableListUi.createNonPooledListUi<string, QRCodeUiItem>(listVM, ui, f, map.getGameObject("QRCodeContainer"));

            // A play-button event, registered with the target, also destroys the overlay.
            EventBus.AddEventListener<string>(target, "event_play_button", (buttonClicked) =>
            {
                target.aEx_destroy();
            });
        }

    }
}
