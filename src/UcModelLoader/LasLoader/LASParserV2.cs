/*
 * Loads a LAS file into per-point world positions and colours and shows a slice of them as cubes.
 * parseLAS reads the whole file and lets PublicHeader walk the header fields with a byte cursor.
 * It then builds one PointDataRecord per point, and each record finds its own bytes from the
 * header's offset and record length. The positions and raw 16-bit colours come back in an object
 * array. Start unpacks it and spawns emissive cubes for points 15000 to 19999 under this
 * GameObject, each tinted by its point's colour.
 */
using System;
using System.IO;
using UnityEngine;

namespace UcModelLoader.LasLoader {
    public class LasParserV2 : MonoBehaviour {

        void Start() {
            // parseLAS returns the positions at index 0 and the colours at index 1, so these casts
            // must follow that order.
            object[] sum_Output = parseLAS(@"C:\Users\Cylatra\Documents\mathieuxtasks\Assets\Resources\LASFiles\st-helens.las");
            Vector3[] output = (Vector3[])sum_Output[0];
            Color[] output1 = (Color[])sum_Output[1];
            // At runtime the Standard shader blends according to these render states and keywords,
            // not the _Mode value alone, so each one is set explicitly for alpha blending.
            Material mat = new Material(Shader.Find("Standard"));
            mat.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
            mat.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
            mat.SetInt("_ZWrite", 0);
            mat.SetOverrideTag("RenderType", "Transparent");
            mat.DisableKeyword("_ALPHAPREMULTIPLY_ON");
            mat.DisableKeyword("_ALPHATEST_ON");
            mat.EnableKeyword("_ALPHABLEND_ON");
            mat.EnableKeyword("_EMISSION");
            mat.SetFloat("_Mode", 2);
            // The base colour is black, so what each cube shows comes from the emission colour set
            // per cube below.
            mat.SetColor("_Color", new Color(0, 0, 0, 1));
            mat.SetColor("_EmissionColor", Color.white);

            // The range is fixed, so the file needs at least 20000 points or output[i] throws
            // IndexOutOfRangeException.
            for (int i = 15000; i < 20000; i++)
            {
                GameObject go = GameObject.CreatePrimitive(PrimitiveType.Cube);
                go.transform.position = output[i];
                go.transform.parent = transform;
                // Each cube is named after its position as formatted by Vector3.ToString.
                go.name = output[i] + "";

                go.GetComponent<MeshRenderer>().material = mat;
                // LAS colour channels are 16-bit, so this scales them by 65535 to 0..1.
                go.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(output1[i].r / 65535f, output1[i].g / 65535f, output1[i].b / 65535f));
            }
        }

        void Update()
        {
        }

        /// <summary>
        /// Every point is decoded up front, so memory grows with numPoints: the raw file plus one
        /// record, one Vector3 and one Color per point.
        /// </summary>
        object[] parseLAS(string filePath) {
            byte[] rawData = File.ReadAllBytes(filePath);

            PublicHeader pHeader = new PublicHeader(rawData);
            // Each record reads from the start of its point using pointOffset and the record
            // length pointDataLength, which may exceed the format's size by extra bytes.
            PointDataRecord[] pointDataArray = new PointDataRecord[pHeader.numPoints];
            Vector3[] pointDataVectorArray = new Vector3[pHeader.numPoints];
            Color[] pointDataColorArray = new Color[pHeader.numPoints];
            // Each record is built independently from rawData and its index i, so no state carries
            // over between iterations.
            for (int i = 0; i < pHeader.numPoints; i++)
            {
                pointDataArray[i] = new PointDataRecord(rawData, pHeader, i);
                pointDataVectorArray[i] = pointDataArray[i].loc;
                pointDataColorArray[i] = pointDataArray[i].col;
            }
            object[] ParseResult = { pointDataVectorArray, pointDataColorArray };
            
