/*
 * Exposes the protobuf file descriptor for the robot command schema and binds its eight message
 * types to their C# classes. On first access the static constructor decodes an embedded Base64
 * string into serialized descriptor bytes. It links those bytes against five dependency
 * descriptors: full-body command, header, lease, mobility command and synchronized command. It
 * also supplies type info naming each class's parser, properties, oneof groups and nested Status
 * enums. The finished descriptor is stored once and read only through Descriptor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>Holder for reflection information generated from elraria/api/robot_command.proto</summary>
  public static partial class RobotCommandReflection {
    #region Descriptor
    /// <summary>File descriptor for elraria/api/robot_command.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this triggers the static constructor first, which in turn initializes the five
      // dependency reflection classes; a failure anywhere in that chain surfaces here as
      // TypeInitializationException.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only by the static constructor below, so after type initialization it keeps the same
    /// value for the rest of the process.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once, on the first access to any static member, and makes concurrent
    /// first readers wait, so every caller sees the same descriptor instance.
    /// </summary>
    static RobotCommandReflection() {
      // The pieces are joined in the order listed and decoded as one Base64 value, so reordering
      // or editing any piece corrupts the serialized descriptor; malformed text throws
      // FormatException during type initialization.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch5ib3NkeW4vYXBpL3JvYm90X2NvbW1hbmQucHJvdG8SCmJvc2R5bi5hcGka",
            "ImJvc2R5bi9hcGkvZnVsbF9ib2R5X2NvbW1hbmQucHJvdG8aF2Jvc2R5bi9h",
            "cGkvaGVhZGVyLnByb3RvGhZib3NkeW4vYXBpL2xlYXNlLnByb3RvGiFib3Nk",
            "eW4vYXBpL21vYmlsaXR5X2NvbW1hbmQucHJvdG8aJWJvc2R5bi9hcGkvc3lu",
            "Y2hyb25pemVkX2NvbW1hbmQucHJvdG8i6QEKDFJvYm90Q29tbWFuZBJAChFm",
            "dWxsX2JvZHlfY29tbWFuZBgBIAEoCzIjLmJvc2R5bi5hcGkuRnVsbEJvZHlD",
            "b21tYW5kLlJlcXVlc3RIABJHChRzeW5jaHJvbml6ZWRfY29tbWFuZBgDIAEo",
            "CzInLmJvc2R5bi5hcGkuU3luY2hyb25pemVkQ29tbWFuZC5SZXF1ZXN0SAAS",
            "QwoQbW9iaWxpdHlfY29tbWFuZBgCIAEoCzIjLmJvc2R5bi5hcGkuTW9iaWxp",
            "dHlDb21tYW5kLlJlcXVlc3RCAhgBSABCCQoHY29tbWFuZCL3AQoUUm9ib3RD",
            "b21tYW5kRmVlZGJhY2sSQgoSZnVsbF9ib2R5X2ZlZWRiYWNrGAIgASgLMiQu",
            "Ym9zZHluLmFwaS5GdWxsQm9keUNvbW1hbmQuRmVlZGJhY2tIABJJChVzeW5j",
            "aHJvbml6ZWRfZmVlZGJhY2sYAyABKAsyKC5ib3NkeW4uYXBpLlN5bmNocm9u",
            "aXplZENvbW1hbmQuRmVlZGJhY2tIABJFChFtb2JpbGl0eV9mZWVkYmFjaxgB",
            "IAEoCzIkLmJvc2R5bi5hcGkuTW9iaWxpdHlDb21tYW5kLkZlZWRiYWNrQgIY",
            "AUgAQgkKB2NvbW1hbmQipwEKE1JvYm90Q29tbWFuZFJlcXVlc3QSKQoGaGVh",
            "ZGVyGAEgASgLMhkuYm9zZHluLmFwaS5SZXF1ZXN0SGVhZGVyEiAKBWxlYXNl",
            "GAIgASgLMhEuYm9zZHluLmFwaS5MZWFzZRIpCgdjb21tYW5kGAMgASgLMhgu",
            "Ym9zZHluLmFwaS5Sb2JvdENvbW1hbmQSGAoQY2xvY2tfaWRlbnRpZmllchgE",
            "IAEoCSLSAwoUUm9ib3RDb21tYW5kUmVzcG9uc2USKgoGaGVhZGVyGAEgASgL",
            "MhouYm9zZHluLmFwaS5SZXNwb25zZUhlYWRlchI0ChBsZWFzZV91c2VfcmVz",
            "dWx0GAIgASgLMhouYm9zZHluLmFwaS5MZWFzZVVzZVJlc3VsdBI3CgZzdGF0",
            "dXMYAyABKA4yJy5ib3NkeW4uYXBpLlJvYm90Q29tbWFuZFJlc3BvbnNlLlN0",
            "YXR1cxIPCgdtZXNzYWdlGAQgASgJEhgKEHJvYm90X2NvbW1hbmRfaWQYBSAB",
            "KA0i8wEKBlN0YXR1cxISCg5TVEFUVVNfVU5LTk9XThAAEg0KCVNUQVRVU19P",
            "SxABEhoKFlNUQVRVU19JTlZBTElEX1JFUVVFU1QQAhIWChJTVEFUVVNfVU5T",
            "VVBQT1JURUQQAxIWChJTVEFUVVNfTk9fVElNRVNZTkMQBBISCg5TVEFUVVNf",
            "RVhQSVJFRBAFEhYKElNUQVRVU19UT09fRElTVEFOVBAGEhkKFVNUQVRVU19O",
            "T1RfUE9XRVJFRF9PThAHEhkKFVNUQVRVU19CRUhBVklPUl9GQVVMVBAJEhgK",
            "FFNUQVRVU19VTktOT1dOX0ZSQU1FEAgiYgobUm9ib3RDb21tYW5kRmVlZGJh",
            "Y2tSZXF1ZXN0EikKBmhlYWRlchgBIAEoCzIZLmJvc2R5bi5hcGkuUmVxdWVz",
            "dEhlYWRlchIYChByb2JvdF9jb21tYW5kX2lkGAIgASgNIpoDChxSb2JvdENv",
            "bW1hbmRGZWVkYmFja1Jlc3BvbnNlEioKBmhlYWRlchgBIAEoCzIaLmJvc2R5",
            "bi5hcGkuUmVzcG9uc2VIZWFkZXISNAoQbGVhc2VfdXNlX3Jlc3VsdBgFIAEo",
            "CzIaLmJvc2R5bi5hcGkuTGVhc2VVc2VSZXN1bHQSQwoGc3RhdHVzGAIgASgO",
            "Mi8uYm9zZHluLmFwaS5Sb2JvdENvbW1hbmRGZWVkYmFja1Jlc3BvbnNlLlN0",
            "YXR1c0ICGAESEwoHbWVzc2FnZRgDIAEoCUICGAESMgoIZmVlZGJhY2sYBCAB",
            "KAsyIC5ib3NkeW4uYXBpLlJvYm90Q29tbWFuZEZlZWRiYWNrIokBCgZTdGF0",
            "dXMSEgoOU1RBVFVTX1VOS05PV04QABIVChFTVEFUVVNfUFJPQ0VTU0lORxAB",
            "Eh0KGVNUQVRVU19DT01NQU5EX09WRVJSSURERU4QAhIcChhTVEFUVVNfQ09N",
            "TUFORF9USU1FRF9PVVQQAxIXChNTVEFUVVNfUk9CT1RfRlJPWkVOEAQigwEK",
            "GUNsZWFyQmVoYXZpb3JGYXVsdFJlcXVlc3QSKQoGaGVhZGVyGAEgASgLMhku",
            "Ym9zZHluLmFwaS5SZXF1ZXN0SGVhZGVyEiAKBWxlYXNlGAIgASgLMhEuYm9z",
            "ZHluLmFwaS5MZWFzZRIZChFiZWhhdmlvcl9mYXVsdF9pZBgDIAEoDSKHAgoa",
            "Q2xlYXJCZWhhdmlvckZhdWx0UmVzcG9uc2USKgoGaGVhZGVyGAEgASgLMhou",
            "Ym9zZHluLmFwaS5SZXNwb25zZUhlYWRlchI0ChBsZWFzZV91c2VfcmVzdWx0",
            "GAIgASgLMhouYm9zZHluLmFwaS5MZWFzZVVzZVJlc3VsdBI9CgZzdGF0dXMY",
            "AyABKA4yLS5ib3NkeW4uYXBpLkNsZWFyQmVoYXZpb3JGYXVsdFJlc3BvbnNl",
            "LlN0YXR1cyJICgZTdGF0dXMSEgoOU1RBVFVTX1VOS05PV04QABISCg5TVEFU",
            "VVNfQ0xFQVJFRBABEhYKElNUQVRVU19OT1RfQ0xFQVJFRBACQhNCEVJvYm90",
            "Q29tbWFuZFByb3RvYgZwcm90bzM="));
      // FromGeneratedCode parses the bytes and matches them to this type info by position. The
      // eight entries follow the descriptor's message order, and each name array follows that
      // message's field order. RobotCommand and RobotCommandFeedback each declare one oneof named
      // Command. The three response types each register their nested Types.Status enum, while the
      // other five messages carry none. The two leading nulls mean no top-level enums or
      // extensions are registered for the file itself.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.FullBodyCommandReflection.Descriptor, global::Elraria.Api.HeaderReflection.Descriptor, global::Elraria.Api.LeaseReflection.Descriptor, global::Elraria.Api.MobilityCommandReflection.Descriptor, global::Elraria.Api.SynchronizedCommandReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RobotCommand), global::Elraria.Api.RobotCommand.Parser, new[]{ "FullBodyCommand", "SynchronizedCommand", "MobilityCommand" }, new[]{ "Command" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RobotCommandFeedback), global::Elraria.Api.RobotCommandFeedback.Parser, new[]{ "FullBodyFeedback", "SynchronizedFeedback", "MobilityFeedback" }, new[]{ "Command" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RobotCommandRequest), global::Elraria.Api.RobotCommandRequest.Parser, new[]{ "Header", "Lease", "Command", "ClockIdentifier" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RobotCommandResponse), global::Elraria.Api.RobotCommandResponse.Parser, new[]{ "Header", "LeaseUseResult", "Status", "Message", "RobotCommandId" }, null, new[]{ typeof(global::Elraria.Api.RobotCommandResponse.Types.Status) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RobotCommandFeedbackRequest), global::Elraria.Api.RobotCommandFeedbackRequest.Parser, new[]{ "Header", "RobotCommandId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RobotCommandFeedbackResponse), global::Elraria.Api.RobotCommandFeedbackResponse.Parser, new[]{ "Header", "LeaseUseResult", "Status", "Message", "Feedback" }, null, new[]{ typeof(global::Elraria.Api.RobotCommandFeedbackResponse.Types.Status) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ClearBehaviorFaultRequest), global::Elraria.Api.ClearBehaviorFaultRequest.Parser, new[]{ "Header", "Lease", "BehaviorFaultId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ClearBehaviorFaultResponse), global::Elraria.Api.ClearBehaviorFaultResponse.Parser, new[]{ "Header", "LeaseUseResult", "Status" }, null, new[]{ typeof(global::Elraria.Api.ClearBehaviorFaultResponse.Types.Status) }, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
