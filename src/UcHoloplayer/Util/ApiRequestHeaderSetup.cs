/*
 * Installs a global hook that adds the application name header to requests whose URL starts with
 * the secure base URL.
 */
using UnityEngine.Networking;

namespace UcHoloplayer.Util
{
    public static class ApiRequestHeaderSetup
    {
        public static void setupApiRequestHeaderSetter(string applicationName)
        {
            CoreUnityWebRequestExtensions.apiRequestHeaderSetter = r =>
            {
                if (!r.url.StartsWith(Constants.secureURL)) return;

                r.SetRequestHeader("X-Zenterio-Component", applicationName);
            };
        }
    }
}
