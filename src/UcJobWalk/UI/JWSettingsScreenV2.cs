/*
 * Builds the app's settings screen. It loads a prefab and finds its widgets by name through a link
 * map. Each checkbox, dropdown and slider is then bound to a JobWalkSettings getter for its
 * starting state and to a setter that also sends an analytics event. Choosing a new language opens
 * a confirm dialog; confirming sets the locale, broadcasts the change and quits the app. In debug
 * mode or the editor, a zip import unpacks a project into the projects folder and rewrites slides
 * still waiting for upload. Both logout buttons close this screen and build it again, so every
 * widget re-reads the stored settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Threading.Tasks;
using UcGoogleAnalytics;
using UcCamera;
using UcDropbox;
using ZentaFen;
using UcHoloplayer.Controller;
using UcHoloplayer.Util;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using Toast = RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using UcHoloplayer.DataModel;
using static RenraVo.SimpleUi.UI.DropdownExt;

namespace UcJobWalk.UI
{
    class JWSettingsScreenV2
    {
		/// <summary>
		/// Wraps newSettingsScreen as a UiModifier; the logout handlers call this again to rebuild
		/// the screen from scratch.
		/// </summary>
		public static UiModifier newSettingsUiScreen()
		{
			return new UiModifier(newSettingsScreen, "JWSettingsScreenV2");
		}

		static void newSettingsScreen(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
		{
			AnalyticsHelper.TrackScreenEvent("SettingsUI", "opened", "", -1);

			
			// The link map looks widgets up by the string names used below, so those names must
			// match the objects in the JWSettingsScreenV2 prefab.
			UiInjectionLinkMap m = target.aEx_addChild(IO.loadPrefab("JWSettingsScreenV2"),false,false).createUiInjectionLinkMap();
			// The screen is saved before the overlay opens over it.
			m.setupButton("SidebarButton", (GameObject a) => {
				ui.saveScreen();
				MenuOverlayV2.show(new JwaSideBar(ui), "MenuOverlayV2");
			});

			// The import button is activated only in this branch, so normal release runs never
			// show it.
			if (SystemHelper.isDebugModeEnabled() || SystemHelper.isRunningInUnityEditor())
			{
				m.setupButton("button-import", (GameObject a) => {

					ui.show(new FileBrowserUiV2<FileXitem>(
						new FileXitem(LoadProjectExtension.getHoloProjectsFolder()),
						new CrudListFactory.CrudListConfig(false, false, false),
						new HashSet<string> { "zip"},
						(SimpleUiScreen sui, IEnumerable<Pair<IFileItem, bool>> selectedItems) => {
							// Acts only when exactly one item is chosen; a non-zip file shows a
							// toast, and every path returns true.
							if (selectedItems.Count() == 1)
							{
								var fp = (FileX) selectedItems.First().first;
								if (fp.extension.Equals("zip",StringComparison.OrdinalIgnoreCase))
								{
									onZipFilePicked(fp, ui);
									return true;
								}
								Toast.show(Tex.t("Only import .zip file!"));
							}
							return true;
						}),false);
				}).gameObject.SetActive(true);
			}

			// Each checkbox starts from the stored value, and its callback hands the setter's
			// result back to setupToggleCheckbox.
			m.setupToggleCheckbox("checkbox-wifionly", JobWalkSettings.getUploadSettingsWiFiOnlyEnabled(), (bool newValue) => {
				AnalyticsHelper.TrackScreenEvent("SettingsUI", "checked " + newValue, "wifi only");
				AnalyticsHelper.TrackEventV2(
					"app-settings", 
					"toggle wifi-only",
					AnalyticsEventsHelper.getEventProperties_ToggleAppSettings(newValue),
					true);
				return JobWalkSettings.setUploadSettingsWiFiOnlyEnabled(newValue);
			});

			m.setupToggleCheckbox("checkbox-disableImagePreview", JobWalkSettings.isPreviewDisabled(), (bool newValue) => {
				AnalyticsHelper.TrackScreenEvent("SettingsUI", "checked " + newValue, "Disable image preview");
				AnalyticsHelper.TrackEventV2(
					"app-settings",
					"toggle 360-preview",
					AnalyticsEventsHelper.getEventProperties_ToggleAppSettings(newValue),
					true);
				return JobWalkSettings.setPreviewDisabled(newValue);
			});

			m.setupToggleCheckbox("checkbox-gyro", JobWalkSettings.getGyroModeEnabled(), (bool newValue) => {
				AnalyticsHelper.TrackScreenEvent("SettingsUI", "checked " + newValue, "gyro");
				AnalyticsHelper.TrackEventV2(
					"app-settings",
					"toggle rotate-by-sensors",
					AnalyticsEventsHelper.getEventProperties_ToggleAppSettings(newValue),
					true);
				return JobWalkSettings.setGyroModeEnabled(newValue);
			});

			m.setupToggleCheckbox("checkbox-saveImage", JobWalkSettings.getSave2dEnabled(), (bool newValue) => {
				AnalyticsHelper.TrackScreenEvent("SettingsUI", "checked " + newValue, "save2dImage");
				AnalyticsHelper.TrackEventV2(
					"app-settings",
					"toggle save-to-gallery",
					AnalyticsEventsHelper.getEventProperties_ToggleAppSettings(newValue),
					true);
				return JobWalkSettings.setSave2dEnabled(newValue);
			});

			m.setupToggleCheckbox("checkbox-analytics", JobWalkSettings.getAnalyticsEnabled(), (bool newValue) => {
				AnalyticsHelper.TrackScreenEvent("SettingsUI", "checked " + newValue, "analytics");
				AnalyticsHelper.TrackEventV2(
					"app-settings",
					"toggle analytics",
					AnalyticsEventsHelper.getEventProperties_ToggleAppSettings(newValue),
					true);

				// The setting is stored before tracking is torn down or rebuilt, and the event
				// above is sent while analytics is still on, so switching it off is still
				// reported.
				JobWalkSettings.setEnableAnalytics(newValue);

				if (!newValue)
				{
					// With instance(false) the null-conditional skips the call when no tracker
					// instance is returned.
					AnalyticsHelper.instance(false)?.destroyAnalyticsTracking();
				}
				else
				{
					JobWalkStart.setupAnalyticsManagers();
				}
				
				return true;
			}, null);
			
			m.getTargetComp<Toggle>("checkbox-analytics").gameObject.SetActive(true);

			m.setupToggleCheckbox("checkbox-bgProcessing", JobWalkSettings.getProcessingOnBgEnabled(), (bool newValue) => {
				AnalyticsHelper.TrackEventV2(
					"app-settings",
					"toggle background-processing",
					AnalyticsEventsHelper.getEventProperties_ToggleAppSettings(newValue),
					true);
				return JobWalkSettings.setProcessingOnBgEnabled(newValue);
			});

			var continuousModeToggle = m.getTargetComp<Toggle>("checkbox-continuousMode");
			// This flag is shared between the toggle callback and the async continuation below.
			// When the continuation sets isOn to true, the callback runs again, and the flag makes
			// that second run return the stored value without re-tracking or reopening the
			// warning.
			var onValueChangedTriggeredByHardwareRequirementScreen = false;
			m.setupToggleCheckbox("checkbox-continuousMode", JobWalkSettings.IsContinuousModeEnabled(), (bool newValue) => {
				if (onValueChangedTriggeredByHardwareRequirementScreen)
				{
					onValueChangedTriggeredByHardwareRequirementScreen = false;
					return JobWalkSettings.IsContinuousModeEnabled();
				}
				
				AnalyticsHelper.TrackEventV2(
					"app-settings",
					"toggle continuous-mode",
					AnalyticsEventsHelper.getEventProperties_ToggleAppSettings(newValue),
					true);

				// Switching the mode off needs no hardware check.
				if (!newValue)
				{
					return JobWalkSettings.EnableContinuousMode(newValue);
				}

				if (SystemHelper.isAndroid() || SystemHelper.isRunningInUnityEditor())
				{
					// On Android and in the editor, the warning screen's result is applied later,
					// while the stored value, still unchanged, is returned at once.
					ContinuousModeWarningUis.ShowHardwareRequirementWarningScreenAsync(continuousModeToggle).ContinueWithV2(task =>
					{
						JobWalkSettings.EnableContinuousMode(task.Result);
						onValueChangedTriggeredByHardwareRequirementScreen = task.Result;
						continuousModeToggle.isOn = task.Result;
					}).LogTaskErrors();
					return JobWalkSettings.IsContinuousModeEnabled();
				}
				// On iOS the device check is synchronous: an unsupported phone gets an error
				// screen and the toggle stays off.
				if (SystemHelper.isIos())
				{
					if (!HoloModelExtensions.DeviceCanHandleContinuousMode())
					{
						ContinuousModeWarningUis.ShowPhoneNotCompatibleErrorScreen();
						return false;
					}
					return JobWalkSettings.EnableContinuousMode(newValue);
				}
				
				// Any other platform keeps continuous mode off.
				return false;
			}, (bool newValue) => {
				return ui.saveScreen();
			});

			var uiScaleSlider = m.getTargetComp<Slider>("uiScale");
			// The slider works in percent, so a scale factor of 1.0 shows as 100.
			uiScaleSlider.value = SimpleUiFactory.uiScaleFactor * 100;
			uiScaleSlider.onValueChanged.AddListener((float a) => {
				// A slider value of 0 is ignored by applyUiScaleToAllScreens. The value saved is
				// the one read back from SimpleUiFactory, not the raw slider value.
				applyUiScaleToAllScreens(uiScaleSlider.value / 100f);
				JobWalkSettings.setUiScaleFactor(SimpleUiFactory.uiScaleFactor);
			});


			{
				GameObject wpSizes = m.getTargetComp<GameObject>("waypointSizes");

				//set current index to right item
				var currentSize = JobWalkSettings.getWpSize();
				// Maps the stored size to the order Small, Medium, Large: 0.5 gives 0, 0.9 gives
				// 2, and exactly 0.7 stays 1.
				int currentSizeListIndex = 1;
				if (currentSize < 0.7f)
				{
					currentSizeListIndex = 0;
				}
				if (currentSize > 0.7f)
				{
					currentSizeListIndex = 2;
				}

				wpSizes.aEx_addChild(
					f.newDropdown(
						newWaypointSizeOptions(), 
						currentSizeListIndex)
				);
			}


			{
				GameObject btn = m.getTargetComp<GameObject>("timetravelDuration");

				//set current index to right item
				var currentValue = JobWalkSettings.getTimeTravelDurationInHours();
				// Integer division turns hours into the index of the 5/10/15 list: 5 gives 0, 15
				// gives 2, 12 gives 1, and 0 gives -1.
				int currentSizeListIndex = (currentValue/5) - 1;

				btn.aEx_addChild(
					f.newDropdown(
						dropDownItems: newTimetravelDurationOptions(),
						entryNrToSelect: currentSizeListIndex)
				);
			}

			{
				GameObject btn = m.getTargetComp<GameObject>("languageChangePanel");

				var infos = Tex.availableLanguages();
				var options = new List<Pair<Dropdown.OptionData, Action>>();
				var dropdownControl = new RemoteContr();


				//set current index to right item
				CultureInfo currentLanguage = Tex.GetI18n().currentCulture;
				// IndexOf returns -1 when the current culture is not among the available
				// languages.
				int currentLanguageIndex = infos.IndexOf(currentLanguage);

				foreach (var info in infos)
				{
					// Each option captures its own CultureInfo. If the user cancels the dialog,
					// the dropdown is reset to the culture still in use.
					options.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData(info.NativeName), () => {

						loadLanguage(info, () => {
							dropdownControl.selectEntry(infos.IndexOf(Tex.GetI18n().currentCulture));
						});
					}));
				}
				btn.aEx_addChild(
					f.newDropdown(
						options,
						entryNrToSelect: currentLanguageIndex,
						dropdownControl)
				);
			}

			// The logout flag is refreshed from the live link state each time the screen is built.
			JobWalkSettings.setDropboxLogoutEnabled(DropBoxClientV2.isLinked());
			
			m.setupButton("button-logoutDropBox", (GameObject a) => {
				AnalyticsHelper.TrackScreenEvent("SettingsUI", "logout", "dropbox");
				// After unlinking, the screen is closed and shown again so the logout button and
				// its text are rebuilt.
				DropBoxClientV2.unlinked();
				JobWalkSettings.setDropboxLogoutEnabled(false);
				ui.saveAndCloseScreen();
				ui.show(newSettingsUiScreen(),false);
			});

			// The text stays null and the button inactive unless Dropbox is linked.
			string logoutdbText = null;
			var dblogoutButtonGo = m.getTargetComp<Button>("button-logoutDropBox").gameObject;
			if (JobWalkSettings.getDropboxLogoutEnabled())
			{
				var email = DropBoxClientV2.getEmailAddr();
				email = (email == null || email.isNullOrEmpty()) ? "" : "(" + email + ")";

				logoutdbText = Tex.t("Logout from Dropbox\n{0}", email);
				dblogoutButtonGo.SetActive(true);
			}
			m.setupText("text-logoutDropBox", logoutdbText);

			// This handler only records the event and rebuilds the screen; its text is always set
			// from null.
			m.setupButton("button-logoutGDrive", (GameObject a) => {
				AnalyticsHelper.TrackScreenEvent("SettingsUI", "logout", "GoogleDrive");
				ui.saveAndCloseScreen();
				ui.show(newSettingsUiScreen(),false);
			});
			string logoutGdriveText = null;
			var gdLogoutButtonGo = m.getTargetComp<Button>("button-logoutGDrive").gameObject;
			m.setupText("text-logoutGDrive", logoutGdriveText);

			// The back or cancel action saves the screen and returns true.
			target.AddComponent<OnCancelListener>().onCancel = () => 
			{
                ui.saveScreen();
				return true;
			};

			// Version and system info sit in a try block, so an exception here is only logged and
			// the rest of the screen stays built.
			try
			{
				var ver = UnityEngine.Application.version;
				m.setupText("text-appVersion", Tex.t("JobWalk App version installed: {0}", ver));

				// Gives text like "DPI=320 (1080x1920)/ " followed by the current resolution.
				var dpiInfo = ("DPI=" + ScreenV2.dpi + " ("+ScreenV2.width + "x" + ScreenV2.height + ")");
				dpiInfo = dpiInfo + "/ " + Screen.currentResolution;
				m.setupText("text-sysInfo", Tex.t("System Info: {0}", dpiInfo));
			}
			catch (Exception e)
			{
				Log.e(e);
			}
		}
		
		/// <summary>
		/// Options must stay in the 5/10/15 order that the index formula in newSettingsScreen
		/// relies on.
		/// </summary>
		static List<Pair<Dropdown.OptionData,Action>> newTimetravelDurationOptions()
		{
			var options = new List<Pair<Dropdown.OptionData, Action>>();


			options.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData(Tex.t("5 hours")), 
				() => {
						AnalyticsHelper.TrackEventV2(
							"app-settings",
							"change timetravel-duration",
							AnalyticsEventsHelper.getEventProperties("value", 5),
							false);
						JobWalkSettings.setTimeTravelDurationInHours(5);
				}));

			options.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData(Tex.t("10 hours")),
				() => {
						AnalyticsHelper.TrackEventV2(
							"app-settings",
							"change timetravel-duration",
							AnalyticsEventsHelper.getEventProperties("value", 10),
							false);
						JobWalkSettings.setTimeTravelDurationInHours(10);
				}));

			options.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData(Tex.t("15 hours")),
			() => {
							AnalyticsHelper.TrackEventV2(
								"app-settings",
								"change timetravel-duration",
								AnalyticsEventsHelper.getEventProperties("value", 15),
								false);
							JobWalkSettings.setTimeTravelDurationInHours(15);
			}));

			return options;
		}

		/// <summary>
		/// onCancel runs only for the Cancel button. Restart tracks the ISO language code, then
		/// switches the language.
		/// </summary>
		static void loadLanguage(CultureInfo info, Action onCancel)
		{
			{

				DialogBoxOverlayV2.showWithTwoOptions(
					title: Tex.t("Change language?"),
					message: Tex.t("Please restart the app to change the language"),
					positiveText: Tex.t("Restart"),
					positiveAction: () => {
						var properties = AnalyticsEventsHelper.getEventProperties("value", info.TwoLetterISOLanguageName);
						AnalyticsHelper.TrackEventV2(
								"app-settings",
								"change language",
								properties,
								false);
						switchLanguage(info).LogTaskErrors();
					},
					negativeText: Tex.t("Cancel"),
					negativeAction: onCancel);
			}
		}

		/// <summary>
		/// Waits for the locale to be set and queues the change broadcast on the main thread. It
		/// then calls Application.Quit, which has no effect in the Unity editor.
		/// </summary>
		static async Task switchLanguage(CultureInfo info)
		{
			await Tex.GetI18n().SetLocale(info.Name);
			MainThread.InvokeAsync(() =>
			{
				EventBus.Broadcast(Tex.LANGUAGE_DID_CHANGE);
			});
			Application.Quit();
		}

		/// <summary>
		/// Unzips into the projects folder and expects the project folder to be named after the zip
		/// file without its extension.
		/// </summary>
		static void onZipFilePicked(FileX zipFile, SimpleUiScreen ui)
		{
			{
				ZipHelperV2.unzipAsync(zipFile, LoadProjectExtension.getHoloProjectsFolder(),
					new FutureCallback<FileX>(ftr => 
					{
						// Progress runs in steps labelled 1.5/3, 2/3 and 3/3. Each is shown at 0
						// and then at 100, and the early returns still report the current step at
						// 100.
						ProgressScreen.showProgress("start loading json", 0,true, 
							Tex.t("start loading json 1.5/3"), 600000);
						var projFolder = LoadProjectExtension.getHoloProjectsFolder().getChild(zipFile.GetFileNameWithoutExtension());
						FileX json = projFolder.getChild("slides.json");
						// A missing slides.json ends the import silently once the step is shown as
						// done.
						if (json == null)
						{
							ProgressScreen.showProgress("start loading json", 100, true,
								Tex.t("start loading json 1.5/3"), 600000);
							return;
						}
						// A file that fails to parse logs the folder and stops before any slide is
						// changed.
						var sc = json.loadJsonFile<SlideContainer>();
						if (sc == null)
						{
							Log.e("##4 projFolder="+ projFolder + " sc == null");
							ProgressScreen.showProgress("start loading json", 100, true,
								Tex.t("start loading json 1.5/3"), 600000);
							return;
						}
						ProgressScreen.showProgress("start loading json", 100, true,
								Tex.t("start loading json 1.5/3"), 600000);

						ProgressScreen.showProgress("collect not uploaded slides", 0, true,
								Tex.t("collect not uploaded slides 2/3"), 600000);

						var counter = 0;
						var notUploadedSlides = new List<Slide>();
						var slideCounter = 0;
						// The walker visits every element. Only slides whose markerV3 has a
						// non-null local360PhotosToUpload are collected.
						VisitorSlideContainerWalker.visit(sc, (elem) => {
							if (elem is Slide slide)
							{
								++slideCounter;
								if(slide.markerV3 != null && slide.markerV3.local360PhotosToUpload != null) //only replace img1x1#, imgFull# placeholder
								{
									notUploadedSlides.Add(slide);
									++counter;
								}
							}
							return true;
						}, true);

						ProgressScreen.showProgress("collect not uploaded slides", 100, true,
								Tex.t("collect not uploaded slides 2/3"), 600000);

						// With no such slides, the import stops after step 2/3 and writes nothing.
						if (counter == 0)
						{
							Log.e("##5 nothing to do!");
							return;
						}

						ProgressScreen.showProgress("start replacement", 0, true,
								Tex.t("start replacement 3/3"), 600000);
						// The img1x1.jpg and imgFull.jpg files in the project folder are passed to
						// the replacer along with the collected slides.
						var img1x1File = projFolder.getChild("img1x1.jpg");
						var imgFullFile = projFolder.getChild("imgFull.jpg");

						LocalSourcePathReplacer.replaceNotUploadedSlideFiles(
							projFolder, imgFullFile, img1x1File,
							sc, notUploadedSlides);
						// The container changed by the replacer is written back over slides.json
						// by a method that also keeps backups.
						sc.saveSlideJsonFileWithBackups(json);
						ProgressScreen.showProgress("start replacement", 100, true,
								Tex.t("start replacement 3/3"), 600000);
					}));
			}
		}

		/// <summary>
		/// Called with the saved factor on load and by the slider; values at or below zero leave
		/// the current scale as it is.
		/// </summary>
		public static void applyUiScaleToAllScreens(float loadedUiScale)
		{
			//on initial load: apply size
			if (loadedUiScale > 0)
			{
				SimpleUiFactory.rescaleUI(loadedUiScale);
			}
		}

		/// <summary>
		/// The order Small, Medium, Large must match the index chosen in newSettingsScreen from the
		/// stored size.
		/// </summary>
		private static List<Pair<Dropdown.OptionData, Action>> newWaypointSizeOptions()
		{
			var options = new List<Pair<Dropdown.OptionData, Action>>();
			
			options.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData(Tex.t("Small")), 
				() => 
				{
					AnalyticsHelper.TrackEventV2(
						"app-settings",
						"change icon-size",
						AnalyticsEventsHelper.getEventProperties_ChangeIconSize("small"),
						true);
					JobWalkSettings.setWpSizeSmall();
				}));

			options.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData(Tex.t("Medium")), 
				() => 
				{
					AnalyticsHelper.TrackEventV2(
						"app-settings",
						"change icon-size",
						AnalyticsEventsHelper.getEventProperties_ChangeIconSize("medium"),
						true);
					JobWalkSettings.setWpSizeMedium();
				}));

			options.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData(Tex.t("Large")), 
				() => 
				{
					AnalyticsHelper.TrackEventV2(
						"app-settings",
						"change icon-size",
						AnalyticsEventsHelper.getEventProperties_ChangeIconSize("large"),
						true);
					JobWalkSettings.setWpSizeLarge();
				}));
			
			return options;
		}
	}
}
