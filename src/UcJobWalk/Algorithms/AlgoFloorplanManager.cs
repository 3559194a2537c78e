/*
 * Creates waypoint slides on a floorplan and provides helpers that name, colour, filter and track
 * them. The create methods take a position on the sheet, either already relative or converted from
 * pixels. They obtain a new slide directly or after a camera connection check and memory warning,
 * then place it on the floorplan. Every path to a new slide runs through createNewSlideObj, which
 * attaches it to the floorplan and names it from the latest sibling's trailing number. The
 * remaining helpers pick waypoint colours from filter state and settings, decide time-travel
 * state, and register marker objects in a two-way map.
 */
using System;
using System.Threading.Tasks;
using UcHoloplayer;
using UcHoloplayer.Controller;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

namespace UcJobWalk.Algorithms
{
    public static class AlgoFloorplanManager
    {
        /// <summary>
        /// Auto scene name will be calculated based on the highest number in the current slide count or in the latest slide
        /// </summary>
        public static string getAutoSceneName(Slide currentFloorplanSlide, Slide latestSlide)
        {
            // Example: a latest sibling named "Room 7" gives "Room 8", and "Level 09" gives "Level
            // 10", because the digits are parsed as a number and the leading zero is lost. The
            // method falls back to the translated "Scene N" form, with N the floorplan's hotspot
            // count, in four cases: a missing latest slide, one named like the floorplan, a name
            // without trailing digits, or a name ending in the current year.
            int wpCount = currentFloorplanSlide.hotspotsCount();
            string newSceneName = Tex.t("Scene {0}", wpCount);

            if (latestSlide == null || latestSlide.slideName == currentFloorplanSlide.slideName)
            {
                return newSceneName;
            }

            string latestSlideName = latestSlide.slideName;
            string numbers = "";
            // Scans backwards and prepends each digit until it reaches the first non-digit.
            for (int i = latestSlideName.Length - 1; i >= 0; --i)
            {
                if (!Char.IsDigit(latestSlideName[i]))
                {
                    break;
                }

                numbers = latestSlideName[i] + numbers;
            };

            string currentYear = DateTime.Now.Year.ToString();
            if (numbers.Length == 0 || numbers == currentYear)
            {
                return newSceneName;
            }

            // A digit run too large for int makes int.Parse throw. setAutoSceneName catches that
            // and uses its fallback name.
            return latestSlideName.Remove(latestSlideName.Length - numbers.Length) + (int.Parse(numbers) + 1).ToString();
        }

        /// <summary>
        /// Converts the pixel position to a sheet-relative one, using the sheet's pixel width and
        /// height, before placing the slide.
        /// </summary>
        public static Slide createEmptySlideWithAbsolutePos(this Slide currentFloorplanSlide, SlideContainer slideContainer, Vector3 absolutePosInPixel, Vector2 pixelSizeOfSheet)
        {
            Slide newWaypoint = currentFloorplanSlide.createEmptyWaypoint(slideContainer);
            if (newWaypoint == null) { return newWaypoint; }

            Float4 relativePos = AlgoFloorplanHelper.toRelativeV2(absolutePosInPixel, pixelSizeOfSheet.x, pixelSizeOfSheet.y);
            newWaypoint.setPositionOnFp(relativePos, currentFloorplanSlide);
            return newWaypoint;
        }

        /// <summary>
        /// Works like the empty variant but goes through createWaypoint, so it returns null and
        /// creates nothing when the camera check fails.
        /// </summary>
        public static async Task<Slide> createSlideWithAbsolutePos(this Slide currentFloorplanSlide, SlideContainer slideContainer, Vector3 absolutePosInPixel, Vector2 pixelSizeOfSheet)
        {
            Slide newWaypoint = await currentFloorplanSlide.createWaypoint(slideContainer);
            if (newWaypoint == null) { return newWaypoint; }

            Float4 relativePos = AlgoFloorplanHelper.toRelativeV2(absolutePosInPixel, pixelSizeOfSheet.x, pixelSizeOfSheet.y);
            newWaypoint.setPositionOnFp(relativePos, currentFloorplanSlide);
            return newWaypoint;
        }

        /// <summary>
        /// Reports the result through the callback instead of returning it, and passes null when no
        /// slide was created.
        /// </summary>
        public static void createEmptySlideWithRelativePos(this Slide currentFloorplanSlide, SlideContainer slideContainer, Float4 pos0to1OnSheet, Action<Slide> onSlideCreated)
        {
            Slide newWaypoint = currentFloorplanSlide.createEmptyWaypoint(slideContainer);
            if (newWaypoint == null)
            {
                onSlideCreated(null);
                return;
            }

            newWaypoint.setPositionOnFp(pos0to1OnSheet, currentFloorplanSlide);
            onSlideCreated(newWaypoint);
        }

        public static async Task<Slide> createSlideWithRelativePos(this Slide currentFloorplanSlide, SlideContainer slideContainer, Float4 pos0to1OnSheet, bool isContiniousCaptureActive = false)
        {
            Slide newWaypoint = await currentFloorplanSlide.createWaypoint(slideContainer, isContiniousCaptureActive);
            if (newWaypoint == null)
            {
                return newWaypoint;
            }

            newWaypoint.setPositionOnFp(pos0to1OnSheet, currentFloorplanSlide);
            return newWaypoint;
        }

        static Slide createEmptyWaypoint(this Slide currentFloorplanSlide, SlideContainer slideContainer)
        {
            return createNewSlideObj(currentFloorplanSlide, slideContainer);
        }

