/*
 * Defines the reflection holder for one protocol buffer schema, and the MobilityParams message,
 * which carries twelve optional movement settings: five nested messages, two enums and five
 * booleans. RobotCommandReflection builds a file descriptor once, in its static constructor, from
 * an embedded serialized schema and three dependency descriptors, and MobilityParams.Descriptor
 * reads message type 0 from it. Data enters a MobilityParams through property setters, MergeFrom
 * of another instance, or MergeFrom of a CodedInputStream, and leaves through WriteTo, whose byte
 * count CalculateSize must predict exactly. A field holding its default value (null, false, or the
 * Unknown enum member) counts as absent in WriteTo, CalculateSize, GetHashCode and MergeFrom
 * alike, and tags the parser does not recognize are kept in an unknown-field set that is written
 * back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.Spot {

  /// <summary>Holder for reflection information generated from elraria/api/spot/robot_command.proto</summary>
  public static class RobotCommandReflection {
    #region Descriptor
    /// <summary>
    /// Assigned once by the static constructor. The runtime runs that constructor before any member
    /// of this class is used, so readers of Descriptor never see null.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Shared entry point for reflection: the message classes index into its MessageTypes list to
    /// get their own descriptors.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    #endregion
    #region Static constructor
    /// <summary>
    /// Decodes the embedded schema bytes and links them to their dependencies before any message
    /// type can ask for its descriptor.
    /// </summary>
    static RobotCommandReflection() {
      // The joined Base64 text is a serialized schema description; it is decoded to raw bytes and
      // is not interpreted here beyond being passed to the descriptor builder.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiNib3NkeW4vYXBpL3Nwb3Qvcm9ib3RfY29tbWFuZC5wcm90bxIPYm9zZHlu",
            "LmFwaS5zcG90Ghlib3NkeW4vYXBpL2dlb21ldHJ5LnByb3RvGhtib3NkeW4v",
            "YXBpL3RyYWplY3RvcnkucHJvdG8aHmdvb2dsZS9wcm90b2J1Zi93cmFwcGVy",
            "cy5wcm90byLWBAoOTW9iaWxpdHlQYXJhbXMSLwoJdmVsX2xpbWl0GAEgASgL",
            "MhwuYm9zZHluLmFwaS5TRTJWZWxvY2l0eUxpbWl0EjgKDGJvZHlfY29udHJv",
            "bBgCIAEoCzIiLmJvc2R5bi5hcGkuc3BvdC5Cb2R5Q29udHJvbFBhcmFtcxI4",
            "Cg9sb2NvbW90aW9uX2hpbnQYAyABKA4yHy5ib3NkeW4uYXBpLnNwb3QuTG9j",
            "b21vdGlvbkhpbnQSEgoKc3RhaXJfaGludBgEIAEoCBIhChlhbGxvd19kZWdy",
            "YWRlZF9wZXJjZXB0aW9uGAUgASgIEjgKD29ic3RhY2xlX3BhcmFtcxgGIAEo",
            "CzIfLmJvc2R5bi5hcGkuc3BvdC5PYnN0YWNsZVBhcmFtcxIyCgxzd2luZ19o",
            "ZWlnaHQYByABKA4yHC5ib3NkeW4uYXBpLnNwb3QuU3dpbmdIZWlnaHQSNgoO",
            "dGVycmFpbl9wYXJhbXMYCCABKAsyHi5ib3NkeW4uYXBpLnNwb3QuVGVycmFp",
            "blBhcmFtcxIeChZkaXNhbGxvd19zdGFpcl90cmFja2VyGAkgASgIEkcKFWV4",
            "dGVybmFsX2ZvcmNlX3BhcmFtcxgKIAEoCzIoLmJvc2R5bi5hcGkuc3BvdC5C",
            "b2R5RXh0ZXJuYWxGb3JjZVBhcmFtcxIqCiJkaXNhbGxvd19ub25fc3RhaXJz",
            "X3BpdGNoX2xpbWl0aW5nGAsgASgIEicKH2Rpc2FibGVfbmVhcm1hcF9jbGlm",
            "Zl9hdm9pZGFuY2UYDCABKAhKBAgNEA4iiwIKEUJvZHlDb250cm9sUGFyYW1z",
            "EjsKGGJhc2Vfb2Zmc2V0X3J0X2Zvb3RwcmludBgBIAEoCzIZLmJvc2R5bi5h",
            "cGkuU0UzVHJhamVjdG9yeRJMChByb3RhdGlvbl9zZXR0aW5nGAIgASgOMjIu",
            "Ym9zZHluLmFwaS5zcG90LkJvZHlDb250cm9sUGFyYW1zLlJvdGF0aW9uU2V0",
            "dGluZyJrCg9Sb3RhdGlvblNldHRpbmcSHAoYUk9UQVRJT05fU0VUVElOR19V",
            "TktOT1dOEAASGwoXUk9UQVRJT05fU0VUVElOR19PRkZTRVQQARIdChlST1RB",
            "VElPTl9TRVRUSU5HX0FCU09MVVRFEAIiowIKDk9ic3RhY2xlUGFyYW1zEi4K",
            "JmRpc2FibGVfdmlzaW9uX2Zvb3Rfb2JzdGFjbGVfYXZvaWRhbmNlGAEgASgI",
            "EjAKKGRpc2FibGVfdmlzaW9uX2Zvb3RfY29uc3RyYWludF9hdm9pZGFuY2UY",
            "AiABKAgSLgomZGlzYWJsZV92aXNpb25fYm9keV9vYnN0YWNsZV9hdm9pZGFu",
            "Y2UYAyABKAgSIgoab2JzdGFjbGVfYXZvaWRhbmNlX3BhZGRpbmcYBCABKAES",
            "MAooZGlzYWJsZV92aXNpb25fZm9vdF9vYnN0YWNsZV9ib2R5X2Fzc2lzdBgF",
            "IAEoCBIpCiFkaXNhYmxlX3Zpc2lvbl9uZWdhdGl2ZV9vYnN0YWNsZXMYBiAB",
            "KAgiygIKDVRlcnJhaW5QYXJhbXMSNAoOZ3JvdW5kX211X2hpbnQYAiABKAsy",
            "HC5nb29nbGUucHJvdG9idWYuRG91YmxlVmFsdWUSHwoTZW5hYmxlX2dyYXRl",
            "ZF9mbG9vchgDIAEoCEICGAESTwoUZ3JhdGVkX3N1cmZhY2VzX21vZGUYBCAB",
            "KA4yMS5ib3NkeW4uYXBpLnNwb3QuVGVycmFpblBhcmFtcy5HcmF0ZWRTdXJm",
            "YWNlc01vZGUikAEKEkdyYXRlZFN1cmZhY2VzTW9kZRIgChxHUkFURURfU1VS",
            "RkFDRVNfTU9ERV9VTktOT1dOEAASHAoYR1JBVEVEX1NVUkZBQ0VTX01PREVf",
            "T0ZGEAESGwoXR1JBVEVEX1NVUkZBQ0VTX01PREVfT04QAhIdChlHUkFURURf",
            "U1VSRkFDRVNfTU9ERV9BVVRPEAMivgIKF0JvZHlFeHRlcm5hbEZvcmNlUGFy",
            "YW1zEmEKGGV4dGVybmFsX2ZvcmNlX2luZGljYXRvchgBIAEoDjI/LmJvc2R5",
            "bi5hcGkuc3BvdC5Cb2R5RXh0ZXJuYWxGb3JjZVBhcmFtcy5FeHRlcm5hbEZv",
            "cmNlSW5kaWNhdG9yEhIKCmZyYW1lX25hbWUYBCABKAkSMQoXZXh0ZXJuYWxf",
            "Zm9yY2Vfb3ZlcnJpZGUYAyABKAsyEC5ib3NkeW4uYXBpLlZlYzMicwoWRXh0",
            "ZXJuYWxGb3JjZUluZGljYXRvchIXChNFWFRFUk5BTF9GT1JDRV9OT05FEAAS",
            "HwobRVhURVJOQUxfRk9SQ0VfVVNFX0VTVElNQVRFEAESHwobRVhURVJOQUxf",
            "Rk9SQ0VfVVNFX09WRVJSSURFEAJKBAgCEAMq/wEKDkxvY29tb3Rpb25IaW50",
            "EhAKDEhJTlRfVU5LTk9XThAAEg0KCUhJTlRfQVVUTxABEg0KCUhJTlRfVFJP",
            "VBACEhoKFkhJTlRfU1BFRURfU0VMRUNUX1RST1QQAxIOCgpISU5UX0NSQVdM",
            "EAQSGwoXSElOVF9TUEVFRF9TRUxFQ1RfQ1JBV0wQChIOCgpISU5UX0FNQkxF",
            "EAUSGwoXSElOVF9TUEVFRF9TRUxFQ1RfQU1CTEUQBhIMCghISU5UX0pPRxAH",
            "EgwKCEhJTlRfSE9QEAgSEgoOSElOVF9BVVRPX1RST1QQAxITCg9ISU5UX0FV",
            "VE9fQU1CTEUQBhoCEAEqbQoLU3dpbmdIZWlnaHQSGAoUU1dJTkdfSEVJR0hU",
            "X1VOS05PV04QABIUChBTV0lOR19IRUlHSFRfTE9XEAESFwoTU1dJTkdfSEVJ",
            "R0hUX01FRElVTRACEhUKEVNXSU5HX0hFSUdIVF9ISUdIEANCE0IRUm9ib3RD",
            "b21tYW5kUHJvdG9iBnByb3RvMw=="));
      // Builds the file descriptor from the decoded bytes and the geometry, trajectory and wrapper
      // dependency descriptors, in the listed order. It then registers CLR types: first the two
      // top-level enums, then five message types, each with its parser, its property names and any
      // nested enum type.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.GeometryReflection.Descriptor, global::Elraria.Api.TrajectoryReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new global::System.Type[] {typeof(global::Elraria.Api.Spot.LocomotionHint), typeof(global::Elraria.Api.Spot.SwingHeight), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.MobilityParams), global::Elraria.Api.Spot.MobilityParams.Parser, new[]{ "VelLimit", "BodyControl", "LocomotionHint", "StairHint", "AllowDegradedPerception", "ObstacleParams", "SwingHeight", "TerrainParams", "DisallowStairTracker", "ExternalForceParams", "DisallowNonStairsPitchLimiting", "DisableNearmapCliffAvoidance" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.BodyControlParams), global::Elraria.Api.Spot.BodyControlParams.Parser, new[]{ "BaseOffsetRtFootprint", "RotationSetting" }, null, new[]{ typeof(global::Elraria.Api.Spot.BodyControlParams.Types.RotationSetting) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.ObstacleParams), global::Elraria.Api.Spot.ObstacleParams.Parser, new[]{ "DisableVisionFootObstacleAvoidance", "DisableVisionFootConstraintAvoidance", "DisableVisionBodyObstacleAvoidance", "ObstacleAvoidancePadding", "DisableVisionFootObstacleBodyAssist", "DisableVisionNegativeObstacles" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.TerrainParams), global::Elraria.Api.Spot.TerrainParams.Parser, new[]{ "GroundMuHint", "EnableGratedFloor", "GratedSurfacesMode" }, null, new[]{ typeof(global::Elraria.Api.Spot.TerrainParams.Types.GratedSurfacesMode) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.BodyExternalForceParams), global::Elraria.Api.Spot.BodyExternalForceParams.Parser, new[]{ "ExternalForceIndicator", "FrameName", "ExternalForceOverride" }, null, new[]{ typeof(global::Elraria.Api.Spot.BodyExternalForceParams.Types.ExternalForceIndicator) }, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  /// <summary>
  /// Mutable message with twelve optional fields. Each field is written only when it differs from
  /// its default, so a freshly constructed instance serializes to zero bytes, unless unknown fields
  /// are present.
  /// </summary>
  public sealed class MobilityParams : pb::IMessage<MobilityParams> {
    /// <summary>
    /// The factory hands the parser a new empty instance, which it then fills through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<MobilityParams> _parser = new pb::MessageParser<MobilityParams>(() => new MobilityParams());
    /// <summary>
    /// Stays null until parsing or merging meets a field this class does not recognize. Each method
    /// that uses it checks for null before touching it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MobilityParams> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // MobilityParams is message type 0 of the file descriptor, so this index depends on the
      // message order in the embedded schema.
      get { return global::Elraria.Api.Spot.RobotCommandReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface implementation, so code holding an IMessage reaches the same static
      // descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MobilityParams() {
    }

    /// <summary>
    /// Deep copy: nested messages are cloned, so later edits to the copy's sub-messages leave other
    /// untouched. Enums and booleans are value types and are copied directly.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MobilityParams(MobilityParams other) : this() {
      velLimit_ = other.velLimit_ != null ? other.velLimit_.Clone() : null;
      bodyControl_ = other.bodyControl_ != null ? other.bodyControl_.Clone() : null;
      locomotionHint_ = other.locomotionHint_;
      stairHint_ = other.stairHint_;
      allowDegradedPerception_ = other.allowDegradedPerception_;
      obstacleParams_ = other.obstacleParams_ != null ? other.obstacleParams_.Clone() : null;
      swingHeight_ = other.swingHeight_;
      terrainParams_ = other.terrainParams_ != null ? other.terrainParams_.Clone() : null;
      disallowStairTracker_ = other.disallowStairTracker_;
      externalForceParams_ = other.externalForceParams_ != null ? other.externalForceParams_.Clone() : null;
      disallowNonStairsPitchLimiting_ = other.disallowNonStairsPitchLimiting_;
      disableNearmapCliffAvoidance_ = other.disableNearmapCliffAvoidance_;
      // Unknown fields are copied as well, so the clone keeps data this class does not recognize.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MobilityParams Clone() {
      // Relies on the copy constructor, so the clone shares no nested message instances with this
      // object.
      return new MobilityParams(this);
    }

    /// <summary>Field number for the "vel_limit" field.</summary>
    public const int VelLimitFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent. WriteTo skips it, and MergeFrom creates an instance only
    /// when the source has one.
    /// </summary>
    private global::Elraria.Api.SE2VelocityLimit velLimit_;

    /// <summary>Field number for the "body_control" field.</summary>
    public const int BodyControlFieldNumber = 2;
    private global::Elraria.Api.Spot.BodyControlParams bodyControl_;

    /// <summary>Field number for the "locomotion_hint" field.</summary>
    public const int LocomotionHintFieldNumber = 3;
    /// <summary>
    /// HintUnknown is the absent value for this field: it is never written, never hashed, and never
    /// copied over a set value by MergeFrom.
    /// </summary>
    private global::Elraria.Api.Spot.LocomotionHint locomotionHint_ = global::Elraria.Api.Spot.LocomotionHint.HintUnknown;

    /// <summary>Field number for the "stair_hint" field.</summary>
    public const int StairHintFieldNumber = 4;
    /// <summary>
    /// False is the absent value for each boolean field, so a false flag takes no bytes on the
    /// wire.
    /// </summary>
    private bool stairHint_;

    /// <summary>Field number for the "allow_degraded_perception" field.</summary>
    public const int AllowDegradedPerceptionFieldNumber = 5;
    private bool allowDegradedPerception_;

    /// <summary>Field number for the "obstacle_params" field.</summary>
    public const int ObstacleParamsFieldNumber = 6;
    private global::Elraria.Api.Spot.ObstacleParams obstacleParams_;

    /// <summary>Field number for the "swing_height" field.</summary>
    public const int SwingHeightFieldNumber = 7;
    /// <summary>
    /// SwingHeight.Unknown plays the same absent role as HintUnknown for the locomotion hint.
    /// </summary>
    private global::Elraria.Api.Spot.SwingHeight swingHeight_ = global::Elraria.Api.Spot.SwingHeight.Unknown;

    /// <summary>Field number for the "terrain_params" field.</summary>
    public const int TerrainParamsFieldNumber = 8;
    private global::Elraria.Api.Spot.TerrainParams terrainParams_;

    /// <summary>Field number for the "disallow_stair_tracker" field.</summary>
    public const int DisallowStairTrackerFieldNumber = 9;
    private bool disallowStairTracker_;

    /// <summary>Field number for the "external_force_params" field.</summary>
    public const int ExternalForceParamsFieldNumber = 10;
    private global::Elraria.Api.Spot.BodyExternalForceParams externalForceParams_;

    /// <summary>Field number for the "disallow_non_stairs_pitch_limiting" field.</summary>
    public const int DisallowNonStairsPitchLimitingFieldNumber = 11;
    private bool disallowNonStairsPitchLimiting_;

    /// <summary>Field number for the "disable_nearmap_cliff_avoidance" field.</summary>
    public const int DisableNearmapCliffAvoidanceFieldNumber = 12;
    private bool disableNearmapCliffAvoidance_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.SE2VelocityLimit VelLimit {
      get { return velLimit_; }
      set {
        // No null check: assigning null clears the field, and WriteTo then omits it.
        velLimit_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.BodyControlParams BodyControl {
      get { return bodyControl_; }
      set {
        bodyControl_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.LocomotionHint LocomotionHint {
      get { return locomotionHint_; }
      set {
        // Any integer cast to the enum is accepted and stored. WriteTo sends it unless it equals
        // HintUnknown.
        locomotionHint_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool StairHint {
      get { return stairHint_; }
      set {
        stairHint_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool AllowDegradedPerception {
      get { return allowDegradedPerception_; }
      set {
        allowDegradedPerception_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.ObstacleParams ObstacleParams {
      get { return obstacleParams_; }
      set {
        obstacleParams_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.SwingHeight SwingHeight {
      get { return swingHeight_; }
      set {
        swingHeight_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.TerrainParams TerrainParams {
      get { return terrainParams_; }
      set {
        terrainParams_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool DisallowStairTracker {
      get { return disallowStairTracker_; }
      set {
        disallowStairTracker_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.BodyExternalForceParams ExternalForceParams {
      get { return externalForceParams_; }
      set {
        externalForceParams_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool DisallowNonStairsPitchLimiting {
      get { return disallowNonStairsPitchLimiting_; }
      set {
        disallowNonStairsPitchLimiting_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool DisableNearmapCliffAvoidance {
      get { return disableNearmapCliffAvoidance_; }
      set {
        disableNearmapCliffAvoidance_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns any object that is not a MobilityParams into null, which the typed
      // overload answers with false.
      return Equals(other as MobilityParams);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MobilityParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals returns true when both sides are null and false when only one is. Otherwise
      // it calls the nested message's own Equals, so the comparison is by value.
      if (!object.Equals(VelLimit, other.VelLimit)) return false;
      if (!object.Equals(BodyControl, other.BodyControl)) return false;
      if (LocomotionHint != other.LocomotionHint) return false;
      if (StairHint != other.StairHint) return false;
      if (AllowDegradedPerception != other.AllowDegradedPerception) return false;
      if (!object.Equals(ObstacleParams, other.ObstacleParams)) return false;
      if (SwingHeight != other.SwingHeight) return false;
      if (!object.Equals(TerrainParams, other.TerrainParams)) return false;
      if (DisallowStairTracker != other.DisallowStairTracker) return false;
      if (!object.Equals(ExternalForceParams, other.ExternalForceParams)) return false;
      if (DisallowNonStairsPitchLimiting != other.DisallowNonStairsPitchLimiting) return false;
      if (DisableNearmapCliffAvoidance != other.DisableNearmapCliffAvoidance) return false;
      // Unknown fields count too: two instances with equal known fields but different unrecognized
      // data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field, skipping the same defaults
      // that Equals treats as absent. That keeps equal messages on equal hashes.
      int hash = 1;
      if (velLimit_ != null) hash ^= VelLimit.GetHashCode();
      if (bodyControl_ != null) hash ^= BodyControl.GetHashCode();
      if (LocomotionHint != global::Elraria.Api.Spot.LocomotionHint.HintUnknown) hash ^= LocomotionHint.GetHashCode();
      if (StairHint != false) hash ^= StairHint.GetHashCode();
      if (AllowDegradedPerception != false) hash ^= AllowDegradedPerception.GetHashCode();
      if (obstacleParams_ != null) hash ^= ObstacleParams.GetHashCode();
      if (SwingHeight != global::Elraria.Api.Spot.SwingHeight.Unknown) hash ^= SwingHeight.GetHashCode();
      if (terrainParams_ != null) hash ^= TerrainParams.GetHashCode();
      if (DisallowStairTracker != false) hash ^= DisallowStairTracker.GetHashCode();
      if (externalForceParams_ != null) hash ^= ExternalForceParams.GetHashCode();
      if (DisallowNonStairsPitchLimiting != false) hash ^= DisallowNonStairsPitchLimiting.GetHashCode();
      if (DisableNearmapCliffAvoidance != false) hash ^= DisableNearmapCliffAvoidance.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text for debugging output, not the binary wire form written by WriteTo.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (velLimit_ != null) {
        output.WriteRawTag(10);
        // WriteMessage writes a length prefix before the nested bytes, which is why CalculateSize
        // adds ComputeMessageSize and not the raw body size.
        output.WriteMessage(VelLimit);
      }
      if (bodyControl_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(BodyControl);
      }
      if (LocomotionHint != global::Elraria.Api.Spot.LocomotionHint.HintUnknown) {
        output.WriteRawTag(24);
        // The enum goes out as its integer value in varint form, so values outside the named
        // members are still written.
        output.WriteEnum((int) LocomotionHint);
      }
      if (StairHint != false) {
        output.WriteRawTag(32);
        output.WriteBool(StairHint);
      }
      if (AllowDegradedPerception != false) {
        output.WriteRawTag(40);
        output.WriteBool(AllowDegradedPerception);
      }
      if (obstacleParams_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(ObstacleParams);
      }
      if (SwingHeight != global::Elraria.Api.Spot.SwingHeight.Unknown) {
        output.WriteRawTag(56);
        output.WriteEnum((int) SwingHeight);
      }
      if (terrainParams_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(TerrainParams);
      }
      if (DisallowStairTracker != false) {
        output.WriteRawTag(72);
        output.WriteBool(DisallowStairTracker);
      }
      if (externalForceParams_ != null) {
        // 82 = 10<<3 | 2: external_force_params is field 10, length-delimited.
        output.WriteRawTag(82);
        output.WriteMessage(ExternalForceParams);
      }
      if (DisallowNonStairsPitchLimiting != false) {
        output.WriteRawTag(88);
        output.WriteBool(DisallowNonStairsPitchLimiting);
      }
      if (DisableNearmapCliffAvoidance != false) {
        output.WriteRawTag(96);
        output.WriteBool(DisableNearmapCliffAvoidance);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after all known fields, so data read from a stream is
        // written back even though this class cannot interpret it.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (velLimit_ != null) {
        // ComputeMessageSize covers both the nested message body and its length prefix; the extra
        // 1 is the tag.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(VelLimit);
      }
      if (bodyControl_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BodyControl);
      }
      if (LocomotionHint != global::Elraria.Api.Spot.LocomotionHint.HintUnknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) LocomotionHint);
      }
      if (StairHint != false) {
        // Tag byte 32 plus one varint byte for true; false is skipped entirely.
        size += 1 + 1;
      }
      if (AllowDegradedPerception != false) {
        size += 1 + 1;
      }
      if (obstacleParams_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ObstacleParams);
      }
      if (SwingHeight != global::Elraria.Api.Spot.SwingHeight.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SwingHeight);
      }
      if (terrainParams_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TerrainParams);
      }
      if (DisallowStairTracker != false) {
        size += 1 + 1;
      }
      if (externalForceParams_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ExternalForceParams);
      }
      if (DisallowNonStairsPitchLimiting != false) {
        size += 1 + 1;
      }
      if (DisableNearmapCliffAvoidance != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MobilityParams other) {
      if (other == null) {
        return;
      }
      if (other.velLimit_ != null) {
        if (velLimit_ == null) {
          // An empty instance is created first and then merged into, so this object never shares
          // the source's nested message.
          VelLimit = new global::Elraria.Api.SE2VelocityLimit();
        }
        VelLimit.MergeFrom(other.VelLimit);
      }
      if (other.bodyControl_ != null) {
        if (bodyControl_ == null) {
          BodyControl = new global::Elraria.Api.Spot.BodyControlParams();
        }
        BodyControl.MergeFrom(other.BodyControl);
      }
      if (other.LocomotionHint != global::Elraria.Api.Spot.LocomotionHint.HintUnknown) {
        LocomotionHint = other.LocomotionHint;
      }
      if (other.StairHint != false) {
        StairHint = other.StairHint;
      }
      if (other.AllowDegradedPerception != false) {
        AllowDegradedPerception = other.AllowDegradedPerception;
      }
      if (other.obstacleParams_ != null) {
        if (obstacleParams_ == null) {
          ObstacleParams = new global::Elraria.Api.Spot.ObstacleParams();
        }
        ObstacleParams.MergeFrom(other.ObstacleParams);
      }
      if (other.SwingHeight != global::Elraria.Api.Spot.SwingHeight.Unknown) {
        SwingHeight = other.SwingHeight;
      }
      if (other.terrainParams_ != null) {
        if (terrainParams_ == null) {
          TerrainParams = new global::Elraria.Api.Spot.TerrainParams();
        }
        TerrainParams.MergeFrom(other.TerrainParams);
      }
      if (other.DisallowStairTracker != false) {
        DisallowStairTracker = other.DisallowStairTracker;
      }
      if (other.externalForceParams_ != null) {
        if (externalForceParams_ == null) {
          ExternalForceParams = new global::Elraria.Api.Spot.BodyExternalForceParams();
        }
        ExternalForceParams.MergeFrom(other.ExternalForceParams);
      }
      if (other.DisallowNonStairsPitchLimiting != false) {
        DisallowNonStairsPitchLimiting = other.DisallowNonStairsPitchLimiting;
      }
      if (other.DisableNearmapCliffAvoidance != false) {
        DisableNearmapCliffAvoidance = other.DisableNearmapCliffAvoidance;
      }
      // Combines both unknown-field sets so nothing unrecognized from either instance is dropped.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag without a case ends up here, including a known field number sent with a
            // different wire type. For example, vel_limit sent as a varint carries tag 8, not 10,
            // so it is stored as unknown data.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A second occurrence of the field merges into the existing instance rather than
            // replacing it, matching the nested-message rule in MergeFrom of another instance.
            if (velLimit_ == null) {
              VelLimit = new global::Elraria.Api.SE2VelocityLimit();
            }
            input.ReadMessage(VelLimit);
            break;
          }
          case 18: {
            if (bodyControl_ == null) {
              BodyControl = new global::Elraria.Api.Spot.BodyControlParams();
            }
            input.ReadMessage(BodyControl);
            break;
          }
          case 24: {
            // The integer read is cast without a range check, so a number that matches no named
            // member is kept and later written back unchanged.
            LocomotionHint = (global::Elraria.Api.Spot.LocomotionHint) input.ReadEnum();
            break;
          }
          case 32: {
            // For scalar fields a repeated tag simply overwrites, so the last value in the stream
            // wins.
            StairHint = input.ReadBool();
            break;
          }
          case 40: {
            AllowDegradedPerception = input.ReadBool();
            break;
          }
          case 50: {
            if (obstacleParams_ == null) {
              ObstacleParams = new global::Elraria.Api.Spot.ObstacleParams();
            }
            input.ReadMessage(ObstacleParams);
            break;
          }
          case 56: {
            SwingHeight = (global::Elraria.Api.Spot.SwingHeight) input.ReadEnum();
            break;
          }
          case 66: {
            if (terrainParams_ == null) {
              TerrainParams = new global::Elraria.Api.Spot.TerrainParams();
            }
            input.ReadMessage(TerrainParams);
            break;
          }
          case 72: {
            DisallowStairTracker = input.ReadBool();
            break;
          }
          case 82: {
            // 82 selects external_force_params. As with the other nested messages, the instance is
            // created only when it is absent.
            if (externalForceParams_ == null) {
              ExternalForceParams = new global::Elraria.Api.Spot.BodyExternalForceParams();
            }
            input.ReadMessage(ExternalForceParams);
            break;
          }
          case 88: {
            DisallowNonStairsPitchLimiting = input.ReadBool();
            break;
          }
          case 96: {
            // 96 = 12<<3 | 0: field 12 as a varint, read as a boolean.
            DisableNearmapCliffAvoidance = input.ReadBool();
            break;
          }
        }
      }
    }
  }
  #endregion
}

#endregion
