/*
 * Builds the floorplan options menu: setupUiLinks binds each named button, toggle and text in the
 * injected prefab map to a handler, and shows or hides buttons from flags captured when the popup
 * is constructed. Results leave the menu in two ways. The Action fields, which the owner sets
 * before any button is pressed, carry some of them. The rest are written into static settings such
 * as JwaSpeedModeManager and JobWalkSettings. Filter, timer and distance buttons open nested
 * MenuOverlayV2 popups, and their callbacks write back into FilterManager or the speed-mode
 * settings. The screen handed to setupUiLinks is kept so closeUI can dismiss the menu later.
 */
using System;
using com.zenterio.model;
using UcCamera.TakePhoto;
using ZentaFen;
using UcHoloplayer.Controller;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UcJobWalk.Algorithms;
using UcJobWalk.SpeedMode;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using UcGoogleAnalytics;

namespace UcJobWalk.UI.FloorplanHud
{
    public class PopupFloorplanHudOptions : MenuOverlayV2
    {
        private Project holo;
        private Slide floorplan;
        private SimpleUiScreen mainUiScreen;
        public Action onFilterUpdate;
        /// <summary>
        /// Passed unchanged to PopupSelectFilter, which shows it only beside the "Location Marker"
        /// label.
        /// </summary>
        private int locationMarkerSum;
        internal Action onSpeedmodeResetClicked;
        internal Action onSpotWalkTipsClicked;
        internal Action showSpeedModeTips;
        /// <summary>
        /// Assigned in setupUiLinks, so closeUI must not run before the menu has been set up.
        /// </summary>
        private SimpleUiScreen ui;
        /// <summary>
        /// These three flags are read once, in setupUiLinks, to decide button visibility; changing
        /// them later does not update the shown buttons.
        /// </summary>
        private bool isSpeedModeEnabled;
        private bool isContinuousModeEnabled;
        private bool isSpotWalkEnabled;

        public PopupFloorplanHudOptions(SimpleUiScreen mainUiScreen, Project proj, int locationMarkerSum,
            Slide floorplan, bool isSpeedModeEnabled, bool isContinuousModeEnabled)
            : base("PopupFloorplanHudOptions")
        {
            this.holo = proj;
            this.floorplan = floorplan;
            this.mainUiScreen = mainUiScreen;
            this.locationMarkerSum = locationMarkerSum;
            this.isSpeedModeEnabled = isSpeedModeEnabled;
            this.isContinuousModeEnabled = isContinuousModeEnabled;
            // Spot-walk buttons appear only if the floorplan manager is already in dogwalk mode
            // when this popup is constructed.
            isSpotWalkEnabled = FloorplanManagerV2.instance().getMode() == FloorplanManagerV2.Mode.dogwalk;
        }

