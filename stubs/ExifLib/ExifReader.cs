// Stand-in for the ExifLib library (not served on NuGet): reads EXIF tags of a JPEG file, written
// from the program's callers (ExifReader(path), GetTagValue(tag, out double), Dispose).
using System;
using System.IO;

namespace ExifLib
{
    public class ExifReader : IDisposable
    {
        private readonly byte[] tiff;
        private readonly bool littleEndian;

        /// <summary>
        /// Finds the APP1 "Exif" segment of the JPEG and keeps its TIFF block.
        /// </summary>
        public ExifReader(string path)
        {
            var bytes = File.ReadAllBytes(path);
            if (bytes.Length < 4 || bytes[0] != 0xFF || bytes[1] != 0xD8)
            {
                throw new ExifLibException("Not a JPEG file: " + path);
            }
            var pos = 2;
            while (pos + 4 <= bytes.Length && bytes[pos] == 0xFF)
            {
                var marker = bytes[pos + 1];
                var length = (bytes[pos + 2] << 8) | bytes[pos + 3];
                if (marker == 0xE1 && pos + 10 <= bytes.Length && bytes[pos + 4] == 'E' && bytes[pos + 5] == 'x' && bytes[pos + 6] == 'i' && bytes[pos + 7] == 'f')
                {
                    tiff = new byte[length - 8];
                    Array.Copy(bytes, pos + 10, tiff, 0, tiff.Length);
                    littleEndian = tiff[0] == 'I';
                    return;
                }
                if (marker == 0xDA)
                {
                    break;
                }
                pos += 2 + length;
            }
            throw new ExifLibException("No EXIF data in " + path);
        }

        /// <summary>
        /// Reads a numeric tag (a rational or an integer) of IFD0, the EXIF IFD or the GPS IFD.
        /// Returns false when the image does not have the tag.
        /// </summary>
        public bool GetTagValue(ExifTags tag, out double result)
        {
            result = 0;
            var ifd = (int)tag >= 0x10000 ? (int)tag >> 16 : 0;
            var ifdOffset = (int)u32(4);
            if (ifd != 0)
            {
                var pointerTag = ifd == 1 ? 0x8769 : 0x8825;
                var entry = findEntry(ifdOffset, pointerTag);
                if (entry < 0) return false;
                ifdOffset = (int)u32(entry + 8);
            }
            var tagEntry = findEntry(ifdOffset, (int)tag & 0xFFFF);
            if (tagEntry < 0) return false;
            var type = u16(tagEntry + 2);
            switch (type)
            {
                case 3: result = u16(tagEntry + 8); return true;
                case 4: result = u32(tagEntry + 8); return true;
                case 5:
                case 10:
                    var valueOffset = (int)u32(tagEntry + 8);
                    var denominator = u32(valueOffset + 4);
                    result = denominator == 0 ? 0 : (double)u32(valueOffset) / denominator;
                    return true;
                default:
                    return false;
            }
        }

        private int findEntry(int ifdOffset, int tagId)
        {
            if (ifdOffset <= 0 || ifdOffset + 2 > tiff.Length) return -1;
            var count = u16(ifdOffset);
            for (var i = 0; i < count; i++)
            {
                var entry = ifdOffset + 2 + i * 12;
                if (entry + 12 > tiff.Length) return -1;
                if (u16(entry) == tagId) return entry;
            }
            return -1;
        }

        private int u16(int at)
        {
            return littleEndian ? tiff[at] | (tiff[at + 1] << 8) : (tiff[at] << 8) | tiff[at + 1];
        }

        private uint u32(int at)
        {
            return littleEndian
                ? (uint)(tiff[at] | (tiff[at + 1] << 8) | (tiff[at + 2] << 16) | (tiff[at + 3] << 24))
                : (uint)((tiff[at] << 24) | (tiff[at + 1] << 16) | (tiff[at + 2] << 8) | tiff[at + 3]);
        }

        /// <summary>
        /// Empty here, because the constructor has already read the whole file into memory and
        /// keeps no file open; ExifLib's own reader keeps a stream on the file open, and its
        /// Dispose closes that stream.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
