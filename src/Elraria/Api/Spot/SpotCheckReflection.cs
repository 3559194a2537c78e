#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using gpr = Google.Protobuf.Reflection;
namespace Elraria.Api.Spot {

  /// <summary>Holder for reflection information generated from elraria/api/spot/spot_check.proto</summary>
  public static partial class SpotCheckReflection {
    #region Descriptor
    /// <summary>File descriptor for elraria/api/spot/spot_check.proto</summary>
    public static gpr::FileDescriptor Descriptor {
      // No lazy check is needed because C# runs the static constructor before the first access to
      // any static member, so this getter sees the finished descriptor. If the constructor throws,
      // the access fails with a TypeInitializationException, and every later access to this class
      // fails the same way for the life of the process. Reflection-based code such as JSON
      // formatting or type registries reaches the message and enum descriptors of this file
      // through this property.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once, at the end of the static constructor, and never written anywhere else in this
    /// class. It is not marked readonly, so the only thing keeping it fixed after initialization is
    /// that nothing else assigns it. Until FromGeneratedCode returns it stays null, but the CLR's
    /// type-initialization guarantee stops other threads from reading it during that time.
    /// </summary>
    private static gpr::FileDescriptor descriptor;

    /// <summary>
    /// The CLR runs this once per process and makes it thread-safe; a thread that touches the class
    /// while another thread is still running this constructor waits for it to finish. Evaluating
    /// the dependency array below reads HeaderReflection, LeaseReflection and TimestampReflection
    /// descriptors, which runs their static constructors first, so those descriptors are always
    /// built before this one. Reading each message's Parser likewise starts those message classes'
    /// static initialization.
    /// </summary>
    static SpotCheckReflection() {
      // The string pieces are joined and then decoded into the serialized descriptor bytes that
      // FromGeneratedCode parses. Splitting the text only keeps each source line short; the pieces
      // have no meaning on their own and must stay in this order. If the text is changed, invalid
      // base64 makes FromBase64String throw a FormatException, and bytes that decode but do not
      // parse make the build below throw. Either exception escapes from the static constructor and
      // makes the class unusable.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiBib3NkeW4vYXBpL3Nwb3Qvc3BvdF9jaGVjay5wcm90bxIPYm9zZHluLmFw",
            "aS5zcG90Ghdib3NkeW4vYXBpL2hlYWRlci5wcm90bxoWYm9zZHluL2FwaS9s",
            "ZWFzZS5wcm90bxofZ29vZ2xlL3Byb3RvYnVmL3RpbWVzdGFtcC5wcm90byKH",
            "AgoXU3BvdENoZWNrQ29tbWFuZFJlcXVlc3QSKQoGaGVhZGVyGAEgASgLMhku",
            "Ym9zZHluLmFwaS5SZXF1ZXN0SGVhZGVyEiAKBWxlYXNlGAIgASgLMhEuYm9z",
            "ZHluLmFwaS5MZWFzZRJBCgdjb21tYW5kGAMgASgOMjAuYm9zZHluLmFwaS5z",
            "cG90LlNwb3RDaGVja0NvbW1hbmRSZXF1ZXN0LkNvbW1hbmQiXAoHQ29tbWFu",
            "ZBITCg9DT01NQU5EX1VOS05PV04QABIRCg1DT01NQU5EX1NUQVJUEAESEQoN",
            "Q09NTUFORF9BQk9SVBACEhYKEkNPTU1BTkRfUkVWRVJUX0NBTBADIo4CChhT",
            "cG90Q2hlY2tDb21tYW5kUmVzcG9uc2USKgoGaGVhZGVyGAEgASgLMhouYm9z",
            "ZHluLmFwaS5SZXNwb25zZUhlYWRlchI0ChBsZWFzZV91c2VfcmVzdWx0GAIg",
            "ASgLMhouYm9zZHluLmFwaS5MZWFzZVVzZVJlc3VsdBJACgZzdGF0dXMYAyAB",
            "KA4yMC5ib3NkeW4uYXBpLnNwb3QuU3BvdENoZWNrQ29tbWFuZFJlc3BvbnNl",
            "LlN0YXR1cxIPCgdtZXNzYWdlGAQgASgJIj0KBlN0YXR1cxISCg5TVEFUVVNf",
            "VU5LTk9XThAAEg0KCVNUQVRVU19PSxABEhAKDFNUQVRVU19FUlJPUhACIkUK",
            "GFNwb3RDaGVja0ZlZWRiYWNrUmVxdWVzdBIpCgZoZWFkZXIYASABKAsyGS5i",
            "b3NkeW4uYXBpLlJlcXVlc3RIZWFkZXIizREKGVNwb3RDaGVja0ZlZWRiYWNr",
            "UmVzcG9uc2USKgoGaGVhZGVyGAEgASgLMhouYm9zZHluLmFwaS5SZXNwb25z",
            "ZUhlYWRlchI/CgVzdGF0ZRgCIAEoDjIwLmJvc2R5bi5hcGkuc3BvdC5TcG90",
            "Q2hlY2tGZWVkYmFja1Jlc3BvbnNlLlN0YXRlEkYKDGxhc3RfY29tbWFuZBgM",
            "IAEoDjIwLmJvc2R5bi5hcGkuc3BvdC5TcG90Q2hlY2tDb21tYW5kUmVxdWVz",
            "dC5Db21tYW5kEj8KBWVycm9yGAYgASgOMjAuYm9zZHluLmFwaS5zcG90LlNw",
            "b3RDaGVja0ZlZWRiYWNrUmVzcG9uc2UuRXJyb3ISVQoOY2FtZXJhX3Jlc3Vs",
            "dHMYAyADKAsyPS5ib3NkeW4uYXBpLnNwb3QuU3BvdENoZWNrRmVlZGJhY2tS",
            "ZXNwb25zZS5DYW1lcmFSZXN1bHRzRW50cnkSWgoRbG9hZF9jZWxsX3Jlc3Vs",
            "dHMYBCADKAsyPy5ib3NkeW4uYXBpLnNwb3QuU3BvdENoZWNrRmVlZGJhY2tS",
            "ZXNwb25zZS5Mb2FkQ2VsbFJlc3VsdHNFbnRyeRJiChVraW5lbWF0aWNfY2Fs",
            "X3Jlc3VsdHMYBSADKAsyQy5ib3NkeW4uYXBpLnNwb3QuU3BvdENoZWNrRmVl",
            "ZGJhY2tSZXNwb25zZS5LaW5lbWF0aWNDYWxSZXN1bHRzRW50cnkSOwoOcGF5",
            "bG9hZF9yZXN1bHQYCCABKAsyIy5ib3NkeW4uYXBpLnNwb3QuUGF5bG9hZENo",
            "ZWNrUmVzdWx0EmIKE2Zvb3RfaGVpZ2h0X3Jlc3VsdHMYCiADKAsyQS5ib3Nk",
            "eW4uYXBpLnNwb3QuU3BvdENoZWNrRmVlZGJhY2tSZXNwb25zZS5Gb290SGVp",
            "Z2h0UmVzdWx0c0VudHJ5QgIYARJcChBsZWdfcGFpcl9yZXN1bHRzGAsgAygL",
            "Mj4uYm9zZHluLmFwaS5zcG90LlNwb3RDaGVja0ZlZWRiYWNrUmVzcG9uc2Uu",
            "TGVnUGFpclJlc3VsdHNFbnRyeUICGAESbAobaGlwX3JhbmdlX29mX21vdGlv",
            "bl9yZXN1bHRzGA0gAygLMkcuYm9zZHluLmFwaS5zcG90LlNwb3RDaGVja0Zl",
            "ZWRiYWNrUmVzcG9uc2UuSGlwUmFuZ2VPZk1vdGlvblJlc3VsdHNFbnRyeRIQ",
            "Cghwcm9ncmVzcxgHIAEoAhI2ChJsYXN0X2NhbF90aW1lc3RhbXAYCSABKAsy",
            "Gi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wGmAKEkNhbWVyYVJlc3VsdHNF",
            "bnRyeRILCgNrZXkYASABKAkSOQoFdmFsdWUYAiABKAsyKi5ib3NkeW4uYXBp",
            "LnNwb3QuRGVwdGhQbGFuZVNwb3RDaGVja1Jlc3VsdDoCOAEaYAoUTG9hZENl",
            "bGxSZXN1bHRzRW50cnkSCwoDa2V5GAEgASgJEjcKBXZhbHVlGAIgASgLMigu",
            "Ym9zZHluLmFwaS5zcG90LkxvYWRDZWxsU3BvdENoZWNrUmVzdWx0OgI4ARpm",
            "ChhLaW5lbWF0aWNDYWxSZXN1bHRzRW50cnkSCwoDa2V5GAEgASgJEjkKBXZh",
            "bHVlGAIgASgLMiouYm9zZHluLmFwaS5zcG90LkpvaW50S2luZW1hdGljQ2hl",
            "Y2tSZXN1bHQ6AjgBGmAKFkZvb3RIZWlnaHRSZXN1bHRzRW50cnkSCwoDa2V5",
            "GAEgASgJEjUKBXZhbHVlGAIgASgLMiYuYm9zZHluLmFwaS5zcG90LkZvb3RI",
            "ZWlnaHRDaGVja1Jlc3VsdDoCOAEaWgoTTGVnUGFpclJlc3VsdHNFbnRyeRIL",
            "CgNrZXkYASABKAkSMgoFdmFsdWUYAiABKAsyIy5ib3NkeW4uYXBpLnNwb3Qu",
            "TGVnUGFpckNoZWNrUmVzdWx0OgI4ARpnChxIaXBSYW5nZU9mTW90aW9uUmVz",
            "dWx0c0VudHJ5EgsKA2tleRgBIAEoCRI2CgV2YWx1ZRgCIAEoCzInLmJvc2R5",
            "bi5hcGkuc3BvdC5IaXBSYW5nZU9mTW90aW9uUmVzdWx0OgI4ASKmAgoFU3Rh",
            "dGUSEQoNU1RBVEVfVU5LTk9XThAAEhYKElNUQVRFX1VTRVJfQUJPUlRFRBAB",
            "EhIKDlNUQVRFX1NUQVJUSU5HEAISFgoSU1RBVEVfTE9BRENFTExfQ0FMEAMS",
            "FQoRU1RBVEVfRU5EU1RPUF9DQUwQBBIWChJTVEFURV9DQU1FUkFfQ0hFQ0sQ",
            "BRIVChFTVEFURV9CT0RZX1BPU0lORxAGEhIKDlNUQVRFX0ZJTklTSEVEEAcS",
            "FwoTU1RBVEVfUkVWRVJUSU5HX0NBTBAIEg8KC1NUQVRFX0VSUk9SEAkSHQoZ",
            "U1RBVEVfV0FJVElOR19GT1JfQ09NTUFORBAKEiMKH1NUQVRFX0hJUF9SQU5H",
            "RV9PRl9NT1RJT05fQ0hFQ0sQCyLvAgoFRXJyb3ISEQoNRVJST1JfVU5LTk9X",
            "ThAAEg4KCkVSUk9SX05PTkUQARIhCh1FUlJPUl9VTkVYUEVDVEVEX1BPV0VS",
            "X0NIQU5HRRACEhgKFEVSUk9SX0lOSVRfSU1VX0NIRUNLEAMSGgoWRVJST1Jf",
            "SU5JVF9OT1RfU0lUVElORxAEEhoKFkVSUk9SX0xPQURDRUxMX1RJTUVPVVQQ",
            "BRIaChZFUlJPUl9QT1dFUl9PTl9GQUlMVVJFEAYSGQoVRVJST1JfRU5EU1RP",
            "UF9USU1FT1VUEAcSFgoSRVJST1JfRkFJTEVEX1NUQU5EEAgSGAoURVJST1Jf",
            "Q0FNRVJBX1RJTUVPVVQQCRIWChJFUlJPUl9HUk9VTkRfQ0hFQ0sQChIbChdF",
            "UlJPUl9QT1dFUl9PRkZfRkFJTFVSRRALEhgKFEVSUk9SX1JFVkVSVF9GQUlM",
            "VVJFEAwSFgoSRVJST1JfRkdLQ19GQUlMVVJFEA0iyQEKGURlcHRoUGxhbmVT",
            "cG90Q2hlY2tSZXN1bHQSQQoGc3RhdHVzGAEgASgOMjEuYm9zZHluLmFwaS5z",
            "cG90LkRlcHRoUGxhbmVTcG90Q2hlY2tSZXN1bHQuU3RhdHVzEhYKDnNldmVy",
            "aXR5X3Njb3JlGAIgASgCIlEKBlN0YXR1cxISCg5TVEFUVVNfVU5LTk9XThAA",
            "Eg0KCVNUQVRVU19PSxABEhIKDlNUQVRVU19XQVJOSU5HEAISEAoMU1RBVFVT",
            "X0VSUk9SEAMirQEKElBheWxvYWRDaGVja1Jlc3VsdBI4CgVlcnJvchgBIAEo",
            "DjIpLmJvc2R5bi5hcGkuc3BvdC5QYXlsb2FkQ2hlY2tSZXN1bHQuRXJyb3IS",
            "FQoNZXh0cmFfcGF5bG9hZBgCIAEoAiJGCgVFcnJvchIRCg1FUlJPUl9VTktO",
            "T1dOEAASDgoKRVJST1JfTk9ORRABEhoKFkVSUk9SX01BU1NfRElTQ1JFUEFO",
            "Q1kQAiLBAQoXTG9hZENlbGxTcG90Q2hlY2tSZXN1bHQSPQoFZXJyb3IYAiAB",
            "KA4yLi5ib3NkeW4uYXBpLnNwb3QuTG9hZENlbGxTcG90Q2hlY2tSZXN1bHQu",
            "RXJyb3ISDAoEemVybxgDIAEoAhIQCghvbGRfemVybxgEIAEoAiJHCgVFcnJv",
            "chIRCg1FUlJPUl9VTktOT1dOEAASDgoKRVJST1JfTk9ORRABEhsKF0VSUk9S",
            "X1pFUk9fT1VUX09GX1JBTkdFEAIi2QEKGUpvaW50S2luZW1hdGljQ2hlY2tS",
            "ZXN1bHQSPwoFZXJyb3IYAiABKA4yMC5ib3NkeW4uYXBpLnNwb3QuSm9pbnRL",
            "aW5lbWF0aWNDaGVja1Jlc3VsdC5FcnJvchIOCgZvZmZzZXQYAyABKAISEgoK",
            "b2xkX29mZnNldBgEIAEoAhIUCgxoZWFsdGhfc2NvcmUYBSABKAIiQQoFRXJy",
            "b3ISEQoNRVJST1JfVU5LTk9XThAAEg4KCkVSUk9SX05PTkUQARIVChFFUlJP",
            "Ul9DTFVUQ0hfU0xJUBACIs4BChVGb290SGVpZ2h0Q2hlY2tSZXN1bHQSPQoG",
            "c3RhdHVzGAIgASgOMi0uYm9zZHluLmFwaS5zcG90LkZvb3RIZWlnaHRDaGVj",
            "a1Jlc3VsdC5TdGF0dXMSIwobZm9vdF9oZWlnaHRfZXJyb3JfZnJvbV9tZWFu",
            "GAMgASgCIlEKBlN0YXR1cxISCg5TVEFUVVNfVU5LTk9XThAAEg0KCVNUQVRV",
            "U19PSxABEhIKDlNUQVRVU19XQVJOSU5HEAISEAoMU1RBVFVTX0VSUk9SEAMi",
            "xQEKEkxlZ1BhaXJDaGVja1Jlc3VsdBI6CgZzdGF0dXMYAiABKA4yKi5ib3Nk",
            "eW4uYXBpLnNwb3QuTGVnUGFpckNoZWNrUmVzdWx0LlN0YXR1cxIgChhsZWdf",
            "cGFpcl9kaXN0YW5jZV9jaGFuZ2UYAyABKAIiUQoGU3RhdHVzEhIKDlNUQVRV",
            "U19VTktOT1dOEAASDQoJU1RBVFVTX09LEAESEgoOU1RBVFVTX1dBUk5JTkcQ",
            "AhIQCgxTVEFUVVNfRVJST1IQAyKwAQoWSGlwUmFuZ2VPZk1vdGlvblJlc3Vs",
            "dBI8CgVlcnJvchgBIAEoDjItLmJvc2R5bi5hcGkuc3BvdC5IaXBSYW5nZU9m",
            "TW90aW9uUmVzdWx0LkVycm9yEgoKAmh4GAIgAygCEgoKAmh5GAMgAygCIkAK",
            "BUVycm9yEhEKDUVSUk9SX1VOS05PV04QABIOCgpFUlJPUl9OT05FEAESFAoQ",
            "RVJST1JfT0JTVFJVQ1RFRBACIoACCh9DYW1lcmFDYWxpYnJhdGlvbkNvbW1h",
            "bmRSZXF1ZXN0EikKBmhlYWRlchgBIAEoCzIZLmJvc2R5bi5hcGkuUmVxdWVz",
            "dEhlYWRlchIgCgVsZWFzZRgCIAEoCzIRLmJvc2R5bi5hcGkuTGVhc2USSQoH",
            "Y29tbWFuZBgDIAEoDjI4LmJvc2R5bi5hcGkuc3BvdC5DYW1lcmFDYWxpYnJh",
            "dGlvbkNvbW1hbmRSZXF1ZXN0LkNvbW1hbmQiRQoHQ29tbWFuZBITCg9DT01N",
            "QU5EX1VOS05PV04QABIRCg1DT01NQU5EX1NUQVJUEAESEgoOQ09NTUFORF9D",
            "QU5DRUwQAiKEAQogQ2FtZXJhQ2FsaWJyYXRpb25Db21tYW5kUmVzcG9uc2US",
            "KgoGaGVhZGVyGAEgASgLMhouYm9zZHluLmFwaS5SZXNwb25zZUhlYWRlchI0",
            "ChBsZWFzZV91c2VfcmVzdWx0GAIgASgLMhouYm9zZHluLmFwaS5MZWFzZVVz",
            "ZVJlc3VsdCJNCiBDYW1lcmFDYWxpYnJhdGlvbkZlZWRiYWNrUmVxdWVzdBIp",
            "CgZoZWFkZXIYASABKAsyGS5ib3NkeW4uYXBpLlJlcXVlc3RIZWFkZXIiuQUK",
            "IUNhbWVyYUNhbGlicmF0aW9uRmVlZGJhY2tSZXNwb25zZRIqCgZoZWFkZXIY",
            "ASABKAsyGi5ib3NkeW4uYXBpLlJlc3BvbnNlSGVhZGVyEkkKBnN0YXR1cxgC",
            "IAEoDjI5LmJvc2R5bi5hcGkuc3BvdC5DYW1lcmFDYWxpYnJhdGlvbkZlZWRi",
            "YWNrUmVzcG9uc2UuU3RhdHVzEhAKCHByb2dyZXNzGAMgASgCIooECgZTdGF0",
            "dXMSEgoOU1RBVFVTX1VOS05PV04QABIVChFTVEFUVVNfUFJPQ0VTU0lORxAB",
            "EhIKDlNUQVRVU19TVUNDRVNTEAISGAoUU1RBVFVTX1VTRVJfQ0FOQ0VMRUQQ",
            "AxIWChJTVEFUVVNfUE9XRVJfRVJST1IQBBIWChJTVEFUVVNfTEVBU0VfRVJS",
            "T1IQBRIeChpTVEFUVVNfUk9CT1RfQ09NTUFORF9FUlJPUhAHEhwKGFNUQVRV",
            "U19DQUxJQlJBVElPTl9FUlJPUhAIEhkKFVNUQVRVU19JTlRFUk5BTF9FUlJP",
            "UhAJEh0KGVNUQVRVU19DQU1FUkFfRk9DVVNfRVJST1IQDhIeChpTVEFUVVNf",
            "VEFSR0VUX05PVF9DRU5URVJFRBAGEh0KGVNUQVRVU19UQVJHRVRfTk9UX0lO",
            "X1ZJRVcQCxIlCiFTVEFUVVNfVEFSR0VUX05PVF9HUkFWSVRZX0FMSUdORUQQ",
            "DBIdChlTVEFUVVNfVEFSR0VUX1VQU0lERV9ET1dOEA0SFAoQU1RBVFVTX05F",
            "VkVSX1JVThAKEh4KGlNUQVRVU19DQU1FUkFfTk9UX0RFVEVDVEVEEA8SIQod",
            "U1RBVFVTX0lOVFJJTlNJQ19XUklURV9GQUlMRUQQEBIhCh1TVEFUVVNfRVhU",
            "UklOU0lDX1dSSVRFX0ZBSUxFRBARQhBCDlNwb3RDaGVja1Byb3RvYgZwcm90",
            "bzM="));
      // The runtime checks the three dependencies against the imports named inside the bytes, so
      // adding or reordering imports needs this array changed to match. The outer type info has
      // null file-level enums and extensions, and lists fifteen message entries that are matched
      // to messages by position. Inside each entry, property names bind to fields by position, and
      // each name is looked up on the class by reflection. For example, SpotCheckCommandRequest
      // binds its first field to Header, its second to Lease and its third to Command.
      // SpotCheckFeedbackResponse gives six nested types with null entries, so no class is bound
      // to them.
      descriptor = gpr::FileDescriptor.FromGeneratedCode(descriptorData,
          new gpr::FileDescriptor[] { global::Elraria.Api.HeaderReflection.Descriptor, global::Elraria.Api.LeaseReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new gpr::GeneratedClrTypeInfo(null, null, new gpr::GeneratedClrTypeInfo[] {
            new gpr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.SpotCheckCommandRequest), global::Elraria.Api.Spot.SpotCheckCommandRequest.Parser, new[]{ "Header", "Lease", "Command" }, null, new[]{ typeof(global::Elraria.Api.Spot.SpotCheckCommandRequest.Types.Command) }, null, null),
            new gpr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.SpotCheckCommandResponse), global::Elraria.Api.Spot.SpotCheckCommandResponse.Parser, new[]{ "Header", "LeaseUseResult", "Status", "Message" }, null, new[]{ typeof(global::Elraria.Api.Spot.SpotCheckCommandResponse.Types.Status) }, null, null),
            new gpr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.SpotCheckFeedbackRequest), global::Elraria.Api.Spot.SpotCheckFeedbackRequest.Parser, new[]{ "Header" }, null, null, null, null),
            new gpr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.SpotCheckFeedbackResponse), global::Elraria.Api.Spot.SpotCheckFeedbackResponse.Parser, new[]{ "Header", "State", "LastCommand", "Error", "CameraResults", "LoadCellResults", "KinematicCalResults", "PayloadResult", "FootHeightResults", "LegPairResults", "HipRangeOfMotionResults", "Progress", "LastCalTimestamp" }, null, new[]{ typeof(global::Elraria.Api.Spot.SpotCheckFeedbackResponse.Types.State), typeof(global::Elraria.Api.Spot.SpotCheckFeedbackResponse.Types.Error) }, null, new gpr::GeneratedClrTypeInfo[] { null, null, null, null, null, null, }),
            new gpr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.DepthPlaneSpotCheckResult), global::Elraria.Api.Spot.DepthPlaneSpotCheckResult.Parser, new[]{ "Status", "SeverityScore" }, null, new[]{ typeof(global::Elraria.Api.Spot.DepthPlaneSpotCheckResult.Types.Status) }, null, null),
            new gpr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.PayloadCheckResult), global::Elraria.Api.Spot.PayloadCheckResult.Parser, new[]{ "Error", "ExtraPayload" }, null, new[]{ typeof(global::Elraria.Api.Spot.PayloadCheckResult.Types.Error) }, null, null),
            new gpr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.LoadCellSpotCheckResult), global::Elraria.Api.Spot.LoadCellSpotCheckResult.Parser, new[]{ "Error", "Zero", "OldZero" }, null, new[]{ typeof(global::Elraria.Api.Spot.LoadCellSpotCheckResult.Types.Error) }, null, null),
            new gpr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.JointKinematicCheckResult), global::Elraria.Api.Spot.JointKinematicCheckResult.Parser, new[]{ "Error", "Offset", "OldOffset", "HealthScore" }, null, new[]{ typeof(global::Elraria.Api.Spot.JointKinematicCheckResult.Types.Error) }, null, null),
            new gpr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.FootHeightCheckResult), global::Elraria.Api.Spot.FootHeightCheckResult.Parser, new[]{ "Status", "FootHeightErrorFromMean" }, null, new[]{ typeof(global::Elraria.Api.Spot.FootHeightCheckResult.Types.Status) }, null, null),
            new gpr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.LegPairCheckResult), global::Elraria.Api.Spot.LegPairCheckResult.Parser, new[]{ "Status", "LegPairDistanceChange" }, null, new[]{ typeof(global::Elraria.Api.Spot.LegPairCheckResult.Types.Status) }, null, null),
            new gpr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.HipRangeOfMotionResult), global::Elraria.Api.Spot.HipRangeOfMotionResult.Parser, new[]{ "Error", "Hx", "Hy" }, null, new[]{ typeof(global::Elraria.Api.Spot.HipRangeOfMotionResult.Types.Error) }, null, null),
            new gpr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.CameraCalibrationCommandRequest), global::Elraria.Api.Spot.CameraCalibrationCommandRequest.Parser, new[]{ "Header", "Lease", "Command" }, null, new[]{ typeof(global::Elraria.Api.Spot.CameraCalibrationCommandRequest.Types.Command) }, null, null),
            new gpr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.CameraCalibrationCommandResponse), global::Elraria.Api.Spot.CameraCalibrationCommandResponse.Parser, new[]{ "Header", "LeaseUseResult" }, null, null, null, null),
            new gpr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.CameraCalibrationFeedbackRequest), global::Elraria.Api.Spot.CameraCalibrationFeedbackRequest.Parser, new[]{ "Header" }, null, null, null, null),
            new gpr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.CameraCalibrationFeedbackResponse), global::Elraria.Api.Spot.CameraCalibrationFeedbackResponse.Parser, new[]{ "Header", "Status", "Progress" }, null, new[]{ typeof(global::Elraria.Api.Spot.CameraCalibrationFeedbackResponse.Types.Status) }, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
