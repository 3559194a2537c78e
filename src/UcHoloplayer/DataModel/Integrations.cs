/*
 * Groups the optional Autodesk and Procore project links and gives each a member-wise Equals, with
 * Integrations comparing both entries in a null-aware way.
 */
using System;
using Newtonsoft.Json;

namespace UcHoloplayer.DataModel {
    [Serializable]
    public class Integrations : IEquatable<Integrations> {
        [JsonProperty(Order = 1)]
        public AutodeskIntegration autodesk;

        [JsonProperty(Order = 2)]
        public ProcoreIntegration procore;

        public bool Equals(Integrations other) {
            // For each entry, null on both sides counts as equal. A null here with a value on the
            // other side fails both tests. A non-null value delegates to its own Equals, which
            // returns false for a null argument. Example: autodesk null on both sides and procore
            // equal gives true.
            return other != null &&
                   (this.autodesk == null && other.autodesk == null || this.autodesk != null && this.autodesk.Equals(other.autodesk)) &&
                   (this.procore == null && other.procore == null || this.procore != null && this.procore.Equals(other.procore));
        }
    }

    [Serializable]
    public class ProcoreIntegration : IEquatable<ProcoreIntegration> {
        [JsonProperty(Order = 1)]
        public string providerId;

        [JsonProperty(Order = 2)]
        public string projectName;

        [JsonProperty(Order = 3)]
        public long projectId;

        [JsonProperty(Order = 4)]
        public long companyId;

        public bool Equals(ProcoreIntegration other) {
            // Every field takes part, and the strings compare ordinally with ==.
            return other != null && this.providerId == other.providerId &&
                   this.projectName == other.projectName &&
                   this.projectId == other.projectId &&
                   this.companyId == other.companyId;
        }
    }

    [Serializable]
    public class AutodeskIntegration : IEquatable<AutodeskIntegration> {
        [JsonProperty(Order = 1)]
        public string hubId;

        [JsonProperty(Order = 2)]
        public string projectName;

        [JsonProperty(Order = 3)]
        public string providerId;

        [JsonProperty(Order = 4)]
        public string projectId;

        public bool Equals(AutodeskIntegration other) {
            // Same rule: all four string fields must match by ordinal ==, and null matches only
            // null.
            return other != null && this.hubId == other.hubId &&
                   this.projectName == other.projectName &&
                   this.providerId == other.providerId &&
                   this.projectId == other.projectId;
        }
    }
}
