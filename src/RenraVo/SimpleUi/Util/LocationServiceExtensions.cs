using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    public static class LocationServiceExtensions
    {
        /// Whether the user allows this app the location service (on iOS, the app's permission).
        public static bool isUserAllowedService(this LocationService self)
        {
            return self.isEnabledByUser;
        }
    }
}
