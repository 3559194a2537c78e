namespace UcHoloplayer.DataModel
{
    /// <summary>
    /// Sync state of a local project, shown in the project lists and checked by
    /// ProjectStatusManager.validateTransition.
    /// </summary>
    public enum HoloStatus
    {
        TOUR_STATUS_INIT,
        TOUR_STATUS_COPYING,
        PENDING_UPLOAD,
        TOUR_STATUS_UPLOADING,
        TOUR_STATUS_FINISHED,
        Synced,
        HasOnlineChanges,
        Downloading,
        PendingDownload,
        IsNotFullyDownloaded,
        UPLOAD_FAILURE,
        Merging,
        PendingMerge,
        TOUR_STATUS_DOWNLOAD_FAILED,
        TOUR_STATUS_UPDATE_FAILED,
        Stopped,
        FINISHED,
        MergeConflict,
        active,
        // States the plugin uploader and the admin tool set and list. UPLOADING is another
        // name of SYNCING: the upload saves SYNCING before it starts, its pending list reads UPLOADING.
        Inactive,
        Idle,
        IMPORTED,
        SYNCING,
        DownloadError,
        UPDATE_PENDING,
        UPLOADING = SYNCING,
        UPDATING = UPDATE_PENDING + 2, // keeps its number, as the project files store numbers
        WAITING,
        ASSETS_DOWNLOADING,
        SLIDENDOES_DOWNLOADED,
        // States the app sets and lists; the first four are other names of states above.
        pendingUpload = PENDING_UPLOAD,
        pending_upload = PENDING_UPLOAD,
        pendingMerge = PendingMerge,
        UploadingFailed = UPLOAD_FAILURE,
        UnsynchedChanges = SLIDENDOES_DOWNLOADED + 1,
        preparing,
        ready,
        RECORDED,
        dirty,
        pendingMergeError,
        offline,
        pendingSave,
        LOCAL,
        READY_FOR_INITIAL_UPLOAD,
        CREATED,
        READY_TO_UPLOAD,
        IN_PROGRESS
    }
}
