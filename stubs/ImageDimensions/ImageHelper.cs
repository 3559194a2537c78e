// Stand-in for the ImageDimensions library (not served on NuGet): reads an image's size from the
// PNG or JPEG header without decoding the pixels. Written from the program's callers.
using System;
using System.IO;

namespace ImageDimensions
{
    public static class ImageHelper
    {
        /// Throws when the stream is neither PNG nor JPEG or has no size in its header.
        public static Size GetDimensions(BinaryReader reader)
        {
            byte b0 = reader.ReadByte(), b1 = reader.ReadByte();
            if (b0 == 0x89 && b1 == 0x50) {
                // PNG: 8-byte signature, then the IHDR chunk (length, type, width, height).
                reader.ReadBytes(14);
                return new Size(readBigEndian(reader, 4), readBigEndian(reader, 4));
            }
            if (b0 == 0xFF && b1 == 0xD8) {
                while (true) {
                    while (reader.ReadByte() != 0xFF) { }
                    byte marker = reader.ReadByte();
                    while (marker == 0xFF) marker = reader.ReadByte();
                    if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7)) continue;
                    int length = readBigEndian(reader, 2);
                    // Start-of-frame markers (C0..CF without DHT C4, JPG C8, DAC CC) hold the size.
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC) {
                        reader.ReadByte();
                        int height = readBigEndian(reader, 2);
                        int width = readBigEndian(reader, 2);
                        return new Size(width, height);
                    }
                    reader.ReadBytes(length - 2);
                }
            }
            throw new ArgumentException("Could not recognise image format.");
        }

        private static int readBigEndian(BinaryReader reader, int count)
        {
            int value = 0;
            for (int i = 0; i < count; i++) value = (value << 8) | reader.ReadByte();
            return value;
        }
    }
}
