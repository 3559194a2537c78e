/*
 * Builds list rows for a project's floorplan sheets, each showing a thumbnail, sheet name,
 * last-modified time and a location-marker badge, and opening the sheet in time-travel mode when
 * tapped. ProjectFloorplanItem pairs a project with a sheet, checks that the sheet is a usable
 * floorplan, and either hands it to the details screen or shows an error dialog.
 * SheetMetaDataManager keeps last-opened timestamps per sheet id for the current project, updated
 * on the sheet-opened event and stored as JSON in PlayerPrefs. setProject must run before any
 * event or lookup, because the static dictionary stays null until then.
 */
using System;
using System.Collections.Generic;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using ZentaFen;
using ZentaFen.BusinessLogic;
using ZentaFen.Controller;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UnityEngine;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using Util = RenraVo.SimpleUi.Util;

namespace UcJobWalk.UI {
	public class QuickAccessItemJwa : ListUiItem<ProjectFloorplanItem> {
		const String prefabName = "QuickAccessItem";

		/// <summary>
		/// A null reusableObj means no recycled row is available, so the prefab is loaded;
		/// otherwise the recycled object is refilled in place.
		/// </summary>
		public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, ProjectFloorplanItem item) {
			if (reusableObj == null) {
				reusableObj = Util.IO.loadPrefab(prefabName);
			}
			setupData(reusableObj, ui, item);
			return reusableObj;
		}
		void setupData(GameObject reusableObj, SimpleUiScreen ui, ProjectFloorplanItem item) {
			UiInjectionLinkMap w = reusableObj.createUiInjectionLinkMap();
			w.getTargetComp<UnityEngine.UI.Image>("ImageBg")
				.loadImageThumbnail(item.getFloorplan().floorplanDetails.getFloorplanToShow(item.getProject().getProjectFolder()));

			w.setupButton("button-main", (a) => item.openFloorplanView(ui));
			w.setupText("text-sheet-name", item.getFloorplan().slideName);
			// A timestamp of 0 counts as "no date" and shows an empty string instead of a
			// formatted time.
			var lastModified = item.getFloorplan().GetLatestTimestamp() == 0 ? "" : item.getFloorplan().GetLatestTimestamp().toReadableDateTimeString("MMM dd, yyyy HH:mm");
			w.setupText("text-sheet-modifiedAt", lastModified);
			int locationMarkerSum = item.getFloorplan().getLocationMarkerSum();
			w.setupText("notification-number", locationMarkerSum + "");
			// The badge text is always set, but its icon is shown only when the sum is above 0; a
			// sum of 0 hides it.
			w.getTargetComp<GameObject>("notification-icon").aEx_SetActive(locationMarkerSum > 0);
		}
		/// <summary>
		/// Clears the thumbnail and hides the badge icon so a recycled row does not keep the
		/// previous item's values.
		/// </summary>
		public void prepareForReuse(GameObject reusableObj) {
			UiInjectionLinkMap w = reusableObj.createUiInjectionLinkMap();
			w.getTargetComp<UnityEngine.UI.Image>("ImageBg").sprite = null;
			w.getTargetComp<GameObject>("notification-icon").aEx_SetActive(false);
		}

	}

	public class ProjectFloorplanItem {
		CaldaDor.DataModel.Project project;
		Slide floorplan;

		public ProjectFloorplanItem(CaldaDor.DataModel.Project holo, Slide floorplan) {
			project = holo;
			this.floorplan = floorplan;
		}

		public Slide getFloorplan() {
			return this.floorplan;
		}

		public CaldaDor.DataModel.Project getProject() {
			return project;
		}

		public void openInEditMode(SimpleUiScreen mainUi) {
			if (isValidFloorplanSlide(floorplan)) {
				var detailsController = IoC.inject<HoloDetailsScreenController>(this, true);
				detailsController.ShowFloorplan(mainUi, getProject(), getProject().getSlideContainer() , floorplan, 0);
			} else {
				showErrorFloorplanNotValid(mainUi, getProject());
			}
		}

		/// <summary>
		/// A non-floorplan sheet fails, and a sheet without hotspots passes. A sheet with hotspots
		/// passes only if it has slide nodes, so 3 hotspots and 0 nodes fails.
		/// </summary>
		static bool isValidFloorplanSlide (Slide floorplan) {
			if (!floorplan.isFloorplanSlide()) return false;
			if (floorplan.floorplanDetails.hotspotsV2.isNullOrEmpty()) return true;

			bool isValid = true;
			if (!floorplan.floorplanDetails.hotspotsV2.isNullOrEmpty()) {
				isValid = floorplan.slideNodesCount() > 0;
			}
			
			return isValid;
		}

		public void openFloorplanView(SimpleUiScreen ui) {
			// If the nodes are not loaded, a V2 node loader is registered on the project. If
			// slideNodesV2 is still null afterwards, the loader provider is unregistered again.
			if (!floorplan.hasLoadedSlideNodes()) {
				project.registerSlideNodesLoaderProviderV2();
			}
			if (floorplan.slideNodesV2 == null) {
				project.unregisterSlideNodesLoaderProvider();
			}

			openInTimeTravelMode(this, ui);
		}


		static void openInTimeTravelMode(ProjectFloorplanItem self, SimpleUiScreen ui) {
			var holo = self.getProject();
			// A project whose status is not editable is not opened; the state is logged and the
			// user is asked to download the project.
			if (!holo.isStatusEditable()) {
				Log.e("OnTimeTravelButtonClicked for project: " + holo + ", status: " + holo.status);

				Toast.show(Tex.t("Your project has unsynced changes.\nPlease hit \"DOWNLOAD PROJECT\" to sync your project and start editing again"));
			} else {
				if (isValidFloorplanSlide(self.getFloorplan())) {
					IoC.inject<HoloDetailsScreenController>(holo, true).enableLogoutSettingsIfNeeded();
					ProjectDetails.showFloorplanInTimetravelMode(ui, holo, holo.getSlideContainer(), self.getFloorplan(),
						JobWalkSettings.getTimeTravelDurationInHours());
				} else {
					showErrorFloorplanNotValid(ui, holo);
				}
			}
		}

		static void showErrorFloorplanNotValid(SimpleUiScreen ui, CaldaDor.DataModel.Project proj) {
			// Choosing "Contact support" starts sending a debug code without awaiting it, and only
			// errors are logged. CLOSE just dismisses the dialog.
			RenraVo.SimpleUi.UI.Helper.DialogBoxOverlayV2.showWithTwoOptions(
				Tex.t("Problem with the sheet"),
				Tex.t("Can't open the sheet. Please contact {0} for further information.", UcHoloplayer.Constants.supportEmail),
				Tex.t("Contact support"), () => {
					RenraVo.SimpleUi.TaskExtensions.LogTaskErrors(ProjectDetails.sendDebugCode(ui, proj));
				},
				Tex.t("CLOSE"), () => { });

		}

	}

	public class SheetMetaDataManager : MonoBehaviour {

		internal const string SHEETS_BY_LAST_OPENED = "SheetsByLastOpened";
		internal const string EVENT_SHEET_OPENED = "EventSheetOpened";

		static string projectString;
		private static Dictionary<string, SheetMetaData> localSheetMetaData;

		internal static SheetMetaDataManager getInstance(object requester) {
			return IoC.injectComp<SheetMetaDataManager>(requester, true); //singleton
		}


		void OnEnable() {
			// The listener is registered with this component as owner each time it is enabled.
			EventBus.AddEventListener<Slide>(this, EVENT_SHEET_OPENED, (Slide sheet) =>
			{
				OnSheetChanged(sheet);
			});
		}

		void OnSheetChanged(Slide sheet) {
			// Overwrites any earlier entry for the same sheet id with the current UTC Unix time,
			// then writes the whole dictionary back.
			localSheetMetaData[sheet.sId.ToString()] = new SheetMetaData(DateTime.UtcNow.toUnixTimestamp());

			var serializedData = JsonHelper.newDefaultWriter().Write(localSheetMetaData);
			PlayerPrefs.SetString(SHEETS_BY_LAST_OPENED + projectString, serializedData);
		}

		internal void setProject(CaldaDor.DataModel.Project holo) {
			// The PlayerPrefs key is SHEETS_BY_LAST_OPENED plus "on Project " and the project's
			// string form, so each project gets its own stored map.
			projectString = "on Project " + holo;

			var serializedData = PlayerPrefs.GetString(SHEETS_BY_LAST_OPENED + projectString);

			// A missing or empty stored value starts a fresh, empty map.
			if (!serializedData.isNullOrEmpty())
				localSheetMetaData = JsonHelper.newDefaultReader().Read<Dictionary<string, SheetMetaData>>(serializedData);
			else
				localSheetMetaData = new  Dictionary<string, SheetMetaData>();
		}

		/// <summary>
		/// Returns 0 for sheets with no recorded open in the current project.
		/// </summary>
		internal long getLastOpenedTime(Slide slide) {
			String sheetId = slide.sId.ToString();
			if (localSheetMetaData.ContainsKey(sheetId))
				return localSheetMetaData[sheetId].lastOpened;
			return 0;
		}
	}

	class SheetMetaData {
		public long lastOpened;

		public SheetMetaData(long lastOpened_) {
			lastOpened = lastOpened_;
		}
	}

}