            return ParseResult;
        }
    }
    /// <summary>
    /// Parses the fixed fields of the LAS public header block from the start of the file. Fields
    /// are read in file order with BitConverter, which uses the host byte order and so matches the
    /// file's little-endian fields on little-endian machines.
    /// </summary>
    class PublicHeader {
        public int pos;
        public ushort headerSize; public uint pointOffset; public uint numRecords;
        public byte pointDataFormat;
        public ushort pointDataLength;
        public uint numPoints;
        public uint[] numReturns;
        public double[] scale;
        public double[] offset;
        public double[] max;
        public double[] min;
        public PublicHeader(byte[] bytes) {
            // pos is a running byte cursor. The skipped fields below total 94 bytes, so headerSize
            // is read at 94, pointOffset at 96, the record count at 100, the format byte at 104,
            // the record length at 105 and the point count at 107.
            pos = 0;
            // skip file signature
            pos += 4;
            // skip file source ID
            pos += 2;
            // skip global ecnoding
            pos += 2;
            // skip project id 1
            pos += 4;
            // skip project id 2
            pos += 2;
            // skip project id 3
            pos += 2;
            // skip project id 4
            pos += 8;
            // skip version major
            pos += 1;
            // skip version minor
            pos += 1;
            // skip system identifier
            pos += 32;
            // skip generating software
            pos += 32;
            // skip day of year
            pos += 2;
            // skip year
            pos += 2;

            // public header size
            headerSize = BitConverter.ToUInt16(bytes, pos);
            pos += 2;

            // offset to point data
            pointOffset = BitConverter.ToUInt32(bytes, pos);
            pos += 4;

            // number of VLR's
            numRecords = BitConverter.ToUInt32(bytes, pos);
            pos += 4;

            // point data format
            pointDataFormat = bytes[pos];
            pos += 1;

            // point data length
            pointDataLength = BitConverter.ToUInt16(bytes, pos);
            pos += 2;

            // point record count
            numPoints = BitConverter.ToUInt32(bytes, pos);
            pos += 4;

            // numReturns
            numReturns = new uint[] { BitConverter.ToUInt32(bytes, pos),
                BitConverter.ToUInt32(bytes, pos + 4), BitConverter.ToUInt32(bytes, pos + 8),
                BitConverter.ToUInt32(bytes, pos + 12), BitConverter.ToUInt32(bytes, pos + 16) };
            // Five 4-byte return counts take 20 bytes, so the scale triple starts at byte 131.
            pos += 20;

            // scale factors
            scale = new double[] { BitConverter.ToDouble(bytes, pos),
                 BitConverter.ToDouble(bytes, pos + 8), BitConverter.ToDouble(bytes, pos + 16) };
            pos += 24;

            // offset
            offset = new double[] { BitConverter.ToDouble(bytes, pos),
                 BitConverter.ToDouble(bytes, pos + 8), BitConverter.ToDouble(bytes, pos + 16) };
            pos += 24;

            // max
            max = new double[] { BitConverter.ToDouble(bytes, pos),
                 BitConverter.ToDouble(bytes, pos + 8), BitConverter.ToDouble(bytes, pos + 16) };
            pos += 24;

            // min
            min = new double[] { BitConverter.ToDouble(bytes, pos),
                 BitConverter.ToDouble(bytes, pos + 8), BitConverter.ToDouble(bytes, pos + 16) };
            // Reading stops at byte 227, the end of the min triple. Records are located through
            // pointOffset, not through headerSize.
            pos += 24;

        }
    }
    /// <summary>
    /// Decodes one point record of formats 0 to 3 into a scaled position, an intensity, a
    /// classification and, for formats 2 and 3, a raw colour.
    /// </summary>
    class PointDataRecord {
        public Vector3 loc;
        public Color col;

        public ushort intensity;

        public byte classification;

        public PointDataRecord(byte[] bytes, PublicHeader header,int existingPoints) { 
            int format = header.pointDataFormat;
            
            // pos starts at the first record, and each format branch advances it to the record for
            // existingPoints.
            int pos = (int)header.pointOffset;
            // format 0
            if (format == 0) {            
                // Records are pointDataLength bytes: 20 for format 0, more with extra bytes. For
                // example, with 20-byte records point 5 starts 100 bytes after pointOffset.
                pos += existingPoints * header.pointDataLength;

                // Each coordinate is the raw integer times the scale plus the offset, computed in
                // float. For example, raw X 123456 with scale 0.01 and offset 500000 gives about
                // 501234.56. At that size float values are spaced about 0.03 apart, so finer
                // detail is rounded.
                loc = new Vector3((float)BitConverter.ToInt32(bytes, pos) * (float)header.scale[0] + (float)header.offset[0],
                                         (float)BitConverter.ToInt32(bytes, pos + 4) * (float)header.scale[1] + (float)header.offset[1],
                                         (float)BitConverter.ToInt32(bytes, pos + 8) * (float)header.scale[2] + (float)header.offset[2]);
                pos += 12;

                
                // Intensity is at byte 12. The byte at 14, holding the return number and flags, is
                // skipped, and classification is read at byte 15.
                intensity = BitConverter.ToUInt16(bytes, pos);
                pos += 2;
                pos += 1;
                classification = bytes[pos];
                pos += 1;
                // The final steps pass scan angle (16), user data (17) and point source ID (18 and
                // 19), bringing pos to the 20-byte end of the base fields.
                pos += 1;
                pos += 1;
                pos += 2;
            
            }

            // format 1, same 20 bytes describing point followed by 8 bytes of GPS time
            if (format == 1) {
                pos += existingPoints * header.pointDataLength;
                loc = new Vector3((float)BitConverter.ToInt32(bytes, pos) * (float)header.scale[0] + (float)header.offset[0],
                                         (float)BitConverter.ToInt32(bytes, pos + 4) * (float)header.scale[1] + (float)header.offset[1],
                                         (float)BitConverter.ToInt32(bytes, pos + 8) * (float)header.scale[2] + (float)header.offset[2]);
                pos += 12;
                intensity = BitConverter.ToUInt16(bytes, pos);
                pos += 2;
                pos += 1;
                classification = bytes[pos];
                pos += 1;
                pos += 1;
                pos += 1;
                pos += 2;
                // GPS time occupies bytes 20 to 27 in format 1.
                pos += 8;
            }
            // format 2,  same 20 bytes describing point followed by 6 bytes of color RGB info
            if (format == 2) {
                pos += existingPoints * header.pointDataLength;
                loc = new Vector3((float)BitConverter.ToInt32(bytes, pos) * (float)header.scale[0] + (float)header.offset[0],
                                         (float)BitConverter.ToInt32(bytes, pos + 4) * (float)header.scale[1] + (float)header.offset[1],
                                         (float)BitConverter.ToInt32(bytes, pos + 8) * (float)header.scale[2] + (float)header.offset[2]);
                pos += 12;
                intensity = BitConverter.ToUInt16(bytes, pos);
                pos += 2;
                pos += 1;
                classification = bytes[pos];
                pos += 1;
                pos += 1;
                pos += 1;
                pos += 2;
                // Colour channels are stored raw, as floats from 0 to 65535, in a Color with alpha
                // 1, and Start scales them to 0..1. For formats 0 and 1, col keeps its default
                // all-zero value.
                col = new Color((float)BitConverter.ToUInt16(bytes, pos), (float)BitConverter.ToUInt16(bytes, pos + 2), (float)BitConverter.ToUInt16(bytes, pos + 4));
                pos += 6;
            
            }
            // format 3, same 20 bytes describing point followed by  8 bytes of GPS time and 6 bytes of color RGB info
            if (format == 3) {
                pos += existingPoints * header.pointDataLength;
                    loc = new Vector3((float)BitConverter.ToInt32(bytes, pos) * (float)header.scale[0] + (float)header.offset[0],
                                             (float)BitConverter.ToInt32(bytes, pos + 4) * (float)header.scale[1] + (float)header.offset[1],
                                             (float)BitConverter.ToInt32(bytes, pos + 8) * (float)header.scale[2] + (float)header.offset[2]);
                    pos += 12;
                    intensity = BitConverter.ToUInt16(bytes, pos);
                    pos += 2;
                    pos += 1;
                    classification = bytes[pos];
                    pos += 1;
                    pos += 1;
                    pos += 1;
                    pos += 2;
                    pos += 8;
                    // In format 3 the colour follows the GPS time, so red, green and blue sit at
                    // bytes 28, 30 and 32 of the record.
                    col = new Color((float)BitConverter.ToUInt16(bytes, pos), (float)BitConverter.ToUInt16(bytes, pos + 2), (float)BitConverter.ToUInt16(bytes, pos + 4));
                pos += 6;
                
            }
            // The format is a byte, so only values above 3 reach this throw, after no branch has
            // matched. parseLAS then stops at point 0.
            if (format < 0 || format > 3) {
                throw new Exception("Unknown point data format");
            }
            
        }

    }
}
