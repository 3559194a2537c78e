/*
 * Makes the JSON resolver ignore null values of reference-type and Nullable<T> fields and
 * properties, while other members keep the base rule.
 */
namespace JsonFx.AddOns {
    using System;
    using System.Reflection;

    using JsonFx.Serialization;
    using JsonFx.Serialization.Resolvers;
    using JsonFx.Json.Resolvers;

    public class SkipNullJsonResolverStrategy : JsonResolverStrategy {

    public override ValueIgnoredDelegate GetValueIgnoredCallback(MemberInfo member) {
        
    Type type;
    if (member is PropertyInfo) {
        type = ((PropertyInfo)member).PropertyType;
    } else if (member is FieldInfo) {
        type = ((FieldInfo)member).FieldType;
    } else {
        type = null;
    }

    ValueIgnoredDelegate baseValueIgnored = base.GetValueIgnoredCallback(member);

    if (type != null) {
        // Only these types can hold null: an int member keeps the base rule, while int? gains the
        // null check.
        if (!type.IsValueType || Nullable.GetUnderlyingType(type) != null) {
        return delegate(object instance, object memberValue) {
            // A non-null value still goes to the base callback, if one exists.
            return memberValue == null || (baseValueIgnored != null && baseValueIgnored(instance, memberValue));
        };
        }
    }
    return baseValueIgnored;
    }
    }
}
