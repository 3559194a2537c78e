#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.Spot {

  /// <summary>
  /// Holds the file-level descriptor as shared static state, and callers need no set order of
  /// calls. The runtime runs the static constructor before the first read of Descriptor, at most
  /// once and on whichever thread touches the class first, so callers simply read the property. If
  /// building the descriptor throws, the type stays uninitialized and every later access raises
  /// TypeInitializationException rather than returning a partial value. The embedded descriptor
  /// bytes and the type table in the constructor describe the same declarations, so a change to the
  /// messages has to update both together.
  /// </summary>
  public static class ChoreographyParamsReflection {
    #region Descriptor
    /// <summary>
    /// Backing field that only the static constructor assigns, and nothing reassigns it afterwards,
    /// so every caller shares the same FileDescriptor instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    /// <summary>File descriptor for elraria/api/spot/choreography_params.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // There is only a getter and no setter, so code outside this class cannot replace the shared
      // descriptor once it has been built.
      get {
        // Returns the field without a null check. The static constructor has already run by the
        // time this executes, so the value is the built descriptor; if construction failed, the
        // access throws instead of returning null.
        return descriptor;
      }
    }

    /// <summary>
    /// Runs once per process, before any static member is used. The call arguments are evaluated in
    /// order. The base64 text is decoded first. Then the geometry and wrapper descriptors are read,
    /// which runs their own type initializers so that types those files define can be resolved when
    /// this file's descriptor is cross-linked. Reading each message class's Parser here likewise
    /// forces that class's static initialization before the descriptor is finished. A failure
    /// anywhere in this chain surfaces as a type-initialization error on the first access.
    /// </summary>
    static ChoreographyParamsReflection() {
      // FromGeneratedCode takes three inputs: the descriptor bytes, the dependency descriptors,
      // and a tree of GeneratedClrTypeInfo entries. The outer entry lists the top-level enums,
      // passes null for extensions and holds one entry per message. Each message entry gives its
      // CLR type, parser and property names, then oneof names, nested enums, extensions and nested
      // messages. Every oneof, extension and nested-message slot is null, and only SwayParams,
      // SideParams and JumpParams pass a nested enum. Entries and names pair with the declarations
      // by position, so EulerZYXValue's Roll, Pitch and Yaw map to its first, second and third
      // fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(global::System.Convert.FromBase64String(
          "Cilib3NkeW4vYXBpL3Nwb3QvY2hvcmVvZ3JhcGh5X3BhcmFtcy5wcm90bxIP" +
          "Ym9zZHluLmFwaS5zcG90Ghlib3NkeW4vYXBpL2dlb21ldHJ5LnByb3RvGh5n" +
          "b29nbGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8ikwEKDUV1bGVyWllYVmFs" +
          "dWUSKgoEcm9sbBgBIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1" +
          "ZRIrCgVwaXRjaBgCIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1" +
          "ZRIpCgN5YXcYAyABKAsyHC5nb29nbGUucHJvdG9idWYuRG91YmxlVmFsdWUi" +
          "lwEKEUV1bGVyUmF0ZVpZWFZhbHVlEioKBHJvbGwYASABKAsyHC5nb29nbGUu" +
          "cHJvdG9idWYuRG91YmxlVmFsdWUSKwoFcGl0Y2gYAiABKAsyHC5nb29nbGUu" +
          "cHJvdG9idWYuRG91YmxlVmFsdWUSKQoDeWF3GAMgASgLMhwuZ29vZ2xlLnBy" +
          "b3RvYnVmLkRvdWJsZVZhbHVlItUBCg5Cb2R5SG9sZFBhcmFtcxIwCghyb3Rh" +
          "dGlvbhgBIAEoCzIeLmJvc2R5bi5hcGkuc3BvdC5FdWxlclpZWFZhbHVlEioK" +
          "C3RyYW5zbGF0aW9uGAIgASgLMhUuYm9zZHluLmFwaS5WZWMzVmFsdWUSMgoM" +
          "ZW50cnlfc2xpY2VzGAMgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZh" +
          "bHVlEjEKC2V4aXRfc2xpY2VzGAQgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRv" +
          "dWJsZVZhbHVlIpYECgpTd2F5UGFyYW1zEi4KCHZlcnRpY2FsGAEgASgLMhwu" +
          "Z29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEjAKCmhvcml6b250YWwYAiAB" +
          "KAsyHC5nb29nbGUucHJvdG9idWYuRG91YmxlVmFsdWUSKgoEcm9sbBgDIAEo" +
          "CzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRIlCgVwaXZvdBgEIAEo" +
          "DjIWLmJvc2R5bi5hcGkuc3BvdC5QaXZvdBI0CgVzdHlsZRgFIAEoDjIlLmJv" +
          "c2R5bi5hcGkuc3BvdC5Td2F5UGFyYW1zLlN3YXlTdHlsZRIwCgpwcm9ub3Vu" +
          "Y2VkGAYgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEjIKDmhv" +
          "bGRfemVyb19heGVzGAcgASgLMhouZ29vZ2xlLnByb3RvYnVmLkJvb2xWYWx1" +
          "ZSK2AQoJU3dheVN0eWxlEhYKElNXQVlfU1RZTEVfVU5LTk9XThAAEhcKE1NX" +
          "QVlfU1RZTEVfU1RBTkRBUkQQARIXChNTV0FZX1NUWUxFX0ZBU1RfT1VUEAIS" +
          "GgoWU1dBWV9TVFlMRV9GQVNUX1JFVFVSThADEhUKEVNXQVlfU1RZTEVfU1FV" +
          "QVJFEAQSFAoQU1dBWV9TVFlMRV9TUElLRRAFEhYKElNXQVlfU1RZTEVfUExB" +
          "VEVBVRAGIocDCg1Bcm1Nb3ZlUGFyYW1zEjAKCnNob3VsZGVyXzAYASABKAsy" +
          "HC5nb29nbGUucHJvdG9idWYuRG91YmxlVmFsdWUSMAoKc2hvdWxkZXJfMRgC" +
          "IAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRItCgdlbGJvd18w" +
          "GAMgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEi0KB2VsYm93" +
          "XzEYBCABKAsyHC5nb29nbGUucHJvdG9idWYuRG91YmxlVmFsdWUSLQoHd3Jp" +
          "c3RfMBgFIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRItCgd3" +
          "cmlzdF8xGAYgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEicK" +
          "BmVhc2luZxgHIAEoDjIXLmJvc2R5bi5hcGkuc3BvdC5FYXNpbmcSLQoHZ3Jp" +
          "cHBlchgIIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZSJpCg1H" +
          "cmlwcGVyUGFyYW1zEisKBWFuZ2xlGAEgASgLMhwuZ29vZ2xlLnByb3RvYnVm" +
          "LkRvdWJsZVZhbHVlEisKBXNwZWVkGAIgASgLMhwuZ29vZ2xlLnByb3RvYnVm" +
          "LkRvdWJsZVZhbHVlIu8BChJLbmVlbExlZ01vdmVQYXJhbXMSKwoFaGlwX3gY" +
          "ASABKAsyHC5nb29nbGUucHJvdG9idWYuRG91YmxlVmFsdWUSKwoFaGlwX3kY" +
          "AiABKAsyHC5nb29nbGUucHJvdG9idWYuRG91YmxlVmFsdWUSKgoEa25lZRgD" +
          "IAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRIqCgZtaXJyb3IY" +
          "BCABKAsyGi5nb29nbGUucHJvdG9idWYuQm9vbFZhbHVlEicKBmVhc2luZxgF" +
          "IAEoDjIXLmJvc2R5bi5hcGkuc3BvdC5FYXNpbmcigAIKEFJ1bm5pbmdNYW5Q" +
          "YXJhbXMSJwoIdmVsb2NpdHkYASABKAsyFS5ib3NkeW4uYXBpLlZlYzJWYWx1" +
          "ZRIyCgxzd2luZ19oZWlnaHQYAiABKAsyHC5nb29nbGUucHJvdG9idWYuRG91" +
          "YmxlVmFsdWUSLAoGc3ByZWFkGAMgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRv" +
          "dWJsZVZhbHVlEisKB3JldmVyc2UYBCABKAsyGi5nb29nbGUucHJvdG9idWYu" +
          "Qm9vbFZhbHVlEjQKD3ByZV9tb3ZlX2N5Y2xlcxgFIAEoCzIbLmdvb2dsZS5w" +
          "cm90b2J1Zi5JbnQzMlZhbHVlIpYBCglIb3BQYXJhbXMSJwoIdmVsb2NpdHkY" +
          "ASABKAsyFS5ib3NkeW4uYXBpLlZlYzJWYWx1ZRIuCgh5YXdfcmF0ZRgCIAEo" +
          "CzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRIwCgpzdGFuZF90aW1l" +
          "GAMgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlIp0CChJSYW5k" +
          "b21Sb3RhdGVQYXJhbXMSMQoJYW1wbGl0dWRlGAEgASgLMh4uYm9zZHluLmFw" +
          "aS5zcG90LkV1bGVyWllYVmFsdWUSMQoFc3BlZWQYAiABKAsyIi5ib3NkeW4u" +
          "YXBpLnNwb3QuRXVsZXJSYXRlWllYVmFsdWUSNQoPc3BlZWRfdmFyaWF0aW9u" +
          "GAMgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEjQKD251bV9z" +
          "cGVlZF90aWVycxgEIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQzMlZhbHVl" +
          "EjQKDnRpZXJfdmFyaWF0aW9uGAUgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRv" +
          "dWJsZVZhbHVlImoKC0NyYXdsUGFyYW1zEjIKDHN3aW5nX3NsaWNlcxgBIAEo" +
          "CzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRInCgh2ZWxvY2l0eRgC" +
          "IAEoCzIVLmJvc2R5bi5hcGkuVmVjMlZhbHVlInUKClNpZGVQYXJhbXMSLgoE" +
          "c2lkZRgBIAEoDjIgLmJvc2R5bi5hcGkuc3BvdC5TaWRlUGFyYW1zLlNpZGUi" +
          "NwoEU2lkZRIQCgxTSURFX1VOS05PV04QABINCglTSURFX0xFRlQQARIOCgpT" +
          "SURFX1JJR0hUEAIihQQKCkp1bXBQYXJhbXMSKQoDeWF3GAEgASgLMhwuZ29v" +
          "Z2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEjMKDWZsaWdodF9zbGljZXMYAiAB" +
          "KAsyHC5nb29nbGUucHJvdG9idWYuRG91YmxlVmFsdWUSMgoMc3RhbmNlX3dp" +
          "ZHRoGAMgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEjMKDXN0" +
          "YW5jZV9sZW5ndGgYBCABKAsyHC5nb29nbGUucHJvdG9idWYuRG91YmxlVmFs" +
          "dWUSLAoIYWJzb2x1dGUYBSABKAsyGi5nb29nbGUucHJvdG9idWYuQm9vbFZh" +
          "bHVlEioKC3RyYW5zbGF0aW9uGAYgASgLMhUuYm9zZHluLmFwaS5WZWMyVmFs" +
          "dWUSNAoOc3BsaXRfZnJhY3Rpb24YByABKAsyHC5nb29nbGUucHJvdG9idWYu" +
          "RG91YmxlVmFsdWUSNwoNbGVhZF9sZWdfcGFpchgIIAEoDjIgLmJvc2R5bi5h" +
          "cGkuc3BvdC5KdW1wUGFyYW1zLkxlYWQiZQoETGVhZBIQCgxMRUFEX1VOS05P" +
          "V04QABINCglMRUFEX0FVVE8QARIOCgpMRUFEX0ZST05UEAISDQoJTEVBRF9I" +
          "SU5EEAMSDQoJTEVBRF9MRUZUEAQSDgoKTEVBRF9SSUdIVBAFIoMDCgpTdGVw" +
          "UGFyYW1zEiIKBGZvb3QYASABKA4yFC5ib3NkeW4uYXBpLnNwb3QuTGVnEiUK" +
          "Bm9mZnNldBgCIAEoCzIVLmJvc2R5bi5hcGkuVmVjMlZhbHVlEikKC3NlY29u" +
          "ZF9mb290GAMgASgOMhQuYm9zZHluLmFwaS5zcG90LkxlZxIqCgZtaXJyb3IY" +
          "BCABKAsyGi5nb29nbGUucHJvdG9idWYuQm9vbFZhbHVlEi0KDnN3aW5nX3dh" +
          "eXBvaW50GAUgASgLMhUuYm9zZHluLmFwaS5WZWMzVmFsdWUSMgoMc3dpbmdf" +
          "aGVpZ2h0GAYgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEjYK" +
          "EGxpZnRvZmZfdmVsb2NpdHkYByABKAsyHC5nb29nbGUucHJvdG9idWYuRG91" +
          "YmxlVmFsdWUSOAoSdG91Y2hkb3duX3ZlbG9jaXR5GAggASgLMhwuZ29vZ2xl" +
          "LnByb3RvYnVmLkRvdWJsZVZhbHVlIn4KEFJvdGF0ZUJvZHlQYXJhbXMSMAoI" +
          "cm90YXRpb24YASABKAsyHi5ib3NkeW4uYXBpLnNwb3QuRXVsZXJaWVhWYWx1" +
          "ZRI4ChRyZXR1cm5fdG9fc3RhcnRfcG9zZRgCIAEoCzIaLmdvb2dsZS5wcm90" +
          "b2J1Zi5Cb29sVmFsdWUi2AEKEEJ1dHRDaXJjbGVQYXJhbXMSLAoGcmFkaXVz" +
          "GAEgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEjYKEGJlYXRz" +
          "X3Blcl9jaXJjbGUYAiABKAsyHC5nb29nbGUucHJvdG9idWYuRG91YmxlVmFs" +
          "dWUSNwoRbnVtYmVyX29mX2NpcmNsZXMYAyABKAsyHC5nb29nbGUucHJvdG9i" +
          "dWYuRG91YmxlVmFsdWUSJQoFcGl2b3QYBCABKA4yFi5ib3NkeW4uYXBpLnNw" +
          "b3QuUGl2b3QiOwoLVHdlcmtQYXJhbXMSLAoGaGVpZ2h0GAEgASgLMhwuZ29v" +
          "Z2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlIs8BCgpUdXJuUGFyYW1zEikKA3lh" +
          "dxgBIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRIsCghhYnNv" +
          "bHV0ZRgCIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5Cb29sVmFsdWUSMgoMc3dp" +
          "bmdfaGVpZ2h0GAMgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVl" +
          "EjQKDnN3aW5nX3ZlbG9jaXR5GAQgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRv" +
          "dWJsZVZhbHVlItABCg9QYWNlMlN0ZXBQYXJhbXMSJQoGbW90aW9uGAEgASgL" +
          "MhUuYm9zZHluLmFwaS5WZWMyVmFsdWUSMgoMc3dpbmdfaGVpZ2h0GAMgASgL" +
          "MhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEjQKDnN3aW5nX3ZlbG9j" +
          "aXR5GAQgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEiwKCGFi" +
          "c29sdXRlGAUgASgLMhouZ29vZ2xlLnByb3RvYnVmLkJvb2xWYWx1ZSKkAQoR" +
          "Q2hpY2tlbkhlYWRQYXJhbXMSLAoNYm9iX21hZ25pdHVkZRgBIAEoCzIVLmJv" +
          "c2R5bi5hcGkuVmVjM1ZhbHVlEjMKDWJvYl9mcmVxdWVuY3kYAiABKAsyHC5n" +
          "b29nbGUucHJvdG9idWYuRG91YmxlVmFsdWUSLAoGYm91bmNlGAMgASgLMhwu" +
          "Z29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlIsEBCgpDbGFwUGFyYW1zEigK" +
          "CWRpcmVjdGlvbhgBIAEoCzIVLmJvc2R5bi5hcGkuVmVjM1ZhbHVlEicKCGxv" +
          "Y2F0aW9uGAIgASgLMhUuYm9zZHluLmFwaS5WZWMzVmFsdWUSKwoFc3BlZWQY" +
          "AyABKAsyHC5nb29nbGUucHJvdG9idWYuRG91YmxlVmFsdWUSMwoNY2xhcF9k" +
          "aXN0YW5jZRgEIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZSK1" +
          "AgoRS25lZWxDaXJjbGVQYXJhbXMSJwoIbG9jYXRpb24YASABKAsyFS5ib3Nk" +
          "eW4uYXBpLlZlYzNWYWx1ZRI1ChBiZWF0c19wZXJfY2lyY2xlGAIgASgLMhsu" +
          "Z29vZ2xlLnByb3RvYnVmLkludDMyVmFsdWUSNwoRbnVtYmVyX29mX2NpcmNs" +
          "ZXMYAyABKAsyHC5nb29nbGUucHJvdG9idWYuRG91YmxlVmFsdWUSLAoGb2Zm" +
          "c2V0GAQgASgLMhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEiwKBnJh" +
          "ZGl1cxgFIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRIrCgdy" +
          "ZXZlcnNlGAYgASgLMhouZ29vZ2xlLnByb3RvYnVmLkJvb2xWYWx1ZSI7Cg1G" +
          "cm9udFVwUGFyYW1zEioKBm1pcnJvchgBIAEoCzIaLmdvb2dsZS5wcm90b2J1" +
          "Zi5Cb29sVmFsdWUqTQoFUGl2b3QSEQoNUElWT1RfVU5LTk9XThAAEg8KC1BJ" +
          "Vk9UX0ZST05UEAESDgoKUElWT1RfSElORBACEhAKDFBJVk9UX0NFTlRFUhAD" +
          "KqsCCgZFYXNpbmcSEgoORUFTSU5HX1VOS05PV04QABIRCg1FQVNJTkdfTElO" +
          "RUFSEAESGgoWRUFTSU5HX1FVQURSQVRJQ19JTlBVVBACEhsKF0VBU0lOR19R" +
          "VUFEUkFUSUNfT1VUUFVUEAMSGwoXRUFTSU5HX1FVQURSQVRJQ19JTl9PVVQQ" +
          "BBIWChJFQVNJTkdfQ1VCSUNfSU5QVVQQBRIXChNFQVNJTkdfQ1VCSUNfT1VU" +
          "UFVUEAYSFwoTRUFTSU5HX0NVQklDX0lOX09VVBAHEhwKGEVBU0lOR19FWFBP" +
          "TkVOVElBTF9JTlBVVBAIEh0KGUVBU0lOR19FWFBPTkVOVElBTF9PVVRQVVQQ" +
          "CRIdChlFQVNJTkdfRVhQT05FTlRJQUxfSU5fT1VUEAoqfwoDTGVnEg8KC0xF" +
          "R19VTktOT1dOEAASEgoOTEVHX0ZST05UX0xFRlQQARITCg9MRUdfRlJPTlRf" +
          "UklHSFQQAhIRCg1MRUdfSElORF9MRUZUEAMSEgoOTEVHX0hJTkRfUklHSFQQ" +
          "BBIXCgpMRUdfTk9fTEVHEP///////////wFCGUIXQ2hvcmVvZ3JhcGh5UGFy" +
          "YW1zUHJvdG9iBnByb3RvMw=="),
      new pbr::FileDescriptor[] { global::Elraria.Api.GeometryReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
      new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Elraria.Api.Spot.Pivot), typeof(global::Elraria.Api.Spot.Easing), typeof(global::Elraria.Api.Spot.Leg), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.EulerZYXValue), global::Elraria.Api.Spot.EulerZYXValue.Parser, new[]{ "Roll", "Pitch", "Yaw" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.EulerRateZYXValue), global::Elraria.Api.Spot.EulerRateZYXValue.Parser, new[]{ "Roll", "Pitch", "Yaw" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.BodyHoldParams), global::Elraria.Api.Spot.BodyHoldParams.Parser, new[]{ "Rotation", "Translation", "EntrySlices", "ExitSlices" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.SwayParams), global::Elraria.Api.Spot.SwayParams.Parser, new[]{ "Vertical", "Horizontal", "Roll", "Pivot", "Style", "Pronounced", "HoldZeroAxes" }, null, new[]{ typeof(global::Elraria.Api.Spot.SwayParams.Types.SwayStyle) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.ArmMoveParams), global::Elraria.Api.Spot.ArmMoveParams.Parser, new[]{ "Shoulder0", "Shoulder1", "Elbow0", "Elbow1", "Wrist0", "Wrist1", "Easing", "Gripper" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.GripperParams), global::Elraria.Api.Spot.GripperParams.Parser, new[]{ "Angle", "Speed" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.KneelLegMoveParams), global::Elraria.Api.Spot.KneelLegMoveParams.Parser, new[]{ "HipX", "HipY", "Knee", "Mirror", "Easing" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.RunningManParams), global::Elraria.Api.Spot.RunningManParams.Parser, new[]{ "Velocity", "SwingHeight", "Spread", "Reverse", "PreMoveCycles" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.HopParams), global::Elraria.Api.Spot.HopParams.Parser, new[]{ "Velocity", "YawRate", "StandTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.RandomRotateParams), global::Elraria.Api.Spot.RandomRotateParams.Parser, new[]{ "Amplitude", "Speed", "SpeedVariation", "NumSpeedTiers", "TierVariation" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.CrawlParams), global::Elraria.Api.Spot.CrawlParams.Parser, new[]{ "SwingSlices", "Velocity" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.SideParams), global::Elraria.Api.Spot.SideParams.Parser, new[]{ "Side" }, null, new[]{ typeof(global::Elraria.Api.Spot.SideParams.Types.Side) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.JumpParams), global::Elraria.Api.Spot.JumpParams.Parser, new[]{ "Yaw", "FlightSlices", "StanceWidth", "StanceLength", "Absolute", "Translation", "SplitFraction", "LeadLegPair" }, null, new[]{ typeof(global::Elraria.Api.Spot.JumpParams.Types.Lead) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.StepParams), global::Elraria.Api.Spot.StepParams.Parser, new[]{ "Foot", "Offset", "SecondFoot", "Mirror", "SwingWaypoint", "SwingHeight", "LiftoffVelocity", "TouchdownVelocity" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.RotateBodyParams), global::Elraria.Api.Spot.RotateBodyParams.Parser, new[]{ "Rotation", "ReturnToStartPose" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.ButtCircleParams), global::Elraria.Api.Spot.ButtCircleParams.Parser, new[]{ "Radius", "BeatsPerCircle", "NumberOfCircles", "Pivot" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.TwerkParams), global::Elraria.Api.Spot.TwerkParams.Parser, new[]{ "Height" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.TurnParams), global::Elraria.Api.Spot.TurnParams.Parser, new[]{ "Yaw", "Absolute", "SwingHeight", "SwingVelocity" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.Pace2StepParams), global::Elraria.Api.Spot.Pace2StepParams.Parser, new[]{ "Motion", "SwingHeight", "SwingVelocity", "Absolute" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.ChickenHeadParams), global::Elraria.Api.Spot.ChickenHeadParams.Parser, new[]{ "BobMagnitude", "BobFrequency", "Bounce" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.ClapParams), global::Elraria.Api.Spot.ClapParams.Parser, new[]{ "Direction", "Location", "Speed", "ClapDistance" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.KneelCircleParams), global::Elraria.Api.Spot.KneelCircleParams.Parser, new[]{ "Location", "BeatsPerCircle", "NumberOfCircles", "Offset", "Radius", "Reverse" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.FrontUpParams), global::Elraria.Api.Spot.FrontUpParams.Parser, new[]{ "Mirror" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
