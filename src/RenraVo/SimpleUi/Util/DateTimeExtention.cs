using System;

namespace RenraVo.SimpleUi.Util
{
    /// <summary>
    /// Conversions between DateTime and the Unix timestamps in milliseconds that the project
    /// files and the server use (e.g. createdAt, modifiedAt, slide timeStamp = 1568192837000).
    /// </summary>
    public static class DateTimeExtention
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Milliseconds since 1970-01-01 UTC. A local or unspecified time is taken as local time
        /// and converted to UTC first.
        /// </summary>
        public static long toUnixTimestamp(this DateTime self)
        {
            DateTime utc = self.Kind == DateTimeKind.Utc ? self : self.ToUniversalTime();
            return (long)(utc - UnixEpoch).TotalMilliseconds;
        }

        /// <summary>
        /// The UTC time the given Unix timestamp in milliseconds stands for. The receiver is not
        /// read; callers write `new DateTime().NewDateTimeFromUnixTimestamp(ms)`.
        /// </summary>
        public static DateTime NewDateTimeFromUnixTimestamp(this DateTime self, long unixTimeStampInMs)
        {
            return UnixEpoch.AddMilliseconds(unixTimeStampInMs);
        }

        /// <summary>
        /// True when this time lies strictly before the other one.
        /// </summary>
        public static bool isBefore(this DateTime self, DateTime other)
        {
            return self < other;
        }
    }
}
