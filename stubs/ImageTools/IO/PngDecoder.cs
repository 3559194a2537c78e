// Stand-in for the ImageTools library (not served on NuGet): decodes a PNG stream into an
// ExtendedImage (System.Drawing). Written from the program's callers.
using System.Drawing;
using System.IO;

namespace ImageTools.IO.Png
{
    public class PngDecoder
    {
        public void Decode(ExtendedImage image, Stream stream)
        {
            // Copied so that the image does not hold on to the stream.
            using (var decoded = new Bitmap(stream)) {
                image.bitmap = new Bitmap(decoded);
            }
        }
    }
}
