using System;

namespace RenraVo.SimpleUi.Util
{
    /// The date used for time stamps in project data.
    public static class ServerDate
    {
        public static DateTime getLocalDateTime()
        {
            return DateTime.Now;
        }
    }
}
