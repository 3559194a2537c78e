/*
 * Defines the response shapes for remote file results, with Metadata and its nested types marked
 * Serializable so JsonUtility can read and write them as nested fields. The result classes and
 * Metadata override ToString to print indented JSON in which the field tag appears as ".tag", a
 * key no C# field can be named. ServerLocalTime parses server_modified on each read.
 */
using System;
using UnityEngine;

namespace Boxit2.Responses
{
    public class GetCopyReferenceResult
    {
        public Metadata metadata;
        public string copy_reference;
        public string expires;
        public override string ToString()
        {
            // ToJson(this, true) indents the output, then Replace adds the leading dot, so "tag":
            // "file" becomes ".tag": "file".
            return JsonUtility.ToJson(this,true).Replace ("tag", ".tag");
        }
    }

    public class GetTemporaryLinkResult
    {
        public Metadata metadata;
        public string link;
        public override string ToString()
        {
            return JsonUtility.ToJson(this, true).Replace("tag", ".tag");
        }
    }

    [System.Serializable]
    public class Metadata
    {
        /// <summary>
        /// Parsed afresh on every get; DateTime.Parse throws on a null or unreadable
        /// server_modified, and a value ending in Z comes back converted to local time.
        /// </summary>
        public DateTime ServerLocalTime { get { return DateTime.Parse(server_modified); } }
        public string tag;
        public string name;
        public string id;
        public string client_modified;
        public string server_modified;
        public string rev;
        public int size;
        public string path_lower;
        public string path_display;
        public string shared_folder_id;
        public MediaInfo media_info;
        public FileSharingInfo sharing_info;
        public PropertyGroup[] property_groups;
        public bool has_explicit_shared_members;

        public override string ToString()
        {
            return JsonUtility.ToJson(this, true).Replace("tag", ".tag");
        }
    }

    /// <summary>
    /// Without [Serializable], JsonUtility would skip fields of this type inside Metadata, leaving
    /// media_info unfilled.
    /// </summary>
    [System.Serializable]
    public class MediaInfo
    {
        public bool pending;
        public MediaMetadata metadata;
    }

    [System.Serializable]
    public class MediaMetadata
    {
        public PhotoMetadata photo;
        public VideoMetadata video;
    }

    [System.Serializable]
    public class PhotoMetadata
    {
        public Dimensions dimensions;
        public GpsCoordinates location;
        public string time_taken;
    }

    [System.Serializable]
    public class VideoMetadata
    {
        public Dimensions dimensions;
        public GpsCoordinates location;
        public string time_taken;
        public ulong duration;
    }

    [System.Serializable]
    public class Dimensions
    {
        public ulong height;
        public ulong width;
    }

    [System.Serializable]
    public class GpsCoordinates
    {
        public double latitude;
        public double longitude;
    }

    [System.Serializable]
    public class FileSharingInfo
    {
        public bool read_only;
        public string parent_shared_folder_id;
        public string modified_by;
    }

    [System.Serializable]
    public class PropertyGroup
    {
        public string template_id;
        public PropertyField[] fields;
    }

    [System.Serializable]
    public class PropertyField
    {
        public string name;
        public string value;
    }

    public class SaveCopyReferenceResult
    {
        public Metadata metadata;
        public override string ToString()
        {
            return JsonUtility.ToJson(this, true).Replace("tag", ".tag");
        }
    }
    /// <summary>
    /// Holds an access token and account id and, unlike the result classes, has no ToString
    /// override.
    /// </summary>
    public class Token
    {
        public string access_token;
        public string account_id;
    }
}
