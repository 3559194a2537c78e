/*
 * Defines two protocol buffer messages for robot state: a battery reading, and a kinematic
 * snapshot of joints, timestamps, frame transforms and body velocities. Each message keeps its
 * fields in private backing fields. WriteTo serializes them in field-number order, CalculateSize
 * measures them, and MergeFrom(CodedInputStream) rebuilds them; the static Parser runs that on a
 * fresh instance. WriteTo, CalculateSize and GetHashCode all skip fields still at their default
 * (null sub-message, empty string, null wrapper, Unknown status, empty list), so the three stay
 * consistent. Tags the read loop doesn't recognise are kept in _unknownFields and written back
 * after the known fields, so a round trip keeps them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {
  #region Messages
  /// <summary>
  /// Battery reading whose three numeric readings are nullable wrapper values, so "not reported"
  /// (null) stays distinct from a reported zero; the temperature list and status enum use plain
  /// defaults instead.
  /// </summary>
  public sealed class BatteryState : pb::IMessage<BatteryState> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Zero (Unknown) is the default and is never written to the wire, so an unset status and an
      /// explicit Unknown read back the same.
      /// </summary>
      public enum Status {
        /// <summary>Not sure what the status of the battery is.</summary>
        [pbr::OriginalName("STATUS_UNKNOWN")] Unknown = 0,
        /// <summary>Battery is missing.</summary>
        [pbr::OriginalName("STATUS_MISSING")] Missing = 1,
        /// <summary>Battery is charging.</summary>
        [pbr::OriginalName("STATUS_CHARGING")] Charging = 2,
        /// <summary>Battery is discharging - note when the robot is turned on but not
        /// charging, the battery state will be discharging.</summary>
        [pbr::OriginalName("STATUS_DISCHARGING")] Discharging = 3,
        /// <summary>All the batteries are rebooting.</summary>
        [pbr::OriginalName("STATUS_BOOTING")] Booting = 4,
      }

    }
    #region Nested types
    #endregion
    #region Fields
    /// <summary>Field number for the "timestamp" field.</summary>
    public const int TimestampFieldNumber = 1;
    /// <summary>
    /// Null means not set; the copy constructor, MergeFrom and WriteTo each test this field rather
    /// than the property.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp timestamp_;
    /// <summary>
    /// Absolute estimated acquisition time of this step in the robot's clock. Offset
    /// from the current common::robot::RobotClockConfig.pb_epoch_offset.
    /// </summary>
    public global::Google.Protobuf.WellKnownTypes.Timestamp Timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = value;
      }
    }

    /// <summary>Field number for the "identifier" field.</summary>
    public const int IdentifierFieldNumber = 2;
    /// <summary>
    /// Starts empty rather than null, so the Length checks in WriteTo, CalculateSize and
    /// GetHashCode never need a null test.
    /// </summary>
    private string identifier_ = "";
    /// <summary>
    /// Unique id identifying the battery.
    /// </summary>
    public string Identifier {
      get { return identifier_; }
      set {
        // Rejects null with an exception, so the empty string stays the only "unset" form.
        identifier_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "charge_percentage" field.</summary>
    public const int ChargePercentageFieldNumber = 3;
    /// <summary>
    /// Null means absent; any non-null value, including 0, is written as a wrapper message under
    /// field 3.
    /// </summary>
    private double? chargePercentage_;
    /// <summary>
    ///  Battery charge [0-100]%.
    /// </summary>
    public double? ChargePercentage {
      get { return chargePercentage_; }
      set {
        chargePercentage_ = value;
      }
    }

    /// <summary>Field number for the "estimated_runtime" field.</summary>
    public const int EstimatedRuntimeFieldNumber = 4;
    private global::Google.Protobuf.WellKnownTypes.Duration estimatedRuntime_;
    /// <summary>
    ///  Runtime battery estimate [s].
    /// </summary>
    public global::Google.Protobuf.WellKnownTypes.Duration EstimatedRuntime {
      get { return estimatedRuntime_; }
      set {
        estimatedRuntime_ = value;
      }
    }

    /// <summary>Field number for the "current" field.</summary>
    public const int CurrentFieldNumber = 5;
    private double? current_;
    /// <summary>
    ///  Battery current [A].
    /// </summary>
    public double? Current {
      get { return current_; }
      set {
        current_ = value;
      }
    }

    /// <summary>Field number for the "voltage" field.</summary>
    public const int VoltageFieldNumber = 6;
    private double? voltage_;
    /// <summary>
    ///  Battery voltage [V].
    /// </summary>
    public double? Voltage {
      get { return voltage_; }
      set {
        voltage_ = value;
      }
    }

    /// <summary>Field number for the "temperatures" field.</summary>
    public const int TemperaturesFieldNumber = 7;
    /// <summary>
    /// Readonly and exposed without a setter, so callers change the list in place; merges append to
    /// it instead of replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<double> temperatures_ = new pbc::RepeatedField<double>();
    /// <summary>
    ///  Measured temperatures across the battery, including both the battery caps
    ///  and also "interior" readings if available [C].
    /// </summary>
    public pbc::RepeatedField<double> Temperatures {
      get { return temperatures_; }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 8;
    private global::Elraria.Api.BatteryState.Types.Status status_ = global::Elraria.Api.BatteryState.Types.Status.Unknown;
    /// <summary>
    ///  High level status of the battery.
    /// </summary>
    public global::Elraria.Api.BatteryState.Types.Status Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    #endregion

    #region Constructors
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BatteryState() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BatteryState(BatteryState other) : this() {
      timestamp_ = other.timestamp_ != null ? other.timestamp_.Clone() : null;
      identifier_ = other.identifier_;
      chargePercentage_ = other.chargePercentage_;
      estimatedRuntime_ = other.estimatedRuntime_ != null ? other.estimatedRuntime_.Clone() : null;
      current_ = other.current_;
      voltage_ = other.voltage_;
      temperatures_ = other.temperatures_.Clone();
      status_ = other.status_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BatteryState Clone() {
      return new BatteryState(this);
    }
    #endregion

    #region Static fields
    private static readonly pb::MessageParser<BatteryState> _parser = new pb::MessageParser<BatteryState>(() => new BatteryState());
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Each wrapper codec carries the full tag of its nullable field. 26 is field 3 shifted left
    /// three bits (24) plus wire type 2, length-delimited, because a nullable double travels as a
    /// small nested message. 42 and 50 follow the same rule for fields 5 and 6.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_chargePercentage_codec = pb::FieldCodec.ForStructWrapper<double>(26);
    private static readonly pb::FieldCodec<double?> _single_current_codec = pb::FieldCodec.ForStructWrapper<double>(42);
    private static readonly pb::FieldCodec<double?> _single_voltage_codec = pb::FieldCodec.ForStructWrapper<double>(50);
    /// <summary>
    /// 58 is field 7 (56) plus wire type 2, the packed form, in which all doubles share one
    /// length-prefixed block.
    /// </summary>
    private static readonly pb::FieldCodec<double> _repeated_temperatures_codec
        = pb::FieldCodec.ForDouble(58);
    #endregion

    #region Properties
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BatteryState> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by position, the eighth message type in the
      // RobotStateReflection file descriptor, so the index must match the declaration order there.
      get { return global::Elraria.Api.RobotStateReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    #endregion

    #region Equality
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, and the typed overload returns false on null.
      return Equals(other as BatteryState);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BatteryState other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null sub-messages as equal and otherwise calls the sub-message's
      // own Equals.
      if (!object.Equals(Timestamp, other.Timestamp)) return false;
      if (Identifier != other.Identifier) return false;
      // Compares bit patterns, unlike ==: two NaN values with the same bits count as equal, while
      // 0.0 and -0.0 do not.
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(ChargePercentage, other.ChargePercentage)) return false;
      if (!object.Equals(EstimatedRuntime, other.EstimatedRuntime)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Current, other.Current)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Voltage, other.Voltage)) return false;
      // RepeatedField equality goes element by element, and order matters.
      if(!temperatures_.Equals(other.temperatures_)) return false;
      if (Status != other.Status) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    #endregion

    #region Hash code
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each field that is set, skipping defaults just as WriteTo does, so
      // messages that compare equal hash alike.
      int hash = 1;
      if (timestamp_ != null) hash ^= Timestamp.GetHashCode();
      if (Identifier.Length != 0) hash ^= Identifier.GetHashCode();
      if (chargePercentage_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(ChargePercentage);
      if (estimatedRuntime_ != null) hash ^= EstimatedRuntime.GetHashCode();
      if (current_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Current);
      if (voltage_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Voltage);
      // The list hash is mixed in even when the list is empty.
      hash ^= temperatures_.GetHashCode();
      if (Status != global::Elraria.Api.BatteryState.Types.Status.Unknown) hash ^= Status.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }
    #endregion

    #region ToString
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces a JSON rendering for logs and debugging, not the wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }
    #endregion

    #region Serialization
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // 10 is field 1 (8) plus wire type 2 for a nested message; the library then writes the
      // length and the body.
      if (timestamp_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Timestamp);
      }
      if (Identifier.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Identifier);
      }
      if (chargePercentage_ != null) {
        // The codec writes tag 26 followed by a wrapper message. Only a null value is skipped
        // here, so a reported 0 is still sent.
        _single_chargePercentage_codec.WriteTagAndValue(output, ChargePercentage);
      }
      if (estimatedRuntime_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(EstimatedRuntime);
      }
      if (current_ != null) {
        _single_current_codec.WriteTagAndValue(output, Current);
      }
      if (voltage_ != null) {
        _single_voltage_codec.WriteTagAndValue(output, Voltage);
      }
      // Writes one packed block under tag 58, or nothing when the list is empty.
      temperatures_.WriteTo(output, _repeated_temperatures_codec);
      if (Status != global::Elraria.Api.BatteryState.Types.Status.Unknown) {
        // 64 is field 8 (64) plus wire type 0, a varint; the enum's integer value follows.
        output.WriteRawTag(64);
        output.WriteEnum((int) Status);
      }
      // Unknown fields go last, after all known ones.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }
    #endregion

    #region Size
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (timestamp_ != null) {
        // Each single-byte tag adds 1. ComputeMessageSize counts the length prefix plus the body,
        // so a Timestamp with a 6-byte body costs 1 + 1 + 6 = 8.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Timestamp);
      }
      if (Identifier.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Identifier);
      }
      if (chargePercentage_ != null) {
        size += _single_chargePercentage_codec.CalculateSizeWithTag(ChargePercentage);
      }
      if (estimatedRuntime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EstimatedRuntime);
      }
      if (current_ != null) {
        size += _single_current_codec.CalculateSizeWithTag(Current);
      }
      if (voltage_ != null) {
        size += _single_voltage_codec.CalculateSizeWithTag(Voltage);
      }
      size += temperatures_.CalculateSize(_repeated_temperatures_codec);
      if (Status != global::Elraria.Api.BatteryState.Types.Status.Unknown) {
        // The enum costs the varint length of its integer: Discharging (3) takes 1 byte, so the
        // whole field costs 2.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }
    #endregion

    #region Merge
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BatteryState other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Sub-messages merge field by field into the existing instance, which is created first if
      // missing, instead of being replaced by reference.
      if (other.timestamp_ != null) {
        if (timestamp_ == null) {
          Timestamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        Timestamp.MergeFrom(other.Timestamp);
      }
      // An empty identifier in the source doesn't overwrite; a non-empty one replaces the current
      // string.
      if (other.Identifier.Length != 0) {
        Identifier = other.Identifier;
      }
      if (other.chargePercentage_ != null) {
        // A source value fills a null target, but a source 0 doesn't overwrite a value already
        // held. Target 5.0 merged with source 0.0 stays 5.0, while a null target merged with 0.0
        // becomes 0.0.
        if (chargePercentage_ == null || other.ChargePercentage != 0D) {
          ChargePercentage = other.ChargePercentage;
        }
      }
      if (other.estimatedRuntime_ != null) {
        if (estimatedRuntime_ == null) {
          EstimatedRuntime = new global::Google.Protobuf.WellKnownTypes.Duration();
        }
        EstimatedRuntime.MergeFrom(other.EstimatedRuntime);
      }
      if (other.current_ != null) {
        if (current_ == null || other.Current != 0D) {
          Current = other.Current;
        }
      }
      if (other.voltage_ != null) {
        if (voltage_ == null || other.Voltage != 0D) {
          Voltage = other.Voltage;
        }
      }
      // Repeated fields concatenate: target [20, 21] merged with source [22] yields [20, 21, 22].
      temperatures_.Add(other.temperatures_);
      // An Unknown status in the source leaves the target's status untouched.
      if (other.Status != global::Elraria.Api.BatteryState.Types.Status.Unknown) {
        Status = other.Status;
      }
      // Unknown fields from both sides are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    #endregion

    #region MergeFrom(CodedInputStream)
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop; each case consumes exactly the
      // value its tag announces.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are kept rather than dropped, and that includes a known field
            // number arriving with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A repeated occurrence of field 1 merges into the timestamp already read instead of
            // replacing it.
            if (timestamp_ == null) {
              Timestamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(Timestamp);
            break;
          }
          case 18: {
            // A later occurrence of field 2 replaces an earlier one.
            Identifier = input.ReadString();
            break;
          }
          case 26: {
            double? value = _single_chargePercentage_codec.Read(input);
            // Same rule as the object merge: a decoded 0 only fills a null field, so an earlier
            // non-zero value in the same stream survives a later 0.
            if (chargePercentage_ == null || value != 0D) {
              ChargePercentage = value;
            }
            break;
          }
          case 34: {
            if (estimatedRuntime_ == null) {
              EstimatedRuntime = new global::Google.Protobuf.WellKnownTypes.Duration();
            }
            input.ReadMessage(EstimatedRuntime);
            break;
          }
          case 42: {
            double? value = _single_current_codec.Read(input);
            if (current_ == null || value != 0D) {
              Current = value;
            }
            break;
          }
          case 50: {
            double? value = _single_voltage_codec.Read(input);
            if (voltage_ == null || value != 0D) {
              Voltage = value;
            }
            break;
          }
          // Accepts both encodings of field 7: 58 for a packed block, and 57 (56 plus wire type 1,
          // a single fixed64) for one double per tag.
          case 58:
          case 57: {
            temperatures_.AddEntriesFrom(input, _repeated_temperatures_codec);
            break;
          }
          case 64: {
            // The integer is cast without a range check, so a value outside the declared members
            // is kept as a numeric enum value.
            Status = (global::Elraria.Api.BatteryState.Types.Status) input.ReadEnum();
            break;
          }
        }
      }
    }

    #endregion

  }

  /// <summary>
  /// Snapshot of joint states with their timestamp, frame-tree transforms and body velocities.
  /// Every singular field is a nested message, so null is its only unset state, and the field
  /// numbers (2, 8, 12, 30, 31) are not sequential.
  /// </summary>
  public sealed class KinematicState : pb::IMessage<KinematicState> {
    #region Nested types
    #endregion
    #region Fields
    /// <summary>Field number for the "joint_states" field.</summary>
    public const int JointStatesFieldNumber = 2;
    /// <summary>
    /// 18 is field 2 (16) plus wire type 2. Each JointState is written as its own length-delimited
    /// entry and parsed with JointState.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Elraria.Api.JointState> _repeated_jointStates_codec
        = pb::FieldCodec.ForMessage(18, global::Elraria.Api.JointState.Parser);
    private readonly pbc::RepeatedField<global::Elraria.Api.JointState> jointStates_ = new pbc::RepeatedField<global::Elraria.Api.JointState>();
    /// <summary>
    /// State of the joints in the robot.
    /// </summary>
    public pbc::RepeatedField<global::Elraria.Api.JointState> JointStates {
      get { return jointStates_; }
    }

    /// <summary>Field number for the "acquisition_timestamp" field.</summary>
    public const int AcquisitionTimestampFieldNumber = 30;
    /// <summary>
    /// Field 30 needs a two-byte tag on the wire; see WriteTo.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp acquisitionTimestamp_;
    /// <summary>
    /// Timestamp for when the data was collected. This timestamp is relative to the
    /// common::robot::RobotClockConfig epoch offset of the reporting robot.
    /// </summary>
    public global::Google.Protobuf.WellKnownTypes.Timestamp AcquisitionTimestamp {
      get { return acquisitionTimestamp_; }
      set {
        acquisitionTimestamp_ = value;
      }
    }

    /// <summary>Field number for the "transforms_snapshot" field.</summary>
    public const int TransformsSnapshotFieldNumber = 31;
    private global::Elraria.Api.FrameTreeSnapshot transformsSnapshot_;
    /// <summary>
    /// Snapshot of the transforms between the various components of the robot.
    /// </summary>
    public global::Elraria.Api.FrameTreeSnapshot TransformsSnapshot {
      get { return transformsSnapshot_; }
      set {
        transformsSnapshot_ = value;
      }
    }

    /// <summary>Field number for the "velocity_of_body_in_vision" field.</summary>
    public const int VelocityOfBodyInVisionFieldNumber = 8;
    private global::Elraria.Api.SE3Velocity velocityOfBodyInVision_;
    /// <summary>
    /// Linear and angular velocity of the robot on the ground. This reported
    /// velocity is estimated using the kinematics, and maintains consistency with
    /// the commanded velocity during walking behaviors and other locomotion
    /// behaviors, such as stair climbing. The 3D velocity reported will be in the
    /// reference frame of the underlying vision frame. This frame is held to have
    /// zero linear and angular velocity. The orientation of the frame is
    /// gravity aligned with the z axis pointing opposite gravity. For most robots,
    /// the x axis of the vision frame is initially pointing out the robot's nose,
    /// but this may not be the case if the robot has been manually re-positioned.
    /// </summary>
    public global::Elraria.Api.SE3Velocity VelocityOfBodyInVision {
      get { return velocityOfBodyInVision_; }
      set {
        velocityOfBodyInVision_ = value;
      }
    }

    /// <summary>Field number for the "velocity_of_body_in_odom" field.</summary>
    public const int VelocityOfBodyInOdomFieldNumber = 12;
    private global::Elraria.Api.SE3Velocity velocityOfBodyInOdom_;
    /// <summary>
    /// Linear and angular velocity of the robot's body in the robot's odometry
    /// frame.
    /// </summary>
    public global::Elraria.Api.SE3Velocity VelocityOfBodyInOdom {
      get { return velocityOfBodyInOdom_; }
      set {
        velocityOfBodyInOdom_ = value;
      }
    }

    #endregion

    #region Constructors
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public KinematicState() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public KinematicState(KinematicState other) : this() {
      // The list clone also clones each JointState, so edits to the copy's entries don't reach the
      // source.
      jointStates_ = other.jointStates_.Clone();
      acquisitionTimestamp_ = other.acquisitionTimestamp_ != null ? other.acquisitionTimestamp_.Clone() : null;
      transformsSnapshot_ = other.transformsSnapshot_ != null ? other.transformsSnapshot_.Clone() : null;
      velocityOfBodyInVision_ = other.velocityOfBodyInVision_ != null ? other.velocityOfBodyInVision_.Clone() : null;
      velocityOfBodyInOdom_ = other.velocityOfBodyInOdom_ != null ? other.velocityOfBodyInOdom_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public KinematicState Clone() {
      return new KinematicState(this);
    }
    #endregion

    #region Static fields
    private static readonly pb::MessageParser<KinematicState> _parser = new pb::MessageParser<KinematicState>(() => new KinematicState());
    private pb::UnknownFieldSet _unknownFields;
    #endregion

    #region Properties
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<KinematicState> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the ninth message type of the same file descriptor, so it must match the declaration
      // order there.
      get { return global::Elraria.Api.RobotStateReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    #endregion

    #region Equality
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as KinematicState);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(KinematicState other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Joint states are compared in order, each through JointState.Equals.
      if(!jointStates_.Equals(other.jointStates_)) return false;
      if (!object.Equals(AcquisitionTimestamp, other.AcquisitionTimestamp)) return false;
      if (!object.Equals(TransformsSnapshot, other.TransformsSnapshot)) return false;
      if (!object.Equals(VelocityOfBodyInVision, other.VelocityOfBodyInVision)) return false;
      if (!object.Equals(VelocityOfBodyInOdom, other.VelocityOfBodyInOdom)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    #endregion

    #region Hash code
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= jointStates_.GetHashCode();
      if (acquisitionTimestamp_ != null) hash ^= AcquisitionTimestamp.GetHashCode();
      if (transformsSnapshot_ != null) hash ^= TransformsSnapshot.GetHashCode();
      if (velocityOfBodyInVision_ != null) hash ^= VelocityOfBodyInVision.GetHashCode();
      if (velocityOfBodyInOdom_ != null) hash ^= VelocityOfBodyInOdom.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }
    #endregion

    #region ToString
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }
    #endregion

    #region Serialization
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in field-number order 2, 8, 12, 30, 31, which differs from the order in
      // which they are declared.
      jointStates_.WriteTo(output, _repeated_jointStates_codec);
      if (velocityOfBodyInVision_ != null) {
        // 66 is field 8 (64) plus wire type 2; the 98 below is field 12 (96) plus 2.
        output.WriteRawTag(66);
        output.WriteMessage(VelocityOfBodyInVision);
      }
      if (velocityOfBodyInOdom_ != null) {
        output.WriteRawTag(98);
        output.WriteMessage(VelocityOfBodyInOdom);
      }
      if (acquisitionTimestamp_ != null) {
        // Field 30 gives tag 30*8+2 = 242. That is above 127, so it takes two varint bytes: 242
        // with the high bit set, then 242 >> 7 = 1.
        output.WriteRawTag(242, 1);
        output.WriteMessage(AcquisitionTimestamp);
      }
      if (transformsSnapshot_ != null) {
        // Field 31 gives 31*8+2 = 250, encoded the same way as 250, 1.
        output.WriteRawTag(250, 1);
        output.WriteMessage(TransformsSnapshot);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }
    #endregion

    #region Size
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += jointStates_.CalculateSize(_repeated_jointStates_codec);
      if (acquisitionTimestamp_ != null) {
        // The 2 matches the two tag bytes written for fields 30 and 31; fields 8 and 12 below use
        // 1.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AcquisitionTimestamp);
      }
      if (transformsSnapshot_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TransformsSnapshot);
      }
      if (velocityOfBodyInVision_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(VelocityOfBodyInVision);
      }
      if (velocityOfBodyInOdom_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(VelocityOfBodyInOdom);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }
    #endregion

    #region Merge
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(KinematicState other) {
      if (other == null) {
        return;
      }
      // Appends the source's joint states after the target's own; entries are not matched by
      // joint.
      jointStates_.Add(other.jointStates_);
      if (other.acquisitionTimestamp_ != null) {
        if (acquisitionTimestamp_ == null) {
          AcquisitionTimestamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        AcquisitionTimestamp.MergeFrom(other.AcquisitionTimestamp);
      }
      // Each nested message merges into the existing instance, so sub-fields the source leaves
      // unset keep the target's values.
      if (other.transformsSnapshot_ != null) {
        if (transformsSnapshot_ == null) {
          TransformsSnapshot = new global::Elraria.Api.FrameTreeSnapshot();
        }
        TransformsSnapshot.MergeFrom(other.TransformsSnapshot);
      }
      if (other.velocityOfBodyInVision_ != null) {
        if (velocityOfBodyInVision_ == null) {
          VelocityOfBodyInVision = new global::Elraria.Api.SE3Velocity();
        }
        VelocityOfBodyInVision.MergeFrom(other.VelocityOfBodyInVision);
      }
      if (other.velocityOfBodyInOdom_ != null) {
        if (velocityOfBodyInOdom_ == null) {
          VelocityOfBodyInOdom = new global::Elraria.Api.SE3Velocity();
        }
        VelocityOfBodyInOdom.MergeFrom(other.VelocityOfBodyInOdom);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    #endregion

    #region MergeFrom(CodedInputStream)
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 18: {
            // Each tag-18 entry parses one JointState and appends it, so entries accumulate across
            // the stream.
            jointStates_.AddEntriesFrom(input, _repeated_jointStates_codec);
            break;
          }
          case 66: {
            if (velocityOfBodyInVision_ == null) {
              VelocityOfBodyInVision = new global::Elraria.Api.SE3Velocity();
            }
            input.ReadMessage(VelocityOfBodyInVision);
            break;
          }
          case 98: {
            if (velocityOfBodyInOdom_ == null) {
              VelocityOfBodyInOdom = new global::Elraria.Api.SE3Velocity();
            }
            input.ReadMessage(VelocityOfBodyInOdom);
            break;
          }
          // ReadTag returns the decoded varint, so the two bytes 242, 1 arrive here as the single
          // value 242.
          case 242: {
            if (acquisitionTimestamp_ == null) {
              AcquisitionTimestamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(AcquisitionTimestamp);
            break;
          }
          // Likewise the bytes 250, 1 decode to 250 for field 31.
          case 250: {
            if (transformsSnapshot_ == null) {
              TransformsSnapshot = new global::Elraria.Api.FrameTreeSnapshot();
            }
            input.ReadMessage(TransformsSnapshot);
            break;
          }
        }
      }
    }

    #endregion

  }

  #endregion

}

#endregion Designer generated code
