// Part of the Unity engine stand-in: builds a template GameObject tree from a view file X.prefab.json (format: stubs/UnityEngine/README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    internal static class PrefabReader
    {
        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        /// <summary>A component type by full name or simple name: UnityEngine's namespaces first, then the program's assemblies.</summary>
        internal static Type findType(string name)
        {
            lock (typeCache)
            {
                if (typeCache.TryGetValue(name, out var t)) return t;
                var asms = AppDomain.CurrentDomain.GetAssemblies().OrderBy(a => a == typeof(Object).Assembly ? 0 : 1).ToList();
                foreach (var a in asms) { t = a.GetType(name); if (t != null) break; }
                if (t == null)
                    foreach (var a in asms)
                    {
                        Type[] types;
                        try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                        t = types.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
                        if (t != null) break;
                    }
                return typeCache[name] = t;
            }
        }

        internal static GameObject read(string json, string defaultName)
        {
            var root = JObject.Parse(json);
            var refs = new List<Action>();
            var go = build(root, null, defaultName, refs);
            foreach (var r in refs) r();
            return go;
        }

        static GameObject build(JObject node, GameObject parent, string defaultName, List<Action> refs)
        {
            var go = new GameObject((string)node["name"] ?? defaultName, true, (bool?)node["rect"] ?? true);
            if (parent != null) { go.transform.m_parent = parent.transform; parent.transform.m_children.Add(go.transform); }
            if (node["active"] != null && !(bool)node["active"])
                typeof(GameObject).GetField("m_activeSelf", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(go, false);
            if (node["tag"] != null) go.tag = (string)node["tag"];
            var root = parent == null ? go : parent.transform.root.gameObject;
            foreach (var c in (node["components"] as JArray) ?? new JArray())
            {
                var spec = c as JObject ?? new JObject { ["type"] = c };
                var typeName = (string)spec["type"];
                var type = findType(typeName);
                if (type == null) throw new UnityException("View '" + defaultName + "': no component type '" + typeName + "'");
                var comp = go.AddComponent(type);
                foreach (var p in spec.Properties().Where(p => p.Name != "type"))
                    setMember(comp, p.Name, p.Value, root, refs);
            }
            foreach (var child in (node["children"] as JArray) ?? new JArray())
                build((JObject)child, go, "GameObject", refs);
            return go;
        }

        static void setMember(Component comp, string name, JToken value, GameObject root, List<Action> refs)
        {
            var type = comp.GetType();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            PropertyInfo prop = null;
            FieldInfo field = null;
            for (var t = type; t != null && prop == null && field == null; t = t.BaseType)
            {
                prop = t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
                if (prop != null && !prop.CanWrite) prop = null;
                if (prop == null) field = t.GetField(name, flags | BindingFlags.DeclaredOnly);
            }
            if (prop == null && field == null)
            {
                if (comp is UI.Button && name == "text") { addLabel(comp.gameObject, (string)value); return; }
                throw new UnityException("View: " + type.Name + " has no member '" + name + "'");
            }
            var memberType = prop != null ? prop.PropertyType : field.FieldType;
            Action<object> set = v => { if (prop != null) prop.SetValue(comp, v); else field.SetValue(comp, v); };
            if (value is JObject o && o["ref"] != null)
            {
                var path = (string)o["ref"];
                refs.Add(() => set(resolveRef(root, path, memberType)));
                return;
            }
            if ((memberType == typeof(Sprite) || memberType == typeof(Texture) || memberType == typeof(Texture2D)) && value.Type == JTokenType.String)
            {
                set(Resources.Load((string)value, memberType));
                return;
            }
            set(convert(value, memberType));
        }

        static void addLabel(GameObject button, string text)
        {
            var label = new GameObject("Text", true, true);
            label.transform.m_parent = button.transform;
            button.transform.m_children.Add(label.transform);
            label.AddComponent<UI.Text>().text = text;
        }

        static object resolveRef(GameObject root, string path, Type type)
        {
            var t = string.IsNullOrEmpty(path) ? root.transform : root.transform.Find(path);
            if (t == null) throw new UnityException("View '" + root.name + "': no object at '" + path + "'");
            if (type == typeof(GameObject)) return t.gameObject;
            if (typeof(Transform).IsAssignableFrom(type)) return t;
            return t.gameObject.GetComponent(type);
        }

        static object convert(JToken v, Type t)
        {
            if (v is JArray a && a.All(x => x.Type == JTokenType.Float || x.Type == JTokenType.Integer))
            {
                var f = a.Select(x => (float)x).ToArray();
                float at(int i) { return i < f.Length ? f[i] : 0f; }
                if (t == typeof(Vector2)) return new Vector2(at(0), at(1));
                if (t == typeof(Vector3)) return new Vector3(at(0), at(1), at(2));
                if (t == typeof(Vector4)) return new Vector4(at(0), at(1), at(2), at(3));
                if (t == typeof(Quaternion)) return f.Length == 3 ? Quaternion.Euler(at(0), at(1), at(2)) : new Quaternion(at(0), at(1), at(2), at(3));
                if (t == typeof(Color)) return new Color(at(0), at(1), at(2), f.Length > 3 ? at(3) : 1f);
                if (t == typeof(Rect)) return new Rect(at(0), at(1), at(2), at(3));
            }
            if (t == typeof(Color) && v.Type == JTokenType.String)
            {
                var s = ((string)v).TrimStart('#');
                byte h(int i) { return i + 2 <= s.Length ? Convert.ToByte(s.Substring(i, 2), 16) : (byte)255; }
                return (Color)new Color32(h(0), h(2), h(4), h(6));
            }
            if (t == typeof(List<UI.Dropdown.OptionData>) && v is JArray opts)
                return opts.Select(x => new UI.Dropdown.OptionData((string)x)).ToList();
            return v.ToObject(t);
        }
    }
}
