/*
 * Reads LAS point-cloud bytes that are already in memory into a header and per-point dictionaries.
 * LASFile runs the sequence: it reads the version and format bytes, builds an LASLoader, parses
 * the header from fixed offsets with readAsElement, then makes an LASDecoder over all records.
 * readData must come after getHeader. It copies a batch of records, optionally every skip-th one,
 * and swaps in a decoder over just that batch. Decoders turn one record into a dictionary through
 * the reader chosen by pointFormatReaders, while LasParserV1 itself only loads a file in Start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace UcModelLoader.LasLoader {
    /// <summary>
    /// With the error flag false, code that references this type still compiles, with a warning.
    /// </summary>
    [Obsolete("use LasParserV2 instead", false)]
	public class LasParserV1 : MonoBehaviour {
        void Start() {
            byte[] data = File.ReadAllBytes("C:\\Users\\Cylatra\\Documents\\mathieuxtasks\\Assets\\Resources\\ComplexSRSInfo.las");
            for (int i = 0; i < 100; i++) {
            }
        }
        void Update()
        {
        }
        void Function() {
        }
    }
    /// <summary>
    /// Holds the static byte helpers and the nested header, loader, file and decoder types. Being
    /// nested, these types call readAsElement and pointFormatReaders without qualification.
    /// </summary>
    class LASContainer {
			/// <summary>
			/// Returns a reader for LAS point formats 0 to 3 that gives position (raw integers),
			/// intensity and classification. Formats 2 and 3 also read colour, at bytes 20..25 and 28..33. Any
			/// other index throws KeyNotFoundException.
			/// </summary>
			public static Func<DataViewer, object> pointFormatReaders(byte index){
				// A fresh table is built on every call and only the entry for index is returned.
				// Formats 0 and 1 share a layout because the 8-byte GPS time in format 1 comes
				// after the fields read here.
				var funcs = new Dictionary<int, Func<DataViewer, object>>();
				funcs.Add(0, (dv) =>{
					var a = new Dictionary<string, object>();
					// Positions are the raw scaled integers at bytes 0, 4 and 8. Intensity is at
					// 12 and classification at 15, the byte after the return flags at 14.
					a.Add("position", new int[] { dv.GetInt32(0), dv.GetInt32(4), dv.GetInt32(8) });
					a.Add("intensity", dv.GetUInt16(12));
					a.Add("classification", dv.GetUInt8(15));
					return a;
				});
				funcs.Add(1, (dv) => {
					var a = new Dictionary<string, object>();
					a.Add("position", new int[] { dv.GetInt32(0), dv.GetInt32(4), dv.GetInt32(8) });
					a.Add("intensity", dv.GetUInt16(12));
					a.Add("classification", dv.GetUInt8(15));
					return a;
				});
				funcs.Add(2, (dv) => {
					var a = new Dictionary<string, object>();
					a.Add("position", new int[] { dv.GetInt32(0), dv.GetInt32(4), dv.GetInt32(8) });
					a.Add("intensity", dv.GetUInt16(12));
					a.Add("classification", dv.GetUInt8(15));
					a.Add("color", new uint[] { dv.GetUInt16(20), dv.GetUInt16(22), dv.GetUInt16(24)});
					return a;
				});
				funcs.Add(3, (dv) => {
					var a = new Dictionary<string, object>();
					a.Add("position", new int[] { dv.GetInt32(0), dv.GetInt32(4), dv.GetInt32(8) });
					a.Add("intensity", dv.GetUInt16(12));
					a.Add("classification", dv.GetUInt8(15));
					a.Add("color", new uint[] { dv.GetUInt16(28), dv.GetUInt16(30), dv.GetUInt16(32) });
					return a;
				});


				return funcs[index];
			}
			/// <summary>
			/// Copies Marshal.SizeOf(type) bytes into a zeroed 8-byte array: 1 for byte, 2 for
			/// ushort, 4 for uint and 8 for double. The unfilled high bytes therefore read as zero.
			/// The result is boxed as exactly type, so callers must unbox with the matching cast,
			/// such as (uint) for typeof(uint).
			/// </summary>
			public static object readAsElement(byte[] buf,Type type,int offset) {

				// Reads the little-endian value of the type's byte size at offset.
				var view = new byte[8];
				Array.Copy(buf, offset, view, 0, System.Runtime.InteropServices.Marshal.SizeOf(type));
				// Doubles reinterpret the 8 bytes directly. Every other type goes through the
				// ulong value, which always fits because only SizeOf(type) bytes were filled. For
				// example, bytes 227, 0, 0, 0 read as uint give 227.
				return type == typeof(double) ? BitConverter.ToDouble(view, 0) : Convert.ChangeType(BitConverter.ToUInt64(view, 0), type);
			}
			/// <summary>
			/// Reads count consecutive elements spaced by the type's size and unboxes each as
			/// double, so only typeof(double) is usable. Three doubles from offset 131 come from
			/// bytes 131, 139 and 147.
			/// </summary>
			public static double[] readAsArray(byte[] buf, Type type, int offset, int count) {
				var iter = new double[System.Runtime.InteropServices.Marshal.SizeOf(type)*count];
				for (int i = 0; i < count; i++)
				{
					iter[i] = (double)readAsElement(buf, type,offset+ System.Runtime.InteropServices.Marshal.SizeOf(type)*i);
				}
				return iter;
			}
			/// <summary>
			/// Holds the header fields that reading and decoding need. parseLASHeader reads them
			/// from fixed byte positions: point data offset at 96, format at 104, record length at
			/// 105 and point count at 107. From 131 it reads the scale, offset and extent triples.
			/// </summary>
			public class LASHeader {
				public uint pointsOffset;
				public byte pointsFormatId;
				public ushort pointsStructSize;
				public uint pointsCount;
				public double[] scale;
				public double[] offset;
				public double[] maxs;
				public double[] mins;
				public static LASHeader parseLASHeader(byte[] arrayBuffer){
					var view = new LASHeader();

					view.pointsOffset = (uint)readAsElement(arrayBuffer, typeof(uint), 96);
					view.pointsFormatId = (byte)readAsElement(arrayBuffer, typeof(byte), 104);
					view.pointsStructSize = (ushort)readAsElement(arrayBuffer, typeof(ushort), 105);
					view.pointsCount = (uint)readAsElement(arrayBuffer, typeof(uint), 107);
					var offset = 131;
					view.scale = readAsArray(arrayBuffer, typeof(double), offset,3);
					offset += 24;
					view.offset = readAsArray(arrayBuffer, typeof(double), offset, 3);
					offset += 24;
					// The six extents are stored interleaved as max X, min X, max Y, min Y, max Z,
					// min Z. The even slots are split into maxs and the odd ones into mins.
					var m = readAsArray(arrayBuffer, typeof(double), offset, 6);
					offset += 48;
					view.maxs = new double[] { m[0], m[2], m[4] };
					view.mins = new double[] { m[1], m[3], m[5] };
					return view;
				}

			}
			/// <summary>
			/// Serves records from the file bytes in batches. readOffset counts points already
			/// consumed, not bytes, and each readData call overwrites buffer, count and hasMoreData
			/// with the new batch.
			/// </summary>
			public class LASLoader {
				public byte[] arrayBuffer;
				public int readOffset;
				public LASHeader header;
				public byte[] buffer;
				public int count;
				public bool hasMoreData;

				public LASLoader(byte[] arrayBuffer) {
					this.arrayBuffer = arrayBuffer;
				}
				public void open() {
					readOffset = 0;
				}
				public void getHeader() {
					header = LASHeader.parseLASHeader(arrayBuffer);
				}
				public void readData(int count, int offset, int skip) {
					
					// The header supplies the record start, size and count that all the arithmetic
					// below depends on.
					if (header == null) {
						throw new Exception("Cannot start reading data until a header request is issued");
					}
					int start;
					int end;
					// Contiguous read, with count clamped to the points left. For example,
					// pointsOffset 227, 20-byte records, readOffset 10 and count 5 copy bytes 427
					// to 526 into a 100-byte buffer.
					if (skip <= 1) {
						count = Math.Min(count, (int)(header.pointsCount - readOffset));
						start = (int)(header.pointsOffset + readOffset * header.pointsStructSize);
						end = start + count * header.pointsStructSize;
						buffer = new byte[end - start];
						Array.Copy(this.arrayBuffer, start, buffer, 0, (end - start));
						this.count = count;

						// hasMoreData is computed before readOffset advances, so it asks whether
						// points remain after this batch.
						hasMoreData = readOffset + count < header.pointsCount;
						readOffset += count;
					}
					else {
						// Strided read: takes every skip-th record from the next count*skip
						// points. For example, count 3, skip 4 and 10 points left give
						// pointsToRead 10 and newCount 3, keeping records 0, 4 and 8 of that span.
						// readOffset still advances past all 10 points.
						var pointsToRead = Math.Min(count * skip, (int)(header.pointsCount - readOffset));
						var newCount = (int)Math.Ceiling((double)pointsToRead / skip);
						var readStart = 0;
						var buf = new byte[newCount * header.pointsStructSize];
						for (int i = 0; i < pointsToRead; i++) {
							if (i % skip == 0) {
								// start follows readOffset, which increases on every iteration, so
								// it always points at record i of the span.
								start = (int)(header.pointsOffset + readOffset * header.pointsStructSize);
								var itembuf = new byte[header.pointsStructSize];
								Array.Copy(this.arrayBuffer, start, itembuf, 0, header.pointsStructSize);
								Array.Copy(itembuf, 0, buf, readStart * header.pointsStructSize, header.pointsStructSize);
								readStart++;
							}
							readOffset++;
						}
						buffer = buf;
						this.count = readStart;
						hasMoreData = readOffset < header.pointsCount;
					}
				}
				/// <summary>
				/// Drops the reference to the file bytes. A later readData then has no source
				/// array, and Array.Copy throws ArgumentNullException.
				/// </summary>
				public void close() {
					this.arrayBuffer = null;
				}

		}
			public class LASFile {

				public byte[] arrayBuffer;
				public int formatId;
				public int version;
				public string versionAsString;
				public bool isCompressed;
				public LASLoader loader;
				public LASDecoder decoder;

				/// <summary>
				/// The order matters: the loader must parse the header before the decoder can pick
				/// a reader and record size from it. The first decoder covers every point in the
				/// file, starting at pointsOffset.
				/// </summary>
				public LASFile(byte[] arrayBuffer) {

					this.arrayBuffer = arrayBuffer;
					determineVersion();
					determineFormat();
					loader = new LASLoader(this.arrayBuffer);
					loader.getHeader();
					decoder = new LASDecoder(this.arrayBuffer, (int)loader.header.pointsCount, loader.header, (int)loader.header.pointsOffset);
				}
				/// <summary>
				/// Byte 104 packs the format in its low six bits and the compression flags in bits
				/// 7 and 6. For example, 131 has bit 7 set and bit 6 clear, giving formatId 3 and
				/// isCompressed true. 195 has both bits set and throws.
				/// </summary>
				public int determineFormat(){
					var bits = (byte)readAsElement(arrayBuffer, typeof(byte), 104);
					var diff = 128;
					var bit7 = (bits & diff) >> 7;
					var bit6 = (bits & 64) >> 6;
					if (bit7 == 1 && bit6 == 1) {
						throw new Exception("Old style compression not supported");
					}
					var mask = 63;
					formatId = bits & mask;
					isCompressed = (bit7 == 1) || (bit6 == 1);
					return formatId;
				}
				/// <summary>
				/// Bytes 24 and 25 hold the major and minor version, so 1 and 2 give version 12 and
				/// the string "1.2".
				/// </summary>
				public string determineVersion() {
					var view = new byte[2];
					Array.Copy(arrayBuffer, 24, view, 0, 2);
					version = view[0] * 10 + view[1];
					versionAsString = view[0]+"."+ view[1];
					return versionAsString;
				}
				public void open() {
					loader.open();
				}
				public void getHeader() {
					loader.getHeader();
				}
				/// <summary>
				/// Replaces the whole-file decoder with one over just the copied batch, starting at
				/// 0. Later getPointData indices therefore run from 0 to count - 1 within that
				/// batch.
				/// </summary>
				public void readData(int count, int start, int skip) {
					loader.readData(count, start, skip);
					decoder = new LASDecoder(loader.buffer, loader.count, loader.header);
				}
				public void close() {
					loader.close();
				}
				public LASDecoder getUnpacker() {
					return decoder;
				}
			}
			/// <summary>
			/// Decodes single records from a byte array using the reader and record size taken from
			/// a header. It shares the header's scale, offset and extent array objects rather than
			/// copying them.
			/// </summary>
			public class LASDecoder {
					Func<DataViewer, object> decoder;
					int pointsCount;
					int pointSize;
					byte[] arrayBuffer;
					int pointsStart;
					public double[] scale;
					public double[] offset;
					public double[] maxs;
					public double[] mins;

					public LASDecoder(byte[] buffer, int len, LASHeader header, int start = 0) {
						this.arrayBuffer = buffer;
						this.pointsStart = start;
						this.decoder = pointFormatReaders(header.pointsFormatId);
						this.pointsCount = len;
						
						this.pointSize = header.pointsStructSize;
						this.scale = header.scale;
						this.offset = header.offset;
						this.mins = header.mins;
						this.maxs = header.maxs;
                }
					public Dictionary<string,object> getPointData(int index) {
						
						// pointsCount holds the len given: the points read by readData, or all the
						// points for the decoder built on the whole file, whose points begin at pointsStart.
						if (index < 0 || index >= pointsCount) {
							throw new Exception("Point index out of range");
						}
						// The record's byte offset is pointsStart plus index times the record
						// size. With pointsStart 227 and 20-byte records, index 3 starts at byte
						// 287.
						var dv = new DataViewer(arrayBuffer, pointsStart + index * pointSize, pointSize);
					    var pointData = decoder(dv);
						return (Dictionary<string,object>)pointData;
					}

					/// <summary>
					/// Returns the raw integer coordinates as floats without applying scale or
					/// offset. Returns Vector3.zero when there is no position entry.
					/// </summary>
					public Vector3 getPointLocation(Dictionary<string, uint[]> dict) {
						uint[] loc;
						var position = new Vector3();
						if (dict.TryGetValue("position", out loc)) {
							position = new Vector3((float)loc[0], (float)loc[1], (float)loc[2]);
						}
						return position;
					}
					/// <summary>
					/// Scales 16-bit channels to 0..1 with alpha 1, so 65535 maps to 1 and 32768 to
					/// about 0.5. With no colour entry the result is the default all-zero Color.
					/// </summary>
					public Color getPointColor(Dictionary<string, uint[]> dict) {
						uint[] loc;
						var color = new Color();
						if (dict.TryGetValue("color", out loc)) {
							color = new Color(loc[0] / 65535f, loc[1] / 65535f, loc[2] / 65535f,1f);
						}
						return color;
					}


				}


			
		}

	
}
