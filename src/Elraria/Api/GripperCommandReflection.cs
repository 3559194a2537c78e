/*
 * Builds the protobuf file descriptor for the gripper command messages once and exposes it. The
 * static constructor decodes an embedded serialized descriptor, links it against the
 * basic-command, trajectory and well-known wrapper descriptors, and registers the generated CLR
 * types. These are GripperCommand and ClawGripperCommand, each with nested Request and Feedback
 * types. Generated message classes reach their own descriptors through the cached FileDescriptor
 * held here.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>Holder for reflection information generated from elraria/api/gripper_command.proto</summary>
  public static class GripperCommandReflection {
    #region Descriptor
    /// <summary>
    /// Returns the descriptor cached by the static constructor, which the runtime runs before any
    /// static member is first used, so this getter never sees the field unset.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never replaced afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per application domain, on first use of the class, so the descriptor is decoded
    /// and linked only once.
    /// </summary>
    static GripperCommandReflection() {
      // The base64 text is a serialized schema and must stay byte-for-byte intact:
      // Convert.FromBase64String throws FormatException on malformed input, and any other change
      // alters the schema that gets parsed.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiBib3NkeW4vYXBpL2dyaXBwZXJfY29tbWFuZC5wcm90bxIKYm9zZHluLmFw",
            "aRoeYm9zZHluL2FwaS9iYXNpY19jb21tYW5kLnByb3RvGhtib3NkeW4vYXBp",
            "L3RyYWplY3RvcnkucHJvdG8aHmdvb2dsZS9wcm90b2J1Zi93cmFwcGVycy5w",
            "cm90byKPAgoOR3JpcHBlckNvbW1hbmQaXAoHUmVxdWVzdBJGChRjbGF3X2dy",
            "aXBwZXJfY29tbWFuZBgBIAEoCzImLmJvc2R5bi5hcGkuQ2xhd0dyaXBwZXJD",
            "b21tYW5kLlJlcXVlc3RIAEIJCgdjb21tYW5kGp4BCghGZWVkYmFjaxJIChVj",
            "bGF3X2dyaXBwZXJfZmVlZGJhY2sYASABKAsyJy5ib3NkeW4uYXBpLkNsYXdH",
            "cmlwcGVyQ29tbWFuZC5GZWVkYmFja0gAEj0KBnN0YXR1cxgCIAEoDjItLmJv",
            "c2R5bi5hcGkuUm9ib3RDb21tYW5kRmVlZGJhY2tTdGF0dXMuU3RhdHVzQgkK",
            "B2NvbW1hbmQi7AMKEkNsYXdHcmlwcGVyQ29tbWFuZBqjAgoHUmVxdWVzdBIw",
            "Cgp0cmFqZWN0b3J5GAUgASgLMhwuYm9zZHluLmFwaS5TY2FsYXJUcmFqZWN0",
            "b3J5EkEKG21heGltdW1fb3Blbl9jbG9zZV92ZWxvY2l0eRgCIAEoCzIcLmdv",
            "b2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRJFCh9tYXhpbXVtX29wZW5fY2xv",
            "c2VfYWNjZWxlcmF0aW9uGAMgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJs",
            "ZVZhbHVlEjQKDm1heGltdW1fdG9ycXVlGAQgASgLMhwuZ29vZ2xlLnByb3Rv",
            "YnVmLkRvdWJsZVZhbHVlEiAKGGRpc2FibGVfZm9yY2Vfb25fY29udGFjdBgG",
            "IAEoCEoECAEQAhqvAQoIRmVlZGJhY2sSPgoGc3RhdHVzGAEgASgOMi4uYm9z",
            "ZHluLmFwaS5DbGF3R3JpcHBlckNvbW1hbmQuRmVlZGJhY2suU3RhdHVzImMK",
            "BlN0YXR1cxISCg5TVEFUVVNfVU5LTk9XThAAEhYKElNUQVRVU19JTl9QUk9H",
            "UkVTUxABEhIKDlNUQVRVU19BVF9HT0FMEAISGQoVU1RBVFVTX0FQUExZSU5H",
            "X0ZPUkNFEANCFUITR3JpcHBlckNvbW1hbmRQcm90b2IGcHJvdG8z"));
      // Dependency descriptors are passed in so that cross-file type references resolve. The
      // GeneratedClrTypeInfo tree mirrors the message nesting: both Request and Feedback of
      // GripperCommand declare a oneof named Command, and ClawGripperCommand.Feedback registers a
      // nested Status enum. Reflection matches property names to fields by position, so each name
      // list must follow the field order in the descriptor.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.BasicCommandReflection.Descriptor, global::Elraria.Api.TrajectoryReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GripperCommand), global::Elraria.Api.GripperCommand.Parser, null, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GripperCommand.Types.Request), global::Elraria.Api.GripperCommand.Types.Request.Parser, new[]{ "ClawGripperCommand" }, new[]{ "Command" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GripperCommand.Types.Feedback), global::Elraria.Api.GripperCommand.Types.Feedback.Parser, new[]{ "ClawGripperFeedback", "Status" }, new[]{ "Command" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ClawGripperCommand), global::Elraria.Api.ClawGripperCommand.Parser, null, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ClawGripperCommand.Types.Request), global::Elraria.Api.ClawGripperCommand.Types.Request.Parser, new[]{ "Trajectory", "MaximumOpenCloseVelocity", "MaximumOpenCloseAcceleration", "MaximumTorque", "DisableForceOnContact" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ClawGripperCommand.Types.Feedback), global::Elraria.Api.ClawGripperCommand.Types.Feedback.Parser, new[]{ "Status" }, null, new[]{ typeof(global::Elraria.Api.ClawGripperCommand.Types.Feedback.Types.Status) }, null, null)})
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
