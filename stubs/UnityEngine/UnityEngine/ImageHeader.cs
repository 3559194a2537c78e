// Part of the Unity engine stand-in: reads PNG/JPEG sizes from headers, decodes images (System.Drawing, else plain PNGs), writes PNG and JPEG.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    internal static class ImageHeader
    {
        internal static bool isJpeg(byte[] d) { return d.Length > 3 && d[0] == 0xFF && d[1] == 0xD8; }
        static bool isPng(byte[] d) { return d.Length > 24 && d[0] == 0x89 && d[1] == 0x50 && d[2] == 0x4E && d[3] == 0x47; }
        static int be32(byte[] d, int o) { return (d[o] << 24) | (d[o + 1] << 16) | (d[o + 2] << 8) | d[o + 3]; }

        internal static bool tryReadSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (isPng(d)) { w = be32(d, 16); h = be32(d, 20); return w > 0 && h > 0; }
            if (isJpeg(d))
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    var marker = d[i + 1];
                    if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7)) { i += 2; continue; }
                    var len = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        h = (d[i + 5] << 8) | d[i + 6];
                        w = (d[i + 7] << 8) | d[i + 8];
                        return w > 0 && h > 0;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }

        /// <summary>Decodes an image through System.Drawing, else a plain PNG (rows bottom-up as Unity holds them).</summary>
        internal static bool tryDecode(byte[] d, out Color32[] pixels, out int w, out int h)
        {
            try
            {
                using (var bmp = new System.Drawing.Bitmap(new MemoryStream(d)))
                {
                    w = bmp.Width; h = bmp.Height;
                    var data = bmp.LockBits(new System.Drawing.Rectangle(0, 0, w, h), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    var raw = new byte[data.Stride * h];
                    System.Runtime.InteropServices.Marshal.Copy(data.Scan0, raw, 0, raw.Length);
                    bmp.UnlockBits(data);
                    pixels = new Color32[w * h];
                    for (int y = 0; y < h; y++)
                        for (int x = 0; x < w; x++)
                        {
                            int o = y * data.Stride + x * 4;
                            pixels[(h - 1 - y) * w + x] = new Color32(raw[o + 2], raw[o + 1], raw[o], raw[o + 3]);
                        }
                    return true;
                }
            }
            catch (Exception) { }
            return tryDecodePng(d, out pixels, out w, out h);
        }

        /// <summary>Encodes as JPEG through System.Drawing; null where that is not available.</summary>
        internal static byte[] encodeJpg(Color32[] px, int w, int h, int quality)
        {
            try
            {
                using (var bmp = new System.Drawing.Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                {
                    var data = bmp.LockBits(new System.Drawing.Rectangle(0, 0, w, h), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    var raw = new byte[data.Stride * h];
                    for (int y = 0; y < h; y++)
                        for (int x = 0; x < w; x++)
                        {
                            var p = px[(h - 1 - y) * w + x]; int o = y * data.Stride + x * 3;
                            raw[o] = p.b; raw[o + 1] = p.g; raw[o + 2] = p.r;
                        }
                    System.Runtime.InteropServices.Marshal.Copy(raw, 0, data.Scan0, raw.Length);
                    bmp.UnlockBits(data);
                    var codec = System.Array.Find(System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders(), c => c.FormatID == System.Drawing.Imaging.ImageFormat.Jpeg.Guid);
                    var prms = new System.Drawing.Imaging.EncoderParameters(1);
                    prms.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Mathf.Clamp(quality, 1, 100));
                    var ms = new MemoryStream();
                    bmp.Save(ms, codec, prms);
                    return ms.ToArray();
                }
            }
            catch (Exception) { return null; }
        }

        /// <summary>Decodes a non-interlaced 8-bit RGB/RGBA/gray PNG (rows bottom-up as Unity holds them).</summary>
        internal static bool tryDecodePng(byte[] d, out Color32[] pixels, out int w, out int h)
        {
            pixels = null; w = h = 0;
            try
            {
                if (!isPng(d)) return false;
                w = be32(d, 16); h = be32(d, 20);
                int depth = d[24], type = d[25], interlace = d[28];
                if (depth != 8 || interlace != 0 || !(type == 0 || type == 2 || type == 4 || type == 6)) return false;
                int bpp = type == 0 ? 1 : type == 2 ? 3 : type == 4 ? 2 : 4;
                var idat = new MemoryStream();
                for (int o = 8; o + 8 <= d.Length;)
                {
                    int len = be32(d, o); var t = System.Text.Encoding.ASCII.GetString(d, o + 4, 4);
                    if (t == "IDAT") idat.Write(d, o + 8, len);
                    if (t == "IEND") break;
                    o += 12 + len;
                }
                idat.Position = 2;
                var raw = new MemoryStream();
                using (var z = new DeflateStream(idat, CompressionMode.Decompress)) z.CopyTo(raw);
                var r = raw.ToArray();
                int stride = w * bpp;
                var prev = new byte[stride]; var cur = new byte[stride];
                pixels = new Color32[w * h];
                for (int y = 0; y < h; y++)
                {
                    int f = r[y * (stride + 1)];
                    Array.Copy(r, y * (stride + 1) + 1, cur, 0, stride);
                    for (int x = 0; x < stride; x++)
                    {
                        int a = x >= bpp ? cur[x - bpp] : 0, b = prev[x], c = x >= bpp ? prev[x - bpp] : 0;
                        int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
                        int pred = f == 1 ? a : f == 2 ? b : f == 3 ? (a + b) / 2 : f == 4 ? (pa <= pb && pa <= pc ? a : pb <= pc ? b : c) : 0;
                        cur[x] = (byte)(cur[x] + pred);
                    }
                    for (int x = 0; x < w; x++)
                    {
                        int o = x * bpp; Color32 px;
                        if (bpp == 1) px = new Color32(cur[o], cur[o], cur[o], 255);
                        else if (bpp == 2) px = new Color32(cur[o], cur[o], cur[o], cur[o + 1]);
                        else if (bpp == 3) px = new Color32(cur[o], cur[o + 1], cur[o + 2], 255);
                        else px = new Color32(cur[o], cur[o + 1], cur[o + 2], cur[o + 3]);
                        pixels[(h - 1 - y) * w + x] = px;
                    }
                    var tmp = prev; prev = cur; cur = tmp;
                }
                return true;
            }
            catch (Exception) { pixels = null; return false; }
        }

        static readonly uint[] crcTable = makeCrcTable();
        static uint[] makeCrcTable()
        {
            var t = new uint[256];
            for (uint n = 0; n < 256; n++) { var c = n; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1; t[n] = c; }
            return t;
        }

        static void chunk(Stream s, string type, byte[] data)
        {
            var t = System.Text.Encoding.ASCII.GetBytes(type);
            writeBe(s, (uint)data.Length);
            s.Write(t, 0, 4); s.Write(data, 0, data.Length);
            uint c = 0xFFFFFFFFu;
            foreach (var b in t) c = crcTable[(c ^ b) & 0xFF] ^ (c >> 8);
            foreach (var b in data) c = crcTable[(c ^ b) & 0xFF] ^ (c >> 8);
            writeBe(s, c ^ 0xFFFFFFFFu);
        }
        static void writeBe(Stream s, uint v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }

        internal static byte[] encodePng(Color32[] px, int w, int h)
        {
            var raw = new byte[h * (w * 4 + 1)];
            for (int y = 0; y < h; y++)
            {
                int o = y * (w * 4 + 1);
                for (int x = 0; x < w; x++)
                {
                    var p = px[(h - 1 - y) * w + x];
                    raw[o + 1 + x * 4] = p.r; raw[o + 2 + x * 4] = p.g; raw[o + 3 + x * 4] = p.b; raw[o + 4 + x * 4] = p.a;
                }
            }
            var z = new MemoryStream();
            z.WriteByte(0x78); z.WriteByte(0x9C);
            using (var def = new DeflateStream(z, CompressionLevel.Optimal, true)) def.Write(raw, 0, raw.Length);
            uint a = 1, b = 0;
            foreach (var by in raw) { a = (a + by) % 65521; b = (b + a) % 65521; }
            writeBe(z, (b << 16) | a);
            var s = new MemoryStream();
            s.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            var ihdr = new MemoryStream();
            writeBe(ihdr, (uint)w); writeBe(ihdr, (uint)h);
            ihdr.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
            chunk(s, "IHDR", ihdr.ToArray());
            chunk(s, "IDAT", z.ToArray());
            chunk(s, "IEND", new byte[0]);
            return s.ToArray();
        }
    }
}
