// Stand-in for the ImageTools library (not served on NuGet): a decoded image (on System.Drawing)
// with its pixel size, resized by a resizer. Written from the program's callers.
using System.Drawing;
using ImageTools.Filtering;

namespace ImageTools
{
    public class ExtendedImage
    {
        internal Bitmap bitmap;

        public int PixelWidth { get { return bitmap.Width; } }

        public int PixelHeight { get { return bitmap.Height; } }

        public static ExtendedImage Resize(ExtendedImage source, int width, int height, NearestNeighborResizer resizer)
        {
            return resizer.Resize(source, width, height);
        }
    }
}
