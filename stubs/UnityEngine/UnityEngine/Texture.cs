// Part of the Unity engine stand-in: base of textures (size and sampling settings).
namespace UnityEngine
{
    public class Texture : Object
    {
        internal int m_width, m_height;
        public virtual int width { get { return m_width; } set { m_width = value; } }
        public virtual int height { get { return m_height; } set { m_height = value; } }
        public TextureWrapMode wrapMode { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public int anisoLevel { get; set; }
        public float mipMapBias { get; set; }
        public Vector2 texelSize { get { return new Vector2(width > 0 ? 1f / width : 0f, height > 0 ? 1f / height : 0f); } }
        /// <summary>
        /// Always zero here; Unity returns the texture's handle in the graphics API.
        /// </summary>
        public System.IntPtr GetNativeTexturePtr() { return System.IntPtr.Zero; }
    }
}
