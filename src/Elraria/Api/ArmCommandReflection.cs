#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>Holder for reflection information generated from elraria/api/arm_command.proto</summary>
  public static class ArmCommandReflection {

    #region Descriptor
    /// <summary>File descriptor for elraria/api/arm_command.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The first read of this property runs the static constructor before the value is returned,
      // so callers never see the field before it is set. If that constructor throws, for example
      // on a malformed Base64 string or a mismatched type table, this read and every later one
      // fail with TypeInitializationException rather than returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only inside the static constructor and never reassigned afterwards. The runtime
    /// completes the class's static initialization before the getter returns it, so every reader
    /// gets the same descriptor instance for the life of the process.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Because the class declares an explicit static constructor, the runtime runs it exactly once,
    /// on the first access to any static member, and blocks other threads until it finishes. The
    /// steps depend on order: the schema bytes must be decoded before FromGeneratedCode can parse
    /// them. The dependency descriptors are read as arguments, which initializes those reflection
    /// classes first. A cycle between such classes would surface as a null dependency here.
    /// </summary>
    static ArmCommandReflection() {
      // string.Concat joins the fragments into one Base64 text before decoding, so the split into
      // pieces has no meaning of its own. The fragments must stay byte-for-byte and in order.
      // Dropping, reordering or editing one either makes FromBase64String throw FormatException or
      // yields bytes that no longer parse as a file descriptor. Either way, class initialization
      // fails.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Chxib3NkeW4vYXBpL2FybV9jb21tYW5kLnByb3RvEgpib3NkeW4uYXBpGh5i",
            "b3NkeW4vYXBpL2Jhc2ljX2NvbW1hbmQucHJvdG8aGWJvc2R5bi9hcGkvZ2Vv",
            "bWV0cnkucHJvdG8aG2Jvc2R5bi9hcGkvdHJhamVjdG9yeS5wcm90bxofZ29v",
            "Z2xlL3Byb3RvYnVmL3RpbWVzdGFtcC5wcm90bxoeZ29vZ2xlL3Byb3RvYnVm",
            "L3dyYXBwZXJzLnByb3RvGh5nb29nbGUvcHJvdG9idWYvZHVyYXRpb24ucHJv",
            "dG8ijAkKCkFybUNvbW1hbmQaqQQKB1JlcXVlc3QSSAoVYXJtX2NhcnRlc2lh",
            "bl9jb21tYW5kGAMgASgLMicuYm9zZHluLmFwaS5Bcm1DYXJ0ZXNpYW5Db21t",
            "YW5kLlJlcXVlc3RIABJJChZhcm1fam9pbnRfbW92ZV9jb21tYW5kGAQgASgL",
            "MicuYm9zZHluLmFwaS5Bcm1Kb2ludE1vdmVDb21tYW5kLlJlcXVlc3RIABJS",
            "ChpuYW1lZF9hcm1fcG9zaXRpb25fY29tbWFuZBgFIAEoCzIsLmJvc2R5bi5h",
            "cGkuTmFtZWRBcm1Qb3NpdGlvbnNDb21tYW5kLlJlcXVlc3RIABJGChRhcm1f",
            "dmVsb2NpdHlfY29tbWFuZBgGIAEoCzImLmJvc2R5bi5hcGkuQXJtVmVsb2Np",
            "dHlDb21tYW5kLlJlcXVlc3RIABI7ChBhcm1fZ2F6ZV9jb21tYW5kGAggASgL",
            "Mh8uYm9zZHluLmFwaS5HYXplQ29tbWFuZC5SZXF1ZXN0SAASPgoQYXJtX3N0",
            "b3BfY29tbWFuZBgJIAEoCzIiLmJvc2R5bi5hcGkuQXJtU3RvcENvbW1hbmQu",
            "UmVxdWVzdEgAEj4KEGFybV9kcmFnX2NvbW1hbmQYCiABKAsyIi5ib3NkeW4u",
            "YXBpLkFybURyYWdDb21tYW5kLlJlcXVlc3RIABIlCgZwYXJhbXMYCyABKAsy",
            "FS5ib3NkeW4uYXBpLkFybVBhcmFtc0IJCgdjb21tYW5kGtEECghGZWVkYmFj",
            "axJKChZhcm1fY2FydGVzaWFuX2ZlZWRiYWNrGAMgASgLMiguYm9zZHluLmFw",
            "aS5Bcm1DYXJ0ZXNpYW5Db21tYW5kLkZlZWRiYWNrSAASSwoXYXJtX2pvaW50",
            "X21vdmVfZmVlZGJhY2sYBCABKAsyKC5ib3NkeW4uYXBpLkFybUpvaW50TW92",
            "ZUNvbW1hbmQuRmVlZGJhY2tIABJUChtuYW1lZF9hcm1fcG9zaXRpb25fZmVl",
            "ZGJhY2sYBSABKAsyLS5ib3NkeW4uYXBpLk5hbWVkQXJtUG9zaXRpb25zQ29t",
            "bWFuZC5GZWVkYmFja0gAEkgKFWFybV92ZWxvY2l0eV9mZWVkYmFjaxgGIAEo",
            "CzInLmJvc2R5bi5hcGkuQXJtVmVsb2NpdHlDb21tYW5kLkZlZWRiYWNrSAAS",
            "PQoRYXJtX2dhemVfZmVlZGJhY2sYCCABKAsyIC5ib3NkeW4uYXBpLkdhemVD",
            "b21tYW5kLkZlZWRiYWNrSAASQAoRYXJtX3N0b3BfZmVlZGJhY2sYCSABKAsy",
            "Iy5ib3NkeW4uYXBpLkFybVN0b3BDb21tYW5kLkZlZWRiYWNrSAASQAoRYXJt",
            "X2RyYWdfZmVlZGJhY2sYCiABKAsyIy5ib3NkeW4uYXBpLkFybURyYWdDb21t",
            "YW5kLkZlZWRiYWNrSAASPQoGc3RhdHVzGGQgASgOMi0uYm9zZHluLmFwaS5S",
            "b2JvdENvbW1hbmRGZWVkYmFja1N0YXR1cy5TdGF0dXNCCgoIZmVlZGJhY2si",
            "SwoJQXJtUGFyYW1zEj4KGmRpc2FibGVfYm9keV9mb3JjZV9saW1pdGVyGAEg",
            "ASgLMhouZ29vZ2xlLnByb3RvYnVmLkJvb2xWYWx1ZSL5BAoSQXJtVmVsb2Np",
            "dHlDb21tYW5kGowBChNDeWxpbmRyaWNhbFZlbG9jaXR5EjoKD2xpbmVhcl92",
            "ZWxvY2l0eRgBIAEoCzIhLmJvc2R5bi5hcGkuQ3lsaW5kcmljYWxDb29yZGlu",
            "YXRlEjkKE21heF9saW5lYXJfdmVsb2NpdHkYAiABKAsyHC5nb29nbGUucHJv",
            "dG9idWYuRG91YmxlVmFsdWUaWQoRQ2FydGVzaWFuVmVsb2NpdHkSEgoKZnJh",
            "bWVfbmFtZRgBIAEoCRIwChZ2ZWxvY2l0eV9pbl9mcmFtZV9uYW1lGAIgASgL",
            "MhAuYm9zZHluLmFwaS5WZWMzGuwCCgdSZXF1ZXN0ElIKFGN5bGluZHJpY2Fs",
            "X3ZlbG9jaXR5GAEgASgLMjIuYm9zZHluLmFwaS5Bcm1WZWxvY2l0eUNvbW1h",
            "bmQuQ3lsaW5kcmljYWxWZWxvY2l0eUgAEk4KEmNhcnRlc2lhbl92ZWxvY2l0",
            "eRgCIAEoCzIwLmJvc2R5bi5hcGkuQXJtVmVsb2NpdHlDb21tYW5kLkNhcnRl",
            "c2lhblZlbG9jaXR5SAASQgooYW5ndWxhcl92ZWxvY2l0eV9vZl9oYW5kX3J0",
            "X29kb21faW5faGFuZBgGIAEoCzIQLmJvc2R5bi5hcGkuVmVjMxI6ChRtYXhp",
            "bXVtX2FjY2VsZXJhdGlvbhgDIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3Vi",
            "bGVWYWx1ZRIsCghlbmRfdGltZRgFIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5U",
            "aW1lc3RhbXBCCQoHY29tbWFuZEoECAQQBRoKCghGZWVkYmFjayKIAwoYTmFt",
            "ZWRBcm1Qb3NpdGlvbnNDb21tYW5kGksKB1JlcXVlc3QSQAoIcG9zaXRpb24Y",
            "ASABKA4yLi5ib3NkeW4uYXBpLk5hbWVkQXJtUG9zaXRpb25zQ29tbWFuZC5Q",
            "b3NpdGlvbnMavAEKCEZlZWRiYWNrEkQKBnN0YXR1cxgBIAEoDjI0LmJvc2R5",
            "bi5hcGkuTmFtZWRBcm1Qb3NpdGlvbnNDb21tYW5kLkZlZWRiYWNrLlN0YXR1",
            "cyJqCgZTdGF0dXMSEgoOU1RBVFVTX1VOS05PV04QABITCg9TVEFUVVNfQ09N",
            "UExFVEUQARIWChJTVEFUVVNfSU5fUFJPR1JFU1MQAhIfChtTVEFUVVNfU1RB",
            "TExFRF9IT0xESU5HX0lURU0QAyJgCglQb3NpdGlvbnMSFQoRUE9TSVRJT05T",
            "X1VOS05PV04QABITCg9QT1NJVElPTlNfQ0FSUlkQARITCg9QT1NJVElPTlNf",
            "UkVBRFkQAhISCg5QT1NJVElPTlNfU1RPVxADIqsMChNBcm1DYXJ0ZXNpYW5D",
            "b21tYW5kGpYJCgdSZXF1ZXN0EhcKD3Jvb3RfZnJhbWVfbmFtZRgTIAEoCRIt",
            "ChB3cmlzdF90Zm9ybV90b29sGAYgASgLMhMuYm9zZHluLmFwaS5TRTNQb3Nl",
            "EiwKD3Jvb3RfdGZvcm1fdGFzaxgUIAEoCzITLmJvc2R5bi5hcGkuU0UzUG9z",
            "ZRI6Chdwb3NlX3RyYWplY3RvcnlfaW5fdGFzaxgCIAEoCzIZLmJvc2R5bi5h",
            "cGkuU0UzVHJhamVjdG9yeRI6ChRtYXhpbXVtX2FjY2VsZXJhdGlvbhgDIAEo",
            "CzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRI5ChNtYXhfbGluZWFy",
            "X3ZlbG9jaXR5GAQgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVl",
            "EjoKFG1heF9hbmd1bGFyX3ZlbG9jaXR5GAUgASgLMhwuZ29vZ2xlLnByb3Rv",
            "YnVmLkRvdWJsZVZhbHVlEjwKFm1heF9wb3NfdHJhY2tpbmdfZXJyb3IYDyAB",
            "KAsyHC5nb29nbGUucHJvdG9idWYuRG91YmxlVmFsdWUSPAoWbWF4X3JvdF90",
            "cmFja2luZ19lcnJvchgQIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVW",
            "YWx1ZRI3Ci1mb3JjZV9yZW1haW5fbmVhcl9jdXJyZW50X2pvaW50X2NvbmZp",
            "Z3VyYXRpb24YESABKAhIABJFCh1wcmVmZXJyZWRfam9pbnRfY29uZmlndXJh",
            "dGlvbhgSIAEoCzIcLmJvc2R5bi5hcGkuQXJtSm9pbnRQb3NpdGlvbkgAEkAK",
            "BnhfYXhpcxgIIAEoDjIwLmJvc2R5bi5hcGkuQXJtQ2FydGVzaWFuQ29tbWFu",
            "ZC5SZXF1ZXN0LkF4aXNNb2RlEkAKBnlfYXhpcxgJIAEoDjIwLmJvc2R5bi5h",
            "cGkuQXJtQ2FydGVzaWFuQ29tbWFuZC5SZXF1ZXN0LkF4aXNNb2RlEkAKBnpf",
            "YXhpcxgKIAEoDjIwLmJvc2R5bi5hcGkuQXJtQ2FydGVzaWFuQ29tbWFuZC5S",
            "ZXF1ZXN0LkF4aXNNb2RlEkEKB3J4X2F4aXMYCyABKA4yMC5ib3NkeW4uYXBp",
            "LkFybUNhcnRlc2lhbkNvbW1hbmQuUmVxdWVzdC5BeGlzTW9kZRJBCgdyeV9h",
            "eGlzGAwgASgOMjAuYm9zZHluLmFwaS5Bcm1DYXJ0ZXNpYW5Db21tYW5kLlJl",
            "cXVlc3QuQXhpc01vZGUSQQoHcnpfYXhpcxgNIAEoDjIwLmJvc2R5bi5hcGku",
            "QXJtQ2FydGVzaWFuQ29tbWFuZC5SZXF1ZXN0LkF4aXNNb2RlEj8KGXdyZW5j",
            "aF90cmFqZWN0b3J5X2luX3Rhc2sYDiABKAsyHC5ib3NkeW4uYXBpLldyZW5j",
            "aFRyYWplY3RvcnkiNwoIQXhpc01vZGUSFgoSQVhJU19NT0RFX1BPU0lUSU9O",
            "EAASEwoPQVhJU19NT0RFX0ZPUkNFEAFCFQoTam9pbnRfY29uZmlndXJhdGlv",
            "bkoECAEQAkoECAcQCBr6AgoIRmVlZGJhY2sSPwoGc3RhdHVzGAEgASgOMi8u",
            "Ym9zZHluLmFwaS5Bcm1DYXJ0ZXNpYW5Db21tYW5kLkZlZWRiYWNrLlN0YXR1",
            "cxIjChttZWFzdXJlZF9wb3NfdHJhY2tpbmdfZXJyb3IYAiABKAESIwobbWVh",
            "c3VyZWRfcm90X3RyYWNraW5nX2Vycm9yGAMgASgBEiUKHW1lYXN1cmVkX3Bv",
            "c19kaXN0YW5jZV90b19nb2FsGAQgASgBEiUKHW1lYXN1cmVkX3JvdF9kaXN0",
            "YW5jZV90b19nb2FsGAUgASgBIpQBCgZTdGF0dXMSEgoOU1RBVFVTX1VOS05P",
            "V04QABIeChpTVEFUVVNfVFJBSkVDVE9SWV9DT01QTEVURRABEhYKElNUQVRV",
            "U19JTl9QUk9HUkVTUxACEh8KG1NUQVRVU19UUkFKRUNUT1JZX0NBTkNFTExF",
            "RBADEh0KGVNUQVRVU19UUkFKRUNUT1JZX1NUQUxMRUQQBCKsBAoTQXJtSm9p",
            "bnRNb3ZlQ29tbWFuZBo9CgdSZXF1ZXN0EjIKCnRyYWplY3RvcnkYASABKAsy",
            "Hi5ib3NkeW4uYXBpLkFybUpvaW50VHJhamVjdG9yeRrVAwoIRmVlZGJhY2sS",
            "PwoGc3RhdHVzGAEgASgOMi8uYm9zZHluLmFwaS5Bcm1Kb2ludE1vdmVDb21t",
            "YW5kLkZlZWRiYWNrLlN0YXR1cxJOCg5wbGFubmVyX3N0YXR1cxgCIAEoDjI2",
            "LmJvc2R5bi5hcGkuQXJtSm9pbnRNb3ZlQ29tbWFuZC5GZWVkYmFjay5QbGFu",
            "bmVyU3RhdHVzEjsKDnBsYW5uZWRfcG9pbnRzGAMgAygLMiMuYm9zZHluLmFw",
            "aS5Bcm1Kb2ludFRyYWplY3RvcnlQb2ludBIvCgx0aW1lX3RvX2dvYWwYBCAB",
            "KAsyGS5nb29nbGUucHJvdG9idWYuRHVyYXRpb24iSQoGU3RhdHVzEhIKDlNU",
            "QVRVU19VTktOT1dOEAASEwoPU1RBVFVTX0NPTVBMRVRFEAESFgoSU1RBVFVT",
            "X0lOX1BST0dSRVNTEAIifwoNUGxhbm5lclN0YXR1cxIaChZQTEFOTkVSX1NU",
            "QVRVU19VTktOT1dOEAASGgoWUExBTk5FUl9TVEFUVVNfU1VDQ0VTUxABEhsK",
            "F1BMQU5ORVJfU1RBVFVTX01PRElGSUVEEAISGQoVUExBTk5FUl9TVEFUVVNf",
            "RkFJTEVEEAMilAIKEEFybUpvaW50UG9zaXRpb24SKQoDc2gwGAEgASgLMhwu",
            "Z29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEikKA3NoMRgCIAEoCzIcLmdv",
            "b2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRIpCgNlbDAYAyABKAsyHC5nb29n",
            "bGUucHJvdG9idWYuRG91YmxlVmFsdWUSKQoDZWwxGAQgASgLMhwuZ29vZ2xl",
            "LnByb3RvYnVmLkRvdWJsZVZhbHVlEikKA3dyMBgFIAEoCzIcLmdvb2dsZS5w",
            "cm90b2J1Zi5Eb3VibGVWYWx1ZRIpCgN3cjEYBiABKAsyHC5nb29nbGUucHJv",
            "dG9idWYuRG91YmxlVmFsdWUilAIKEEFybUpvaW50VmVsb2NpdHkSKQoDc2gw",
            "GAEgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEikKA3NoMRgC",
            "IAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRIpCgNlbDAYAyAB",
            "KAsyHC5nb29nbGUucHJvdG9idWYuRG91YmxlVmFsdWUSKQoDZWwxGAQgASgL",
            "MhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEikKA3dyMBgFIAEoCzIc",
            "Lmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRIpCgN3cjEYBiABKAsyHC5n",
            "b29nbGUucHJvdG9idWYuRG91YmxlVmFsdWUisgEKF0FybUpvaW50VHJhamVj",
            "dG9yeVBvaW50Ei4KCHBvc2l0aW9uGAEgASgLMhwuYm9zZHluLmFwaS5Bcm1K",
            "b2ludFBvc2l0aW9uEi4KCHZlbG9jaXR5GAIgASgLMhwuYm9zZHluLmFwaS5B",
            "cm1Kb2ludFZlbG9jaXR5EjcKFHRpbWVfc2luY2VfcmVmZXJlbmNlGAMgASgL",
            "MhkuZ29vZ2xlLnByb3RvYnVmLkR1cmF0aW9uIvEBChJBcm1Kb2ludFRyYWpl",
            "Y3RvcnkSMwoGcG9pbnRzGAEgAygLMiMuYm9zZHluLmFwaS5Bcm1Kb2ludFRy",
            "YWplY3RvcnlQb2ludBIyCg5yZWZlcmVuY2VfdGltZRgCIAEoCzIaLmdvb2ds",
            "ZS5wcm90b2J1Zi5UaW1lc3RhbXASNgoQbWF4aW11bV92ZWxvY2l0eRgDIAEo",
            "CzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRI6ChRtYXhpbXVtX2Fj",
            "Y2VsZXJhdGlvbhgEIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1",
            "ZSKLBwoLR2F6ZUNvbW1hbmQa6gMKB1JlcXVlc3QSPwobdGFyZ2V0X3RyYWpl",
            "Y3RvcnlfaW5fZnJhbWUxGAEgASgLMhouYm9zZHluLmFwaS5WZWMzVHJhamVj",
            "dG9yeRITCgtmcmFtZTFfbmFtZRgCIAEoCRI8Chl0b29sX3RyYWplY3Rvcnlf",
            "aW5fZnJhbWUyGAogASgLMhkuYm9zZHluLmFwaS5TRTNUcmFqZWN0b3J5EhMK",
            "C2ZyYW1lMl9uYW1lGAsgASgJEi0KEHdyaXN0X3Rmb3JtX3Rvb2wYCSABKAsy",
            "Ey5ib3NkeW4uYXBpLlNFM1Bvc2USSAoidGFyZ2V0X3RyYWplY3RvcnlfaW5p",
            "dGlhbF92ZWxvY2l0eRgFIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVW",
            "YWx1ZRI6ChRtYXhpbXVtX2FjY2VsZXJhdGlvbhgGIAEoCzIcLmdvb2dsZS5w",
            "cm90b2J1Zi5Eb3VibGVWYWx1ZRI5ChNtYXhfbGluZWFyX3ZlbG9jaXR5GAcg",
            "ASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEjoKFG1heF9hbmd1",
            "bGFyX3ZlbG9jaXR5GAggASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZh",
            "bHVlSgQIAxAESgQIBBAFGo4DCghGZWVkYmFjaxI3CgZzdGF0dXMYASABKA4y",
            "Jy5ib3NkeW4uYXBpLkdhemVDb21tYW5kLkZlZWRiYWNrLlN0YXR1cxIYChBn",
            "YXppbmdfYXRfdGFyZ2V0GAIgASgIEigKIGdhemVfdG9fdGFyZ2V0X3JvdGF0",
            "aW9uX21lYXN1cmVkGAUgASgCEh0KFWhhbmRfcG9zaXRpb25fYXRfZ29hbBgD",
            "IAEoCBImCh5oYW5kX2Rpc3RhbmNlX3RvX2dvYWxfbWVhc3VyZWQYBiABKAIS",
            "GQoRaGFuZF9yb2xsX2F0X2dvYWwYBCABKAgSKQohaGFuZF9yb2xsX3RvX3Rh",
            "cmdldF9yb2xsX21lYXN1cmVkGAcgASgCIngKBlN0YXR1cxISCg5TVEFUVVNf",
            "VU5LTk9XThAAEh4KGlNUQVRVU19UUkFKRUNUT1JZX0NPTVBMRVRFEAESFgoS",
            "U1RBVFVTX0lOX1BST0dSRVNTEAISIgoeU1RBVFVTX1RPT0xfVFJBSkVDVE9S",
            "WV9TVEFMTEVEEAMiJwoOQXJtU3RvcENvbW1hbmQaCQoHUmVxdWVzdBoKCghG",
            "ZWVkYmFja0IRQg9Bcm1Db21tYW5kUHJvdG9iBnByb3RvMw=="));
      // FromGeneratedCode parses the decoded bytes and resolves the schema's references against
      // the six dependency descriptors passed in the second argument. It then attaches the CLR
      // type tree. The outer GeneratedClrTypeInfo passes null for file-level enums and extensions
      // and lists twelve top-level messages. Each entry gives the class, its parser, its field
      // property names, its oneof names, its nested enums and its nested messages. Google.Protobuf
      // pairs these entries and names with the schema by position, not by name. Reordering a
      // message or a property name therefore binds the wrong accessor. Entries with null names,
      // such as ArmStopCommand.Request, have no fields. ArmCommand.Request, ArmCommand.Feedback,
      // ArmVelocityCommand.Request and ArmCartesianCommand.Request each declare one oneof.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.BasicCommandReflection.Descriptor, global::Elraria.Api.GeometryReflection.Descriptor, global::Elraria.Api.TrajectoryReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.DurationReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmCommand), global::Elraria.Api.ArmCommand.Parser, null, null, null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmCommand.Types.Request), global::Elraria.Api.ArmCommand.Types.Request.Parser, new[]{ "ArmCartesianCommand", "ArmJointMoveCommand", "NamedArmPositionCommand", "ArmVelocityCommand", "ArmGazeCommand", "ArmStopCommand", "ArmDragCommand", "Params" }, new[]{ "Command" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmCommand.Types.Feedback), global::Elraria.Api.ArmCommand.Types.Feedback.Parser, new[]{ "ArmCartesianFeedback", "ArmJointMoveFeedback", "NamedArmPositionFeedback", "ArmVelocityFeedback", "ArmGazeFeedback", "ArmStopFeedback", "ArmDragFeedback", "Status" }, new[]{ "Feedback" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmParams), global::Elraria.Api.ArmParams.Parser, new[]{ "DisableBodyForceLimiter" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmVelocityCommand), global::Elraria.Api.ArmVelocityCommand.Parser, null, null, null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmVelocityCommand.Types.CylindricalVelocity), global::Elraria.Api.ArmVelocityCommand.Types.CylindricalVelocity.Parser, new[]{ "LinearVelocity", "MaxLinearVelocity" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmVelocityCommand.Types.CartesianVelocity), global::Elraria.Api.ArmVelocityCommand.Types.CartesianVelocity.Parser, new[]{ "FrameName", "VelocityInFrameName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmVelocityCommand.Types.Request), global::Elraria.Api.ArmVelocityCommand.Types.Request.Parser, new[]{ "CylindricalVelocity", "CartesianVelocity", "AngularVelocityOfHandRtOdomInHand", "MaximumAcceleration", "EndTime" }, new[]{ "Command" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmVelocityCommand.Types.Feedback), global::Elraria.Api.ArmVelocityCommand.Types.Feedback.Parser, null, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.NamedArmPositionsCommand), global::Elraria.Api.NamedArmPositionsCommand.Parser, null, null, new[]{ typeof(global::Elraria.Api.NamedArmPositionsCommand.Types.Positions) }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.NamedArmPositionsCommand.Types.Request), global::Elraria.Api.NamedArmPositionsCommand.Types.Request.Parser, new[]{ "Position" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.NamedArmPositionsCommand.Types.Feedback), global::Elraria.Api.NamedArmPositionsCommand.Types.Feedback.Parser, new[]{ "Status" }, null, new[]{ typeof(global::Elraria.Api.NamedArmPositionsCommand.Types.Feedback.Types.Status) }, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmCartesianCommand), global::Elraria.Api.ArmCartesianCommand.Parser, null, null, null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmCartesianCommand.Types.Request), global::Elraria.Api.ArmCartesianCommand.Types.Request.Parser, new[]{ "RootFrameName", "WristTformTool", "RootTformTask", "PoseTrajectoryInTask", "MaximumAcceleration", "MaxLinearVelocity", "MaxAngularVelocity", "MaxPosTrackingError", "MaxRotTrackingError", "ForceRemainNearCurrentJointConfiguration", "PreferredJointConfiguration", "XAxis", "YAxis", "ZAxis", "RxAxis", "RyAxis", "RzAxis", "WrenchTrajectoryInTask" }, new[]{ "JointConfiguration" }, new[]{ typeof(global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmCartesianCommand.Types.Feedback), global::Elraria.Api.ArmCartesianCommand.Types.Feedback.Parser, new[]{ "Status", "MeasuredPosTrackingError", "MeasuredRotTrackingError", "MeasuredPosDistanceToGoal", "MeasuredRotDistanceToGoal" }, null, new[]{ typeof(global::Elraria.Api.ArmCartesianCommand.Types.Feedback.Types.Status) }, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmJointMoveCommand), global::Elraria.Api.ArmJointMoveCommand.Parser, null, null, null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmJointMoveCommand.Types.Request), global::Elraria.Api.ArmJointMoveCommand.Types.Request.Parser, new[]{ "Trajectory" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmJointMoveCommand.Types.Feedback), global::Elraria.Api.ArmJointMoveCommand.Types.Feedback.Parser, new[]{ "Status", "PlannerStatus", "PlannedPoints", "TimeToGoal" }, null, new[]{ typeof(global::Elraria.Api.ArmJointMoveCommand.Types.Feedback.Types.Status), typeof(global::Elraria.Api.ArmJointMoveCommand.Types.Feedback.Types.PlannerStatus) }, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmJointPosition), global::Elraria.Api.ArmJointPosition.Parser, new[]{ "Sh0", "Sh1", "El0", "El1", "Wr0", "Wr1" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmJointVelocity), global::Elraria.Api.ArmJointVelocity.Parser, new[]{ "Sh0", "Sh1", "El0", "El1", "Wr0", "Wr1" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmJointTrajectoryPoint), global::Elraria.Api.ArmJointTrajectoryPoint.Parser, new[]{ "Position", "Velocity", "TimeSinceReference" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmJointTrajectory), global::Elraria.Api.ArmJointTrajectory.Parser, new[]{ "Points", "ReferenceTime", "MaximumVelocity", "MaximumAcceleration" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GazeCommand), global::Elraria.Api.GazeCommand.Parser, null, null, null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GazeCommand.Types.Request), global::Elraria.Api.GazeCommand.Types.Request.Parser, new[]{ "TargetTrajectoryInFrame1", "Frame1Name", "ToolTrajectoryInFrame2", "Frame2Name", "WristTformTool", "TargetTrajectoryInitialVelocity", "MaximumAcceleration", "MaxLinearVelocity", "MaxAngularVelocity" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GazeCommand.Types.Feedback), global::Elraria.Api.GazeCommand.Types.Feedback.Parser, new[]{ "Status", "GazingAtTarget", "GazeToTargetRotationMeasured", "HandPositionAtGoal", "HandDistanceToGoalMeasured", "HandRollAtGoal", "HandRollToTargetRollMeasured" }, null, new[]{ typeof(global::Elraria.Api.GazeCommand.Types.Feedback.Types.Status) }, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmStopCommand), global::Elraria.Api.ArmStopCommand.Parser, null, null, null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmStopCommand.Types.Request), global::Elraria.Api.ArmStopCommand.Types.Request.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ArmStopCommand.Types.Feedback), global::Elraria.Api.ArmStopCommand.Types.Feedback.Parser, null, null, null, null, null)})
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
