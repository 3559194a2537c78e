/*
 * Shows a dialog asking the user to turn on location access. Its allow button records an analytics
 * event and opens the device location settings. Either button then destroys the dialog's screen
 * object.
 */
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using UcGoogleAnalytics;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using IO = RenraVo.SimpleUi.Util.IO;

namespace UcJobWalk
{
    public static class TurnGPSScreen
    {
        public static void ShowTurnOnGPSScreen()
		{
			var turnOnGpsBox = SimpleUiScreen.getOrAddScreen("Turn on GPS");

			turnOnGpsBox.show("Turn on GPS", delegate(SimpleUiScreen ui, SimpleUiFactory factory, GameObject target)
			{
				var uiLinks = target.aEx_addChild(IO.loadPrefab("NoLocationPermissionDialogBox")).createUiInjectionLinkMap();

				uiLinks.setupButton("OpenLocationPermission", delegate(GameObject sender)
				{
					AnalyticsHelper.TrackEventV2("gpsmode", "allow location data");
					Utils.OpenLocationSettings();
					// Destroying the whole screen object closes the dialog; the next call creates
					// it again through getOrAddScreen.
					turnOnGpsBox.aEx_destroyGameObject();
				});

                uiLinks.setupButton("CancelButton", delegate(GameObject sender)
				{
					turnOnGpsBox.aEx_destroyGameObject();
				});
			});
		}
	}
}
