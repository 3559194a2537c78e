/*
 * Maps the device's last GPS fix onto the current floorplan sheet as a fraction of the sheet, 0 to
 * 1 inside the corners, together with the compass heading. It also reports a point about three
 * meters north of the fix and the fix's horizontal accuracy. Work happens in LateUpdate, but only
 * when the position counter returns true. Without sheet GPS corners or an active location service,
 * the user marker is hidden. The location service starts on the first checked frame that has
 * corners.
 */
using System;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using GalroLia;
using UcHoloplayer.DataModel;

namespace UcJobWalk.UI.FloorplanHud
{
	internal class UserLocationOnSheetVisualizer : MonoBehaviour
	{
		/// <summary>
		/// Invoked without a null check, so it must be assigned before a fix is processed.
		/// </summary>
		internal Action<Vector2, float> onUserPositionChanged;
		internal Action<Vector2> OnOffsetPositionChanged;
		internal Action<float> OnHorizontalAccuracyUpdated;
		private Func<bool> timerCheckGpsPos = TimerCountdown.newTimeCounter(1);
		private Func<bool> timerCheckGpsAccuracy = TimerCountdown.newTimeCounter(5);
        
		public Slide currentFloorplanSlide;
		public GameObject userPosGo;

		private LocationServiceExt locationServiceExtended;

		private const long EQUATORCIRCUMFERENCE = 6378137;
		
		/// <summary>
		/// Northward distance in meters of the offset point reported through
		/// OnOffsetPositionChanged.
		/// </summary>
		private float OFFSET_DISTANCE_IN_METER = 3;

		private void LateUpdate()
		{
			if (!timerCheckGpsPos() || currentFloorplanSlide == null || userPosGo == null)
			{
				return;
			}

			FloorplanGPSCoords gpsCorners = currentFloorplanSlide.floorplanDetails.gpsCoords;
			if (gpsCorners == null)
			{
				userPosGo.SetActive(false);
				return;
			}
			
			if (locationServiceExtended == null)
			{
				// Runs once; after that the cached service skips this block.
				JWGPSManager.StartLocationService(false, 1, 1);
				locationServiceExtended = GpsLocationListener.instance(false).locationServiceExtended;
			}
			
			bool isLocationActive = GpsLocationListener.instance(true).IsGpsActive();
			if (!isLocationActive)
			{
				userPosGo.SetActive(false);
				return;
			}

			if (!userPosGo.activeSelf)
			{
				userPosGo.SetActive(true);
			}

			LocationInfoExt locationInfo = locationServiceExtended.lastData;
			

			float currentRealLatitude = locationInfo.latitude;
			float currentRealLongitude = locationInfo.longitude;

			float currentCompassHeading = Input.compass.trueHeading;

			float relLatitude = GetRelativeLatitudePos(gpsCorners, currentRealLatitude);
			float relLongitude = GetRelativeLongitudePos(gpsCorners, currentRealLongitude);

			// Both axes are flipped so x goes 0 to 1 from left to right and y goes 0 to 1 from
			// bottom to top. With top-left (10, 20) and bottom-right (9, 21), a fix at (9.25,
			// 20.25) gives relative values 0.75 and 0.75, so the position is (0.25, 0.25).
			var relPosInSheet = new Vector2(1 - relLongitude, 1 - relLatitude);
			
			onUserPositionChanged(relPosInSheet, currentCompassHeading);
			
			// Three meters gives 3 / 111111, about 0.000027 degrees, added to the latitude.
			float currentLatitude = (float)GetLatitudeOffsetV2(currentRealLatitude, OFFSET_DISTANCE_IN_METER) + currentRealLatitude;
			
			// The longitude is reused, so the offset point differs from the user point only
			// vertically.
			float relLatitudeOffset = GetRelativeLatitudePos(gpsCorners, currentLatitude);
			var offsetPosInSheet	= new Vector2(1 - relLongitude, 1 - relLatitudeOffset);
			
			OnOffsetPositionChanged?.Invoke(offsetPosInSheet);
			OnHorizontalAccuracyUpdated?.Invoke(locationServiceExtended.lastData.horizontalAccuracy);
		}
		
		private static float GetRelativeLongitudePos(FloorplanGPSCoords gpsCorners, float userLong)
		{
			float gpsLeft = gpsCorners.bottomRightLon;
			float gpsRight = gpsCorners.topLeftLon;

			return (userLong - gpsLeft) / (gpsRight - gpsLeft);
		}

		private static float GetRelativeLatitudePos(FloorplanGPSCoords gpsCorners, float userLat)
		{
			float gpsTop = gpsCorners.topLeftLat;
			float gpsBottom = gpsCorners.bottomRightLat;
			
			return (userLat - gpsTop) / (gpsBottom - gpsTop);
		}
		
		/// <summary>
		/// Converts a desired distance (in meters) to the amount of latitude that same
		/// distance would be in coordinates.
		/// </summary>
		/// <param name="latitude">Latitude.</param>
		/// <param name="distanceToMoveInMeters">The distance you wish to convert to degrees.</param>
		public double GetLatitudeOffset (float latitude, float distanceToMoveInMeters)
		{
			// Convert our degree position into a radian position.
			var radians = latitude * Math.PI / 180;

			double metersPerDegree = (EQUATORCIRCUMFERENCE * Math.Cos(radians)) / 360;
			double latitudeOffset = (distanceToMoveInMeters ) / metersPerDegree;

			return latitudeOffset;
		}
		
		// be aware that there are many different http://gis.stackexchange.com/a/2980
		public double GetLatitudeOffsetV2 (float latitude, float distanceToMoveInMeters)
		{
			return (distanceToMoveInMeters ) / 111111f;
		}
	}
}
