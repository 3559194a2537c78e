/*
 * Builds the protobuf reflection descriptor for the camera message types once per process and
 * exposes it for lookups by the Protocol Buffers runtime. The static constructor decodes an
 * embedded base64 descriptor and links it to the geometry descriptor it depends on. It then maps
 * each described message to its generated CLR type and parser.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.SpotCam {

public static class CameraReflection {

  #region Descriptor
  /// <summary>
  /// Reading this property runs the static constructor first, so callers always get the descriptor
  /// only after it has been fully built.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static CameraReflection() {
    // The string pieces are joined and then base64-decoded into serialized descriptor bytes. A
    // malformed string would throw here and fail type initialization.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CiBib3NkeW4vYXBpL3Nwb3RfY2FtL2NhbWVyYS5wcm90bxITYm9zZHluLmFw",
          "aS5zcG90X2NhbRoZYm9zZHluL2FwaS9nZW9tZXRyeS5wcm90byKKBAoGQ2Ft",
          "ZXJhEgwKBG5hbWUYASABKAkSJAoKcmVzb2x1dGlvbhgCIAEoCzIQLmJvc2R5",
          "bi5hcGkuVmVjMhIXCg9iYXNlX2ZyYW1lX25hbWUYAyABKAkSLgoRYmFzZV90",
          "ZnJvbV9zZW5zb3IYBCABKAsyEy5ib3NkeW4uYXBpLlNFM1Bvc2USQAoHcGlu",
          "aG9sZRgFIAEoCzItLmJvc2R5bi5hcGkuc3BvdF9jYW0uQ2FtZXJhLlBpbmhv",
          "bGVJbnRyaW5zaWNzSAASQAoJc3BoZXJpY2FsGAYgASgLMisuYm9zZHluLmFw",
          "aS5zcG90X2NhbS5DYW1lcmEuU3BoZXJpY2FsTGltaXRzSAAakwEKEVBpbmhv",
          "bGVJbnRyaW5zaWNzEiYKDGZvY2FsX2xlbmd0aBgBIAEoCzIQLmJvc2R5bi5h",
          "cGkuVmVjMhImCgxjZW50ZXJfcG9pbnQYAiABKAsyEC5ib3NkeW4uYXBpLlZl",
          "YzISCgoCazEYAyABKAISCgoCazIYBCABKAISCgoCazMYBSABKAISCgoCazQY",
          "BiABKAIaWwoPU3BoZXJpY2FsTGltaXRzEiMKCW1pbl9hbmdsZRgBIAEoCzIQ",
          "LmJvc2R5bi5hcGkuVmVjMhIjCgltYXhfYW5nbGUYAiABKAsyEC5ib3NkeW4u",
          "YXBpLlZlYzJCDAoKaW50cmluc2ljc0INQgtDYW1lcmFQcm90b2IGcHJvdG8z"));
    // Loading the geometry descriptor here resolves the types it provides that the camera messages
    // use. The type info lists six Camera properties, one oneof named Intrinsics, and two nested
    // messages with their own properties.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Elraria.Api.GeometryReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.Camera), global::Elraria.Api.SpotCam.Camera.Parser, new[]{ "Name", "Resolution", "BaseFrameName", "BaseTfromSensor", "Pinhole", "Spherical" }, new[]{ "Intrinsics" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.Camera.Types.PinholeIntrinsics), global::Elraria.Api.SpotCam.Camera.Types.PinholeIntrinsics.Parser, new[]{ "FocalLength", "CenterPoint", "K1", "K2", "K3", "K4" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SpotCam.Camera.Types.SphericalLimits), global::Elraria.Api.SpotCam.Camera.Types.SphericalLimits.Parser, new[]{ "MinAngle", "MaxAngle" }, null, null, null, null)})
        }));
  }
  #endregion

}

}
#endregion Designer generated code
