/*
 * Holds two lists of labels, those in use and those allowed for use, serialized in that order.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace UcHoloplayer.DataModel {
    [Serializable]
    public class Labels {
        [JsonProperty(Order = 1)]
        public List<Label> used;

        [JsonProperty(Order = 2)]
        public List<Label> allowedToUse;
    }
}
