/*
 * Defines message types for full-body robot commands. The outer FullBodyCommand declares no fields
 * of its own. Its nested Request holds at most one of seven command requests plus an optional Any
 * params. Its nested Feedback holds at most one of seven matching feedback messages plus a Status
 * enum. Each type writes itself through WriteTo and reads itself through MergeFrom on a
 * CodedInputStream, which dispatches on wire tags, and CalculateSize must report exactly the bytes
 * WriteTo emits. In Request and Feedback, the oneof members share a single object field and a case
 * enum, so setting one member replaces whichever member was stored before.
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
  /// Because no fields are declared, every tag read from the wire ends up in _unknownFields, and
  /// WriteTo writes those fields back out. Data under any field number therefore survives a parse
  /// and re-serialize through this type. Equality and hashing depend only on that preserved set.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class FullBodyCommand : pb::IMessage<FullBodyCommand> {
    /// <summary>
    /// A single parser is shared by all callers. Its factory lambda gives each parse a fresh empty
    /// instance, which is then filled by MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<FullBodyCommand> _parser = new pb::MessageParser<FullBodyCommand>(() => new FullBodyCommand());
    /// <summary>
    /// Stays null until a field is read or merged in. Every method tests for null before using it,
    /// so an empty message serializes to zero bytes and hashes to the seed value 1.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<FullBodyCommand> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position 0 among the file's message types. That index must
      // match where this message sits in the descriptor that FullBodyCommandReflection exposes, or
      // reflection and JSON formatting would describe the wrong message.
      get { return global::Elraria.Api.FullBodyCommandReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FullBodyCommand() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FullBodyCommand(FullBodyCommand other) : this() {
      // The unknown fields are the only state, and they are cloned rather than shared. Later
      // merges into the copy therefore leave the source unchanged.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FullBodyCommand Clone() {
      return new FullBodyCommand(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The `as` cast yields null both for a null argument and for an object of another type, and
      // the typed overload below returns false for null.
      return Equals(other as FullBodyCommand);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(FullBodyCommand other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // A reference check lets a message compare equal to itself without walking its fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // This resolves to the static object.Equals. Two messages that have never seen an unknown
      // field both hold null here and so compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and only changes when unknown fields exist, so every empty instance
      // gets the same hash, consistent with Equals.
      int hash = 1;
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
      // When there are no unknown fields, nothing is written: an empty FullBodyCommand occupies
      // zero bytes on the wire.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Callers use this figure to write length prefixes before WriteTo runs. It must therefore
      // count exactly the bytes WriteTo produces, here only the unknown fields.
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(FullBodyCommand other) {
      // Merging null is a no-op rather than an error, matching the null check in the other message
      // types of this file.
      if (other == null) {
        return;
      }
      // The other message's unknown fields are combined into this one's set, which is created if
      // it was null, so neither side's preserved data is lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length-limited sub-message.
      // The loop therefore consumes every field of this message and then stops.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // With no known fields, every tag takes this branch. MergeFieldFrom reads the value
            // belonging to the tag just read and stores it, so the stream stays positioned at the
            // next tag.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the FullBodyCommand message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// The Request message contains robot-specific commands wrapped as a oneof.
      /// </summary>
      public sealed class Request : pb::IMessage<Request> {
        /// <summary>
        /// As in the outer type, one shared parser builds a new empty Request per parse and fills
        /// it through MergeFrom(CodedInputStream).
        /// </summary>
        private static readonly pb::MessageParser<Request> _parser = new pb::MessageParser<Request>(() => new Request());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Request> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Request is looked up as nested type 0 of FullBodyCommand, and Feedback as nested type
          // 1. Both indexes depend on the declaration order in the schema.
          get { return global::Elraria.Api.FullBodyCommand.Descriptor.NestedTypes[0]; }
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
          // params_ is deep-copied through Any.Clone when present and stays null when absent, so
          // the copy never shares a params object with its source.
          params_ = other.params_ != null ? other.params_.Clone() : null;
          // Only the active oneof member is cloned. Assigning it through its property also sets
          // commandCase_ on the copy. When the source case is None, no branch matches and the copy
          // keeps command_ null.
          switch (other.CommandCase) {
            case CommandOneofCase.StopRequest:
              StopRequest = other.StopRequest.Clone();
              break;
            case CommandOneofCase.FreezeRequest:
              FreezeRequest = other.FreezeRequest.Clone();
              break;
            case CommandOneofCase.SelfrightRequest:
              SelfrightRequest = other.SelfrightRequest.Clone();
              break;
            case CommandOneofCase.SafePowerOffRequest:
              SafePowerOffRequest = other.SafePowerOffRequest.Clone();
              break;
            case CommandOneofCase.BatteryChangePoseRequest:
              BatteryChangePoseRequest = other.BatteryChangePoseRequest.Clone();
              break;
            case CommandOneofCase.PayloadEstimationRequest:
              PayloadEstimationRequest = other.PayloadEstimationRequest.Clone();
              break;
            case CommandOneofCase.ConstrainedManipulationRequest:
              ConstrainedManipulationRequest = other.ConstrainedManipulationRequest.Clone();
              break;
          }

          // Unknown fields are copied last. This keeps data the schema does not name attached to
          // the clone.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Request Clone() {
          // Clone delegates to the copy constructor, so both produce the same deep copy.
          return new Request(this);
        }

        /// <summary>Field number for the "stop_request" field.</summary>
        public const int StopRequestFieldNumber = 1;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.StopCommand.Types.Request StopRequest {
          // The getter returns null unless this member is the active case, so reading an inactive
          // member never hits an invalid cast. For example, after FreezeRequest is set,
          // StopRequest reads null.
          get { return commandCase_ == CommandOneofCase.StopRequest ? (global::Elraria.Api.StopCommand.Types.Request) command_ : null; }
          set {
            // All seven setters write the same shared command_ field, so assigning here replaces
            // whatever member was stored before. Assigning null sets the case to None, which
            // clears the whole oneof even if another member was active.
            command_ = value;
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.StopRequest;
          }
        }

        /// <summary>Field number for the "freeze_request" field.</summary>
        public const int FreezeRequestFieldNumber = 2;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.FreezeCommand.Types.Request FreezeRequest {
          get { return commandCase_ == CommandOneofCase.FreezeRequest ? (global::Elraria.Api.FreezeCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.FreezeRequest;
          }
        }

        /// <summary>Field number for the "selfright_request" field.</summary>
        public const int SelfrightRequestFieldNumber = 3;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.SelfRightCommand.Types.Request SelfrightRequest {
          get { return commandCase_ == CommandOneofCase.SelfrightRequest ? (global::Elraria.Api.SelfRightCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.SelfrightRequest;
          }
        }

        /// <summary>Field number for the "safe_power_off_request" field.</summary>
        public const int SafePowerOffRequestFieldNumber = 4;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.SafePowerOffCommand.Types.Request SafePowerOffRequest {
          get { return commandCase_ == CommandOneofCase.SafePowerOffRequest ? (global::Elraria.Api.SafePowerOffCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.SafePowerOffRequest;
          }
        }

        /// <summary>Field number for the "battery_change_pose_request" field.</summary>
        public const int BatteryChangePoseRequestFieldNumber = 5;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.BatteryChangePoseCommand.Types.Request BatteryChangePoseRequest {
          get { return commandCase_ == CommandOneofCase.BatteryChangePoseRequest ? (global::Elraria.Api.BatteryChangePoseCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.BatteryChangePoseRequest;
          }
        }

        /// <summary>Field number for the "payload_estimation_request" field.</summary>
        public const int PayloadEstimationRequestFieldNumber = 6;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.PayloadEstimationCommand.Types.Request PayloadEstimationRequest {
          get { return commandCase_ == CommandOneofCase.PayloadEstimationRequest ? (global::Elraria.Api.PayloadEstimationCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.PayloadEstimationRequest;
          }
        }

        /// <summary>Field number for the "constrained_manipulation_request" field.</summary>
        public const int ConstrainedManipulationRequestFieldNumber = 7;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ConstrainedManipulationCommand.Types.Request ConstrainedManipulationRequest {
          get { return commandCase_ == CommandOneofCase.ConstrainedManipulationRequest ? (global::Elraria.Api.ConstrainedManipulationCommand.Types.Request) command_ : null; }
          set {
            command_ = value;
            commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.ConstrainedManipulationRequest;
          }
        }

        /// <summary>Field number for the "params" field.</summary>
        public const int ParamsFieldNumber = 100;
        /// <summary>
        /// params_ is optional: null means absent, and only a non-null value is written, compared,
        /// hashed and merged.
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
        /// command_ holds whichever oneof member is active, typed as object. Only the getters cast
        /// it, and each cast is guarded by commandCase_.
        /// </summary>
        private object command_;
        /// <summary>Enum of possible cases for the "command" oneof.</summary>
        public enum CommandOneofCase {
          None = 0,
          StopRequest = 1,
          FreezeRequest = 2,
          SelfrightRequest = 3,
          SafePowerOffRequest = 4,
          BatteryChangePoseRequest = 5,
          PayloadEstimationRequest = 6,
          ConstrainedManipulationRequest = 7,
        }
        /// <summary>
        /// commandCase_ and command_ must always change together. The setters and ClearCommand are
        /// the only code that writes both, which keeps the getters' casts valid.
        /// </summary>
        private CommandOneofCase commandCase_ = CommandOneofCase.None;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public CommandOneofCase CommandCase {
          get { return commandCase_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void ClearCommand() {
          // Resetting the case and dropping the reference together leaves the Request in the same
          // state as a fresh one, as far as the oneof is concerned.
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
          // Inactive getters return null, so these pairwise checks in effect compare only the
          // active members. For example, if this Request holds a StopRequest and the other holds a
          // FreezeRequest, the first check fails because one side is null.
          if (!object.Equals(StopRequest, other.StopRequest)) return false;
          if (!object.Equals(FreezeRequest, other.FreezeRequest)) return false;
          if (!object.Equals(SelfrightRequest, other.SelfrightRequest)) return false;
          if (!object.Equals(SafePowerOffRequest, other.SafePowerOffRequest)) return false;
          if (!object.Equals(BatteryChangePoseRequest, other.BatteryChangePoseRequest)) return false;
          if (!object.Equals(PayloadEstimationRequest, other.PayloadEstimationRequest)) return false;
          if (!object.Equals(ConstrainedManipulationRequest, other.ConstrainedManipulationRequest)) return false;
          // Params is compared as a message, and two absent params (both null) count as equal.
          if (!object.Equals(Params, other.Params)) return false;
          // This also compares which member is set, after the member values, so the result depends
          // on the case as well as the contents.
          if (CommandCase != other.CommandCase) return false;
          // Unknown fields take part in equality, so two Requests that differ only in unrecognized
          // data are not equal.
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // Only the active member contributes, so inactive members that read as null are never
          // dereferenced.
          if (commandCase_ == CommandOneofCase.StopRequest) hash ^= StopRequest.GetHashCode();
          if (commandCase_ == CommandOneofCase.FreezeRequest) hash ^= FreezeRequest.GetHashCode();
          if (commandCase_ == CommandOneofCase.SelfrightRequest) hash ^= SelfrightRequest.GetHashCode();
          if (commandCase_ == CommandOneofCase.SafePowerOffRequest) hash ^= SafePowerOffRequest.GetHashCode();
          if (commandCase_ == CommandOneofCase.BatteryChangePoseRequest) hash ^= BatteryChangePoseRequest.GetHashCode();
          if (commandCase_ == CommandOneofCase.PayloadEstimationRequest) hash ^= PayloadEstimationRequest.GetHashCode();
          if (commandCase_ == CommandOneofCase.ConstrainedManipulationRequest) hash ^= ConstrainedManipulationRequest.GetHashCode();
          if (params_ != null) hash ^= Params.GetHashCode();
          // Mixing in the case number makes the hash depend on which member is set. A Request with
          // no command adds 0 here.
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
          if (commandCase_ == CommandOneofCase.StopRequest) {
            // Raw tag 10 is field 1 shifted left by three bits, combined with wire type 2
            // (length-delimited): 1 << 3 | 2 = 10. Tags 18, 26, 34, 42, 50 and 58 follow the same
            // formula for fields 2 to 7, and each fits in one byte. WriteMessage then writes the
            // length followed by the body.
            output.WriteRawTag(10);
            output.WriteMessage(StopRequest);
          }
          if (commandCase_ == CommandOneofCase.FreezeRequest) {
            output.WriteRawTag(18);
            output.WriteMessage(FreezeRequest);
          }
          if (commandCase_ == CommandOneofCase.SelfrightRequest) {
            output.WriteRawTag(26);
            output.WriteMessage(SelfrightRequest);
          }
          if (commandCase_ == CommandOneofCase.SafePowerOffRequest) {
            output.WriteRawTag(34);
            output.WriteMessage(SafePowerOffRequest);
          }
          if (commandCase_ == CommandOneofCase.BatteryChangePoseRequest) {
            output.WriteRawTag(42);
            output.WriteMessage(BatteryChangePoseRequest);
          }
          if (commandCase_ == CommandOneofCase.PayloadEstimationRequest) {
            output.WriteRawTag(50);
            output.WriteMessage(PayloadEstimationRequest);
          }
          if (commandCase_ == CommandOneofCase.ConstrainedManipulationRequest) {
            output.WriteRawTag(58);
            output.WriteMessage(ConstrainedManipulationRequest);
          }
          // Fields are written in field-number order, and params comes last among the known
          // fields.
          if (params_ != null) {
            // Field 100 with wire type 2 gives 100 << 3 | 2 = 802, which needs two varint bytes.
            // The low seven bits are 802 & 127 = 34, plus the continuation bit 128, giving 162.
            // The remaining bits are 802 >> 7 = 6.
            output.WriteRawTag(162, 6);
            output.WriteMessage(Params);
          }
          // Unknown fields follow the known ones, so bytes this type does not understand are
          // re-emitted.
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          // Every branch mirrors one branch of WriteTo. Adding a field to one method without the
          // other would make length prefixes disagree with the written bytes.
          int size = 0;
          if (commandCase_ == CommandOneofCase.StopRequest) {
            // The 1 counts the one-byte tag for fields 1 to 7. ComputeMessageSize counts the
            // varint length prefix plus the nested message's own size.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(StopRequest);
          }
          if (commandCase_ == CommandOneofCase.FreezeRequest) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(FreezeRequest);
          }
          if (commandCase_ == CommandOneofCase.SelfrightRequest) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(SelfrightRequest);
          }
          if (commandCase_ == CommandOneofCase.SafePowerOffRequest) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(SafePowerOffRequest);
          }
          if (commandCase_ == CommandOneofCase.BatteryChangePoseRequest) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(BatteryChangePoseRequest);
          }
          if (commandCase_ == CommandOneofCase.PayloadEstimationRequest) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(PayloadEstimationRequest);
          }
          if (commandCase_ == CommandOneofCase.ConstrainedManipulationRequest) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ConstrainedManipulationRequest);
          }
          if (params_ != null) {
            // The 2 counts the two tag bytes 162 and 6 that WriteTo emits for field 100.
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(Params);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Request other) {
          if (other == null) {
            return;
          }
          // Params is merged field by field into the existing Any, or into a new one when this
          // Request had none, rather than replaced wholesale.
          if (other.params_ != null) {
            if (params_ == null) {
              Params = new global::Google.Protobuf.WellKnownTypes.Any();
            }
            Params.MergeFrom(other.Params);
          }
          // When this Request holds a different case, the getter reads null, so a fresh member is
          // created and assigned; that switches the case and discards the previous member. When
          // the case matches, the incoming member is merged into the existing one. With case None
          // in other, nothing changes.
          switch (other.CommandCase) {
            case CommandOneofCase.StopRequest:
              if (StopRequest == null) {
                StopRequest = new global::Elraria.Api.StopCommand.Types.Request();
              }
              StopRequest.MergeFrom(other.StopRequest);
              break;
            case CommandOneofCase.FreezeRequest:
              if (FreezeRequest == null) {
                FreezeRequest = new global::Elraria.Api.FreezeCommand.Types.Request();
              }
              FreezeRequest.MergeFrom(other.FreezeRequest);
              break;
            case CommandOneofCase.SelfrightRequest:
              if (SelfrightRequest == null) {
                SelfrightRequest = new global::Elraria.Api.SelfRightCommand.Types.Request();
              }
              SelfrightRequest.MergeFrom(other.SelfrightRequest);
              break;
            case CommandOneofCase.SafePowerOffRequest:
              if (SafePowerOffRequest == null) {
                SafePowerOffRequest = new global::Elraria.Api.SafePowerOffCommand.Types.Request();
              }
              SafePowerOffRequest.MergeFrom(other.SafePowerOffRequest);
              break;
            case CommandOneofCase.BatteryChangePoseRequest:
              if (BatteryChangePoseRequest == null) {
                BatteryChangePoseRequest = new global::Elraria.Api.BatteryChangePoseCommand.Types.Request();
              }
              BatteryChangePoseRequest.MergeFrom(other.BatteryChangePoseRequest);
              break;
            case CommandOneofCase.PayloadEstimationRequest:
              if (PayloadEstimationRequest == null) {
                PayloadEstimationRequest = new global::Elraria.Api.PayloadEstimationCommand.Types.Request();
              }
              PayloadEstimationRequest.MergeFrom(other.PayloadEstimationRequest);
              break;
            case CommandOneofCase.ConstrainedManipulationRequest:
              if (ConstrainedManipulationRequest == null) {
                ConstrainedManipulationRequest = new global::Elraria.Api.ConstrainedManipulationCommand.Types.Request();
              }
              ConstrainedManipulationRequest.MergeFrom(other.ConstrainedManipulationRequest);
              break;
          }

          // Unknown fields from both sides are combined, the same as in the outer message.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // The loop reads tags until ReadTag returns 0 at the end of this message's bytes.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Case order inside a C# switch does not matter, so default being first is
                // harmless. Any tag not listed is kept verbatim, including a known field number
                // arriving with a different wire type, such as tag 8 for field 1 as a varint.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 10: {
                // subBuilder starts empty. If StopRequest is already active, its current value is
                // copied in first, the wire bytes are read on top, and the result is assigned. So
                // two occurrences of field 1 merge, while field 2 arriving after field 1 replaces
                // it.
                global::Elraria.Api.StopCommand.Types.Request subBuilder = new global::Elraria.Api.StopCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.StopRequest) {
                  subBuilder.MergeFrom(StopRequest);
                }
                // ReadMessage reads the length prefix and parses exactly that many bytes into
                // subBuilder, then returns to this loop.
                input.ReadMessage(subBuilder);
                StopRequest = subBuilder;
                break;
              }
              case 18: {
                global::Elraria.Api.FreezeCommand.Types.Request subBuilder = new global::Elraria.Api.FreezeCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.FreezeRequest) {
                  subBuilder.MergeFrom(FreezeRequest);
                }
                input.ReadMessage(subBuilder);
                FreezeRequest = subBuilder;
                break;
              }
              case 26: {
                global::Elraria.Api.SelfRightCommand.Types.Request subBuilder = new global::Elraria.Api.SelfRightCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.SelfrightRequest) {
                  subBuilder.MergeFrom(SelfrightRequest);
                }
                input.ReadMessage(subBuilder);
                SelfrightRequest = subBuilder;
                break;
              }
              case 34: {
                global::Elraria.Api.SafePowerOffCommand.Types.Request subBuilder = new global::Elraria.Api.SafePowerOffCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.SafePowerOffRequest) {
                  subBuilder.MergeFrom(SafePowerOffRequest);
                }
                input.ReadMessage(subBuilder);
                SafePowerOffRequest = subBuilder;
                break;
              }
              case 42: {
                global::Elraria.Api.BatteryChangePoseCommand.Types.Request subBuilder = new global::Elraria.Api.BatteryChangePoseCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.BatteryChangePoseRequest) {
                  subBuilder.MergeFrom(BatteryChangePoseRequest);
                }
                input.ReadMessage(subBuilder);
                BatteryChangePoseRequest = subBuilder;
                break;
              }
              case 50: {
                global::Elraria.Api.PayloadEstimationCommand.Types.Request subBuilder = new global::Elraria.Api.PayloadEstimationCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.PayloadEstimationRequest) {
                  subBuilder.MergeFrom(PayloadEstimationRequest);
                }
                input.ReadMessage(subBuilder);
                PayloadEstimationRequest = subBuilder;
                break;
              }
              case 58: {
                global::Elraria.Api.ConstrainedManipulationCommand.Types.Request subBuilder = new global::Elraria.Api.ConstrainedManipulationCommand.Types.Request();
                if (commandCase_ == CommandOneofCase.ConstrainedManipulationRequest) {
                  subBuilder.MergeFrom(ConstrainedManipulationRequest);
                }
                input.ReadMessage(subBuilder);
                ConstrainedManipulationRequest = subBuilder;
                break;
              }
              // Tag 802 is params (field 100, length-delimited). Reading into the existing Params
              // means repeated params fields on the wire merge instead of the last one winning.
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
      /// The Feedback message contains robot-specific feedback wrapped as a oneof.
      /// </summary>
      public sealed class Feedback : pb::IMessage<Feedback> {
        /// <summary>
        /// One shared parser builds a new empty Feedback per parse and fills it through
        /// MergeFrom(CodedInputStream).
        /// </summary>
        private static readonly pb::MessageParser<Feedback> _parser = new pb::MessageParser<Feedback>(() => new Feedback());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Feedback> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Feedback is nested type 1 of FullBodyCommand, following Request at index 0.
          get { return global::Elraria.Api.FullBodyCommand.Descriptor.NestedTypes[1]; }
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
          // Status is an enum, so it is copied by value. Only the active feedback member below
          // needs a deep clone.
          status_ = other.status_;
          // As in Request, only the active member is cloned, and assigning through its property
          // sets feedbackCase_ to match. Case None leaves the copy without feedback.
          switch (other.FeedbackCase) {
            case FeedbackOneofCase.StopFeedback:
              StopFeedback = other.StopFeedback.Clone();
              break;
            case FeedbackOneofCase.FreezeFeedback:
              FreezeFeedback = other.FreezeFeedback.Clone();
              break;
            case FeedbackOneofCase.SelfrightFeedback:
              SelfrightFeedback = other.SelfrightFeedback.Clone();
              break;
            case FeedbackOneofCase.SafePowerOffFeedback:
              SafePowerOffFeedback = other.SafePowerOffFeedback.Clone();
              break;
            case FeedbackOneofCase.BatteryChangePoseFeedback:
              BatteryChangePoseFeedback = other.BatteryChangePoseFeedback.Clone();
              break;
            case FeedbackOneofCase.PayloadEstimationFeedback:
              PayloadEstimationFeedback = other.PayloadEstimationFeedback.Clone();
              break;
            case FeedbackOneofCase.ConstrainedManipulationFeedback:
              ConstrainedManipulationFeedback = other.ConstrainedManipulationFeedback.Clone();
              break;
          }

          // Unknown fields are cloned last, so they stay attached to the copy.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Feedback Clone() {
          return new Feedback(this);
        }

        /// <summary>Field number for the "stop_feedback" field.</summary>
        public const int StopFeedbackFieldNumber = 1;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.StopCommand.Types.Feedback StopFeedback {
          // The getter returns null unless StopFeedback is the active case, so reading a member
          // that is not active returns null instead of failing a cast.
          get { return feedbackCase_ == FeedbackOneofCase.StopFeedback ? (global::Elraria.Api.StopCommand.Types.Feedback) feedback_ : null; }
          set {
            // Every feedback setter writes the shared feedback_ field, so the latest assignment
            // wins. Assigning null here clears whichever feedback member was active.
            feedback_ = value;
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.StopFeedback;
          }
        }

        /// <summary>Field number for the "freeze_feedback" field.</summary>
        public const int FreezeFeedbackFieldNumber = 2;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.FreezeCommand.Types.Feedback FreezeFeedback {
          get { return feedbackCase_ == FeedbackOneofCase.FreezeFeedback ? (global::Elraria.Api.FreezeCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.FreezeFeedback;
          }
        }

        /// <summary>Field number for the "selfright_feedback" field.</summary>
        public const int SelfrightFeedbackFieldNumber = 3;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.SelfRightCommand.Types.Feedback SelfrightFeedback {
          get { return feedbackCase_ == FeedbackOneofCase.SelfrightFeedback ? (global::Elraria.Api.SelfRightCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.SelfrightFeedback;
          }
        }

        /// <summary>Field number for the "safe_power_off_feedback" field.</summary>
        public const int SafePowerOffFeedbackFieldNumber = 4;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.SafePowerOffCommand.Types.Feedback SafePowerOffFeedback {
          get { return feedbackCase_ == FeedbackOneofCase.SafePowerOffFeedback ? (global::Elraria.Api.SafePowerOffCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.SafePowerOffFeedback;
          }
        }

        /// <summary>Field number for the "battery_change_pose_feedback" field.</summary>
        public const int BatteryChangePoseFeedbackFieldNumber = 5;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.BatteryChangePoseCommand.Types.Feedback BatteryChangePoseFeedback {
          get { return feedbackCase_ == FeedbackOneofCase.BatteryChangePoseFeedback ? (global::Elraria.Api.BatteryChangePoseCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.BatteryChangePoseFeedback;
          }
        }

        /// <summary>Field number for the "payload_estimation_feedback" field.</summary>
        public const int PayloadEstimationFeedbackFieldNumber = 6;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.PayloadEstimationCommand.Types.Feedback PayloadEstimationFeedback {
          get { return feedbackCase_ == FeedbackOneofCase.PayloadEstimationFeedback ? (global::Elraria.Api.PayloadEstimationCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.PayloadEstimationFeedback;
          }
        }

        /// <summary>Field number for the "constrained_manipulation_feedback" field.</summary>
        public const int ConstrainedManipulationFeedbackFieldNumber = 7;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ConstrainedManipulationCommand.Types.Feedback ConstrainedManipulationFeedback {
          get { return feedbackCase_ == FeedbackOneofCase.ConstrainedManipulationFeedback ? (global::Elraria.Api.ConstrainedManipulationCommand.Types.Feedback) feedback_ : null; }
          set {
            feedback_ = value;
            feedbackCase_ = value == null ? FeedbackOneofCase.None : FeedbackOneofCase.ConstrainedManipulationFeedback;
          }
        }

        /// <summary>Field number for the "status" field.</summary>
        public const int StatusFieldNumber = 100;
        /// <summary>
        /// Status starts at Unknown, the enum's default. WriteTo, CalculateSize, GetHashCode and
        /// MergeFrom all treat that value as not set.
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
        /// feedback_ holds the active feedback member as an object, and the typed getters cast it
        /// only when feedbackCase_ matches.
        /// </summary>
        private object feedback_;
        /// <summary>Enum of possible cases for the "feedback" oneof.</summary>
        public enum FeedbackOneofCase {
          None = 0,
          StopFeedback = 1,
          FreezeFeedback = 2,
          SelfrightFeedback = 3,
          SafePowerOffFeedback = 4,
          BatteryChangePoseFeedback = 5,
          PayloadEstimationFeedback = 6,
          ConstrainedManipulationFeedback = 7,
        }
        /// <summary>
        /// feedbackCase_ must always describe what feedback_ holds. The setters and ClearFeedback
        /// are the only code that writes both.
        /// </summary>
        private FeedbackOneofCase feedbackCase_ = FeedbackOneofCase.None;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public FeedbackOneofCase FeedbackCase {
          get { return feedbackCase_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void ClearFeedback() {
          // Clearing both fields returns the oneof to its initial state, and Status is left
          // untouched.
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
          // Inactive getters read null, so these checks compare the active members. A Feedback
          // with StopFeedback and one with FreezeFeedback differ at the first check.
          if (!object.Equals(StopFeedback, other.StopFeedback)) return false;
          if (!object.Equals(FreezeFeedback, other.FreezeFeedback)) return false;
          if (!object.Equals(SelfrightFeedback, other.SelfrightFeedback)) return false;
          if (!object.Equals(SafePowerOffFeedback, other.SafePowerOffFeedback)) return false;
          if (!object.Equals(BatteryChangePoseFeedback, other.BatteryChangePoseFeedback)) return false;
          if (!object.Equals(PayloadEstimationFeedback, other.PayloadEstimationFeedback)) return false;
          if (!object.Equals(ConstrainedManipulationFeedback, other.ConstrainedManipulationFeedback)) return false;
          // Status is compared directly, so Unknown only equals Unknown.
          if (Status != other.Status) return false;
          // This comparison also takes the active case into account, alongside the member values
          // checked above.
          if (FeedbackCase != other.FeedbackCase) return false;
          // Unknown fields take part in equality here as in the other types.
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // Only the active member's hash is mixed in, so null inactive members are never
          // dereferenced.
          if (feedbackCase_ == FeedbackOneofCase.StopFeedback) hash ^= StopFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.FreezeFeedback) hash ^= FreezeFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.SelfrightFeedback) hash ^= SelfrightFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.SafePowerOffFeedback) hash ^= SafePowerOffFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.BatteryChangePoseFeedback) hash ^= BatteryChangePoseFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.PayloadEstimationFeedback) hash ^= PayloadEstimationFeedback.GetHashCode();
          if (feedbackCase_ == FeedbackOneofCase.ConstrainedManipulationFeedback) hash ^= ConstrainedManipulationFeedback.GetHashCode();
          // Skipping Unknown keeps the hash consistent with Equals: equal Status values always add
          // the same term, and Unknown adds none.
          if (Status != global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown) hash ^= Status.GetHashCode();
          // The case number separates Feedbacks that differ only in which member is set. None
          // contributes 0.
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
          // The feedback members use the same one-byte tags, 10 through 58, as the Request members
          // with the same field numbers.
          if (feedbackCase_ == FeedbackOneofCase.StopFeedback) {
            output.WriteRawTag(10);
            output.WriteMessage(StopFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.FreezeFeedback) {
            output.WriteRawTag(18);
            output.WriteMessage(FreezeFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.SelfrightFeedback) {
            output.WriteRawTag(26);
            output.WriteMessage(SelfrightFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.SafePowerOffFeedback) {
            output.WriteRawTag(34);
            output.WriteMessage(SafePowerOffFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.BatteryChangePoseFeedback) {
            output.WriteRawTag(42);
            output.WriteMessage(BatteryChangePoseFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.PayloadEstimationFeedback) {
            output.WriteRawTag(50);
            output.WriteMessage(PayloadEstimationFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.ConstrainedManipulationFeedback) {
            output.WriteRawTag(58);
            output.WriteMessage(ConstrainedManipulationFeedback);
          }
          // Unknown is never written. An explicitly set Unknown and a never-set Status therefore
          // serialize identically.
          if (Status != global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown) {
            // Field 100 with wire type 0 (varint) gives 100 << 3 | 0 = 800. 800 & 127 = 32, plus
            // the continuation bit 128, gives 160, and 800 >> 7 = 6 gives the second byte.
            output.WriteRawTag(160, 6);
            // The enum is written as its integer varint. A negative value is sign-extended and
            // takes ten bytes, which ComputeEnumSize also counts.
            output.WriteEnum((int) Status);
          }
          // Unknown fields are written after every known field.
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          // Each branch here must match one branch in WriteTo so that length prefixes computed
          // from this size stay correct.
          int size = 0;
          if (feedbackCase_ == FeedbackOneofCase.StopFeedback) {
            // The 1 counts the one-byte tag, and ComputeMessageSize adds the length prefix and the
            // nested message's size.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(StopFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.FreezeFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(FreezeFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.SelfrightFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(SelfrightFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.SafePowerOffFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(SafePowerOffFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.BatteryChangePoseFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(BatteryChangePoseFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.PayloadEstimationFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(PayloadEstimationFeedback);
          }
          if (feedbackCase_ == FeedbackOneofCase.ConstrainedManipulationFeedback) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ConstrainedManipulationFeedback);
          }
          if (Status != global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown) {
            // The 2 counts the two tag bytes 160 and 6, and ComputeEnumSize counts the varint
            // value.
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
          // An Unknown Status in the source does not overwrite this one, so merging can never
          // reset a known Status back to Unknown.
          if (other.Status != global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown) {
            Status = other.Status;
          }
          // A different active case in the source replaces this Feedback's member, because the
          // getter reads null and a new member is assigned. A matching case merges into the
          // existing member.
          switch (other.FeedbackCase) {
            case FeedbackOneofCase.StopFeedback:
              if (StopFeedback == null) {
                StopFeedback = new global::Elraria.Api.StopCommand.Types.Feedback();
              }
              StopFeedback.MergeFrom(other.StopFeedback);
              break;
            case FeedbackOneofCase.FreezeFeedback:
              if (FreezeFeedback == null) {
                FreezeFeedback = new global::Elraria.Api.FreezeCommand.Types.Feedback();
              }
              FreezeFeedback.MergeFrom(other.FreezeFeedback);
              break;
            case FeedbackOneofCase.SelfrightFeedback:
              if (SelfrightFeedback == null) {
                SelfrightFeedback = new global::Elraria.Api.SelfRightCommand.Types.Feedback();
              }
              SelfrightFeedback.MergeFrom(other.SelfrightFeedback);
              break;
            case FeedbackOneofCase.SafePowerOffFeedback:
              if (SafePowerOffFeedback == null) {
                SafePowerOffFeedback = new global::Elraria.Api.SafePowerOffCommand.Types.Feedback();
              }
              SafePowerOffFeedback.MergeFrom(other.SafePowerOffFeedback);
              break;
            case FeedbackOneofCase.BatteryChangePoseFeedback:
              if (BatteryChangePoseFeedback == null) {
                BatteryChangePoseFeedback = new global::Elraria.Api.BatteryChangePoseCommand.Types.Feedback();
              }
              BatteryChangePoseFeedback.MergeFrom(other.BatteryChangePoseFeedback);
              break;
            case FeedbackOneofCase.PayloadEstimationFeedback:
              if (PayloadEstimationFeedback == null) {
                PayloadEstimationFeedback = new global::Elraria.Api.PayloadEstimationCommand.Types.Feedback();
              }
              PayloadEstimationFeedback.MergeFrom(other.PayloadEstimationFeedback);
              break;
            case FeedbackOneofCase.ConstrainedManipulationFeedback:
              if (ConstrainedManipulationFeedback == null) {
                ConstrainedManipulationFeedback = new global::Elraria.Api.ConstrainedManipulationCommand.Types.Feedback();
              }
              ConstrainedManipulationFeedback.MergeFrom(other.ConstrainedManipulationFeedback);
              break;
          }

          // The unknown fields of both messages are combined into this one's set.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Tags are read until ReadTag returns 0 at the end of this Feedback's bytes.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Unlisted tags are preserved, including a known field number sent with an
                // unexpected wire type.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 10: {
                // The current StopFeedback is copied into the builder only when it is the active
                // case, so repeated field-1 data merges, while another member's data arriving
                // later replaces it.
                global::Elraria.Api.StopCommand.Types.Feedback subBuilder = new global::Elraria.Api.StopCommand.Types.Feedback();
                if (feedbackCase_ == FeedbackOneofCase.StopFeedback) {
                  subBuilder.MergeFrom(StopFeedback);
                }
                // ReadMessage consumes the length prefix and exactly that many bytes of nested
                // content.
                input.ReadMessage(subBuilder);
                StopFeedback = subBuilder;
                break;
              }
              case 18: {
                global::Elraria.Api.FreezeCommand.Types.Feedback subBuilder = new global::Elraria.Api.FreezeCommand.Types.Feedback();
                if (feedbackCase_ == FeedbackOneofCase.FreezeFeedback) {
                  subBuilder.MergeFrom(FreezeFeedback);
                }
                input.ReadMessage(subBuilder);
                FreezeFeedback = subBuilder;
                break;
              }
              case 26: {
                global::Elraria.Api.SelfRightCommand.Types.Feedback subBuilder = new global::Elraria.Api.SelfRightCommand.Types.Feedback();
                if (feedbackCase_ == FeedbackOneofCase.SelfrightFeedback) {
                  subBuilder.MergeFrom(SelfrightFeedback);
                }
                input.ReadMessage(subBuilder);
                SelfrightFeedback = subBuilder;
                break;
              }
              case 34: {
                global::Elraria.Api.SafePowerOffCommand.Types.Feedback subBuilder = new global::Elraria.Api.SafePowerOffCommand.Types.Feedback();
                if (feedbackCase_ == FeedbackOneofCase.SafePowerOffFeedback) {
                  subBuilder.MergeFrom(SafePowerOffFeedback);
                }
                input.ReadMessage(subBuilder);
                SafePowerOffFeedback = subBuilder;
                break;
              }
              case 42: {
                global::Elraria.Api.BatteryChangePoseCommand.Types.Feedback subBuilder = new global::Elraria.Api.BatteryChangePoseCommand.Types.Feedback();
                if (feedbackCase_ == FeedbackOneofCase.BatteryChangePoseFeedback) {
                  subBuilder.MergeFrom(BatteryChangePoseFeedback);
                }
                input.ReadMessage(subBuilder);
                BatteryChangePoseFeedback = subBuilder;
                break;
              }
              case 50: {
                global::Elraria.Api.PayloadEstimationCommand.Types.Feedback subBuilder = new global::Elraria.Api.PayloadEstimationCommand.Types.Feedback();
                if (feedbackCase_ == FeedbackOneofCase.PayloadEstimationFeedback) {
                  subBuilder.MergeFrom(PayloadEstimationFeedback);
                }
                input.ReadMessage(subBuilder);
                PayloadEstimationFeedback = subBuilder;
                break;
              }
              case 58: {
                global::Elraria.Api.ConstrainedManipulationCommand.Types.Feedback subBuilder = new global::Elraria.Api.ConstrainedManipulationCommand.Types.Feedback();
                if (feedbackCase_ == FeedbackOneofCase.ConstrainedManipulationFeedback) {
                  subBuilder.MergeFrom(ConstrainedManipulationFeedback);
                }
                input.ReadMessage(subBuilder);
                ConstrainedManipulationFeedback = subBuilder;
                break;
              }
              // Tag 800 is Status (field 100, varint). If it appears more than once, the last
              // value read wins.
              case 800: {
                // The cast accepts any integer, including numbers with no named enum member. Such
                // a value is kept as-is and written back unchanged by WriteTo.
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
