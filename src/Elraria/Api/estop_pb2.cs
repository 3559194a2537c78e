/*
 * Defines the estop stop-level enum and the EstopEndpoint message, and builds the protobuf file
 * descriptor that both are bound to. EstopReflection's static constructor turns the embedded
 * descriptor bytes into a FileDescriptor once. It resolves the header and Duration descriptors as
 * dependencies and maps each listed CLR type to its parser and property names.
 * EstopEndpoint.Descriptor takes entry 0 of that descriptor's message types. Messages are written
 * with WriteTo and sized with CalculateSize, which skip exactly the same default-valued fields so
 * the computed size matches the bytes written. MergeFrom rebuilds a message from a
 * CodedInputStream, keeping unrecognized tags in an unknown field set so they are written back out
 * unchanged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

/// <summary>
/// Holder for reflection information generated from elraria/api/estop.proto
/// </summary>
public static class EstopReflection {

  #region Descriptor
  /// <summary>
  /// Assigned only by the static constructor. The CLR runs that constructor before any static
  /// member is first used, so callers of Descriptor see it already filled in.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }

  /// <summary>
  /// Runs once per application domain. Because the dependency descriptors are read as arguments,
  /// HeaderReflection and DurationReflection are initialized before this descriptor is built.
  /// </summary>
  static EstopReflection() {
    // The descriptor is kept as Base64 text and decoded to raw bytes here. Any edited character
    // changes or invalidates the whole descriptor, so it can only be replaced as a unit, together
    // with the type list below.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        "ChZib3NkeW4vYXBpL2VzdG9wLnByb3RvEgpib3NkeW4uYXBpGhdib3NkeW4v" +
        "YXBpL2hlYWRlci5wcm90bxoeZ29vZ2xlL3Byb3RvYnVmL2R1cmF0aW9uLnBy" +
        "b3RvIqABCg1Fc3RvcEVuZHBvaW50EgwKBHJvbGUYASABKAkSDAoEbmFtZRgC" +
        "IAEoCRIRCgl1bmlxdWVfaWQYAyABKAkSKgoHdGltZW91dBgEIAEoCzIZLmdv" +
        "b2dsZS5wcm90b2J1Zi5EdXJhdGlvbhI0ChFjdXRfcG93ZXJfdGltZW91dBgF" +
        "IAEoCzIZLmdvb2dsZS5wcm90b2J1Zi5EdXJhdGlvbiJOCgtFc3RvcENvbmZp" +
        "ZxIsCgllbmRwb2ludHMYASADKAsyGS5ib3NkeW4uYXBpLkVzdG9wRW5kcG9p" +
        "bnQSEQoJdW5pcXVlX2lkGAIgASgJIrQBChdFc3RvcEVuZHBvaW50V2l0aFN0" +
        "YXR1cxIrCghlbmRwb2ludBgBIAEoCzIZLmJvc2R5bi5hcGkuRXN0b3BFbmRw" +
        "b2ludBIuCgpzdG9wX2xldmVsGAIgASgOMhouYm9zZHluLmFwaS5Fc3RvcFN0" +
        "b3BMZXZlbBI8Chl0aW1lX3NpbmNlX3ZhbGlkX3Jlc3BvbnNlGAMgASgLMhku" +
        "Z29vZ2xlLnByb3RvYnVmLkR1cmF0aW9uIpcBChFFc3RvcFN5c3RlbVN0YXR1" +
        "cxI2CgllbmRwb2ludHMYAyADKAsyIy5ib3NkeW4uYXBpLkVzdG9wRW5kcG9p" +
        "bnRXaXRoU3RhdHVzEi4KCnN0b3BfbGV2ZWwYBCABKA4yGi5ib3NkeW4uYXBp" +
        "LkVzdG9wU3RvcExldmVsEhoKEnN0b3BfbGV2ZWxfZGV0YWlscxgFIAEoCSLC" +
        "AQoTRXN0b3BDaGVja0luUmVxdWVzdBIpCgZoZWFkZXIYASABKAsyGS5ib3Nk" +
        "eW4uYXBpLlJlcXVlc3RIZWFkZXISKwoIZW5kcG9pbnQYAiABKAsyGS5ib3Nk" +
        "eW4uYXBpLkVzdG9wRW5kcG9pbnQSEQoJY2hhbGxlbmdlGAMgASgEEhAKCHJl" +
        "c3BvbnNlGAQgASgEEi4KCnN0b3BfbGV2ZWwYBSABKA4yGi5ib3NkeW4uYXBp" +
        "LkVzdG9wU3RvcExldmVsIrMCChRFc3RvcENoZWNrSW5SZXNwb25zZRIqCgZo" +
        "ZWFkZXIYASABKAsyGi5ib3NkeW4uYXBpLlJlc3BvbnNlSGVhZGVyEjAKB3Jl" +
        "cXVlc3QYAiABKAsyHy5ib3NkeW4uYXBpLkVzdG9wQ2hlY2tJblJlcXVlc3QS" +
        "EQoJY2hhbGxlbmdlGAMgASgEEjcKBnN0YXR1cxgEIAEoDjInLmJvc2R5bi5h" +
        "cGkuRXN0b3BDaGVja0luUmVzcG9uc2UuU3RhdHVzInEKBlN0YXR1cxISCg5T" +
        "VEFUVVNfVU5LTk9XThAAEg0KCVNUQVRVU19PSxABEhsKF1NUQVRVU19FTkRQ" +
        "T0lOVF9VTktOT1dOEAISJwojU1RBVFVTX0lOQ09SUkVDVF9DSEFMTEVOR0Vf" +
        "UkVTUE9OU0UQBSLIAQocUmVnaXN0ZXJFc3RvcEVuZHBvaW50UmVxdWVzdBIp" +
        "CgZoZWFkZXIYASABKAsyGS5ib3NkeW4uYXBpLlJlcXVlc3RIZWFkZXISMgoP" +
        "dGFyZ2V0X2VuZHBvaW50GAIgASgLMhkuYm9zZHluLmFwaS5Fc3RvcEVuZHBv" +
        "aW50EhgKEHRhcmdldF9jb25maWdfaWQYAyABKAkSLwoMbmV3X2VuZHBvaW50" +
        "GAQgASgLMhkuYm9zZHluLmFwaS5Fc3RvcEVuZHBvaW50IoMDCh1SZWdpc3Rl" +
        "ckVzdG9wRW5kcG9pbnRSZXNwb25zZRIqCgZoZWFkZXIYASABKAsyGi5ib3Nk" +
        "eW4uYXBpLlJlc3BvbnNlSGVhZGVyEjkKB3JlcXVlc3QYAiABKAsyKC5ib3Nk" +
        "eW4uYXBpLlJlZ2lzdGVyRXN0b3BFbmRwb2ludFJlcXVlc3QSLwoMbmV3X2Vu" +
        "ZHBvaW50GAMgASgLMhkuYm9zZHluLmFwaS5Fc3RvcEVuZHBvaW50EkAKBnN0" +
        "YXR1cxgEIAEoDjIwLmJvc2R5bi5hcGkuUmVnaXN0ZXJFc3RvcEVuZHBvaW50" +
        "UmVzcG9uc2UuU3RhdHVzIocBCgZTdGF0dXMSEgoOU1RBVFVTX1VOS05PV04Q" +
        "ABISCg5TVEFUVVNfU1VDQ0VTUxABEhwKGFNUQVRVU19FTkRQT0lOVF9NSVNN" +
        "QVRDSBACEhoKFlNUQVRVU19DT05GSUdfTUlTTUFUQ0gQAxIbChdTVEFUVVNf" +
        "SU5WQUxJRF9FTkRQT0lOVBAEIpkBCh5EZXJlZ2lzdGVyRXN0b3BFbmRwb2lu" +
        "dFJlcXVlc3QSKQoGaGVhZGVyGAEgASgLMhkuYm9zZHluLmFwaS5SZXF1ZXN0" +
        "SGVhZGVyEjIKD3RhcmdldF9lbmRwb2ludBgCIAEoCzIZLmJvc2R5bi5hcGku" +
        "RXN0b3BFbmRwb2ludBIYChB0YXJnZXRfY29uZmlnX2lkGAMgASgJItECCh9E" +
        "ZXJlZ2lzdGVyRXN0b3BFbmRwb2ludFJlc3BvbnNlEioKBmhlYWRlchgBIAEo" +
        "CzIaLmJvc2R5bi5hcGkuUmVzcG9uc2VIZWFkZXISOwoHcmVxdWVzdBgCIAEo" +
        "CzIqLmJvc2R5bi5hcGkuRGVyZWdpc3RlckVzdG9wRW5kcG9pbnRSZXF1ZXN0" +
        "EkIKBnN0YXR1cxgEIAEoDjIyLmJvc2R5bi5hcGkuRGVyZWdpc3RlckVzdG9w" +
        "RW5kcG9pbnRSZXNwb25zZS5TdGF0dXMigAEKBlN0YXR1cxISCg5TVEFUVVNf" +
        "VU5LTk9XThAAEhIKDlNUQVRVU19TVUNDRVNTEAESHAoYU1RBVFVTX0VORFBP" +
        "SU5UX01JU01BVENIEAISGgoWU1RBVFVTX0NPTkZJR19NSVNNQVRDSBADEhQK" +
        "EFNUQVRVU19NT1RPUlNfT04QBCJcChVHZXRFc3RvcENvbmZpZ1JlcXVlc3QS" +
        "KQoGaGVhZGVyGAEgASgLMhkuYm9zZHluLmFwaS5SZXF1ZXN0SGVhZGVyEhgK" +
        "EHRhcmdldF9jb25maWdfaWQYBCABKAkiqAEKFkdldEVzdG9wQ29uZmlnUmVz" +
        "cG9uc2USKgoGaGVhZGVyGAEgASgLMhouYm9zZHluLmFwaS5SZXNwb25zZUhl" +
        "YWRlchIyCgdyZXF1ZXN0GAIgASgLMiEuYm9zZHluLmFwaS5HZXRFc3RvcENv" +
        "bmZpZ1JlcXVlc3QSLgoNYWN0aXZlX2NvbmZpZxgDIAEoCzIXLmJvc2R5bi5h" +
        "cGkuRXN0b3BDb25maWcihQEKFVNldEVzdG9wQ29uZmlnUmVxdWVzdBIpCgZo" +
        "ZWFkZXIYASABKAsyGS5ib3NkeW4uYXBpLlJlcXVlc3RIZWFkZXISJwoGY29u" +
        "ZmlnGAMgASgLMhcuYm9zZHluLmFwaS5Fc3RvcENvbmZpZxIYChB0YXJnZXRf" +
        "Y29uZmlnX2lkGAQgASgJIsICChZTZXRFc3RvcENvbmZpZ1Jlc3BvbnNlEioK" +
        "BmhlYWRlchgBIAEoCzIaLmJvc2R5bi5hcGkuUmVzcG9uc2VIZWFkZXISMgoH" +
        "cmVxdWVzdBgCIAEoCzIhLmJvc2R5bi5hcGkuU2V0RXN0b3BDb25maWdSZXF1" +
        "ZXN0Ei4KDWFjdGl2ZV9jb25maWcYAyABKAsyFy5ib3NkeW4uYXBpLkVzdG9w" +
        "Q29uZmlnEjkKBnN0YXR1cxgEIAEoDjIpLmJvc2R5bi5hcGkuU2V0RXN0b3BD" +
        "b25maWdSZXNwb25zZS5TdGF0dXMiXQoGU3RhdHVzEhIKDlNUQVRVU19VTktO" +
        "T1dOEAASEgoOU1RBVFVTX1NVQ0NFU1MQARIVChFTVEFUVVNfSU5WQUxJRF9J" +
        "RBACEhQKEFNUQVRVU19NT1RPUlNfT04QBCJIChtHZXRFc3RvcFN5c3RlbVN0" +
        "YXR1c1JlcXVlc3QSKQoGaGVhZGVyGAEgASgLMhkuYm9zZHluLmFwaS5SZXF1" +
        "ZXN0SGVhZGVyInkKHEdldEVzdG9wU3lzdGVtU3RhdHVzUmVzcG9uc2USKgoG" +
        "aGVhZGVyGAEgASgLMhouYm9zZHluLmFwaS5SZXNwb25zZUhlYWRlchItCgZz" +
        "dGF0dXMYAyABKAsyHS5ib3NkeW4uYXBpLkVzdG9wU3lzdGVtU3RhdHVzKnUK" +
        "DkVzdG9wU3RvcExldmVsEhcKE0VTVE9QX0xFVkVMX1VOS05PV04QABITCg9F" +
        "U1RPUF9MRVZFTF9DVVQQARIfChtFU1RPUF9MRVZFTF9TRVRUTEVfVEhFTl9D" +
        "VVQQAhIUChBFU1RPUF9MRVZFTF9OT05FEARCDEIKRXN0b3BQcm90b2IGcHJv" +
        "dG8z");
    // Each GeneratedClrTypeInfo entry pairs a message type with its parser and its property names
    // in field order, plus any nested enum types such as the Status enums. Entries are matched to
    // the descriptor's messages by position, so EstopEndpoint must stay first to agree with
    // MessageTypes[0] below.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Elraria.Api.HeaderReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.DurationReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Elraria.Api.EstopStopLevel), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.EstopEndpoint), global::Elraria.Api.EstopEndpoint.Parser, new[]{ "Role", "Name", "UniqueId", "Timeout", "CutPowerTimeout" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.EstopConfig), global::Elraria.Api.EstopConfig.Parser, new[]{ "Endpoints", "UniqueId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.EstopEndpointWithStatus), global::Elraria.Api.EstopEndpointWithStatus.Parser, new[]{ "Endpoint", "StopLevel", "TimeSinceValidResponse" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.EstopSystemStatus), global::Elraria.Api.EstopSystemStatus.Parser, new[]{ "Endpoints", "StopLevel", "StopLevelDetails" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.EstopCheckInRequest), global::Elraria.Api.EstopCheckInRequest.Parser, new[]{ "Header", "Endpoint", "Challenge", "Response", "StopLevel" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.EstopCheckInResponse), global::Elraria.Api.EstopCheckInResponse.Parser, new[]{ "Header", "Request", "Challenge", "Status" }, null, new[]{ typeof(global::Elraria.Api.EstopCheckInResponse.Types.Status) }, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RegisterEstopEndpointRequest), global::Elraria.Api.RegisterEstopEndpointRequest.Parser, new[]{ "Header", "TargetEndpoint", "TargetConfigId", "NewEndpoint" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RegisterEstopEndpointResponse), global::Elraria.Api.RegisterEstopEndpointResponse.Parser, new[]{ "Header", "Request", "NewEndpoint", "Status" }, null, new[]{ typeof(global::Elraria.Api.RegisterEstopEndpointResponse.Types.Status) }, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.DeregisterEstopEndpointRequest), global::Elraria.Api.DeregisterEstopEndpointRequest.Parser, new[]{ "Header", "TargetEndpoint", "TargetConfigId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.DeregisterEstopEndpointResponse), global::Elraria.Api.DeregisterEstopEndpointResponse.Parser, new[]{ "Header", "Request", "Status" }, null, new[]{ typeof(global::Elraria.Api.DeregisterEstopEndpointResponse.Types.Status) }, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GetEstopConfigRequest), global::Elraria.Api.GetEstopConfigRequest.Parser, new[]{ "Header", "TargetConfigId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GetEstopConfigResponse), global::Elraria.Api.GetEstopConfigResponse.Parser, new[]{ "Header", "Request", "ActiveConfig" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SetEstopConfigRequest), global::Elraria.Api.SetEstopConfigRequest.Parser, new[]{ "Header", "Config", "TargetConfigId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SetEstopConfigResponse), global::Elraria.Api.SetEstopConfigResponse.Parser, new[]{ "Header", "Request", "ActiveConfig", "Status" }, null, new[]{ typeof(global::Elraria.Api.SetEstopConfigResponse.Types.Status) }, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GetEstopSystemStatusRequest), global::Elraria.Api.GetEstopSystemStatusRequest.Parser, new[]{ "Header" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GetEstopSystemStatusResponse), global::Elraria.Api.GetEstopSystemStatusResponse.Parser, new[]{ "Header", "Status" }, null, null, null)
          }));
  }
  #endregion

}
#region Enums
/// <summary>
/// Wire values need not be contiguous: no member is defined for 3, and None is 4. A field of this
/// type that was never set reads as Unknown (0), so Unknown also means "not reported".
/// </summary>
public enum EstopStopLevel {
  /// <summary>
  /// <pre>
  /// Not the normal status response.
  /// </pre>
  /// </summary>
  [pbr::OriginalName("ESTOP_LEVEL_UNKNOWN")] Unknown = 0,
  /// <summary>
  /// <pre>
  /// Equivalent to motors disconnected.
  /// </pre>
  /// </summary>
  [pbr::OriginalName("ESTOP_LEVEL_CUT")] Cut = 1,
  /// <summary>
  /// <pre>
  /// A non-recoverable stop.Requires a time parameter that specifies how long to settle before cutting.
  /// </pre>
  /// </summary>
  [pbr::OriginalName("ESTOP_LEVEL_SETTLE_THEN_CUT")] SettleThenCut = 2,
  /// <summary>
  /// <pre>
  /// Normal condition.
  /// </pre>
  /// </summary>
  [pbr::OriginalName("ESTOP_LEVEL_NONE")] None = 4,
}

#endregion

#region Messages
/// <summary>
/// <pre>
/// Function: description of estop.
///
/// EstopEndpoints register themselves with the governor via the
/// **RegisterEstopEndpoint** Service and are removed via the
/// **DeregisterEstopEndpoint** Service.
/// </pre>
/// </summary>
public sealed class EstopEndpoint : pb::IMessage<EstopEndpoint> {
  /// <summary>
  /// Shared parser whose factory makes an empty EstopEndpoint for each parse. The parser then fills
  /// that instance through MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<EstopEndpoint> _parser = new pb::MessageParser<EstopEndpoint>(() => new EstopEndpoint());
  /// <summary>
  /// Stays null until an unrecognized tag is read or merged in. Equals, GetHashCode, WriteTo and
  /// CalculateSize all treat null as "no unknown data".
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>
  /// Entry point for decoding bytes or streams into new EstopEndpoint instances.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<EstopEndpoint> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 relies on EstopEndpoint being the first message type in the file descriptor.
    // Reordering the type list in EstopReflection without matching this index would bind the wrong
    // descriptor.
    get { return global::Elraria.Api.EstopReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// <pre>
  /// String given token for endpoint class type, i.e. "Tablet32", "Alexa", "hardware-e-stop"
  /// </pre>
  /// </summary>
  public const int RoleFieldNumber = 1;
  /// <summary>
  /// Strings default to "" rather than null, and the setters reject null. That is why the Length
  /// checks in WriteTo, CalculateSize and MergeFrom never need a null guard.
  /// </summary>
  private string role_ = "";

  /// <summary>
  /// <pre>
  /// String given human readable name for endpoint, i.e. "<sticker code>".
  /// </pre>
  /// </summary>
  public const int NameFieldNumber = 2;
  private string name_ = "";

  /// <summary>
  /// <pre>
  /// A token for uniquely representing the estop client, used by frontend to determine when
  /// endpoint reconnection occurs
  /// </pre>
  /// </summary>
  public const int UniqueIdFieldNumber = 3;
  private string uniqueId_ = "";

  /// <summary>
  /// <pre>
  /// period to receive a check in before declaring estop DISENGAGED
  /// Required unless the estop is the hardware estop.
  /// </pre>
  /// </summary>
  public const int TimeoutFieldNumber = 4;
  /// <summary>
  /// Message fields default to null, and null means absent. A non-null Duration of zero length is
  /// still present and is still serialized, since only the null test decides.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Duration timeout_;

  /// <summary>
  /// <pre>
  /// (optional) period that ealapses after a lease is declared invalid (either expired or
  /// relonquished) before power is cut. An estop can specify a length of time past the invalid lease
  /// before cutting power. If the new lease does not have a overriding non-zero timeout, the last
  /// smallest cut_power_timeout will be used by the Frontend.
  /// </pre>
  /// </summary>
  public const int CutPowerTimeoutFieldNumber = 5;
  private global::Google.Protobuf.WellKnownTypes.Duration cutPowerTimeout_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public EstopEndpoint() {
  }

  /// <summary>
  /// Copy constructor used by Clone. Strings are immutable, so references are shared. The two
  /// Durations and the unknown field set are cloned, so later edits to the copy's sub-messages do
  /// not reach the source.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public EstopEndpoint(EstopEndpoint other) : this() {
    role_ = other.role_;
    name_ = other.name_;
    uniqueId_ = other.uniqueId_;
    timeout_ = other.timeout_ != null ? other.timeout_.Clone() : null;
    cutPowerTimeout_ = other.cutPowerTimeout_ != null ? other.cutPowerTimeout_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public EstopEndpoint Clone() {
    // Produces a deep copy through the copy constructor above.
    return new EstopEndpoint(this);
  }

  /// <summary>
  /// <pre>
  /// String given token for endpoint class type, i.e. "Tablet32", "Alexa", "hardware-e-stop"
  /// </pre>
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Role {
    get { return role_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, which keeps the empty-string default as
      // the only "unset" value.
      role_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// <pre>
  /// String given human readable name for endpoint, i.e. "<sticker code>".
  /// </pre>
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Name {
    get { return name_; }
    set {
      // Same null rejection as Role, so name_ always holds a string.
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// <pre>
  /// A token for uniquely representing the estop client, used by frontend to determine when
  /// endpoint reconnection occurs
  /// </pre>
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string UniqueId {
    get { return uniqueId_; }
    set {
      // Same null rejection as Role, so uniqueId_ always holds a string.
      uniqueId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// <pre>
  /// period to receive a check in before declaring estop DISENGAGED
  /// Required unless the estop is the hardware estop.
  /// </pre>
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Duration Timeout {
    get { return timeout_; }
    set {
      // Accepts null, which clears the field. The given Duration is stored by reference, so later
      // changes to that object are visible through this message.
      timeout_ = value;
    }
  }

  /// <summary>
  /// <pre>
  /// (optional) period that ealapses after a lease is declared invalid (either expired or
  /// relonquished) before power is cut. An estop can specify a length of time past the invalid lease
  /// before cutting power. If the new lease does not have a overriding non-zero timeout, the last
  /// smallest cut_power_timeout will be used by the Frontend.
  /// </pre>
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Duration CutPowerTimeout {
    get { return cutPowerTimeout_; }
    set {
      // Same as Timeout: null clears it and the instance is stored as given, not copied.
      cutPowerTimeout_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // A non-EstopEndpoint argument becomes null through the as cast and so compares unequal.
    return Equals(other as EstopEndpoint);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(EstopEndpoint other) {
    // Null never equals an instance, and the same reference short-circuits to true before any
    // field is compared.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Role != other.Role) return false;
    if (Name != other.Name) return false;
    if (UniqueId != other.UniqueId) return false;
    // object.Equals treats two null Durations as equal and otherwise compares the Durations by
    // value.
    if (!object.Equals(Timeout, other.Timeout)) return false;
    if (!object.Equals(CutPowerTimeout, other.CutPowerTimeout)) return false;
    // Unknown fields also count: two messages with the same known fields but different preserved
    // unknown data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only non-default fields. Empty strings and null sub-messages add
    // nothing, which keeps the hash in step with Equals for default values.
    int hash = 1;
    if (Role.Length != 0) hash ^= Role.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (UniqueId.Length != 0) hash ^= UniqueId.GetHashCode();
    if (timeout_ != null) hash ^= Timeout.GetHashCode();
    if (cutPowerTimeout_ != null) hash ^= CutPowerTimeout.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Renders the message as JSON text for logging and debugging output.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Each tag is field number shifted left by 3, ORed with wire type 2 (length-delimited). For
    // example, field 1 gives 1<<3|2 = 10, and field 5 gives 5<<3|2 = 42. Fields at their default
    // are omitted.
    if (Role.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Role);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Name);
    }
    if (UniqueId.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(UniqueId);
    }
    // Only the null check decides, so a zero Duration is still written as a present, empty
    // sub-message.
    if (timeout_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(Timeout);
    }
    if (cutPowerTimeout_ != null) {
      output.WriteRawTag(42);
      output.WriteMessage(CutPowerTimeout);
    }
    // Preserved unknown data is appended after all known fields, so a parse-then-write round trip
    // keeps it.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must mirror WriteTo field for field. Every tag here is below 128 and fits in one varint
    // byte, hence the 1. ComputeStringSize counts the length prefix plus UTF-8 bytes, so Role
    // "abc" adds 1 + (1 + 3) = 5.
    int size = 0;
    if (Role.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Role);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (UniqueId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(UniqueId);
    }
    if (timeout_ != null) {
      // ComputeMessageSize includes the sub-message's own length prefix, matching what
      // WriteMessage emits.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Timeout);
    }
    if (cutPowerTimeout_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(CutPowerTimeout);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(EstopEndpoint other) {
    // Merging from null is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // Follows proto3 merge rules: only non-empty strings overwrite. An empty Role in other
    // therefore cannot clear a value already set here.
    if (other.Role.Length != 0) {
      Role = other.Role;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.UniqueId.Length != 0) {
      UniqueId = other.UniqueId;
    }
    // Sub-messages are merged field by field rather than replaced, allocating a Duration first
    // when this side has none. For example, seconds 5 merged with nanos 3 yields seconds 5 and
    // nanos 3.
    if (other.timeout_ != null) {
      if (timeout_ == null) {
        Timeout = new global::Google.Protobuf.WellKnownTypes.Duration();
      }
      Timeout.MergeFrom(other.Timeout);
    }
    if (other.cutPowerTimeout_ != null) {
      if (cutPowerTimeout_ == null) {
        CutPowerTimeout = new global::Google.Protobuf.WellKnownTypes.Duration();
      }
      CutPowerTimeout.MergeFrom(other.CutPowerTimeout);
    }
    // Combines both unknown field sets so neither side's preserved data is lost.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length-limited message, which
    // ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag without a case goes here, including a known field number sent with another
          // wire type. For example, tag 8 (field 1 as a varint) does not match case 10 and is kept
          // as unknown data.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // If field 1 appears more than once in the input, the last occurrence wins.
          Role = input.ReadString();
          break;
        }
        case 18: {
          Name = input.ReadString();
          break;
        }
        case 26: {
          UniqueId = input.ReadString();
          break;
        }
        case 34: {
          // A repeated field 4 merges into the existing Duration instead of replacing it, matching
          // MergeFrom(EstopEndpoint).
          if (timeout_ == null) {
            Timeout = new global::Google.Protobuf.WellKnownTypes.Duration();
          }
          input.ReadMessage(Timeout);
          break;
        }
        case 42: {
          if (cutPowerTimeout_ == null) {
            CutPowerTimeout = new global::Google.Protobuf.WellKnownTypes.Duration();
          }
          // ReadMessage reads the length prefix and limits the nested parse to those bytes before
          // filling CutPowerTimeout.
          input.ReadMessage(CutPowerTimeout);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
