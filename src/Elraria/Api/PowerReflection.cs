/*
 * Builds and exposes, once per process, the protobuf file descriptor for the power command
 * messages and binds it to their generated C# classes. The static constructor decodes embedded
 * Base64 text into descriptor bytes. It resolves them against four dependency descriptors, whose
 * own static constructors run first as their Descriptor properties are read. It then registers the
 * top-level status enum and four message types, each with its parser and property names, so that
 * reflection on those messages goes through this descriptor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>
  /// Holder for reflection information generated from elraria/api/power.proto
  /// </summary>
  public static partial class PowerReflection {
    #region Descriptor
    /// <summary>File descriptor for elraria/api/power.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // If the static constructor throws, every later read here raises a
      // TypeInitializationException instead of returning null.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first use of any static member of this class, and the runtime keeps
    /// concurrent callers waiting until it finishes.
    /// </summary>
    static PowerReflection() {
      // Malformed Base64 text would raise a FormatException here, abort the static constructor and
      // leave the class unusable for the rest of the process.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
              "ChZib3NkeW4vYXBpL3Bvd2VyLnByb3RvEgpib3NkeW4uYXBpGhdib3NkeW4v",
              "YXBpL2hlYWRlci5wcm90bxoWYm9zZHluL2FwaS9sZWFzZS5wcm90bxoYYm9z",
              "ZHluL2FwaS9saWNlbnNlLnByb3RvGhxib3NkeW4vYXBpL3JvYm90X3N0YXRl",
              "LnByb3RvIr0DChNQb3dlckNvbW1hbmRSZXF1ZXN0EikKBmhlYWRlchgBIAEo",
              "CzIZLmJvc2R5bi5hcGkuUmVxdWVzdEhlYWRlchIgCgVsZWFzZRgCIAEoCzIR",
              "LmJvc2R5bi5hcGkuTGVhc2USOAoHcmVxdWVzdBgDIAEoDjInLmJvc2R5bi5h",
              "cGkuUG93ZXJDb21tYW5kUmVxdWVzdC5SZXF1ZXN0Ip4CCgdSZXF1ZXN0EhMK",
              "D1JFUVVFU1RfVU5LTk9XThAAEhMKC1JFUVVFU1RfT0ZGEAEaAggBEhIKClJF",
              "UVVFU1RfT04QAhoCCAESFgoSUkVRVUVTVF9PRkZfTU9UT1JTEAESFQoRUkVR",
              "VUVTVF9PTl9NT1RPUlMQAhIVChFSRVFVRVNUX09GRl9ST0JPVBADEhcKE1JF",
              "UVVFU1RfQ1lDTEVfUk9CT1QQBBIdChlSRVFVRVNUX09GRl9QQVlMT0FEX1BP",
              "UlRTEAUSHAoYUkVRVUVTVF9PTl9QQVlMT0FEX1BPUlRTEAYSGgoWUkVRVUVT",
              "VF9PRkZfV0lGSV9SQURJTxAHEhkKFVJFUVVFU1RfT05fV0lGSV9SQURJTxAI",
              "GgIQASKsAgoUUG93ZXJDb21tYW5kUmVzcG9uc2USKgoGaGVhZGVyGAEgASgL",
              "MhouYm9zZHluLmFwaS5SZXNwb25zZUhlYWRlchI0ChBsZWFzZV91c2VfcmVz",
              "dWx0GAIgASgLMhouYm9zZHluLmFwaS5MZWFzZVVzZVJlc3VsdBIuCgZzdGF0",
              "dXMYAyABKA4yHi5ib3NkeW4uYXBpLlBvd2VyQ29tbWFuZFN0YXR1cxIYChBw",
              "b3dlcl9jb21tYW5kX2lkGAQgASgNEjYKDmxpY2Vuc2Vfc3RhdHVzGAUgASgO",
              "Mh4uYm9zZHluLmFwaS5MaWNlbnNlSW5mby5TdGF0dXMSMAoPYmxvY2tpbmdf",
              "ZmF1bHRzGAYgAygLMhcuYm9zZHluLmFwaS5TeXN0ZW1GYXVsdCJiChtQb3dl",
              "ckNvbW1hbmRGZWVkYmFja1JlcXVlc3QSKQoGaGVhZGVyGAEgASgLMhkuYm9z",
              "ZHluLmFwaS5SZXF1ZXN0SGVhZGVyEhgKEHBvd2VyX2NvbW1hbmRfaWQYAiAB",
              "KA0irAEKHFBvd2VyQ29tbWFuZEZlZWRiYWNrUmVzcG9uc2USKgoGaGVhZGVy",
              "GAEgASgLMhouYm9zZHluLmFwaS5SZXNwb25zZUhlYWRlchIuCgZzdGF0dXMY",
              "AiABKA4yHi5ib3NkeW4uYXBpLlBvd2VyQ29tbWFuZFN0YXR1cxIwCg9ibG9j",
              "a2luZ19mYXVsdHMYAyADKAsyFy5ib3NkeW4uYXBpLlN5c3RlbUZhdWx0KsgC",
              "ChJQb3dlckNvbW1hbmRTdGF0dXMSEgoOU1RBVFVTX1VOS05PV04QABIWChJT",
              "VEFUVVNfSU5fUFJPR1JFU1MQARISCg5TVEFUVVNfU1VDQ0VTUxACEiAKHFNU",
              "QVRVU19TSE9SRV9QT1dFUl9DT05ORUNURUQQAxIaChZTVEFUVVNfQkFUVEVS",
              "WV9NSVNTSU5HEAQSHgoaU1RBVFVTX0NPTU1BTkRfSU5fUFJPR1JFU1MQBRIT",
              "Cg9TVEFUVVNfRVNUT1BQRUQQBhISCg5TVEFUVVNfRkFVTFRFRBAHEhkKFVNU",
              "QVRVU19JTlRFUk5BTF9FUlJPUhAIEhgKFFNUQVRVU19MSUNFTlNFX0VSUk9S",
              "EAkSHwobSU5DT01QQVRJQkxFX0hBUkRXQVJFX0VSUk9SEAoSFQoRU1RBVFVT",
              "X09WRVJSSURERU4QC0IMQgpQb3dlclByb3RvYgZwcm90bzM="));
      // Entries are matched by position. The message entries pair with the descriptor's messages
      // in declaration order, and each name array pairs with that message's fields in order, so
      // reordering or dropping an entry misbinds properties or fails at startup. For each message
      // the arguments are its type, parser, property names, oneof names, nested enums, extensions
      // and nested messages. Only the request message has a nested enum, Request, and none of them
      // declares oneofs, extensions or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.HeaderReflection.Descriptor, global::Elraria.Api.LeaseReflection.Descriptor, global::Elraria.Api.LicenseReflection.Descriptor, global::Elraria.Api.RobotStateReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Elraria.Api.PowerCommandStatus), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.PowerCommandRequest), global::Elraria.Api.PowerCommandRequest.Parser, new[]{ "Header", "Lease", "Request" }, null, new[]{ typeof(global::Elraria.Api.PowerCommandRequest.Types.Request) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.PowerCommandResponse), global::Elraria.Api.PowerCommandResponse.Parser, new[]{ "Header", "LeaseUseResult", "Status", "PowerCommandId", "LicenseStatus", "BlockingFaults" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.PowerCommandFeedbackRequest), global::Elraria.Api.PowerCommandFeedbackRequest.Parser, new[]{ "Header", "PowerCommandId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.PowerCommandFeedbackResponse), global::Elraria.Api.PowerCommandFeedbackResponse.Parser, new[]{ "Header", "Status", "BlockingFaults" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
