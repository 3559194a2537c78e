/*
 * Exposes a protobuf file descriptor for the power service schema, built once on first use of the
 * class. The static constructor decodes an embedded Base64 string into serialized descriptor
 * bytes. It then links them against the descriptor from PowerReflection, so that class initializes
 * first. The empty type info registers no message or enum classes here.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>Holder for reflection information generated from elraria/api/power_service.proto</summary>
  public static partial class PowerServiceReflection {
    #region Descriptor
    /// <summary>File descriptor for elraria/api/power_service.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // C# runs the static constructor before this getter's first use, so it returns the built
      // descriptor; a failed construction surfaces here as TypeInitializationException.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static PowerServiceReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch5ib3NkeW4vYXBpL3Bvd2VyX3NlcnZpY2UucHJvdG8SCmJvc2R5bi5hcGka",
            "FmJvc2R5bi9hcGkvcG93ZXIucHJvdG8y0AEKDFBvd2VyU2VydmljZRJTCgxQ",
            "b3dlckNvbW1hbmQSHy5ib3NkeW4uYXBpLlBvd2VyQ29tbWFuZFJlcXVlc3Qa",
            "IC5ib3NkeW4uYXBpLlBvd2VyQ29tbWFuZFJlc3BvbnNlIgASawoUUG93ZXJD",
            "b21tYW5kRmVlZGJhY2sSJy5ib3NkeW4uYXBpLlBvd2VyQ29tbWFuZEZlZWRi",
            "YWNrUmVxdWVzdBooLmJvc2R5bi5hcGkuUG93ZXJDb21tYW5kRmVlZGJhY2tS",
            "ZXNwb25zZSIAQhNCEVBvd2VyU2VydmljZVByb3RvYgZwcm90bzM="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.PowerReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
