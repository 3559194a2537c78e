/*
 * Runs the GPS mode of the floorplan view. Static helpers keep per-project tooltip flags in
 * PlayerPrefsV2 and start the shared GpsLocationListener, while an instance owns the GPS bottom
 * bar presenter and the user-position and offset markers drawn on a sheet.
 * ShowGpsPositionOnSheetIfPossible attaches a UserLocationOnSheetVisualizer to the floorplan image
 * and gives it callbacks that move the markers, optionally center the sheet on the user, and
 * broadcast horizontal accuracy in feet. InitializeGPSBottomBar must run before
 * DestroyGPSBottomBar, and GPSFeatureIsActive returns true between the two calls.
 */
using Newtonsoft.Json;
using System;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using GalroLia.UI;
using UnityEngine;
using UnityEngine.UI;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.android;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using UcJobWalk;
using UcJobWalk.UI;
using UcJobWalk.UI.FloorplanHud;

namespace GalroLia
{
    public class JWGPSManager
    {
        /// <summary>
        /// Name given to the offset marker created on the sheet.
        /// </summary>
        private string OFFSET_GAMEOBJECT_NAME = "Offset";
        public GameObject userPositionGameObject;
        public GameObject userPosGameObjectOffset;
        private GPSBottomBarPresenter gpsBottombarPresenter;

        /// <summary>
        /// Event carrying the latest horizontal accuracy, already converted to feet and rounded to
        /// two decimals.
        /// </summary>
        internal const string EVENT_GPS_HORIZONTAL_ACCURACY = "GPS_Listener_Horizontal_Accuracy";

        /// <summary>
        /// When true, each user position update also pans the floorplan to the user marker; set
        /// through EnableSheetCentering.
        /// </summary>
        private bool centeringIsEnabled = false;

        /// <summary>
        /// Each flag is stored per project by appending the project id to the key, and its getter
        /// reads the same key and returns false when nothing was stored.
        /// </summary>
        public static void SetWasTooltipGPSToggleDataPresentShown(Project project, bool value)
        {
            PlayerPrefsV2.SetBool("tooltipGPSToggleDataPresentShown_" + project.id, value);
        }

        public static bool GetWasTooltipGPSToggleDataPresentShown(Project project)
        {
            return PlayerPrefsV2.GetBool("tooltipGPSToggleDataPresentShown_" + project.id, false);
        }

        public static void SetTooltipGPSDisabledShown(Project project, bool value)
        {
            PlayerPrefsV2.SetBool("tooltipGPSDisabledShown_" + project.id, value);
        }

        public static bool GetTooltipGPSDisabledShown(Project project)
        {
            return PlayerPrefsV2.GetBool("tooltipGPSDisabledShown_" + project.id, false);
        }


        /// <summary>
        /// Both distances are written to the shared listener before it is started; with
        /// shouldRestart the running listener is stopped first. The compass is enabled from the
        /// listener's start callback.
        /// </summary>
        public static void StartLocationService(bool shouldRestart, float desiredAccuracyInMeters, float updateDistanceInMeters)
        {
            GpsLocationListener.instance().desiredAccuracyInMeters = desiredAccuracyInMeters;
            GpsLocationListener.instance().updateDistanceInMeters = updateDistanceInMeters;
            if (shouldRestart)
            {
                GpsLocationListener.instance().StopGpsListener();
            }
            GpsLocationListener.instance().startGpsListener(() => {
                UnityEngine.Input.compass.enabled = true;
            });
        }

        /// <summary>
        /// Both the sheet and the project must have GPS data; the project check is skipped when the
        /// sheet has none.
        /// </summary>
        public static bool HasSheetGPSDataAndGPSFeaturePlan(Project project, Slide currentFloorplanSlide)
        {
            return currentFloorplanSlide.HasFloorplanGPSData() && project.HasProjectGPSFeaturePlan();
        }

        public void InitializeGPSBottomBar(GameObject targetGameObject, JwaFloorplanHudV3 fpHud, Project project, SimpleUiScreen ui)
        {
            // The presenter is created once and reused on later calls, while its model is
            // refreshed with the current HUD, project and screen each time.
            if (gpsBottombarPresenter == null) gpsBottombarPresenter = new GPSBottomBarPresenter(this);
            gpsBottombarPresenter.GetModel().SetModelProperties(fpHud, project, ui);
            gpsBottombarPresenter.InitializeGPSBottomBarUI(targetGameObject);
            UcGoogleAnalytics.AnalyticsHelper.TrackEventV2("gpsmode", "turn on");
            UcGoogleAnalytics.AnalyticsHelper.addGlobalDimensions("appMode", "gps-mode");
        }

        internal void EnableSheetCentering(bool centeringIsEnabled) => this.centeringIsEnabled = centeringIsEnabled;

        public void DestroyGPSBottomBar()
        {
            // Needs a prior InitializeGPSBottomBar because the presenter is called without a null
            // check; clearing the field afterwards makes GPSFeatureIsActive return false.
            gpsBottombarPresenter.Destroy();
            userPositionGameObject.aEx_destroy();
            userPosGameObjectOffset.aEx_destroy();
            gpsBottombarPresenter = null;
            UcGoogleAnalytics.AnalyticsHelper.TrackEventV2("gpsmode", "turn off");
            UcGoogleAnalytics.AnalyticsHelper.addGlobalDimensions("appMode", "default");
        }

