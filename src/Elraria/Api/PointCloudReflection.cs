/*
 * Builds the file descriptor for the point cloud messages and ties each described message, nested
 * message and enum to its C# class and parser. The static constructor runs once, on first access
 * to Descriptor. It decodes the embedded base64 descriptor and links it to the header, geometry
 * and timestamp descriptors. Message classes such as PointCloudSource read their own descriptor
 * from this one by index, so the order of the type info entries here must follow the order of
 * messages in the descriptor.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;

namespace Elraria.Api
{
    /// <summary>
    /// Holder for reflection information of point_cloud.proto
    /// </summary>
    public static class PointCloudReflection
    {
        /// <summary>
        /// Set only by the static constructor, so every reader gets the same instance for the life
        /// of the process.
        /// </summary>
        private static FileDescriptor descriptor;

        public static FileDescriptor Descriptor
        {
            get { return descriptor; }
        }

        static PointCloudReflection()
        {
            // Serialized descriptor bytes, stored as base64 and joined in order before decoding.
            byte[] descriptorData = Convert.FromBase64String(string.Concat(
                "Chxib3NkeW4vYXBpL3BvaW50X2Nsb3VkLnByb3RvEgpib3NkeW4uYXBpGhdi",
                "b3NkeW4vYXBpL2hlYWRlci5wcm90bxoZYm9zZHluL2FwaS9nZW9tZXRyeS5w",
                "cm90bxofZ29vZ2xlL3Byb3RvYnVmL3RpbWVzdGFtcC5wcm90byKzAQoQUG9p",
                "bnRDbG91ZFNvdXJjZRIMCgRuYW1lGAEgASgJEhkKEWZyYW1lX25hbWVfc2Vu",
                "c29yGAMgASgJEjQKEGFjcXVpc2l0aW9uX3RpbWUYHiABKAsyGi5nb29nbGUu",
                "cHJvdG9idWYuVGltZXN0YW1wEjoKE3RyYW5zZm9ybXNfc25hcHNob3QYHyAB",
                "KAsyHS5ib3NkeW4uYXBpLkZyYW1lVHJlZVNuYXBzaG90SgQIAhADItYDCgpQ",
                "b2ludENsb3VkEiwKBnNvdXJjZRgBIAEoCzIcLmJvc2R5bi5hcGkuUG9pbnRD",
                "bG91ZFNvdXJjZRISCgpudW1fcG9pbnRzGAIgASgFEjEKCGVuY29kaW5nGAMg",
                "ASgOMh8uYm9zZHluLmFwaS5Qb2ludENsb3VkLkVuY29kaW5nEkYKE2VuY29k",
                "aW5nX3BhcmFtZXRlcnMYBCABKAsyKS5ib3NkeW4uYXBpLlBvaW50Q2xvdWQu",
                "RW5jb2RpbmdQYXJhbWV0ZXJzEgwKBGRhdGEYBSABKAwajAEKEkVuY29kaW5n",
                "UGFyYW1ldGVycxIUCgxzY2FsZV9mYWN0b3IYASABKAUSDQoFbWF4X3gYAiAB",
                "KAESDQoFbWF4X3kYAyABKAESDQoFbWF4X3oYBCABKAESGgoScmVtYXBwaW5n",
                "X2NvbnN0YW50GAUgASgBEhcKD2J5dGVzX3Blcl9wb2ludBgGIAEoBSJiCghF",
                "bmNvZGluZxIUChBFTkNPRElOR19VTktOT1dOEAASFAoQRU5DT0RJTkdfWFla",
                "XzMyRhABEhQKEEVOQ09ESU5HX1hZWl80U0MQAhIUChBFTkNPRElOR19YWVpf",
                "NVNDEANKBAgIEAlKBAgJEAoiSQocTGlzdFBvaW50Q2xvdWRTb3VyY2VzUmVx",
                "dWVzdBIpCgZoZWFkZXIYASABKAsyGS5ib3NkeW4uYXBpLlJlcXVlc3RIZWFk",
                "ZXIihgEKHUxpc3RQb2ludENsb3VkU291cmNlc1Jlc3BvbnNlEioKBmhlYWRl",
                "chgBIAEoCzIaLmJvc2R5bi5hcGkuUmVzcG9uc2VIZWFkZXISOQoTcG9pbnRf",
                "Y2xvdWRfc291cmNlcxgCIAMoCzIcLmJvc2R5bi5hcGkuUG9pbnRDbG91ZFNv",
                "dXJjZSI0ChFQb2ludENsb3VkUmVxdWVzdBIfChdwb2ludF9jbG91ZF9zb3Vy",
                "Y2VfbmFtZRgBIAEoCSJ+ChRHZXRQb2ludENsb3VkUmVxdWVzdBIpCgZoZWFk",
                "ZXIYASABKAsyGS5ib3NkeW4uYXBpLlJlcXVlc3RIZWFkZXISOwoUcG9pbnRf",
                "Y2xvdWRfcmVxdWVzdHMYAiADKAsyHS5ib3NkeW4uYXBpLlBvaW50Q2xvdWRS",
                "ZXF1ZXN0IoICChJQb2ludENsb3VkUmVzcG9uc2USNQoGc3RhdHVzGAEgASgO",
                "MiUuYm9zZHluLmFwaS5Qb2ludENsb3VkUmVzcG9uc2UuU3RhdHVzEisKC3Bv",
                "aW50X2Nsb3VkGAIgASgLMhYuYm9zZHluLmFwaS5Qb2ludENsb3VkIocBCgZT",
                "dGF0dXMSEgoOU1RBVFVTX1VOS05PV04QABINCglTVEFUVVNfT0sQARIcChhT",
                "VEFUVVNfU09VUkNFX0RBVEFfRVJST1IQAhIhCh1TVEFUVVNfUE9JTlRfQ0xP",
                "VURfREFUQV9FUlJPUhADEhkKFVNUQVRVU19VTktOT1dOX1NPVVJDRRAEIoIB",
                "ChVHZXRQb2ludENsb3VkUmVzcG9uc2USKgoGaGVhZGVyGAEgASgLMhouYm9z",
                "ZHluLmFwaS5SZXNwb25zZUhlYWRlchI9ChVwb2ludF9jbG91ZF9yZXNwb25z",
                "ZXMYBCADKAsyHi5ib3NkeW4uYXBpLlBvaW50Q2xvdWRSZXNwb25zZUIRQg9Q",
                "b2ludENsb3VkUHJvdG9iBnByb3RvMw=="));
            // Accessing each dependency's Descriptor runs that class's static constructor, so the
            // dependencies are built before this descriptor.
            descriptor = FileDescriptor.FromGeneratedCode(descriptorData,
                new FileDescriptor[] { HeaderReflection.Descriptor, GeometryReflection.Descriptor, TimestampReflection.Descriptor },
                new GeneratedClrTypeInfo(null, null, new GeneratedClrTypeInfo[] {
                    new GeneratedClrTypeInfo(typeof(PointCloudSource), PointCloudSource.Parser,
                        new[] { "Name", "FrameNameSensor", "AcquisitionTime", "TransformsSnapshot" }, null, null, null, null),
                    new GeneratedClrTypeInfo(typeof(PointCloud), PointCloud.Parser,
                        new[] { "Source", "NumPoints", "Encoding", "EncodingParameters", "Data" }, null,
                        new[] { typeof(PointCloud.Types.Encoding) }, null,
                        new GeneratedClrTypeInfo[] {
                            new GeneratedClrTypeInfo(typeof(PointCloud.Types.EncodingParameters), PointCloud.Types.EncodingParameters.Parser,
                                new[] { "ScaleFactor", "MaxX", "MaxY", "MaxZ", "RemappingConstant", "BytesPerPoint" }, null, null, null, null)
                        }),
                    new GeneratedClrTypeInfo(typeof(ListPointCloudSourcesRequest), ListPointCloudSourcesRequest.Parser,
                        new[] { "Header" }, null, null, null, null),
                    new GeneratedClrTypeInfo(typeof(ListPointCloudSourcesResponse), ListPointCloudSourcesResponse.Parser,
                        new[] { "Header", "PointCloudSources" }, null, null, null, null),
                    new GeneratedClrTypeInfo(typeof(PointCloudRequest), PointCloudRequest.Parser,
                        new[] { "PointCloudSourceName" }, null, null, null, null),
                    new GeneratedClrTypeInfo(typeof(GetPointCloudRequest), GetPointCloudRequest.Parser,
                        new[] { "Header", "PointCloudRequests" }, null, null, null, null),
                    new GeneratedClrTypeInfo(typeof(PointCloudResponse), PointCloudResponse.Parser,
                        new[] { "Status", "PointCloud" }, null,
                        new[] { typeof(PointCloudResponse.Types.Status) }, null, null),
                    new GeneratedClrTypeInfo(typeof(GetPointCloudResponse), GetPointCloudResponse.Parser,
                        new[] { "Header", "PointCloudResponses" }, null, null, null, null)
                }));
        }
    }
}
