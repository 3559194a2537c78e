// Part of the Unity engine stand-in: the device's name resolution. Env UNITY_HOSTS holds comma-separated
// name=base pairs (name: a host, a *.suffix wildcard or host:port; base: e.g. http://127.0.0.1:8085); a request
// to a named host goes to its base with the same path and query. The one place the program's hosts are mapped.
using System;
using System.Collections.Generic;

namespace UnityEngine.Networking
{
    static class HostMap
    {
        static Tuple<string, List<KeyValuePair<string, Uri>>> pairs;

        /// <summary>The pairs of the setting as it is now (a test may set it while the process runs).</summary>
        static List<KeyValuePair<string, Uri>> read()
        {
            var now = Environment.GetEnvironmentVariable("UNITY_HOSTS") ?? "";
            var known = pairs;
            if (known != null && known.Item1 == now) return known.Item2;
            var list = new List<KeyValuePair<string, Uri>>();
            foreach (var item in now.Split(','))
            {
                var eq = item.IndexOf('=');
                if (eq <= 0) continue;
                if (Uri.TryCreate(item.Substring(eq + 1).Trim(), UriKind.Absolute, out var b))
                    list.Add(new KeyValuePair<string, Uri>(item.Substring(0, eq).Trim().ToLowerInvariant(), b));
            }
            pairs = Tuple.Create(now, list);
            return list;
        }

        /// <summary>The address a request to u goes to: the base mapped to its host:port, host or wildcard (in that order), else u.</summary>
        internal static Uri resolve(Uri u)
        {
            if (u.Scheme != Uri.UriSchemeHttp && u.Scheme != Uri.UriSchemeHttps) return u;
            var host = u.Host.ToLowerInvariant();
            Uri to = null;
            foreach (var names in new Func<string, bool>[] { n => n == host + ":" + u.Port, n => n == host, n => n == "*" || (n.StartsWith("*.") && host.EndsWith(n.Substring(1))) })
            {
                foreach (var p in read()) if (names(p.Key)) { to = p.Value; break; }
                if (to != null) break;
            }
            if (to == null) return u;
            return new Uri(to.GetLeftPart(UriPartial.Authority) + to.AbsolutePath.TrimEnd('/') + u.PathAndQuery);
        }
    }
}