        public static void SetupGpsLocationServiceLogicIfNeeded()
        {
            // On Android the permission check and toast happen only once, and the shown flag is
            // set whether or not the permission was blocked.
            if (SystemHelper.isAndroid() && !JobWalkSettings.isLocationPermissionShown())
            {
                if (AndroidUtils.isLocationPermissionBlocked(true))
                {
                    Toast.show(Tex.t("Please enable the GPS permission"));
                }
                JobWalkSettings.setLocationPermissionShown(true);
            }

            if (GpsLocationListener.instance().locationServiceExtended.IsGpsActive())
            {
                // Only when GPS is already active, starts without a restart, asking for 1 meter
                // accuracy and an update every 1 meter.
                StartLocationService(false, 1, 1);
            }
        }

        public GameObject ShowGpsPositionOnSheetIfPossible(Slide floorplanSlide, Image floorplanImage, Vector2 sheetSize)
        {
            // Returns null without drawing anything when the sheet has no GPS coordinates or
            // location permission is blocked; a blocked permission also opens the turn-on-GPS
            // screen.
            if (floorplanSlide.floorplanDetails.gpsCoords == null) return null;

            if (RenraVo.SimpleUi.Utils.IsLocationPermissionBlocked())
            {
                TurnGPSScreen.ShowTurnOnGPSScreen();
                return null;
            }

            GameObject gpsPosGO = null;

            // The visualizer is reused if the image already has one, so repeated calls replace its
            // callbacks rather than adding more.
            var visualizer = floorplanImage.gameObject.aEx_GetOrAddComponent<UserLocationOnSheetVisualizer>();
            visualizer.currentFloorplanSlide = floorplanSlide;

            // show gps display
            if (gpsPosGO == null)
            {
                // Because gpsPosGO starts null, a new user marker is made on every call and
                // userPositionGameObject is reassigned.
                gpsPosGO = AlgoFloorplanHelper.newItemOnCurrentSheet("User Position", Resources.Load<Sprite>("GalroLia/Icons/SpeedMode/ic_speedmode_user"), 240);
                gpsPosGO.aEx_GetOrAddComponent<Image>().raycastTarget = false;
                gpsPosGO.transform.setGlobalScale(new Vector3(100f, 100f, 100f));

                userPositionGameObject = floorplanImage.gameObject.aEx_addChild(gpsPosGO, true, true);
            }

            // Places the marker at the sheet center until the first update; a 2000 by 1000 sheet
            // gives anchored position 1000, 500.
            SetItemPositionOnCurrentSheet(gpsPosGO, new Vector2(0.5f, 0.5f), floorplanImage, sheetSize);

            // The offset marker is made only once and starts at the user marker's position.
            if (userPosGameObjectOffset == null)
            {
                userPosGameObjectOffset = AlgoFloorplanHelper.newItemOnCurrentSheet(OFFSET_GAMEOBJECT_NAME, null, 240);
                userPosGameObjectOffset.transform.setGlobalScale(new Vector3(50f, 50f, 50f));

                floorplanImage.gameObject.aEx_addChild(userPosGameObjectOffset, true, false);

                userPosGameObjectOffset.transform.position = gpsPosGO.transform.position;
            }

            visualizer.userPosGo = gpsPosGO;
            visualizer.onUserPositionChanged = (newRelativePos, heading) => {
                SetItemPositionOnCurrentSheet(gpsPosGO, newRelativePos, floorplanImage, sheetSize);
                // The heading is negated around the z axis, so a growing heading turns the marker
                // clockwise.
                gpsPosGO.transform.rotationTo(0.3f, Quaternion.Euler(-Vector3.forward * heading), false).autoRemoveOnComplete = true;

                if (centeringIsEnabled)
                {
                    // Centering follows userPositionGameObject rather than the local marker, so it
                    // tracks whichever marker that field last held.
                    AlgoFloorplanHelper.focusFloorplanOnTarget(floorplanImage.GetComponent<RectTransform>(), userPositionGameObject.transform);
                }
            };

            visualizer.OnOffsetPositionChanged = newRelativePos => {
                SetItemPositionOnCurrentSheet(userPosGameObjectOffset, newRelativePos, floorplanImage, sheetSize);
            };

            visualizer.OnHorizontalAccuracyUpdated = (newHorizontalAccuracy) => {
                var horizontalAccuracyInFeet = GetFtFromMeters(newHorizontalAccuracy);
                // The broadcast is queued onto the main thread, so listeners run there wherever
                // the visualizer reports accuracy from.
                MainThread.InvokeAsync(() =>
                {
                    EventBus.Broadcast(EVENT_GPS_HORIZONTAL_ACCURACY, horizontalAccuracyInFeet);
                });
            };


            return gpsPosGO;
        }

        float GetFtFromMeters(float newHorizontalAccuracy)
        {
            // Converts with 3.28084 feet per meter and rounds to two decimals, so 10 meters gives
            // 32.8084, reported as 32.81.
            return (float) Math.Round(newHorizontalAccuracy * 3.28084, 2);
        }

        private static void SetItemPositionOnCurrentSheet(GameObject itemGo, Vector2 vec0To1, Image floorplanImage, Vector2 sheetSize)
        {
            if (itemGo == null) return;

            // vec0To1 is a fraction of the sheet on each axis, and scaling by sheetSize turns it
            // into an anchored position; a null item is ignored.
            itemGo.GetComponent<RectTransform>().anchoredPosition = Vector2.Scale(vec0To1, sheetSize);
        }

        internal bool GPSFeatureIsActive()
        {
            return gpsBottombarPresenter != null;
        }
    }
}
