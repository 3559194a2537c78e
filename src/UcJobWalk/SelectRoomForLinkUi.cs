/*
 * Lets the user pick a slide to link to from the active slide, then returns that choice through a
 * callback. createUi asks the current floorplan slide for the slides linkable from activeSlide and
 * reverses that list. It shows the list with one RoomListItemUi per slide, then sets
 * onWaypointSelected to close the screen and forward the slide to onSelected. Each row finds its
 * owning screen through ui.getCurrentUiModifier and calls onWaypointSelected when tapped, so that
 * shared field is the only link between rows and the caller.
 */
using System;
using System.Collections.Generic;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.UI;
using ListUi = RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.Util;

namespace UcJobWalk
{
    public class SelectRoomForLinkUi : UiScreen
    {
        private Slide activeSlide;
        private Slide currentFloorplanSlide;
        private Action<Slide> onSelected;

        /// <summary>
        /// The first argument is the floorplan slide that supplies the list of linkable slides;
        /// activeSlide is the slide the link starts from.
        /// </summary>
        public SelectRoomForLinkUi(Slide currentWP, Slide activeSlide, Action<Slide> onSelected)
        {
            this.currentFloorplanSlide = currentWP;
            this.onSelected = onSelected;
            this.activeSlide = activeSlide;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            UcGoogleAnalytics.AnalyticsHelper.TrackScreenEvent("SelectRoomForLinkUi", "Select room for link");
            List<Slide> listOfLinkableSlides = currentFloorplanSlide.listOfLinkableSlidesV3(activeSlide);
            // Reverse works in place on the list just fetched, so the rows appear in the opposite
            // order to what listOfLinkableSlidesV3 returns.
            listOfLinkableSlides.Reverse();
            var actionbar = f.newActionbar(ui, "Select room for link", TextAnchor.MiddleLeft);
            target.aEx_addChild(f.createListUi<Slide, RoomListItemUi>(ui, listOfLinkableSlides, actionbar, null, -1, false));

            // This is assigned after the list is built, which is fine because rows read the field
            // only when clicked. Saving and closing runs before onSelected, so the callback runs
            // with this screen already gone.
            onWaypointSelected = delegate (Slide selectedTargetSlide)
            {
                ui.saveAndCloseScreen();
                onSelected(selectedTargetSlide);
            };
        }

        internal Action<Slide> onWaypointSelected;

        internal class RoomListItemUi : ListUi.ListUiItem<Slide>
        {
            private const int textCaptionSize = 20;
            private GameObject imageGo;
            private GameObject mainTextGo;
            private Text mainText;
            private Button button;
            private SimpleUiScreen ui;
            private Slide slideListItem;
            private SelectRoomForLinkUi listUi;
            public GameObject setupUi(GameObject obj, SimpleUiScreen ui, SimpleUiFactory f, Slide item)
            {
                this.ui = ui;
                this.slideListItem = item;

                // The lookup runs once per item instance and is then cached, so a recycled item
                // keeps the screen it found first.
                if (listUi == null)
                {
                    listUi = ui.getCurrentUiModifier<SelectRoomForLinkUi>();
                }

                string imgPath = "UcHoloplayer/Icons/white/ic_hotspot";
                // A null obj means a new row, so its parts are built and stored in fields.
                // Otherwise the row is reused and only its text and click handler are rebound,
                // which relies on this item instance having built that row earlier.
                if (obj == null)
                {
                    obj = f.newHorizontalPanel(TextAnchor.MiddleCenter);
                    imageGo = obj.aEx_addChild(f.newImage(imgPath));
                    mainTextGo = obj.aEx_addChild(f.newTextCaption(item.slideName, textCaptionSize, TextAnchor.MiddleLeft));
                    mainText = mainTextGo.GetComponentInChildren<Text>();
                    obj.aEx_GetOrAddComponent<RectMask2D>();
                    button = f.setOnClick(obj, delegate (GameObject a)
                    {
                        listUi.onWaypointSelected(item);
                        Toast.show(Tex.t("Linked to room '") + item.slideName + "'", 16, 1.5f);
                    });
                }
                else
                {
                    mainText.text = item.slideName;
                    // Clearing the old listener first keeps a reused row from also firing for the
                    // slide it showed before.
                    button.onClick.RemoveAllListeners();
                    button.onClick.AddListener(delegate
                    {
                        listUi.onWaypointSelected(item);
                        Toast.show(Tex.t("Linked to room '") + item.slideName + "'", 16, 1.5f);
                    });
                }

                return obj;
            }

            public void prepareForReuse(GameObject reusableObj)
            {
            }
        }
    }
}
