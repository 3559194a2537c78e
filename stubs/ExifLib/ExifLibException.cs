// Stand-in for the ExifLib library: the error for a file without readable EXIF data.
using System;

namespace ExifLib
{
    public class ExifLibException : Exception
    {
        public ExifLibException(string message) : base(message)
        {
        }
    }
}
