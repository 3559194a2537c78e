/*
 * Stores one serialized flag for whether markups are displayed for viewers.
 */
using System;
using Newtonsoft.Json;

namespace UcHoloplayer.DataModel {
    [Serializable]
    public class MarkupSlideContainer {
        [JsonProperty(Order = 1)] public bool displayForViewers;
    }
}
