/*
 * Turns the time elapsed since a UTC time into text by flooring it against fixed units in days,
 * from largest to smallest, keeping at most two adjacent nonzero units.
 */
using System;
using System.Collections.Generic;

namespace RenraVo.SimpleUi.Util {
    public static class TimeAgoExtensions {
        /// <summary>
        /// How long ago a UTC time was, in its two largest units: "1 year 2 months ago",
        /// "3 days 4 hours ago", "5 minutes ago"; under a minute "just now".
        /// </summary>
        public static string timeAgoDualString(this DateTime utcTime) {
            var span = DateTime.UtcNow - utcTime;
            var units = new[] {
                new KeyValuePair<string, double>("year", 365), new KeyValuePair<string, double>("month", 30),
                new KeyValuePair<string, double>("day", 1), new KeyValuePair<string, double>("hour", 1 / 24.0),
                new KeyValuePair<string, double>("minute", 1 / 1440.0)
            };
            var restDays = span.TotalDays;
            var parts = new List<string>();
            foreach (var unit in units) {
                // The small epsilon stops a floating-point quotient just below a whole number from
                // flooring one too low.
                var count = (int)Math.Floor(restDays / unit.Value + 1e-9);
                if (count > 0 || parts.Count > 0) {
                    if (count > 0) {
                        parts.Add(count + " " + unit.Key + (count == 1 ? "" : "s"));
                    }
                    restDays -= count * unit.Value;
                    // Stops after two units, or after one when the next smaller unit is zero: 1
                    // year 5 days gives "1 year ago".
                    if (parts.Count == 2 || (parts.Count == 1 && count == 0)) {
                        break;
                    }
                }
            }
            // A future time gives negative counts, so it also yields "just now".
            return parts.Count == 0 ? "just now" : string.Join(" ", parts) + " ago";
        }
    }
}
