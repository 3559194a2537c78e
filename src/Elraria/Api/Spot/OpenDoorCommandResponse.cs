/*
 * Holds the reply to an open-door command as a protobuf message with five fields: a response
 * header, a lease use result, a status enum, a text message and a numeric door command id. Bytes
 * come in through Parser or MergeFrom(CodedInputStream), which fill the private fields by wire
 * tag. Bytes go out through CalculateSize and WriteTo, which skip every field still at its
 * default. Clone, Equals, GetHashCode and both MergeFrom overloads each walk the same fields plus
 * the unknown-field set, so a new field has to be added to every one of them in step.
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
  /// open door command response
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class OpenDoorCommandResponse : pb::IMessage<OpenDoorCommandResponse> {
    /// <summary>
    /// One shared parser for all instances; its factory makes an empty message for each parse, and
    /// the parse then fills that message through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<OpenDoorCommandResponse> _parser = new pb::MessageParser<OpenDoorCommandResponse>(() => new OpenDoorCommandResponse());
    /// <summary>
    /// Holds any wire fields whose tag matches no case in the parse loop. It stays null until such
    /// a field arrives, and WriteTo emits it after the known fields so those bytes survive a read
    /// and write round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<OpenDoorCommandResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 is this message's position in the door file descriptor's message list, so it must
      // match the order of messages there.
      get { return global::Elraria.Api.Spot.DoorReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OpenDoorCommandResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OpenDoorCommandResponse(OpenDoorCommandResponse other) : this() {
      // Sub-messages are cloned so the copy shares no mutable objects with the source; the enum,
      // string and uint values are immutable and are copied by plain assignment.
      header_ = other.header_ != null ? other.header_.Clone() : null;
      leaseUseResult_ = other.leaseUseResult_ != null ? other.leaseUseResult_.Clone() : null;
      status_ = other.status_;
      message_ = other.message_;
      doorCommandId_ = other.doorCommandId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OpenDoorCommandResponse Clone() {
      return new OpenDoorCommandResponse(this);
    }

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    private global::Elraria.Api.ResponseHeader header_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Elraria.Api.ResponseHeader Header {
      get { return header_; }
      set {
        header_ = value;
      }
    }

    /// <summary>Field number for the "lease_use_result" field.</summary>
    public const int LeaseUseResultFieldNumber = 2;
    private global::Elraria.Api.LeaseUseResult leaseUseResult_;
    /// <summary>
    /// Information about the resource lease used in this request.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Elraria.Api.LeaseUseResult LeaseUseResult {
      get { return leaseUseResult_; }
      set {
        leaseUseResult_ = value;
      }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 3;
    private global::Elraria.Api.Spot.OpenDoorCommandResponse.Types.Status status_ = global::Elraria.Api.Spot.OpenDoorCommandResponse.Types.Status.Unknown;
    /// <summary>
    /// result status for the issued command
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Elraria.Api.Spot.OpenDoorCommandResponse.Types.Status Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "message" field.</summary>
    public const int MessageFieldNumber = 4;
    private string message_ = "";
    /// <summary>
    /// optional message to go with the result
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Message {
      get { return message_; }
      set {
        // A null value throws here instead of being stored. The empty string is both the starting
        // value and what an absent field reads as.
        message_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "door_command_id" field.</summary>
    public const int DoorCommandIdFieldNumber = 5;
    private uint doorCommandId_;
    /// <summary>
    /// The ID of the door command.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public uint DoorCommandId {
      get { return doorCommandId_; }
      set {
        doorCommandId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as OpenDoorCommandResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(OpenDoorCommandResponse other) {
      // A null argument is never equal, and the same reference is equal without comparing any
      // fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null sub-messages as equal and a null against a set one as
      // unequal; otherwise it uses the sub-message's own Equals.
      if (!object.Equals(Header, other.Header)) return false;
      if (!object.Equals(LeaseUseResult, other.LeaseUseResult)) return false;
      if (Status != other.Status) return false;
      if (Message != other.Message) return false;
      if (DoorCommandId != other.DoorCommandId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that differ from their defaults. A message with
      // every field at default and no unknown fields therefore hashes to 1, in agreement with
      // Equals.
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      if (leaseUseResult_ != null) hash ^= LeaseUseResult.GetHashCode();
      if (Status != global::Elraria.Api.Spot.OpenDoorCommandResponse.Types.Status.Unknown) hash ^= Status.GetHashCode();
      if (Message.Length != 0) hash ^= Message.GetHashCode();
      if (DoorCommandId != 0) hash ^= DoorCommandId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each present field is written as a one-byte tag, the field number shifted left three bits
      // plus the wire type, followed by its value. For example, header is field 1 with
      // length-delimited type 2, giving 1*8+2 = 10.
      if (header_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (leaseUseResult_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(LeaseUseResult);
      }
      // Unknown (0) is the default, so it is not written and a reader sees the same default; tag
      // 24 is field 3 with varint type 0.
      if (Status != global::Elraria.Api.Spot.OpenDoorCommandResponse.Types.Status.Unknown) {
        output.WriteRawTag(24);
        output.WriteEnum((int) Status);
      }
      if (Message.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Message);
      }
      // Tag 40 is field 5 as a varint; an id of 0 is left out, so it reads back the same as an
      // absent id.
      if (DoorCommandId != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(DoorCommandId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Must count exactly the bytes WriteTo emits: one tag byte for each present field plus the
      // value's encoded size, which for sub-messages and strings includes their length prefix.
      int size = 0;
      if (header_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (leaseUseResult_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LeaseUseResult);
      }
      if (Status != global::Elraria.Api.Spot.OpenDoorCommandResponse.Types.Status.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
      }
      if (Message.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Message);
      }
      if (DoorCommandId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(DoorCommandId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(OpenDoorCommandResponse other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // A sub-message is merged field by field into the existing value instead of replacing it; an
      // empty one is created first when this side has none.
      if (other.header_ != null) {
        if (header_ == null) {
          Header = new global::Elraria.Api.ResponseHeader();
        }
        Header.MergeFrom(other.Header);
      }
      if (other.leaseUseResult_ != null) {
        if (leaseUseResult_ == null) {
          LeaseUseResult = new global::Elraria.Api.LeaseUseResult();
        }
        LeaseUseResult.MergeFrom(other.LeaseUseResult);
      }
      // Scalars are copied only when the other side's value is non-default, so a merge can never
      // reset Status, Message or DoorCommandId back to Unknown, empty or 0.
      if (other.Status != global::Elraria.Api.Spot.OpenDoorCommandResponse.Types.Status.Unknown) {
        Status = other.Status;
      }
      if (other.Message.Length != 0) {
        Message = other.Message;
      }
      if (other.DoorCommandId != 0) {
        DoorCommandId = other.DoorCommandId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A repeated tag for the
      // same field overwrites a scalar and merges into a sub-message.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below goes into the unknown-field set instead of being dropped.
            // That includes a known field number arriving with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (header_ == null) {
              Header = new global::Elraria.Api.ResponseHeader();
            }
            input.ReadMessage(Header);
            break;
          }
          case 18: {
            if (leaseUseResult_ == null) {
              LeaseUseResult = new global::Elraria.Api.LeaseUseResult();
            }
            input.ReadMessage(LeaseUseResult);
            break;
          }
          case 24: {
            // The raw integer is cast with no range check, so a number outside the three listed
            // values is kept as-is in the enum field.
            status_ = (global::Elraria.Api.Spot.OpenDoorCommandResponse.Types.Status) input.ReadEnum();
            break;
          }
          case 34: {
            Message = input.ReadString();
            break;
          }
          case 40: {
            DoorCommandId = input.ReadUInt32();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the OpenDoorCommandResponse message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
      /// <summary>
      /// Result of the open door command.
      /// </summary>
      public enum Status {
        /// <summary>
        /// Zero is the default value and is never written to the wire.
        /// </summary>
        [pbr::OriginalName("STATUS_UNKNOWN")] Unknown = 0,
        [pbr::OriginalName("STATUS_OK")] Ok = 1,
        [pbr::OriginalName("STATUS_ROBOT_COMMAND_ERROR")] RobotCommandError = 2,
      }

    }
    #endregion

  }

}
#endregion

#endregion Designer generated code
