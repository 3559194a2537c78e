/*
 * Holds a request for feedback on an earlier open-door command; it carries a request header and
 * the door command id to look up. Parser and MergeFrom(CodedInputStream) fill the two fields from
 * wire tags, while CalculateSize and WriteTo emit only the fields that are set or non-zero.
 * Copying, equality, hashing and merging all cover the same two fields plus unknown fields, so
 * they have to change together.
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
  /// Feed back request message for the open door command.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class OpenDoorFeedbackRequest : pb::IMessage<OpenDoorFeedbackRequest> {
    /// <summary>
    /// One shared parser for all instances; each parse starts from a fresh empty request and fills
    /// it by tag.
    /// </summary>
    private static readonly pb::MessageParser<OpenDoorFeedbackRequest> _parser = new pb::MessageParser<OpenDoorFeedbackRequest>(() => new OpenDoorFeedbackRequest());
    /// <summary>
    /// Holds wire fields with unrecognised tags; it is null until one is read and is re-emitted at
    /// the end of WriteTo.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<OpenDoorFeedbackRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 is this message's position in the door file descriptor's message list.
      get { return global::Elraria.Api.Spot.DoorReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OpenDoorFeedbackRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OpenDoorFeedbackRequest(OpenDoorFeedbackRequest other) : this() {
      // The header is cloned so the copy does not share it; the id is a value type and is copied
      // directly.
      header_ = other.header_ != null ? other.header_.Clone() : null;
      doorCommandId_ = other.doorCommandId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OpenDoorFeedbackRequest Clone() {
      return new OpenDoorFeedbackRequest(this);
    }

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    private global::Elraria.Api.RequestHeader header_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Elraria.Api.RequestHeader Header {
      get { return header_; }
      set {
        header_ = value;
      }
    }

    /// <summary>Field number for the "door_command_id" field.</summary>
    public const int DoorCommandIdFieldNumber = 2;
    /// <summary>
    /// Zero is the default and is never written, so an id of 0 cannot be told apart from an absent
    /// one on the wire.
    /// </summary>
    private uint doorCommandId_;
    /// <summary>
    /// Response ID to request status of.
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
      return Equals(other as OpenDoorFeedbackRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(OpenDoorFeedbackRequest other) {
      // A null argument is never equal, and the same reference is equal without comparing any
      // fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Header, other.Header)) return false;
      if (DoorCommandId != other.DoorCommandId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that are set, so an empty request hashes to 1.
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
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
      // Tag 10 is field 1 (1*8) plus length-delimited type 2, and WriteMessage adds the header's
      // length before its bytes.
      if (header_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      // Tag 16 is field 2 (2*8) with varint type 0; nothing is written for an id of 0.
      if (DoorCommandId != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(DoorCommandId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Mirrors WriteTo byte for byte. For example, with no header and DoorCommandId 5, the size
      // is 1 tag byte plus 1 varint byte, giving 2.
      int size = 0;
      if (header_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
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
    public void MergeFrom(OpenDoorFeedbackRequest other) {
      // Merging from null leaves this request unchanged.
      if (other == null) {
        return;
      }
      // The header is merged into any existing one, and an empty one is created first if needed.
      if (other.header_ != null) {
        if (header_ == null) {
          Header = new global::Elraria.Api.RequestHeader();
        }
        Header.MergeFrom(other.Header);
      }
      // Only a non-zero id overwrites, so a merge cannot clear an id already set.
      if (other.DoorCommandId != 0) {
        DoorCommandId = other.DoorCommandId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of the input; a later value for the same tag
      // overwrites an earlier one.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are kept in the unknown-field set instead of being discarded.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (header_ == null) {
              Header = new global::Elraria.Api.RequestHeader();
            }
            input.ReadMessage(Header);
            break;
          }
          case 16: {
            DoorCommandId = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

}
#endregion

#endregion Designer generated code
