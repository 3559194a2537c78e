#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>Holder for reflection information generated from elraria/api/manipulation_api.proto</summary>
  public static class ManipulationApiReflection {

    #region Descriptor
    /// <summary>
    /// Reading this property triggers the static constructor, because the runtime runs a type's
    /// static constructor before the first access to any of its static members. Callers therefore
    /// never see the field before it is filled. If the constructor throws, for instance on a
    /// malformed Base64 chunk or a dependency that fails to load, this access and every later one
    /// raise TypeInitializationException instead of returning null. Message types that read this
    /// descriptor fail the same way.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // No locking is needed here. The value is fixed before any reader can reach the getter, and
      // nothing after the static constructor reassigns the field, so each call returns the same
      // descriptor instance for the life of the process.
      get { return descriptor; }
    }
    /// <summary>
    /// Holds the single descriptor instance for this file. Its only assignment in this class is in
    /// the static constructor. The field is not readonly, so keeping that single write is what
    /// guarantees the getter one stable object.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs at most once per application domain, and the runtime serializes it, so two threads
    /// touching Descriptor at the same time still build only one descriptor. The steps must stay in
    /// this order. The bytes are decoded first because FromGeneratedCode needs the complete
    /// serialized descriptor. The dependency descriptors are then read inside that call's argument
    /// list, which runs their own static constructors before this file's descriptor is assembled,
    /// so the imported types they describe are available when this file's fields refer to them.
    /// </summary>
    static ManipulationApiReflection() {
      // string.Concat joins the chunks with no separator, so the line breaks only serve layout and
      // the decoded bytes match a single long literal. Each chunk must keep its characters
      // exactly. Base64 maps every four characters to three bytes, so an altered character changes
      // the bytes it decodes into, and an added or dropped one breaks the four-character grouping.
      // Convert.FromBase64String throws FormatException on a character outside the Base64 alphabet
      // or an invalid length, which aborts the static constructor. The result is a serialized
      // FileDescriptorProto, the form FromGeneratedCode expects as its first argument.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiFib3NkeW4vYXBpL21hbmlwdWxhdGlvbl9hcGkucHJvdG8SCmJvc2R5bi5h",
            "cGkaGWJvc2R5bi9hcGkvZ2VvbWV0cnkucHJvdG8aF2Jvc2R5bi9hcGkvaGVh",
            "ZGVyLnByb3RvGhZib3NkeW4vYXBpL2ltYWdlLnByb3RvGhZib3NkeW4vYXBp",
            "L2xlYXNlLnByb3RvGhxib3NkeW4vYXBpL3JvYm90X3N0YXRlLnByb3RvGh5n",
            "b29nbGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8ivAEKFldhbGtUb09iamVj",
            "dFJheUluV29ybGQSLAoScmF5X3N0YXJ0X3J0X2ZyYW1lGAEgASgLMhAuYm9z",
            "ZHluLmFwaS5WZWMzEioKEHJheV9lbmRfcnRfZnJhbWUYAiABKAsyEC5ib3Nk",
            "eW4uYXBpLlZlYzMSEgoKZnJhbWVfbmFtZRgDIAEoCRI0Cg9vZmZzZXRfZGlz",
            "dGFuY2UYBCABKAsyGy5nb29nbGUucHJvdG9idWYuRmxvYXRWYWx1ZSKTAgoT",
            "V2Fsa1RvT2JqZWN0SW5JbWFnZRIiCghwaXhlbF94eRgBIAEoCzIQLmJvc2R5",
            "bi5hcGkuVmVjMhJFCh50cmFuc2Zvcm1zX3NuYXBzaG90X2Zvcl9jYW1lcmEY",
            "AiABKAsyHS5ib3NkeW4uYXBpLkZyYW1lVHJlZVNuYXBzaG90Eh8KF2ZyYW1l",
            "X25hbWVfaW1hZ2Vfc2Vuc29yGAMgASgJEjoKDGNhbWVyYV9tb2RlbBgEIAEo",
            "CzIkLmJvc2R5bi5hcGkuSW1hZ2VTb3VyY2UuUGluaG9sZU1vZGVsEjQKD29m",
            "ZnNldF9kaXN0YW5jZRgFIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5GbG9hdFZh",
            "bHVlIoMCChRQaWNrT2JqZWN0UmF5SW5Xb3JsZBIsChJyYXlfc3RhcnRfcnRf",
            "ZnJhbWUYASABKAsyEC5ib3NkeW4uYXBpLlZlYzMSKgoQcmF5X2VuZF9ydF9m",
            "cmFtZRgCIAEoCzIQLmJvc2R5bi5hcGkuVmVjMxISCgpmcmFtZV9uYW1lGAYg",
            "ASgJEi0KDGdyYXNwX3BhcmFtcxgKIAEoCzIXLmJvc2R5bi5hcGkuR3Jhc3BQ",
            "YXJhbXMSMAoOd2Fsa19nYXplX21vZGUYBCABKA4yGC5ib3NkeW4uYXBpLldh",
            "bGtHYXplTW9kZUoECAMQBEoECAUQBkoECAcQCEoECAgQCUoECAkQCiIXChVQ",
            "aWNrT2JqZWN0RXhlY3V0ZVBsYW4ikgEKClBpY2tPYmplY3QSEgoKZnJhbWVf",
            "bmFtZRgBIAEoCRIpCg9vYmplY3RfcnRfZnJhbWUYAiABKAsyEC5ib3NkeW4u",
            "YXBpLlZlYzMSLQoMZ3Jhc3BfcGFyYW1zGAMgASgLMhcuYm9zZHluLmFwaS5H",
            "cmFzcFBhcmFtc0oECAQQBUoECAUQBkoECAYQB0oECAcQCCLUAgoRUGlja09i",
            "amVjdEluSW1hZ2USIgoIcGl4ZWxfeHkYASABKAsyEC5ib3NkeW4uYXBpLlZl",
            "YzISRQoedHJhbnNmb3Jtc19zbmFwc2hvdF9mb3JfY2FtZXJhGAIgASgLMh0u",
            "Ym9zZHluLmFwaS5GcmFtZVRyZWVTbmFwc2hvdBIfChdmcmFtZV9uYW1lX2lt",
            "YWdlX3NlbnNvchgDIAEoCRI6CgxjYW1lcmFfbW9kZWwYBCABKAsyJC5ib3Nk",
            "eW4uYXBpLkltYWdlU291cmNlLlBpbmhvbGVNb2RlbBItCgxncmFzcF9wYXJh",
            "bXMYCiABKAsyFy5ib3NkeW4uYXBpLkdyYXNwUGFyYW1zEjAKDndhbGtfZ2F6",
            "ZV9tb2RlGAkgASgOMhguYm9zZHluLmFwaS5XYWxrR2F6ZU1vZGVKBAgFEAZK",
            "BAgGEAdKBAgHEAhKBAgIEAkinAIKC0dyYXNwUGFyYW1zEh8KF2dyYXNwX3Bh",
            "bG1fdG9fZmluZ2VydGlwGAEgASgCEh8KF2dyYXNwX3BhcmFtc19mcmFtZV9u",
            "YW1lGAIgASgJEj8KFWFsbG93YWJsZV9vcmllbnRhdGlvbhgDIAMoCzIgLmJv",
            "c2R5bi5hcGkuQWxsb3dhYmxlT3JpZW50YXRpb24SQAoTcG9zaXRpb25fY29u",
            "c3RyYWludBgEIAEoDjIjLmJvc2R5bi5hcGkuR3Jhc3BQb3NpdGlvbkNvbnN0",
            "cmFpbnQSSAoabWFuaXB1bGF0aW9uX2NhbWVyYV9zb3VyY2UYBSABKA4yJC5i",
            "b3NkeW4uYXBpLk1hbmlwdWxhdGlvbkNhbWVyYVNvdXJjZSLyAQoUQWxsb3dh",
            "YmxlT3JpZW50YXRpb24SRAoXcm90YXRpb25fd2l0aF90b2xlcmFuY2UYASAB",
            "KAsyIS5ib3NkeW4uYXBpLlJvdGF0aW9uV2l0aFRvbGVyYW5jZUgAElMKH3Zl",
            "Y3Rvcl9hbGlnbm1lbnRfd2l0aF90b2xlcmFuY2UYAiABKAsyKC5ib3NkeW4u",
            "YXBpLlZlY3RvckFsaWdubWVudFdpdGhUb2xlcmFuY2VIABIxCg1zcXVlZXpl",
            "X2dyYXNwGAMgASgLMhguYm9zZHluLmFwaS5TcXVlZXplR3Jhc3BIAEIMCgpj",
            "b25zdHJhaW50ImcKFVJvdGF0aW9uV2l0aFRvbGVyYW5jZRIzChNyb3RhdGlv",
            "bl9ld3J0X2ZyYW1lGAEgASgLMhYuYm9zZHluLmFwaS5RdWF0ZXJuaW9uEhkK",
            "EXRocmVzaG9sZF9yYWRpYW5zGAIgASgCIqoBChxWZWN0b3JBbGlnbm1lbnRX",
            "aXRoVG9sZXJhbmNlEjYKHGF4aXNfb25fZ3JpcHBlcl9ld3J0X2dyaXBwZXIY",
            "ASABKAsyEC5ib3NkeW4uYXBpLlZlYzMSNwodYXhpc190b19hbGlnbl93aXRo",
            "X2V3cnRfZnJhbWUYAiABKAsyEC5ib3NkeW4uYXBpLlZlYzMSGQoRdGhyZXNo",
            "b2xkX3JhZGlhbnMYAyABKAIiMAoMU3F1ZWV6ZUdyYXNwEiAKGHNxdWVlemVf",
            "Z3Jhc3BfZGlzYWxsb3dlZBgBIAEoCCJoCh5NYW5pcHVsYXRpb25BcGlGZWVk",
            "YmFja1JlcXVlc3QSKQoGaGVhZGVyGAEgASgLMhkuYm9zZHluLmFwaS5SZXF1",
            "ZXN0SGVhZGVyEhsKE21hbmlwdWxhdGlvbl9jbWRfaWQYAiABKAUi9gEKH01h",
            "bmlwdWxhdGlvbkFwaUZlZWRiYWNrUmVzcG9uc2USKgoGaGVhZGVyGAEgASgL",
            "MhouYm9zZHluLmFwaS5SZXNwb25zZUhlYWRlchIbChNtYW5pcHVsYXRpb25f",
            "Y21kX2lkGAQgASgFEjwKDWN1cnJlbnRfc3RhdGUYAiABKA4yJS5ib3NkeW4u",
            "YXBpLk1hbmlwdWxhdGlvbkZlZWRiYWNrU3RhdGUSTAoldHJhbnNmb3Jtc19z",
            "bmFwc2hvdF9tYW5pcHVsYXRpb25fZGF0YRgDIAEoCzIdLmJvc2R5bi5hcGku",
            "RnJhbWVUcmVlU25hcHNob3QiqgEKF01hbmlwdWxhdGlvbkFwaVJlc3BvbnNl",
            "EioKBmhlYWRlchgBIAEoCzIaLmJvc2R5bi5hcGkuUmVzcG9uc2VIZWFkZXIS",
            "GwoTbWFuaXB1bGF0aW9uX2NtZF9pZBgFIAEoBRI0ChBsZWFzZV91c2VfcmVz",
            "dWx0GAYgASgLMhouYm9zZHluLmFwaS5MZWFzZVVzZVJlc3VsdEoECAIQA0oE",
            "CAMQBEoECAQQBSKVBAoWTWFuaXB1bGF0aW9uQXBpUmVxdWVzdBIpCgZoZWFk",
            "ZXIYASABKAsyGS5ib3NkeW4uYXBpLlJlcXVlc3RIZWFkZXISIAoFbGVhc2UY",
            "AiABKAsyES5ib3NkeW4uYXBpLkxlYXNlEkkKG3dhbGtfdG9fb2JqZWN0X3Jh",
            "eV9pbl93b3JsZBgMIAEoCzIiLmJvc2R5bi5hcGkuV2Fsa1RvT2JqZWN0UmF5",
            "SW5Xb3JsZEgAEkIKF3dhbGtfdG9fb2JqZWN0X2luX2ltYWdlGA0gASgLMh8u",
            "Ym9zZHluLmFwaS5XYWxrVG9PYmplY3RJbkltYWdlSAASLQoLcGlja19vYmpl",
            "Y3QYCiABKAsyFi5ib3NkeW4uYXBpLlBpY2tPYmplY3RIABI9ChRwaWNrX29i",
            "amVjdF9pbl9pbWFnZRgLIAEoCzIdLmJvc2R5bi5hcGkuUGlja09iamVjdElu",
            "SW1hZ2VIABJEChhwaWNrX29iamVjdF9yYXlfaW5fd29ybGQYBCABKAsyIC5i",
            "b3NkeW4uYXBpLlBpY2tPYmplY3RSYXlJbldvcmxkSAASRQoYcGlja19vYmpl",
            "Y3RfZXhlY3V0ZV9wbGFuGA4gASgLMiEuYm9zZHluLmFwaS5QaWNrT2JqZWN0",
            "RXhlY3V0ZVBsYW5IAEISChBtYW5pcHVsYXRpb25fY21kSgQIAxAESgQIBhAH",
            "SgQICRAKIqUBChBBcGlHcmFzcE92ZXJyaWRlEj8KEG92ZXJyaWRlX3JlcXVl",
            "c3QYASABKA4yJS5ib3NkeW4uYXBpLkFwaUdyYXNwT3ZlcnJpZGUuT3ZlcnJp",
            "ZGUiUAoIT3ZlcnJpZGUSFAoQT1ZFUlJJREVfVU5LTk9XThAAEhQKEE9WRVJS",
            "SURFX0hPTERJTkcQARIYChRPVkVSUklERV9OT1RfSE9MRElORxACImEKHEFw",
            "aUdyYXNwZWRDYXJyeVN0YXRlT3ZlcnJpZGUSQQoQb3ZlcnJpZGVfcmVxdWVz",
            "dBgBIAEoDjInLmJvc2R5bi5hcGkuTWFuaXB1bGF0b3JTdGF0ZS5DYXJyeVN0",
            "YXRlIsYBChdBcGlHcmFzcE92ZXJyaWRlUmVxdWVzdBIpCgZoZWFkZXIYASAB",
            "KAsyGS5ib3NkeW4uYXBpLlJlcXVlc3RIZWFkZXISOAoSYXBpX2dyYXNwX292",
            "ZXJyaWRlGAQgASgLMhwuYm9zZHluLmFwaS5BcGlHcmFzcE92ZXJyaWRlEkYK",
            "FGNhcnJ5X3N0YXRlX292ZXJyaWRlGAIgASgLMiguYm9zZHluLmFwaS5BcGlH",
            "cmFzcGVkQ2FycnlTdGF0ZU92ZXJyaWRlIkYKGEFwaUdyYXNwT3ZlcnJpZGVS",
            "ZXNwb25zZRIqCgZoZWFkZXIYASABKAsyGi5ib3NkeW4uYXBpLlJlc3BvbnNl",
            "SGVhZGVyKpwBChdHcmFzcFBvc2l0aW9uQ29uc3RyYWludBIlCiFHUkFTUF9Q",
            "T1NJVElPTl9DT05TVFJBSU5UX1VOS05PV04QABIkCiBHUkFTUF9QT1NJVElP",
            "Tl9DT05TVFJBSU5UX05PUk1BTBABEjQKMEdSQVNQX1BPU0lUSU9OX0NPTlNU",
            "UkFJTlRfRklYRURfQVRfVVNFUl9QT1NJVElPThACKqkFChlNYW5pcHVsYXRp",
            "b25GZWVkYmFja1N0YXRlEhcKE01BTklQX1NUQVRFX1VOS05PV04QABIUChBN",
            "QU5JUF9TVEFURV9ET05FEAESIwofTUFOSVBfU1RBVEVfU0VBUkNISU5HX0ZP",
            "Ul9HUkFTUBACEh8KG01BTklQX1NUQVRFX01PVklOR19UT19HUkFTUBADEh8K",
            "G01BTklQX1NUQVRFX0dSQVNQSU5HX09CSkVDVBAEEh4KGk1BTklQX1NUQVRF",
            "X1BMQUNJTkdfT0JKRUNUEAUSHwobTUFOSVBfU1RBVEVfR1JBU1BfU1VDQ0VF",
            "REVEEAYSHAoYTUFOSVBfU1RBVEVfR1JBU1BfRkFJTEVEEAcSKAokTUFOSVBf",
            "U1RBVEVfR1JBU1BfUExBTk5JTkdfU1VDQ0VFREVEEAsSKgomTUFOSVBfU1RB",
            "VEVfR1JBU1BfUExBTk5JTkdfTk9fU09MVVRJT04QCBIwCixNQU5JUF9TVEFU",
            "RV9HUkFTUF9GQUlMRURfVE9fUkFZQ0FTVF9JTlRPX01BUBAJEjMKL01BTklQ",
            "X1NUQVRFX0dSQVNQX1BMQU5OSU5HX1dBSVRJTkdfREFUQV9BVF9FREdFEA0S",
            "IQodTUFOSVBfU1RBVEVfV0FMS0lOR19UT19PQkpFQ1QQChIlCiFNQU5JUF9T",
            "VEFURV9BVFRFTVBUSU5HX1JBWUNBU1RJTkcQDBIfChtNQU5JUF9TVEFURV9N",
            "T1ZJTkdfVE9fUExBQ0UQDhIwCixNQU5JUF9TVEFURV9QTEFDRV9GQUlMRURf",
            "VE9fUkFZQ0FTVF9JTlRPX01BUBAPEh8KG01BTklQX1NUQVRFX1BMQUNFX1NV",
            "Q0NFRURFRBAQEhwKGE1BTklQX1NUQVRFX1BMQUNFX0ZBSUxFRBARKo4BChhN",
            "YW5pcHVsYXRpb25DYW1lcmFTb3VyY2USJgoiTUFOSVBVTEFUSU9OX0NBTUVS",
            "QV9TT1VSQ0VfVU5LTk9XThAAEiUKIU1BTklQVUxBVElPTl9DQU1FUkFfU09V",
            "UkNFX1NURVJFTxABEiMKH01BTklQVUxBVElPTl9DQU1FUkFfU09VUkNFX0hB",
            "TkQQAiqOAQoMV2Fsa0dhemVNb2RlEhoKFlBJQ0tfV0FMS19HQVpFX1VOS05P",
            "V04QABIbChdQSUNLX0FVVE9fV0FMS19BTkRfR0FaRRABEhIKDlBJQ0tfQVVU",
            "T19HQVpFEAISHQoZUElDS19OT19BVVRPX1dBTEtfT1JfR0FaRRADEhIKDlBJ",
            "Q0tfUExBTl9PTkxZEARCFkIUTWFuaXB1bGF0aW9uQXBpUHJvdG9iBnByb3Rv",
            "Mw=="));
      // FromGeneratedCode pairs the table entries with the descriptor's types by position, not by
      // name. The first array lists the four top-level enums, null stands for no extensions, and
      // the nested array holds nineteen message entries in the order the messages are declared in
      // the bytes, so reordering either side mismatches types. Each entry gives the CLR type, its
      // parser and its property names in field order, then oneof names and nested enums where
      // present. For example, AllowableOrientation names three properties plus the oneof
      // Constraint, ApiGraspOverride adds its nested Override enum, and PickObjectExecutePlan
      // passes null because it has no fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.GeometryReflection.Descriptor, global::Elraria.Api.HeaderReflection.Descriptor, global::Elraria.Api.ImageReflection.Descriptor, global::Elraria.Api.LeaseReflection.Descriptor, global::Elraria.Api.RobotStateReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Elraria.Api.GraspPositionConstraint), typeof(global::Elraria.Api.ManipulationFeedbackState), typeof(global::Elraria.Api.ManipulationCameraSource), typeof(global::Elraria.Api.WalkGazeMode), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.WalkToObjectRayInWorld), global::Elraria.Api.WalkToObjectRayInWorld.Parser, new[]{ "RayStartRtFrame", "RayEndRtFrame", "FrameName", "OffsetDistance" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.WalkToObjectInImage), global::Elraria.Api.WalkToObjectInImage.Parser, new[]{ "PixelXy", "TransformsSnapshotForCamera", "FrameNameImageSensor", "CameraModel", "OffsetDistance" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.PickObjectRayInWorld), global::Elraria.Api.PickObjectRayInWorld.Parser, new[]{ "RayStartRtFrame", "RayEndRtFrame", "FrameName", "GraspParams", "WalkGazeMode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.PickObjectExecutePlan), global::Elraria.Api.PickObjectExecutePlan.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.PickObject), global::Elraria.Api.PickObject.Parser, new[]{ "FrameName", "ObjectRtFrame", "GraspParams" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.PickObjectInImage), global::Elraria.Api.PickObjectInImage.Parser, new[]{ "PixelXy", "TransformsSnapshotForCamera", "FrameNameImageSensor", "CameraModel", "GraspParams", "WalkGazeMode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraspParams), global::Elraria.Api.GraspParams.Parser, new[]{ "GraspPalmToFingertip", "GraspParamsFrameName", "AllowableOrientation", "PositionConstraint", "ManipulationCameraSource" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.AllowableOrientation), global::Elraria.Api.AllowableOrientation.Parser, new[]{ "RotationWithTolerance", "VectorAlignmentWithTolerance", "SqueezeGrasp" }, new[]{ "Constraint" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RotationWithTolerance), global::Elraria.Api.RotationWithTolerance.Parser, new[]{ "RotationEwrtFrame", "ThresholdRadians" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.VectorAlignmentWithTolerance), global::Elraria.Api.VectorAlignmentWithTolerance.Parser, new[]{ "AxisOnGripperEwrtGripper", "AxisToAlignWithEwrtFrame", "ThresholdRadians" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SqueezeGrasp), global::Elraria.Api.SqueezeGrasp.Parser, new[]{ "SqueezeGraspDisallowed" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ManipulationApiFeedbackRequest), global::Elraria.Api.ManipulationApiFeedbackRequest.Parser, new[]{ "Header", "ManipulationCmdId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ManipulationApiFeedbackResponse), global::Elraria.Api.ManipulationApiFeedbackResponse.Parser, new[]{ "Header", "ManipulationCmdId", "CurrentState", "TransformsSnapshotManipulationData" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ManipulationApiResponse), global::Elraria.Api.ManipulationApiResponse.Parser, new[]{ "Header", "ManipulationCmdId", "LeaseUseResult" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ManipulationApiRequest), global::Elraria.Api.ManipulationApiRequest.Parser, new[]{ "Header", "Lease", "WalkToObjectRayInWorld", "WalkToObjectInImage", "PickObject", "PickObjectInImage", "PickObjectRayInWorld", "PickObjectExecutePlan" }, new[]{ "ManipulationCmd" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ApiGraspOverride), global::Elraria.Api.ApiGraspOverride.Parser, new[]{ "OverrideRequest" }, null, new[]{ typeof(global::Elraria.Api.ApiGraspOverride.Types.Override) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ApiGraspedCarryStateOverride), global::Elraria.Api.ApiGraspedCarryStateOverride.Parser, new[]{ "OverrideRequest" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ApiGraspOverrideRequest), global::Elraria.Api.ApiGraspOverrideRequest.Parser, new[]{ "Header", "ApiGraspOverride", "CarryStateOverride" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ApiGraspOverrideResponse), global::Elraria.Api.ApiGraspOverrideResponse.Parser, new[]{ "Header" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
