/*
 * Describes a floorplan image: its source and local file, integer size, GPS corners, north
 * rotation and scale values, and the hotspot items placed on it. Floorplan also builds local names
 * from a fixed prefix and checks for that prefix. FloorplanItem places a slide id at x/y, gives
 * that point to a quad tree and compares positions with a tolerance. FloorplanGPSCoords compares
 * corner coordinates exactly.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcHoloplayer.DataModel {
    [Serializable]
    public class Floorplan {
        private const string FP_PREFIX = "fp_";

        [JsonProperty(Order = 1)]
        public string url;

        [JsonProperty(Order = 2)]
        [Obsolete("No more need")]
        public string blobKey;

        [JsonProperty(Order = 3)]
        public string md5hash;

        [JsonProperty(Order = 4)]
        public List<FloorplanItem> hotspotsV2;

        [JsonProperty(Order = 5)]
        public FileX localPathToFloorplanImg;

        [JsonProperty(Order = 6)]
        public FloorplanSize size;

        [JsonProperty(Order = 7)]
        public FloorplanGPSCoords gpsCoords;

        [JsonProperty(Order = 8)]
        public string originalPdfUrl;

        /// <summary>
        /// It carries no JsonProperty and is marked NonSerialized, so it is runtime-only data that
        /// starts as null.
        /// </summary>
        [NonSerialized]
        public List<Vector2> northDirections = null;

        [JsonProperty(Order = 9)]
        public float northRotation;

        [JsonProperty(Order = 10)]
        public float scale;

        [JsonProperty(Order = 11)]
        public List<float> scales;

        [JsonProperty(Order = 12)]
        public List<float> northRotations;

        /// <summary>
        /// The name is the prefix plus the local time as a Unix timestamp, so a timestamp of 1234
        /// yields fp_1234.
        /// </summary>
        internal static string generateNewUniqueName() {
            return FP_PREFIX + ServerDate.getLocalDateTime().toUnixTimestamp().ToString();
        }

        public static bool fpHasCorrectPrefix(string fpLocalName) {
            // Null or empty names return false before StartsWith is reached.
            if (fpLocalName.isNullOrEmpty()) return false;
            return fpLocalName.StartsWith(FP_PREFIX);
        }
    }

    [Serializable]
    public class FloorplanSize {
        [JsonProperty(Order = 1)]
        public int x;

        [JsonProperty(Order = 2)]
        public int y;
    }

    [Serializable]
    public class FloorplanItem : IQuadTreeObject, IEquatable<FloorplanItem> {
        [JsonProperty(Order = 1)]
        public long sId;

        [JsonProperty(Order = 2)]
        public float x;

        [JsonProperty(Order = 3)]
        public float y;

        /// <summary>
        /// The slide id must match exactly, while x and y only need to fall within the margin
        /// defined by Float4.isWithinMargin.
        /// </summary>
        public bool Equals(FloorplanItem other) {
            return other != null
                   && this.sId.Equals(other.sId)
                   && Float4.isWithinMargin(this.x, other.x)
                   && Float4.isWithinMargin(this.y, other.y);
        }

        public Vector2 GetPosition() {
            return new Vector2(this.x, this.y);
        }

        /// <summary>
        /// Only the coordinates appear; the slide id is left out.
        /// </summary>
        public override string ToString() {
            return "(" + this.x + ", " + this.y + ")";
        }
    }

    [Serializable]
    public class FloorplanGPSCoords : IEquatable<FloorplanGPSCoords> {
        [JsonProperty(Order = 1)]
        public float topLeftLon;

        [JsonProperty(Order = 2)]
        public float topLeftLat;

        [JsonProperty(Order = 3)]
        public float bottomRightLon;

        [JsonProperty(Order = 4)]
        public float bottomRightLat;

        public bool isEstimated;

        /// <summary>
        /// All coordinates use exact float ==, so any tiny rounding difference, or a NaN on either
        /// side, makes two sets of coordinates unequal.
        /// </summary>
        public bool Equals(FloorplanGPSCoords other) {
            return other != null
                   && this.topLeftLon == other.topLeftLon
                   && this.topLeftLat == other.topLeftLat
                   && this.bottomRightLat == other.bottomRightLat
                   && this.bottomRightLon == other.bottomRightLon
                   && this.isEstimated == other.isEstimated;
        }
    }
}
