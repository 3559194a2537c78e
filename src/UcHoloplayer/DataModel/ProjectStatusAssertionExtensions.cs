/*
 * Guards project status changes by checking a requested status against the current one. It throws
 * on the one forbidden transition. It logs when a download-type status would replace a status that
 * shows unsent local work, or when the upload is unfinished. It throws DataLossPreventionException
 * only when the loaded slide container still has assets that are not uploaded.
 */
using ZentaFen;
using System;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;

namespace UcHoloplayer.DataModel
{
  public static class ProjectStatusAssertionExtensions
  {
    public static void assertStatusTransitionV2(this Project self, HoloStatus newStatus)
    {
      if(isForbiddenTransition(self.status, newStatus)) 
        throw Log.e("Forbidden transition from " + self.status + " to " + newStatus + " for project=" + self);

      // After each tour ready; check(!) all slides for "allAssetsUploaded"
      if (newStatusCouldCauseDataLoss(newStatus)) {
        // Only the three download-related statuses reach these checks. The first two checks only
        // log, so the call can still succeed.
        HoloStatus currentStatus = self.status;
        if (isCurrentStatusIndicatingOpenLocalChanges(currentStatus)) {
          Log.e("CurrentStatus=" + currentStatus + " of project overwritten by newStatus=" + newStatus);
        }
        if (!self.isProjectUploadFullyFinished(true)) {
          Log.e("data loss prevention: project " + self + " upload not fully finished (currentStatus=" +
                currentStatus + ") but trying to set status to " + newStatus);
        }

        // The asset check runs only when the slide container is already loaded, so an unloaded
        // project passes even with pending assets.
        if (self.isSlideContainerLoaded()) {
          SlideContainer sc = self.getSlideContainer();
          if (sc != null && !sc.allAssetsUploaded(true)) {
            throw new DataLossPreventionException(self, self.status, newStatus);
          }
        }
      }
    }

    private static bool newStatusCouldCauseDataLoss(HoloStatus s) {
      switch (s) {
        case HoloStatus.HasOnlineChanges:
        case HoloStatus.PendingDownload:
        case HoloStatus.Downloading:
          return true;
      }
      return false;
    }

    private static bool isCurrentStatusIndicatingOpenLocalChanges(HoloStatus s) {
      return s == HoloStatus.PENDING_UPLOAD || s == HoloStatus.UPLOAD_FAILURE ||
             s == HoloStatus.TOUR_STATUS_UPLOADING || s == HoloStatus.TOUR_STATUS_COPYING;
    }

    /// <summary>
    /// Only the change from TOUR_STATUS_UPLOADING to PENDING_UPLOAD is refused. Every other pair
    /// passes, including a status set to itself.
    /// </summary>
    private static bool isForbiddenTransition(HoloStatus from, HoloStatus to) {
      if (from == HoloStatus.TOUR_STATUS_UPLOADING && to == HoloStatus.PENDING_UPLOAD)
        return true;
      
      return false;
    }
  }

  public class DataLossPreventionException : Exception {
    public Project project;
    public HoloStatus oldStatus;
    public HoloStatus newStatus;

    /// <summary>
    /// The constructor logs its own message, so each creation is logged even if the exception is
    /// later caught.
    /// </summary>
    public DataLossPreventionException(Project project, HoloStatus oldStatus, HoloStatus newStatus) {
      this.project = project;
      this.oldStatus = oldStatus;
      this.newStatus = newStatus;
      Log.e(this + "");
    }

    public override string ToString() {
      return "data loss prevention: not all assets uploaded but trying to set status of proj:" + project +
             " from " + oldStatus + " to => " + newStatus;
    }
  }
}
