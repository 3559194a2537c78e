using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace RenraVo.SimpleUi.Util
{
    public static class JObjectExtensions
    {
        /// <summary>
        /// The object's properties by name; a null object gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, object> toDictionary(this JObject self)
        {
            return self == null ? new Dictionary<string, object>() : self.ToObject<Dictionary<string, object>>();
        }
    }
}
