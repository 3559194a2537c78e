using System;

namespace RenraVo.SimpleUi.Util
{
    /// Marks a serialized field as shown but not editable in the inspector.
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ReadOnlyAttribute : Attribute
    {
    }
}
