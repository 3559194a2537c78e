/*
 * Defines the protobuf messages that wrap robot mobility commands. MobilityCommand declares no
 * fields of its own. Request carries at most one of seven command requests plus an optional
 * Any-typed Params, and Feedback carries at most one of seven matching feedback messages plus a
 * Status enum. Each message keeps its active oneof member in one object field paired with a case
 * enum, so setting one member replaces any other. Messages are filled by MergeFrom, sized by
 * CalculateSize and serialized by WriteTo. Any field read whose tag matches no known field is held
 * in an unknown-field set and written back out unchanged.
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
  /// Container for multiple mobility command types.
  ///
  /// Mobility means the non-manipulation and non-sensing aspects of the robot:
  /// locomotion, stance, posture, following, walking, etc.
  /// </summary>
  public sealed partial class MobilityCommand : pb::IMessage<MobilityCommand> {
    /// <summary>
    /// Shared parser for this type. Its factory gives each parse a fresh empty MobilityCommand, so
    /// parsed instances never share state through the parser.
    /// </summary>
    private static readonly pb::MessageParser<MobilityCommand> _parser = new pb::MessageParser<MobilityCommand>(() => new MobilityCommand());
    /// <summary>
    /// Holds every field read from the wire, because MobilityCommand declares no fields. It stays
    /// null until the first field arrives, and every method here treats null as empty.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MobilityCommand> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the descriptor as the first top-level message type of the file descriptor exposed
      // by MobilityCommandReflection. The Request and Feedback descriptors are reached as nested
      // types of this one.
      get { return global::Elraria.Api.MobilityCommandReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The explicit IMessage implementation returns the same static descriptor, so reflection
      // through the interface and through the static property agree.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MobilityCommand() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MobilityCommand(MobilityCommand other) : this() {
      // Copying needs only the unknown-field set, because that set is the only state this message
      // holds.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MobilityCommand Clone() {
      // Delegates to the copy constructor, so Clone and new MobilityCommand(other) produce the
      // same result.
      return new MobilityCommand(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns an object of any other type into null, which the typed overload then
      // reports as unequal.
      return Equals(other as MobilityCommand);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MobilityCommand other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // With no declared fields, two distinct instances are equal only when their unknown-field
      // sets are equal. Two null sets count as equal, so any two empty messages are equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starting at 1 with nothing XORed in gives every empty message the hash 1, which matches
      // Equals treating all empty instances alike.
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging. It is not the wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes back exactly the fields captured as unknown, so parsing and rewriting a message
      // through this type keeps content the type does not model.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // An empty message has size 0, which matches WriteTo writing nothing when no unknown fields
      // are held.
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MobilityCommand other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Combines other's unknown fields into this set. A null set on either side is handled by the
      // library call, and its result replaces the field.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the enclosing length limit, which ends the
      // loop. Every tag goes to the unknown-field set because this message has no known field
      // numbers.
      while ((tag = input.ReadTag()) != 0) {
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the MobilityCommand message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static partial class Types {
      /// <summary>
      /// Request takes one of the mobility command requests and parameters.
      /// </summary>
      public sealed partial class Request : pb::IMessage<Request> {
        /// <summary>
        /// Parser for Request. Its factory gives each parse a new empty instance.
        /// </summary>
        private static readonly pb::MessageParser<Request> _parser = new pb::MessageParser<Request>(() => new Request());
        /// <summary>
        /// Fields read from the wire whose tags match none of the cases in
        /// MergeFrom(CodedInputStream). Null until the first such field.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Request> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Request is nested type 0 of MobilityCommand's descriptor and Feedback is nested type
          // 1. These indexes must follow the order in which the descriptor lists them.
          get { return global::Elraria.Api.MobilityCommand.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Request() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Request(Request other) : this() {
          // Params is copied through Any's Clone, so the copy and the source do not share the Any
          // instance. Null stays null.
          params_ = other.params_ != null ? other.params_.Clone() : null;
          // Only the active command member is cloned, through that member's own Clone. When the
          // case is None nothing is copied, and the new instance keeps its default None case.
          switch (other.CommandCase) {
            case CommandOneofCase.Se2TrajectoryRequest:
              Se2TrajectoryRequest = other.Se2TrajectoryRequest.Clone();
              break;
            case CommandOneofCase.Se2VelocityRequest:
              Se2VelocityRequest = other.Se2VelocityRequest.Clone();
              break;
            case CommandOneofCase.SitRequest:
              SitRequest = other.SitRequest.Clone();
              break;
            case CommandOneofCase.StandRequest:
              StandRequest = other.StandRequest.Clone();
              break;
            case CommandOneofCase.StanceRequest:
              StanceRequest = other.StanceRequest.Clone();
              break;
            case CommandOneofCase.StopRequest:
              StopRequest = other.StopRequest.Clone();
              break;
            case CommandOneofCase.FollowArmRequest:
              FollowArmRequest = other.FollowArmRequest.Clone();
              break;
          }

          // Unknown fields are cloned too, so a copy serializes to the same bytes as its source.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Request Clone() {
          return new Request(this);
        }

        /// <summary>Field number for the "se2_trajectory_request" field.</summary>
        public const int Se2TrajectoryRequestFieldNumber = 1;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.SE2TrajectoryCommand.Types.Request Se2TrajectoryRequest {
          // Returns the shared command_ object only when this member is the active case. Reading
          // any inactive member yields null instead of failing on the cast.
          get { return commandCase_ == CommandOneofCase.Se2TrajectoryRequest ? (global::Elraria.Api.SE2TrajectoryCommand.Types.Request) command_ : null; }
          set {
            // Assigning replaces whichever member was active. Assigning null clears the oneof
            // entirely, even when another member was active. For example, setting
            // Se2TrajectoryRequest to null while StandRequest is set leaves CommandCase at None
            // and drops the stand request.
            command_ = value;
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.Se2TrajectoryRequest;
          }
        }

        /// <summary>Field number for the "se2_velocity_request" field.</summary>
        public const int Se2VelocityRequestFieldNumber = 2;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.SE2VelocityCommand.Types.Request Se2VelocityRequest {
          // Same pattern as Se2TrajectoryRequest. command_ is cast to this member's type only when
          // commandCase_ names it.
          get { return commandCase_ == CommandOneofCase.Se2VelocityRequest ? (global::Elraria.Api.SE2VelocityCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.Se2VelocityRequest;
          }
        }

        /// <summary>Field number for the "sit_request" field.</summary>
        public const int SitRequestFieldNumber = 3;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.SitCommand.Types.Request SitRequest {
          // Null unless SitRequest is the active member, including when another command member
          // holds a value.
          get { return commandCase_ == CommandOneofCase.SitRequest ? (global::Elraria.Api.SitCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.SitRequest;
          }
        }

        /// <summary>Field number for the "stand_request" field.</summary>
        public const int StandRequestFieldNumber = 4;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.StandCommand.Types.Request StandRequest {
          // Null unless StandRequest is the active member.
          get { return commandCase_ == CommandOneofCase.StandRequest ? (global::Elraria.Api.StandCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.StandRequest;
          }
        }

        /// <summary>Field number for the "stance_request" field.</summary>
        public const int StanceRequestFieldNumber = 5;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.StanceCommand.Types.Request StanceRequest {
          // Null unless StanceRequest is the active member.
          get { return commandCase_ == CommandOneofCase.StanceRequest ? (global::Elraria.Api.StanceCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.StanceRequest;
          }
        }

        /// <summary>Field number for the "stop_request" field.</summary>
        public const int StopRequestFieldNumber = 6;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.StopCommand.Types.Request StopRequest {
          // Null unless StopRequest is the active member.
          get { return commandCase_ == CommandOneofCase.StopRequest ? (global::Elraria.Api.StopCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.StopRequest;
          }
        }

        /// <summary>Field number for the "follow_arm_request" field.</summary>
        public const int FollowArmRequestFieldNumber = 7;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.FollowArmCommand.Types.Request FollowArmRequest {
          // FollowArmRequest is field 7, the highest-numbered member of the command oneof.
          get { return commandCase_ == CommandOneofCase.FollowArmRequest ? (global::Elraria.Api.FollowArmCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.FollowArmRequest;
          }
        }

        /// <summary>Field number for the "params" field.</summary>
        public const int ParamsFieldNumber = 100;
        /// <summary>
        /// Params sits outside the oneof, so it can be set alongside any command member or with
        /// none. As an Any it wraps a message of any type together with that type's URL.
        /// </summary>
        private global::Google.Protobuf.WellKnownTypes.Any params_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Google.Protobuf.WellKnownTypes.Any Params {
          get { return params_; }
          set {
            params_ = value;
          }
        }

        /// <summary>
        /// One storage slot shared by all seven command members. Every setter, ClearCommand and
        /// MergeFrom update it together with commandCase_, so its runtime type matches the case
        /// whenever the case is not None. This is what makes the getters' casts hold.
        /// </summary>
        private object command_;
        /// <summary>Enum of possible cases for the "command" oneof.</summary>
        public enum CommandOneofCase {
          /// <summary>
          /// Each case value equals its member's field number. None, 0, means no member is set.
          /// </summary>
          None = 0,
          Se2TrajectoryRequest = 1,
          Se2VelocityRequest = 2,
          SitRequest = 3,
          StandRequest = 4,
          StanceRequest = 5,
          StopRequest = 6,
          FollowArmRequest = 7,
        }
        /// <summary>
        /// A new Request starts with no command member. It serializes nothing for the oneof until
        /// one is assigned.
        /// </summary>
        private CommandOneofCase commandCase_ = CommandOneofCase.None;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public CommandOneofCase CommandCase {
          // Read-only. The case changes only through the member setters or ClearCommand, which
          // keeps it paired with command_.
          get { return commandCase_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void ClearCommand() {
          // Clears the case and the stored object together so the two never disagree.
          commandCase_ = CommandOneofCase.None;
          command_ = null;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          // Any argument that is not a Request compares unequal through the typed overload.
          return Equals(other as Request);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(Request other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Inactive members read as null on both sides, so these checks in effect compare only
          // the active members. When the two messages hold different members, one of these checks
          // already fails.
          if (!object.Equals(Se2TrajectoryRequest, other.Se2TrajectoryRequest)) return false;
          if (!object.Equals(Se2VelocityRequest, other.Se2VelocityRequest)) return false;
          if (!object.Equals(SitRequest, other.SitRequest)) return false;
          if (!object.Equals(StandRequest, other.StandRequest)) return false;
          if (!object.Equals(StanceRequest, other.StanceRequest)) return false;
          if (!object.Equals(StopRequest, other.StopRequest)) return false;
          if (!object.Equals(FollowArmRequest, other.FollowArmRequest)) return false;
          // Params is compared by value through Any's Equals. Both null counts as equal.
          if (!object.Equals(Params, other.Params)) return false;
          if (CommandCase != other.CommandCase) return false;
          // Unknown fields are compared last, so messages that differ only in unmodelled fields
          // are unequal.
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          // Starts at 1 and folds in each present part with XOR.
          int hash = 1;
          // Only the active member contributes its hash. The case number XORed in below further
          // separates messages whose members hash alike but differ in which one is set.
          if (commandCase_ == CommandOneofCase.Se2TrajectoryRequest) hash ^= Se2TrajectoryRequest.GetHashCode();
          if (commandCase_ == CommandOneofCase.Se2VelocityRequest) hash ^= Se2VelocityRequest.GetHashCode();
          if (commandCase_ == CommandOneofCase.SitRequest) hash ^= SitRequest.GetHashCode();
          if (commandCase_ == CommandOneofCase.StandRequest) hash ^= StandRequest.GetHashCode();
          if (commandCase_ == CommandOneofCase.StanceRequest) hash ^= StanceRequest.GetHashCode();
          if (commandCase_ == CommandOneofCase.StopRequest) hash ^= StopRequest.GetHashCode();
          if (commandCase_ == CommandOneofCase.FollowArmRequest) hash ^= FollowArmRequest.GetHashCode();
          // Params contributes only when present, which keeps the hash consistent with Equals
          // treating null and null as equal.
          if (params_ != null) hash ^= Params.GetHashCode();
          // Adds the case number, which is 0 for None and 1 to 7 otherwise.
          hash ^= (int) commandCase_;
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
          // Fields are written in ascending field-number order. Each tag byte is the field number
          // shifted left three bits, with wire type 2 (length-delimited) in the low bits. Field 1
          // gives (1 << 3) | 2 = 10, and field 7 gives (7 << 3) | 2 = 58.
          if (commandCase_ == CommandOneofCase.Se2TrajectoryRequest) {
            output.WriteRawTag(10);
            // WriteMessage writes the nested message's length as a varint and then its body.
            output.WriteMessage(Se2TrajectoryRequest);
          }
          if (commandCase_ == CommandOneofCase.Se2VelocityRequest) {
            // Field 2, length-delimited: (2 << 3) | 2 = 18.
            output.WriteRawTag(18);
            output.WriteMessage(Se2VelocityRequest);
          }
          if (commandCase_ == CommandOneofCase.SitRequest) {
            // Field 3: (3 << 3) | 2 = 26.
            output.WriteRawTag(26);
            output.WriteMessage(SitRequest);
          }
          if (commandCase_ == CommandOneofCase.StandRequest) {
            output.WriteRawTag(34);
            output.WriteMessage(StandRequest);
          }
          if (commandCase_ == CommandOneofCase.StanceRequest) {
            output.WriteRawTag(42);
            output.WriteMessage(StanceRequest);
          }
          if (commandCase_ == CommandOneofCase.StopRequest) {
            output.WriteRawTag(50);
            output.WriteMessage(StopRequest);
          }
          if (commandCase_ == CommandOneofCase.FollowArmRequest) {
            output.WriteRawTag(58);
            output.WriteMessage(FollowArmRequest);
          }
          if (params_ != null) {
            // Field 100 gives tag (100 << 3) | 2 = 802, which needs two varint bytes. The low
            // seven bits, 34, with the continuation bit set give 162, and 802 >> 7 gives 6.
            output.WriteRawTag(162, 6);
            output.WriteMessage(Params);
          }
          if (_unknownFields != null) {
            // Unknown fields are written after all known ones, whatever their field numbers.
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          // The library relies on this value for the length prefixes of nested messages, so it
          // must count exactly the bytes WriteTo emits. Every branch here mirrors one branch
          // there.
          int size = 0;
          if (commandCase_ == CommandOneofCase.Se2TrajectoryRequest) {
            // One byte for the tag, since field numbers 1 to 15 fit in a single tag byte.
            // ComputeMessageSize covers the nested length prefix plus the body.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Se2TrajectoryRequest);
          }
          if (commandCase_ == CommandOneofCase.Se2VelocityRequest) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Se2VelocityRequest);
          }
          if (commandCase_ == CommandOneofCase.SitRequest) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(SitRequest);
          }
          if (commandCase_ == CommandOneofCase.StandRequest) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(StandRequest);
          }
          if (commandCase_ == CommandOneofCase.StanceRequest) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(StanceRequest);
          }
          if (commandCase_ == CommandOneofCase.StopRequest) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(StopRequest);
          }
          if (commandCase_ == CommandOneofCase.FollowArmRequest) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(FollowArmRequest);
          }
          if (params_ != null) {
            // Two tag bytes, matching the 162, 6 written for field 100 in WriteTo.
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(Params);
          }
          if (_unknownFields != null) {
            // Counts the unknown fields exactly as they will be written back.
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Request other) {
          // Merging null leaves this message unchanged.
          if (other == null) {
            return;
          }
          // Params from other is merged into an existing Any, which is created first when absent.
          // An existing Any is updated, not swapped for other's instance.
          if (other.params_ != null) {
            if (params_ == null) {
              Params = new global::Google.Protobuf.WellKnownTypes.Any();
            }
            Params.MergeFrom(other.Params);
          }
          // When other holds a different member than this one, the getter here returns null, so a
          // new empty instance is assigned and this message's current member is discarded. When
          // both hold the same member, they are merged. Example: this has SitRequest and other has
          // StopRequest, so the result holds only a StopRequest filled from other's.
          switch (other.CommandCase) {
            case CommandOneofCase.Se2TrajectoryRequest:
              // The getter returns null both when no member is set and when another member is
              // active, so either case starts from a fresh instance.
              if (Se2TrajectoryRequest == null) {
                Se2TrajectoryRequest = new global::Elraria.Api.SE2TrajectoryCommand.Types.Request();
              }
              Se2TrajectoryRequest.MergeFrom(other.Se2TrajectoryRequest);
              break;
            case CommandOneofCase.Se2VelocityRequest:
              if (Se2VelocityRequest == null) {
                Se2VelocityRequest = new global::Elraria.Api.SE2VelocityCommand.Types.Request();
              }
              Se2VelocityRequest.MergeFrom(other.Se2VelocityRequest);
              break;
            case CommandOneofCase.SitRequest:
              if (SitRequest == null) {
                SitRequest = new global::Elraria.Api.SitCommand.Types.Request();
              }
              SitRequest.MergeFrom(other.SitRequest);
              break;
            case CommandOneofCase.StandRequest:
              if (StandRequest == null) {
                StandRequest = new global::Elraria.Api.StandCommand.Types.Request();
              }
              StandRequest.MergeFrom(other.StandRequest);
              break;
            case CommandOneofCase.StanceRequest:
              if (StanceRequest == null) {
                StanceRequest = new global::Elraria.Api.StanceCommand.Types.Request();
              }
              StanceRequest.MergeFrom(other.StanceRequest);
              break;
            case CommandOneofCase.StopRequest:
              if (StopRequest == null) {
                StopRequest = new global::Elraria.Api.StopCommand.Types.Request();
              }
              StopRequest.MergeFrom(other.StopRequest);
              break;
            case CommandOneofCase.FollowArmRequest:
              if (FollowArmRequest == null) {
                FollowArmRequest = new global::Elraria.Api.FollowArmCommand.Types.Request();
              }
              FollowArmRequest.MergeFrom(other.FollowArmRequest);
              break;
          }

          // Unknown fields from both messages are combined after the known fields are handled.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Reads tag after tag until ReadTag returns 0 at the end of the input or the current
          // length limit.
          while ((tag = input.ReadTag()) != 0) {
          // Tags with no case below fall to default and are kept as unknown fields, so fields this
          // type does not know survive a parse and a later WriteTo.
          switch (tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              // Tag 10 is field 1 as a length-delimited message. If this member is already active,
              // its contents seed subBuilder so repeated occurrences on the wire merge. If another
              // member is active, that member is dropped and replaced by the one read here.
              case 10: {
                global::Elraria.Api.SE2TrajectoryCommand.Types.Request subBuilder = new global::Elraria.Api.SE2TrajectoryCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.Se2TrajectoryRequest) {
                  subBuilder.MergeFrom(Se2TrajectoryRequest);
                }
                // ReadMessage reads the length prefix, then merges exactly that many bytes into
                // subBuilder.
                input.ReadMessage(subBuilder);
                // Assigning through the setter switches commandCase_ to this member, which keeps
                // the case and the stored object paired.
                Se2TrajectoryRequest = subBuilder;
                break;
              }
              // Tag 18 is field 2. It follows the same seed-then-read rule as tag 10.
              case 18: {
                global::Elraria.Api.SE2VelocityCommand.Types.Request subBuilder = new global::Elraria.Api.SE2VelocityCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.Se2VelocityRequest) {
                  subBuilder.MergeFrom(Se2VelocityRequest);
                }
                input.ReadMessage(subBuilder);
                Se2VelocityRequest = subBuilder;
                break;
              }
              // Tag 26 is field 3, SitRequest. Same merge rule.
              case 26: {
                global::Elraria.Api.SitCommand.Types.Request subBuilder = new global::Elraria.Api.SitCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.SitRequest) {
                  subBuilder.MergeFrom(SitRequest);
                }
                input.ReadMessage(subBuilder);
                SitRequest = subBuilder;
                break;
              }
              // Tag 34 is field 4, StandRequest.
              case 34: {
                global::Elraria.Api.StandCommand.Types.Request subBuilder = new global::Elraria.Api.StandCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.StandRequest) {
                  subBuilder.MergeFrom(StandRequest);
                }
                input.ReadMessage(subBuilder);
                StandRequest = subBuilder;
                break;
              }
              // Tag 42 is field 5, StanceRequest.
              case 42: {
                global::Elraria.Api.StanceCommand.Types.Request subBuilder = new global::Elraria.Api.StanceCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.StanceRequest) {
                  subBuilder.MergeFrom(StanceRequest);
                }
                input.ReadMessage(subBuilder);
                StanceRequest = subBuilder;
                break;
              }
              // Tag 50 is field 6, StopRequest.
              case 50: {
                global::Elraria.Api.StopCommand.Types.Request subBuilder = new global::Elraria.Api.StopCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.StopRequest) {
                  subBuilder.MergeFrom(StopRequest);
                }
                input.ReadMessage(subBuilder);
                StopRequest = subBuilder;
                break;
              }
              // Tag 58 is field 7, FollowArmRequest. It is the last oneof member, so whichever
              // member tag appears last in the input decides CommandCase.
              case 58: {
                global::Elraria.Api.FollowArmCommand.Types.Request subBuilder = new global::Elraria.Api.FollowArmCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.FollowArmRequest) {
                  subBuilder.MergeFrom(FollowArmRequest);
                }
                input.ReadMessage(subBuilder);
                FollowArmRequest = subBuilder;
                break;
              }
              // Tag 802 is field 100, Params. Repeated occurrences merge into the same Any instead
              // of replacing it, and no oneof state is touched.
              case 802: {
                if (params_ == null) {
                  Params = new global::Google.Protobuf.WellKnownTypes.Any();
                }
                input.ReadMessage(Params);
                break;
              }
            }
          }
        }

      }

      /// <summary>
      /// Feedback returns the feedback for the executing command.
      /// </summary>
      public sealed partial class Feedback : pb::IMessage<Feedback> {
        /// <summary>
        /// Parser for Feedback. Each parse starts from a new empty instance.
        /// </summary>
        private static readonly pb::MessageParser<Feedback> _parser = new pb::MessageParser<Feedback>(() => new Feedback());
        /// <summary>
        /// Fields read with tags this Feedback type does not handle. Null until the first one.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Feedback> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Feedback is nested type 1 of MobilityCommand's descriptor, after Request at index 0.
          get { return global::Elraria.Api.MobilityCommand.Descriptor.NestedTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Feedback() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Feedback(Feedback other) : this() {
          // Status is an enum and is copied by value. Of the feedback members, only the active one
          // is cloned, through its own Clone.
          status_ = other.status_;
          switch (other.FeedbackCase) {
            case FeedbackOneofCase.Se2TrajectoryFeedback:
              Se2TrajectoryFeedback = other.Se2TrajectoryFeedback.Clone();
              break;
            case FeedbackOneofCase.Se2VelocityFeedback:
              Se2VelocityFeedback = other.Se2VelocityFeedback.Clone();
              break;
            case FeedbackOneofCase.SitFeedback:
              SitFeedback = other.SitFeedback.Clone();
              break;
            case FeedbackOneofCase.StandFeedback:
              StandFeedback = other.StandFeedback.Clone();
              break;
            case FeedbackOneofCase.StanceFeedback:
              StanceFeedback = other.StanceFeedback.Clone();
              break;
            case FeedbackOneofCase.StopFeedback:
              StopFeedback = other.StopFeedback.Clone();
              break;
            case FeedbackOneofCase.FollowArmFeedback:
              FollowArmFeedback = other.FollowArmFeedback.Clone();
              break;
          }

          // Unknown fields are cloned so the copy serializes like its source.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Feedback Clone() {
          return new Feedback(this);
        }

        /// <summary>Field number for the "se2_trajectory_feedback" field.</summary>
        public const int Se2TrajectoryFeedbackFieldNumber = 1;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.SE2TrajectoryCommand.Types.Feedback Se2TrajectoryFeedback {
          // Returns the shared feedback_ object only when this member is active, and null
          // otherwise.
          get { return feedbackCase_ == FeedbackOneofCase.Se2TrajectoryFeedback ? (global::Elraria.Api.SE2TrajectoryCommand.Types.Feedback) feedback_ : null; }
          set {
            // Assigning replaces any active feedback member. Assigning null clears the oneof to
            // None, whichever member was active before.
            feedback_ = value;
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.Se2TrajectoryFeedback;
          }
        }

        /// <summary>Field number for the "se2_velocity_feedback" field.</summary>
        public const int Se2VelocityFeedbackFieldNumber = 2;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.SE2VelocityCommand.Types.Feedback Se2VelocityFeedback {
          // Null unless Se2VelocityFeedback is the active member.
          get { return feedbackCase_ == FeedbackOneofCase.Se2VelocityFeedback ? (global::Elraria.Api.SE2VelocityCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.Se2VelocityFeedback;
          }
        }

        /// <summary>Field number for the "sit_feedback" field.</summary>
        public const int SitFeedbackFieldNumber = 3;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.SitCommand.Types.Feedback SitFeedback {
          // Null unless SitFeedback is the active member.
          get { return feedbackCase_ == FeedbackOneofCase.SitFeedback ? (global::Elraria.Api.SitCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.SitFeedback;
          }
        }

        /// <summary>Field number for the "stand_feedback" field.</summary>
        public const int StandFeedbackFieldNumber = 4;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.StandCommand.Types.Feedback StandFeedback {
          // Null unless StandFeedback is the active member.
          get { return feedbackCase_ == FeedbackOneofCase.StandFeedback ? (global::Elraria.Api.StandCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.StandFeedback;
          }
        }

        /// <summary>Field number for the "stance_feedback" field.</summary>
        public const int StanceFeedbackFieldNumber = 5;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.StanceCommand.Types.Feedback StanceFeedback {
          // Null unless StanceFeedback is the active member.
          get { return feedbackCase_ == FeedbackOneofCase.StanceFeedback ? (global::Elraria.Api.StanceCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.StanceFeedback;
          }
        }

        /// <summary>Field number for the "stop_feedback" field.</summary>
        public const int StopFeedbackFieldNumber = 6;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.StopCommand.Types.Feedback StopFeedback {
          // Null unless StopFeedback is the active member.
          get { return feedbackCase_ == FeedbackOneofCase.StopFeedback ? (global::Elraria.Api.StopCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.StopFeedback;
          }
        }

        /// <summary>Field number for the "follow_arm_feedback" field.</summary>
        public const int FollowArmFeedbackFieldNumber = 7;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.FollowArmCommand.Types.Feedback FollowArmFeedback {
          // Null unless FollowArmFeedback is the active member.
          get { return feedbackCase_ == FeedbackOneofCase.FollowArmFeedback ? (global::Elraria.Api.FollowArmCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.FollowArmFeedback;
          }
        }

        /// <summary>Field number for the "status" field.</summary>
        public const int StatusFieldNumber = 100;
        /// <summary>
        /// Starts at Unknown. Throughout this class Unknown is treated as unset: it is not written,
        /// not hashed and not merged over another value.
        /// </summary>
        private global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status status_ = global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status Status {
          get { return status_; }
          set {
            status_ = value;
          }
        }

        /// <summary>
        /// One storage slot shared by the seven feedback members. It is always updated together
        /// with feedbackCase_, so its runtime type matches the case whenever the case is not None.
        /// </summary>
        private object feedback_;
        /// <summary>Enum of possible cases for the "feedback" oneof.</summary>
        public enum FeedbackOneofCase {
          /// <summary>
          /// Case values equal the members' field numbers 1 to 7. None, 0, means no feedback member
          /// is set.
          /// </summary>
          None = 0,
          Se2TrajectoryFeedback = 1,
          Se2VelocityFeedback = 2,
          SitFeedback = 3,
          StandFeedback = 4,
          StanceFeedback = 5,
          StopFeedback = 6,
          FollowArmFeedback = 7,
        }
        /// <summary>
        /// A new Feedback has no member set, so it writes only Status and unknown fields.
        /// </summary>
        private FeedbackOneofCase feedbackCase_ = FeedbackOneofCase.None;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public FeedbackOneofCase FeedbackCase {
          get { return feedbackCase_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void ClearFeedback() {
          // Clears the case and the stored object together, which keeps the getters returning
          // null.
          feedbackCase_ = FeedbackOneofCase.None;
          feedback_ = null;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          // Any argument that is not a Feedback compares unequal.
          return Equals(other as Feedback);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(Feedback other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Inactive members read as null on both sides, so in effect only the active members are
          // compared.
          if (!object.Equals(Se2TrajectoryFeedback, other.Se2TrajectoryFeedback)) return false;
          if (!object.Equals(Se2VelocityFeedback, other.Se2VelocityFeedback)) return false;
          if (!object.Equals(SitFeedback, other.SitFeedback)) return false;
          if (!object.Equals(StandFeedback, other.StandFeedback)) return false;
          if (!object.Equals(StanceFeedback, other.StanceFeedback)) return false;
          if (!object.Equals(StopFeedback, other.StopFeedback)) return false;
          if (!object.Equals(FollowArmFeedback, other.FollowArmFeedback)) return false;
          // Status is compared directly, so Unknown on one side and any other value on the other
          // make the messages unequal.
          if (Status != other.Status) return false;
          if (FeedbackCase != other.FeedbackCase) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          if (feedbackCase_ == FeedbackOneofCase.Se2TrajectoryFeedback) hash ^= Se2TrajectoryFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.Se2VelocityFeedback) hash ^= Se2VelocityFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.SitFeedback) hash ^= SitFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.StandFeedback) hash ^= StandFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.StanceFeedback) hash ^= StanceFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.StopFeedback) hash ^= StopFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.FollowArmFeedback) hash ^= FollowArmFeedback.GetHashCode();
          // Status contributes to the hash only when it is not Unknown, which mirrors how it is
          // skipped in WriteTo.
          if (Status != global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown) hash ^= Status.GetHashCode();
          // Adds the case number, 0 to 7, so messages differing only in which member is set tend
          // to hash differently.
          hash ^= (int) feedbackCase_;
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
          // Same tag bytes as Request: field n with wire type 2 gives (n << 3) | 2, that is 10,
          // 18, 26, 34, 42, 50 and 58.
          if (feedbackCase_ == FeedbackOneofCase.Se2TrajectoryFeedback) {
            output.WriteRawTag(10);
            output.WriteMessage(Se2TrajectoryFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.Se2VelocityFeedback) {
            output.WriteRawTag(18);
            output.WriteMessage(Se2VelocityFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.SitFeedback) {
            output.WriteRawTag(26);
            output.WriteMessage(SitFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.StandFeedback) {
            output.WriteRawTag(34);
            output.WriteMessage(StandFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.StanceFeedback) {
            output.WriteRawTag(42);
            output.WriteMessage(StanceFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.StopFeedback) {
            output.WriteRawTag(50);
            output.WriteMessage(StopFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.FollowArmFeedback) {
            output.WriteRawTag(58);
            output.WriteMessage(FollowArmFeedback);
          }
          // Status is field 100 with wire type 0 (varint): (100 << 3) | 0 = 800. It is encoded as
          // 160, the low seven bits 32 plus the continuation bit, and 6, which is 800 >> 7. It is
          // skipped when Unknown, so an unset status costs no bytes.
          if (Status != global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown) {
            output.WriteRawTag(160, 6);
            // The enum is written as its integer value in varint form.
            output.WriteEnum((int) Status);
          }
          if (_unknownFields != null) {
            // Unknown fields follow the known ones, as in Request.
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (feedbackCase_ == FeedbackOneofCase.Se2TrajectoryFeedback) {
            // One tag byte plus the nested length prefix and body.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Se2TrajectoryFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.Se2VelocityFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Se2VelocityFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.SitFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(SitFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.StandFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(StandFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.StanceFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(StanceFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.StopFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(StopFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.FollowArmFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(FollowArmFeedback);
          }
          if (Status != global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown) {
            // Two tag bytes for field 100 plus the varint size of the enum's integer value.
            size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Feedback other) {
          if (other == null) {
            return;
          }
          // Status from other overwrites only when it is not Unknown, so merging can never reset a
          // known status back to Unknown.
          if (other.Status != global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown) {
            Status = other.Status;
          }
          // Same oneof rule as Request: a different member in other replaces this message's member
          // with a fresh instance filled from other's, and a matching member is merged in place.
          switch (other.FeedbackCase) {
            case FeedbackOneofCase.Se2TrajectoryFeedback:
              if (Se2TrajectoryFeedback == null) {
                Se2TrajectoryFeedback = new global::Elraria.Api.SE2TrajectoryCommand.Types.Feedback();
              }
              Se2TrajectoryFeedback.MergeFrom(other.Se2TrajectoryFeedback);
              break;
            case FeedbackOneofCase.Se2VelocityFeedback:
              if (Se2VelocityFeedback == null) {
                Se2VelocityFeedback = new global::Elraria.Api.SE2VelocityCommand.Types.Feedback();
              }
              Se2VelocityFeedback.MergeFrom(other.Se2VelocityFeedback);
              break;
            case FeedbackOneofCase.SitFeedback:
              if (SitFeedback == null) {
                SitFeedback = new global::Elraria.Api.SitCommand.Types.Feedback();
              }
              SitFeedback.MergeFrom(other.SitFeedback);
              break;
            case FeedbackOneofCase.StandFeedback:
              if (StandFeedback == null) {
                StandFeedback = new global::Elraria.Api.StandCommand.Types.Feedback();
              }
              StandFeedback.MergeFrom(other.StandFeedback);
              break;
            case FeedbackOneofCase.StanceFeedback:
              if (StanceFeedback == null) {
                StanceFeedback = new global::Elraria.Api.StanceCommand.Types.Feedback();
              }
              StanceFeedback.MergeFrom(other.StanceFeedback);
              break;
            case FeedbackOneofCase.StopFeedback:
              if (StopFeedback == null) {
                StopFeedback = new global::Elraria.Api.StopCommand.Types.Feedback();
              }
              StopFeedback.MergeFrom(other.StopFeedback);
              break;
            case FeedbackOneofCase.FollowArmFeedback:
              if (FollowArmFeedback == null) {
                FollowArmFeedback = new global::Elraria.Api.FollowArmCommand.Types.Feedback();
              }
              FollowArmFeedback.MergeFrom(other.FollowArmFeedback);
              break;
          }

          // Unknown fields from other are added after the known fields are handled.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Reads until ReadTag returns 0. Unhandled tags go to the unknown-field set in the
          // default branch.
          while ((tag = input.ReadTag()) != 0) {
          switch (tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              // Tag 10 is field 1. If this member is already active, its contents seed subBuilder
              // so repeated occurrences merge. Otherwise any other active member is replaced.
              case 10: {
                global::Elraria.Api.SE2TrajectoryCommand.Types.Feedback subBuilder = new global::Elraria.Api.SE2TrajectoryCommand.Types.Feedback();
                if (feedbackCase_ == FeedbackOneofCase.Se2TrajectoryFeedback) {
                  subBuilder.MergeFrom(Se2TrajectoryFeedback);
                }
                // Reads the length-prefixed body into subBuilder before the setter makes it the
                // active member.
                input.ReadMessage(subBuilder);
                Se2TrajectoryFeedback = subBuilder;
                break;
              }
              // Tag 18 is field 2, Se2VelocityFeedback, read with the same seed-then-read rule.
              case 18: {
                global::Elraria.Api.SE2VelocityCommand.Types.Feedback subBuilder = new global::Elraria.Api.SE2VelocityCommand.Types.Feedback();
                if (feedbackCase_ == FeedbackOneofCase.Se2VelocityFeedback) {
                  subBuilder.MergeFrom(Se2VelocityFeedback);
                }
                input.ReadMessage(subBuilder);
                Se2VelocityFeedback = subBuilder;
                break;
              }
              // Tag 26 is field 3, SitFeedback.
              case 26: {
                global::Elraria.Api.SitCommand.Types.Feedback subBuilder = new global::Elraria.Api.SitCommand.Types.Feedback();
                if (feedbackCase_ == FeedbackOneofCase.SitFeedback) {
                  subBuilder.MergeFrom(SitFeedback);
                }
                input.ReadMessage(subBuilder);
                SitFeedback = subBuilder;
                break;
              }
              // Tag 34 is field 4, StandFeedback.
              case 34: {
                global::Elraria.Api.StandCommand.Types.Feedback subBuilder = new global::Elraria.Api.StandCommand.Types.Feedback();
                if (feedbackCase_ == FeedbackOneofCase.StandFeedback) {
                  subBuilder.MergeFrom(StandFeedback);
                }
                input.ReadMessage(subBuilder);
                StandFeedback = subBuilder;
                break;
              }
              // Tag 42 is field 5, StanceFeedback.
              case 42: {
                global::Elraria.Api.StanceCommand.Types.Feedback subBuilder = new global::Elraria.Api.StanceCommand.Types.Feedback();
                if (feedbackCase_ == FeedbackOneofCase.StanceFeedback) {
                  subBuilder.MergeFrom(StanceFeedback);
                }
                input.ReadMessage(subBuilder);
                StanceFeedback = subBuilder;
                break;
              }
              // Tag 50 is field 6, StopFeedback.
              case 50: {
                global::Elraria.Api.StopCommand.Types.Feedback subBuilder = new global::Elraria.Api.StopCommand.Types.Feedback();
                if (feedbackCase_ == FeedbackOneofCase.StopFeedback) {
                  subBuilder.MergeFrom(StopFeedback);
                }
                input.ReadMessage(subBuilder);
                StopFeedback = subBuilder;
                break;
              }
              // Tag 58 is field 7, FollowArmFeedback. As with every member tag, the last one in
              // the input decides FeedbackCase.
              case 58: {
                global::Elraria.Api.FollowArmCommand.Types.Feedback subBuilder = new global::Elraria.Api.FollowArmCommand.Types.Feedback();
                if (feedbackCase_ == FeedbackOneofCase.FollowArmFeedback) {
                  subBuilder.MergeFrom(FollowArmFeedback);
                }
                input.ReadMessage(subBuilder);
                FollowArmFeedback = subBuilder;
                break;
              }
              // Tag 800 is field 100 read as a varint. The raw integer is cast to the enum without
              // a range check, so Status can hold a number with no named member. A later
              // occurrence overwrites an earlier one.
              case 800: {
                Status = (global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status) input.ReadEnum();
                break;
              }
            }
          }
        }

      }
    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
