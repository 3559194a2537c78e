/*
 * Declares plain argument objects for remote file operations, each a set of public fields named in
 * lowercase with underscores, plus enums for download type, thumbnail format and size, and upload
 * mode. No type here has methods or logic; callers fill the fields directly.
 */
using UnityEngine;



namespace Boxit2.Requests
{
    public class CreateFolderArg
    {
        public string path;
    }

    public class DeleteArg
    {
        public string path;
    }

    public class DownloadArg
    {
        public string path;
    }

    public class GetCopyReferenceArg
    {
        public string path;
    }

    public class GetMetadataArg
    {
        public string path;
        public bool include_media_info;
        public bool include_deleted;
        public bool include_has_explicit_shared_members;
    }

    public class GetTemporaryLinkArg
    {
        public string path;
    }

    public class RelocationArg
    {
        public string from_path;
        public string to_path;
    }

    public class GetListFolderArg
    {
        public string path;
        public bool recursive;
        public bool include_media_info;
        public bool include_deleted;
        public bool include_has_explicit_shared_members;
    }

    public class SaveCopyReferenceArg
    {
        public string copy_reference;
        public string path;
    }

    public class ThumbnailArg
    {
        public string path;
        public ThumbnailFormatEnum format;
        public ThumbnailSizeEnum size;
    }

    /// <summary>
    /// mode and client_modified are held as plain strings rather than as an UploadModeEnum or a
    /// DateTime.
    /// </summary>
    public class UploadArg
    {
        public string path;
        public string mode;
        public bool autorename;
        public string client_modified;
        public bool mute;
    }
    public enum DownloadTypeEnum { Path, Id, Rev }

    public enum ThumbnailFormatEnum { jpeg, png }

    /// <summary>
    /// Each size names width then height, so w640h480 is 640 wide by 480 high.
    /// </summary>
    public enum ThumbnailSizeEnum { w32h32, w64h64, w128h128, w640h480, w1024h768 }

    public enum UploadModeEnum { add, overwrite, update};
}
