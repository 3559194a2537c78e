/*
 * Builds a GPS bottom bar from a prefab under a given GameObject and wires its photo, capture and
 * center buttons to a model that holds the GPS manager passed to the constructor. An accuracy
 * label is updated from horizontal accuracy events on the event bus. The centering toggle state is
 * kept here, not in the model. InitializeGPSBottomBarUI must run before Destroy or any center
 * click, because both use the bar and link map it creates.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UcGoogleAnalytics;
using UcHoloplayer.Util;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using GalroLia;
using RenraVo.SimpleUi.Util;

namespace UcJobWalk
{
    public class GPSBottomBarPresenter
    {
        string TEMPLATE_ACCURACY_TEXT = Tex.t("My Location Accuracy: ");
        
        const string PREFAB_GPS_BOTTOM_BAR = "GPSBottomBar";

        GPSBottomBarModel model = new GPSBottomBarModel();

        GameObject gpsBottomBar;

        UiInjectionLinkMap map;

        bool centeringIsEnabled;

        private float BEST_ACCURACY_IN_FT_GREEN = 10;
        private float MEDIUM_ACCURACY_IN_FT_YELLOW = 30;


        public GPSBottomBarPresenter(JWGPSManager manager)
        {
            model.gpsManager = manager;
        }

        public void InitializeGPSBottomBarUI(GameObject targetGameObject)
        {
            gpsBottomBar = targetGameObject.aEx_addChild(RenraVo.SimpleUi.Util.IO.loadPrefab(PREFAB_GPS_BOTTOM_BAR));
            map = gpsBottomBar.createUiInjectionLinkMap();
            map.setupButton("PhotoButton", (a) => model.PhotoImage2dButtonClicked().LogTaskErrors());
            map.setupButton("CaptureButton", (a) => model.CaptureNewSphere().LogTaskErrors());
            map.setupButton("CenterButton", (a) =>
            {
                // Each click flips the local flag, then passes the new state to the model, retints
                // the icon and sends an analytics event, so all three stay in step.
                centeringIsEnabled = !centeringIsEnabled;
                model.CenterButtonCicked(centeringIsEnabled);
                ChangeCenteringButtonIconColor(centeringIsEnabled);
                AnalyticsHelper.TrackEventV2("gpsmode", "focus current position", AnalyticsEventsHelper.getEventProperties_toggleFocusMode(centeringIsEnabled));
            });

            
            var accuracyText = map.setupText("AccuracyText", TEMPLATE_ACCURACY_TEXT+Tex.t("Loading accuracy..."));

            EventBus.AddEventListener<float>(accuracyText.gameObject, "GPS_Listener_Horizontal_Accuracy", (newHorizontalAccuracyInFt) =>
            {

                // For example, 12 ft falls in the yellow band, so the label reads the template
                // followed by "<color=yellow> 12</color> ft" as rich text.
                var color = "<color="+GetAccuracyColor(newHorizontalAccuracyInFt) +"> ";
                accuracyText.text = TEMPLATE_ACCURACY_TEXT + color + newHorizontalAccuracyInFt.ToString() + "</color>" + Tex.t(" ft");
            });

        }

        private string GetAccuracyColor(float newHorizontalAccuracyInFt)
        {
            // Bands: below 10 ft is green, 10 up to under 30 is yellow, and 30 or more is red. NaN
            // fails both comparisons, so it is also red.
            if(newHorizontalAccuracyInFt < BEST_ACCURACY_IN_FT_GREEN)
            {
                return "green";
            } else if (newHorizontalAccuracyInFt >= BEST_ACCURACY_IN_FT_GREEN && newHorizontalAccuracyInFt < MEDIUM_ACCURACY_IN_FT_YELLOW)
            {
                return "yellow";
            }
            return "red";
        }

        public void Destroy()
        {

            // After this, GetModel returns null.
            this.model = null;
            gpsBottomBar.aEx_destroy();

        }

        void ChangeCenteringButtonIconColor(bool enabled) {
            // When centering is on, the icon takes the speed-mode arrow colour from the constants;
            // when it is off, the icon is white.
            map.getGameObject("Centericon").GetComponent<Image>().color = enabled ? ColorUtil.HexToColor(UcHoloplayer.Constants.SPEEDMODE_ARROW_COLOUR) : ColorUtil.HexToColor("FFFFFF");
        }

        internal GPSBottomBarModel GetModel()
        {
            return this.model;
        }
    }
}
