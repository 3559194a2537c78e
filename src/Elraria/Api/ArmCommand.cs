#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed partial class ArmCommand : pb::IMessage<ArmCommand> {
    /// <summary>
    /// One parser is shared by all callers. Its factory lambda builds a new empty ArmCommand for
    /// every parse, so parsed results never share state.
    /// </summary>
    private static readonly pb::MessageParser<ArmCommand> _parser = new pb::MessageParser<ArmCommand>(() => new ArmCommand());
    /// <summary>
    /// Holds every field read from the wire that this type does not declare, so they can be written
    /// back out unchanged. It stays null until the first such field arrives, and each method below
    /// checks for that null. ArmCommand declares no fields, so every field it reads ends up here.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ArmCommand> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position as entry 0 in the message list held by
      // ArmCommandReflection. It only stays correct while ArmCommand keeps that place.
      get { return global::Elraria.Api.ArmCommandReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ArmCommand() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ArmCommand(ArmCommand other) : this() {
      // Unknown fields are the only state this type has, so cloning them is the whole copy.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ArmCommand Clone() {
      return new ArmCommand(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ArmCommand);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ArmCommand other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // With no declared fields, equality rests on the unknown-field sets alone. Two fresh
      // instances both hold null, and the static Equals treats them as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in the unknown-field hash when one is present. An empty
      // message therefore hashes to 1.
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON for diagnostics. This text is for reading, not for parsing
      // back.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writing means re-emitting any unknown fields. An empty message writes zero bytes.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // This must match what WriteTo emits: zero for an empty message, otherwise the unknown
      // fields' own size.
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ArmCommand other) {
      if (other == null) {
        return;
      }
      // A null argument is ignored. Otherwise the other message's unknown fields are added to this
      // one's, and the set is created if it was null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop. Each field, tag and value alike, is passed to the unknown set.
      while ((tag = input.ReadTag()) != 0) {
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the ArmCommand message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static partial class Types {
      /// <summary>
      /// Command message for the arm.
      /// </summary>
      public sealed partial class Request : pb::IMessage<Request> {
        /// <summary>
        /// Shared parser for Request. Every parse starts from a new empty Request built by the
        /// lambda.
        /// </summary>
        private static readonly pb::MessageParser<Request> _parser = new pb::MessageParser<Request>(() => new Request());
        /// <summary>
        /// Keeps fields this type does not declare, so that round-tripping a message loses nothing.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Request> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Request is entry 0 among ArmCommand's nested descriptors, and Feedback is entry 1.
          // Both lookups depend on that order.
          get { return global::Elraria.Api.ArmCommand.Descriptor.NestedTypes[0]; }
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
          // Params is cloned deeply when present, and null stays null, so the copy never shares an
          // ArmParams with the source.
          params_ = other.params_ != null ? other.params_.Clone() : null;
          // Only the active oneof member is cloned. When the source's case is None, nothing is
          // copied and the new command_ stays null. Assigning through the property also sets
          // commandCase_.
          switch (other.CommandCase) {
            case CommandOneofCase.ArmCartesianCommand:
              ArmCartesianCommand = other.ArmCartesianCommand.Clone();
              break;
            case CommandOneofCase.ArmJointMoveCommand:
              ArmJointMoveCommand = other.ArmJointMoveCommand.Clone();
              break;
            case CommandOneofCase.NamedArmPositionCommand:
              NamedArmPositionCommand = other.NamedArmPositionCommand.Clone();
              break;
            case CommandOneofCase.ArmVelocityCommand:
              ArmVelocityCommand = other.ArmVelocityCommand.Clone();
              break;
            case CommandOneofCase.ArmGazeCommand:
              ArmGazeCommand = other.ArmGazeCommand.Clone();
              break;
            case CommandOneofCase.ArmStopCommand:
              ArmStopCommand = other.ArmStopCommand.Clone();
              break;
            case CommandOneofCase.ArmDragCommand:
              ArmDragCommand = other.ArmDragCommand.Clone();
              break;
          }
          // Unknown fields are cloned last; the order of these steps does not change the result.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Request Clone() {
          return new Request(this);
        }

        /// <summary>Field number for the "arm_cartesian_command" field.</summary>
        public const int ArmCartesianCommandFieldNumber = 3;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmCartesianCommand.Types.Request ArmCartesianCommand {
          // The getter returns null unless this member is the active case. Reading a member that
          // is not set therefore yields null rather than a failed cast of whatever command_ holds.
          get { return commandCase_ == CommandOneofCase.ArmCartesianCommand ? (global::Elraria.Api.ArmCartesianCommand.Types.Request) command_ : null; }
          set {
            // Setting any oneof member replaces command_ outright. For example, setting
            // ArmJointMoveCommand after ArmCartesianCommand drops the Cartesian request, and the
            // case becomes ArmJointMoveCommand.
            command_ = value;
            // A null value sets the case to None, whichever member was active before. Assigning
            // null here while ArmStopCommand is set also clears the stop command.
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ArmCartesianCommand;
          }
        }

        /// <summary>Field number for the "arm_joint_move_command" field.</summary>
        public const int ArmJointMoveCommandFieldNumber = 4;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmJointMoveCommand.Types.Request ArmJointMoveCommand {
          get { return commandCase_ == CommandOneofCase.ArmJointMoveCommand ? (global::Elraria.Api.ArmJointMoveCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            // Same pairing as the other members: the object goes into the shared command_ slot,
            // and the case follows whether it is null.
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ArmJointMoveCommand;
          }
        }

        /// <summary>Field number for the "named_arm_position_command" field.</summary>
        public const int NamedArmPositionCommandFieldNumber = 5;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.NamedArmPositionsCommand.Types.Request NamedArmPositionCommand {
          get { return commandCase_ == CommandOneofCase.NamedArmPositionCommand ? (global::Elraria.Api.NamedArmPositionsCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            // This member's type is NamedArmPositionsCommand.Types.Request, although its property
            // and case are named NamedArmPositionCommand.
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.NamedArmPositionCommand;
          }
        }

        /// <summary>Field number for the "arm_velocity_command" field.</summary>
        public const int ArmVelocityCommandFieldNumber = 6;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmVelocityCommand.Types.Request ArmVelocityCommand {
          get { return commandCase_ == CommandOneofCase.ArmVelocityCommand ? (global::Elraria.Api.ArmVelocityCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            // Setting this switches the oneof to case 6, or to None when the value is null.
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ArmVelocityCommand;
          }
        }

        /// <summary>Field number for the "arm_gaze_command" field.</summary>
        public const int ArmGazeCommandFieldNumber = 8;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.GazeCommand.Types.Request ArmGazeCommand {
          get { return commandCase_ == CommandOneofCase.ArmGazeCommand ? (global::Elraria.Api.GazeCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            // This member's type comes from GazeCommand, even though its case is named
            // ArmGazeCommand.
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ArmGazeCommand;
          }
        }

        /// <summary>Field number for the "arm_stop_command" field.</summary>
        public const int ArmStopCommandFieldNumber = 9;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmStopCommand.Types.Request ArmStopCommand {
          get { return commandCase_ == CommandOneofCase.ArmStopCommand ? (global::Elraria.Api.ArmStopCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            // Like the others, this displaces whatever command was stored before.
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ArmStopCommand;
          }
        }

        /// <summary>Field number for the "arm_drag_command" field.</summary>
        public const int ArmDragCommandFieldNumber = 10;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmDragCommand.Types.Request ArmDragCommand {
          get { return commandCase_ == CommandOneofCase.ArmDragCommand ? (global::Elraria.Api.ArmDragCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            // Field 10 is the highest-numbered member of the command oneof.
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ArmDragCommand;
          }
        }

        /// <summary>Field number for the "params" field.</summary>
        public const int ParamsFieldNumber = 11;
        /// <summary>
        /// Params sits outside the oneof and is independent of it. Null means the field is absent,
        /// and then it is neither written nor counted.
        /// </summary>
        private global::Elraria.Api.ArmParams params_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmParams Params {
          get { return params_; }
          set {
            // The reference is stored as given, not copied. Later changes to the assigned
            // ArmParams show through this message.
            params_ = value;
          }
        }

        /// <summary>
        /// Holds whichever oneof member is active, typed only as object. The typed properties cast
        /// it after checking commandCase_.
        /// </summary>
        private object command_;
        /// <summary>Enum of possible cases for the "command" oneof.</summary>
        public enum CommandOneofCase {
          /// <summary>
          /// Each value equals its member's field number, and None, at 0, means no command is set.
          /// Number 7 is not among them, so no case value maps to it.
          /// </summary>
          None = 0,
          ArmCartesianCommand = 3,
          ArmJointMoveCommand = 4,
          NamedArmPositionCommand = 5,
          ArmVelocityCommand = 6,
          ArmGazeCommand = 8,
          ArmStopCommand = 9,
          ArmDragCommand = 10,
        }
        /// <summary>
        /// The oneof starts empty. commandCase_ and command_ are written together by the setters
        /// and by ClearCommand.
        /// </summary>
        private CommandOneofCase commandCase_ = CommandOneofCase.None;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public CommandOneofCase CommandCase {
          get { return commandCase_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void ClearCommand() {
          // Resets both halves of the oneof. After this call, every command getter returns null.
          commandCase_ = CommandOneofCase.None;
          command_ = null;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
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
          // Inactive members read as null, and object.Equals(null, null) is true. So these seven
          // checks differ only where one side has a member set that the other lacks or holds with
          // different content.
          if (!object.Equals(ArmCartesianCommand, other.ArmCartesianCommand)) return false;
          if (!object.Equals(ArmJointMoveCommand, other.ArmJointMoveCommand)) return false;
          if (!object.Equals(NamedArmPositionCommand, other.NamedArmPositionCommand)) return false;
          if (!object.Equals(ArmVelocityCommand, other.ArmVelocityCommand)) return false;
          if (!object.Equals(ArmGazeCommand, other.ArmGazeCommand)) return false;
          if (!object.Equals(ArmStopCommand, other.ArmStopCommand)) return false;
          if (!object.Equals(ArmDragCommand, other.ArmDragCommand)) return false;
          // Params is compared by value through ArmParams' own Equals, and two nulls compare
          // equal.
          if (!object.Equals(Params, other.Params)) return false;
          // The cases are compared as well, so two Requests with different active members never
          // compare equal.
          if (CommandCase != other.CommandCase) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // Only the active member contributes its hash, plus the case number. For example, a
          // Request holding only an ArmStopCommand gets 1 ^ hash(stop) ^ 9.
          if (commandCase_ == CommandOneofCase.ArmCartesianCommand) hash ^= ArmCartesianCommand.GetHashCode();
          if (commandCase_ == CommandOneofCase.ArmJointMoveCommand) hash ^= ArmJointMoveCommand.GetHashCode();
          if (commandCase_ == CommandOneofCase.NamedArmPositionCommand) hash ^= NamedArmPositionCommand.GetHashCode();
          if (commandCase_ == CommandOneofCase.ArmVelocityCommand) hash ^= ArmVelocityCommand.GetHashCode();
          if (commandCase_ == CommandOneofCase.ArmGazeCommand) hash ^= ArmGazeCommand.GetHashCode();
          if (commandCase_ == CommandOneofCase.ArmStopCommand) hash ^= ArmStopCommand.GetHashCode();
          if (commandCase_ == CommandOneofCase.ArmDragCommand) hash ^= ArmDragCommand.GetHashCode();
          // Params adds its hash only when present, so an absent Params leaves the hash unchanged.
          if (params_ != null) hash ^= Params.GetHashCode();
          // Mixing in the case number separates messages whose active members happen to hash
          // alike.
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
          // Tag 26 is field 3 shifted left by 3, OR'd with wire type 2 for a length-delimited
          // field: 3*8+2 = 26. At most one oneof block runs, because commandCase_ holds a single
          // value.
          if (commandCase_ == CommandOneofCase.ArmCartesianCommand) {
            // WriteRawTag emits the tag bytes as given. WriteMessage then writes the length prefix
            // and the sub-message.
            output.WriteRawTag(26);
            output.WriteMessage(ArmCartesianCommand);
          }
          if (commandCase_ == CommandOneofCase.ArmJointMoveCommand) {
            // Tag 34 = 4*8+2 for field 4.
            output.WriteRawTag(34);
            output.WriteMessage(ArmJointMoveCommand);
          }
          if (commandCase_ == CommandOneofCase.NamedArmPositionCommand) {
            // Tag 42 = 5*8+2 for field 5.
            output.WriteRawTag(42);
            output.WriteMessage(NamedArmPositionCommand);
          }
          if (commandCase_ == CommandOneofCase.ArmVelocityCommand) {
            // Tag 50 = 6*8+2 for field 6.
            output.WriteRawTag(50);
            output.WriteMessage(ArmVelocityCommand);
          }
          if (commandCase_ == CommandOneofCase.ArmGazeCommand) {
            // Tag 66 = 8*8+2 for field 8.
            output.WriteRawTag(66);
            output.WriteMessage(ArmGazeCommand);
          }
          if (commandCase_ == CommandOneofCase.ArmStopCommand) {
            // Tag 74 = 9*8+2 for field 9.
            output.WriteRawTag(74);
            output.WriteMessage(ArmStopCommand);
          }
          if (commandCase_ == CommandOneofCase.ArmDragCommand) {
            // Tag 82 = 10*8+2 for field 10.
            output.WriteRawTag(82);
            output.WriteMessage(ArmDragCommand);
          }
          if (params_ != null) {
            // Tag 90 = 11*8+2 for Params, field 11. It is written after the oneof, so fields go
            // out in ascending number order.
            output.WriteRawTag(90);
            output.WriteMessage(Params);
          }
          if (_unknownFields != null) {
            // Unknown fields are appended after the declared ones.
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          // This mirrors WriteTo branch by branch. Each tag here fits in one varint byte because
          // the field numbers are at most 11, hence the 1.
          int size = 0;
          if (commandCase_ == CommandOneofCase.ArmCartesianCommand) {
            // ComputeMessageSize includes the sub-message's length prefix, so only the tag byte is
            // added separately.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ArmCartesianCommand);
          }
          if (commandCase_ == CommandOneofCase.ArmJointMoveCommand) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ArmJointMoveCommand);
          }
          if (commandCase_ == CommandOneofCase.NamedArmPositionCommand) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(NamedArmPositionCommand);
          }
          if (commandCase_ == CommandOneofCase.ArmVelocityCommand) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ArmVelocityCommand);
          }
          if (commandCase_ == CommandOneofCase.ArmGazeCommand) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ArmGazeCommand);
          }
          if (commandCase_ == CommandOneofCase.ArmStopCommand) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ArmStopCommand);
          }
          if (commandCase_ == CommandOneofCase.ArmDragCommand) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ArmDragCommand);
          }
          if (params_ != null) {
            // Params costs one tag byte plus its length-prefixed size, the same as the oneof
            // members.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Params);
          }
          if (_unknownFields != null) {
            // Unknown fields add their own encoded size, tags included.
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Request other) {
          // Merging from null leaves this message unchanged.
          if (other == null) {
            return;
          }
          // Params is merged field by field, not replaced. A missing local Params is first created
          // empty, so the result never shares the other message's object.
          if (other.params_ != null) {
            if (params_ == null) {
              Params = new global::Elraria.Api.ArmParams();
            }
            Params.MergeFrom(other.Params);
          }
          // If both messages have the same case, the other's member is merged into ours. If the
          // cases differ, our getter returns null, so a new empty member is set, replacing our old
          // one, and then filled from the other's. When the other's case is None, nothing changes.
          switch (other.CommandCase) {
            case CommandOneofCase.ArmCartesianCommand:
              if (ArmCartesianCommand == null) {
                ArmCartesianCommand = new global::Elraria.Api.ArmCartesianCommand.Types.Request();
              }
              // Merging instead of assigning keeps fields that are set here but not in the other
              // member.
              ArmCartesianCommand.MergeFrom(other.ArmCartesianCommand);
              break;
            case CommandOneofCase.ArmJointMoveCommand:
              if (ArmJointMoveCommand == null) {
                ArmJointMoveCommand = new global::Elraria.Api.ArmJointMoveCommand.Types.Request();
              }
              ArmJointMoveCommand.MergeFrom(other.ArmJointMoveCommand);
              break;
            case CommandOneofCase.NamedArmPositionCommand:
              if (NamedArmPositionCommand == null) {
                NamedArmPositionCommand = new global::Elraria.Api.NamedArmPositionsCommand.Types.Request();
              }
              NamedArmPositionCommand.MergeFrom(other.NamedArmPositionCommand);
              break;
            case CommandOneofCase.ArmVelocityCommand:
              if (ArmVelocityCommand == null) {
                ArmVelocityCommand = new global::Elraria.Api.ArmVelocityCommand.Types.Request();
              }
              ArmVelocityCommand.MergeFrom(other.ArmVelocityCommand);
              break;
            case CommandOneofCase.ArmGazeCommand:
              if (ArmGazeCommand == null) {
                ArmGazeCommand = new global::Elraria.Api.GazeCommand.Types.Request();
              }
              ArmGazeCommand.MergeFrom(other.ArmGazeCommand);
              break;
            case CommandOneofCase.ArmStopCommand:
              if (ArmStopCommand == null) {
                ArmStopCommand = new global::Elraria.Api.ArmStopCommand.Types.Request();
              }
              ArmStopCommand.MergeFrom(other.ArmStopCommand);
              break;
            case CommandOneofCase.ArmDragCommand:
              if (ArmDragCommand == null) {
                ArmDragCommand = new global::Elraria.Api.ArmDragCommand.Types.Request();
              }
              ArmDragCommand.MergeFrom(other.ArmDragCommand);
              break;
          }
          // Unknown fields from both messages are combined.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Reads tag after tag until ReadTag returns 0 at the end of the input.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Any tag not listed below goes here, including a known field number sent with an
                // unexpected wire type. For example, field 3 sent as a varint arrives as tag 24,
                // not 26.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 26: {
                // A new sub-message is built for each occurrence of the field.
                global::Elraria.Api.ArmCartesianCommand.Types.Request subBuilder = new global::Elraria.Api.ArmCartesianCommand.Types.Request();
                // If this member is already active, its content is merged into the new object
                // first. Repeated occurrences of the same field on the wire then combine instead
                // of replacing each other.
                if (commandCase_ == CommandOneofCase.ArmCartesianCommand) {
                  subBuilder.MergeFrom(ArmCartesianCommand);
                }
                // ReadMessage reads the length prefix and parses that many bytes into subBuilder.
                input.ReadMessage(subBuilder);
                // Assigning through the setter makes this the active case, discarding any member
                // of a different case read earlier.
                ArmCartesianCommand = subBuilder;
                break;
              }
              case 34: {
                global::Elraria.Api.ArmJointMoveCommand.Types.Request subBuilder = new global::Elraria.Api.ArmJointMoveCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.ArmJointMoveCommand) {
                  // Same merge-then-read order as field 3, applied to field 4.
                  subBuilder.MergeFrom(ArmJointMoveCommand);
                }
                input.ReadMessage(subBuilder);
                ArmJointMoveCommand = subBuilder;
                break;
              }
              case 42: {
                global::Elraria.Api.NamedArmPositionsCommand.Types.Request subBuilder = new global::Elraria.Api.NamedArmPositionsCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.NamedArmPositionCommand) {
                  // Same pattern for field 5, with the NamedArmPositionsCommand request type.
                  subBuilder.MergeFrom(NamedArmPositionCommand);
                }
                input.ReadMessage(subBuilder);
                NamedArmPositionCommand = subBuilder;
                break;
              }
              case 50: {
                global::Elraria.Api.ArmVelocityCommand.Types.Request subBuilder = new global::Elraria.Api.ArmVelocityCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.ArmVelocityCommand) {
                  // Same pattern for field 6.
                  subBuilder.MergeFrom(ArmVelocityCommand);
                }
                input.ReadMessage(subBuilder);
                ArmVelocityCommand = subBuilder;
                break;
              }
              case 66: {
                global::Elraria.Api.GazeCommand.Types.Request subBuilder = new global::Elraria.Api.GazeCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.ArmGazeCommand) {
                  // Same pattern for field 8, with the GazeCommand request type.
                  subBuilder.MergeFrom(ArmGazeCommand);
                }
                input.ReadMessage(subBuilder);
                ArmGazeCommand = subBuilder;
                break;
              }
              case 74: {
                global::Elraria.Api.ArmStopCommand.Types.Request subBuilder = new global::Elraria.Api.ArmStopCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.ArmStopCommand) {
                  // Same pattern for field 9.
                  subBuilder.MergeFrom(ArmStopCommand);
                }
                input.ReadMessage(subBuilder);
                ArmStopCommand = subBuilder;
                break;
              }
              case 82: {
                global::Elraria.Api.ArmDragCommand.Types.Request subBuilder = new global::Elraria.Api.ArmDragCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.ArmDragCommand) {
                  // Same pattern for field 10, the last oneof member.
                  subBuilder.MergeFrom(ArmDragCommand);
                }
                input.ReadMessage(subBuilder);
                ArmDragCommand = subBuilder;
                break;
              }
              case 90: {
                // Unlike the oneof members, Params is parsed into the existing object. An
                // ArmParams already set on this message is changed in place.
                if (params_ == null) {
                  Params = new global::Elraria.Api.ArmParams();
                }
                // A second Params field on the wire merges into the first one instead of replacing
                // it.
                input.ReadMessage(Params);
                break;
              }
            }
          }
        }

      }

      /// <summary>
      /// Feedback message for the arm.
      /// </summary>
      public sealed partial class Feedback : pb::IMessage<Feedback> {
        /// <summary>
        /// Shared parser for Feedback. Each parse starts from a new instance.
        /// </summary>
        private static readonly pb::MessageParser<Feedback> _parser = new pb::MessageParser<Feedback>(() => new Feedback());
        /// <summary>
        /// Keeps undeclared fields read from the wire, so they can be written back out.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Feedback> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Feedback is entry 1 in ArmCommand's nested descriptors, after Request.
          get { return global::Elraria.Api.ArmCommand.Descriptor.NestedTypes[1]; }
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
          // Status is an enum value, so plain assignment copies it.
          status_ = other.status_;
          // As in Request, only the active feedback member is cloned, through its own Clone.
          switch (other.FeedbackCase) {
            case FeedbackOneofCase.ArmCartesianFeedback:
              ArmCartesianFeedback = other.ArmCartesianFeedback.Clone();
              break;
            case FeedbackOneofCase.ArmJointMoveFeedback:
              ArmJointMoveFeedback = other.ArmJointMoveFeedback.Clone();
              break;
            case FeedbackOneofCase.NamedArmPositionFeedback:
              NamedArmPositionFeedback = other.NamedArmPositionFeedback.Clone();
              break;
            case FeedbackOneofCase.ArmVelocityFeedback:
              ArmVelocityFeedback = other.ArmVelocityFeedback.Clone();
              break;
            case FeedbackOneofCase.ArmGazeFeedback:
              ArmGazeFeedback = other.ArmGazeFeedback.Clone();
              break;
            case FeedbackOneofCase.ArmStopFeedback:
              ArmStopFeedback = other.ArmStopFeedback.Clone();
              break;
            case FeedbackOneofCase.ArmDragFeedback:
              ArmDragFeedback = other.ArmDragFeedback.Clone();
              break;
          }
          // Unknown fields are cloned, so the copy and the source share no mutable state.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Feedback Clone() {
          return new Feedback(this);
        }

        /// <summary>Field number for the "arm_cartesian_feedback" field.</summary>
        public const int ArmCartesianFeedbackFieldNumber = 3;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmCartesianCommand.Types.Feedback ArmCartesianFeedback {
          // Returns null unless Cartesian feedback is the active case.
          get { return feedbackCase_ == FeedbackOneofCase.ArmCartesianFeedback ? (global::Elraria.Api.ArmCartesianCommand.Types.Feedback) feedback_ : null; }
          set {
            // Storing any feedback member replaces the previous one, because all seven share
            // feedback_.
            feedback_ = value;
            // A null value sets the case to None, whichever member was active.
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.ArmCartesianFeedback;
          }
        }

        /// <summary>Field number for the "arm_joint_move_feedback" field.</summary>
        public const int ArmJointMoveFeedbackFieldNumber = 4;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmJointMoveCommand.Types.Feedback ArmJointMoveFeedback {
          get { return feedbackCase_ == FeedbackOneofCase.ArmJointMoveFeedback ? (global::Elraria.Api.ArmJointMoveCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            // Setting this switches the oneof to case 4, or to None when the value is null.
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.ArmJointMoveFeedback;
          }
        }

        /// <summary>Field number for the "named_arm_position_feedback" field.</summary>
        public const int NamedArmPositionFeedbackFieldNumber = 5;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.NamedArmPositionsCommand.Types.Feedback NamedArmPositionFeedback {
          get { return feedbackCase_ == FeedbackOneofCase.NamedArmPositionFeedback ? (global::Elraria.Api.NamedArmPositionsCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            // This member's type comes from NamedArmPositionsCommand.
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.NamedArmPositionFeedback;
          }
        }

        /// <summary>Field number for the "arm_velocity_feedback" field.</summary>
        public const int ArmVelocityFeedbackFieldNumber = 6;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmVelocityCommand.Types.Feedback ArmVelocityFeedback {
          get { return feedbackCase_ == FeedbackOneofCase.ArmVelocityFeedback ? (global::Elraria.Api.ArmVelocityCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            // Setting this switches the oneof to case 6, or to None when the value is null.
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.ArmVelocityFeedback;
          }
        }

        /// <summary>Field number for the "arm_gaze_feedback" field.</summary>
        public const int ArmGazeFeedbackFieldNumber = 8;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.GazeCommand.Types.Feedback ArmGazeFeedback {
          get { return feedbackCase_ == FeedbackOneofCase.ArmGazeFeedback ? (global::Elraria.Api.GazeCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            // This member's type comes from GazeCommand.
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.ArmGazeFeedback;
          }
        }

        /// <summary>Field number for the "arm_stop_feedback" field.</summary>
        public const int ArmStopFeedbackFieldNumber = 9;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmStopCommand.Types.Feedback ArmStopFeedback {
          get { return feedbackCase_ == FeedbackOneofCase.ArmStopFeedback ? (global::Elraria.Api.ArmStopCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            // Like the others, this displaces whatever feedback was stored before.
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.ArmStopFeedback;
          }
        }

        /// <summary>Field number for the "arm_drag_feedback" field.</summary>
        public const int ArmDragFeedbackFieldNumber = 10;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmDragCommand.Types.Feedback ArmDragFeedback {
          get { return feedbackCase_ == FeedbackOneofCase.ArmDragFeedback ? (global::Elraria.Api.ArmDragCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            // Field 10 is the highest-numbered member of the feedback oneof.
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.ArmDragFeedback;
          }
        }

        /// <summary>Field number for the "status" field.</summary>
        public const int StatusFieldNumber = 100;
        /// <summary>
        /// Starts at Unknown. Every method below treats Unknown as absent: it is not hashed, not
        /// written, not sized and not merged over another value.
        /// </summary>
        private global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status status_ = global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status Status {
          get { return status_; }
          set {
            // Any value is accepted, including values outside the enum's named members.
            status_ = value;
          }
        }

        /// <summary>
        /// Holds the active feedback member as object. The properties cast it after checking
        /// feedbackCase_.
        /// </summary>
        private object feedback_;
        /// <summary>Enum of possible cases for the "feedback" oneof.</summary>
        public enum FeedbackOneofCase {
          /// <summary>
          /// These cases use the same field numbers as Request's command cases, so a feedback case
          /// and the command case with the same number share a number.
          /// </summary>
          None = 0,
          ArmCartesianFeedback = 3,
          ArmJointMoveFeedback = 4,
          NamedArmPositionFeedback = 5,
          ArmVelocityFeedback = 6,
          ArmGazeFeedback = 8,
          ArmStopFeedback = 9,
          ArmDragFeedback = 10,
        }
        /// <summary>
        /// The oneof starts empty, and feedbackCase_ always changes together with feedback_.
        /// </summary>
        private FeedbackOneofCase feedbackCase_ = FeedbackOneofCase.None;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public FeedbackOneofCase FeedbackCase {
          get { return feedbackCase_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void ClearFeedback() {
          // Clears both halves, after which every feedback getter returns null.
          feedbackCase_ = FeedbackOneofCase.None;
          feedback_ = null;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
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
          // Inactive members read as null on both sides, so these checks catch a member that is
          // set on only one side or differs in content.
          if (!object.Equals(ArmCartesianFeedback, other.ArmCartesianFeedback)) return false;
          if (!object.Equals(ArmJointMoveFeedback, other.ArmJointMoveFeedback)) return false;
          if (!object.Equals(NamedArmPositionFeedback, other.NamedArmPositionFeedback)) return false;
          if (!object.Equals(ArmVelocityFeedback, other.ArmVelocityFeedback)) return false;
          if (!object.Equals(ArmGazeFeedback, other.ArmGazeFeedback)) return false;
          if (!object.Equals(ArmStopFeedback, other.ArmStopFeedback)) return false;
          if (!object.Equals(ArmDragFeedback, other.ArmDragFeedback)) return false;
          // Status is compared as a plain enum value.
          if (Status != other.Status) return false;
          // The cases must also match for two Feedbacks to be equal.
          if (FeedbackCase != other.FeedbackCase) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // Only the active member's hash is mixed in, and then the case number at the end.
          if (feedbackCase_ == FeedbackOneofCase.ArmCartesianFeedback) hash ^= ArmCartesianFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.ArmJointMoveFeedback) hash ^= ArmJointMoveFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.NamedArmPositionFeedback) hash ^= NamedArmPositionFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.ArmVelocityFeedback) hash ^= ArmVelocityFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.ArmGazeFeedback) hash ^= ArmGazeFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.ArmStopFeedback) hash ^= ArmStopFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.ArmDragFeedback) hash ^= ArmDragFeedback.GetHashCode();
          // Status adds to the hash only when it is not Unknown, which matches the rule that
          // Unknown is left out of the wire form.
          if (Status != global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown) hash ^= Status.GetHashCode();
          // For example, an ArmDragFeedback with Unknown status hashes to 1 ^ hash(drag) ^ 10.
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
          if (feedbackCase_ == FeedbackOneofCase.ArmCartesianFeedback) {
            // Uses the same length-delimited tags as Request: 26 is field 3.
            output.WriteRawTag(26);
            output.WriteMessage(ArmCartesianFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.ArmJointMoveFeedback) {
            // Tag 34 for field 4.
            output.WriteRawTag(34);
            output.WriteMessage(ArmJointMoveFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.NamedArmPositionFeedback) {
            // Tag 42 for field 5.
            output.WriteRawTag(42);
            output.WriteMessage(NamedArmPositionFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.ArmVelocityFeedback) {
            // Tag 50 for field 6.
            output.WriteRawTag(50);
            output.WriteMessage(ArmVelocityFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.ArmGazeFeedback) {
            // Tag 66 for field 8.
            output.WriteRawTag(66);
            output.WriteMessage(ArmGazeFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.ArmStopFeedback) {
            // Tag 74 for field 9.
            output.WriteRawTag(74);
            output.WriteMessage(ArmStopFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.ArmDragFeedback) {
            // Tag 82 for field 10.
            output.WriteRawTag(82);
            output.WriteMessage(ArmDragFeedback);
          }
          // Status is written only when it is set to something other than Unknown.
          if (Status != global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown) {
            // Field 100 with wire type 0 gives tag 800. As a varint, 800 = 6*128 + 32, so the
            // first byte is 32 with the continuation bit set (160), followed by 6.
            output.WriteRawTag(160, 6);
            // The enum is written as its int value in varint form.
            output.WriteEnum((int) Status);
          }
          if (_unknownFields != null) {
            // Unknown fields follow the declared ones.
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          // This mirrors WriteTo. The oneof tags take one byte each, and the status tag takes two.
          int size = 0;
          if (feedbackCase_ == FeedbackOneofCase.ArmCartesianFeedback) {
            // The tag byte plus the length-prefixed size of the Cartesian feedback.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ArmCartesianFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.ArmJointMoveFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ArmJointMoveFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.NamedArmPositionFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(NamedArmPositionFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.ArmVelocityFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ArmVelocityFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.ArmGazeFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ArmGazeFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.ArmStopFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ArmStopFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.ArmDragFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ArmDragFeedback);
          }
          if (Status != global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown) {
            // The 2 covers the two tag bytes 160 and 6. ComputeEnumSize adds the varint length of
            // the value.
            size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Feedback other) {
          // A null source leaves this message unchanged.
          if (other == null) {
            return;
          }
          // Status is copied only when the other's is not Unknown. A merge can set a status but
          // never reset it to Unknown.
          if (other.Status != global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown) {
            Status = other.Status;
          }
          // Same as in Request: a matching case is merged into the existing member, a different
          // case replaces ours with a new member filled from the other's, and None leaves things
          // as they are.
          switch (other.FeedbackCase) {
            case FeedbackOneofCase.ArmCartesianFeedback:
              if (ArmCartesianFeedback == null) {
                ArmCartesianFeedback = new global::Elraria.Api.ArmCartesianCommand.Types.Feedback();
              }
              // Merging keeps fields set here that the other feedback leaves unset.
              ArmCartesianFeedback.MergeFrom(other.ArmCartesianFeedback);
              break;
            case FeedbackOneofCase.ArmJointMoveFeedback:
              if (ArmJointMoveFeedback == null) {
                ArmJointMoveFeedback = new global::Elraria.Api.ArmJointMoveCommand.Types.Feedback();
              }
              ArmJointMoveFeedback.MergeFrom(other.ArmJointMoveFeedback);
              break;
            case FeedbackOneofCase.NamedArmPositionFeedback:
              if (NamedArmPositionFeedback == null) {
                NamedArmPositionFeedback = new global::Elraria.Api.NamedArmPositionsCommand.Types.Feedback();
              }
              NamedArmPositionFeedback.MergeFrom(other.NamedArmPositionFeedback);
              break;
            case FeedbackOneofCase.ArmVelocityFeedback:
              if (ArmVelocityFeedback == null) {
                ArmVelocityFeedback = new global::Elraria.Api.ArmVelocityCommand.Types.Feedback();
              }
              ArmVelocityFeedback.MergeFrom(other.ArmVelocityFeedback);
              break;
            case FeedbackOneofCase.ArmGazeFeedback:
              if (ArmGazeFeedback == null) {
                ArmGazeFeedback = new global::Elraria.Api.GazeCommand.Types.Feedback();
              }
              ArmGazeFeedback.MergeFrom(other.ArmGazeFeedback);
              break;
            case FeedbackOneofCase.ArmStopFeedback:
              if (ArmStopFeedback == null) {
                ArmStopFeedback = new global::Elraria.Api.ArmStopCommand.Types.Feedback();
              }
              ArmStopFeedback.MergeFrom(other.ArmStopFeedback);
              break;
            case FeedbackOneofCase.ArmDragFeedback:
              if (ArmDragFeedback == null) {
                ArmDragFeedback = new global::Elraria.Api.ArmDragCommand.Types.Feedback();
              }
              ArmDragFeedback.MergeFrom(other.ArmDragFeedback);
              break;
          }
          // Unknown fields from both sides are combined.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Loops until ReadTag returns 0.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Unlisted tags, and known fields sent with another wire type, are kept as unknown
                // fields.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 26: {
                // A new feedback object is built for each occurrence on the wire.
                global::Elraria.Api.ArmCartesianCommand.Types.Feedback subBuilder = new global::Elraria.Api.ArmCartesianCommand.Types.Feedback();
                // An existing member of the same case is merged in first, so repeated occurrences
                // combine.
                if (feedbackCase_ == FeedbackOneofCase.ArmCartesianFeedback) {
                  subBuilder.MergeFrom(ArmCartesianFeedback);
                }
                input.ReadMessage(subBuilder);
                // The setter makes this the active case, replacing any member of another case.
                ArmCartesianFeedback = subBuilder;
                break;
              }
              case 34: {
                global::Elraria.Api.ArmJointMoveCommand.Types.Feedback subBuilder = new global::Elraria.Api.ArmJointMoveCommand.Types.Feedback();
                // Same merge-then-read order for field 4.
                if (feedbackCase_ == FeedbackOneofCase.ArmJointMoveFeedback) {
                  subBuilder.MergeFrom(ArmJointMoveFeedback);
                }
                input.ReadMessage(subBuilder);
                ArmJointMoveFeedback = subBuilder;
                break;
              }
              case 42: {
                global::Elraria.Api.NamedArmPositionsCommand.Types.Feedback subBuilder = new global::Elraria.Api.NamedArmPositionsCommand.Types.Feedback();
                // Same pattern for field 5.
                if (feedbackCase_ == FeedbackOneofCase.NamedArmPositionFeedback) {
                  subBuilder.MergeFrom(NamedArmPositionFeedback);
                }
                input.ReadMessage(subBuilder);
                NamedArmPositionFeedback = subBuilder;
                break;
              }
              case 50: {
                global::Elraria.Api.ArmVelocityCommand.Types.Feedback subBuilder = new global::Elraria.Api.ArmVelocityCommand.Types.Feedback();
                // Same pattern for field 6.
                if (feedbackCase_ == FeedbackOneofCase.ArmVelocityFeedback) {
                  subBuilder.MergeFrom(ArmVelocityFeedback);
                }
                input.ReadMessage(subBuilder);
                ArmVelocityFeedback = subBuilder;
                break;
              }
              case 66: {
                global::Elraria.Api.GazeCommand.Types.Feedback subBuilder = new global::Elraria.Api.GazeCommand.Types.Feedback();
                // Same pattern for field 8.
                if (feedbackCase_ == FeedbackOneofCase.ArmGazeFeedback) {
                  subBuilder.MergeFrom(ArmGazeFeedback);
                }
                input.ReadMessage(subBuilder);
                ArmGazeFeedback = subBuilder;
                break;
              }
              case 74: {
                global::Elraria.Api.ArmStopCommand.Types.Feedback subBuilder = new global::Elraria.Api.ArmStopCommand.Types.Feedback();
                // Same pattern for field 9.
                if (feedbackCase_ == FeedbackOneofCase.ArmStopFeedback) {
                  subBuilder.MergeFrom(ArmStopFeedback);
                }
                input.ReadMessage(subBuilder);
                ArmStopFeedback = subBuilder;
                break;
              }
              case 82: {
                global::Elraria.Api.ArmDragCommand.Types.Feedback subBuilder = new global::Elraria.Api.ArmDragCommand.Types.Feedback();
                // Same pattern for field 10.
                if (feedbackCase_ == FeedbackOneofCase.ArmDragFeedback) {
                  subBuilder.MergeFrom(ArmDragFeedback);
                }
                input.ReadMessage(subBuilder);
                ArmDragFeedback = subBuilder;
                break;
              }
              // Tag 800 is field 100 as a varint, matching what WriteTo emits for Status.
              case 800: {
                // The int read is cast straight to the enum. C# does not check such casts, so a
                // value outside the named members is stored as it is. Unlike MergeFrom(Feedback),
                // reading Unknown here does overwrite the current status.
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
