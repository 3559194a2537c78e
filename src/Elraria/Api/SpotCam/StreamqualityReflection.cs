/*
 * Builds, on first use, the protobuf reflection descriptor for a set of stream-parameter messages
 * and binds each descriptor entry to its generated C# type. The static constructor decodes
 * embedded Base64 bytes and links them against the header holder's descriptor and the protobuf
 * wrapper types' descriptor. It then attaches parser and property-name tables for seven top-level
 * message types, so the runtime can read and write their fields by reflection.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.SpotCam {

  /// <summary>Holder for reflection information generated from elraria/api/spot_cam/streamquality.proto</summary>
  public static partial class StreamqualityReflection {
    #region Descriptor
    /// <summary>File descriptor for elraria/api/spot_cam/streamquality.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property forces the static constructor to finish first, and that in turn
      // initializes both dependency holders before any value is returned.
      get { return descriptor; }
    }
    /// <summary>
    /// Set once during type initialization. It stays unset only if the constructor throws, and in
    /// that case every access to the type fails.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per application domain, and the runtime serializes it. The steps run in this
    /// order: decode the bytes, build the descriptor against its dependencies, then bind the CLR
    /// types.
    /// </summary>
    static StreamqualityReflection() {
      // The joined chunks must stay byte-exact and in order. Invalid Base64 throws FormatException
      // here, and type initialization fails.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cidib3NkeW4vYXBpL3Nwb3RfY2FtL3N0cmVhbXF1YWxpdHkucHJvdG8SE2Jv",
            "c2R5bi5hcGkuc3BvdF9jYW0aF2Jvc2R5bi9hcGkvaGVhZGVyLnByb3RvGh5n",
            "b29nbGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8iwgMKDFN0cmVhbVBhcmFt",
            "cxIyCg10YXJnZXRiaXRyYXRlGAEgASgLMhsuZ29vZ2xlLnByb3RvYnVmLklu",
            "dDY0VmFsdWUSNAoPcmVmcmVzaGludGVydmFsGAIgASgLMhsuZ29vZ2xlLnBy",
            "b3RvYnVmLkludDY0VmFsdWUSMAoLaWRyaW50ZXJ2YWwYAyABKAsyGy5nb29n",
            "bGUucHJvdG9idWYuSW50NjRWYWx1ZRI2CgNhd2IYBCABKAsyKS5ib3NkeW4u",
            "YXBpLnNwb3RfY2FtLlN0cmVhbVBhcmFtcy5Bd2JNb2RlGkUKB0F3Yk1vZGUS",
            "OgoDYXdiGAEgASgOMi0uYm9zZHluLmFwaS5zcG90X2NhbS5TdHJlYW1QYXJh",
            "bXMuQXdiTW9kZUVudW0ilgEKC0F3Yk1vZGVFbnVtEgcKA09GRhAAEggKBEFV",
            "VE8QARIQCgxJTkNBTkRFU0NFTlQQAhIPCgtGTFVPUkVTQ0VOVBADEhQKEFdB",
            "Uk1fRkxVT1JFU0NFTlQQBBIMCghEQVlMSUdIVBAFEgoKBkNMT1VEWRAGEgwK",
            "CFRXSUxJR0hUEAcSCQoFU0hBREUQCBIICgREQVJLEAkiQwoWR2V0U3RyZWFt",
            "UGFyYW1zUmVxdWVzdBIpCgZoZWFkZXIYASABKAsyGS5ib3NkeW4uYXBpLlJl",
            "cXVlc3RIZWFkZXIieAoXR2V0U3RyZWFtUGFyYW1zUmVzcG9uc2USKgoGaGVh",
            "ZGVyGAEgASgLMhouYm9zZHluLmFwaS5SZXNwb25zZUhlYWRlchIxCgZwYXJh",
            "bXMYAiABKAsyIS5ib3NkeW4uYXBpLnNwb3RfY2FtLlN0cmVhbVBhcmFtcyJ2",
            "ChZTZXRTdHJlYW1QYXJhbXNSZXF1ZXN0EikKBmhlYWRlchgBIAEoCzIZLmJv",
            "c2R5bi5hcGkuUmVxdWVzdEhlYWRlchIxCgZwYXJhbXMYAiABKAsyIS5ib3Nk",
            "eW4uYXBpLnNwb3RfY2FtLlN0cmVhbVBhcmFtcyJ4ChdTZXRTdHJlYW1QYXJh",
            "bXNSZXNwb25zZRIqCgZoZWFkZXIYASABKAsyGi5ib3NkeW4uYXBpLlJlc3Bv",
            "bnNlSGVhZGVyEjEKBnBhcmFtcxgCIAEoCzIhLmJvc2R5bi5hcGkuc3BvdF9j",
            "YW0uU3RyZWFtUGFyYW1zIm4KHkVuYWJsZUNvbmdlc3Rpb25Db250cm9sUmVx",
            "dWVzdBIpCgZoZWFkZXIYASABKAsyGS5ib3NkeW4uYXBpLlJlcXVlc3RIZWFk",
            "ZXISIQoZZW5hYmxlX2Nvbmdlc3Rpb25fY29udHJvbBgCIAEoCCJNCh9FbmFi",
            "bGVDb25nZXN0aW9uQ29udHJvbFJlc3BvbnNlEioKBmhlYWRlchgBIAEoCzIa",
            "LmJvc2R5bi5hcGkuUmVzcG9uc2VIZWFkZXJCFEISU3RyZWFtUXVhbGl0eVBy",
            "b3RvYgZwcm90bzM="));
      // The GeneratedClrTypeInfo entries must follow the order in which the messages appear in the
      // serialized descriptor, and each name array must follow field order, because the runtime
      // pairs them by position and looks up the named properties on the given type. StreamParams
      // also lists its nested enum type and one nested message type, AwbMode, whose only property
      // is Awb. If a property in the generated classes is renamed without updating these names,
      // reflection access to that field breaks.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.HeaderReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.StreamParams), global::Elraria.Api.SpotCam.StreamParams.Parser, new[]{ "Targetbitrate", "Refreshinterval", "Idrinterval", "Awb" }, null, new[]{ typeof(global::Elraria.Api.SpotCam.StreamParams.Types.AwbModeEnum) }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.StreamParams.Types.AwbMode), global::Elraria.Api.SpotCam.StreamParams.Types.AwbMode.Parser, new[]{ "Awb" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.GetStreamParamsRequest), global::Elraria.Api.SpotCam.GetStreamParamsRequest.Parser, new[]{ "Header" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.GetStreamParamsResponse), global::Elraria.Api.SpotCam.GetStreamParamsResponse.Parser, new[]{ "Header", "Params" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.SetStreamParamsRequest), global::Elraria.Api.SpotCam.SetStreamParamsRequest.Parser, new[]{ "Header", "Params" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.SetStreamParamsResponse), global::Elraria.Api.SpotCam.SetStreamParamsResponse.Parser, new[]{ "Header", "Params" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.EnableCongestionControlRequest), global::Elraria.Api.SpotCam.EnableCongestionControlRequest.Parser, new[]{ "Header", "EnableCongestionControl" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.EnableCongestionControlResponse), global::Elraria.Api.SpotCam.EnableCongestionControlResponse.Parser, new[]{ "Header" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
