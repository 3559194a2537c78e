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
        active
    }
}
