/*
 * Merges labels that share a name within the used and allowedToUse label lists of a slide
 * container or a slide, editing each list in place. Both extension methods run the same internal
 * merge on each list and return whether anything changed. An exception from the merge is logged
 * and not rethrown. Changes made to a list before that exception are not counted in the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;

namespace ZentaFen {
    public static class FixDuplicateLabels {
        public static bool FixDuplicateLabelsFromCategories(this SlideContainer slideContainer) {
            if (slideContainer.labels == null) {
                return false;
            }

            var anythingChanged = false;
            try {
                // Each list is merged on its own, so a name that appears once in used and once in
                // allowedToUse stays in both.
                anythingChanged |= RemoveDuplicateLabels(slideContainer.labels.used);
                anythingChanged |= RemoveDuplicateLabels(slideContainer.labels.allowedToUse);
            } catch (Exception e) {
                Log.e("Couldn't remove duplicate labels: " + e);
            }

            return anythingChanged;
        }

        public static bool FixDuplicateLabelsFromCategories(this Slide slide) {
            if (slide.labels == null) {
                return false;
            }

            var anythingChanged = false;
            try {
                anythingChanged |= RemoveDuplicateLabels(slide.labels.used);
                anythingChanged |= RemoveDuplicateLabels(slide.labels.allowedToUse);
            } catch (Exception e) {
                Log.e("Couldn't remove duplicate labels: " + e);
            }

            return anythingChanged;
        }

        internal static bool RemoveDuplicateLabels(IList<Label> labels) {
            var somethingChanged = false;
            // A null or empty list returns false and is left untouched.
            if (!labels.isNullOrEmpty()) {
                // Labels are merged by name; a group with one name but different types throws,
                // which leaves the list unchanged and is only logged by the callers.
                var duplicateLabels = labels.GroupBy(l => l.name).Filter(g => g.Count() > 1);
                foreach (var duplicate in duplicateLabels) {
                    if (duplicate.GroupBy(l => l.type).Count() > 1) {
                        throw new ArgumentException("Detected labels with same name but different type");
                    }

                    // GroupBy keeps source order within a group, so the kept entry is the earliest
                    // one in the list.
                    var first = duplicate.First();
                    // The first entry is kept and takes the first positive createdAt and first
                    // non-blank creator and type of its group, e.g. createdAt 0 and 1700 give
                    // 1700.
                    first.createdAt = duplicate.Map(l => l.createdAt).FirstOrDefault(createdAt => createdAt > 0);
                    // When no value qualifies, FirstOrDefault gives the default: createdAt 0, and
                    // null for createdBy or type.
                    first.createdBy = duplicate.Map(l => l.createdBy).FirstOrDefault(createdBy => !string.IsNullOrWhiteSpace(createdBy));
                    first.type = duplicate.Map(l => l.type).FirstOrDefault(type => !string.IsNullOrWhiteSpace(type));
                    foreach (var item in duplicate.Skip(1)) {
                        labels.Remove(item);
                    }

                    // Any duplicate group counts as a change, even if the kept entry's fields end
                    // up with the same values.
                    somethingChanged = true;
                }
            }

            return somethingChanged;
        }
    }
}
