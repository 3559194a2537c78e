// Part of the Unity engine stand-in: a material holding its properties (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();

        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; foreach (var p in source.props) props[p.Key] = p.Value; name = source.name; }

        public Shader shader { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public Vector2 mainTextureOffset { get; set; }
        public int renderQueue { get; set; }

        T get<T>(string n, T d) { return props.TryGetValue(n, out var v) && v is T t ? t : d; }
        public void SetColor(string name, Color value) { props[name] = value; }
        public Color GetColor(string name) { return get(name, Color.white); }
        public void SetTexture(string name, Texture value) { props[name] = value; }
        public Texture GetTexture(string name) { return get<Texture>(name, null); }
        public void SetFloat(string name, float value) { props[name] = value; }
        public float GetFloat(string name) { return get(name, 0f); }
        public void SetInt(string name, int value) { props[name] = value; }
        public int GetInt(string name) { return get(name, 0); }
        public void SetVector(string name, Vector4 value) { props[name] = value; }
        public Vector4 GetVector(string name) { return get(name, Vector4.zero); }
        public void SetMatrix(string name, Matrix4x4 value) { props[name] = value; }
        /// <summary>
        /// Kept apart from mainTextureScale and mainTextureOffset here, while in Unity those two
        /// are the scale and offset of _MainTex.
        /// </summary>
        public void SetTextureScale(string name, Vector2 value) { props[name + "_ST_scale"] = value; }
        public void SetTextureOffset(string name, Vector2 value) { props[name + "_ST_offset"] = value; }
        /// <summary>
        /// True only for names set earlier here; Unity asks the shader.
        /// </summary>
        public bool HasProperty(string name) { return props.ContainsKey(name); }
        /// <summary>
        /// Keyword changes are ignored here; Unity keeps them in shaderKeywords.
        /// </summary>
        public void EnableKeyword(string keyword) { }
        public void DisableKeyword(string keyword) { }
            public void SetOverrideTag(string tag, string val) { props["tag:" + tag] = val; }
        public string GetTag(string tag, bool searchFallbacks) { return get("tag:" + tag, ""); }
    }
}
