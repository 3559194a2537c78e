#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.Spot {
  #region Messages
  /// <summary>
  /// Carries an optional nested SE3Trajectory in field 1 and a RotationSetting enum in field 2; a
  /// null trajectory and an Unknown rotation both count as unset and cost no bytes.
  /// </summary>
  public sealed class BodyControlParams : pb::IMessage<BodyControlParams>
  {
    /// <summary>
    /// The factory builds an empty instance that the parser then merges input into, so parsing
    /// follows the rules of MergeFrom(CodedInputStream) below.
    /// </summary>
    private static readonly pb::MessageParser<BodyControlParams> _parser = new pb::MessageParser<BodyControlParams>(() => new BodyControlParams());
    /// <summary>
    /// Holds fields read under tags this class has no case for; it is cloned, compared, hashed,
    /// sized and written along with the known fields, so they survive a read and write round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<BodyControlParams> Parser { get { return _parser; } }
    public static pbr::MessageDescriptor Descriptor {
      // Position 1 in the reflection descriptor's message list; reflection and JSON formatting
      // rely on this index pointing at the matching message type.
      get { return global::Elraria.Api.Spot.RobotCommandReflection.Descriptor.MessageTypes[1]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public BodyControlParams() {
    }

    public BodyControlParams(BodyControlParams other) : this() {
      // The trajectory is cloned rather than shared, so later edits to one copy's trajectory don't
      // reach the other; the enum is a value and is assigned directly.
      baseOffsetRtFootprint_ = other.baseOffsetRtFootprint_ != null ? other.baseOffsetRtFootprint_.Clone() : null;
      rotationSetting_ = other.rotationSetting_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public BodyControlParams Clone() {
      return new BodyControlParams(this);
    }

    /// <summary>Field number for the "base_offset_rt_footprint" field.</summary>
    public const int BaseOffsetRtFootprintFieldNumber = 1;
    private global::Elraria.Api.SE3Trajectory baseOffsetRtFootprint_;
    public global::Elraria.Api.SE3Trajectory BaseOffsetRtFootprint {
      get { return baseOffsetRtFootprint_; }
      set {
        baseOffsetRtFootprint_ = value;
      }
    }

    /// <summary>Field number for the "rotation_setting" field.</summary>
    public const int RotationSettingFieldNumber = 2;
    /// <summary>
    /// Starts at Unknown, the zero value, which every method here treats as not set.
    /// </summary>
    private global::Elraria.Api.Spot.BodyControlParams.Types.RotationSetting rotationSetting_ = global::Elraria.Api.Spot.BodyControlParams.Types.RotationSetting.Unknown;
    public global::Elraria.Api.Spot.BodyControlParams.Types.RotationSetting RotationSetting {
      get { return rotationSetting_; }
      set {
        rotationSetting_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as BodyControlParams);
    }

    public bool Equals(BodyControlParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals counts two nulls as equal and otherwise defers to the trajectory's own
      // Equals, so two messages that both lack a trajectory pass this check.
      if (!object.Equals(BaseOffsetRtFootprint, other.BaseOffsetRtFootprint)) return false;
      if (RotationSetting != other.RotationSetting) return false;
      // Unknown fields take part too, so two messages that differ only in fields this class cannot
      // read are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each set field, so an empty message hashes to 1; equal
      // messages hash alike, while different ones may collide and are told apart by Equals.
      int hash = 1;
      if (baseOffsetRtFootprint_ != null) hash ^= BaseOffsetRtFootprint.GetHashCode();
      if (RotationSetting != global::Elraria.Api.Spot.BodyControlParams.Types.RotationSetting.Unknown) hash ^= RotationSetting.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (baseOffsetRtFootprint_ != null) {
        // Raw tag 10 is field 1 shifted left three bits (8) plus wire type 2 for length-delimited
        // data, so the trajectory follows as a length and then its bytes.
        output.WriteRawTag(10);
        output.WriteMessage(BaseOffsetRtFootprint);
      }
      if (RotationSetting != global::Elraria.Api.Spot.BodyControlParams.Types.RotationSetting.Unknown) {
        // Tag 16 is field 2 (16) plus wire type 0, a varint holding the enum's integer value.
        output.WriteRawTag(16);
        output.WriteEnum((int) RotationSetting);
      }
      if (_unknownFields != null) {
        // Unknown fields go out after the known ones, so fields this class cannot read reach the
        // next reader unchanged.
        _unknownFields.WriteTo(output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (baseOffsetRtFootprint_ != null) {
        // One tag byte plus ComputeMessageSize, which counts the length prefix and the
        // trajectory's own encoded size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BaseOffsetRtFootprint);
      }
      if (RotationSetting != global::Elraria.Api.Spot.BodyControlParams.Types.RotationSetting.Unknown) {
        // The enum is a varint: Offset (1) or Absolute (2) takes one byte, so either setting adds
        // 2 bytes in all.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RotationSetting);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(BodyControlParams other) {
      if (other == null) {
        return;
      }
      if (other.baseOffsetRtFootprint_ != null) {
        if (baseOffsetRtFootprint_ == null) {
          // An empty trajectory is created first so that the other one's fields have something to
          // merge into; an existing trajectory is merged field by field, not replaced.
          BaseOffsetRtFootprint = new global::Elraria.Api.SE3Trajectory();
        }
        BaseOffsetRtFootprint.MergeFrom(other.BaseOffsetRtFootprint);
      }
      // Unknown in other means unset and leaves this value alone, so a merge can never reset
      // RotationSetting back to Unknown.
      if (other.RotationSetting != global::Elraria.Api.Spot.BodyControlParams.Types.RotationSetting.Unknown) {
        RotationSetting = other.RotationSetting;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 once the input is used up, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not listed falls here, including a known field number arriving with a
            // different wire type, and it is kept rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (baseOffsetRtFootprint_ == null) {
              BaseOffsetRtFootprint = new global::Elraria.Api.SE3Trajectory();
            }
            // ReadMessage merges into the existing instance, so if field 1 occurs twice in the
            // input, the second occurrence merges onto the first.
            input.ReadMessage(BaseOffsetRtFootprint);
            break;
          }
          case 16: {
            // The integer is cast without a range check, so a number outside the named members,
            // such as 7, is stored as is and written back unchanged.
            RotationSetting = (global::Elraria.Api.Spot.BodyControlParams.Types.RotationSetting) input.ReadEnum();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the BodyControlParams message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Unknown = 0 is the default value, and the message methods treat it as not set, so only
      /// Offset and Absolute ever reach the wire.
      /// </summary>
      public enum RotationSetting {
        [pbr::OriginalName("ROTATION_SETTING_UNKNOWN")] Unknown = 0,
        [pbr::OriginalName("ROTATION_SETTING_OFFSET")] Offset = 1,
        [pbr::OriginalName("ROTATION_SETTING_ABSOLUTE")] Absolute = 2,
      }

    }
    #endregion

  }

  /// <summary>
  /// Five bool flags and one double in fields 1 to 6; all are scalars, so the copy constructor and
  /// MergeFrom are plain assignments.
  /// </summary>
  public sealed class ObstacleParams : pb::IMessage<ObstacleParams>
  {
    private static readonly pb::MessageParser<ObstacleParams> _parser = new pb::MessageParser<ObstacleParams>(() => new ObstacleParams());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ObstacleParams> Parser { get { return _parser; } }
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Elraria.Api.Spot.RobotCommandReflection.Descriptor.MessageTypes[2]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ObstacleParams() {
    }

    public ObstacleParams(ObstacleParams other) : this() {
      // Every known field is a value type, so the copy shares nothing with the original; only the
      // unknown field set needs a Clone call.
      disableVisionFootObstacleAvoidance_ = other.disableVisionFootObstacleAvoidance_;
      disableVisionFootConstraintAvoidance_ = other.disableVisionFootConstraintAvoidance_;
      disableVisionBodyObstacleAvoidance_ = other.disableVisionBodyObstacleAvoidance_;
      obstacleAvoidancePadding_ = other.obstacleAvoidancePadding_;
      disableVisionFootObstacleBodyAssist_ = other.disableVisionFootObstacleBodyAssist_;
      disableVisionNegativeObstacles_ = other.disableVisionNegativeObstacles_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ObstacleParams Clone() {
      return new ObstacleParams(this);
    }

    /// <summary>Field number for the "disable_vision_foot_obstacle_avoidance" field.</summary>
    public const int DisableVisionFootObstacleAvoidanceFieldNumber = 1;
    private bool disableVisionFootObstacleAvoidance_;
    public bool DisableVisionFootObstacleAvoidance {
      get { return disableVisionFootObstacleAvoidance_; }
      set {
        disableVisionFootObstacleAvoidance_ = value;
      }
    }

    /// <summary>Field number for the "disable_vision_foot_constraint_avoidance" field.</summary>
    public const int DisableVisionFootConstraintAvoidanceFieldNumber = 2;
    private bool disableVisionFootConstraintAvoidance_;
    public bool DisableVisionFootConstraintAvoidance {
      get { return disableVisionFootConstraintAvoidance_; }
      set {
        disableVisionFootConstraintAvoidance_ = value;
      }
    }

    /// <summary>Field number for the "disable_vision_body_obstacle_avoidance" field.</summary>
    public const int DisableVisionBodyObstacleAvoidanceFieldNumber = 3;
    private bool disableVisionBodyObstacleAvoidance_;
    public bool DisableVisionBodyObstacleAvoidance {
      get { return disableVisionBodyObstacleAvoidance_; }
      set {
        disableVisionBodyObstacleAvoidance_ = value;
      }
    }

    /// <summary>Field number for the "obstacle_avoidance_padding" field.</summary>
    public const int ObstacleAvoidancePaddingFieldNumber = 4;
    /// <summary>
    /// Zero means unset, so this field is only written, hashed or merged when it is nonzero.
    /// </summary>
    private double obstacleAvoidancePadding_;
    public double ObstacleAvoidancePadding {
      get { return obstacleAvoidancePadding_; }
      set {
        obstacleAvoidancePadding_ = value;
      }
    }

    /// <summary>Field number for the "disable_vision_foot_obstacle_body_assist" field.</summary>
    public const int DisableVisionFootObstacleBodyAssistFieldNumber = 5;
    private bool disableVisionFootObstacleBodyAssist_;
    public bool DisableVisionFootObstacleBodyAssist {
      get { return disableVisionFootObstacleBodyAssist_; }
      set {
        disableVisionFootObstacleBodyAssist_ = value;
      }
    }

    /// <summary>Field number for the "disable_vision_negative_obstacles" field.</summary>
    public const int DisableVisionNegativeObstaclesFieldNumber = 6;
    private bool disableVisionNegativeObstacles_;
    public bool DisableVisionNegativeObstacles {
      get { return disableVisionNegativeObstacles_; }
      set {
        disableVisionNegativeObstacles_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ObstacleParams);
    }

    public bool Equals(ObstacleParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (DisableVisionFootObstacleAvoidance != other.DisableVisionFootObstacleAvoidance) return false;
      if (DisableVisionFootConstraintAvoidance != other.DisableVisionFootConstraintAvoidance) return false;
      if (DisableVisionBodyObstacleAvoidance != other.DisableVisionBodyObstacleAvoidance) return false;
      // The bitwise comparison treats two NaNs with identical bits as equal, which == would not,
      // so a clone holding NaN still equals its original.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ObstacleAvoidancePadding, other.ObstacleAvoidancePadding)) return false;
      if (DisableVisionFootObstacleBodyAssist != other.DisableVisionFootObstacleBodyAssist) return false;
      if (DisableVisionNegativeObstacles != other.DisableVisionNegativeObstacles) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      // true.GetHashCode() is 1, so each true flag flips the low bit; with two flags true the hash
      // goes 1, 0, 1 and matches an all-false message, and Equals then separates them.
      if (DisableVisionFootObstacleAvoidance != false) hash ^= DisableVisionFootObstacleAvoidance.GetHashCode();
      if (DisableVisionFootConstraintAvoidance != false) hash ^= DisableVisionFootConstraintAvoidance.GetHashCode();
      if (DisableVisionBodyObstacleAvoidance != false) hash ^= DisableVisionBodyObstacleAvoidance.GetHashCode();
      // The same bitwise comparer as in Equals keeps the hash consistent with equality for NaN
      // values.
      if (ObstacleAvoidancePadding != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ObstacleAvoidancePadding);
      if (DisableVisionFootObstacleBodyAssist != false) hash ^= DisableVisionFootObstacleBodyAssist.GetHashCode();
      if (DisableVisionNegativeObstacles != false) hash ^= DisableVisionNegativeObstacles.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (DisableVisionFootObstacleAvoidance != false) {
        // Tags 8, 16, 24, 40 and 48 are fields 1, 2, 3, 5 and 6 times 8 with varint wire type 0; a
        // true bool is written as the single byte 1.
        output.WriteRawTag(8);
        output.WriteBool(DisableVisionFootObstacleAvoidance);
      }
      if (DisableVisionFootConstraintAvoidance != false) {
        output.WriteRawTag(16);
        output.WriteBool(DisableVisionFootConstraintAvoidance);
      }
      if (DisableVisionBodyObstacleAvoidance != false) {
        output.WriteRawTag(24);
        output.WriteBool(DisableVisionBodyObstacleAvoidance);
      }
      if (ObstacleAvoidancePadding != 0D) {
        // Tag 33 is field 4 (32) plus wire type 1, a fixed 64-bit value, so the double always
        // takes eight bytes after its tag.
        output.WriteRawTag(33);
        output.WriteDouble(ObstacleAvoidancePadding);
      }
      if (DisableVisionFootObstacleBodyAssist != false) {
        output.WriteRawTag(40);
        output.WriteBool(DisableVisionFootObstacleBodyAssist);
      }
      if (DisableVisionNegativeObstacles != false) {
        output.WriteRawTag(48);
        output.WriteBool(DisableVisionNegativeObstacles);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (DisableVisionFootObstacleAvoidance != false) {
        // One tag byte plus one value byte; with all six fields set the total is 5 × 2 + 9 = 19
        // bytes before unknown fields.
        size += 1 + 1;
      }
      if (DisableVisionFootConstraintAvoidance != false) {
        size += 1 + 1;
      }
      if (DisableVisionBodyObstacleAvoidance != false) {
        size += 1 + 1;
      }
      if (ObstacleAvoidancePadding != 0D) {
        size += 1 + 8;
      }
      if (DisableVisionFootObstacleBodyAssist != false) {
        size += 1 + 1;
      }
      if (DisableVisionNegativeObstacles != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(ObstacleParams other) {
      if (other == null) {
        return;
      }
      // Only true flags are copied, so merging cannot clear a flag that is already true on this
      // side.
      if (other.DisableVisionFootObstacleAvoidance != false) {
        DisableVisionFootObstacleAvoidance = other.DisableVisionFootObstacleAvoidance;
      }
      if (other.DisableVisionFootConstraintAvoidance != false) {
        DisableVisionFootConstraintAvoidance = other.DisableVisionFootConstraintAvoidance;
      }
      if (other.DisableVisionBodyObstacleAvoidance != false) {
        DisableVisionBodyObstacleAvoidance = other.DisableVisionBodyObstacleAvoidance;
      }
      // A nonzero padding from other overwrites this one; zero is treated as unset and leaves the
      // current value alone.
      if (other.ObstacleAvoidancePadding != 0D) {
        ObstacleAvoidancePadding = other.ObstacleAvoidancePadding;
      }
      if (other.DisableVisionFootObstacleBodyAssist != false) {
        DisableVisionFootObstacleBodyAssist = other.DisableVisionFootObstacleBodyAssist;
      }
      if (other.DisableVisionNegativeObstacles != false) {
        DisableVisionNegativeObstacles = other.DisableVisionNegativeObstacles;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            DisableVisionFootObstacleAvoidance = input.ReadBool();
            break;
          }
          case 16: {
            DisableVisionFootConstraintAvoidance = input.ReadBool();
            break;
          }
          case 24: {
            DisableVisionBodyObstacleAvoidance = input.ReadBool();
            break;
          }
          case 33: {
            // ReadDouble takes the eight little-endian bytes of the fixed 64-bit field.
            ObstacleAvoidancePadding = input.ReadDouble();
            break;
          }
          case 40: {
            DisableVisionFootObstacleBodyAssist = input.ReadBool();
            break;
          }
          case 48: {
            DisableVisionNegativeObstacles = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds an optional ground friction hint as a nullable double so that unset differs from 0.0, an
  /// obsolete grated-floor flag in field 3 and a GratedSurfacesMode enum in field 4.
  /// </summary>
  public sealed class TerrainParams : pb::IMessage<TerrainParams>
  {
    private static readonly pb::MessageParser<TerrainParams> _parser = new pb::MessageParser<TerrainParams>(() => new TerrainParams());
    /// <summary>
    /// Codec for field 2 as a wrapped double under tag 18 (field 2 times 8 plus wire type 2); the
    /// value travels inside a nested length-delimited message, which lets null stay distinct from
    /// 0.0.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_groundMuHint_codec = pb::FieldCodec.ForStructWrapper<double>(18);
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<TerrainParams> Parser { get { return _parser; } }
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Elraria.Api.Spot.RobotCommandReflection.Descriptor.MessageTypes[3]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public TerrainParams() {
    }

    public TerrainParams(TerrainParams other) : this() {
      // Assigned through the property; a double? is a value type, so the copy shares nothing with
      // the original.
      GroundMuHint = other.GroundMuHint;
      enableGratedFloor_ = other.enableGratedFloor_;
      gratedSurfacesMode_ = other.gratedSurfacesMode_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public TerrainParams Clone() {
      return new TerrainParams(this);
    }

    /// <summary>Field number for the "ground_mu_hint" field.</summary>
    public const int GroundMuHintFieldNumber = 2;
    /// <summary>
    /// null means no hint was given; a set 0.0 counts as present, unlike the plain double padding
    /// in ObstacleParams.
    /// </summary>
    private double? groundMuHint_;
    public double? GroundMuHint {
      get { return groundMuHint_; }
      set {
        groundMuHint_ = value;
      }
    }

    /// <summary>Field number for the "enable_grated_floor" field.</summary>
    public const int EnableGratedFloorFieldNumber = 3;
    private bool enableGratedFloor_;
    /// <summary>
    /// Marked obsolete, yet Equals, hashing, sizing, writing and merging all still handle field 3,
    /// so values set through it still travel.
    /// </summary>
    [global::System.ObsoleteAttribute]
    public bool EnableGratedFloor {
      get { return enableGratedFloor_; }
      set {
        enableGratedFloor_ = value;
      }
    }

    /// <summary>Field number for the "grated_surfaces_mode" field.</summary>
    public const int GratedSurfacesModeFieldNumber = 4;
    private global::Elraria.Api.Spot.TerrainParams.Types.GratedSurfacesMode gratedSurfacesMode_ = global::Elraria.Api.Spot.TerrainParams.Types.GratedSurfacesMode.Unknown;
    public global::Elraria.Api.Spot.TerrainParams.Types.GratedSurfacesMode GratedSurfacesMode {
      get { return gratedSurfacesMode_; }
      set {
        gratedSurfacesMode_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as TerrainParams);
    }

    public bool Equals(TerrainParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The nullable bitwise comparer counts two nulls as equal and null against 0.0 as unequal.
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(GroundMuHint, other.GroundMuHint)) return false;
      if (EnableGratedFloor != other.EnableGratedFloor) return false;
      if (GratedSurfacesMode != other.GratedSurfacesMode) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      // The check is on null, not zero, so a set 0.0 still adds to the hash while an absent hint
      // adds nothing.
      if (groundMuHint_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(GroundMuHint);
      if (EnableGratedFloor != false) hash ^= EnableGratedFloor.GetHashCode();
      if (GratedSurfacesMode != global::Elraria.Api.Spot.TerrainParams.Types.GratedSurfacesMode.Unknown) hash ^= GratedSurfacesMode.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (groundMuHint_ != null) {
        // WriteTagAndValue emits tag 18 followed by the wrapper message; a set 0.0 still produces
        // the field because only null is skipped.
        _single_groundMuHint_codec.WriteTagAndValue(output, GroundMuHint);
      }
      if (EnableGratedFloor != false) {
        output.WriteRawTag(24);
        output.WriteBool(EnableGratedFloor);
      }
      if (GratedSurfacesMode != global::Elraria.Api.Spot.TerrainParams.Types.GratedSurfacesMode.Unknown) {
        output.WriteRawTag(32);
        output.WriteEnum((int) GratedSurfacesMode);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (groundMuHint_ != null) {
        // The codec's size covers the tag, the wrapper's length prefix and its contents, so no
        // separate tag byte is added here.
        size += _single_groundMuHint_codec.CalculateSizeWithTag(GroundMuHint);
      }
      if (EnableGratedFloor != false) {
        size += 1 + 1;
      }
      if (GratedSurfacesMode != global::Elraria.Api.Spot.TerrainParams.Types.GratedSurfacesMode.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) GratedSurfacesMode);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(TerrainParams other) {
      if (other == null) {
        return;
      }
      if (other.groundMuHint_ != null) {
        // Overwrite when this side has no hint or the other's hint is nonzero: ours null and
        // theirs 0.0 gives 0.0, but ours 0.5 and theirs 0.0 keeps 0.5.
        if (groundMuHint_ == null || other.GroundMuHint != 0D) {
          GroundMuHint = other.GroundMuHint;
        }
      }
      if (other.EnableGratedFloor != false) {
        EnableGratedFloor = other.EnableGratedFloor;
      }
      if (other.GratedSurfacesMode != global::Elraria.Api.Spot.TerrainParams.Types.GratedSurfacesMode.Unknown) {
        GratedSurfacesMode = other.GratedSurfacesMode;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 18: {
            // Read decodes the nested wrapper message and returns the double it contains.
            double? value = _single_groundMuHint_codec.Read(input);
            // The same rule as the message merge applies within one input: if field 2 arrives as
            // 0.8 and then 0.0, the hint stays 0.8, while 0.0 followed by 0.8 ends at 0.8.
            if (groundMuHint_ == null || value != 0D) {
              GroundMuHint = value;
            }
            break;
          }
          case 24: {
            EnableGratedFloor = input.ReadBool();
            break;
          }
          case 32: {
            // Cast without a range check as for RotationSetting, so an unnamed number survives a
            // round trip.
            GratedSurfacesMode = (global::Elraria.Api.Spot.TerrainParams.Types.GratedSurfacesMode) input.ReadEnum();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the TerrainParams message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Unknown = 0 is the unset default and is never written, so an explicit Off (1) differs from
      /// leaving the mode unset.
      /// </summary>
      public enum GratedSurfacesMode {
        [pbr::OriginalName("GRATED_SURFACES_MODE_UNKNOWN")] Unknown = 0,
        [pbr::OriginalName("GRATED_SURFACES_MODE_OFF")] Off = 1,
        [pbr::OriginalName("GRATED_SURFACES_MODE_ON")] On = 2,
        [pbr::OriginalName("GRATED_SURFACES_MODE_AUTO")] Auto = 3,
      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
