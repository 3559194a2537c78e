#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.GraphNav {

  /// <summary>Holder for reflection information generated from elraria/api/graph_nav/map_processing.proto</summary>
  public static class MapProcessingReflection {

    #region Descriptor
    /// <summary>
    /// Backing store for the descriptor. The static constructor assigns it once and nothing else in
    /// this class writes it. Because the CLR finishes the static constructor before any outside
    /// code can read this class's statics, callers of the property below see the built descriptor
    /// rather than null. If the constructor fails, the class is left unusable and every later
    /// access rethrows the same initialization failure.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    /// <summary>
    /// Read-only entry point to the parsed descriptor, so runtime reflection can find message and
    /// field metadata for this file. The first read triggers the static constructor, which means
    /// the full decode and parse cost is paid on first use, not at program start. There is no
    /// setter, so the descriptor cannot be replaced after initialization.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    /// <summary>
    /// Runs once per application domain, and the CLR serializes it, so concurrent first accesses
    /// from several threads still build the descriptor only once. The work is done in two steps:
    /// Convert.FromBase64String decodes the concatenated text into raw bytes, and
    /// FileDescriptor.FromGeneratedCode parses those bytes. The second step resolves type
    /// references against the dependency descriptors and binds the result to the CLR types listed
    /// below. Both steps must finish before the descriptor field is set.
    /// </summary>
    static MapProcessingReflection() {
      // The serialized FileDescriptorProto for elraria/api/graph_nav/map_processing.proto is split
      // into fixed-width chunks only to keep the lines short. The concatenated text must stay
      // byte-for-byte identical. Any edit corrupts the descriptor, and then parsing fails inside
      // this static constructor. That surfaces as a TypeInitializationException the first time any
      // member of this class is touched.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cilib3NkeW4vYXBpL2dyYXBoX25hdi9tYXBfcHJvY2Vzc2luZy5wcm90bxIU",
            "Ym9zZHluLmFwaS5ncmFwaF9uYXYaHmdvb2dsZS9wcm90b2J1Zi93cmFwcGVy",
            "cy5wcm90bxoZYm9zZHluL2FwaS9nZW9tZXRyeS5wcm90bxoXYm9zZHluL2Fw",
            "aS9oZWFkZXIucHJvdG8aHmJvc2R5bi9hcGkvZ3JhcGhfbmF2L21hcC5wcm90",
            "byLZDQoWUHJvY2Vzc1RvcG9sb2d5UmVxdWVzdBIpCgZoZWFkZXIYASABKAsy",
            "GS5ib3NkeW4uYXBpLlJlcXVlc3RIZWFkZXISQwoGcGFyYW1zGAIgASgLMjMu",
            "Ym9zZHluLmFwaS5ncmFwaF9uYXYuUHJvY2Vzc1RvcG9sb2d5UmVxdWVzdC5Q",
            "YXJhbXMSHAoUbW9kaWZ5X21hcF9vbl9zZXJ2ZXIYAyABKAgaewoJSUNQUGFy",
            "YW1zEi4KCWljcF9pdGVycxgBIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQz",
            "MlZhbHVlEj4KGG1heF9wb2ludF9tYXRjaF9kaXN0YW5jZRgCIAEoCzIcLmdv",
            "b2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRr1AgoZT2RvbWV0cnlMb29wQ2xv",
            "c3VyZVBhcmFtcxJCChxtYXhfbG9vcF9jbG9zdXJlX3BhdGhfbGVuZ3RoGAEg",
            "ASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEkIKHG1pbl9sb29w",
            "X2Nsb3N1cmVfcGF0aF9sZW5ndGgYAiABKAsyHC5nb29nbGUucHJvdG9idWYu",
            "RG91YmxlVmFsdWUSRAoebWF4X2xvb3BfY2xvc3VyZV9oZWlnaHRfY2hhbmdl",
            "GAMgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEkIKHG1heF9s",
            "b29wX2Nsb3N1cmVfZWRnZV9sZW5ndGgYBCABKAsyHC5nb29nbGUucHJvdG9i",
            "dWYuRG91YmxlVmFsdWUSRgohbnVtX2V4dHJhX2xvb3BfY2xvc3VyZV9pdGVy",
            "YXRpb25zGAUgASgLMhsuZ29vZ2xlLnByb3RvYnVmLkludDMyVmFsdWUapgIK",
            "GUZpZHVjaWFsTG9vcENsb3N1cmVQYXJhbXMSQgocbWluX2xvb3BfY2xvc3Vy",
            "ZV9wYXRoX2xlbmd0aBgBIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVW",
            "YWx1ZRJCChxtYXhfbG9vcF9jbG9zdXJlX2VkZ2VfbGVuZ3RoGAIgASgLMhwu",
            "Z29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEjsKFW1heF9maWR1Y2lhbF9k",
            "aXN0YW5jZRgDIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRJE",
            "Ch5tYXhfbG9vcF9jbG9zdXJlX2hlaWdodF9jaGFuZ2UYBCABKAsyHC5nb29n",
            "bGUucHJvdG9idWYuRG91YmxlVmFsdWUa5AEKF0NvbGxpc2lvbkNoZWNraW5n",
            "UGFyYW1zEj0KGWNoZWNrX2VkZ2VzX2Zvcl9jb2xsaXNpb24YASABKAsyGi5n",
            "b29nbGUucHJvdG9idWYuQm9vbFZhbHVlEkIKHGNvbGxpc2lvbl9jaGVja19y",
            "b2JvdF9yYWRpdXMYAiABKAsyHC5nb29nbGUucHJvdG9idWYuRG91YmxlVmFs",
            "dWUSRgogY29sbGlzaW9uX2NoZWNrX2hlaWdodF92YXJpYXRpb24YAyABKAsy",
            "HC5nb29nbGUucHJvdG9idWYuRG91YmxlVmFsdWUaqwQKBlBhcmFtcxI8Chhk",
            "b19vZG9tZXRyeV9sb29wX2Nsb3N1cmUYASABKAsyGi5nb29nbGUucHJvdG9i",
            "dWYuQm9vbFZhbHVlEmwKHG9kb21ldHJ5X2xvb3BfY2xvc3VyZV9wYXJhbXMY",
            "AiABKAsyRi5ib3NkeW4uYXBpLmdyYXBoX25hdi5Qcm9jZXNzVG9wb2xvZ3lS",
            "ZXF1ZXN0Lk9kb21ldHJ5TG9vcENsb3N1cmVQYXJhbXMSSgoKaWNwX3BhcmFt",
            "cxgDIAEoCzI2LmJvc2R5bi5hcGkuZ3JhcGhfbmF2LlByb2Nlc3NUb3BvbG9n",
            "eVJlcXVlc3QuSUNQUGFyYW1zEjwKGGRvX2ZpZHVjaWFsX2xvb3BfY2xvc3Vy",
            "ZRgEIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5Cb29sVmFsdWUSbAocZmlkdWNp",
            "YWxfbG9vcF9jbG9zdXJlX3BhcmFtcxgFIAEoCzJGLmJvc2R5bi5hcGkuZ3Jh",
            "cGhfbmF2LlByb2Nlc3NUb3BvbG9neVJlcXVlc3QuRmlkdWNpYWxMb29wQ2xv",
            "c3VyZVBhcmFtcxJkChZjb2xsaXNpb25fY2hlY2tfcGFyYW1zGAYgASgLMkQu",
            "Ym9zZHluLmFwaS5ncmFwaF9uYXYuUHJvY2Vzc1RvcG9sb2d5UmVxdWVzdC5D",
            "b2xsaXNpb25DaGVja2luZ1BhcmFtcxIXCg90aW1lb3V0X3NlY29uZHMYByAB",
            "KAEiywMKF1Byb2Nlc3NUb3BvbG9neVJlc3BvbnNlEioKBmhlYWRlchgBIAEo",
            "CzIaLmJvc2R5bi5hcGkuUmVzcG9uc2VIZWFkZXISRAoGc3RhdHVzGAIgASgO",
            "MjQuYm9zZHluLmFwaS5ncmFwaF9uYXYuUHJvY2Vzc1RvcG9sb2d5UmVzcG9u",
            "c2UuU3RhdHVzEjEKDG5ld19zdWJncmFwaBgDIAEoCzIbLmJvc2R5bi5hcGku",
            "Z3JhcGhfbmF2LkdyYXBoEiIKGm1hcF9vbl9zZXJ2ZXJfd2FzX21vZGlmaWVk",
            "GAQgASgIEhwKFG1pc3Npbmdfc25hcHNob3RfaWRzGAogAygJEhwKFG1pc3Np",
            "bmdfd2F5cG9pbnRfaWRzGAsgAygJEhEKCXRpbWVkX291dBgMIAEoCCKXAQoG",
            "U3RhdHVzEhIKDlNUQVRVU19VTktOT1dOEAASDQoJU1RBVFVTX09LEAESJQoh",
            "U1RBVFVTX01JU1NJTkdfV0FZUE9JTlRfU05BUFNIT1RTEAISGAoUU1RBVFVT",
            "X0lOVkFMSURfR1JBUEgQAxIpCiVTVEFUVVNfTUFQX01PRElGSUVEX0RVUklO",
            "R19QUk9DRVNTSU5HEAQiVgoKUG9zZUJvdW5kcxIQCgh4X2JvdW5kcxgBIAEo",
            "ARIQCgh5X2JvdW5kcxgCIAEoARIQCgh6X2JvdW5kcxgDIAEoARISCgp5YXdf",
            "Ym91bmRzGAQgASgBIpoBChVBbmNob3JIaW50VW5jZXJ0YWludHkSMwoOc2Uz",
            "X2NvdmFyaWFuY2UYASABKAsyGS5ib3NkeW4uYXBpLlNFM0NvdmFyaWFuY2VI",
            "ABI9ChFjb25maWRlbmNlX2JvdW5kcxgCIAEoCzIgLmJvc2R5bi5hcGkuZ3Jh",
            "cGhfbmF2LlBvc2VCb3VuZHNIAEINCgt1bmNlcnRhaW50eSLrAQoSV2F5cG9p",
            "bnRBbmNob3JIaW50EjUKD3dheXBvaW50X2FuY2hvchgBIAEoCzIcLmJvc2R5",
            "bi5hcGkuZ3JhcGhfbmF2LkFuY2hvchJUCh9zZWVkX3Rmb3JtX3dheXBvaW50",
            "X3VuY2VydGFpbnR5GAIgASgLMisuYm9zZHluLmFwaS5ncmFwaF9uYXYuQW5j",
            "aG9ySGludFVuY2VydGFpbnR5EkgKHnNlZWRfdGZvcm1fd2F5cG9pbnRfY29u",
            "c3RyYWludBgDIAEoCzIgLmJvc2R5bi5hcGkuZ3JhcGhfbmF2LlBvc2VCb3Vu",
            "ZHMi9QEKFVdvcmxkT2JqZWN0QW5jaG9ySGludBJACg1vYmplY3RfYW5jaG9y",
            "GAEgASgLMikuYm9zZHluLmFwaS5ncmFwaF9uYXYuQW5jaG9yZWRXb3JsZE9i",
            "amVjdBJSCh1zZWVkX3Rmb3JtX29iamVjdF91bmNlcnRhaW50eRgCIAEoCzIr",
            "LmJvc2R5bi5hcGkuZ3JhcGhfbmF2LkFuY2hvckhpbnRVbmNlcnRhaW50eRJG",
            "ChxzZWVkX3Rmb3JtX29iamVjdF9jb25zdHJhaW50GAMgASgLMiAuYm9zZHlu",
            "LmFwaS5ncmFwaF9uYXYuUG9zZUJvdW5kcyKXAQoNQW5jaG9yaW5nSGludBJC",
            "ChB3YXlwb2ludF9hbmNob3JzGAEgAygLMiguYm9zZHluLmFwaS5ncmFwaF9u",
            "YXYuV2F5cG9pbnRBbmNob3JIaW50EkIKDXdvcmxkX29iamVjdHMYAiADKAsy",
            "Ky5ib3NkeW4uYXBpLmdyYXBoX25hdi5Xb3JsZE9iamVjdEFuY2hvckhpbnQi",
            "hgoKF1Byb2Nlc3NBbmNob3JpbmdSZXF1ZXN0EikKBmhlYWRlchgBIAEoCzIZ",
            "LmJvc2R5bi5hcGkuUmVxdWVzdEhlYWRlchJECgZwYXJhbXMYAiABKAsyNC5i",
            "b3NkeW4uYXBpLmdyYXBoX25hdi5Qcm9jZXNzQW5jaG9yaW5nUmVxdWVzdC5Q",
            "YXJhbXMSOQoMaW5pdGlhbF9oaW50GAMgASgLMiMuYm9zZHluLmFwaS5ncmFw",
            "aF9uYXYuQW5jaG9yaW5nSGludBIiChptb2RpZnlfYW5jaG9yaW5nX29uX3Nl",
            "cnZlchgEIAEoCBIjChtzdHJlYW1faW50ZXJtZWRpYXRlX3Jlc3VsdHMYBSAB",
            "KAga9QcKBlBhcmFtcxJeChBvcHRpbWl6ZXJfcGFyYW1zGAEgASgLMkQuYm9z",
            "ZHluLmFwaS5ncmFwaF9uYXYuUHJvY2Vzc0FuY2hvcmluZ1JlcXVlc3QuUGFy",
            "YW1zLk9wdGltaXplclBhcmFtcxJiChJtZWFzdXJlbWVudF9wYXJhbXMYAiAB",
            "KAsyRi5ib3NkeW4uYXBpLmdyYXBoX25hdi5Qcm9jZXNzQW5jaG9yaW5nUmVx",
            "dWVzdC5QYXJhbXMuTWVhc3VyZW1lbnRQYXJhbXMSTQoHd2VpZ2h0cxgDIAEo",
            "CzI8LmJvc2R5bi5hcGkuZ3JhcGhfbmF2LlByb2Nlc3NBbmNob3JpbmdSZXF1",
            "ZXN0LlBhcmFtcy5XZWlnaHRzEj8KG29wdGltaXplX2V4aXN0aW5nX2FuY2hv",
            "cmluZxgEIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5Cb29sVmFsdWUSKwoRZ3Jh",
            "dml0eV9ld3J0X3NlZWQYBSABKAsyEC5ib3NkeW4uYXBpLlZlYzMaeQoPT3B0",
            "aW1pemVyUGFyYW1zEi4KCW1heF9pdGVycxgBIAEoCzIbLmdvb2dsZS5wcm90",
            "b2J1Zi5JbnQzMlZhbHVlEjYKEG1heF90aW1lX3NlY29uZHMYAiABKAsyHC5n",
            "b29nbGUucHJvdG9idWYuRG91YmxlVmFsdWUatgIKEU1lYXN1cmVtZW50UGFy",
            "YW1zEjoKFnVzZV9raW5lbWF0aWNfb2RvbWV0cnkYASABKAsyGi5nb29nbGUu",
            "cHJvdG9idWYuQm9vbFZhbHVlEjcKE3VzZV92aXN1YWxfb2RvbWV0cnkYAiAB",
            "KAsyGi5nb29nbGUucHJvdG9idWYuQm9vbFZhbHVlEj4KGnVzZV9neXJvc2Nv",
            "cGVfbWVhc3VyZW1lbnRzGAMgASgLMhouZ29vZ2xlLnByb3RvYnVmLkJvb2xW",
            "YWx1ZRI1ChF1c2VfbG9vcF9jbG9zdXJlcxgEIAEoCzIaLmdvb2dsZS5wcm90",
            "b2J1Zi5Cb29sVmFsdWUSNQoRdXNlX3dvcmxkX29iamVjdHMYBSABKAsyGi5n",
            "b29nbGUucHJvdG9idWYuQm9vbFZhbHVlGrUBCgdXZWlnaHRzEiEKGWtpbmVt",
            "YXRpY19vZG9tZXRyeV93ZWlnaHQYASABKAESHgoWdmlzdWFsX29kb21ldHJ5",
            "X3dlaWdodBgCIAEoARIbChN3b3JsZF9vYmplY3Rfd2VpZ2h0GAMgASgBEhMK",
            "C2hpbnRfd2VpZ2h0GAQgASgBEhgKEGd5cm9zY29wZV93ZWlnaHQYBSABKAES",
            "GwoTbG9vcF9jbG9zdXJlX3dlaWdodBgGIAEoASKpBwoYUHJvY2Vzc0FuY2hv",
            "cmluZ1Jlc3BvbnNlEioKBmhlYWRlchgBIAEoCzIaLmJvc2R5bi5hcGkuUmVz",
            "cG9uc2VIZWFkZXISRQoGc3RhdHVzGAIgASgOMjUuYm9zZHluLmFwaS5ncmFw",
            "aF9uYXYuUHJvY2Vzc0FuY2hvcmluZ1Jlc3BvbnNlLlN0YXR1cxI2ChB3YXlw",
            "b2ludF9yZXN1bHRzGAMgAygLMhwuYm9zZHluLmFwaS5ncmFwaF9uYXYuQW5j",
            "aG9yEkcKFHdvcmxkX29iamVjdF9yZXN1bHRzGAQgAygLMikuYm9zZHluLmFw",
            "aS5ncmFwaF9uYXYuQW5jaG9yZWRXb3JsZE9iamVjdBIoCiBhbmNob3Jpbmdf",
            "b25fc2VydmVyX3dhc19tb2RpZmllZBgFIAEoCBIRCglpdGVyYXRpb24YBiAB",
            "KAUSDAoEY29zdBgHIAEoARIXCg9maW5hbF9pdGVyYXRpb24YCCABKAgSTwod",
            "dmlvbGF0ZWRfd2F5cG9pbnRfY29uc3RyYWludHMYCSADKAsyKC5ib3NkeW4u",
            "YXBpLmdyYXBoX25hdi5XYXlwb2ludEFuY2hvckhpbnQSUAobdmlvbGF0ZWRf",
            "b2JqZWN0X2NvbnN0cmFpbnRzGAogAygLMisuYm9zZHluLmFwaS5ncmFwaF9u",
            "YXYuV29ybGRPYmplY3RBbmNob3JIaW50EhwKFG1pc3Npbmdfc25hcHNob3Rf",
            "aWRzGAsgAygJEhwKFG1pc3Npbmdfd2F5cG9pbnRfaWRzGAwgAygJEhUKDWlu",
            "dmFsaWRfaGludHMYDSADKAkivgIKBlN0YXR1cxISCg5TVEFUVVNfVU5LTk9X",
            "ThAAEg0KCVNUQVRVU19PSxABEiUKIVNUQVRVU19NSVNTSU5HX1dBWVBPSU5U",
            "X1NOQVBTSE9UUxACEhgKFFNUQVRVU19JTlZBTElEX0dSQVBIEAMSHwobU1RB",
            "VFVTX09QVElNSVpBVElPTl9GQUlMVVJFEAQSGQoVU1RBVFVTX0lOVkFMSURf",
            "UEFSQU1TEAUSHwobU1RBVFVTX0NPTlNUUkFJTlRfVklPTEFUSU9OEAYSGQoV",
            "U1RBVFVTX01BWF9JVEVSQVRJT05TEAcSEwoPU1RBVFVTX01BWF9USU1FEAgS",
            "GAoUU1RBVFVTX0lOVkFMSURfSElOVFMQCRIpCiVTVEFUVVNfTUFQX01PRElG",
            "SUVEX0RVUklOR19QUk9DRVNTSU5HEApiBnByb3RvMw=="));
      // The dependency array is read in order, and reading each Descriptor runs that other class's
      // static constructor first, so cross-file references such as headers, geometry, map types
      // and wrapper values resolve during parsing. In the outer GeneratedClrTypeInfo, the two
      // nulls mean no file-level enums and no extensions. Its array holds nine top-level message
      // bindings, matched by position to the messages in the serialized descriptor. Nested arrays
      // do the same for inner types: five under ProcessTopologyRequest, one Params under
      // ProcessAnchoringRequest, and three more inside that Params. In each binding, the
      // property-name list maps fields to C# properties, so ProcessTopologyResponse names seven
      // properties for its seven fields. AnchorHintUncertainty declares the oneof "Uncertainty",
      // and both response types register their nested Status enum.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Elraria.Api.GeometryReflection.Descriptor, global::Elraria.Api.HeaderReflection.Descriptor, global::Elraria.Api.GraphNav.MapReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.ProcessTopologyRequest), global::Elraria.Api.GraphNav.ProcessTopologyRequest.Parser, new[]{ "Header", "Params", "ModifyMapOnServer" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.ICPParams), global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.ICPParams.Parser, new[]{ "IcpIters", "MaxPointMatchDistance" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.OdometryLoopClosureParams), global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.OdometryLoopClosureParams.Parser, new[]{ "MaxLoopClosurePathLength", "MinLoopClosurePathLength", "MaxLoopClosureHeightChange", "MaxLoopClosureEdgeLength", "NumExtraLoopClosureIterations" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.FiducialLoopClosureParams), global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.FiducialLoopClosureParams.Parser, new[]{ "MinLoopClosurePathLength", "MaxLoopClosureEdgeLength", "MaxFiducialDistance", "MaxLoopClosureHeightChange" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.CollisionCheckingParams), global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.CollisionCheckingParams.Parser, new[]{ "CheckEdgesForCollision", "CollisionCheckRobotRadius", "CollisionCheckHeightVariation" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.Params), global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.Params.Parser, new[]{ "DoOdometryLoopClosure", "OdometryLoopClosureParams", "IcpParams", "DoFiducialLoopClosure", "FiducialLoopClosureParams", "CollisionCheckParams", "TimeoutSeconds" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.ProcessTopologyResponse), global::Elraria.Api.GraphNav.ProcessTopologyResponse.Parser, new[]{ "Header", "Status", "NewSubgraph", "MapOnServerWasModified", "MissingSnapshotIds", "MissingWaypointIds", "TimedOut" }, null, new[]{ typeof(global::Elraria.Api.GraphNav.ProcessTopologyResponse.Types.Status) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.PoseBounds), global::Elraria.Api.GraphNav.PoseBounds.Parser, new[]{ "XBounds", "YBounds", "ZBounds", "YawBounds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.AnchorHintUncertainty), global::Elraria.Api.GraphNav.AnchorHintUncertainty.Parser, new[]{ "Se3Covariance", "ConfidenceBounds" }, new[]{ "Uncertainty" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.WaypointAnchorHint), global::Elraria.Api.GraphNav.WaypointAnchorHint.Parser, new[]{ "WaypointAnchor", "SeedTformWaypointUncertainty", "SeedTformWaypointConstraint" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.WorldObjectAnchorHint), global::Elraria.Api.GraphNav.WorldObjectAnchorHint.Parser, new[]{ "ObjectAnchor", "SeedTformObjectUncertainty", "SeedTformObjectConstraint" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.AnchoringHint), global::Elraria.Api.GraphNav.AnchoringHint.Parser, new[]{ "WaypointAnchors", "WorldObjects" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.ProcessAnchoringRequest), global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Parser, new[]{ "Header", "Params", "InitialHint", "ModifyAnchoringOnServer", "StreamIntermediateResults" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params), global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Parser, new[]{ "OptimizerParams", "MeasurementParams", "Weights", "OptimizeExistingAnchoring", "GravityEwrtSeed" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.OptimizerParams), global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.OptimizerParams.Parser, new[]{ "MaxIters", "MaxTimeSeconds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.MeasurementParams), global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.MeasurementParams.Parser, new[]{ "UseKinematicOdometry", "UseVisualOdometry", "UseGyroscopeMeasurements", "UseLoopClosures", "UseWorldObjects" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.Weights), global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.Weights.Parser, new[]{ "KinematicOdometryWeight", "VisualOdometryWeight", "WorldObjectWeight", "HintWeight", "GyroscopeWeight", "LoopClosureWeight" }, null, null, null, null)})}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.ProcessAnchoringResponse), global::Elraria.Api.GraphNav.ProcessAnchoringResponse.Parser, new[]{ "Header", "Status", "WaypointResults", "WorldObjectResults", "AnchoringOnServerWasModified", "Iteration", "Cost", "FinalIteration", "ViolatedWaypointConstraints", "ViolatedObjectConstraints", "MissingSnapshotIds", "MissingWaypointIds", "InvalidHints" }, null, new[]{ typeof(global::Elraria.Api.GraphNav.ProcessAnchoringResponse.Types.Status) }, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
