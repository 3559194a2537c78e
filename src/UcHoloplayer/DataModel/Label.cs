/*
 * Models a named, optionally typed label with creation metadata, plus fixed label names and one
 * label type used elsewhere.
 */
using System;
using Newtonsoft.Json;
using UcHoloplayer.Util;
using RenraVo.SimpleUi.Util;

namespace UcHoloplayer.DataModel {
    [Serializable]
    public class Label : IEquatable<Label> {
        public const string SPOTWALK_MARKER_LABEL = "SpotWalk Marker";
        public const string LOCATION_MARKER_LABEL = "Location Marker";
        public const string CONTINUOUS_MARKER_LABEL_NAME = "Continuous Capture";
        public const string UNCATEGORIZED_MARKER_LABEL = "Uncategorized";
        public const string NAVISWORKS_LABEL = "navisworks";
        public const string REVIT_LABEL = "revit";

        public const string CONTINUOUS_CAPTURE_LABEL_TYPE = "continuous-capture";

        [JsonProperty(Order = 1)]
        public string name;

        [JsonProperty(Order = 2)]
        public long createdAt;

        [JsonProperty(Order = 3)]
        public string createdBy;

        [JsonProperty(Order = 4)]
        public string type;

        /// <summary>
        /// Identity rests on name and type only, so labels with a different createdAt or createdBy
        /// still count as equal.
        /// </summary>
        public bool Equals(Label other) {
            return other != null && other.name == this.name && other.type == this.type;
        }

        /// <summary>
        /// createdAt is stamped with the current UTC time as a Unix timestamp; createdBy stays null
        /// until it is set.
        /// </summary>
        public Label(string labelName, string labelType = null) {
            this.name = labelName;
            this.type = labelType;
            this.createdAt = DateTime.UtcNow.toUnixTimestamp();
        }

        /// <summary>
        /// Copies all four data fields from label, which must not be null. Strings need no cloning
        /// because they are immutable.
        /// </summary>
        public void deepCopyFrom(Label label) {
            this.name = label.name;
            this.createdAt = label.createdAt;
            this.createdBy = label.createdBy;
            this.type = label.type;
        }

        public override string ToString() {
            return Tex.t("Label name: {0}", new object[] { this.name });
        }
    }
}
