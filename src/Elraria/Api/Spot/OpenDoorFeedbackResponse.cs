/*
 * Holds the feedback reply for an open-door command: a response header, an overall status taken
 * from RobotCommandFeedbackStatus, and a door-specific Feedback sub-message. The status uses field
 * number 100, so its tag takes two bytes where the others take one; WriteTo, CalculateSize and the
 * parse loop each account for this. Reading goes through Parser or MergeFrom(CodedInputStream),
 * and writing goes through CalculateSize then WriteTo. Clone, Equals, GetHashCode and both
 * MergeFrom overloads all cover the same three fields plus unknown fields.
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
  /// Feedback response message for the open door command.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class OpenDoorFeedbackResponse : pb::IMessage<OpenDoorFeedbackResponse> {
    /// <summary>
    /// One shared parser for all instances; each parse fills a fresh empty response by tag.
    /// </summary>
    private static readonly pb::MessageParser<OpenDoorFeedbackResponse> _parser = new pb::MessageParser<OpenDoorFeedbackResponse>(() => new OpenDoorFeedbackResponse());
    /// <summary>
    /// Holds wire fields with unrecognised tags; it is null until one is read and is written back
    /// after the known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<OpenDoorFeedbackResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 is this message's position in the door file descriptor's message list.
      get { return global::Elraria.Api.Spot.DoorReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OpenDoorFeedbackResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OpenDoorFeedbackResponse(OpenDoorFeedbackResponse other) : this() {
      // Both sub-messages are cloned so the copy shares neither with the source; the status enum
      // is copied by value.
      header_ = other.header_ != null ? other.header_.Clone() : null;
      status_ = other.status_;
      feedback_ = other.feedback_ != null ? other.feedback_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public OpenDoorFeedbackResponse Clone() {
      return new OpenDoorFeedbackResponse(this);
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

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 100;
    /// <summary>
    /// Unknown is the default; while the status holds it, the status is left out of both the size
    /// and the written bytes.
    /// </summary>
    private global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status status_ = global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown;
    /// <summary>
    /// overall control status of the feedback request
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "feedback" field.</summary>
    public const int FeedbackFieldNumber = 2;
    /// <summary>
    /// Stays null until it is set, read from the wire or merged in; while null it is not written.
    /// </summary>
    private global::Elraria.Api.Spot.DoorCommand.Types.Feedback feedback_;
    /// <summary>
    /// Feedback specific to this SDK Service.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Elraria.Api.Spot.DoorCommand.Types.Feedback Feedback {
      get { return feedback_; }
      set {
        feedback_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as OpenDoorFeedbackResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(OpenDoorFeedbackResponse other) {
      // A null argument is never equal, and the same reference is equal without comparing any
      // fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null sub-messages as equal and otherwise uses the sub-message's
      // own Equals.
      if (!object.Equals(Header, other.Header)) return false;
      if (Status != other.Status) return false;
      if (!object.Equals(Feedback, other.Feedback)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that are set or non-default, so an empty response
      // hashes to 1.
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      if (Status != global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown) hash ^= Status.GetHashCode();
      if (feedback_ != null) hash ^= Feedback.GetHashCode();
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
      // Fields are written in field-number order 1, 2, 100, which differs from their declaration
      // order; the parser matches by tag, so the order does not change what is read back.
      if (header_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (feedback_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Feedback);
      }
      if (Status != global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown) {
        // Field 100 with varint type gives tag 100*8+0 = 800, which needs two varint bytes. The
        // low seven bits are 32, and setting the continuation bit gives 160; 800 >> 7 gives 6.
        output.WriteRawTag(160, 6);
        output.WriteEnum((int) Status);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (header_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (Status != global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown) {
        // The 2 counts the two-byte tag 160, 6 that WriteTo emits for this field; the order of the
        // steps here does not affect the total.
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
      }
      if (feedback_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Feedback);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(OpenDoorFeedbackResponse other) {
      // Merging from null leaves this response unchanged.
      if (other == null) {
        return;
      }
      if (other.header_ != null) {
        if (header_ == null) {
          Header = new global::Elraria.Api.ResponseHeader();
        }
        Header.MergeFrom(other.Header);
      }
      // A status is copied only when it is not Unknown, so a merge cannot reset a status already
      // set.
      if (other.Status != global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown) {
        Status = other.Status;
      }
      // Feedback is merged into the existing value rather than replaced, and an empty one is
      // created first when this side has none.
      if (other.feedback_ != null) {
        if (feedback_ == null) {
          Feedback = new global::Elraria.Api.Spot.DoorCommand.Types.Feedback();
        }
        Feedback.MergeFrom(other.Feedback);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of the input; repeated sub-message tags merge
      // into what was already read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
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
            if (feedback_ == null) {
              Feedback = new global::Elraria.Api.Spot.DoorCommand.Types.Feedback();
            }
            input.ReadMessage(Feedback);
            break;
          }
          // ReadTag decodes the two bytes 160, 6 back into the single number 800, which is field
          // 100 as a varint.
          case 800: {
            // The integer is cast with no range check, so a status number this enum does not
            // define is kept as-is.
            status_ = (global::Elraria.Api.RobotCommandFeedbackStatus.Types.Status) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}
#endregion

#endregion Designer generated code
