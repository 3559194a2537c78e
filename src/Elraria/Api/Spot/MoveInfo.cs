/*
 * Defines the MoveInfo protocol buffer message: a move's name, its length in slices, whether it
 * can be extended, the transition states it may start from and the one it ends in, a time range,
 * three body-part control flags and an optional nested display message. Data comes in through the
 * static Parser or MergeFrom(CodedInputStream), which decode wire tags into the private fields. It
 * goes out through WriteTo, which writes each non-default field in field-number order and then any
 * preserved unknown fields. CalculateSize mirrors WriteTo byte for byte, so the two must change
 * together. Equality, hashing and merging all treat zero, false, empty and Unknown as "not set".
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Elraria.Api.Spot {

  /// <summary>
  /// Each field sits in a private backing field behind a property. The nested Display message and
  /// the entrance-state list are the reference members that need deep copying.
  /// </summary>
  public sealed class MoveInfo : pb::IMessage<MoveInfo> {
    /// <summary>
    /// Shared parser that builds a fresh, empty MoveInfo for each parse and then fills it from the
    /// input.
    /// </summary>
    private static readonly pb::MessageParser<MoveInfo> _parser = new pb::MessageParser<MoveInfo>(() => new MoveInfo());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MoveInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the message up by position 7 in the reflection descriptor, so it depends on the
      // order of message types in that descriptor.
      get { return global::Elraria.Api.Spot.ChoreographySequenceReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    /// <summary>
    /// Holds fields read from input whose tags this class does not recognise. It stays null until
    /// one is seen, and WriteTo emits them again so they survive a read-write round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MoveInfo() {
    }

    /// <summary>
    /// Deep copy: the list and the display message are cloned, so changing the copy never touches
    /// the source. Strings and value-type fields can be assigned directly.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MoveInfo(MoveInfo other) : this() {
      name_ = other.name_;
      moveLengthSlices_ = other.moveLengthSlices_;
      isExtendable_ = other.isExtendable_;
      entranceStates_ = other.entranceStates_.Clone();
      exitState_ = other.exitState_;
      minTime_ = other.minTime_;
      maxTime_ = other.maxTime_;
      controlsArm_ = other.controlsArm_;
      controlsLegs_ = other.controlsLegs_;
      controlsBody_ = other.controlsBody_;
      // A null display in the source stays null in the copy rather than becoming an empty message.
      display_ = other.display_ != null ? other.display_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MoveInfo Clone() {
      return new MoveInfo(this);
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 1;
    /// <summary>
    /// Starts as an empty string rather than null, so the Name.Length checks below never see null.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        // Null is rejected with ArgumentNullException, which keeps the never-null rule that the
        // length checks rely on.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "move_length_slices" field.</summary>
    public const int MoveLengthSlicesFieldNumber = 2;
    private int moveLengthSlices_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MoveLengthSlices {
      get { return moveLengthSlices_; }
      set {
        moveLengthSlices_ = value;
      }
    }

    /// <summary>Field number for the "is_extendable" field.</summary>
    public const int IsExtendableFieldNumber = 3;
    private bool isExtendable_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsExtendable {
      get { return isExtendable_; }
      set {
        isExtendable_ = value;
      }
    }

    /// <summary>Field number for the "entrance_states" field.</summary>
    public const int EntranceStatesFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with wire type 2 (4 &lt;&lt; 3 | 2). WriteTo therefore emits the states as
    /// one packed, length-prefixed block of varints rather than one tag per value.
    /// </summary>
    private static readonly pb::FieldCodec<global::Elraria.Api.Spot.MoveInfo.Types.TransitionState> _repeated_entranceStates_codec
        = pb::FieldCodec.ForEnum(34, x => (int) x, x => (global::Elraria.Api.Spot.MoveInfo.Types.TransitionState) x);
    /// <summary>
    /// Read-only and never null. Callers change the contents through the property, and MergeFrom
    /// appends to it rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Elraria.Api.Spot.MoveInfo.Types.TransitionState> entranceStates_ = new pbc::RepeatedField<global::Elraria.Api.Spot.MoveInfo.Types.TransitionState>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Elraria.Api.Spot.MoveInfo.Types.TransitionState> EntranceStates {
      get { return entranceStates_; }
    }

    /// <summary>Field number for the "exit_state" field.</summary>
    public const int ExitStateFieldNumber = 5;
    /// <summary>
    /// Unknown (0) is the default and counts as unset, so it is never written.
    /// </summary>
    private global::Elraria.Api.Spot.MoveInfo.Types.TransitionState exitState_ = global::Elraria.Api.Spot.MoveInfo.Types.TransitionState.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.MoveInfo.Types.TransitionState ExitState {
      get { return exitState_; }
      set {
        exitState_ = value;
      }
    }

    /// <summary>Field number for the "min_time" field.</summary>
    public const int MinTimeFieldNumber = 6;
    /// <summary>
    /// Zero counts as unset for both times: a move with MinTime 0 is sent with no field 6 at all.
    /// </summary>
    private double minTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double MinTime {
      get { return minTime_; }
      set {
        minTime_ = value;
      }
    }


    private double maxTime_;
    /// <summary>Field number for the "max_time" field.</summary>
    public const int MaxTimeFieldNumber = 7;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double MaxTime {
      get { return maxTime_; }
      set {
        maxTime_ = value;
      }
    }

    /// <summary>Field number for the "controls_arm" field.</summary>
    public const int ControlsArmFieldNumber = 8;
    private bool controlsArm_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ControlsArm {
      get { return controlsArm_; }
      set {
        controlsArm_ = value;
      }
    }

    /// <summary>Field number for the "controls_legs" field.</summary>
    public const int ControlsLegsFieldNumber = 9;
    private bool controlsLegs_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ControlsLegs {
      get { return controlsLegs_; }
      set {
        controlsLegs_ = value;
      }
    }

    /// <summary>Field number for the "controls_body" field.</summary>
    public const int ControlsBodyFieldNumber = 10;
    private bool controlsBody_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ControlsBody {
      get { return controlsBody_; }
      set {
        controlsBody_ = value;
      }
    }

    /// <summary>Field number for the "display" field.</summary>
    public const int DisplayFieldNumber = 11;
    /// <summary>
    /// Null means absent; presence is tracked by the reference alone. An empty but non-null display
    /// is still written, as a zero-length message costing two bytes.
    /// </summary>
    private global::Elraria.Api.Spot.ChoreographerDisplayInfo display_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.ChoreographerDisplayInfo Display {
      get { return display_; }
      set {
        display_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Anything that is not a MoveInfo, including null, becomes null through the cast and so
      // compares unequal.
      return Equals(other as MoveInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MoveInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      if (MoveLengthSlices != other.MoveLengthSlices) return false;
      if (IsExtendable != other.IsExtendable) return false;
      // The lists match only if they hold the same states in the same order.
      if(!entranceStates_.Equals(other.entranceStates_)) return false;
      if (ExitState != other.ExitState) return false;
      // Doubles are compared by their bit patterns, so NaN equals NaN while 0.0 and -0.0 differ.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MinTime, other.MinTime)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MaxTime, other.MaxTime)) return false;
      if (ControlsArm != other.ControlsArm) return false;
      if (ControlsLegs != other.ControlsLegs) return false;
      if (ControlsBody != other.ControlsBody) return false;
      // object.Equals handles either side being null and otherwise defers to the display message's
      // own equality.
      if (!object.Equals(Display, other.Display)) return false;
      // Unknown fields count too, so two messages that differ only in unrecognised data are
      // unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs the hash of each non-default field into a seed of 1. Skipping defaults follows the
      // same presence rules as WriteTo.
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (MoveLengthSlices != 0) hash ^= MoveLengthSlices.GetHashCode();
      if (IsExtendable != false) hash ^= IsExtendable.GetHashCode();
      // The list is hashed unconditionally, and its hash depends on its contents.
      hash ^= entranceStates_.GetHashCode();
      if (ExitState != global::Elraria.Api.Spot.MoveInfo.Types.TransitionState.Unknown) hash ^= ExitState.GetHashCode();
      if (MinTime != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MinTime);
      if (MaxTime != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MaxTime);
      if (ControlsArm != false) hash ^= ControlsArm.GetHashCode();
      if (ControlsLegs != false) hash ^= ControlsLegs.GetHashCode();
      if (ControlsBody != false) hash ^= ControlsBody.GetHashCode();
      if (display_ != null) hash ^= Display.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as diagnostic JSON, meant for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each raw tag is the field number shifted left three bits plus the wire type. For example,
      // 10 is field 1 as length-delimited (1 << 3 | 2) and 16 is field 2 as a varint (2 << 3 | 0).
      if (Name.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (MoveLengthSlices != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(MoveLengthSlices);
      }
      if (IsExtendable != false) {
        output.WriteRawTag(24);
        output.WriteBool(IsExtendable);
      }
      // The list writes nothing when empty, so an empty list produces no field 4.
      entranceStates_.WriteTo(output, _repeated_entranceStates_codec);
      if (ExitState != global::Elraria.Api.Spot.MoveInfo.Types.TransitionState.Unknown) {
        output.WriteRawTag(40);
        output.WriteEnum((int) ExitState);
      }
      // 49 is field 6 with wire type 1 (6 << 3 | 1), a fixed 8-byte double; 57 is field 7 encoded
      // the same way.
      if (MinTime != 0D) {
        output.WriteRawTag(49);
        output.WriteDouble(MinTime);
      }
      if (MaxTime != 0D) {
        output.WriteRawTag(57);
        output.WriteDouble(MaxTime);
      }
      if (ControlsArm != false) {
        output.WriteRawTag(64);
        output.WriteBool(ControlsArm);
      }
      if (ControlsLegs != false) {
        output.WriteRawTag(72);
        output.WriteBool(ControlsLegs);
      }
      if (ControlsBody != false) {
        output.WriteRawTag(80);
        output.WriteBool(ControlsBody);
      }
      // 90 is field 11 as length-delimited: the display is written as a length prefix followed by
      // its own encoding.
      if (display_ != null) {
        output.WriteRawTag(90);
        output.WriteMessage(Display);
      }
      // Unknown fields go last, after all known fields, in the order they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each term is one tag byte plus the encoded value. One byte suffices because every field
      // number here is between 1 and 11.
      int size = 0;
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (MoveLengthSlices != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MoveLengthSlices);
      }
      if (IsExtendable != false) {
        // A bool is always one varint byte, so a true flag costs 2 bytes.
        size += 1 + 1;
      }
      // Includes the tag and length prefix of the packed block, or adds zero when the list is
      // empty.
      size += entranceStates_.CalculateSize(_repeated_entranceStates_codec);
      if (ExitState != global::Elraria.Api.Spot.MoveInfo.Types.TransitionState.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ExitState);
      }
      if (MinTime != 0D) {
        // A double is always 8 bytes on the wire, so with both times set they add 18 bytes.
        size += 1 + 8;
      }
      if (MaxTime != 0D) {
        size += 1 + 8;
      }
      if (ControlsArm != false) {
        size += 1 + 1;
      }
      if (ControlsLegs != false) {
        size += 1 + 1;
      }
      if (ControlsBody != false) {
        size += 1 + 1;
      }
      if (display_ != null) {
        // ComputeMessageSize counts the nested message plus its length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Display);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MoveInfo other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Scalars are overwritten only when the source holds a non-default value, so a merge can
      // never reset a field to zero, false, empty or Unknown. With this.MinTime 2.5 and
      // other.MinTime 0, the result keeps 2.5.
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.MoveLengthSlices != 0) {
        MoveLengthSlices = other.MoveLengthSlices;
      }
      if (other.IsExtendable != false) {
        IsExtendable = other.IsExtendable;
      }
      // Entrance states are appended, not replaced: merging [Stand] into [Kneel] gives [Kneel,
      // Stand].
      entranceStates_.Add(other.entranceStates_);
      if (other.ExitState != global::Elraria.Api.Spot.MoveInfo.Types.TransitionState.Unknown) {
        ExitState = other.ExitState;
      }
      if (other.MinTime != 0D) {
        MinTime = other.MinTime;
      }
      if (other.MaxTime != 0D) {
        MaxTime = other.MaxTime;
      }
      if (other.ControlsArm != false) {
        ControlsArm = other.ControlsArm;
      }
      if (other.ControlsLegs != false) {
        ControlsLegs = other.ControlsLegs;
      }
      if (other.ControlsBody != false) {
        ControlsBody = other.ControlsBody;
      }
      // The source display is merged field by field into this one, which is first created empty if
      // absent, instead of the source's instance being shared.
      if (other.display_ != null) {
        if (display_ == null) {
          Display = new global::Elraria.Api.Spot.ChoreographerDisplayInfo();
        }
        Display.MergeFrom(other.Display);
      }
      // Unknown fields from both messages are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Each known scalar tag
      // overwrites its field, so a field seen twice keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unlisted tags are stored rather than dropped, so WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            Name = input.ReadString();
            break;
          }
          case 16: {
            MoveLengthSlices = input.ReadInt32();
            break;
          }
          case 24: {
            IsExtendable = input.ReadBool();
            break;
          }
          // Accepts both the packed form (34) and the unpacked form (32, field 4 as a varint), so
          // either encoding of the list can be read.
          case 34:
          case 32: {
            entranceStates_.AddEntriesFrom(input, _repeated_entranceStates_codec);
            break;
          }
          case 40: {
            // The number is cast straight to the enum, so values outside 0 to 4 are kept as their
            // raw number instead of being rejected.
            exitState_ = (global::Elraria.Api.Spot.MoveInfo.Types.TransitionState) input.ReadEnum();
            break;
          }
          case 49: {
            MinTime = input.ReadDouble();
            break;
          }
          case 57: {
            MaxTime = input.ReadDouble();
            break;
          }
          case 64: {
            ControlsArm = input.ReadBool();
            break;
          }
          case 72: {
            ControlsLegs = input.ReadBool();
            break;
          }
          case 80: {
            ControlsBody = input.ReadBool();
            break;
          }
          // Repeated occurrences of field 11 merge into the same display object rather than
          // replacing it.
          case 90: {
            if (display_ == null) {
              Display = new global::Elraria.Api.Spot.ChoreographerDisplayInfo();
            }
            input.ReadMessage(Display);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the MoveInfo message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// The defined, waypoints for a move. This enum defines the different "STATES" a move can
      /// transition in to or transition to after playing.
      /// </summary>
      public enum TransitionState {
        /// <summary>
        /// Zero is the unset value: it is ExitState's default and is never written on the wire.
        /// </summary>
        [pbr::OriginalName("TRANSITION_STATE_UNKNOWN")] Unknown = 0,
        [pbr::OriginalName("TRANSITION_STATE_STAND")] Stand = 1,
        [pbr::OriginalName("TRANSITION_STATE_KNEEL")] Kneel = 2,
        [pbr::OriginalName("TRANSITION_STATE_SIT")] Sit = 3,
        [pbr::OriginalName("TRANSITION_STATE_SPRAWL")] Sprawl = 4,
      }

    }
    #endregion

  }

}
#endregion Messages

#endregion Designer generated code
