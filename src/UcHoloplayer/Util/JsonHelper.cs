using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using RenraVo.SimpleUi.Util;

namespace UcHoloplayer.Util
{
    /// <summary>
    /// The project's default JSON reader and writer, and the conversion of parsed JSON values into
    /// plain dictionaries and arrays.
    /// </summary>
    public static class JsonHelper
    {
        public static JSONReader newDefaultReader()
        {
            return IO.newDefaultJsonReader();
        }

        public static JSONWriter newDefaultWriter()
        {
            return IO.newDefaultJsonWriter();
        }

        /// <summary>
        /// A JSON object becomes a Dictionary&lt;string, object&gt;, an array of objects a
        /// Dictionary&lt;string, object&gt;[], another array an object[], a value its .NET value.
        /// </summary>
        public static object convertToGenericDictionaryOrArray(object json)
        {
            switch (json)
            {
                case JObject o:
                    return o.Properties().ToDictionary(p => p.Name, p => convertToGenericDictionaryOrArray(p.Value));
                case JArray a:
                    return toArray(a.Select(convertToGenericDictionaryOrArray).ToArray());
                case JValue v:
                    return v.Value;
                case IDictionary<string, object> d:
                    return d.ToDictionary(p => p.Key, p => convertToGenericDictionaryOrArray(p.Value));
                case object[] arr:
                    return toArray(arr.Select(convertToGenericDictionaryOrArray).ToArray());
                default:
                    return json;
            }
        }

        private static object[] toArray(object[] items)
        {
            if (items.All(x => x is Dictionary<string, object>))
            {
                return items.Cast<Dictionary<string, object>>().ToArray();
            }
            return items;
        }
    }
}
