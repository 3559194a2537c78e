#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.SpotCam {

  /// <summary>Holder for reflection information generated from elraria/api/spot_cam/logging.proto</summary>
  public static class LoggingReflection {

    /// <summary>File descriptor for elraria/api/spot_cam/logging.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Any read of this getter first runs the static constructor, so the returned descriptor is
      // already built. If that constructor threw, the runtime raises TypeInitializationException
      // here on this read and on every later one, rather than returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only by the static constructor and never reassigned afterwards, so every caller
    /// shares one descriptor instance for the lifetime of the process.
    /// </summary>
    static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once per application domain, before the first use of the class, and
    /// serializes concurrent first accesses. No locking is needed around descriptor.
    /// </summary>
    static LoggingReflection() {
      // The concatenated chunks form a single Base64 text whose bytes are a serialized
      // FileDescriptorProto. Convert.FromBase64String throws FormatException if a chunk is altered
      // so the text is no longer valid Base64. Even a valid edit would change the descriptor that
      // every message class in this namespace relies on, so the chunks are only meaningful as a
      // whole.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiFib3NkeW4vYXBpL3Nwb3RfY2FtL2xvZ2dpbmcucHJvdG8SE2Jvc2R5bi5h",
            "cGkuc3BvdF9jYW0aIGJvc2R5bi9hcGkvc3BvdF9jYW0vY2FtZXJhLnByb3Rv",
            "Ghdib3NkeW4vYXBpL2hlYWRlci5wcm90bxobYm9zZHluL2FwaS9kYXRhX2No",
            "dW5rLnByb3RvGhZib3NkeW4vYXBpL2ltYWdlLnByb3RvGhlib3NkeW4vYXBp",
            "L2dlb21ldHJ5LnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnBy",
            "b3RvIu8GCghMb2dwb2ludBIMCgRuYW1lGAEgASgJEjYKBHR5cGUYAiABKA4y",
            "KC5ib3NkeW4uYXBpLnNwb3RfY2FtLkxvZ3BvaW50LlJlY29yZFR5cGUSNwoG",
            "c3RhdHVzGAMgASgOMicuYm9zZHluLmFwaS5zcG90X2NhbS5Mb2dwb2ludC5M",
            "b2dTdGF0dXMSPwoMcXVldWVfc3RhdHVzGAggASgOMikuYm9zZHluLmFwaS5z",
            "cG90X2NhbS5Mb2dwb2ludC5RdWV1ZVN0YXR1cxILCgN0YWcYBCABKAkSLQoJ",
            "dGltZXN0YW1wGAUgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBI/",
            "CgxpbWFnZV9wYXJhbXMYBiABKAsyKS5ib3NkeW4uYXBpLnNwb3RfY2FtLkxv",
            "Z3BvaW50LkltYWdlUGFyYW1zEj4KC2NhbGlicmF0aW9uGAcgAygLMikuYm9z",
            "ZHluLmFwaS5zcG90X2NhbS5Mb2dwb2ludC5DYWxpYnJhdGlvbhpbCgtJbWFn",
            "ZVBhcmFtcxINCgV3aWR0aBgBIAEoBRIOCgZoZWlnaHQYAiABKAUSLQoGZm9y",
            "bWF0GAMgASgOMh0uYm9zZHluLmFwaS5JbWFnZS5QaXhlbEZvcm1hdBraAQoL",
            "Q2FsaWJyYXRpb24SDwoHeG9mZnNldBgBIAEoBRIPCgd5b2Zmc2V0GAIgASgF",
            "Eg0KBXdpZHRoGAMgASgFEg4KBmhlaWdodBgEIAEoBRIXCg9iYXNlX2ZyYW1l",
            "X25hbWUYByABKAkSLgoRYmFzZV90ZnJvbV9zZW5zb3IYBSABKAsyEy5ib3Nk",
            "eW4uYXBpLlNFM1Bvc2USQQoKaW50cmluc2ljcxgGIAEoCzItLmJvc2R5bi5h",
            "cGkuc3BvdF9jYW0uQ2FtZXJhLlBpbmhvbGVJbnRyaW5zaWNzIhwKClJlY29y",
            "ZFR5cGUSDgoKU1RJTExJTUFHRRAAIkcKCUxvZ1N0YXR1cxIKCgZGQUlMRUQQ",
            "ABIKCgZRVUVVRUQQARIMCghDT01QTEVURRACEhQKB1VOS05PV04Q////////",
            "////ASJFCgtRdWV1ZVN0YXR1cxISCg5RVUVVRURfVU5LTk9XThAAEhEKDVFV",
            "RVVFRF9SRU5ERVIQARIPCgtRVUVVRURfRElTSxACImgKDURlbGV0ZVJlcXVl",
            "c3QSKQoGaGVhZGVyGAEgASgLMhkuYm9zZHluLmFwaS5SZXF1ZXN0SGVhZGVy",
            "EiwKBXBvaW50GAIgASgLMh0uYm9zZHluLmFwaS5zcG90X2NhbS5Mb2dwb2lu",
            "dCI8Cg5EZWxldGVSZXNwb25zZRIqCgZoZWFkZXIYASABKAsyGi5ib3NkeW4u",
            "YXBpLlJlc3BvbnNlSGVhZGVyImsKEEdldFN0YXR1c1JlcXVlc3QSKQoGaGVh",
            "ZGVyGAEgASgLMhkuYm9zZHluLmFwaS5SZXF1ZXN0SGVhZGVyEiwKBXBvaW50",
            "GAIgASgLMh0uYm9zZHluLmFwaS5zcG90X2NhbS5Mb2dwb2ludCJtChFHZXRT",
            "dGF0dXNSZXNwb25zZRIqCgZoZWFkZXIYASABKAsyGi5ib3NkeW4uYXBpLlJl",
            "c3BvbnNlSGVhZGVyEiwKBXBvaW50GAIgASgLMh0uYm9zZHluLmFwaS5zcG90",
            "X2NhbS5Mb2dwb2ludCJqCg9SZXRyaWV2ZVJlcXVlc3QSKQoGaGVhZGVyGAEg",
            "ASgLMhkuYm9zZHluLmFwaS5SZXF1ZXN0SGVhZGVyEiwKBXBvaW50GAIgASgL",
            "Mh0uYm9zZHluLmFwaS5zcG90X2NhbS5Mb2dwb2ludCKUAQoQUmV0cmlldmVS",
            "ZXNwb25zZRIqCgZoZWFkZXIYASABKAsyGi5ib3NkeW4uYXBpLlJlc3BvbnNl",
            "SGVhZGVyEi8KCGxvZ3BvaW50GAIgASgLMh0uYm9zZHluLmFwaS5zcG90X2Nh",
            "bS5Mb2dwb2ludBIjCgRkYXRhGAMgASgLMhUuYm9zZHluLmFwaS5EYXRhQ2h1",
            "bmsicQoWUmV0cmlldmVSYXdEYXRhUmVxdWVzdBIpCgZoZWFkZXIYASABKAsy",
            "GS5ib3NkeW4uYXBpLlJlcXVlc3RIZWFkZXISLAoFcG9pbnQYAiABKAsyHS5i",
            "b3NkeW4uYXBpLnNwb3RfY2FtLkxvZ3BvaW50IpsBChdSZXRyaWV2ZVJhd0Rh",
            "dGFSZXNwb25zZRIqCgZoZWFkZXIYASABKAsyGi5ib3NkeW4uYXBpLlJlc3Bv",
            "bnNlSGVhZGVyEi8KCGxvZ3BvaW50GAIgASgLMh0uYm9zZHluLmFwaS5zcG90",
            "X2NhbS5Mb2dwb2ludBIjCgRkYXRhGAMgASgLMhUuYm9zZHluLmFwaS5EYXRh",
            "Q2h1bmsiqwEKDFN0b3JlUmVxdWVzdBIpCgZoZWFkZXIYASABKAsyGS5ib3Nk",
            "eW4uYXBpLlJlcXVlc3RIZWFkZXISKwoGY2FtZXJhGAIgASgLMhsuYm9zZHlu",
            "LmFwaS5zcG90X2NhbS5DYW1lcmESNgoEdHlwZRgDIAEoDjIoLmJvc2R5bi5h",
            "cGkuc3BvdF9jYW0uTG9ncG9pbnQuUmVjb3JkVHlwZRILCgN0YWcYBCABKAki",
            "aQoNU3RvcmVSZXNwb25zZRIqCgZoZWFkZXIYASABKAsyGi5ib3NkeW4uYXBp",
            "LlJlc3BvbnNlSGVhZGVyEiwKBXBvaW50GAIgASgLMh0uYm9zZHluLmFwaS5z",
            "cG90X2NhbS5Mb2dwb2ludCJlCgpUYWdSZXF1ZXN0EikKBmhlYWRlchgBIAEo",
            "CzIZLmJvc2R5bi5hcGkuUmVxdWVzdEhlYWRlchIsCgVwb2ludBgCIAEoCzId",
            "LmJvc2R5bi5hcGkuc3BvdF9jYW0uTG9ncG9pbnQiOQoLVGFnUmVzcG9uc2US",
            "KgoGaGVhZGVyGAEgASgLMhouYm9zZHluLmFwaS5SZXNwb25zZUhlYWRlciI/",
            "ChJMaXN0Q2FtZXJhc1JlcXVlc3QSKQoGaGVhZGVyGAEgASgLMhkuYm9zZHlu",
            "LmFwaS5SZXF1ZXN0SGVhZGVyIm8KE0xpc3RDYW1lcmFzUmVzcG9uc2USKgoG",
            "aGVhZGVyGAEgASgLMhouYm9zZHluLmFwaS5SZXNwb25zZUhlYWRlchIsCgdj",
            "YW1lcmFzGAIgAygLMhsuYm9zZHluLmFwaS5zcG90X2NhbS5DYW1lcmEiQQoU",
            "TGlzdExvZ3BvaW50c1JlcXVlc3QSKQoGaGVhZGVyGAEgASgLMhkuYm9zZHlu",
            "LmFwaS5SZXF1ZXN0SGVhZGVyInUKFUxpc3RMb2dwb2ludHNSZXNwb25zZRIq",
            "CgZoZWFkZXIYASABKAsyGi5ib3NkeW4uYXBpLlJlc3BvbnNlSGVhZGVyEjAK",
            "CWxvZ3BvaW50cxgCIAMoCzIdLmJvc2R5bi5hcGkuc3BvdF9jYW0uTG9ncG9p",
            "bnQiVQoUU2V0UGFzc3BocmFzZVJlcXVlc3QSKQoGaGVhZGVyGAEgASgLMhku",
            "Ym9zZHluLmFwaS5SZXF1ZXN0SGVhZGVyEhIKCnBhc3NwaHJhc2UYAiABKAki",
            "QwoVU2V0UGFzc3BocmFzZVJlc3BvbnNlEioKBmhlYWRlchgBIAEoCzIaLmJv",
            "c2R5bi5hcGkuUmVzcG9uc2VIZWFkZXIitAEKDERlYnVnUmVxdWVzdBIpCgZo",
            "ZWFkZXIYASABKAsyGS5ib3NkeW4uYXBpLlJlcXVlc3RIZWFkZXISGgoSZW5h",
            "YmxlX3RlbXBlcmF0dXJlGAIgASgIEhcKD2VuYWJsZV9odW1pZGl0eRgDIAEo",
            "CBISCgplbmFibGVfQklUGAQgASgIEhQKDGVuYWJsZV9zaG9jaxgFIAEoCBIa",
            "ChJlbmFibGVfc3lzdGVtX3N0YXQYBiABKAgiOwoNRGVidWdSZXNwb25zZRIq",
            "CgZoZWFkZXIYASABKAsyGi5ib3NkeW4uYXBpLlJlc3BvbnNlSGVhZGVyQg5C",
            "DExvZ2dpbmdQcm90b2IGcHJvdG8z"));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.SpotCam.CameraReflection.Descriptor, global::Elraria.Api.HeaderReflection.Descriptor, global::Elraria.Api.DataChunkReflection.Descriptor, global::Elraria.Api.ImageReflection.Descriptor, global::Elraria.Api.GeometryReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.Logpoint), global::Elraria.Api.SpotCam.Logpoint.Parser, new[]{ "Name", "Type", "Status", "QueueStatus", "Tag", "Timestamp", "ImageParams", "Calibration" }, null, new[]{ typeof(global::Elraria.Api.SpotCam.Logpoint.Types.RecordType), typeof(global::Elraria.Api.SpotCam.Logpoint.Types.LogStatus), typeof(global::Elraria.Api.SpotCam.Logpoint.Types.QueueStatus) }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.Logpoint.Types.ImageParams), global::Elraria.Api.SpotCam.Logpoint.Types.ImageParams.Parser, new[]{ "Width", "Height", "Format" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.Logpoint.Types.Calibration), global::Elraria.Api.SpotCam.Logpoint.Types.Calibration.Parser, new[]{ "Xoffset", "Yoffset", "Width", "Height", "BaseFrameName", "BaseTfromSensor", "Intrinsics" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.DeleteRequest), global::Elraria.Api.SpotCam.DeleteRequest.Parser, new[]{ "Header", "Point" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.DeleteResponse), global::Elraria.Api.SpotCam.DeleteResponse.Parser, new[]{ "Header" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.GetStatusRequest), global::Elraria.Api.SpotCam.GetStatusRequest.Parser, new[]{ "Header", "Point" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.GetStatusResponse), global::Elraria.Api.SpotCam.GetStatusResponse.Parser, new[]{ "Header", "Point" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.RetrieveRequest), global::Elraria.Api.SpotCam.RetrieveRequest.Parser, new[]{ "Header", "Point" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.RetrieveResponse), global::Elraria.Api.SpotCam.RetrieveResponse.Parser, new[]{ "Header", "Logpoint", "Data" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.RetrieveRawDataRequest), global::Elraria.Api.SpotCam.RetrieveRawDataRequest.Parser, new[]{ "Header", "Point" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.RetrieveRawDataResponse), global::Elraria.Api.SpotCam.RetrieveRawDataResponse.Parser, new[]{ "Header", "Logpoint", "Data" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.StoreRequest), global::Elraria.Api.SpotCam.StoreRequest.Parser, new[]{ "Header", "Camera", "Type", "Tag" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.StoreResponse), global::Elraria.Api.SpotCam.StoreResponse.Parser, new[]{ "Header", "Point" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.TagRequest), global::Elraria.Api.SpotCam.TagRequest.Parser, new[]{ "Header", "Point" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.TagResponse), global::Elraria.Api.SpotCam.TagResponse.Parser, new[]{ "Header" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.ListCamerasRequest), global::Elraria.Api.SpotCam.ListCamerasRequest.Parser, new[]{ "Header" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.ListCamerasResponse), global::Elraria.Api.SpotCam.ListCamerasResponse.Parser, new[]{ "Header", "Cameras" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.ListLogpointsRequest), global::Elraria.Api.SpotCam.ListLogpointsRequest.Parser, new[]{ "Header" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.ListLogpointsResponse), global::Elraria.Api.SpotCam.ListLogpointsResponse.Parser, new[]{ "Header", "Logpoints" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.SetPassphraseRequest), global::Elraria.Api.SpotCam.SetPassphraseRequest.Parser, new[]{ "Header", "Passphrase" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.SetPassphraseResponse), global::Elraria.Api.SpotCam.SetPassphraseResponse.Parser, new[]{ "Header" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.DebugRequest), global::Elraria.Api.SpotCam.DebugRequest.Parser, new[]{ "Header", "EnableTemperature", "EnableHumidity", "EnableBIT", "EnableShock", "EnableSystemStat" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.DebugResponse), global::Elraria.Api.SpotCam.DebugResponse.Parser, new[]{ "Header" }, null, null, null, null)
          }));
    }

  }
}

#endregion Designer generated code
