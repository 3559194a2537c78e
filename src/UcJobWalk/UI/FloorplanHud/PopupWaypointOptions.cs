/*
 * Options popup for one waypoint or location-marker slide. Captions switch on
 * isLocationMarkerSlide, and the buttons offer delete, a move hint and cancelling a Spot capture.
 * Destructive actions go through a confirmation dialog. The popup closes as soon as that dialog is
 * shown, so confirm callbacks run after this screen is gone. They report back through
 * slideContainer.updateStatus and onDeleted.
 */
using System;
using com.zenterio.model;
using JallaRex;
using ZentaFen;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UcJobWalk.Algorithms;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk.UI.FloorplanHud {
    public class PopupWaypointOptions : MenuOverlayV2 {
        private Project holo;
        private Slide selectedWaypoint;
        private SlideContainer slideContainer;
        private Action onDeleted;
        private SimpleUiScreen mainUiScreen;

        public PopupWaypointOptions(SimpleUiScreen mainUiScreen, Project proj, SlideContainer slideContainer,
            Slide selectedWaypoint, Action onDeleted) : base("WaypointOptions") {
            this.holo = proj;
            this.selectedWaypoint = selectedWaypoint;
            this.slideContainer = slideContainer;
            this.onDeleted = onDeleted;
            this.mainUiScreen = mainUiScreen;
        }

        public override void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map) {
            var waypointText = selectedWaypoint.isLocationMarkerSlide() ? "Location Marker options".t() : "Waypoint options".t();
            map.setupText( "CaptionNameText", waypointText);

            var moveText = selectedWaypoint.isLocationMarkerSlide() ? "Move location marker".t() : "Move waypoint".t();
            map.setupText("Label-move", moveText);

            // After discovery, the screen closes. Site-stream setup then starts only if the camera
            // Wi-Fi connection still exists, and errors from the task are logged.
            map.setupButton("button-sitestream", delegate (GameObject a) {
                AlgoFloorplanManagerHud.startSiteStreamDiscovery(mainUiScreen, ()=>{
                    ui.saveAndCloseScreen();
                    if (CameraWiFiClientConnection.instance() != null) {
                        AlgoSiteStream.setupSiteStream(ui, holo, selectedWaypoint).LogTaskErrors();
                    }
                    else {
                        Log.e("CameraWiFiClientConnection has been destroyed");
                    }
                });
            });

            // the sitestream setup is disabled for now
            map.getTargetComp<Button>("button-sitestream").gameObject.aEx_SetActive(false);
        
            map.setupButton( "button-delete",delegate (GameObject a) {
                DialogBoxOverlayV2.show("Delete this scene".t(), "Do you want to delete this scene?".t(), "DELETE".t(),
                    () => {
                    // A successful removal refreshes the container. A failed one is logged.
                    // onDeleted fires in both cases.
                    if (selectedWaypoint.enforceRemoveSlideFromHolo()) {
                        slideContainer.updateStatus(holo);
                    }
                    else {
                        Log.e("Could not remove slide: " + selectedWaypoint);
                    }
                    onDeleted?.Invoke();
                });
                ui.saveAndCloseScreen();
            });
            
            map.setupButton( "button-move-waypoint",delegate (GameObject a) {
                // Only shows a three-second hint; this button does not start a move itself.
                Toast.show("Please press & hold the waypoint to move it".t(),
                    16, 3f);
                ui.saveAndCloseScreen();
            });

            map.setupButton("button-cancel-spot-button", a => {
                DialogBoxOverlayV2.show("Cancel Spot capture".t(), "Do you want to cancel Spot capture?".t(), "Yes".t(),
                    () => {
                        // A slide that already has photos is kept: only its waypoint name is
                        // cleared, and the callback returns before onDeleted. Slides without
                        // photos are removed, just as with delete.
                        if (selectedWaypoint.hasOneOrMorePhotos()) {
                            selectedWaypoint.metadata.waypointName = "";
                            slideContainer.updateStatus(holo);
                            return;
                        }

                        if (selectedWaypoint.enforceRemoveSlideFromHolo()) {
                            slideContainer.updateStatus(holo);
                        }
                        else {
                            Log.e("Could not remove slide: " + selectedWaypoint);
                        }
                        onDeleted?.Invoke();
                    });
                ui.saveAndCloseScreen();
            }).
                gameObject.
                aEx_SetActive(selectedWaypoint.hasDogWalkWaypointNameSlide());
        }
    }
}
