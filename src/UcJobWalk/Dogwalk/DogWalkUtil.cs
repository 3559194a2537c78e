/*
 * Decides whether an autonomous robot walk can start on the current floor plan, and then either
 * opens the walk's progress UI or shows an error dialog. It also switches the floor plan HUD into
 * dogwalk mode or back to a mode the caller supplies, and authenticates a robot through a
 * BotManager. Whether a walk is available depends on dog-walk waypoint slides found in the current
 * floor plan slide's nodes and in their direct children. startAutonomousWalk checks this before it
 * builds a DogWalkProgressUI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JallaRex;
using UcGoogleAnalytics;
using ZentaFen;
using UcHoloplayer.DataModel;
using UcJobWalk.Osc.OscV2;
using UcJobWalk.SpeedMode;
using UcJobWalk.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using static RenraVo.SimpleUi.UI.Helper.DialogBoxOverlayV2;
using CaldaDor.DataModel;

namespace UcJobWalk.Dogwalk
{
    public class DogWalkUtil
    {
        /// <summary>
        /// Gathers waypoint slides from two levels: each node of the current floor plan slide, and
        /// each direct child of those nodes. Grandchildren are not searched. For example, one room
        /// node holding two waypoint child slides gives two entries and a result of true.
        /// </summary>
        public static bool isAutonomousWalkAvailable(JwaFloorplanHudV3 fpHud)
        {
            List<Slide> dogwalkWaypoints = new List<Slide>();
            // If either the floor plan slide or its node list is null, the list stays empty and
            // the method returns false.
            if (fpHud.currentFloorplanSlide != null && fpHud.currentFloorplanSlide.slideNodesV2 != null)
            {
                fpHud.currentFloorplanSlide.slideNodesV2.ForEach(slide =>
                {
                    if (slide.hasDogWalkWaypointNameSlide())
                    {
                        dogwalkWaypoints.Add(slide);
                    }

                    // The Filter result is tested before AddRange, so nodes with no waypoint
                    // children add nothing.
                    if (slide.slideNodesV2 != null)
                    {
                        var subSlides = slide.slideNodesV2.Filter(cs => cs.hasDogWalkWaypointNameSlide()).ToList();
                        if (!subSlides.isNullOrEmpty())
                        {
                            dogwalkWaypoints.AddRange(subSlides);
                        }
                    }
                });
            }

            // Only presence counts: one waypoint is enough, and the same slide added twice changes
            // nothing.
            bool hasWalkWaypoints = dogwalkWaypoints.Any();
            return isDogWalkAvailable() && (hasWalkWaypoints);
        }

        public static bool isDogWalkAvailable()
        {
            return true;
        }

        /// <summary>
        /// The availability check runs again here on the HUD's current state. A caller that checked
        /// earlier can still end up on the error path.
        /// </summary>
        public static void startAutonomousWalk(GameObject dogWalkContainer, Project project, JwaFloorplanHudV3 fpHud, string robotMapID, DogWalkMap dogWalkMap, Action onAutonomousNotAvailable, Action onDone, bool useSpotCamera)
        {
            if (isAutonomousWalkAvailable(fpHud))
            {
                BotManager.shared();
                // The progress UI gets the map's sheet slide ids and onDone. When a walk is
                // available, onAutonomousNotAvailable is never called.
                fpHud.ui.show(new DogWalkProgressUI(project, TourManager.getSlideContainer(project), fpHud.currentFloorplanSlide, robotMapID, dogWalkMap.sheetSlideIds, onDone, useSpotCamera), false);
                return;
            }

            // onAutonomousNotAvailable runs only after the user confirms the dialog, and it may be
            // null.
            DialogBoxOverlayV2.showError(Tex.t("Not available"), Tex.t("Autonomous walk is not available."), Tex.t("Ok"), () =>
            {
                onAutonomousNotAvailable.InvokeIfNotNull();
            });
        }
       
        /// <summary>
        /// The FloorplanManagerV2 instance is looked up again on every access instead of being
        /// cached.
        /// </summary>
        private static FloorplanManagerV2 fpm {
            get { return FloorplanManagerV2.instance(); }
        }

        /// <summary>
        /// Returns false when no JwaSpeedModeManager can be injected, so the analytics dimension
        /// falls back to "default".
        /// </summary>
        private static bool isSpeedModeEnabled()
        {
            var speedModeManager = IoC.inject<JwaSpeedModeManager>();
            if (speedModeManager == null) return false;
            return speedModeManager.isActiveAndEnabled;
        }

        /// <summary>
        /// Toggles the HUD: if the current mode is not dogwalk it enters dogwalk, otherwise it
        /// returns to oldModeBeforeDogWalkSwitch. The capture button is then updated from the mode
        /// read after the switch.
        /// </summary>
        public static void enablePlanMode(JwaFloorplanHudV3 fpHud, Project project, FloorplanManagerV2.Mode oldModeBeforeDogWalkSwitch)
        {
            if (fpm.getMode() != FloorplanManagerV2.Mode.dogwalk)
            {
                // Makes sure the slide has metadata before dogwalk mode is entered.
                // currentFloorplanSlide itself must not be null.
                if (fpHud.currentFloorplanSlide.metadata == null)
                {
                    fpHud.currentFloorplanSlide.metadata = new SlideMetadata();
                }
                fpHud.setModeUI(FloorplanManagerV2.Mode.dogwalk);
                AnalyticsHelper.addGlobalDimensions("appMode", "dogwalk");
            }
            else
            {
                fpHud.setModeUI(oldModeBeforeDogWalkSwitch);
                AnalyticsHelper.addGlobalDimensions("appMode", isSpeedModeEnabled() ? "speedmode" : "default");
            }
            
            // Waypoint icons are refreshed after setModeUI, so they reflect the mode just chosen.
            fpHud.RefreshAllWaypointIconsAndVisibility();
            
            if(fpHud.waypointSelected != null)
            {
                // Capture is disabled only when the mode is dogwalk and the selected waypoint is a
                // dog-walk waypoint. A dog-walk waypoint outside dogwalk mode, or an ordinary
                // waypoint in dogwalk mode, keeps the button usable.
                var allowCapture = fpm.getMode() != FloorplanManagerV2.Mode.dogwalk || !fpHud.waypointSelected.hasDogWalkWaypointNameSlide();
                fpHud.map.getTargetComp<Button>("CaptureButton").interactable = allowCapture;
            }
        }
        
        /// <summary>
        /// onAuthenticated receives only the error, which is null when none was reported. The
        /// success flag is not passed on.
        /// </summary>
        public static void authenticateSpot(BotManager spotManager, string username, string password, Action<BotError> onAuthenticated)
        {
            spotManager.authenticate(SpotIPAddresses.robotAddress("192.168.80.3"), username, password, (success, error)=>{
                if (error != null)
                {
                    // The error is logged first and then still forwarded to the caller.
                    Log.e("AutoConnect error:" + error);
                }

                onAuthenticated?.Invoke(error);
            });
        }
    }
}
