/*
 * Holds project-level settings such as the unit system, statistics and watermark switches, an OPC
 * UA server link and the project format version. It checks that version against the newest format
 * this code supports.
 */
using System;
using Newtonsoft.Json;
using RenraVo.SimpleUi.Util;

namespace UcHoloplayer.DataModel {
    [Serializable]
    public class Settings : IEquatable<Settings> {
        public const string v2_3 = "2.3";
        public const string v2_4 = "2.4";
        public const string v2_5 = "2.5";

        /// <summary>
        /// Its JsonProperty order of 10 puts it after all other members in the output, even though
        /// it is declared first.
        /// </summary>
        [JsonProperty(Order = 10)]
        public string unitSystem { get; set; }

        [JsonProperty(Order = 1)]
        public bool showStatistics;

        [JsonProperty(Order = 2)]
        public string opcuaServerUrl;

        [JsonProperty(Order = 3)]
        public bool opcuaEnabled;

        [JsonProperty(Order = 4)]
        public string projectFormatVersion;

        [JsonProperty(Order = 5)]
        public string jwAppVersion;

        [JsonProperty(Order = 6)]
        public string bundleAppId;

        [JsonProperty(Order = 7)]
        public bool showTimestampWatermark;

        [JsonProperty(Order = 8)]
        public string waypointColor;

        [JsonProperty(Order = 9)]
        public bool hideTimetravelDropdown;

        public static string getLatestProjVersion() => v2_5;

        /// <summary>
        /// A null or empty version counts as supported. Otherwise System.Version compares component
        /// by component, so 2.4 and 2.5 pass, while 2.10 fails because 10 exceeds 5. A string
        /// System.Version cannot parse makes its constructor throw.
        /// </summary>
        public bool hasSupportedVersionNumber() {
            if (!this.projectFormatVersion.isNullOrEmpty()) {
                var projVersion = new System.Version(this.projectFormatVersion);
                if (projVersion > new System.Version(getLatestProjVersion())) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// bundleAppId, waypointColor and hideTimetravelDropdown are not compared, so settings that
        /// differ only there count as equal.
        /// </summary>
        public bool Equals(Settings other) {
            return other != null
                   && this.unitSystem == other.unitSystem
                   && this.jwAppVersion == other.jwAppVersion
                   && this.projectFormatVersion == other.projectFormatVersion
                   && this.opcuaEnabled == other.opcuaEnabled
                   && this.opcuaServerUrl == other.opcuaServerUrl
                   && this.showStatistics == other.showStatistics
                   && this.showTimestampWatermark == other.showTimestampWatermark;
        }
    }
}
