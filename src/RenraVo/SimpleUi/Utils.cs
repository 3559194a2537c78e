/*
 * Sends the open-settings and location-permission checks to the Android or iOS helpers by
 * platform. On any other platform, opening settings does nothing and the blocked check returns
 * false.
 */
using RenraVo.SimpleUi.android;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Input = UnityEngine.Input;

namespace RenraVo.SimpleUi
{
  public static class Utils
  {
		public static void OpenLocationSettings()
		{
			if (SystemHelper.isAndroid())
			{
				AndroidUtils.OpenAppSettings();
			}
			else if (SystemHelper.isIos())
			{
				iOSUtils.OpenAppSettings();
			}
		}

		public static bool IsLocationPermissionBlocked()
		{
			if (SystemHelper.isAndroid())
			{
				return AndroidUtils.isLocationPermissionBlocked(false);
			}
			else if (SystemHelper.isIos())
			{
				// On iOS, "blocked" means the user has not allowed the location service.
				return !Input.location.isUserAllowedService();
			}

			return false;
		}
	}
}
