using System;

namespace RenraVo.SimpleUi.Util
{
    /// Marks a member to be shown in the inspector even if it is not serialized.
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class ShowInInspectorAttribute : Attribute
    {
    }
}
