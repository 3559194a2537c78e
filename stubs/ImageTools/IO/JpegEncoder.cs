// Stand-in for the ImageTools library (not served on NuGet): writes an ExtendedImage as JPEG.
// Written from the program's callers.
using System.Drawing.Imaging;
using System.IO;

namespace ImageTools.IO.Jpeg
{
    public class JpegEncoder
    {
        public void Encode(ExtendedImage image, Stream stream)
        {
            image.bitmap.Save(stream, ImageFormat.Jpeg);
        }
    }
}
