// Stand-in for the UnityHTTP library: the process-wide cookie store, written from the program's
// callers (Instance, SetCookie, GetCookie, GetCookies, HasCookie, ClearCookies).
using System.Collections.Generic;
using System.Linq;

namespace HTTP
{
    public class CookieJar
    {
        public static readonly CookieJar Instance = new CookieJar();

        private readonly List<Cookie> cookies = new List<Cookie>();

        /// <summary>
        /// Adds the cookie, replacing one of the same name, domain and path.
        /// </summary>
        public bool SetCookie(Cookie cookie, bool replaceExisting = true)
        {
            lock (cookies)
            {
                var existing = cookies.FindIndex(c => c.name == cookie.name && c.domain == cookie.domain && c.path == cookie.path);
                if (existing >= 0)
                {
                    if (!replaceExisting) return false;
                    cookies[existing] = cookie;
                }
                else
                {
                    cookies.Add(cookie);
                }
                return true;
            }
        }

        /// <summary>
        /// The cookie of that name sent to the given domain and path, or null.
        /// </summary>
        public Cookie GetCookie(string name, CookieAccessInfo accessInfo)
        {
            lock (cookies)
            {
                return cookies.FirstOrDefault(c => c.name == name && c.matches(accessInfo));
            }
        }

        /// <summary>
        /// The cookies sent to the given domain and path, one of each name.
        /// </summary>
        public List<Cookie> GetCookies(CookieAccessInfo accessInfo)
        {
            lock (cookies)
            {
                return cookies.Where(c => c.matches(accessInfo)).GroupBy(c => c.name).Select(g => g.First()).ToList();
            }
        }

        public bool HasCookie(string name)
        {
            lock (cookies)
            {
                return cookies.Any(c => c.name == name);
            }
        }

        public void ClearCookies(bool clearAll = true)
        {
            lock (cookies)
            {
                cookies.Clear();
            }
        }
    }
}
