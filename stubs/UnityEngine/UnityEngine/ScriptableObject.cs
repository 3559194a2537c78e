// Part of the Unity engine stand-in: a data object made by CreateInstance (Awake and OnEnable run on creation).
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(string className)
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = a.GetType(className);
                if (t != null) return CreateInstance(t);
            }
            return null;
        }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Cloner.newInstance(type);
            so.callMessage("Awake");
            so.callMessage("OnEnable");
            return so;
        }

        internal void callMessage(string name)
        {
            for (var t = GetType(); t != null && t != typeof(ScriptableObject); t = t.BaseType)
            {
                var m = t.GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                // An exception thrown by Awake or OnEnable reaches the caller wrapped in
                // TargetInvocationException in this stub, unlike Unity, which logs it instead.
                if (m != null) { m.Invoke(this, null); return; }
            }
        }
    }
}
