// Part of the Unity engine stand-in: marks engine bookkeeping fields that Instantiate does not copy.
using System;

namespace UnityEngine
{
    /// <summary>Marks engine bookkeeping fields that Instantiate does not copy.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal sealed class EngineStateAttribute : Attribute { }
}
