// Part of the Unity engine stand-in: UI draw state (nothing is drawn).
namespace UnityEngine
{
    /// <summary>
    /// Only the color is kept; SetMaterial and SetTexture store nothing, unlike Unity.
    /// </summary>
    public sealed class CanvasRenderer : Component
    {
        Color m_color = Color.white;
        public bool cull { get; set; }
        public int materialCount { get; set; }
        public void SetColor(Color color) { m_color = color; }
        public Color GetColor() { return m_color; }
        public void SetAlpha(float alpha) { m_color.a = alpha; }
        public float GetAlpha() { return m_color.a; }
        public void SetMaterial(Material material, Texture texture) { }
        public void SetTexture(Texture texture) { }
        public void Clear() { }
    }
}
