/*
 * Builds the protobuf file descriptor for the choreography service schema once per process and
 * exposes it through a read-only property. The static constructor decodes an embedded Base64
 * descriptor and links it to the choreography sequence descriptor it imports.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.Spot {

  /// <summary>Holder for reflection information generated from elraria/api/spot/choreography_service.proto</summary>
  public static class ChoreographyServiceReflection {

    #region Descriptor
    /// <summary>
    /// Assigned only by the static constructor; callers read it through Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>File descriptor for elraria/api/spot/choreography_service.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Runs before the first access to Descriptor, so the getter never returns an unassigned field.
    /// </summary>
    static ChoreographyServiceReflection() {
      // A malformed string would make FromBase64String throw, surfacing as a
      // TypeInitializationException on first use of this class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cipib3NkeW4vYXBpL3Nwb3QvY2hvcmVvZ3JhcGh5X3NlcnZpY2UucHJvdG8S",
            "D2Jvc2R5bi5hcGkuc3BvdBorYm9zZHluL2FwaS9zcG90L2Nob3Jlb2dyYXBo",
            "eV9zZXF1ZW5jZS5wcm90bzLZAgoTQ2hvcmVvZ3JhcGh5U2VydmljZRJdCgxM",
            "aXN0QWxsTW92ZXMSJC5ib3NkeW4uYXBpLnNwb3QuTGlzdEFsbE1vdmVzUmVx",
            "dWVzdBolLmJvc2R5bi5hcGkuc3BvdC5MaXN0QWxsTW92ZXNSZXNwb25zZSIA",
            "Em8KElVwbG9hZENob3Jlb2dyYXBoeRIqLmJvc2R5bi5hcGkuc3BvdC5VcGxv",
            "YWRDaG9yZW9ncmFwaHlSZXF1ZXN0GisuYm9zZHluLmFwaS5zcG90LlVwbG9h",
            "ZENob3Jlb2dyYXBoeVJlc3BvbnNlIgAScgoTRXhlY3V0ZUNob3Jlb2dyYXBo",
            "eRIrLmJvc2R5bi5hcGkuc3BvdC5FeGVjdXRlQ2hvcmVvZ3JhcGh5UmVxdWVz",
            "dBosLmJvc2R5bi5hcGkuc3BvdC5FeGVjdXRlQ2hvcmVvZ3JhcGh5UmVzcG9u",
            "c2UiAEIaQhhDaG9yZW9ncmFwaHlTZXJ2aWNlUHJvdG9iBnByb3RvMw=="));
      // The three nulls register no enums, extensions or message classes here, since this schema
      // file only declares a service.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.Spot.ChoreographySequenceReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, null));
    }
    #endregion
  }
}

#endregion Designer generated code
