using System;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace RenraVo.SimpleUi.Util
{
    /// Reads JSON into objects (public fields and properties), on top of Newtonsoft.Json.
    public class JSONReader
    {
        internal static readonly JsonSerializerSettings settings = new JsonSerializerSettings {
            ContractResolver = new FieldsOfEngineTypesResolver(),
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            MissingMemberHandling = MissingMemberHandling.Ignore
        };

        public T Read<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, settings);
        }

        public object Read(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type, settings);
        }

        /// Engine value types (vectors, colours, …) are written as their public fields only, and
        /// members marked with a JsonIgnore attribute of any library are left out.
        internal class FieldsOfEngineTypesResolver : DefaultContractResolver
        {
            protected override System.Collections.Generic.List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = base.GetSerializableMembers(objectType);
                if (objectType.Namespace != null && objectType.Namespace.StartsWith("UnityEngine")) {
                    members = members.Where(m => m is FieldInfo).ToList();
                }
                return members.Where(m => !m.GetCustomAttributes(true).Any(a => a.GetType().Name == "JsonIgnoreAttribute")).ToList();
            }
        }
    }

    /// Writes objects as JSON, on top of Newtonsoft.Json.
    public class JSONWriter
    {
        public string Write(object value)
        {
            return JsonConvert.SerializeObject(value, JSONReader.settings);
        }
    }
}
