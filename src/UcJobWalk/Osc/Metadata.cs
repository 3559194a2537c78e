/*
 * Plain data holder for one media file's descriptive values, made only of auto-properties with no
 * logic or validation.
 */
using UnityEngine;
using UnityEngine.Networking;
using Newtonsoft.Json;

namespace UcJobWalk.Osc
{
    public class Metadata
    {
		public string name { get; set; }
        public string fileUrl { get; set; }
        /// <summary>
        /// A long, so byte sizes above the int range still fit.
        /// </summary>
        public long size { get; set; }
        public string dateTimeZone { get; set; }
        public string dateTime { get; set; }
        public float lat { get; set; }
        public float lng { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public int recordTime { get; set; }
        public string codec { get; set; }
        public string projectionType { get; set; }
        public int frameRate { get; set; }
    }
}
