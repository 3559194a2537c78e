/*
 * Defines three protocol-buffer message classes: the manipulator's gripper, stow, carry and
 * hand-velocity state; per-service fault lists with a per-name severity map; and a request that
 * carries only a header. Each class follows the same cycle. The static Parser creates an empty
 * instance and fills it through MergeFrom(CodedInputStream). CalculateSize and WriteTo then
 * produce the wire form, skipping every field that holds its default value. Tags that no case
 * recognizes are kept in _unknownFields and written back after the known fields. Descriptor
 * lookups rely on each class's position (16, 17, 18) in RobotStateReflection's message list.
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
  /// State of the manipulator
  /// </summary>
  public sealed class ManipulatorState : pb::IMessage<ManipulatorState>
  {
    /// <summary>
    /// The factory gives the library a fresh empty instance, which MergeFrom(CodedInputStream) then
    /// fills from the input.
    /// </summary>
    private static readonly pb::MessageParser<ManipulatorState> _parser = new pb::MessageParser<ManipulatorState>(() => new ManipulatorState());
    /// <summary>
    /// Stays null until a tag with no matching case is read. WriteTo emits it after the known
    /// fields, so fields this class does not know survive a parse and write round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ManipulatorState> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by position 16 in RobotStateReflection's message list, so this
      // index must agree with that list's order.
      get { return RobotStateReflection.Descriptor.MessageTypes[16]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ManipulatorState() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ManipulatorState(ManipulatorState other) : this() {
      // Scalars and enums copy by value. The three nested messages are cloned so the copy shares
      // no mutable object with other, and a null nested field stays null.
      gripperOpenPercentage_ = other.gripperOpenPercentage_;
      isGripperHoldingItem_ = other.isGripperHoldingItem_;
      estimatedEndEffectorForceInHand_ = other.estimatedEndEffectorForceInHand_ != null ? other.estimatedEndEffectorForceInHand_.Clone() : null;
      stowState_ = other.stowState_;
      velocityOfHandInVision_ = other.velocityOfHandInVision_ != null ? other.velocityOfHandInVision_.Clone() : null;
      velocityOfHandInOdom_ = other.velocityOfHandInOdom_ != null ? other.velocityOfHandInOdom_.Clone() : null;
      carryState_ = other.carryState_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ManipulatorState Clone() {
      return new ManipulatorState(this);
    }

    /// <summary>Field number for the "gripper_open_percentage" field.</summary>
    public const int GripperOpenPercentageFieldNumber = 12;
    private double gripperOpenPercentage_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double GripperOpenPercentage {
      get { return gripperOpenPercentage_; }
      set {
        gripperOpenPercentage_ = value;
      }
    }

    /// <summary>Field number for the "is_gripper_holding_item" field.</summary>
    public const int IsGripperHoldingItemFieldNumber = 6;
    private bool isGripperHoldingItem_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsGripperHoldingItem {
      get { return isGripperHoldingItem_; }
      set {
        isGripperHoldingItem_ = value;
      }
    }

    /// <summary>Field number for the "estimated_end_effector_force_in_hand" field.</summary>
    public const int EstimatedEndEffectorForceInHandFieldNumber = 13;
    /// <summary>
    /// Null means the field is absent, and WriteTo, CalculateSize and GetHashCode then skip it. An
    /// empty Vec3, by contrast, is written as a zero-length message.
    /// </summary>
    private Vec3 estimatedEndEffectorForceInHand_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Vec3 EstimatedEndEffectorForceInHand {
      get { return estimatedEndEffectorForceInHand_; }
      set {
        estimatedEndEffectorForceInHand_ = value;
      }
    }

    /// <summary>Field number for the "stow_state" field.</summary>
    public const int StowStateFieldNumber = 9;
    /// <summary>
    /// Defaults to Unknown (0), which WriteTo treats as not set and leaves off the wire.
    /// </summary>
    private global::Elraria.Api.ManipulatorState.Types.StowState stowState_ = global::Elraria.Api.ManipulatorState.Types.StowState.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.ManipulatorState.Types.StowState StowState {
      get { return stowState_; }
      set {
        stowState_ = value;
      }
    }

    /// <summary>Field number for the "velocity_of_hand_in_vision" field.</summary>
    public const int VelocityOfHandInVisionFieldNumber = 14;
    private global::Elraria.Api.SE3Velocity velocityOfHandInVision_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.SE3Velocity VelocityOfHandInVision {
      get { return velocityOfHandInVision_; }
      set {
        velocityOfHandInVision_ = value;
      }
    }

    /// <summary>Field number for the "velocity_of_hand_in_odom" field.</summary>
    public const int VelocityOfHandInOdomFieldNumber = 15;
    private global::Elraria.Api.SE3Velocity velocityOfHandInOdom_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.SE3Velocity VelocityOfHandInOdom {
      get { return velocityOfHandInOdom_; }
      set {
        velocityOfHandInOdom_ = value;
      }
    }

    /// <summary>Field number for the "carry_state" field.</summary>
    public const int CarryStateFieldNumber = 16;
    private global::Elraria.Api.ManipulatorState.Types.CarryState carryState_ = global::Elraria.Api.ManipulatorState.Types.CarryState.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.ManipulatorState.Types.CarryState CarryState {
      get { return carryState_; }
      set {
        carryState_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns null or any object of another type into null, which the typed overload
      // then rejects.
      return Equals(other as ManipulatorState);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ManipulatorState other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares bit patterns, so a NaN equals a NaN with the same bits, while 0.0 and -0.0 count
      // as different.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(GripperOpenPercentage, other.GripperOpenPercentage)) return false;
      if (IsGripperHoldingItem != other.IsGripperHoldingItem) return false;
      // object.Equals treats two nulls as equal and a null against a set message as unequal,
      // otherwise deferring to the nested type's Equals.
      if (!object.Equals(EstimatedEndEffectorForceInHand, other.EstimatedEndEffectorForceInHand)) return false;
      if (StowState != other.StowState) return false;
      if (!object.Equals(VelocityOfHandInVision, other.VelocityOfHandInVision)) return false;
      if (!object.Equals(VelocityOfHandInOdom, other.VelocityOfHandInOdom)) return false;
      if (CarryState != other.CarryState) return false;
      // The static object.Equals also covers the case where one or both unknown-field sets are
      // null.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that is not at its default, so a message
      // left at all defaults hashes to 1.
      int hash = 1;
      if (GripperOpenPercentage != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(GripperOpenPercentage);
      if (IsGripperHoldingItem != false) hash ^= IsGripperHoldingItem.GetHashCode();
      if (estimatedEndEffectorForceInHand_ != null) hash ^= EstimatedEndEffectorForceInHand.GetHashCode();
      if (StowState != global::Elraria.Api.ManipulatorState.Types.StowState.Unknown) hash ^= StowState.GetHashCode();
      if (velocityOfHandInVision_ != null) hash ^= VelocityOfHandInVision.GetHashCode();
      if (velocityOfHandInOdom_ != null) hash ^= VelocityOfHandInOdom.GetHashCode();
      if (CarryState != global::Elraria.Api.ManipulatorState.Types.CarryState.Unknown) hash ^= CarryState.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces a JSON rendering meant for logs and debugging, not for the wire.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields go out in ascending field number (6, 9, 12, 13, 14, 15, 16), not in declaration
      // order. Each tag is fieldNumber << 3 | wireType; for example, 48 = 6 << 3 | 0 for the
      // varint bool.
      if (IsGripperHoldingItem != false) {
        output.WriteRawTag(48);
        output.WriteBool(IsGripperHoldingItem);
      }
      if (StowState != global::Elraria.Api.ManipulatorState.Types.StowState.Unknown) {
        // 72 = 9 << 3 | 0: the enum is sent as a varint of its integer value.
        output.WriteRawTag(72);
        output.WriteEnum((int) StowState);
      }
      if (GripperOpenPercentage != 0D) {
        // 97 = 12 << 3 | 1. Wire type 1 is a fixed 8-byte value, which is why CalculateSize counts
        // 1 + 8.
        output.WriteRawTag(97);
        output.WriteDouble(GripperOpenPercentage);
      }
      if (estimatedEndEffectorForceInHand_ != null) {
        // 106 = 13 << 3 | 2: a length-delimited nested message, written as a length prefix and
        // then its bytes. 114 and 122 do the same for fields 14 and 15.
        output.WriteRawTag(106);
        output.WriteMessage(EstimatedEndEffectorForceInHand);
      }
      if (velocityOfHandInVision_ != null) {
        output.WriteRawTag(114);
        output.WriteMessage(VelocityOfHandInVision);
      }
      if (velocityOfHandInOdom_ != null) {
        output.WriteRawTag(122);
        output.WriteMessage(VelocityOfHandInOdom);
      }
      if (CarryState != global::Elraria.Api.ManipulatorState.Types.CarryState.Unknown) {
        // Field 16 gives 16 << 3 | 0 = 128, which does not fit the 7 payload bits of one varint
        // byte. It is therefore sent as the two bytes 128, 1, and CalculateSize counts 2 for this
        // tag.
        output.WriteRawTag(128, 1);
        output.WriteEnum((int) CarryState);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must equal exactly what WriteTo emits, because ComputeMessageSize uses this total as the
      // length prefix when the message is nested. For example, GripperOpenPercentage 0.5 with
      // IsGripperHoldingItem true gives (1 + 8) + (1 + 1) = 11 bytes.
      int size = 0;
      if (GripperOpenPercentage != 0D) {
        size += 1 + 8;
      }
      if (IsGripperHoldingItem != false) {
        size += 1 + 1;
      }
      if (estimatedEndEffectorForceInHand_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EstimatedEndEffectorForceInHand);
      }
      if (StowState != global::Elraria.Api.ManipulatorState.Types.StowState.Unknown) {
        // ComputeEnumSize is the varint length of the value, so each declared StowState member
        // costs one byte here.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) StowState);
      }
      if (velocityOfHandInVision_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(VelocityOfHandInVision);
      }
      if (velocityOfHandInOdom_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(VelocityOfHandInOdom);
      }
      if (CarryState != global::Elraria.Api.ManipulatorState.Types.CarryState.Unknown) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) CarryState);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ManipulatorState other) {
      // A null other leaves this message unchanged.
      if (other == null) {
        return;
      }
      // A scalar or enum is copied only when other holds a non-default value, so merging never
      // resets a field to 0, false or Unknown. If this holds 0.3 and other holds 0, the result
      // keeps 0.3.
      if (other.GripperOpenPercentage != 0D) {
        GripperOpenPercentage = other.GripperOpenPercentage;
      }
      if (other.IsGripperHoldingItem != false) {
        IsGripperHoldingItem = other.IsGripperHoldingItem;
      }
      if (other.estimatedEndEffectorForceInHand_ != null) {
        // The nested message is merged field by field into the existing one, after creating an
        // empty one if absent, rather than being replaced. Both velocity fields below follow the
        // same rule.
        if (estimatedEndEffectorForceInHand_ == null) {
          EstimatedEndEffectorForceInHand = new global::Elraria.Api.Vec3();
        }
        EstimatedEndEffectorForceInHand.MergeFrom(other.EstimatedEndEffectorForceInHand);
      }
      if (other.StowState != global::Elraria.Api.ManipulatorState.Types.StowState.Unknown) {
        StowState = other.StowState;
      }
      if (other.velocityOfHandInVision_ != null) {
        if (velocityOfHandInVision_ == null) {
          VelocityOfHandInVision = new global::Elraria.Api.SE3Velocity();
        }
        VelocityOfHandInVision.MergeFrom(other.VelocityOfHandInVision);
      }
      if (other.velocityOfHandInOdom_ != null) {
        if (velocityOfHandInOdom_ == null) {
          VelocityOfHandInOdom = new global::Elraria.Api.SE3Velocity();
        }
        VelocityOfHandInOdom.MergeFrom(other.VelocityOfHandInOdom);
      }
      if (other.CarryState != global::Elraria.Api.ManipulatorState.Types.CarryState.Unknown) {
        CarryState = other.CarryState;
      }
      // Combines both unknown-field sets so neither side's unrecognized data is lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop. A field seen twice therefore takes the later scalar value, or merges both nested
      // messages.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any tag not listed, including a known field number arriving with a different wire
          // type, goes into _unknownFields instead of failing the parse.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 48: {
            IsGripperHoldingItem = input.ReadBool();
            break;
          }
          case 72: {
            // C# lets an enum hold any int, so a number outside the declared members is kept as is
            // and WriteTo sends it back unchanged.
            StowState = (global::Elraria.Api.ManipulatorState.Types.StowState) input.ReadEnum();
            break;
          }
          case 97: {
            GripperOpenPercentage = input.ReadDouble();
            break;
          }
          case 106: {
            // Reading into the existing instance means a second occurrence of tag 106 merges into
            // the first rather than replacing it.
            if (estimatedEndEffectorForceInHand_ == null) {
              EstimatedEndEffectorForceInHand = new global::Elraria.Api.Vec3();
            }
            input.ReadMessage(EstimatedEndEffectorForceInHand);
            break;
          }
          case 114: {
            if (velocityOfHandInVision_ == null) {
              VelocityOfHandInVision = new global::Elraria.Api.SE3Velocity();
            }
            input.ReadMessage(VelocityOfHandInVision);
            break;
          }
          case 122: {
            if (velocityOfHandInOdom_ == null) {
              VelocityOfHandInOdom = new global::Elraria.Api.SE3Velocity();
            }
            input.ReadMessage(VelocityOfHandInOdom);
            break;
          }
          // Matches the decoded tag value 128, which arrives as the two bytes 128, 1 written for
          // field 16.
          case 128: {
            CarryState = (global::Elraria.Api.ManipulatorState.Types.CarryState) input.ReadEnum();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the ManipulatorState message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Values carried in field 9; Unknown (0) is the default and is never written.
      /// </summary>
      public enum StowState {
        [pbr::OriginalName("STOWSTATE_UNKNOWN")] Unknown = 0,
        [pbr::OriginalName("STOWSTATE_STOWED")] Stowed = 1,
        [pbr::OriginalName("STOWSTATE_DEPLOYED")] Deployed = 2,
      }

      /// <summary>
      /// Values carried in field 16; as with StowState, Unknown (0) is the default and is omitted
      /// on the wire.
      /// </summary>
      public enum CarryState {
        [pbr::OriginalName("CARRY_STATE_UNKNOWN")] Unknown = 0,
        [pbr::OriginalName("CARRY_STATE_NOT_CARRIABLE")] NotCarriable = 1,
        [pbr::OriginalName("CARRY_STATE_CARRIABLE")] Carriable = 2,
        [pbr::OriginalName("CARRY_STATE_CARRIABLE_AND_STOWABLE")] CarriableAndStowable = 3,
      }

    }
    #endregion

  }

  /// <summary>
  /// Fault status of individual services.
  /// </summary>
  public sealed class ServiceFaultState : pb::IMessage<ServiceFaultState>
  {
    /// <summary>
    /// The factory gives the library a fresh instance whose collections start empty, never null.
    /// </summary>
    private static readonly pb::MessageParser<ServiceFaultState> _parser = new pb::MessageParser<ServiceFaultState>(() => new ServiceFaultState());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ServiceFaultState> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 17 in RobotStateReflection's message list, matching the order there.
      get { return RobotStateReflection.Descriptor.MessageTypes[17]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ServiceFaultState() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ServiceFaultState(ServiceFaultState other) : this() {
      // Each collection is cloned so the copy owns its own lists and map. RepeatedField.Clone also
      // clones the ServiceFault elements.
      faults_ = other.faults_.Clone();
      historicalFaults_ = other.historicalFaults_.Clone();
      aggregated_ = other.aggregated_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ServiceFaultState Clone() {
      return new ServiceFaultState(this);
    }

    /// <summary>Field number for the "faults" field.</summary>
    public const int FaultsFieldNumber = 1;
    /// <summary>
    /// Each ServiceFault in repeated field 1 is written as its own length-delimited entry under tag
    /// 10 (1 &lt;&lt; 3 | 2).
    /// </summary>
    private static readonly pb::FieldCodec<global::Elraria.Api.ServiceFault> _repeated_faults_codec
        = pb::FieldCodec.ForMessage(10, global::Elraria.Api.ServiceFault.Parser);
    /// <summary>
    /// Readonly and exposed through a getter only, so callers change the list's contents instead of
    /// replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Elraria.Api.ServiceFault> faults_ = new pbc::RepeatedField<global::Elraria.Api.ServiceFault>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Elraria.Api.ServiceFault> Faults {
      get { return faults_; }
    }

    /// <summary>Field number for the "historical_faults" field.</summary>
    public const int HistoricalFaultsFieldNumber = 2;
    /// <summary>
    /// Same scheme for field 2, under tag 18 (2 &lt;&lt; 3 | 2).
    /// </summary>
    private static readonly pb::FieldCodec<global::Elraria.Api.ServiceFault> _repeated_historicalFaults_codec
        = pb::FieldCodec.ForMessage(18, global::Elraria.Api.ServiceFault.Parser);
    private readonly pbc::RepeatedField<global::Elraria.Api.ServiceFault> historicalFaults_ = new pbc::RepeatedField<global::Elraria.Api.ServiceFault>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Elraria.Api.ServiceFault> HistoricalFaults {
      get { return historicalFaults_; }
    }

    /// <summary>Field number for the "aggregated" field.</summary>
    public const int AggregatedFieldNumber = 3;
    /// <summary>
    /// Map field 3 is sent as repeated entry messages under tag 26 (3 &lt;&lt; 3 | 2). Each entry
    /// holds the string key as its field 1 (tag 10) and the Severity as its field 2 (tag 16,
    /// varint), with Unknown as the value's default.
    /// </summary>
    private static readonly pbc::MapField<string, global::Elraria.Api.ServiceFault.Types.Severity>.Codec _map_aggregated_codec
        = new pbc::MapField<string, global::Elraria.Api.ServiceFault.Types.Severity>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForEnum(16, x => (int) x, x => (global::Elraria.Api.ServiceFault.Types.Severity) x, global::Elraria.Api.ServiceFault.Types.Severity.Unknown), 26);
    private readonly pbc::MapField<string, global::Elraria.Api.ServiceFault.Types.Severity> aggregated_ = new pbc::MapField<string, global::Elraria.Api.ServiceFault.Types.Severity>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, global::Elraria.Api.ServiceFault.Types.Severity> Aggregated {
      get { return aggregated_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ServiceFaultState);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ServiceFaultState other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField.Equals compares elements pairwise in order, so the same faults in another
      // order make the messages unequal. The map comparison below goes by key.
      if(!faults_.Equals(other.faults_)) return false;
      if(!historicalFaults_.Equals(other.historicalFaults_)) return false;
      if (!Aggregated.Equals(other.Aggregated)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Collections are always hashed, even when empty, since these fields are never null.
      hash ^= faults_.GetHashCode();
      hash ^= historicalFaults_.GetHashCode();
      hash ^= Aggregated.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // An empty list or map writes nothing, so a fresh ServiceFaultState serializes to zero bytes
      // unless it holds unknown fields.
      faults_.WriteTo(output, _repeated_faults_codec);
      historicalFaults_.WriteTo(output, _repeated_historicalFaults_codec);
      aggregated_.WriteTo(output, _map_aggregated_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each codec counts its own tags, length prefixes and elements, matching what WriteTo emits
      // through the same codecs.
      size += faults_.CalculateSize(_repeated_faults_codec);
      size += historicalFaults_.CalculateSize(_repeated_historicalFaults_codec);
      size += aggregated_.CalculateSize(_map_aggregated_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ServiceFaultState other) {
      if (other == null) {
        return;
      }
      // Appends other's faults after the existing ones instead of replacing them; the map entries
      // from other are added into this map.
      faults_.Add(other.faults_);
      historicalFaults_.Add(other.historicalFaults_);
      aggregated_.Add(other.aggregated_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Each tag 10 carries one element, so the list grows in the order the elements arrive.
            faults_.AddEntriesFrom(input, _repeated_faults_codec);
            break;
          }
          case 18: {
            historicalFaults_.AddEntriesFrom(input, _repeated_historicalFaults_codec);
            break;
          }
          case 26: {
            // Each tag-26 occurrence carries one key and severity pair, which is added to the map.
            aggregated_.AddEntriesFrom(input, _map_aggregated_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Request message carrying only an optional RequestHeader as field 1. When the header is set, it
  /// serializes as tag 10 plus the length-prefixed header; when it is not, it serializes to nothing
  /// beyond any held unknown fields.
  /// </summary>
  public sealed class RobotStateRequest : pb::IMessage<RobotStateRequest>
  {
    private static readonly pb::MessageParser<RobotStateRequest> _parser = new pb::MessageParser<RobotStateRequest>(() => new RobotStateRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RobotStateRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 18 in RobotStateReflection's message list, matching the order there.
      get { return RobotStateReflection.Descriptor.MessageTypes[18]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RobotStateRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RobotStateRequest(RobotStateRequest other) : this() {
      // The header is cloned so the copy does not share it; a null header stays null.
      header_ = other.header_ != null ? other.header_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RobotStateRequest Clone() {
      return new RobotStateRequest(this);
    }

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    private global::Elraria.Api.RequestHeader header_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.RequestHeader Header {
      get { return header_; }
      set {
        header_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RobotStateRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RobotStateRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two absent headers as equal before deferring to RequestHeader's
      // Equals.
      if (!object.Equals(Header, other.Header)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (header_ != null) {
        // 10 = 1 << 3 | 2: the header is a length-delimited nested message.
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (header_ != null) {
        // One tag byte plus ComputeMessageSize, which already includes the header's length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RobotStateRequest other) {
      if (other == null) {
        return;
      }
      if (other.header_ != null) {
        // An existing header is merged into rather than replaced; an empty one is created first if
        // this request has none.
        if (header_ == null) {
          Header = new global::Elraria.Api.RequestHeader();
        }
        Header.MergeFrom(other.Header);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A repeated tag 10 in the input merges into the header already read instead of
            // discarding it.
            if (header_ == null) {
              Header = new global::Elraria.Api.RequestHeader();
            }
            input.ReadMessage(Header);
            break;
          }
        }
      }
    }
  }
  #endregion

}

#endregion Designer generated code
