/*
 * Stores one serialized flag for whether location markers are displayed for viewers.
 */
using System;
using Newtonsoft.Json;

namespace UcHoloplayer.DataModel {
    [Serializable]
    public class LocationMarker {
        [JsonProperty(Order = 1)] public bool displayForViewers;
    }
}
