using System;
using System.Collections.Generic;
using System.Globalization;

namespace UcRest
{
    /// The response headers of a HEAD (or any) request, with the readings the downloader needs:
    /// the file name the server gives (Content-Disposition), its size (Content-Length) and its
    /// last change (Last-Modified). Header names are matched without regard to case.
    public class Headers
    {
        private readonly Dictionary<string, string> values;

        public Headers(Dictionary<string, string> headers)
        {
            values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (headers != null) {
                foreach (var pair in headers) {
                    values[pair.Key] = pair.Value;
                }
            }
        }

        /// The header's value, or null when it is missing.
        public string get(string name)
        {
            return values.TryGetValue(name, out var v) ? v : null;
        }

        /// The file name from Content-Disposition (filename*=UTF-8''… or filename="…"), or null.
        public string getFileNameOnServer()
        {
            var disposition = get("Content-Disposition");
            if (string.IsNullOrEmpty(disposition)) {
                return null;
            }
            string plain = null;
            foreach (var rawPart in disposition.Split(';')) {
                var part = rawPart.Trim();
                if (part.StartsWith("filename*=", StringComparison.OrdinalIgnoreCase)) {
                    var value = part.Substring("filename*=".Length).Trim('"');
                    var quote = value.IndexOf("''", StringComparison.Ordinal);
                    return Uri.UnescapeDataString(quote >= 0 ? value.Substring(quote + 2) : value);
                }
                if (part.StartsWith("filename=", StringComparison.OrdinalIgnoreCase)) {
                    plain = part.Substring("filename=".Length).Trim().Trim('"');
                }
            }
            return string.IsNullOrEmpty(plain) ? null : plain;
        }

        /// Content-Length in bytes, or -1 when missing or not a number.
        public long getFileSizeInBytesOnServer()
        {
            return long.TryParse(get("Content-Length"), NumberStyles.Integer, CultureInfo.InvariantCulture, out var size) ? size : -1;
        }

        /// Last-Modified as UTC time, or fallback when missing or unreadable.
        public DateTime getLastModified(DateTime fallback)
        {
            var value = get("Last-Modified");
            if (!string.IsNullOrEmpty(value)
                && DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var date)) {
                return date;
            }
            return fallback;
        }
    }
}
