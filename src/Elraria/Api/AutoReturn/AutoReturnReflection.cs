/*
 * Builds the protobuf file descriptor for the auto-return API once per process and exposes it
 * through the Descriptor property. The static constructor decodes an embedded serialized
 * descriptor and links it with the descriptors of the Any, Duration, header and lease files it
 * depends on. It also registers the seven message classes with their parsers and property names.
 * Reading Descriptor runs that constructor first, so callers get a built descriptor unless
 * construction threw.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using grpc = global::Grpc.Core;

namespace Elraria.Api.AutoReturn {
  /// <summary>Holder for reflection information generated from elraria/api/auto_return/auto_return.proto</summary>
  public static partial class AutoReturnReflection {
    #region Descriptor
    /// <summary>File descriptor for elraria/api/auto_return/auto_return.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor has already run by the time this getter executes, so the cached
      // descriptor is returned without further work.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never changed afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this at most once, before the first access to any static member, even when
    /// several threads touch the class at the same time.
    /// </summary>
    static AutoReturnReflection() {
      // The string pieces are joined and base64-decoded into the serialized descriptor bytes; a
      // malformed piece throws FormatException here and leaves the whole class unusable.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cihib3NkeW4vYXBpL2F1dG9fcmV0dXJuL2F1dG9fcmV0dXJuLnByb3RvEhZi",
            "b3NkeW4uYXBpLmF1dG9fcmV0dXJuGhlnb29nbGUvcHJvdG9idWYvYW55LnBy",
            "b3RvGh5nb29nbGUvcHJvdG9idWYvZHVyYXRpb24ucHJvdG8aF2Jvc2R5bi9h",
            "cGkvaGVhZGVyLnByb3RvGhZib3NkeW4vYXBpL2xlYXNlLnByb3RvIoIBCgZQ",
            "YXJhbXMSLQoPbW9iaWxpdHlfcGFyYW1zGAEgASgLMhQuZ29vZ2xlLnByb3Rv",
            "YnVmLkFueRIYChBtYXhfZGlzcGxhY2VtZW50GAIgASgCEi8KDG1heF9kdXJh",
            "dGlvbhgDIAEoCzIZLmdvb2dsZS5wcm90b2J1Zi5EdXJhdGlvbiKmAQoQQ29u",
            "ZmlndXJlUmVxdWVzdBIpCgZoZWFkZXIYASABKAsyGS5ib3NkeW4uYXBpLlJl",
            "cXVlc3RIZWFkZXISIQoGbGVhc2VzGAIgAygLMhEuYm9zZHluLmFwaS5MZWFz",
            "ZRIuCgZwYXJhbXMYAyABKAsyHi5ib3NkeW4uYXBpLmF1dG9fcmV0dXJuLlBh",
            "cmFtcxIUCgxjbGVhcl9idWZmZXIYBCABKAgigQIKEUNvbmZpZ3VyZVJlc3Bv",
            "bnNlEioKBmhlYWRlchgBIAEoCzIaLmJvc2R5bi5hcGkuUmVzcG9uc2VIZWFk",
            "ZXISQAoGc3RhdHVzGAIgASgOMjAuYm9zZHluLmFwaS5hdXRvX3JldHVybi5D",
            "b25maWd1cmVSZXNwb25zZS5TdGF0dXMSNgoOaW52YWxpZF9wYXJhbXMYAyAB",
            "KAsyHi5ib3NkeW4uYXBpLmF1dG9fcmV0dXJuLlBhcmFtcyJGCgZTdGF0dXMS",
            "EgoOU1RBVFVTX1VOS05PV04QABINCglTVEFUVVNfT0sQARIZChVTVEFUVVNf",
            "SU5WQUxJRF9QQVJBTVMQAiJEChdHZXRDb25maWd1cmF0aW9uUmVxdWVzdBIp",
            "CgZoZWFkZXIYASABKAsyGS5ib3NkeW4uYXBpLlJlcXVlc3RIZWFkZXIikgEK",
            "GEdldENvbmZpZ3VyYXRpb25SZXNwb25zZRIqCgZoZWFkZXIYASABKAsyGi5i",
            "b3NkeW4uYXBpLlJlc3BvbnNlSGVhZGVyEg8KB2VuYWJsZWQYAiABKAgSOQoH",
            "cmVxdWVzdBgDIAEoCzIoLmJvc2R5bi5hcGkuYXV0b19yZXR1cm4uQ29uZmln",
            "dXJlUmVxdWVzdCI5CgxTdGFydFJlcXVlc3QSKQoGaGVhZGVyGAEgASgLMhku",
            "Ym9zZHluLmFwaS5SZXF1ZXN0SGVhZGVyIjsKDVN0YXJ0UmVzcG9uc2USKgoG",
            "aGVhZGVyGAEgASgLMhouYm9zZHluLmFwaS5SZXNwb25zZUhlYWRlckIRQg9B",
            "dXRvUmV0dXJuUHJvdG9iBnByb3RvMw=="));
      // Reading each dependency's Descriptor runs that class's static constructor first, so
      // imported files are built before this one. The type entries pair each message class with
      // its parser and property names in field order. ConfigureResponse also registers its nested
      // Status enum.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.AnyReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.DurationReflection.Descriptor, global::Elraria.Api.HeaderReflection.Descriptor, global::Elraria.Api.LeaseReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.AutoReturn.Params), global::Elraria.Api.AutoReturn.Params.Parser, new[]{ "MobilityParams", "MaxDisplacement", "MaxDuration" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.AutoReturn.ConfigureRequest), global::Elraria.Api.AutoReturn.ConfigureRequest.Parser, new[]{ "Header", "Leases", "Params", "ClearBuffer" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.AutoReturn.ConfigureResponse), global::Elraria.Api.AutoReturn.ConfigureResponse.Parser, new[]{ "Header", "Status", "InvalidParams" }, null, new[]{ typeof(global::Elraria.Api.AutoReturn.ConfigureResponse.Types.Status) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.AutoReturn.GetConfigurationRequest), global::Elraria.Api.AutoReturn.GetConfigurationRequest.Parser, new[]{ "Header" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.AutoReturn.GetConfigurationResponse), global::Elraria.Api.AutoReturn.GetConfigurationResponse.Parser, new[]{ "Header", "Enabled", "Request" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.AutoReturn.StartRequest), global::Elraria.Api.AutoReturn.StartRequest.Parser, new[]{ "Header" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.AutoReturn.StartResponse), global::Elraria.Api.AutoReturn.StartResponse.Parser, new[]{ "Header" }, null, null, null, null)
          }));
    }
    #endregion

  }
}
#endregion
