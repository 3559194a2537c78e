/*
 * Builds the protobuf file descriptor for a recording service definition and exposes it through a
 * read-only property. The static constructor decodes an embedded serialized descriptor once and
 * links it to the recording message descriptor it imports.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.GraphNav {

  /// <summary>Holder for reflection information generated from elraria/api/graph_nav/recording_service.proto</summary>
  public static class RecordingServiceReflection {
    #region Descriptor
    /// <summary>
    /// Assigned only in the static constructor and never changed afterward.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Each read returns the same cached instance.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get {
        return descriptor; }
    }
    
    /// <summary>
    /// The runtime runs this once, before the first access to any member. If it throws, the type
    /// becomes unusable and later accesses fail with TypeInitializationException.
    /// </summary>
    static RecordingServiceReflection() {
      // The chunks are joined into one base64 string before decoding into descriptor bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cixib3NkeW4vYXBpL2dyYXBoX25hdi9yZWNvcmRpbmdfc2VydmljZS5wcm90",
            "bxIUYm9zZHluLmFwaS5ncmFwaF9uYXYaJGJvc2R5bi9hcGkvZ3JhcGhfbmF2",
            "L3JlY29yZGluZy5wcm90bzLEBQoYR3JhcGhOYXZSZWNvcmRpbmdTZXJ2aWNl",
            "Em0KDlN0YXJ0UmVjb3JkaW5nEisuYm9zZHluLmFwaS5ncmFwaF9uYXYuU3Rh",
            "cnRSZWNvcmRpbmdSZXF1ZXN0GiwuYm9zZHluLmFwaS5ncmFwaF9uYXYuU3Rh",
            "cnRSZWNvcmRpbmdSZXNwb25zZSIAEmoKDVN0b3BSZWNvcmRpbmcSKi5ib3Nk",
            "eW4uYXBpLmdyYXBoX25hdi5TdG9wUmVjb3JkaW5nUmVxdWVzdBorLmJvc2R5",
            "bi5hcGkuZ3JhcGhfbmF2LlN0b3BSZWNvcmRpbmdSZXNwb25zZSIAEm0KDkNy",
            "ZWF0ZVdheXBvaW50EisuYm9zZHluLmFwaS5ncmFwaF9uYXYuQ3JlYXRlV2F5",
            "cG9pbnRSZXF1ZXN0GiwuYm9zZHluLmFwaS5ncmFwaF9uYXYuQ3JlYXRlV2F5",
            "cG9pbnRSZXNwb25zZSIAEogBChdTZXRSZWNvcmRpbmdFbnZpcm9ubWVudBI0",
            "LmJvc2R5bi5hcGkuZ3JhcGhfbmF2LlNldFJlY29yZGluZ0Vudmlyb25tZW50",
            "UmVxdWVzdBo1LmJvc2R5bi5hcGkuZ3JhcGhfbmF2LlNldFJlY29yZGluZ0Vu",
            "dmlyb25tZW50UmVzcG9uc2UiABJhCgpDcmVhdGVFZGdlEicuYm9zZHluLmFw",
            "aS5ncmFwaF9uYXYuQ3JlYXRlRWRnZVJlcXVlc3QaKC5ib3NkeW4uYXBpLmdy",
            "YXBoX25hdi5DcmVhdGVFZGdlUmVzcG9uc2UiABJwCg9HZXRSZWNvcmRTdGF0",
            "dXMSLC5ib3NkeW4uYXBpLmdyYXBoX25hdi5HZXRSZWNvcmRTdGF0dXNSZXF1",
            "ZXN0Gi0uYm9zZHluLmFwaS5ncmFwaF9uYXYuR2V0UmVjb3JkU3RhdHVzUmVz",
            "cG9uc2UiAEIXQhVSZWNvcmRpbmdTZXJ2aWNlUHJvdG9iBnByb3RvMw=="));
      // Reading RecordingReflection.Descriptor runs that class's initializer first, so the import
      // resolves. The null type info registers no CLR message, enum or extension types for this
      // file.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.GraphNav.RecordingReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, null));
    }
    #endregion
    
  }
}

#endregion Designer generated code
