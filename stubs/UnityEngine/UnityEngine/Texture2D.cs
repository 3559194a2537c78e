// Part of the Unity engine stand-in: a texture holding its pixels; LoadImage reads PNG/JPEG sizes, EncodeToPNG writes a real PNG.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        Color32[] m_pixels;
        byte[] m_encoded;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { m_width = width; m_height = height; format = textureFormat; m_pixels = new Color32[Math.Max(0, width * height)]; }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear) : this(width, height, textureFormat, mipChain) { }

        public TextureFormat format { get; private set; }
        /// <summary>
        /// Always 1, even for a texture built with mipChain true, which Unity gives a full mip
        /// chain.
        /// </summary>
        public int mipmapCount { get { return 1; } }
        /// <summary>
        /// Always true, even after LoadImage with markNonReadable set, which in Unity makes the
        /// texture non-readable.
        /// </summary>
        public bool isReadable { get { return true; } }
        public static Texture2D whiteTexture { get { var t = new Texture2D(4, 4); t.SetPixels32(fill(16, new Color32(255, 255, 255, 255))); return t; } }
        public static Texture2D blackTexture { get { var t = new Texture2D(4, 4); t.SetPixels32(fill(16, new Color32(0, 0, 0, 255))); return t; } }

        static Color32[] fill(int n, Color32 c) { var a = new Color32[n]; for (int i = 0; i < n; i++) a[i] = c; return a; }

        /// <summary>The encoded bytes last loaded by LoadImage (the image file as given).</summary>
        public byte[] encodedBytes { get { return m_encoded; } }

        public bool LoadImage(byte[] data) { return LoadImage(data, false); }
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            if (data == null || data.Length == 0) return false;
            if (!ImageHeader.tryReadSize(data, out var w, out var h))
            {
                // Unity shows the 8x8 "missing" texture for data it cannot read
                m_width = 8; m_height = 8; m_pixels = fill(64, new Color32(255, 0, 255, 255)); m_encoded = null;
                return false;
            }
            m_width = w; m_height = h; m_encoded = data;
            m_pixels = null;
            format = TextureFormat.RGBA32;
            return true;
        }

        Color32[] pixels()
        {
            if (m_pixels == null || m_pixels.Length != m_width * m_height)
                m_pixels = m_encoded != null && ImageHeader.tryDecode(m_encoded, out var px, out var w, out var h) && w == m_width && h == m_height
                    ? px : fill(m_width * m_height, new Color32(128, 128, 128, 255));
            return m_pixels;
        }

        public void LoadRawTextureData(byte[] data)
        {
            var px = new Color32[m_width * m_height];
            int bpp = format == TextureFormat.RGB24 ? 3 : format == TextureFormat.Alpha8 || format == TextureFormat.R8 ? 1 : 4;
            for (int i = 0; i < px.Length && (i + 1) * bpp <= data.Length; i++)
            {
                int o = i * bpp;
                if (bpp == 1) px[i] = new Color32(data[o], data[o], data[o], 255);
                else if (bpp == 3) px[i] = new Color32(data[o], data[o + 1], data[o + 2], 255);
                else if (format == TextureFormat.ARGB32) px[i] = new Color32(data[o + 1], data[o + 2], data[o + 3], data[o]);
                else if (format == TextureFormat.BGRA32) px[i] = new Color32(data[o + 2], data[o + 1], data[o], data[o + 3]);
                else px[i] = new Color32(data[o], data[o + 1], data[o + 2], data[o + 3]);
            }
            m_pixels = px; m_encoded = null;
        }
        /// <summary>
        /// The pointer and size are ignored and the pixels stay as they were; Unity copies size
        /// bytes from the pointer.
        /// </summary>
        public void LoadRawTextureData(IntPtr data, int size) { }
        public byte[] GetRawTextureData()
        {
            var px = pixels(); var b = new byte[px.Length * 4];
            for (int i = 0; i < px.Length; i++) { b[i * 4] = px[i].r; b[i * 4 + 1] = px[i].g; b[i * 4 + 2] = px[i].b; b[i * 4 + 3] = px[i].a; }
            return b;
        }

        public Color32[] GetPixels32() { return (Color32[])pixels().Clone(); }
        public Color32[] GetPixels32(int miplevel) { return GetPixels32(); }
        public Color[] GetPixels() { var p = pixels(); var r = new Color[p.Length]; for (int i = 0; i < p.Length; i++) r[i] = p[i]; return r; }
        public Color[] GetPixels(int miplevel) { return GetPixels(); }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var p = pixels(); var r = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) r[j * blockWidth + i] = p[(y + j) * m_width + x + i];
            return r;
        }
        public Color GetPixel(int x, int y) { var p = pixels(); x = Mathf.Clamp(x, 0, m_width - 1); y = Mathf.Clamp(y, 0, m_height - 1); return p.Length == 0 ? Color.clear : (Color)p[y * m_width + x]; }
        /// <summary>
        /// Reads the one texel under u,v with no blending; Unity interpolates between the four
        /// nearest texels.
        /// </summary>
        public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * m_width), (int)(v * m_height)); }
        public void SetPixel(int x, int y, Color color) { var p = pixels(); if (x >= 0 && y >= 0 && x < m_width && y < m_height) p[y * m_width + x] = color; m_encoded = null; }
        public void SetPixels32(Color32[] colors) { m_pixels = (Color32[])colors.Clone(); m_encoded = null; }
        public void SetPixels32(Color32[] colors, int miplevel) { SetPixels32(colors); }
        public void SetPixels(Color[] colors) { var p = new Color32[colors.Length]; for (int i = 0; i < p.Length; i++) p[i] = colors[i]; m_pixels = p; m_encoded = null; }
        public void SetPixels(Color[] colors, int miplevel) { SetPixels(colors); }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            var p = pixels();
            for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) p[(y + j) * m_width + x + i] = colors[j * blockWidth + i];
            m_encoded = null;
        }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        public bool Resize(int width, int height) { m_width = width; m_height = height; m_pixels = new Color32[width * height]; m_encoded = null; return true; }
        public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) { this.format = format; return Resize(width, height); }
        /// <summary>
        /// Does nothing here, so the texture keeps its pixels; Unity copies the rectangle from the
        /// active render target.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        /// <summary>
        /// Leaves the format as it is; Unity converts the texture to a compressed format.
        /// </summary>
        public void Compress(bool highQuality) { }

        public byte[] EncodeToPNG() { return ImageHeader.encodePng(pixels(), m_width, m_height); }
        public byte[] EncodeToJPG() { return EncodeToJPG(75); }
        /// <summary>JPEG through System.Drawing (PNG bytes where it is missing); a JPEG loaded and not changed goes out as loaded.</summary>
        public byte[] EncodeToJPG(int quality)
        {
            if (m_encoded != null && ImageHeader.isJpeg(m_encoded)) return (byte[])m_encoded.Clone();
            return ImageHeader.encodeJpg(pixels(), m_width, m_height, quality) ?? EncodeToPNG();
        }
    
        /// <summary>Packs the textures side by side in one row; returns each one's rect in 0..1 atlas space.</summary>
        public Rect[] PackTextures(Texture2D[] textures, int padding) { return PackTextures(textures, padding, 2048); }
        /// <summary>
        /// maximumAtlasSize is not applied here; Unity scales the textures down when the atlas
        /// would exceed it.
        /// </summary>
        public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize)
        {
            int w = 0, h = 1;
            foreach (var t in textures) { w += t.width + padding; h = Math.Max(h, t.height); }
            w = Math.Max(1, w - padding);
            var px = new Color32[w * h];
            var rects = new Rect[textures.Length];
            int x = 0;
            for (int i = 0; i < textures.Length; i++)
            {
                var t = textures[i]; var src = t.GetPixels32();
                for (int yy = 0; yy < t.height; yy++) for (int xx = 0; xx < t.width; xx++) px[yy * w + x + xx] = src[yy * t.width + xx];
                rects[i] = new Rect((float)x / w, 0f, (float)t.width / w, (float)t.height / h);
                x += t.width + padding;
            }
            m_width = w; m_height = h; m_pixels = px; m_encoded = null;
            return rects;
        }
    }
}
