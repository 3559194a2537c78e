using System;
using System.Collections.Generic;
using System.Linq;

namespace UcHoloplayer
{
    /// <summary>
    /// URL helpers for the backend routes: query strings, escaping, absolute/relative URLs.
    /// </summary>
    public static class RestHelper
    {
        /// <summary>
        /// {"step":"10","start":"k"} gives "?step=10&amp;start=k"; no parameters give "".
        /// </summary>
        public static string queryParamsToString(Dictionary<string, string> queryParams)
        {
            if (queryParams == null || queryParams.Count == 0)
            {
                return "";
            }
            return "?" + string.Join("&", queryParams.Select(x => escapeString(x.Key) + "=" + escapeString(x.Value ?? "")));
        }

        public static string escapeString(string s)
        {
            return Uri.EscapeDataString(s ?? "");
        }

        public static bool isAbsoluteUrl(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
    }
}
