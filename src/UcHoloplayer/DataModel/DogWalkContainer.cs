/*
 * Holds a list of dog walk maps, each with an id, name, URL, creation date, QR code values and
 * sheet slide ids, and compares containers member by member.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UcHoloplayer.Util;

namespace UcHoloplayer.DataModel {
    [Serializable]
    public class DogWalkMap : IEquatable<DogWalkMap> {
        [JsonProperty(Order = 1)]
        public string id;

        [JsonProperty(Order = 2)]
        public List<long> sheetSlideIds;

        [JsonProperty(Order = 3)]
        public long createDate;

        [JsonProperty(Order = 4)]
        public string name;

        [JsonProperty(Order = 5)]
        public string url;

        [JsonProperty(Order = 6)]
        public List<int> qrCode;

        /// <summary>
        /// Scalars compare by value and strings by ordinal ==. Both lists go through
        /// SequenceEqualV2 with the other map's list as receiver, so how null lists compare is left
        /// to that helper.
        /// </summary>
        public bool Equals(DogWalkMap other) {
            return other != null
            && this.id == other.id
            && this.createDate == other.createDate
            && this.name == other.name
            && this.url == other.url
            && other.qrCode.SequenceEqualV2<int>(this.qrCode)
            && other.sheetSlideIds.SequenceEqualV2<long>(this.sheetSlideIds);
        }
    }

    [Serializable]
    public class DogWalkContainer : IEquatable<DogWalkContainer> {
        public List<DogWalkMap> maps;

        public bool Equals(DogWalkContainer other) {
            return other != null && other.maps.SequenceEqualV2<DogWalkMap>(this.maps);
        }
    }
}
