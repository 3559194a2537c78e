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
                var copy = (Object)newInstance(original.GetType());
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
                var copy = (Component)newInstance(c.GetType());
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

        /// <summary>A new instance as Unity makes one: allocated, then its parameterless constructor (field initializers) run on it; an exception there is logged and the object kept.</summary>
        internal static object newInstance(Type t)
        {
            var obj = FormatterServices.GetUninitializedObject(t);
            try { t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(obj, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return obj;
        }

        static IEnumerable<FieldInfo> fields(Type t)
        {
            for (; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static readonly Assembly engine = typeof(Object).Assembly;

        /// <summary>Fields Unity serializes: public or [SerializeField], not readonly or [NonSerialized], of a serializable type.</summary>
        static bool serialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsNotSerialized || f.IsDefined(typeof(EngineStateAttribute), false)) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
            return serializableType(f.FieldType);
        }

        static bool serializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && serializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return serializableType(t.GetGenericArguments()[0]);
            if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
            return t.Assembly == engine ? (t.IsValueType || typeof(Events.UnityEventBase).IsAssignableFrom(t) || t.IsSerializable) : t.IsSerializable;
        }

        /// <summary>Copies a component's state: every field of the engine's own classes, the serialized fields of the program's.</summary>
        static void copyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (var f in fields(src.GetType()))
            {
                if (f.IsDefined(typeof(EngineStateAttribute), false) || f.IsLiteral) continue;
                if (f.DeclaringType.Assembly == engine) f.SetValue(dst, copyValue(f.GetValue(src), map, 0));
                else if (serialized(f)) f.SetValue(dst, copyValue(f.GetValue(src), map, 0));
            }
        }

        /// <summary>A serialized value as Unity copies it: objects of the copied tree remapped, collections and [Serializable] classes copied (to depth 10).</summary>
        static object copyValue(object value, Dictionary<object, object> map, int depth)
        {
            // A null stays null in the copy, while Unity's serializer gives a serialized array,
            // list or [Serializable] class field a new empty value.
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out var m) ? m : value;
            if (value is Events.UnityEventBase ev) return ev.cloneWithoutRuntimeListeners();
            var t = value.GetType();
            // A struct comes back as it is, so lists and object references inside it are shared
            // with the original. Unity instead copies and remaps them as it does for any
            // serialized struct.
            if (t.IsPrimitive || t.IsEnum || value is string || t.IsValueType) return value;
            if (depth >= 10) return null;
            if (t.IsArray && t.GetArrayRank() == 1)
            {
                var a = (Array)value;
                var copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(copyValue(a.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)value) copy.Add(copyValue(e, map, depth + 1));
                return copy;
            }
            if (t.IsSerializable && t.Assembly != engine && !(value is IEnumerable) && !typeof(Delegate).IsAssignableFrom(t))
            {
                var copy = newInstance(t);
                foreach (var f in fields(t))
                    if (serialized(f)) f.SetValue(copy, copyValue(f.GetValue(value), map, depth + 1));
                return copy;
            }
            return value;
        }
    }
}
