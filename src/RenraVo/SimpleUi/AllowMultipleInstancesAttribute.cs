using System;

namespace RenraVo.SimpleUi
{
    /// Marks a component of which a scene may hold several instances (e.g. one factory per screen).
    [AttributeUsage(AttributeTargets.Class)]
    public class AllowMultipleInstancesAttribute : Attribute
    {
    }
}
