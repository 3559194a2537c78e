// Stand-in for the ImageTools library (not served on NuGet): writes an ExtendedImage as PNG.
// Written from the program's callers.
using System.Drawing.Imaging;
using System.IO;

namespace ImageTools.IO.Png
{
    public class PngEncoder
    {
        public void Encode(ExtendedImage image, Stream stream)
        {
            image.bitmap.Save(stream, ImageFormat.Png);
        }
    }
}
