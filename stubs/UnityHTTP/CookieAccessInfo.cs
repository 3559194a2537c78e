// Stand-in for the UnityHTTP library: the domain and path a cookie is looked up for.
namespace HTTP
{
    public class CookieAccessInfo
    {
        public string domain;
        public string path;

        public CookieAccessInfo(string domain, string path)
        {
            this.domain = domain;
            this.path = path ?? "/";
        }
    }
}
