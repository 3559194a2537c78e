using System;
using System.Diagnostics;
using System.Threading.Tasks;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;
using ZentaFen;

namespace UcHoloplayer.DataModel
{
    /// <summary>
    /// Reading and changing a project's sync status. A change is checked
    /// (assertStatusTransitionV2, ProjectStatusManager.validateTransition), saved to
    /// projectDescr.json and announced with the "Update project status" event.
    /// </summary>
    public static class ProjectStatusExtensions
    {
        public static void setStatus(this Project self, HoloStatus newStatus, string message = null, StackTrace stackTrace = null)
        {
            self.assertStatusTransitionV2(newStatus);
            ProjectStatusManager.validateTransition(self.status, newStatus, stackTrace ?? new StackTrace());
            self.status = newStatus;
            self.saveToJson();
            self.setStatusMessageInUi(message);
        }

        /// <summary>
        /// Shows message as the project's status text; without a message the status's own text.
        /// </summary>
        public static void setStatusMessageInUi(this Project self, string message)
        {
            MainThread.InvokeAsync(() => EventBus.Broadcast(Project.EVENT_UPDATE_STATUS, self,
                message.isNullOrEmpty() ? self.getSubtext() : message));
        }

        public static void setStatusToSynced(this Project self, string message = null)
        {
            self.setStatus(HoloStatus.Synced, message);
        }

        public static void setStatusToUploadError(this Project self, string message)
        {
            self.setStatus(HoloStatus.UPLOAD_FAILURE, message);
        }

        public static void setStatusToDownloadError(this Project self, string message)
        {
            self.setStatus(HoloStatus.IsNotFullyDownloaded, message);
        }

        public static bool isStatusSynced(this Project self)
        {
            return self.status == HoloStatus.Synced;
        }

        public static bool isStatusUploading(this Project self)
        {
            return self.status == HoloStatus.TOUR_STATUS_UPLOADING;
        }

        public static bool isStatusDownloading(this Project self)
        {
            return self.status == HoloStatus.Downloading;
        }

        public static bool isStatusMerging(this Project self)
        {
            return self.status == HoloStatus.Merging;
        }

        public static bool isStatusPendingUpload(this Project self)
        {
            return self.status == HoloStatus.PENDING_UPLOAD;
        }

        public static bool isStatusPendingMerge(this Project self)
        {
            return self.status == HoloStatus.PendingMerge;
        }

        public static bool isStatusUploadErr(this Project self)
        {
            return self.status == HoloStatus.UPLOAD_FAILURE;
        }

        /// <summary>
        /// Online changes, a pending or a failed download: the project must be downloaded first.
        /// </summary>
        public static bool isStatusNeedToDownload(this Project self)
        {
            return self.status == HoloStatus.HasOnlineChanges || self.status == HoloStatus.PendingDownload ||
                   self.status == HoloStatus.IsNotFullyDownloaded;
        }

        /// <summary>
        /// A project may be edited unless it is being uploaded, downloaded or merged, waits for a
        /// merge or must be downloaded first.
        /// </summary>
        public static bool isStatusEditable(this Project self)
        {
            return !self.isStatusUploading() && !self.isStatusDownloading() && !self.isStatusMerging() &&
                   !self.isStatusPendingMerge() && !self.isStatusNeedToDownload();
        }

        /// <summary>
        /// Statuses that stand for local changes not uploaded yet.
        /// </summary>
        public static bool isStatusWhereLocalChangesPossible(this Project self)
        {
            return self.status == HoloStatus.TOUR_STATUS_INIT || self.status == HoloStatus.PENDING_UPLOAD ||
                   self.status == HoloStatus.UPLOAD_FAILURE || self.status == HoloStatus.pendingSave;
        }

        /// <summary>
        /// Local changes not uploaded yet: a status where they are possible, or one that marks them.
        /// </summary>
        public static bool hasUnsyncedChanges(this Project self)
        {
            return self.isStatusWhereLocalChangesPossible() || self.status == HoloStatus.UnsynchedChanges ||
                   self.status == HoloStatus.dirty;
        }

        /// <summary>
        /// After a local change: saves the slide container and marks a synced or pending-save project
        /// as having local changes. onSaved gets true when the project was saved.
        /// </summary>
        public static void updateStatus(this SlideContainer self, Project proj, Action<bool> onSaved = null, StackTrace stackTrace = null)
        {
            HoloManagerExtensions.saveToJson(self, proj);
            if (proj.isStatusSynced() || proj.status == HoloStatus.pendingSave)
            {
                proj.setStatus(HoloStatus.TOUR_STATUS_INIT, null, stackTrace);
            }
            proj.saveToJson(onSaved);
        }

        public static Task<bool> updateStatusV2(this SlideContainer self, Project project)
        {
            var saved = new TaskCompletionSource<bool>();
            // Written now, not by the delayed save: callers may drop the container once this ends,
            // before a delayed save would run.
            self.saveSlideJsonFileWithBackups(project.getSlideContainerFileUnzipped());
            if (project.isStatusSynced() || project.status == HoloStatus.pendingSave)
            {
                project.setStatus(HoloStatus.TOUR_STATUS_INIT);
            }
            project.saveToJson(success => saved.SetResult(success));
            return saved.Task;
        }
    }
}
