// Part of the Unity engine stand-in: keeps code from being stripped (a marker).
using System;

namespace UnityEngine.Scripting
{
    public class PreserveAttribute : Attribute { }
}
