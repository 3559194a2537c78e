// Part of the Unity engine stand-in: Instantiate's deep copy of a GameObject tree with its components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object instantiate(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (ReferenceEquals(original, null) || original.m_destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = (Object)FormatterServices.GetUninitializedObject(original.GetType());
                copyFields(original, copy, new Dictionary<object, object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>();
            var newRoot = cloneTree(srcGo, map);
            newRoot.name = srcGo.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component) copyFields(pair.Key, pair.Value, map);
            // place the copy
            var t = newRoot.transform;
            t.m_parent = null;
            if (parent != null) lock (GameObject.sync) { t.m_parent = parent; parent.m_children.Add(t); }
            if (position.HasValue) t.position = position.Value;
            if (rotation.HasValue) t.rotation = rotation.Value;
            if (parent != null && worldSpace && !position.HasValue)
            {
                var src = srcGo.transform;
                t.position = src.position; t.rotation = src.rotation;
            }
            // the copies come alive: Awake/OnEnable as on AddComponent
            foreach (var go in map.Values.OfType<GameObject>()) go.m_isAsset = false;
            var all = map.Values.OfType<MonoBehaviour>().ToList();
            foreach (var mb in all) Lifecycle.added(mb);
            if (original is Component oc) return (Object)map[oc];
            return newRoot;
        }

        static GameObject cloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, true, src.transform is RectTransform);
            go.tag = src.tag; go.layer = src.layer;
            setActiveSelf(go, src.activeSelf);
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src.componentList().Skip(1))
            {
                if (c.m_destroyed) continue;
                var copy = (Component)FormatterServices.GetUninitializedObject(c.GetType());
                initEngineFields(copy);
                copy.m_gameObject = go;
                lock (GameObject.sync) go.m_components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in src.transform.childList())
            {
                var cg = cloneTree(child.gameObject, map);
                cg.transform.m_parent = go.transform;
                go.transform.m_children.Add(cg.transform);
            }
            return go;
        }

        static void setActiveSelf(GameObject go, bool active)
        {
            typeof(GameObject).GetField("m_activeSelf", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(go, active);
        }

        /// <summary>Gives an uninitialized copy fresh engine bookkeeping (lists, ids) by running the field initializers of a new instance.</summary>
        static void initEngineFields(Object copy)
        {
            foreach (var f in fields(copy.GetType()))
                if (f.IsDefined(typeof(EngineStateAttribute), false) && f.FieldType.IsClass && !typeof(Object).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(copy, Activator.CreateInstance(f.FieldType));
            var id = typeof(Object).GetField("m_instanceId", BindingFlags.Instance | BindingFlags.NonPublic);
            id.SetValue(copy, new Object().GetInstanceID());
        }

        static IEnumerable<FieldInfo> fields(Type t)
        {
            for (; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static void copyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (var f in fields(src.GetType()))
            {
                if (f.IsDefined(typeof(EngineStateAttribute), false))
                {
                    if (f.Name == "m_parent" || f.Name == "m_children" || f.Name == "m_gameObject" || f.Name == "m_instanceId") continue;
                    if (f.FieldType.IsValueType) continue;
                    continue;
                }
                if (f.IsInitOnly && f.FieldType.IsValueType) { f.SetValue(dst, f.GetValue(src)); continue; }
                f.SetValue(dst, remap(f.GetValue(src), map));
            }
        }

        static object remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out var m) ? m : value;
            if (value is Events.UnityEventBase ev) return ev.cloneWithoutRuntimeListeners();
            var t = value.GetType();
            if (t.IsArray && typeof(Object).IsAssignableFrom(t.GetElementType()))
            {
                var a = (Array)value;
                var copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(remap(a.GetValue(i), map), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && typeof(Object).IsAssignableFrom(t.GetGenericArguments()[0]))
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)value) copy.Add(remap(e, map));
                return copy;
            }
            return value;
        }
    }
}
