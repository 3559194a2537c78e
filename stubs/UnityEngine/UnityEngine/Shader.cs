// Part of the Unity engine stand-in: a shader, known by name only.
namespace UnityEngine
{
    public sealed class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
        public static int PropertyToID(string name) { return name.GetHashCode(); }
        public bool isSupported { get { return true; } }
    }
}
