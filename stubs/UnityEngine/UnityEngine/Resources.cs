// Part of the Unity engine stand-in: loads files from the folders named Resources in the part folders (see stubs/UnityEngine/README.md).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public sealed class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static List<string> folders;

        /// <summary>The repository root: env APP_ROOT, else the first folder above this assembly that holds App.sln.</summary>
        public static string appRoot
        {
            get
            {
                var r = Environment.GetEnvironmentVariable("APP_ROOT");
                if (!string.IsNullOrEmpty(r)) return Path.GetFullPath(r);
                foreach (var start in new[] { Path.GetDirectoryName(typeof(Resources).Assembly.Location), Directory.GetCurrentDirectory() })
                    for (var d = start; !string.IsNullOrEmpty(d); d = Path.GetDirectoryName(d))
                        if (File.Exists(Path.Combine(d, "App.sln"))) return d;
                return Directory.GetCurrentDirectory();
            }
        }

        /// <summary>Every folder named Resources under src of the repository.</summary>
        internal static List<string> resourceFolders()
        {
            return folders ?? (folders = sourceFolders("Resources"));
        }

        /// <summary>Every folder with that name under src of the repository.</summary>
        internal static List<string> sourceFolders(string name)
        {
            var src = Path.Combine(appRoot, "src");
            var list = Directory.Exists(src) ? Directory.GetDirectories(src, name, SearchOption.AllDirectories).ToList() : new List<string>();
            list.Sort(StringComparer.Ordinal);
            return list;
        }

        static readonly string[] imageExt = { ".png", ".jpg", ".jpeg" };

        /// <summary>Files whose path under a Resources folder, without extension, is the given path.</summary>
        static IEnumerable<string> candidates(string path)
        {
            path = path.Replace('\\', '/').Trim('/');
            foreach (var folder in resourceFolders())
            {
                var full = Path.Combine(folder, path);
                var dir = Path.GetDirectoryName(full);
                var stem = Path.GetFileName(full);
                if (!Directory.Exists(dir)) continue;
                foreach (var f in Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal))
                {
                    var name = Path.GetFileName(f);
                    if (name.EndsWith(".meta")) continue;
                    if (name == stem + ".prefab.json" || name == stem + ".asset.json" || Path.GetFileNameWithoutExtension(name) == stem) yield return f;
                }
            }
        }

        static bool isPrefab(string f) { return f.EndsWith(".prefab.json"); }
        static bool isImage(string f) { return imageExt.Contains(Path.GetExtension(f).ToLowerInvariant()); }

        static Object loadFile(string f, Type type)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (!isPrefab(f)) return null;
                var go = PrefabReader.read(File.ReadAllText(f), Path.GetFileName(f).Replace(".prefab.json", ""));
                return type == typeof(GameObject) ? go : (Object)go.GetComponent(type);
            }
            if (type == typeof(Sprite) || type == typeof(Texture2D) || type == typeof(Texture))
            {
                if (!isImage(f)) return null;
                var tex = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(f) };
                tex.LoadImage(File.ReadAllBytes(f));
                if (type != typeof(Sprite)) return tex;
                // Any image loads as a sprite here, spanning the whole texture with a centred
                // pivot. In Unity, Load of a Sprite gives null unless the texture was imported as
                // one, and it takes its rect and pivot from the import settings.
                return Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            if (type == typeof(Font))
            {
                var ext = Path.GetExtension(f).ToLowerInvariant();
                // The font is named after the file only; the file itself is never read, unlike in
                // Unity.
                return ext == ".ttf" || ext == ".otf" ? new Font(Path.GetFileNameWithoutExtension(f)) : null;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                if (!f.EndsWith(".asset.json")) return null;
                var so = ScriptableObject.CreateInstance(type);
                JsonUtility.FromJsonOverwrite(File.ReadAllText(f), so);
                return so;
            }
            if (type == typeof(TextAsset))
            {
                if (isPrefab(f)) return null;
                // Every file but a prefab, images included, loads here as a TextAsset of its raw
                // bytes. Unity gives a TextAsset only for its text asset kinds.
                return new TextAsset(File.ReadAllBytes(f)) { name = Path.GetFileNameWithoutExtension(f) };
            }
            if (type == typeof(Object))
            {
                if (isPrefab(f)) return loadFile(f, typeof(GameObject));
                if (isImage(f)) return loadFile(f, typeof(Texture2D));
                return loadFile(f, typeof(TextAsset));
            }
            return null;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            var key = systemTypeInstance.FullName + "|" + path;
            lock (cache)
            {
                if (cache.TryGetValue(key, out var hit) && hit != null) return hit;
                foreach (var f in candidates(path))
                {
                    var o = loadFile(f, systemTypeInstance);
                    if (o != null) { cache[key] = o; return o; }
                }
                return null;
            }
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var r = new ResourceRequest { asset = Load(path, type) };
            EngineLoop.post(r.complete);
            return r;
        }

        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var result = new List<Object>();
            foreach (var folder in resourceFolders())
            {
                var dir = Path.Combine(folder, path.Replace('\\', '/').Trim('/'));
                if (!Directory.Exists(dir)) continue;
                foreach (var f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                {
                    if (f.EndsWith(".meta")) continue;
                    var rel = f.Substring(folder.Length + 1).Replace('\\', '/');
                    rel = isPrefab(rel) ? rel.Substring(0, rel.Length - ".prefab.json".Length) : rel.EndsWith(".asset.json") ? rel.Substring(0, rel.Length - ".asset.json".Length) : Path.ChangeExtension(rel, null);
                    var o = Load(rel, systemTypeInstance);
                    if (o != null && !result.Contains(o)) result.Add(o);
                }
            }
            return result.ToArray();
        }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return FindObjectsOfTypeAll(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfTypeAll(Type type) { return Object.FindObjectsOfType(type, true); }

        /// <summary>Built-in resources: a font is known by name; anything else is not there.</summary>
        public static T GetBuiltinResource<T>(string path) where T : Object { return (T)GetBuiltinResource(typeof(T), path); }
        public static Object GetBuiltinResource(Type type, string path) { return type == typeof(Font) ? new Font(Path.GetFileNameWithoutExtension(path)) : null; }

        /// <summary>
        /// Nothing is unloaded and the cache keeps its entry, so a later Load returns the same
        /// object. In Unity, an unloaded asset is read again on the next Load.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); EngineLoop.post(op.complete); return op; }
    }
}
