using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;

namespace RenraVo.SimpleUi.Util
{
    /// Loading of prefabs and assets, app folders, and reading/writing files, JSON and images.
    public static class IO
    {
        public static string persistentDataPath { get { return Application.persistentDataPath; } }

        public static string assetsFolderOfUnityProject { get { return Application.dataPath; } }

        /// Instantiates the prefab Resources/<prefabName>; the copy is named "Prefab_" plus the
        /// prefab's name (its file name, without folders) unless keepPrefabName is false.
        public static GameObject loadPrefab(string prefabName, bool keepPrefabName = true)
        {
            var prefab = Resources.Load<GameObject>(prefabName);
            if (prefab == null) {
                Log.e("Prefab not found in Resources: " + prefabName);
                return null;
            }
            var go = Object.Instantiate(prefab);
            if (keepPrefabName) {
                go.name = "Prefab_" + prefab.name;
            }
            return go;
        }

        public static GameObject loadPrefab(this string prefabName)
        {
            return loadPrefab(prefabName, true);
        }

        /// An asset from Resources, or for a path to a file on disk an image (Texture2D/Sprite) or
        /// text (TextAsset) read from that file.
        public static T loadAsset<T>(string pathInResourcesOrFile) where T : Object
        {
            if (pathInResourcesOrFile == null) return null;
            if (File.Exists(pathInResourcesOrFile)) {
                return loadAssetFromFile<T>(new FileX(pathInResourcesOrFile));
            }
            var resourcePath = pathInResourcesOrFile;
            var ext = Path.GetExtension(resourcePath);
            if (!string.IsNullOrEmpty(ext)) {
                resourcePath = resourcePath.Substring(0, resourcePath.Length - ext.Length);
            }
            var asset = Resources.Load<T>(resourcePath);
            if (asset == null) {
                Log.e("Asset not found: " + pathInResourcesOrFile + " (" + typeof(T).Name + ")");
            }
            return asset;
        }

        public static T loadAsset<T>(FileX file) where T : Object
        {
            return file == null ? null : file.isFile() ? loadAssetFromFile<T>(file) : loadAsset<T>(file.path);
        }

        private static T loadAssetFromFile<T>(FileX file) where T : Object
        {
            if (typeof(T) == typeof(Texture2D)) {
                return loadTextureFromFile(file, false) as T;
            }
            if (typeof(T) == typeof(Sprite)) {
                var tex = loadTextureFromFile(file, false);
                return tex == null ? null : Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)) as T;
            }
            if (typeof(T) == typeof(TextAsset)) {
                return new TextAsset(file.readAllText()) as T;
            }
            return Resources.Load<T>(file.path);
        }

        public static Sprite toSprite(this Texture2D texture)
        {
            return texture == null ? null : Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }

        public static Texture2D loadTextureFromFile(FileX file, bool markNonReadable)
        {
            if (!file.isNotNullAndExists()) {
                Log.e("Image file not found: " + file);
                return null;
            }
            return loadTextureFromBytes(file.readAllBytes(), markNonReadable);
        }

        public static Texture2D loadTextureFromFile(string path, bool markNonReadable)
        {
            return loadTextureFromFile(new FileX(path), markNonReadable);
        }

        public static Texture2D loadTextureFromBytes(byte[] bytes, bool markNonReadable)
        {
            var tex = new Texture2D(2, 2);
            tex.LoadImage(bytes, markNonReadable);
            return tex;
        }

        public static void saveTextureAsJpg(Texture2D texture, FileX targetFile)
        {
            saveToFile(targetFile, texture.EncodeToJPG());
        }

        /// A folder in the app's data folder the user may look into (created unless it must
        /// exist already; null if it must and does not).
        public static FileX getFolderForUserFriendlyInteraction(string subFolder = null, bool mustPreExist_b = false, bool noUserInteraction_b = true)
        {
            var folder = new FileX(Application.persistentDataPath);
            if (!string.IsNullOrEmpty(subFolder)) {
                folder = folder.getChild(subFolder);
            }
            if (!folder.exists) {
                if (mustPreExist_b) return null;
                folder.createDir();
            }
            return folder;
        }

        public static FileX getFolderForCaching()
        {
            return new FileX(Application.temporaryCachePath).createDir();
        }

        public static JSONWriter newDefaultJsonWriter() { return new JSONWriter(); }

        public static JSONReader newDefaultJsonReader() { return new JSONReader(); }

        public static void saveToJsonFile(object obj, FileX targetFile)
        {
            targetFile.saveToJsonFile(obj);
        }

        /// Writes the bytes; true when the file is there afterwards.
        public static bool saveToFile(FileX targetFile, byte[] bytes)
        {
            targetFile.parentDir.createDir();
            File.WriteAllBytes(targetFile.path, bytes);
            return File.Exists(targetFile.path);
        }

        public static Task saveToFileAsync(FileX targetFile, byte[] bytes)
        {
            return Task.Run(() => saveToFile(targetFile, bytes));
        }

        /// Writes the text; false (logged) if the file can't be written.
        public static bool saveTextToFile(string text, FileX targetFile)
        {
            try {
                targetFile.parentDir.createDir();
                File.WriteAllText(targetFile.path, text);
                return true;
            } catch (Exception e) {
                Log.e("Could not write " + targetFile, e);
                return false;
            }
        }

        public static Task<byte[]> loadFromFileAsync(FileX file)
        {
            return Task.Run(() => file.readAllBytes());
        }

        public static byte[] readFileFromStreamingAssets(string relativePath)
        {
            return File.ReadAllBytes(Path.Combine(Application.streamingAssetsPath, relativePath));
        }

        /// The version of the program's scripts assembly, e.g. "1.0.0.0".
        public static string getDllVersion()
        {
            return typeof(IO).Assembly.GetName().Version.ToString();
        }

        /// A world-space image: a GameObject named name with a SpriteRenderer showing the
        /// sprite at the given scale; with addCollider a BoxCollider makes it clickable.
        public static GameObject newImage(string name, Sprite sprite, Vector3 scale, bool addCollider = false)
        {
            var go = new GameObject(name);
            var renderer = go.AddComponent<SpriteRenderer>();
            renderer.sprite = sprite;
            go.transform.localScale = scale;
            if (addCollider) {
                go.AddComponent<BoxCollider>();
            }
            return go;
        }

        /// Logs an error with the message and both JSON forms when the two objects do not
        /// serialize to the same JSON; returns whether they did.
        public static bool assertEqualJson(object a, object b, string message)
        {
            var jsonA = Newtonsoft.Json.JsonConvert.SerializeObject(a);
            var jsonB = Newtonsoft.Json.JsonConvert.SerializeObject(b);
            if (jsonA == jsonB) {
                return true;
            }
            Log.e(message + "\n" + jsonA + "\n" + jsonB);
            return false;
        }
    }
}
