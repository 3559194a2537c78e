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

        /// <summary>
        /// The children of the array under the given key, or null when the key is missing or
        /// does not hold an array.
        /// </summary>
        public static IEnumerable<JToken> GetJEnumerable(this JObject self, string key)
        {
            if (self == null || !(self[key] is JArray array))
            {
                return null;
            }
            return array.Children();
        }

        /// <summary>
        /// Replaces the property's value with the given string.
        /// </summary>
        public static void setValue(this JProperty self, string value)
        {
            if (self != null)
            {
                self.Value = new JValue(value);
            }
        }
    }
}
