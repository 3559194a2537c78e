// Part of the Unity engine stand-in: a Java object (no Java VM here: calls do nothing, results are defaults or empty objects).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Runs no Java: the constructor only keeps the class name, and each Call, Get or Set does
    /// nothing except return neutral's value.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        internal string className;

        /// <summary>
        /// Supplies every result: a new wrapper object, an empty string or the type's default, so a
        /// wrapper or string is never null, unlike Unity, where a Java null gives null.
        /// </summary>
        internal static T neutral<T>()
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("java.lang.Object");
            if (typeof(T) == typeof(AndroidJavaClass)) return (T)(object)new AndroidJavaClass("java.lang.Object");
            if (typeof(T) == typeof(string)) return (T)(object)"";
            return default(T);
        }

        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return neutral<T>(); }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) { return neutral<T>(); }
        public T Get<T>(string fieldName) { return neutral<T>(); }
        public void Set<T>(string fieldName, T val) { }
        public T GetStatic<T>(string fieldName) { return neutral<T>(); }
        public void SetStatic<T>(string fieldName, T val) { }
        public IntPtr GetRawObject() { return IntPtr.Zero; }
        public IntPtr GetRawClass() { return IntPtr.Zero; }
        public void Dispose() { }
    }
}
