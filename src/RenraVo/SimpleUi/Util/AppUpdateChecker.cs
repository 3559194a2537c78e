/*
 * Checks a remote JSON feed for a newer build and reacts on the device. setupDefaultUpdateChecker
 * fills in default callbacks: a snackbar with a download link, a force-update screen and a no-op
 * for test builds. It stores the URL on the singleton and starts checkIfAppShouldBeUpdated. That
 * method downloads the feed, picks the first entry that matches this platform and app identifier,
 * and parses both versions. It then fires an update callback after a Wi-Fi check, or the
 * test-version callback when the installed build is newer. AppUpdateInfo and Details give the
 * shape the feed is read into.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using RenraVo.SimpleUi.UI.Helper;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using Debug = System.Diagnostics.Debug;
using Version = System.Version;
using UcRest;

namespace RenraVo.SimpleUi.Util
{
	public class AppUpdateChecker : MonoBehaviour
	{
		/// <summary>
		/// Must be set before checkIfAppShouldBeUpdated runs; setupDefaultUpdateChecker assigns it
		/// from updateUrl.
		/// </summary>
		public string urlToCheckForUpdates;

		/// <summary>
		/// Both version properties are set only after a matching feed entry is found; until then
		/// they stay null.
		/// </summary>
		public Version currentAppVersion { get; private set; }
		public Version latestAppVersion { get; private set; }


		/// <param name="onAppIsTestVersion">currentAppVersion, latestAppVersion</param>
		public static void setupDefaultUpdateChecker(string updateUrl,
		                                             [CanBeNull]
		                                             Action<AppUpdateInfo.Details> onAppShouldBeUpdated = null,
		                                             [CanBeNull]
		                                             Action<AppUpdateInfo.Details> onAppMustBeUpdated = null,
		                                             [CanBeNull]
		                                             Action<Version, Version, AppUpdateInfo.Details> onAppIsTestVersion =
			                                             null)
		{
			var appUpdateChecker = instance(true);
			appUpdateChecker.urlToCheckForUpdates = updateUrl;
			if (onAppShouldBeUpdated == null)
			{
				onAppShouldBeUpdated = updateInfo =>
				{
					SnackBar.showDefaultSnackbar(
					                             "Application update available!",
					                             "RenraVo/SimpleUi/Icons/white/toolbar/download11",
					                             () => {
						                             ShareHelper.openUrl(updateInfo.updateUrl, false);
						                             return true;
					                             });
				};
			}

			if (onAppMustBeUpdated == null)
			{
				onAppMustBeUpdated = updateInfo =>
				{
					SimpleUiScreen
						.getOrAddScreen("forceUpdateScreen")
						.show("forceUpdateScreen",
						      (ui, f, target) =>
						      {
							      // Loads the "AppMustBeUpdated" prefab under the screen's target
							      // and wires its "updateButton" child to open the entry's update
							      // URL.
							      var root = target.aEx_addChild(IO.loadPrefab("AppMustBeUpdated"));
							      var linkMap = root.createUiInjectionLinkMap();
							      linkMap.setupButton("updateButton",
							                          (GameObject a) => ShareHelper.openUrl(updateInfo.updateUrl, false));
						      },
						      false);
				};
				// show not cancelable screen, with button, to jump to the update store
			}

			if (onAppIsTestVersion == null)
			{
				onAppIsTestVersion = (currentVersion, latestVersion, updateDetails) => { };
			}

			appUpdateChecker.checkIfAppShouldBeUpdated(
			                                           onAppShouldBeUpdated,
			                                           onAppMustBeUpdated,
			                                           onAppIsTestVersion);
		}

		public static AppUpdateChecker instance(bool createIfNull)
		{
			return Singleton.instance<AppUpdateChecker>(createIfNull);
		}

		public void
			checkIfAppShouldBeUpdated(Action<AppUpdateInfo.Details> onAppShouldBeUpdated,
			                          Action<AppUpdateInfo.Details> onAppMustBeUpdated,
			                          Action<Version, Version, AppUpdateInfo.Details> onAppIsTestVersion)
		{
			var request = UnityWebRequest.Get(urlToCheckForUpdates);
			// The lambda reads res as AppUpdateInfo, the type given to onSuccess, and 61000 is
			// passed to SendV2.
			UnityWebRequestExtensions.onSuccess<AppUpdateInfo>(
			                                    request.SendV2(61000),
			                                    res =>
			                                    {
				                                    var currentPlatform = getPlatform();

				                                    // The entry must match both the identifier rule and
				                                    // this platform's string; if several match, the
				                                    // earliest in the list wins.
				                                    var latestVersionForThisPlatform =
					                                    res.latestVersions.FirstOrDefault(x =>
					                                                                     {
						                                                                     return
							                                                                     hasCorrectAppIdentifier(
								                                                                     x) &&
							                                                                     x.platform ==
							                                                                     currentPlatform;
					                                                                     });

				                                    // With no matching entry, the method logs (outside
				                                    // the editor) and returns, so the version properties
				                                    // stay as they were and no callback fires.
				                                    if (latestVersionForThisPlatform == null)
				                                    {
					                                    if (!SystemHelper.isRunningInUnityEditor())
						                                    Log.e($"No entry found for app '{res.id}', currentPlatform={currentPlatform}, Application.identifier={Application.identifier}");
					                                    return;
				                                    }

				                                    // Both strings go through the same parser, so they
				                                    // must end up in a form System.Version accepts (two
				                                    // to four numeric components); otherwise its
				                                    // constructor throws inside this handler.
				                                    currentAppVersion =
					                                    parseToSemanticVersion(Application.version);
				                                    latestAppVersion =
					                                    parseToSemanticVersion(latestVersionForThisPlatform.version);

				                                    // Example: installed 1.2.0 against feed 1.3.0 means
				                                    // an update is available, and installed 1.4.0
				                                    // against 1.3.0 means a beta build. Equal versions
				                                    // trigger neither. System.Version ranks missing
				                                    // components lower, so 1.2 counts as below 1.2.0.
				                                    if (isAppUpdateAvailable())
				                                    {
					                                    // The returned task is not awaited; LogTaskErrors
					                                    // only logs a fault from the Wi-Fi check or from the
					                                    // callbacks.
					                                    showMessageToUserWhenWiFiConnectionAvailable(
					                                                                                 onAppShouldBeUpdated,
					                                                                                 onAppMustBeUpdated,
					                                                                                 latestVersionForThisPlatform).LogTaskErrors();
				                                    }

				                                    if (isAppBetaVersionInstalled())
				                                    {
					                                    onAppIsTestVersion?.Invoke(currentAppVersion, latestAppVersion,
					                                                               latestVersionForThisPlatform);
				                                    }
			                                    });
		}

		/// <summary>
		/// Waits for hasInternetViaWifi (passing 1.5) and then picks one callback. The must-update
		/// callback runs only when the entry enforces updates and Wi-Fi is present; every other
		/// combination, including an enforced update without Wi-Fi, gets the should-update
		/// callback.
		/// </summary>
		private static async Task showMessageToUserWhenWiFiConnectionAvailable(Action<AppUpdateInfo.Details> onAppShouldBeUpdated,
		                                          Action<AppUpdateInfo.Details> onAppMustBeUpdated,
		                                          AppUpdateInfo.Details latestVersionForThisPlatform)
		{
			bool hasWifiConnection = await InternetConnectionHelper.hasInternetViaWifi(1.5f);
			// The non-short-circuit & has both bools already computed here, so the result equals
			// that of &&.
			if (latestVersionForThisPlatform.enforceUpdate & hasWifiConnection) onAppMustBeUpdated?.Invoke(latestVersionForThisPlatform);
			else onAppShouldBeUpdated?.Invoke(latestVersionForThisPlatform);
		}

		/// <summary>
		/// An entry with no package identifier applies to every app; otherwise its identifier must
		/// equal Application.identifier exactly.
		/// </summary>
		private bool hasCorrectAppIdentifier(AppUpdateInfo.Details x)
		{
			return x.appIdentifierPackage.isNullOrEmpty() ||
			       x.appIdentifierPackage == Application.identifier;
		}

		private bool isAppBetaVersionInstalled()
		{
			return latestAppVersion < currentAppVersion;
		}

		private bool isAppUpdateAvailable()
		{
			return latestAppVersion > currentAppVersion;
		}

		private static Version parseToSemanticVersion(string versionString)
		{
			// The string passes through the project's Substring extension with "(" and false
			// before the Version constructor parses it.
			return new Version(versionString.Substring("(", false));
		}

		/// <summary>
		/// Calls to this method are compiled in only when UNITY_ASSERTIONS is defined; it parses
		/// the version and reads Revision.
		/// </summary>
		[Conditional("UNITY_ASSERTIONS")]
		private static void AssertAppIsUsingCorrectSemanticVersioning(string appVersion)
		{
			var assertForRevision = parseToSemanticVersion(appVersion).Revision;
		}

		/// <summary>
		/// Maps the running OS to the feed's platform strings, checking Windows, macOS, Android and
		/// iOS in that order. A Windows machine that is neither 64- nor 32-bit falls through to the
		/// later checks. An unmatched platform throws, which ends the success handler before any
		/// version is parsed.
		/// </summary>
		private string getPlatform()
		{
			if (SystemHelper.isWindows())
			{
				if (SystemHelper.is64bit()) return "win64";
				if (SystemHelper.is32bit()) return "win32";
			}

			if (SystemHelper.isOsX())
			{
				return "mac";
			}

			if (SystemHelper.isAndroid())
			{
				return "android";
			}

			if (SystemHelper.is_iOS())
			{
				return "ios";
			}

			throw new Exception("Platform not supported, Application.platform=" +
			                    Application.platform +
			                    ", SystemInfo.operatingSystem=" +
			                    SystemInfo.operatingSystem);
		}
	}

	/// <summary>
	/// Feed root: the id is used only in the log message, and latestVersions holds one entry per
	/// platform or package.
	/// </summary>
	public class AppUpdateInfo
	{
		public string id;
		public List<Details> latestVersions;

		/// <summary>
		/// version is parsed with System.Version, updateUrl is opened by the default callbacks, and
		/// enforceUpdate selects the must-update path; winMacBuild is not read in this file.
		/// </summary>
		public class Details
		{
			public string appIdentifierPackage;
			public string platform;
			public string version;
			public string winMacBuild;
			public string updateUrl;
			public bool enforceUpdate;
		}
	}
}
