/*
 * Supplies the JobWalk-specific behaviour behind the holo details screen: download cancellation
 * under the WiFi-only setting, settings toggles, merge-and-upload of a project, the floorplan
 * chooser and the time-travel floorplan HUD. Most methods pass straight through to
 * JobWalkSettings, the upload helpers or the screen's show call. The async methods await each step
 * in order, so a failure reaches the caller.
 */
using System.Threading.Tasks;
using ZentaFen.Controller;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Log = RenraVo.SimpleUi.Util.Log;
using CaldaDor.DataModel;
using GalroLia;

namespace UcJobWalk {
  public class JWHoloDetailsScreenController : MonoBehaviour, HoloDetailsScreenController {
    private JWHoloDetailsScreenController() : base() { }

    public void AddEventListenerOnDownloadClicked(Project holo) {
      // The listener is registered only if the WiFi-only setting is on when the download is
      // clicked.
      if (JobWalkSettings.getUploadSettingsWiFiOnlyEnabled()) {
        HoloUploadHelper.addEventListenerOnInetChangedOnDataMode(holo, () => {
          // With no helper instance the cancel is skipped, but a holo that is still downloading is
          // still marked with the error.
          HoloUploadHelper.instance()?.cancelDownloadQueue(holo, false);
          if (holo.isStatusDownloading()) {
            holo.setStatusToDownloadError(
              Tex.t(
                "Download cancelled.\nJWA is using mobile carrier network.\nPlease connect to internet via WiFi or disable \"Upload/Download via WiFi only\" in JWA's settings."
              )
            );
          }
        });
      }
    }

    public bool allowEditProject() {
      return true;
    }


    public void enableLogoutSettingsIfNeeded() {
      if (!JobWalkSettings.getLogoutEnabled()) {
        JobWalkSettings.setLogoutEnabled(true);
      }
    }

    public bool isDownloadLayoutOnlyEnabled() {
      return JobWalkSettings.isDownloadLayoutOnlyEnabled();
    }

    public void OnAddSheetButtonClicked(SimpleUiScreen ui, Project holo, SlideContainer slideContainer) {
      ui.show(new ChooseFloorplanUIV2(holo));
    }

    public async Task OnMergeButtonClicked(Project holo) {
      // The remote properties must arrive before merging. A null response or null data stops here
      // with an exception naming the holo, so the merge never runs.
      var response = await HoloUploadLogicV3.uploadProjectProperties(holo);
      if (response?.data == null) {
        throw new System.Exception("Can't retrieve remote holo project: " + holo);
      }

      await UploadHoloV3.doMergeLogicAndUpload(holo, response);
    }

    public void onOpenProjectClicked(SimpleUiScreen ui, Project holo) {
    }

    public async Task uploadProject() {
      await TourSyncHelper.uploadWhenInternetAvailableV2();
    }

    public void ShowFloorplan(SimpleUiScreen ui, Project holo, SlideContainer slideContainer,
      Slide currentFloorplanSlide, double maxTimeTravelIntervalInH) {
      // The floorplan manager is switched to time-travel mode with the allowed interval before the
      // HUD is created, so the mode is already set when the HUD is shown.
      FloorplanManagerV2.instance()
        .setMode(FloorplanManagerV2.Mode.timetravel, maxTimeTravelIntervalInH);
      ui.show(new UcJobWalk.UI.JwaFloorplanHudV3(holo, slideContainer, currentFloorplanSlide));
    }
  }
}
