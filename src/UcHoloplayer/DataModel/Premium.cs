/*
 * Holds premium options: a flag to remove the edit button, and optional branding with a branded
 * switch, white-label flag, website, logo and watermark. Premium's equality delegates branding to
 * Branding's own Equals, which compares each branding value.
 */
using System;
using Newtonsoft.Json;
using UcHoloplayer.Util;

namespace UcHoloplayer.DataModel {
    [Serializable]
    public class Premium : IEquatable<Premium> {
        [JsonProperty(Order = 1)]
        public bool removeEditButton;

        [JsonProperty(Order = 2)]
        public Branding branding;

        public bool Equals(Premium other) {
            // A null branding equals only a null branding; otherwise Branding.Equals decides, and
            // the edit-button flag must match as well.
            return other != null && (this.branding == null ? other.branding == null : this.branding.Equals(other.branding)) && this.removeEditButton == other.removeEditButton;
        }
    }

    [Serializable]
    public class Branding : IEquatable<Branding> {
        [JsonProperty(Order = 1)]
        public bool isBranded;

        /// <summary>
        /// Read it through HoloModelExtensions.isZenterioAllowedToBeShown, which Equals also uses.
        /// </summary>
        [Obsolete("use getter/setter")]
        [JsonProperty(Order = 2)]
        public bool useWhiteLabel;

        [JsonProperty(Order = 3)]
        public string brandingWebsiteUrl;

        [JsonProperty(Order = 4)]
        public string brandingLogoUrl;

        [JsonProperty(Order = 5)]
        public string watermark;

        public bool Equals(Branding other) {
            // Compares the derived isZenterioAllowedToBeShown value rather than the raw field.
            return other != null && this.isBranded == other.isBranded &&
                   HoloModelExtensions.isZenterioAllowedToBeShown(this) == HoloModelExtensions.isZenterioAllowedToBeShown(other) &&
                   this.brandingWebsiteUrl == other.brandingWebsiteUrl &&
                   this.brandingLogoUrl == other.brandingLogoUrl && this.watermark == other.watermark;
        }
    }
}