        public override void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map)
        {
            this.ui = ui;
            map.setupButton("Filter", a =>
            {
                // The same condition also decides, further down, whether the Filter button is
                // visible at all: labels must exist and allowedToUse must be non-empty.
                if (TourManager.getSlideContainer(holo).labels != null && !TourManager.getSlideContainer(holo).labels.allowedToUse
                        .isNullOrEmpty())
                {
                    AnalyticsHelper
                        .TrackEventV2("categories", "show filters");
                    MenuOverlayV2.show<PopupSelectFilter>(new PopupSelectFilter(
                        FilterManager.instance(true).getFilterLabelList(),
                        locationMarkerSum, (selectedFilter, isChecked) =>
                        {
                                AnalyticsHelper.TrackEventV2("categories", "toggle filter",
                                    AnalyticsEventsHelper.getEventProperties_CategoriesToggleFilter(selectedFilter, isChecked));
                                // The toggled label is found by comparing each pair's first
                                // element with it. If nothing matches (index -1), the shared list
                                // stays as it was, but onFilterUpdate still fires.
                                int index = FilterManager.instance(true).getFilterLabelList()
                                    .FindIndex(x => x.first == selectedFilter);
                                if (index >= 0)
                                {
                                    // This writes into FilterManager's shared list, so any later
                                    // reader of getFilterLabelList sees the new checked state.
                                    FilterManager.instance(true).getFilterLabelList()[index].setSecond(isChecked);
                                }
                                onFilterUpdate?.Invoke();
                        },
                        Tex.t("Filter")), "MenuOverlayV2");
                }
            })
                .gameObject.aEx_SetActive(TourManager.getSlideContainer(holo).labels != null &&
                                          !TourManager.getSlideContainer(holo).labels.allowedToUse
                                              .isNullOrEmpty());
            map.setupButton("AddSheet", a =>
            {
                // Closes this menu before the sheet chooser is shown on the main screen.
                ui.cancelAndCloseScreen();
                mainUiScreen.show(new ChooseFloorplanUIV2(holo));
            });

            map.setupToggleCheckbox("HDRCheckMode", JobWalkSettings.getHDREnabled(), isChecked =>
            {
                // setHDREnabled returns false when the switch is refused. In that case the user is
                // told to connect a 360 camera, and the analytics event is sent only when the
                // switch succeeds.
                if (!JobWalkSettings.setHDREnabled(isChecked))
                {
                    DialogBoxOverlayV2.showInfo(Tex.t("Can't switch HDR mode"),
                        Tex.t(
                            "Please connect to a 360 camera before switching HDR mode."),
                        Tex.t("OK"), () => { });
                }
                else
                {
                    AnalyticsHelper.TrackEventV2("sheet-options", "toggle hdr-mode",
                        AnalyticsEventsHelper.getEventProperties("enabled", isChecked));
                }

                return true;
            });
            map.setupText("ProjectNameText", holo.name);

            // Back or cancel saves the screen instead of discarding it.
            target.AddComponent<OnCancelListener>().onCancel = () =>
            {
                ui.saveScreen();
                return true;
            };
            
            map.setupButton("ResetAR", go =>
                    {
                        // Reset clears scale and north rotation to 0, refreshes the slide
                        // container, closes the menu and then notifies the owner. Because
                        // visibility requires a non-zero scale, a reset floorplan no longer offers
                        // this button.
                        if (floorplan?.floorplanDetails != null)
                        {
                            floorplan.floorplanDetails.scale = 0.0f;
                            floorplan.floorplanDetails.northRotation = 0.0f;
                            TourManager.getSlideContainer(holo).updateStatus(holo);
                            ui.saveAndCloseScreen();
                            onSpeedmodeResetClicked?.Invoke();
                        }
                    })
                .gameObject.SetActive(floorplan?.floorplanDetails != null
                                      && floorplan.floorplanDetails.scale != 0.0f
                                      && isSpeedModeEnabled);
            
            map.setupButton("SpotWalkTips",go => {
                onSpotWalkTipsClicked.Invoke();
            }).gameObject.aEx_SetActive(isSpotWalkEnabled);
            
            map.setupButton("SpeedmodeTimer", (go) =>
            {
                // The picker opens on the current countdown, and the chosen value is stored
                // straight back into the static setting.
                MenuOverlayV2.show<PopupSelectChoices>(new PopupSelectChoices(
                    JwaSpeedModeManager.speedModeAutoCaptureCountdown, r =>
                    {
                        AnalyticsHelper.TrackEventV2("speedmode", "change timer", 
                            AnalyticsEventsHelper.getEventProperties("value", r));
                        JwaSpeedModeManager.speedModeAutoCaptureCountdown = r;
                        return true;
                    }, PopupSelectChoices.Mode.Timer, "PopupSelectTimer"), "MenuOverlayV2");
            })
                .gameObject.aEx_SetActive(isSpeedModeEnabled);

            map.setupButton("ContinuousCaptureDistance", (go) =>
            {
                // The distance is cast to int for the picker. The button is visible only when
                // speed mode and continuous mode are both enabled.
                MenuOverlayV2.show<PopupSelectChoices>(new PopupSelectChoices(
                    (int)JwaSpeedModeManager.continuousCaptureDistance, r =>
                    {
                        AnalyticsHelper.TrackEventV2("continuous-capturing",
                            "change distance",
                            AnalyticsEventsHelper.getEventProperties("value", r));
                        JwaSpeedModeManager.continuousCaptureDistance = r;
                        return true;
                    }, PopupSelectChoices.Mode.Distance, "PopupSelectDistance"), "MenuOverlayV2");
            })
                .gameObject.aEx_SetActive(isSpeedModeEnabled && isContinuousModeEnabled);

            map.setupButton("SpeedModeTips", (go) =>
            {
                // Without a SpeedModeGuideUI instance, a 1.5-second toast is shown and
                // showSpeedModeTips is not invoked.
                if (SpeedModeGuideUI.instance(this) == null)
                {
                    Toast.show(Tex.t("Please enable SpeedMode first"),
                        16, 1.5f);
                    return;
                }

                showSpeedModeTips?.Invoke();
            }).gameObject.aEx_SetActive(isSpeedModeEnabled);

            // SpotEndAction and SpotTimer both open the same SpotWalkSettingsUI on top of this
            // menu's screen.
            map.setupButton("SpotEndAction", (go) =>
            {
                ui.show(new SpotWalkSettingsUI());
            }).gameObject.aEx_SetActive(isSpotWalkEnabled);
            
            map.setupButton("SpotTimer", (go) =>
            {
                ui.show(new SpotWalkSettingsUI());
            }).gameObject.aEx_SetActive(isSpotWalkEnabled);
        }
        
        /// <summary>
        /// Cancels rather than saves, unlike the back handler.
        /// </summary>
        internal void closeUI()
        {
            ui.cancelAndCloseScreen();
        }
    }
}
