/*
 * Builds and exposes, once per process, the protobuf file descriptor for the point cloud service
 * definition. The static constructor turns embedded Base64 text into descriptor bytes. It then
 * resolves them against the point cloud descriptor they depend on. Reading Descriptor is what
 * triggers this work.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>
  /// Holder for reflection information generated from elraria/api/point_cloud_service.proto
  /// </summary>
  public static partial class PointCloudServiceReflection {
    #region Descriptor
    /// <summary>File descriptor for elraria/api/point_cloud_service.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor, which the runtime finishes before Descriptor can
    /// return it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static PointCloudServiceReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
              "CiRib3NkeW4vYXBpL3BvaW50X2Nsb3VkX3NlcnZpY2UucHJvdG8SCmJvc2R5",
              "bi5hcGkaHGJvc2R5bi9hcGkvcG9pbnRfY2xvdWQucHJvdG8y2wEKEVBvaW50",
              "Q2xvdWRTZXJ2aWNlEm4KFUxpc3RQb2ludENsb3VkU291cmNlcxIoLmJvc2R5",
              "bi5hcGkuTGlzdFBvaW50Q2xvdWRTb3VyY2VzUmVxdWVzdBopLmJvc2R5bi5h",
              "cGkuTGlzdFBvaW50Q2xvdWRTb3VyY2VzUmVzcG9uc2UiABJWCg1HZXRQb2lu",
              "dENsb3VkEiAuYm9zZHluLmFwaS5HZXRQb2ludENsb3VkUmVxdWVzdBohLmJv",
              "c2R5bi5hcGkuR2V0UG9pbnRDbG91ZFJlc3BvbnNlIgBCGEIWUG9pbnRDbG91",
              "ZFNlcnZpY2VQcm90b2IGcHJvdG8z"));
      // The three nulls register no generated enum, extension or message classes with this
      // descriptor.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.PointCloudReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, null));
    }
    #endregion
  }
}

#endregion Designer generated code
