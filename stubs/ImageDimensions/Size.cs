// Stand-in for the ImageDimensions library (not served on NuGet): an image's width and height in
// pixels, as ImageHelper.GetDimensions answers them. Written from the program's callers.
namespace ImageDimensions
{
    public class Size
    {
        public readonly double width;
        public readonly double height;

        public Size(double width, double height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
