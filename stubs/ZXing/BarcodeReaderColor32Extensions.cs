// Stand-in for the engine binding of ZXing.Net (zxing.unity.dll, not served): the
// Decode(Color32[], width, height) the code calls, handed on to the served ZXing.Net package.
using UnityEngine;

namespace ZXing
{
    public static class BarcodeReaderColor32Extensions
    {
        /// <summary>
        /// Decodes an engine frame: pixels run row by row from the bottom row up, as GetPixels32
        /// gives them.
        /// </summary>
        public static Result Decode(this BarcodeReader reader, Color32[] pixels, int width, int height)
        {
            var rgba = new byte[width * height * 4];
            for (int y = 0; y < height; y++) {
                var source = (height - 1 - y) * width;
                for (int x = 0; x < width; x++) {
                    var c = pixels[source + x];
                    var i = (y * width + x) * 4;
                    rgba[i] = c.r;
                    rgba[i + 1] = c.g;
                    rgba[i + 2] = c.b;
                    rgba[i + 3] = c.a;
                }
            }
            return reader.Decode(rgba, width, height, RGBLuminanceSource.BitmapFormat.RGBA32);
        }
    }
}
