// Part of the Unity engine stand-in: calls the MonoBehaviour messages (Awake, OnEnable, Start, OnDisable, OnDestroy, ...) by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

        internal static List<MonoBehaviour> all() { lock (behaviours) return behaviours.ToList(); }

        internal static MethodInfo findMethod(Type type, string name, bool withArg)
        {
            var key = type.FullName + "|" + name + "|" + withArg;
            lock (methodCache)
            {
                if (methodCache.TryGetValue(key, out var cached)) return cached;
                MethodInfo found = null;
                for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && !m.IsGenericMethodDefinition && (withArg ? m.GetParameters().Length == 1 : m.GetParameters().Length == 0));
                methodCache[key] = found;
                return found;
            }
        }

        /// <summary>Calls a message method; exceptions are logged as Unity does, the frame goes on.</summary>
        internal static object invokeMessage(MonoBehaviour mb, string name, object arg)
        {
            var m = (arg != null ? findMethod(mb.GetType(), name, true) : null) ?? findMethod(mb.GetType(), name, false);
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, mb);
                return null;
            }
        }

        internal static void sendMessage(MonoBehaviour mb, string name, object arg) { invokeMessage(mb, name, arg); }

        static void call(MonoBehaviour mb, string name)
        {
            var r = invokeMessage(mb, name, null);
            if (r is IEnumerator e && name == "Start") CoroutineRunner.start(mb, e, null);
        }

        internal static void added(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null || c.gameObject.m_isAsset) return;
            lock (behaviours) behaviours.Add(mb);
            if (c.gameObject.activeInHierarchy) awakeAndEnable(mb);
        }

        static void awakeAndEnable(MonoBehaviour mb)
        {
            if (!mb.m_awoken)
            {
                mb.m_awoken = true;
                call(mb, "Awake");
            }
            if (mb.enabled && !mb.m_enableCalled && !mb.m_destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.m_enableCalled = true;
                call(mb, "OnEnable");
            }
        }

        static void disable(MonoBehaviour mb)
        {
            if (!mb.m_enableCalled) return;
            mb.m_enableCalled = false;
            call(mb, "OnDisable");
        }

        internal static void activationChanged(GameObject go, bool active)
        {
            var list = new List<MonoBehaviour>();
            collect(go, list);
            foreach (var mb in list)
            {
                if (active) awakeAndEnable(mb);
                else { disable(mb); CoroutineRunner.stopAll(mb); }
            }
        }

        static void collect(GameObject go, List<MonoBehaviour> list)
        {
            list.AddRange(go.componentList().OfType<MonoBehaviour>());
            foreach (var t in go.transform.childList()) if (t.gameObject.activeSelf) collect(t.gameObject, list);
        }

        internal static void enabledChanged(Behaviour b)
        {
            var mb = b as MonoBehaviour;
            if (mb == null || mb.gameObject == null || !mb.gameObject.activeInHierarchy) return;
            if (b.enabled) awakeAndEnable(mb);
            else disable(mb);
        }

        /// <summary>Start for every active, enabled behaviour that has not started yet.</summary>
        internal static void startPending()
        {
            foreach (var mb in all())
                if (!mb.m_started && !mb.m_destroyed && mb.m_awoken && mb.isActiveAndEnabled)
                {
                    mb.m_started = true;
                    call(mb, "Start");
                }
        }

        internal static void broadcast(string name)
        {
            foreach (var mb in all())
                if (mb.m_started && !mb.m_destroyed && mb.isActiveAndEnabled && findMethod(mb.GetType(), name, false) != null)
                    call(mb, name);
        }

        internal static void broadcastAll(string name, object arg)
        {
            foreach (var mb in all())
                if (!mb.m_destroyed && mb.m_awoken) invokeMessage(mb, name, arg);
        }

        internal static void destroyed(MonoBehaviour mb)
        {
            if (mb.gameObject != null && mb.gameObject.activeInHierarchy) disable(mb);
            CoroutineRunner.stopAll(mb);
            if (mb.m_awoken) call(mb, "OnDestroy");
            lock (behaviours) behaviours.Remove(mb);
        }

    }
}
