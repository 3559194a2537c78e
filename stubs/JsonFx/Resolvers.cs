// Stand-in for the JsonFx 2 library (not served as a package): the resolver strategies that pick
// the members a POCO is written and read with, and the attribute that leaves a member out.
// Written from the project's callers; only the members they call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace JsonFx.Serialization.Resolvers
{
    /// <summary>Answers true when the member's value is to be left out of the output.</summary>
    public delegate bool ValueIgnoredDelegate(object instance, object memberValue);

    /// <summary>One member of a type as the reader and writer see it.</summary>
    public class MemberMap
    {
        public string Name;
        public Type Type;
        public Func<object, object> Getter;
        public Action<object, object> Setter;
        public ValueIgnoredDelegate IsIgnored;
    }

    /// <summary>Plain objects: public instance properties with a getter and public instance fields.</summary>
    public class PocoResolverStrategy
    {
        readonly Dictionary<Type, List<MemberMap>> cache = new Dictionary<Type, List<MemberMap>>();

        public virtual bool IsPropertyIgnored(PropertyInfo member, bool isImmutableType)
        {
            var getter = member.GetGetMethod();
            return getter == null || getter.IsStatic || member.GetIndexParameters().Length > 0;
        }

        public virtual bool IsFieldIgnored(FieldInfo member)
        {
            return !member.IsPublic || member.IsStatic;
        }

        public virtual ValueIgnoredDelegate GetValueIgnoredCallback(MemberInfo member)
        {
            return null;
        }

        public virtual string GetName(MemberInfo member)
        {
            return member.Name;
        }

        public List<MemberMap> GetMembers(Type type)
        {
            lock (cache) {
                List<MemberMap> maps;
                if (cache.TryGetValue(type, out maps)) {
                    return maps;
                }
                maps = new List<MemberMap>();
                foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
                    if (IsPropertyIgnored(p, false)) continue;
                    var prop = p;
                    var setter = prop.GetSetMethod();
                    maps.Add(new MemberMap {
                        Name = GetName(prop), Type = prop.PropertyType, IsIgnored = GetValueIgnoredCallback(prop),
                        Getter = o => prop.GetValue(o, null),
                        Setter = setter == null ? null : (Action<object, object>)((o, v) => prop.SetValue(o, v, null))
                    });
                }
                foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance)) {
                    if (IsFieldIgnored(f)) continue;
                    var field = f;
                    maps.Add(new MemberMap {
                        Name = GetName(field), Type = field.FieldType, IsIgnored = GetValueIgnoredCallback(field),
                        Getter = o => field.GetValue(o),
                        Setter = field.IsInitOnly ? null : (Action<object, object>)((o, v) => field.SetValue(o, v))
                    });
                }
                cache[type] = maps;
                return maps;
            }
        }
    }
}

namespace JsonFx.Json
{
    /// <summary>Leaves the member out when written and read with a JsonResolverStrategy.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class JsonIgnoreAttribute : Attribute
    {
    }
}

namespace JsonFx.Json.Resolvers
{
    using JsonFx.Serialization.Resolvers;

    /// <summary>POCO members minus those marked [JsonIgnore]; a member with a [DefaultValue] is
    /// left out while it holds that value.</summary>
    public class JsonResolverStrategy : PocoResolverStrategy
    {
        public override bool IsPropertyIgnored(PropertyInfo member, bool isImmutableType)
        {
            return base.IsPropertyIgnored(member, isImmutableType) || member.IsDefined(typeof(JsonFx.Json.JsonIgnoreAttribute), true);
        }

        public override bool IsFieldIgnored(FieldInfo member)
        {
            return base.IsFieldIgnored(member) || member.IsDefined(typeof(JsonFx.Json.JsonIgnoreAttribute), true);
        }

        public override ValueIgnoredDelegate GetValueIgnoredCallback(MemberInfo member)
        {
            var defaultValue = member.GetCustomAttributes(typeof(DefaultValueAttribute), true).Cast<DefaultValueAttribute>().FirstOrDefault();
            if (defaultValue == null) {
                return null;
            }
            return (instance, memberValue) => Equals(defaultValue.Value, memberValue);
        }
    }
}
