/*
 * A protocol buffer message class that holds one snapshot of robot power: a timestamp, five enum
 * states, an optional battery percentage and an estimated runtime. Bytes come in through Parser or
 * MergeFrom(CodedInputStream), which switch on each wire tag and set the matching field. Bytes go
 * out through WriteTo, and CalculateSize must give the same byte count for the same fields. A zero
 * enum or a null message or wrapper field counts as unset: it is not written, not hashed, and does
 * not overwrite a value during a merge. The copy constructor clones the Timestamp and Duration
 * submessages so that a copy and its source never share them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>A representation of the state of the different robot components as well as coarse
  /// estimates of remaining time.
  /// Next id: 10.
  /// </summary>
  public sealed class PowerState : pb::IMessage<PowerState>
  {
    /// <summary>
    /// Holds any fields read from input whose tag matches no case in MergeFrom, so that WriteTo can
    /// emit them again; it stays null until such a field is read.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "timestamp" field.</summary>
    public const int TimestampFieldNumber = 1;
    /// <summary>
    /// Null means the timestamp is unset, and WriteTo, CalculateSize and GetHashCode all skip it.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp timestamp_;
    /// <summary>
    /// The time when this data was sent by the robot.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp Timestamp {
      get { return timestamp_; }
      set {
        // Stores the reference as given with no clone, so a caller who keeps the Timestamp can
        // still change it; assigning null clears the field.
        timestamp_ = value;
      }
    }

    /// <summary>Field number for the "motor_power_state" field.</summary>
    public const int MotorPowerStateFieldNumber = 2;
    /// <summary>
    /// Starts at StateUnknown (0), the proto3 default, so an untouched motor state is never written
    /// to the wire.
    /// </summary>
    private global::Elraria.Api.PowerState.Types.MotorPowerState motorPowerState_ = global::Elraria.Api.PowerState.Types.MotorPowerState.StateUnknown;
    /// <summary>
    /// This describes the power state of the robot's motors.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.PowerState.Types.MotorPowerState MotorPowerState {
      get { return motorPowerState_; }
      set {
        motorPowerState_ = value;
      }
    }

    /// <summary>Field number for the "shore_power_state" field.</summary>
    public const int ShorePowerStateFieldNumber = 3;
    private global::Elraria.Api.PowerState.Types.ShorePowerState shorePowerState_ = global::Elraria.Api.PowerState.Types.ShorePowerState.StateUnknownShorePower;
    /// <summary>
    /// This describes the state of the robot's shore power.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.PowerState.Types.ShorePowerState ShorePowerState {
      get { return shorePowerState_; }
      set {
        shorePowerState_ = value;
      }
    }

    /// <summary>Field number for the "robot_power_state" field.</summary>
    public const int RobotPowerStateFieldNumber = 6;
    /// <summary>
    /// Zero (Unknown) is the default here too, and a zero value is treated as unset when writing,
    /// hashing and merging.
    /// </summary>
    private global::Elraria.Api.PowerState.Types.RobotPowerState robotPowerState_ = global::Elraria.Api.PowerState.Types.RobotPowerState.Unknown;
    /// <summary>
    /// This describes whether the robot's power is on or off.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.PowerState.Types.RobotPowerState RobotPowerState {
      get { return robotPowerState_; }
      set {
        robotPowerState_ = value;
      }
    }

    /// <summary>Field number for the "payload_ports_power_state" field.</summary>
    public const int PayloadPortsPowerStateFieldNumber = 7;
    private global::Elraria.Api.PowerState.Types.PayloadPortsPowerState payloadPortsPowerState_ = global::Elraria.Api.PowerState.Types.PayloadPortsPowerState.Unknown;
    /// <summary>
    /// This describes whether the robot's payload port power has been turned on or off.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.PowerState.Types.PayloadPortsPowerState PayloadPortsPowerState {
      get { return payloadPortsPowerState_; }
      set {
        payloadPortsPowerState_ = value;
      }
    }

    /// <summary>Field number for the "wifi_radio_power_state" field.</summary>
    public const int WifiRadioPowerStateFieldNumber = 9;
    private global::Elraria.Api.PowerState.Types.WifiRadioPowerState wifiRadioPowerState_ = global::Elraria.Api.PowerState.Types.WifiRadioPowerState.Unknown;
    /// <summary>
    /// This describes whether the robot's internal wifi radio has been turned on or off.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.PowerState.Types.WifiRadioPowerState WifiRadioPowerState {
      get { return wifiRadioPowerState_; }
      set {
        wifiRadioPowerState_ = value;
      }
    }

    /// <summary>Field number for the "locomotion_charge_percentage" field.</summary>
    public const int LocomotionChargePercentageFieldNumber = 4;
    /// <summary>
    /// Codec for field 4 with tag 34, which is (4 &lt;&lt; 3) | 2, a length-delimited field;
    /// ForStructWrapper encodes the double inside a nested DoubleValue message, so an absent value
    /// (null) can be told apart from a real 0.0.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_locomotionChargePercentage_codec = pb::FieldCodec.ForStructWrapper<double>(34);
    /// <summary>
    /// Null means no percentage was sent; a value of 0.0 that is not null is still written.
    /// </summary>
    private double? locomotionChargePercentage_;
    /// <summary>
    /// The estimated percentage left in the robots batteries.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? LocomotionChargePercentage {
      get { return locomotionChargePercentage_; }
      set {
        locomotionChargePercentage_ = value;
      }
    }

    /// <summary>Field number for the "locomotion_estimated_runtime" field.</summary>
    public const int LocomotionEstimatedRuntimeFieldNumber = 5;
    /// <summary>
    /// Null means the runtime estimate is unset; otherwise it is written as field 5 with tag 42.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Duration locomotionEstimatedRuntime_;
    /// <summary>
    /// The estimated amount of time the robot has until the batteries are fully depleted.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Duration LocomotionEstimatedRuntime {
      get { return locomotionEstimatedRuntime_; }
      set {
        locomotionEstimatedRuntime_ = value;
      }
    }

    /// <summary>
    /// Each parse builds an empty PowerState through this factory and then merges the input bytes
    /// into it.
    /// </summary>
    private static readonly pb::MessageParser<PowerState> _parser = new pb::MessageParser<PowerState>(() => new PowerState());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PowerState> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Returns the fourth message type listed in the RobotStateReflection file descriptor; the
      // index must stay in step with that descriptor.
      get { return global::Elraria.Api.RobotStateReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PowerState() {
    }

    /// <summary>
    /// Copies enums and the nullable double by value and clones both submessages, so a later change
    /// to either object's Timestamp or Duration does not affect the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PowerState(PowerState other) : this() {
      timestamp_ = other.timestamp_ != null ? other.timestamp_.Clone() : null;
      motorPowerState_ = other.motorPowerState_;
      shorePowerState_ = other.shorePowerState_;
      robotPowerState_ = other.robotPowerState_;
      payloadPortsPowerState_ = other.payloadPortsPowerState_;
      wifiRadioPowerState_ = other.wifiRadioPowerState_;
      LocomotionChargePercentage = other.LocomotionChargePercentage;
      locomotionEstimatedRuntime_ = other.locomotionEstimatedRuntime_ != null ? other.locomotionEstimatedRuntime_.Clone() : null;
      // Gives the copy its own unknown-field set, so a later merge into one object leaves the
      // other unchanged.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PowerState Clone() {
      return new PowerState(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for any object that is not a PowerState, and the typed Equals then
      // returns false.
      return Equals(other as PowerState);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PowerState other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals returns true when both timestamps are null and false when only one is, and
      // otherwise compares by value.
      if (!object.Equals(Timestamp, other.Timestamp)) return false;
      if (MotorPowerState != other.MotorPowerState) return false;
      if (ShorePowerState != other.ShorePowerState) return false;
      if (RobotPowerState != other.RobotPowerState) return false;
      if (PayloadPortsPowerState != other.PayloadPortsPowerState) return false;
      if (WifiRadioPowerState != other.WifiRadioPowerState) return false;
      // Compares the doubles bit by bit, so two NaNs with the same bits are equal while 0.0 and
      // -0.0 are not; two nulls are equal.
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(LocomotionChargePercentage, other.LocomotionChargePercentage)) return false;
      if (!object.Equals(LocomotionEstimatedRuntime, other.LocomotionEstimatedRuntime)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs the hashes of set fields only, starting from 1; a field left at its default changes
      // nothing, so two messages that Equals finds equal get the same hash.
      int hash = 1;
      if (timestamp_ != null) hash ^= Timestamp.GetHashCode();
      if (MotorPowerState != global::Elraria.Api.PowerState.Types.MotorPowerState.StateUnknown) hash ^= MotorPowerState.GetHashCode();
      if (ShorePowerState != global::Elraria.Api.PowerState.Types.ShorePowerState.StateUnknownShorePower) hash ^= ShorePowerState.GetHashCode();
      if (RobotPowerState != global::Elraria.Api.PowerState.Types.RobotPowerState.Unknown) hash ^= RobotPowerState.GetHashCode();
      if (PayloadPortsPowerState != global::Elraria.Api.PowerState.Types.PayloadPortsPowerState.Unknown) hash ^= PayloadPortsPowerState.GetHashCode();
      if (WifiRadioPowerState != global::Elraria.Api.PowerState.Types.WifiRadioPowerState.Unknown) hash ^= WifiRadioPowerState.GetHashCode();
      if (locomotionChargePercentage_ != null) {
        hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(LocomotionChargePercentage);
      }
      if (locomotionEstimatedRuntime_ != null) hash ^= LocomotionEstimatedRuntime.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Formats the message as JSON for diagnostics.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes set fields in field-number order 1, 2, 3, 4, 5, 6, 7, 9, so the percentage and
    /// runtime come between shore power and robot power; each raw tag is (field &lt;&lt; 3) | wire
    /// type, for example 48 = (6 &lt;&lt; 3) | 0 for the varint robot state.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (timestamp_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Timestamp);
      }
      // Skips StateUnknown (0); a decoder leaves an absent enum at zero, so the value survives a
      // round trip.
      if (MotorPowerState != global::Elraria.Api.PowerState.Types.MotorPowerState.StateUnknown) {
        output.WriteRawTag(16);
        output.WriteEnum((int) MotorPowerState);
      }
      if (ShorePowerState != global::Elraria.Api.PowerState.Types.ShorePowerState.StateUnknownShorePower) {
        output.WriteRawTag(24);
        output.WriteEnum((int) ShorePowerState);
      }
      if (locomotionChargePercentage_ != null) {
        // The codec writes tag 34, then the length of the wrapper message, then the wrapped double
        // inside it.
        _single_locomotionChargePercentage_codec.WriteTagAndValue(output, LocomotionChargePercentage);
      }
      if (locomotionEstimatedRuntime_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(LocomotionEstimatedRuntime);
      }
      if (RobotPowerState != global::Elraria.Api.PowerState.Types.RobotPowerState.Unknown) {
        output.WriteRawTag(48);
        output.WriteEnum((int) RobotPowerState);
      }
      if (PayloadPortsPowerState != global::Elraria.Api.PowerState.Types.PayloadPortsPowerState.Unknown) {
        output.WriteRawTag(56);
        output.WriteEnum((int) PayloadPortsPowerState);
      }
      if (WifiRadioPowerState != global::Elraria.Api.PowerState.Types.WifiRadioPowerState.Unknown) {
        output.WriteRawTag(72);
        output.WriteEnum((int) WifiRadioPowerState);
      }
      // Unknown fields are appended after all known fields, keeping the bytes that were preserved
      // from earlier input.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Every known tag here is below 128 and so takes one byte, which is the 1 added per field; for
    /// example, MotorPowerState On (2) costs 1 + 1 = 2 bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (timestamp_ != null) {
        // ComputeMessageSize includes the length prefix as well as the Timestamp's body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Timestamp);
      }
      if (MotorPowerState != global::Elraria.Api.PowerState.Types.MotorPowerState.StateUnknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) MotorPowerState);
      }
      if (ShorePowerState != global::Elraria.Api.PowerState.Types.ShorePowerState.StateUnknownShorePower) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ShorePowerState);
      }
      if (RobotPowerState != global::Elraria.Api.PowerState.Types.RobotPowerState.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RobotPowerState);
      }
      if (PayloadPortsPowerState != global::Elraria.Api.PowerState.Types.PayloadPortsPowerState.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) PayloadPortsPowerState);
      }
      if (WifiRadioPowerState != global::Elraria.Api.PowerState.Types.WifiRadioPowerState.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) WifiRadioPowerState);
      }
      if (locomotionChargePercentage_ != null) {
        // Unlike the other fields, the codec's size already includes the tag byte and the
        // wrapper's length prefix, so no 1 is added here.
        size += _single_locomotionChargePercentage_codec.CalculateSizeWithTag(LocomotionChargePercentage);
      }
      if (locomotionEstimatedRuntime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LocomotionEstimatedRuntime);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merges field by field: submessages are merged recursively, and scalars are copied only when
    /// set in other. A null argument leaves this object unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PowerState other) {
      if (other == null) {
        return;
      }
      if (other.timestamp_ != null) {
        // Creates an empty Timestamp before merging, so the incoming values are combined into this
        // object's own instance and not shared with other.
        if (timestamp_ == null) {
          Timestamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        Timestamp.MergeFrom(other.Timestamp);
      }
      if (other.MotorPowerState != global::Elraria.Api.PowerState.Types.MotorPowerState.StateUnknown) {
        MotorPowerState = other.MotorPowerState;
      }
      if (other.ShorePowerState != global::Elraria.Api.PowerState.Types.ShorePowerState.StateUnknownShorePower) {
        ShorePowerState = other.ShorePowerState;
      }
      if (other.RobotPowerState != global::Elraria.Api.PowerState.Types.RobotPowerState.Unknown) {
        RobotPowerState = other.RobotPowerState;
      }
      if (other.PayloadPortsPowerState != global::Elraria.Api.PowerState.Types.PayloadPortsPowerState.Unknown) {
        PayloadPortsPowerState = other.PayloadPortsPowerState;
      }
      if (other.WifiRadioPowerState != global::Elraria.Api.PowerState.Types.WifiRadioPowerState.Unknown) {
        WifiRadioPowerState = other.WifiRadioPowerState;
      }
      if (other.locomotionChargePercentage_ != null) {
        // Takes other's percentage when this one has none, or when other's is not zero; if this
        // holds 5.0 and other holds 0.0, this keeps 5.0.
        if (locomotionChargePercentage_ == null || other.LocomotionChargePercentage != 0D) {
          LocomotionChargePercentage = other.LocomotionChargePercentage;
        }
      }
      if (other.locomotionEstimatedRuntime_ != null) {
        if (locomotionEstimatedRuntime_ == null) {
          // Creates an empty Duration when needed, so the merge writes into this object's own
          // instance instead of copying a reference from other.
          LocomotionEstimatedRuntime = new global::Google.Protobuf.WellKnownTypes.Duration();
        }
        LocomotionEstimatedRuntime.MergeFrom(other.LocomotionEstimatedRuntime);
      }
      // Combines both unknown-field sets; the result stays null when both are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; each other tag selects the
      // field to fill.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag that matches no case below is stored in _unknownFields instead of being
            // dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
        case 10: {
          // When tag 10 appears more than once, each occurrence is merged into the same Timestamp
          // instead of replacing it.
          if (timestamp_ == null) {
            Timestamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(Timestamp);
          break;
        }
        case 16: {
          // The cast does no range check, so a number outside the enum's named values is stored as
          // read and is written back out unchanged.
          MotorPowerState = (global::Elraria.Api.PowerState.Types.MotorPowerState) input.ReadEnum();
          break;
        }
        case 24: {
          ShorePowerState = (global::Elraria.Api.PowerState.Types.ShorePowerState) input.ReadEnum();
          break;
        }
        case 34: {
          // Reads the length-delimited DoubleValue wrapper and yields its double.
          double? value = _single_locomotionChargePercentage_codec.Read(input);
          // Same rule as MergeFrom(PowerState): a 0.0 read after an earlier non-zero value for
          // this field is ignored, while a first 0.0 is stored.
          if (locomotionChargePercentage_ == null || value != 0D) {
            LocomotionChargePercentage = value;
          }
          break;
        }
        case 42: {
          if (locomotionEstimatedRuntime_ == null) {
            LocomotionEstimatedRuntime = new global::Google.Protobuf.WellKnownTypes.Duration();
          }
          input.ReadMessage(LocomotionEstimatedRuntime);
          break;
        }
        case 48: {
          RobotPowerState = (global::Elraria.Api.PowerState.Types.RobotPowerState) input.ReadEnum();
          break;
        }
        case 56: {
          PayloadPortsPowerState = (global::Elraria.Api.PowerState.Types.PayloadPortsPowerState) input.ReadEnum();
          break;
        }
        case 72: {
          WifiRadioPowerState = (global::Elraria.Api.PowerState.Types.WifiRadioPowerState) input.ReadEnum();
          break;
        }
      }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the PowerState message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// The current state of the motor powers
      /// </summary>
      public enum MotorPowerState {
        /// <summary>
        /// Each number has two names; PreferredAlias = false marks the MOTOR_POWER_STATE_ names as
        /// secondary, so the STATE_ names are used when formatting. Here Off is 1 and On is 2.
        /// </summary>
        [pbr::OriginalName("STATE_UNKNOWN")] StateUnknown = 0,
        [pbr::OriginalName("MOTOR_POWER_STATE_UNKNOWN", PreferredAlias = false)] Unknown = 0,
        [pbr::OriginalName("STATE_OFF")] StateOff = 1,
        [pbr::OriginalName("MOTOR_POWER_STATE_OFF", PreferredAlias = false)] Off = 1,
        [pbr::OriginalName("STATE_ON")] StateOn = 2,
        [pbr::OriginalName("MOTOR_POWER_STATE_ON", PreferredAlias = false)] On = 2,
        [pbr::OriginalName("STATE_POWERING_ON")] StatePoweringOn = 3,
        [pbr::OriginalName("MOTOR_POWER_STATE_POWERING_ON", PreferredAlias = false)] PoweringOn = 3,
        [pbr::OriginalName("STATE_POWERING_OFF")] StatePoweringOff = 4,
        [pbr::OriginalName("MOTOR_POWER_STATE_POWERING_OFF", PreferredAlias = false)] PoweringOff = 4,
        [pbr::OriginalName("STATE_ERROR")] StateError = 5,
        [pbr::OriginalName("MOTOR_POWER_STATE_ERROR", PreferredAlias = false)] Error = 5,
      }

      /// <summary>
      /// The current state of the shore power
      /// </summary>
      public enum ShorePowerState {
        /// <summary>
        /// Unlike MotorPowerState, On is 1 and Off is 2 here, so numeric values cannot be compared
        /// across these enums.
        /// </summary>
        [pbr::OriginalName("STATE_UNKNOWN_SHORE_POWER")] StateUnknownShorePower = 0,
        [pbr::OriginalName("SHORE_POWER_STATE_UNKNOWN", PreferredAlias = false)] Unknown = 0,
        [pbr::OriginalName("STATE_ON_SHORE_POWER")] StateOnShorePower = 1,
        [pbr::OriginalName("SHORE_POWER_STATE_ON", PreferredAlias = false)] On = 1,
        [pbr::OriginalName("STATE_OFF_SHORE_POWER")] StateOffShorePower = 2,
        [pbr::OriginalName("SHORE_POWER_STATE_OFF", PreferredAlias = false)] Off = 2,
      }

      /// <summary>
      /// The current state of the robot power
      /// </summary>
      public enum RobotPowerState {
        /// <summary>
        /// Zero is Unknown, which is treated as unset; On is 1 and Off is 2, the same numbering as
        /// ShorePowerState.
        /// </summary>
        [pbr::OriginalName("ROBOT_POWER_STATE_UNKNOWN")] Unknown = 0,
        [pbr::OriginalName("ROBOT_POWER_STATE_ON")] On = 1,
        [pbr::OriginalName("ROBOT_POWER_STATE_OFF")] Off = 2,
      }

      /// <summary>
      /// The current state of the payload power
      /// </summary>
      public enum PayloadPortsPowerState {
        /// <summary>
        /// Zero (Unknown) is never written and never overwrites a value during a merge.
        /// </summary>
        [pbr::OriginalName("PAYLOAD_PORTS_POWER_STATE_UNKNOWN")] Unknown = 0,
        [pbr::OriginalName("PAYLOAD_PORTS_POWER_STATE_ON")] On = 1,
        [pbr::OriginalName("PAYLOAD_PORTS_POWER_STATE_OFF")] Off = 2,
      }

      /// <summary>
      /// The current state of the wifi radio power
      /// </summary>
      public enum WifiRadioPowerState {
        /// <summary>
        /// Stored as field 9, tag 72 = (9 &lt;&lt; 3) | 0; zero (Unknown) is left off the wire.
        /// </summary>
        [pbr::OriginalName("WIFI_RADIO_POWER_STATE_UNKNOWN")] Unknown = 0,
        [pbr::OriginalName("WIFI_RADIO_POWER_STATE_ON")] On = 1,
        [pbr::OriginalName("WIFI_RADIO_POWER_STATE_OFF")] Off = 2,
      }

    }
    #endregion

  }
}

#endregion Designer generated code
