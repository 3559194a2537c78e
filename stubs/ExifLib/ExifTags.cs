// Stand-in for the ExifLib library: the EXIF tags the program reads. The high 16 bits name the
// IFD (0 = IFD0, 1 = EXIF, 2 = GPS), the low 16 bits the tag id.
namespace ExifLib
{
    public enum ExifTags
    {
        GPSImgDirection = 0x20011
    }
}
