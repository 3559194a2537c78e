/*
 * Plain property bags for camera file listings and capture results. ListEntry and
 * ListEntryInstaOsc each describe one file. CameraCaptureResult groups ListEntryInstaOsc items
 * with a URL, a video length and a start time. FileListEntryModel keeps a smaller set of fields
 * under PascalCase names. None of the classes has logic or a constructor, so every property stays
 * at its type's default (null, 0 or false) until it is set.
 */
using System.Collections.Generic;

namespace UcJobWalk.Osc.OscV2
{

    public class ListEntry
    {
        public string name { get; set; }
        public string fileUrl { get; set; }
        public long size { get; set; }
        public string dateTimeZone { get; set; }
        public string dateTime { get; set; }
        public float lat { get; set; }
        public float lng { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public string thumbnail { get; set; }
        /// <summary>
        /// _thumbSize is this class's name for the thumbnail size; ListEntryInstaOsc spells the
        /// same idea _thumbnailSize.
        /// </summary>
        public long _thumbSize { get; set; }
        public string _intervalCaptureGroupId { get; set; }
        public string _compositeShootingGroupId { get; set; }
        public string _autoBracketGroupId { get; set; }
        public int _recordTime { get; set; }
        public bool isProcessed { get; set; }
        public string previewUrl { get; set; }
        public string _codec { get; set; }
        public string _projectionType { get; set; }
        public string _continuousShootingGroupId { get; set; }
        public int _frameRate { get; set; }
        public bool _favorite { get; set; }
        public string _imageDescription { get; set; }
    }

    /// <summary>
    /// Variant entry with _dateTime, _thumbnailSize and _localFileUrl in place of the ListEntry
    /// keys.
    /// </summary>
    public class ListEntryInstaOsc
    {
        public string name { get; set; }
        public string fileUrl { get; set; }
        public string _localFileUrl { get; set; }
        public long size { get; set; }
        public string dateTimeZone { get; set; }
        public string _dateTime { get; set; }
        public float lat { get; set; }
        public float lng { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public string thumbnail { get; set; }
        public long _thumbnailSize { get; set; }
        public bool isProcessed { get; set; }
        public string previewUrl { get; set; }
    }

    public class CameraCaptureResult
    {
        public string url { get; set; }
        /// <summary>
        /// Starts null, so a caller must assign a list before adding entries.
        /// </summary>
        public List<ListEntryInstaOsc> listEntryList { get; set; }
        /// <summary>
        /// Defaults to TimeSpan.Zero when never set.
        /// </summary>
        public System.TimeSpan videoLength { get; set; }
        /// <summary>
        /// Capture start as a Unix timestamp.
        /// </summary>
        public long startCaptureTimeUnix { get; set; }
    }

    //Custom model used to make wifi custom upload api call seemless.
    public class FileListEntryModel
    {
        public string Name { get; set; }
        public string FileUrl { get; set; }
        public long Size { get; set; }
        public string DateTimeZone { get; set; }
        /// <summary>
        /// Lat and Lng are double here but float in ListEntry, and Width and Height are long here
        /// but int there, so copying from ListEntry into this model widens each value without loss.
        /// </summary>
        public double Lat { get; set; }
        public double Lng { get; set; }
        public long Width { get; set; }
        public long Height { get; set; }
        public string Thumbnail { get; set; }
        public bool IsProcessed { get; set; }
        public string PreviewUrl { get; set; }
    }
}
