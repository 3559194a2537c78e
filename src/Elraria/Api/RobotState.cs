/*
 * Holds a robot status snapshot as a protocol buffer message with seven optional submessages and
 * four repeated lists, and converts it to and from the protobuf binary wire format. Parsing goes
 * through Parser, which builds an empty instance and fills it in MergeFrom(CodedInputStream) by
 * dispatching on each wire tag. WriteTo emits the same tags, and CalculateSize must count exactly
 * the bytes WriteTo produces. Clone and the copy constructor make deep copies, while
 * MergeFrom(RobotState) folds one snapshot into another. Tags the switch does not recognise are
 * kept in _unknownFields so they survive a parse-and-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>
  /// Each literal tag below is (field number &lt;&lt; 3) | 2, the length-delimited wire type used
  /// for submessages, so field 1 gives 10, field 2 gives 18 and field 11 gives 90. The tags in
  /// WriteTo, MergeFrom and the codecs must change together with any field number.
  /// </summary>
  public sealed class RobotState : pb::IMessage<RobotState> {
  /// <summary>
  /// The factory hands the parser a fresh empty message each time, which the parser then fills
  /// through MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<RobotState> _parser = new pb::MessageParser<RobotState>(() => new RobotState());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in, and every use below checks for null
  /// first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<RobotState> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up entry 2 of the reflection descriptor's message types, so this message's position
    // among the schema's messages must keep matching that index.
    get { return global::Elraria.Api.RobotStateReflection.Descriptor.MessageTypes[2]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// Starts with every submessage null and every list empty, which is the state the parser factory
  /// relies on.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RobotState() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RobotState(RobotState other) : this() {
    // Each singular submessage is cloned rather than shared, and a null one stays null, so editing
    // the copy never alters the original.
    powerState_ = other.powerState_ != null ? other.powerState_.Clone() : null;
    // RepeatedField.Clone copies the list and deep-clones its message elements, so the two
    // messages get independent lists.
    batteryStates_ = other.batteryStates_.Clone();
    commsStates_ = other.commsStates_.Clone();
    systemFaultState_ = other.systemFaultState_ != null ? other.systemFaultState_.Clone() : null;
    estopStates_ = other.estopStates_.Clone();
    kinematicState_ = other.kinematicState_ != null ? other.kinematicState_.Clone() : null;
    behaviorFaultState_ = other.behaviorFaultState_ != null ? other.behaviorFaultState_.Clone() : null;
    footState_ = other.footState_.Clone();
    manipulatorState_ = other.manipulatorState_ != null ? other.manipulatorState_.Clone() : null;
    serviceFaultState_ = other.serviceFaultState_ != null ? other.serviceFaultState_.Clone() : null;
    // Unknown fields are copied too, so a clone writes the same bytes as its source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RobotState Clone() {
    // Same deep copy as the copy constructor.
    return new RobotState(this);
  }

  /// <summary>Field number for the "power_state" field.</summary>
  public const int PowerStateFieldNumber = 1;
  /// <summary>
  /// Null means the field is absent: WriteTo and CalculateSize skip it, and Equals treats two nulls
  /// as equal.
  /// </summary>
  private global::Elraria.Api.PowerState powerState_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.PowerState PowerState {
    get { return powerState_; }
    set {
      // There is no null check, so assigning null clears the field. The object is stored by
      // reference, so later changes to it show through this message.
      powerState_ = value;
    }
  }

  /// <summary>Field number for the "battery_states" field.</summary>
  public const int BatteryStatesFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2 as a length-delimited message, and BatteryState.Parser reads each element.
  /// </summary>
  private static readonly pb::FieldCodec<global::Elraria.Api.BatteryState> _repeated_batteryStates_codec
      = pb::FieldCodec.ForMessage(18, global::Elraria.Api.BatteryState.Parser);
  /// <summary>
  /// Readonly and never null. The property has no setter, so callers add or remove entries on this
  /// one list.
  /// </summary>
  private readonly pbc::RepeatedField<global::Elraria.Api.BatteryState> batteryStates_ = new pbc::RepeatedField<global::Elraria.Api.BatteryState>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Elraria.Api.BatteryState> BatteryStates {
    get { return batteryStates_; }
  }

  /// <summary>Field number for the "comms_states" field.</summary>
  public const int CommsStatesFieldNumber = 3;
  /// <summary>
  /// Tag 26 is field 3 shifted left by three bits, plus wire type 2.
  /// </summary>
  private static readonly pb::FieldCodec<global::Elraria.Api.CommsState> _repeated_commsStates_codec
      = pb::FieldCodec.ForMessage(26, global::Elraria.Api.CommsState.Parser);
  private readonly pbc::RepeatedField<global::Elraria.Api.CommsState> commsStates_ = new pbc::RepeatedField<global::Elraria.Api.CommsState>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Elraria.Api.CommsState> CommsStates {
    get { return commsStates_; }
  }

  /// <summary>Field number for the "system_fault_state" field.</summary>
  public const int SystemFaultStateFieldNumber = 4;
  private global::Elraria.Api.SystemFaultState systemFaultState_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.SystemFaultState SystemFaultState {
    get { return systemFaultState_; }
    set {
      systemFaultState_ = value;
    }
  }

  /// <summary>Field number for the "estop_states" field.</summary>
  public const int EstopStatesFieldNumber = 5;
  /// <summary>
  /// Tag 42 encodes field 5, and the same tag is matched in MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::FieldCodec<global::Elraria.Api.EStopState> _repeated_estopStates_codec
      = pb::FieldCodec.ForMessage(42, global::Elraria.Api.EStopState.Parser);
  private readonly pbc::RepeatedField<global::Elraria.Api.EStopState> estopStates_ = new pbc::RepeatedField<global::Elraria.Api.EStopState>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Elraria.Api.EStopState> EstopStates {
    get { return estopStates_; }
  }

  /// <summary>Field number for the "kinematic_state" field.</summary>
  public const int KinematicStateFieldNumber = 6;
  private global::Elraria.Api.KinematicState kinematicState_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.KinematicState KinematicState {
    get { return kinematicState_; }
    set {
      kinematicState_ = value;
    }
  }

  /// <summary>Field number for the "behavior_fault_state" field.</summary>
  public const int BehaviorFaultStateFieldNumber = 7;
  private global::Elraria.Api.BehaviorFaultState behaviorFaultState_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.BehaviorFaultState BehaviorFaultState {
    get { return behaviorFaultState_; }
    set {
      behaviorFaultState_ = value;
    }
  }

  /// <summary>Field number for the "foot_state" field.</summary>
  public const int FootStateFieldNumber = 8;
  /// <summary>
  /// Tag 66 encodes field 8.
  /// </summary>
  private static readonly pb::FieldCodec<global::Elraria.Api.FootState> _repeated_footState_codec
      = pb::FieldCodec.ForMessage(66, global::Elraria.Api.FootState.Parser);
  private readonly pbc::RepeatedField<global::Elraria.Api.FootState> footState_ = new pbc::RepeatedField<global::Elraria.Api.FootState>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Elraria.Api.FootState> FootState {
    get { return footState_; }
  }

  /// <summary>Field number for the "manipulator_state" field.</summary>
  public const int ManipulatorStateFieldNumber = 11;
  /// <summary>
  /// Field number 11 maps to tag 90. It is declared before field 10 here, but WriteTo writes field
  /// 10 first so the output stays in ascending field order.
  /// </summary>
  private global::Elraria.Api.ManipulatorState manipulatorState_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.ManipulatorState ManipulatorState {
    get { return manipulatorState_; }
    set {
      manipulatorState_ = value;
    }
  }

  /// <summary>Field number for the "service_fault_state" field.</summary>
  public const int ServiceFaultStateFieldNumber = 10;
  /// <summary>
  /// Field number 10 maps to tag 82.
  /// </summary>
  private global::Elraria.Api.ServiceFaultState serviceFaultState_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.ServiceFaultState ServiceFaultState {
    get { return serviceFaultState_; }
    set {
      serviceFaultState_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // A null argument or one of another type becomes null through the as cast, and the typed
    // overload then returns false.
    return Equals(other as RobotState);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(RobotState other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals counts two null submessages as equal and a null against a set one as
    // different; otherwise it defers to the submessage's own Equals.
    if (!object.Equals(PowerState, other.PowerState)) return false;
    // RepeatedField.Equals compares lengths and then elements in order, so the same entries in a
    // different order make the messages unequal.
    if(!batteryStates_.Equals(other.batteryStates_)) return false;
    if(!commsStates_.Equals(other.commsStates_)) return false;
    if (!object.Equals(SystemFaultState, other.SystemFaultState)) return false;
    if(!estopStates_.Equals(other.estopStates_)) return false;
    if (!object.Equals(KinematicState, other.KinematicState)) return false;
    if (!object.Equals(BehaviorFaultState, other.BehaviorFaultState)) return false;
    if(!footState_.Equals(other.footState_)) return false;
    if (!object.Equals(ManipulatorState, other.ManipulatorState)) return false;
    if (!object.Equals(ServiceFaultState, other.ServiceFaultState)) return false;
    // Unknown fields count too, so two messages that differ only in unrecognised tags are not
    // equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each present field. Absent submessages add nothing,
    // which matches Equals treating them as null, so equal messages give equal hashes.
    int hash = 1;
    if (powerState_ != null) hash ^= PowerState.GetHashCode();
    hash ^= batteryStates_.GetHashCode();
    hash ^= commsStates_.GetHashCode();
    if (systemFaultState_ != null) hash ^= SystemFaultState.GetHashCode();
    hash ^= estopStates_.GetHashCode();
    if (kinematicState_ != null) hash ^= KinematicState.GetHashCode();
    if (behaviorFaultState_ != null) hash ^= BehaviorFaultState.GetHashCode();
    hash ^= footState_.GetHashCode();
    if (manipulatorState_ != null) hash ^= ManipulatorState.GetHashCode();
    if (serviceFaultState_ != null) hash ^= ServiceFaultState.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Returns the message as a diagnostic JSON string.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Fields go out in ascending field number, each as a tag byte followed by a length-prefixed
    // submessage. An absent submessage writes nothing.
    if (powerState_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(PowerState);
    }
    // An empty list writes nothing. Each element is written with its own tag 18 and length prefix.
    batteryStates_.WriteTo(output, _repeated_batteryStates_codec);
    commsStates_.WriteTo(output, _repeated_commsStates_codec);
    if (systemFaultState_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(SystemFaultState);
    }
    estopStates_.WriteTo(output, _repeated_estopStates_codec);
    if (kinematicState_ != null) {
      output.WriteRawTag(50);
      output.WriteMessage(KinematicState);
    }
    if (behaviorFaultState_ != null) {
      output.WriteRawTag(58);
      output.WriteMessage(BehaviorFaultState);
    }
    footState_.WriteTo(output, _repeated_footState_codec);
    // Field 10 (tag 82) goes out before field 11 (tag 90), which keeps ascending order even though
    // the declarations above list field 11 first.
    if (serviceFaultState_ != null) {
      output.WriteRawTag(82);
      output.WriteMessage(ServiceFaultState);
    }
    if (manipulatorState_ != null) {
      output.WriteRawTag(90);
      output.WriteMessage(ManipulatorState);
    }
    if (_unknownFields != null) {
      // Unknown fields go last, in the form they were read.
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // The total must match WriteTo byte for byte, because the length prefix written for this
    // message inside a parent relies on it, and so does any buffer sized from it.
    int size = 0;
    if (powerState_ != null) {
      // The 1 is the tag byte: every tag here is below 128 and fits in one varint byte.
      // ComputeMessageSize adds the length prefix and the submessage body, so a 5-byte PowerState
      // costs 1 + 1 + 5 = 7 bytes.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(PowerState);
    }
    // Sums tag, length prefix and body for each element, so an empty list adds 0.
    size += batteryStates_.CalculateSize(_repeated_batteryStates_codec);
    size += commsStates_.CalculateSize(_repeated_commsStates_codec);
    if (systemFaultState_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(SystemFaultState);
    }
    size += estopStates_.CalculateSize(_repeated_estopStates_codec);
    if (kinematicState_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(KinematicState);
    }
    if (behaviorFaultState_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(BehaviorFaultState);
    }
    size += footState_.CalculateSize(_repeated_footState_codec);
    if (manipulatorState_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ManipulatorState);
    }
    if (serviceFaultState_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ServiceFaultState);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(RobotState other) {
    // A null source leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Submessages merge recursively. A missing local one is first created empty, then the other's
    // set fields are merged into it, so fields set here but not there survive.
    if (other.powerState_ != null) {
      if (powerState_ == null) {
        PowerState = new global::Elraria.Api.PowerState();
      }
      PowerState.MergeFrom(other.PowerState);
    }
    // Repeated fields are appended, not replaced: merging a message with two batteries into one
    // with three leaves five.
    batteryStates_.Add(other.batteryStates_);
    commsStates_.Add(other.commsStates_);
    if (other.systemFaultState_ != null) {
      if (systemFaultState_ == null) {
        SystemFaultState = new global::Elraria.Api.SystemFaultState();
      }
      SystemFaultState.MergeFrom(other.SystemFaultState);
    }
    estopStates_.Add(other.estopStates_);
    if (other.kinematicState_ != null) {
      if (kinematicState_ == null) {
        KinematicState = new global::Elraria.Api.KinematicState();
      }
      KinematicState.MergeFrom(other.KinematicState);
    }
    if (other.behaviorFaultState_ != null) {
      if (behaviorFaultState_ == null) {
        BehaviorFaultState = new global::Elraria.Api.BehaviorFaultState();
      }
      BehaviorFaultState.MergeFrom(other.BehaviorFaultState);
    }
    footState_.Add(other.footState_);
    if (other.manipulatorState_ != null) {
      if (manipulatorState_ == null) {
        ManipulatorState = new global::Elraria.Api.ManipulatorState();
      }
      ManipulatorState.MergeFrom(other.ManipulatorState);
    }
    if (other.serviceFaultState_ != null) {
      if (serviceFaultState_ == null) {
        ServiceFaultState = new global::Elraria.Api.ServiceFaultState();
      }
      ServiceFaultState.MergeFrom(other.ServiceFaultState);
    }
    // Unknown fields from the other message are added to this one's set.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length limit, and that ends the
    // loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognised tags are stored rather than dropped, so WriteTo can emit them again. This
          // includes a known field number sent with a different wire type, because the switch
          // matches the whole tag.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // A repeated occurrence of a singular submessage merges into the existing object rather
          // than replacing it, as the wire format requires for message fields.
          if (powerState_ == null) {
            PowerState = new global::Elraria.Api.PowerState();
          }
          input.ReadMessage(PowerState);
          break;
        }
        case 18: {
          // Each occurrence of tag 18 adds one BatteryState, and entries keep their wire order.
          batteryStates_.AddEntriesFrom(input, _repeated_batteryStates_codec);
          break;
        }
        case 26: {
          commsStates_.AddEntriesFrom(input, _repeated_commsStates_codec);
          break;
        }
        case 34: {
          if (systemFaultState_ == null) {
            SystemFaultState = new global::Elraria.Api.SystemFaultState();
          }
          input.ReadMessage(SystemFaultState);
          break;
        }
        case 42: {
          estopStates_.AddEntriesFrom(input, _repeated_estopStates_codec);
          break;
        }
        case 50: {
          if (kinematicState_ == null) {
            KinematicState = new global::Elraria.Api.KinematicState();
          }
          input.ReadMessage(KinematicState);
          break;
        }
        case 58: {
          if (behaviorFaultState_ == null) {
            BehaviorFaultState = new global::Elraria.Api.BehaviorFaultState();
          }
          input.ReadMessage(BehaviorFaultState);
          break;
        }
        case 66: {
          footState_.AddEntriesFrom(input, _repeated_footState_codec);
          break;
        }
        // Tag 82 is field 10 and is checked before tag 90, field 11; dispatch does not depend on
        // this order.
        case 82: {
          if (serviceFaultState_ == null) {
            ServiceFaultState = new global::Elraria.Api.ServiceFaultState();
          }
          input.ReadMessage(ServiceFaultState);
          break;
        }
        case 90: {
          if (manipulatorState_ == null) {
            ManipulatorState = new global::Elraria.Api.ManipulatorState();
          }
          input.ReadMessage(ManipulatorState);
          break;
        }
      }
    }
  }

    }

}

#endregion Designer generated code
