/*
 * Lets hash sets and dictionaries treat slides as equal when their sId values match, regardless of
 * any other fields.
 */
using System.Collections.Generic;
using UcHoloplayer.DataModel;

namespace UcHoloplayer.Util {
    public class SlideIdEqualityComparer: IEqualityComparer<Slide> {
        public bool Equals(Slide a, Slide b) {
            // The same reference, including two nulls, counts as equal.
            if (ReferenceEquals(a, b)) return true;
            var idA = a.sId;
            var idB = b.sId;
            return a.sId.Equals(b.sId);
        }

        public int GetHashCode(Slide obj) {
            var sId = obj.sId;
            return obj.sId.GetHashCode();
        }
    }
}
