// Stand-in for the UnityHTTP library (not served on NuGet): a cookie parsed from a Set-Cookie
// style string, written from the program's callers.
using System;

namespace HTTP
{
    public class Cookie
    {
        public string name;
        public string value;
        public string domain;
        public string path = "/";

        /// <summary>
        /// "JSESSIONID=abc; path=/; domain=example.org"
        /// </summary>
        public Cookie(string cookieString)
        {
            var parts = cookieString.Split(';');
            var nameValue = parts[0].Split(new[] { '=' }, 2);
            name = nameValue[0].Trim();
            value = nameValue.Length > 1 ? nameValue[1].Trim() : "";
            for (var i = 1; i < parts.Length; i++)
            {
                var attribute = parts[i].Split(new[] { '=' }, 2);
                var key = attribute[0].Trim().ToLowerInvariant();
                var attributeValue = attribute.Length > 1 ? attribute[1].Trim() : "";
                if (key == "domain") domain = attributeValue.TrimStart('.');
                else if (key == "path") path = attributeValue;
            }
        }

        /// <summary>
        /// A cookie of domain "example.org" is sent to "example.org" and its subdomains.
        /// </summary>
        public bool matches(CookieAccessInfo accessInfo)
        {
            var domainMatches = domain == null || accessInfo.domain == domain ||
                                accessInfo.domain.EndsWith("." + domain, StringComparison.OrdinalIgnoreCase);
            return domainMatches && accessInfo.path.StartsWith(path ?? "/", StringComparison.Ordinal);
        }
    }
}
