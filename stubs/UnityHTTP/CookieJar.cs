// Stand-in for the UnityHTTP library: the process-wide cookie store, written from the program's
// callers (Instance, SetCookie, GetCookie, GetCookies, HasCookie, ClearCookies). Its cookies are kept in a
// file of the app's data folder and read again when the app starts, so a session outlasts a restart.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace HTTP
{
    public class CookieJar
    {
        public static readonly CookieJar Instance = new CookieJar();

        private readonly List<Cookie> cookies = new List<Cookie>();

        static string file => Path.Combine(Application.persistentDataPath, "cookies.txt");

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void loadStoredCookies()
        {
            lock (Instance.cookies)
            {
                Instance.cookies.Clear();
                if (File.Exists(file)) Instance.cookies.AddRange(File.ReadAllLines(file).Select(line => new Cookie(line)));
            }
        }

        void store() => File.WriteAllLines(file, cookies.Select(c => c.name + "=" + c.value + "; path=" + c.path + (c.domain != null ? "; domain=" + c.domain : "")));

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
                store();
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

        /// <summary>
        /// Empties the store; with deleteStoredCookies false the kept file stays, read again at the next start.
        /// </summary>
        public void ClearCookies(bool deleteStoredCookies = true)
        {
            lock (cookies)
            {
                cookies.Clear();
                if (deleteStoredCookies) File.Delete(file);
            }
        }
    }
}
