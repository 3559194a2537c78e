/*
 * Checks two LAS point-cloud readers against small files built in memory. A LAS 1.2 header and
 * fixed point records are written byte by byte at the offsets the LAS standard gives. LasParserV2
 * is reached through its private parseLAS method. The older reader is reached through its nested
 * LASFile type, whose methods and fields are called by name with reflection. The three sample
 * points have known raw integers, intensities and colours, so each expected position follows from
 * the header's scale and offset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UcModelLoader.LasLoader;
using UnityEngine;
using Xunit;

namespace Tests.ModelLoader
{
    /// <summary>
    /// Has no collection attribute, though it creates a GameObject for each V2 parse.
    /// </summary>
    public class LasParserTests
    {
        /// <summary>A LAS 1.2 file: 227-byte header, no VLRs, point format 2 (26 bytes a point), each record followed by extraBytes.</summary>
        static byte[] lasFile(byte format, int[][] points, ushort[][] colours, int extraBytes = 0)
        {
            // Record length is 26 for format 2 and 20 for any other format, plus the extra bytes.
            // With extraBytes 4, for example, a format-2 record takes 30 bytes.
            var recordLength = (format == 2 ? 26 : 20) + extraBytes;
            var bytes = new byte[227 + points.Length * recordLength];
            void put(int pos, byte[] b) { Array.Copy(b, 0, bytes, pos, b.Length); }
            put(0, System.Text.Encoding.ASCII.GetBytes("LASF"));
            // Header bytes 24 and 25 are the version major and minor, giving "1.2".
            bytes[24] = 1;
            bytes[25] = 2;
            // The header size and the offset to point data are both 227, so the points follow the
            // header directly and there are no variable-length records.
            put(94, BitConverter.GetBytes((ushort)227));
            put(96, BitConverter.GetBytes((uint)227));
            bytes[104] = format;
            put(105, BitConverter.GetBytes((ushort)recordLength));
            put(107, BitConverter.GetBytes((uint)points.Length));
            // Scale factors and offsets for x, y, z. Point 0's raw x of 100 gives 100*0.01+500 =
            // 501, and its z of 0 gives 0*0.01-20 = -20.
            var scaleOffset = new[] { 0.01, 0.01, 0.01, 500, 0, -20 };
            for (int i = 0; i < 6; i++) put(131 + i * 8, BitConverter.GetBytes(scaleOffset[i]));
            // Max and min pairs for x, y and z in the header's order: 502/499, 3/0, 1/-20.
            var bounds = new[] { 502.0, 499.0, 3.0, 0.0, 1.0, -20.0 };
            for (int i = 0; i < 6; i++) put(179 + i * 8, BitConverter.GetBytes(bounds[i]));
            for (int p = 0; p < points.Length; p++) {
                var at = 227 + p * recordLength;
                for (int a = 0; a < 3; a++) put(at + a * 4, BitConverter.GetBytes(points[p][a]));
                // Intensity goes after the three int32 coordinates, as 100 plus the point index.
                // The third point therefore reads 102.
                put(at + 12, BitConverter.GetBytes((ushort)(100 + p)));
                // Byte 15 of each record is the classification, set to 2 for every point.
                bytes[at + 15] = 2;
                if (format == 2) {
                    // Format 2 keeps red, green and blue as unsigned 16-bit values at record bytes
                    // 20 to 25. Other formats write no colour.
                    for (int c = 0; c < 3; c++) put(at + 20 + c * 2, BitConverter.GetBytes(colours[p][c]));
                }
            }
            return bytes;
        }

        /// <summary>
        /// The second point checks signed coordinates: -100 → 499 and 2000 → 0. The third point,
        /// all zeros, maps to x 500, y 0 and z -20.
        /// </summary>
        static readonly int[][] points = { new[] { 100, 200, 0 }, new[] { -100, 300, 2000 }, new[] { 0, 0, 0 } };
        static readonly ushort[][] colours = { new ushort[] { 65535, 0, 256 }, new ushort[] { 1, 2, 3 }, new ushort[] { 0, 0, 0 } };

        static string writeTemp(byte[] bytes)
        {
            var path = Path.Combine(Path.GetTempPath(), "las-" + Guid.NewGuid() + ".las");
            File.WriteAllBytes(path, bytes);
            return path;
        }

        static object[] parseV2(string path)
        {
            var parser = new GameObject("las").AddComponent<LasParserV2>();
            // parseLAS is private, so it is found with NonPublic|Instance binding. It returns an
            // array: positions first, then colours.
            var parse = typeof(LasParserV2).GetMethod("parseLAS", BindingFlags.NonPublic | BindingFlags.Instance);
            try {
                return (object[])parse.Invoke(parser, new object[] { path });
            } catch (TargetInvocationException e) {
                // Rethrows the inner exception so Assert.Throws sees the parser's own Exception
                // rather than the reflection wrapper.
                throw e.InnerException;
            }
        }

        [Fact]
        public void v2ReadsPositionsAndRawColours()
        {
            var result = parseV2(writeTemp(lasFile(2, points, colours)));
            var positions = (Vector3[])result[0];
            var colors = (Color[])result[1];
            Assert.Equal(3, positions.Length);
            Assert.Equal(501f, positions[0].x, 3);
            Assert.Equal(2f, positions[0].y, 3);
            Assert.Equal(-20f, positions[0].z, 3);
            // V2 keeps colours unscaled, so 65535 lands in the red channel as is.
            Assert.Equal(65535f, colors[0].r);
            Assert.Equal(256f, colors[0].b);
            // Negative coordinates are read as signed.
            Assert.Equal(499f, positions[1].x, 3);
            Assert.Equal(0f, positions[1].z, 3);
        }

        [Fact]
        public void v2ReadsRecordsWithExtraBytes()
        {
            // With four extra bytes after each record, points 1 and 2 still decode correctly. The
            // reader must step by the header's record length, not by the format's size.
            var result = parseV2(writeTemp(lasFile(2, points, colours, 4)));
            var positions = (Vector3[])result[0];
            var colors = (Color[])result[1];
            Assert.Equal(499f, positions[1].x, 3);
            Assert.Equal(0f, positions[1].z, 3);
            Assert.Equal(new Color(1, 2, 3), colors[1]);
            Assert.Equal(-20f, positions[2].z, 3);
        }

        [Fact]
        public void v2RejectsAnUnknownPointFormat()
        {
            // A format-5 file is built with the 20-byte record layout. The parser stops on the
            // format id before it reads any point.
            var e = Assert.Throws<Exception>(() => parseV2(writeTemp(lasFile(5, points, colours))));
            Assert.Equal("Unknown point data format", e.Message);
        }

        /// <summary>The first version's LAS file on the three points, format 2.</summary>
        static object v1File()
        {
            // The nested LASFile type is made from the raw byte array through its constructor.
            return Activator.CreateInstance(typeof(LasParserV1).Assembly.GetType("UcModelLoader.LasLoader.LASContainer+LASFile"), lasFile(2, points, colours));
        }

        static object call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method).Invoke(target, args);
        }

        static object field(object target, string name)
        {
            return target.GetType().GetField(name).GetValue(target);
        }

        [Fact]
        public void v1ReadsTheHeaderAndThePointsOfAFile()
        {
            var file = v1File();
            // The version and format id are checked before open.
            Assert.Equal("1.2", field(file, "versionAsString"));
            Assert.Equal(2, field(file, "formatId"));
            call(file, "open");
            call(file, "getHeader");
            var header = field(field(file, "loader"), "header");
            Assert.Equal(3u, field(header, "pointsCount"));
            Assert.Equal((ushort)26, field(header, "pointsStructSize"));
            var offset = (double[])field(header, "offset");
            // The header's offset array is compared on its first three entries only.
            Assert.Equal(new[] { 500.0, 0, -20 }, new[] { offset[0], offset[1], offset[2] });
            Assert.Equal(new[] { 502.0, 3, 1 }, (double[])field(header, "maxs"));

            // Reads three points from index 0 with a step of 1. Point 1 then comes back with its
            // raw integers, colour and intensity 101.
            call(file, "readData", 3, 0, 1);
            var point = (Dictionary<string, object>)call(call(file, "getUnpacker"), "getPointData", 1);
            Assert.Equal(new[] { -100, 300, 2000 }, (int[])point["position"]);
            Assert.Equal(new uint[] { 1, 2, 3 }, (uint[])point["color"]);
            Assert.Equal((ushort)101, point["intensity"]);
        }

        [Fact]
        public void v1ReadsEveryOtherPointWithSkipTwo()
        {
            var file = v1File();
            call(file, "open");
            // With a step of 2, the unpacker's index 1 holds the file's third point: position
            // 0,0,0 and intensity 102.
            call(file, "readData", 3, 0, 2);
            var unpacker = call(file, "getUnpacker");
            Assert.Equal(new[] { 100, 200, 0 }, (int[])((Dictionary<string, object>)call(unpacker, "getPointData", 0))["position"]);
            Assert.Equal(new[] { 0, 0, 0 }, (int[])((Dictionary<string, object>)call(unpacker, "getPointData", 1))["position"]);
            Assert.Equal((ushort)102, ((Dictionary<string, object>)call(unpacker, "getPointData", 1))["intensity"]);
        }

        [Fact]
        public void v1UnpacksTheFilesPointsBeforeAnyRead()
        {
            // getUnpacker is called without open or readData, and it already returns the file's
            // points in order.
            var unpacker = call(v1File(), "getUnpacker");
            Assert.Equal(new[] { 100, 200, 0 }, (int[])((Dictionary<string, object>)call(unpacker, "getPointData", 0))["position"]);
            var point = (Dictionary<string, object>)call(unpacker, "getPointData", 2);
            Assert.Equal(new[] { 0, 0, 0 }, (int[])point["position"]);
            Assert.Equal((ushort)102, point["intensity"]);
        }

        [Fact]
        public void v1GivesAPointsColourInTheUnitRange()
        {
            var file = v1File();
            call(file, "open");
            call(file, "readData", 3, 0, 1);
            var unpacker = call(file, "getUnpacker");
            var rgb = (uint[])((Dictionary<string, object>)call(unpacker, "getPointData", 0))["color"];
            // getPointColor divides each channel by 65535. So 65535 → 1, 0 → 0, and 256 →
            // 256/65535, with alpha 1.
            var color = (Color)call(unpacker, "getPointColor", new Dictionary<string, uint[]> { { "color", rgb } });
            Assert.Equal(new Color(1, 0, 256 / 65535f, 1), color);
        }
    }
}
