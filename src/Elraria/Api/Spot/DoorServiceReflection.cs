/*
 * Builds the protobuf file descriptor for the door service schema once, when the class is first
 * used, and exposes it through a read-only property. The static constructor decodes embedded
 * descriptor bytes and links them to the DoorReflection descriptor they depend on.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.Spot {

  /// <summary>Holder for reflection information generated from elraria/api/spot/door_service.proto</summary>
  public static partial class DoorServiceReflection {
    #region Descriptor
    /// <summary>File descriptor for elraria/api/spot/door_service.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this runs the static constructor first, so the field is already assigned.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static DoorServiceReflection() {
      // Serialized descriptor bytes, split across several literals and joined before base64
      // decoding.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiJib3NkeW4vYXBpL3Nwb3QvZG9vcl9zZXJ2aWNlLnByb3RvEg9ib3NkeW4u",
            "YXBpLnNwb3QaGmJvc2R5bi9hcGkvc3BvdC9kb29yLnByb3RvMtkBCgtEb29y",
            "U2VydmljZRJfCghPcGVuRG9vchInLmJvc2R5bi5hcGkuc3BvdC5PcGVuRG9v",
            "ckNvbW1hbmRSZXF1ZXN0GiguYm9zZHluLmFwaS5zcG90Lk9wZW5Eb29yQ29t",
            "bWFuZFJlc3BvbnNlIgASaQoQT3BlbkRvb3JGZWVkYmFjaxIoLmJvc2R5bi5h",
            "cGkuc3BvdC5PcGVuRG9vckZlZWRiYWNrUmVxdWVzdBopLmJvc2R5bi5hcGku",
            "c3BvdC5PcGVuRG9vckZlZWRiYWNrUmVzcG9uc2UiAEIZQhdEb29yQ29tbWFu",
            "ZFNlcnZpY2VQcm90b2IGcHJvdG8z"));
      // Reading DoorReflection.Descriptor here builds that dependency first. The three nulls mean
      // this file adds no generated message, enum or extension types of its own.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.Spot.DoorReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