        static async Task<Slide> createWaypoint(this Slide currentFloorplanSlide, SlideContainer slideContainer, bool isContiniousCaptureActive = false)
        {
            // The camera check comes first, so a failed connection creates nothing and shows no
            // memory warning.
            if (!await AlgoFloorplanManagerHud.checkIfCameraConnectedAndShowConnectionScreen(isContiniousCaptureActive))
            {
                return null;
            }
            MemoryWarningUI.showMemoryWarningIfNeeded();
            return createNewSlideObj(currentFloorplanSlide, slideContainer);
        }

        /// <summary>
        /// The latest sibling is read before the new slide is added, so the new slide cannot become
        /// its own naming source. The name is set afterwards, so any counts read while naming are
        /// taken after the addition.
        /// </summary>
        public static Slide createNewSlideObj(Slide currentFloorplanSlide, SlideContainer slideContainer)
        {
            var wp = new Slide(slideContainer);
            wp.setDefault360SlideAttributes();

            if (UserManager.Instance.loggedInUser != null)
            {
                wp.createdBy = UserManager.Instance.loggedInUser.userId;
            }

            Slide lastCreatedSlide = currentFloorplanSlide.getLatestSlideByTimestamp();
            currentFloorplanSlide.AddSlideToSlideNodes(wp);

            setAutoSceneName(currentFloorplanSlide, wp, lastCreatedSlide);

            return wp;
        }

        static void setAutoSceneName(Slide currentFloorplanSlide, Slide wp, Slide latestSlide)
        {
            // Any exception while deriving the name is logged and replaced by the translated "N.
            // Scene" form, based on the floorplan's node count.
            try
            {
                wp.slideName = getAutoSceneName(currentFloorplanSlide, latestSlide);
            }
            catch (Exception e)
            {
                Log.e(e);
                int wpCount = currentFloorplanSlide.slideNodesCount();
                wp.slideName = Tex.t("{0}. Scene", wpCount);
            }
        }

        /// <summary>
        /// The filtered-out check runs only when a filter manager instance exists; otherwise the
        /// active colour is used. The Image component is added to the object if it has none.
        /// </summary>
        public static void filterWaypointVisibility(SlideContainer slideContainer, GameObject gameObjectOnFloorplan, Slide slideToGameObject)
        {
            FilterManager filterManager = FilterManager.instance(false);
            Image image = gameObjectOnFloorplan.aEx_GetOrAddComponent<Image>();
            if (filterManager != null && FilterManager.instance(false).isSlideFilteredOut(slideToGameObject))
            {
                image.color = getInactiveWaypointColor();
            }
            else
            {
                image.color = getActiveWaypointColor(slideContainer);
            }
        }

        /// <summary>
        /// Wraps isInTimeTravelMode with the shared start time and the manager's interval, and
        /// excludes location marker slides.
        /// </summary>
        static bool IsInTimeTravelMode(System.Collections.Generic.KeyValuePair<GameObject, Slide> wp, FloorplanManagerV2.Mode timeTravelMode, FloorplanManagerV2 fpm)
        {
            return isInTimeTravelMode(wp.Value, timeTravelMode, FloorplanManagerV2.timeTravelStartTime, fpm.getMaxTimetravelIntervalInH()) && !wp.Value.isLocationMarkerSlide();
        }

        public static bool isInTimeTravelMode(Slide slide, FloorplanManagerV2.Mode floorplanMode, System.DateTime timeTravelStartTime, double maxTimetravelIntervalInH)
        {
            double diffInH = slide.calcTimeDiffInHTo(timeTravelStartTime);
            // With a 24 h interval, a difference of 30 h or 2 h gives true and -5 h gives false,
            // so any positive difference is enough. Outside timetravel mode the result is always
            // false.
            return floorplanMode == FloorplanManagerV2.Mode.timetravel && (maxTimetravelIntervalInH < diffInH || diffInH > 0);
        }

        public static void assertIsValidSlide(Slide s)
        {
            if (!s.hasLoadedSlideNodes())
            {
                return;
            }

            Slide parentSlide = s.getParentSlide();
        }

        /// <summary>
        /// The slide check runs only in the Unity editor and only for projects whose hotspot total
        /// does not exceed the threshold. The object-to-slide mapping is added or replaced in every
        /// case.
        /// </summary>
        public static void addtoWPList(BidirectionalDictionary<GameObject, Slide> waypointListGO, GameObject obj, Slide selectedWp)
        {
            if (selectedWp.parent.getHotspotSum() <= Constants.HUGE_PROJECT_MINIMUM_HOTSPOT_TOTAL)
            {
                if (SystemHelper.isRunningInUnityEditor())
                {
                    assertIsValidSlide(selectedWp);
                }
            }

            waypointListGO.AddOrReplaceForward(obj, selectedWp);
        }

        /// <summary>
        /// Falls back to a fixed default when the setting is empty or fails to parse, and logs any
        /// parse error.
        /// </summary>
        public static Color getActiveWaypointColor(SlideContainer slideContainer)
        {
            try
            {
                if (!slideContainer.settings.waypointColor.isNullOrEmpty())
                {
                    return ColorUtil.HexToColor(slideContainer.settings.waypointColor);
                }
            }
            catch (Exception e)
            {
                Log.e("Could not parse color in settings.waypointColor", e);
            }
            return ColorUtil.HexToColor("F4E83E"); // return default color
        }

        public static Color getInactiveWaypointColor()
        {
            return ColorUtil.HexToColor("8C8C8CFF");
        }
    }
}
