/*
 * Defines the descriptor holder for the door protocol file and the OpenDoorCommandRequest message,
 * which carries a request header, a lease and a door command request as three optional
 * sub-messages. DoorReflection builds the file descriptor once, in its static constructor, from an
 * embedded base64 blob and the descriptors of four dependency files.
 * OpenDoorCommandRequest.Descriptor reads its own message type back from that descriptor by index.
 * MergeFrom(CodedInputStream), WriteTo and CalculateSize all walk the same fields in field-number
 * order, skip any sub-message left null, and keep unrecognised fields in _unknownFields so they
 * survive a read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.Spot {

  /// <summary>Holder for reflection information generated from elraria/api/spot/door.proto</summary>
  public static class DoorReflection {

    #region Descriptor
    /// <summary>File descriptor for elraria/api/spot/door.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The backing field is filled by the static constructor, which the runtime runs before the
      // first access, so callers always see a built descriptor.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static DoorReflection() {
      // The serialized descriptor is held as base64 text split into pieces; they are concatenated
      // in order and decoded to bytes, so altering or reordering any piece corrupts the
      // descriptor.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Chpib3NkeW4vYXBpL3Nwb3QvZG9vci5wcm90bxIPYm9zZHluLmFwaS5zcG90",
            "Gh5ib3NkeW4vYXBpL2Jhc2ljX2NvbW1hbmQucHJvdG8aGWJvc2R5bi9hcGkv",
            "Z2VvbWV0cnkucHJvdG8aF2Jvc2R5bi9hcGkvaGVhZGVyLnByb3RvGhZib3Nk",
            "eW4vYXBpL2xlYXNlLnByb3RvIqEBChZPcGVuRG9vckNvbW1hbmRSZXF1ZXN0",
            "EikKBmhlYWRlchgBIAEoCzIZLmJvc2R5bi5hcGkuUmVxdWVzdEhlYWRlchIg",
            "CgVsZWFzZRgCIAEoCzIRLmJvc2R5bi5hcGkuTGVhc2USOgoMZG9vcl9jb21t",
            "YW5kGAQgASgLMiQuYm9zZHluLmFwaS5zcG90LkRvb3JDb21tYW5kLlJlcXVl",
            "c3QiswIKF09wZW5Eb29yQ29tbWFuZFJlc3BvbnNlEioKBmhlYWRlchgBIAEo",
            "CzIaLmJvc2R5bi5hcGkuUmVzcG9uc2VIZWFkZXISNAoQbGVhc2VfdXNlX3Jl",
            "c3VsdBgCIAEoCzIaLmJvc2R5bi5hcGkuTGVhc2VVc2VSZXN1bHQSPwoGc3Rh",
            "dHVzGAMgASgOMi8uYm9zZHluLmFwaS5zcG90Lk9wZW5Eb29yQ29tbWFuZFJl",
            "c3BvbnNlLlN0YXR1cxIPCgdtZXNzYWdlGAQgASgJEhcKD2Rvb3JfY29tbWFu",
            "ZF9pZBgFIAEoDSJLCgZTdGF0dXMSEgoOU1RBVFVTX1VOS05PV04QABINCglT",
            "VEFUVVNfT0sQARIeChpTVEFUVVNfUk9CT1RfQ09NTUFORF9FUlJPUhACIl0K",
            "F09wZW5Eb29yRmVlZGJhY2tSZXF1ZXN0EikKBmhlYWRlchgBIAEoCzIZLmJv",
            "c2R5bi5hcGkuUmVxdWVzdEhlYWRlchIXCg9kb29yX2NvbW1hbmRfaWQYAiAB",
            "KA0ivgEKGE9wZW5Eb29yRmVlZGJhY2tSZXNwb25zZRIqCgZoZWFkZXIYASAB",
            "KAsyGi5ib3NkeW4uYXBpLlJlc3BvbnNlSGVhZGVyEj0KBnN0YXR1cxhkIAEo",
            "DjItLmJvc2R5bi5hcGkuUm9ib3RDb21tYW5kRmVlZGJhY2tTdGF0dXMuU3Rh",
            "dHVzEjcKCGZlZWRiYWNrGAIgASgLMiUuYm9zZHluLmFwaS5zcG90LkRvb3JD",
            "b21tYW5kLkZlZWRiYWNrIsUKCgtEb29yQ29tbWFuZBqQAgoQQXV0b0dyYXNw",
            "Q29tbWFuZBISCgpmcmFtZV9uYW1lGAEgASgJEjMKGXNlYXJjaF9yYXlfc3Rh",
            "cnRfaW5fZnJhbWUYAiABKAsyEC5ib3NkeW4uYXBpLlZlYzMSMQoXc2VhcmNo",
            "X3JheV9lbmRfaW5fZnJhbWUYAyABKAsyEC5ib3NkeW4uYXBpLlZlYzMSOgoK",
            "aGluZ2Vfc2lkZRgEIAEoDjImLmJvc2R5bi5hcGkuc3BvdC5Eb29yQ29tbWFu",
            "ZC5IaW5nZVNpZGUSRAoPc3dpbmdfZGlyZWN0aW9uGAUgASgOMisuYm9zZHlu",
            "LmFwaS5zcG90LkRvb3JDb21tYW5kLlN3aW5nRGlyZWN0aW9uGtIBChBXYXJt",
            "c3RhcnRDb21tYW5kEjoKCmhpbmdlX3NpZGUYASABKA4yJi5ib3NkeW4uYXBp",
            "LnNwb3QuRG9vckNvbW1hbmQuSGluZ2VTaWRlEkQKD3N3aW5nX2RpcmVjdGlv",
            "bhgCIAEoDjIrLmJvc2R5bi5hcGkuc3BvdC5Eb29yQ29tbWFuZC5Td2luZ0Rp",
            "cmVjdGlvbhI8CgtoYW5kbGVfdHlwZRgDIAEoDjInLmJvc2R5bi5hcGkuc3Bv",
            "dC5Eb29yQ29tbWFuZC5IYW5kbGVUeXBlGpABCg9BdXRvUHVzaENvbW1hbmQS",
            "EgoKZnJhbWVfbmFtZRgBIAEoCRItChNwdXNoX3BvaW50X2luX2ZyYW1lGAIg",
            "ASgLMhAuYm9zZHluLmFwaS5WZWMzEjoKCmhpbmdlX3NpZGUYAyABKA4yJi5i",
            "b3NkeW4uYXBpLnNwb3QuRG9vckNvbW1hbmQuSGluZ2VTaWRlGvgBCgdSZXF1",
            "ZXN0EksKEmF1dG9fZ3Jhc3BfY29tbWFuZBgKIAEoCzItLmJvc2R5bi5hcGku",
            "c3BvdC5Eb29yQ29tbWFuZC5BdXRvR3Jhc3BDb21tYW5kSAASSgoRd2FybXN0",
            "YXJ0X2NvbW1hbmQYCyABKAsyLS5ib3NkeW4uYXBpLnNwb3QuRG9vckNvbW1h",
            "bmQuV2FybXN0YXJ0Q29tbWFuZEgAEkkKEWF1dG9fcHVzaF9jb21tYW5kGAwg",
            "ASgLMiwuYm9zZHluLmFwaS5zcG90LkRvb3JDb21tYW5kLkF1dG9QdXNoQ29t",
            "bWFuZEgAQgkKB2NvbW1hbmQalAEKCEZlZWRiYWNrEjwKBnN0YXR1cxgBIAEo",
            "DjIsLmJvc2R5bi5hcGkuc3BvdC5Eb29yQ29tbWFuZC5GZWVkYmFjay5TdGF0",
            "dXMiSgoGU3RhdHVzEhIKDlNUQVRVU19VTktOT1dOEAASFAoQU1RBVFVTX0NP",
            "TVBMRVRFRBABEhYKElNUQVRVU19JTl9QUk9HUkVTUxACIk4KCUhpbmdlU2lk",
            "ZRIWChJISU5HRV9TSURFX1VOS05PV04QABITCg9ISU5HRV9TSURFX0xFRlQQ",
            "ARIUChBISU5HRV9TSURFX1JJR0hUEAIiaAoOU3dpbmdEaXJlY3Rpb24SGwoX",
            "U1dJTkdfRElSRUNUSU9OX1VOS05PV04QABIbChdTV0lOR19ESVJFQ1RJT05f",
            "SU5TV0lORxABEhwKGFNXSU5HX0RJUkVDVElPTl9PVVRTV0lORxACIm8KCkhh",
            "bmRsZVR5cGUSFwoTSEFORExFX1RZUEVfVU5LTk9XThAAEhUKEUhBTkRMRV9U",
            "WVBFX0xFVkVSEAESFAoQSEFORExFX1RZUEVfS05PQhACEhsKF0hBTkRMRV9U",
            "WVBFX0ZJWEVEX0dSQVNQEANCEkIQRG9vckNvbW1hbmRQcm90b2IGcHJvdG8z"));
      // The descriptor is built from those bytes, and its type references are resolved against the
      // four dependency descriptors passed here. The nested GeneratedClrTypeInfo tree maps each
      // message to its CLR type, parser, property names, oneof names and nested enums. The
      // property names must match the C# properties for reflection-based access to find them.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.BasicCommandReflection.Descriptor, global::Elraria.Api.GeometryReflection.Descriptor, global::Elraria.Api.HeaderReflection.Descriptor, global::Elraria.Api.LeaseReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.OpenDoorCommandRequest), global::Elraria.Api.Spot.OpenDoorCommandRequest.Parser, new[]{ "Header", "Lease", "DoorCommand" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.OpenDoorCommandResponse), global::Elraria.Api.Spot.OpenDoorCommandResponse.Parser, new[]{ "Header", "LeaseUseResult", "Status", "Message", "DoorCommandId" }, null, new[]{ typeof(global::Elraria.Api.Spot.OpenDoorCommandResponse.Types.Status) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.OpenDoorFeedbackRequest), global::Elraria.Api.Spot.OpenDoorFeedbackRequest.Parser, new[]{ "Header", "DoorCommandId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.OpenDoorFeedbackResponse), global::Elraria.Api.Spot.OpenDoorFeedbackResponse.Parser, new[]{ "Header", "Status", "Feedback" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.DoorCommand), global::Elraria.Api.Spot.DoorCommand.Parser, null, null, new[]{ typeof(global::Elraria.Api.Spot.DoorCommand.Types.HingeSide), typeof(global::Elraria.Api.Spot.DoorCommand.Types.SwingDirection), typeof(global::Elraria.Api.Spot.DoorCommand.Types.HandleType) }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.DoorCommand.Types.AutoGraspCommand), global::Elraria.Api.Spot.DoorCommand.Types.AutoGraspCommand.Parser, new[]{ "FrameName", "SearchRayStartInFrame", "SearchRayEndInFrame", "HingeSide", "SwingDirection" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.DoorCommand.Types.WarmstartCommand), global::Elraria.Api.Spot.DoorCommand.Types.WarmstartCommand.Parser, new[]{ "HingeSide", "SwingDirection", "HandleType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.DoorCommand.Types.AutoPushCommand), global::Elraria.Api.Spot.DoorCommand.Types.AutoPushCommand.Parser, new[]{ "FrameName", "PushPointInFrame", "HingeSide" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.DoorCommand.Types.Request), global::Elraria.Api.Spot.DoorCommand.Types.Request.Parser, new[]{ "AutoGraspCommand", "WarmstartCommand", "AutoPushCommand" }, new[]{ "Command" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Spot.DoorCommand.Types.Feedback), global::Elraria.Api.Spot.DoorCommand.Types.Feedback.Parser, new[]{ "Status" }, null, new[]{ typeof(global::Elraria.Api.Spot.DoorCommand.Types.Feedback.Types.Status) }, null, null)})
          }));
    }
    #endregion

  }
  #region Messages
  public sealed partial class OpenDoorCommandRequest : pb::IMessage<OpenDoorCommandRequest> {
    /// <summary>
    /// The factory returns a new empty message for every parse, and the parser then fills it
    /// through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<OpenDoorCommandRequest> _parser = new pb::MessageParser<OpenDoorCommandRequest>(() => new OpenDoorCommandRequest());
    /// <summary>
    /// Holds fields read from the wire that this message does not declare. It stays null until the
    /// first such field arrives, which is why every use below checks for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<OpenDoorCommandRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 selects the first message type in the file descriptor, matching the first entry in
      // the GeneratedClrTypeInfo list above.
      get { return global::Elraria.Api.Spot.DoorReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OpenDoorCommandRequest() {
      // OnConstruction is a partial method; if no other part of the class implements it, the
      // language removes this call.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OpenDoorCommandRequest(OpenDoorCommandRequest other) : this() {
      // Each non-null sub-message is copied through its own Clone rather than by sharing the
      // reference, so changing the copy's sub-messages does not touch the source.
      header_ = other.header_ != null ? other.header_.Clone() : null;
      lease_ = other.lease_ != null ? other.lease_.Clone() : null;
      doorCommand_ = other.doorCommand_ != null ? other.doorCommand_.Clone() : null;
      // The unknown fields are copied too, so a clone writes the same extra fields as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OpenDoorCommandRequest Clone() {
      // This delegates to the copy constructor; Clone() on the sub-messages gives the same kind of
      // copy one level down.
      return new OpenDoorCommandRequest(this);
    }

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    /// <summary>
    /// A null value means the header is absent: WriteTo and CalculateSize skip it, and Equals
    /// treats two nulls as equal.
    /// </summary>
    private global::Elraria.Api.RequestHeader header_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.RequestHeader Header {
      get { return header_; }
      set {
        // The setter does no null check, so assigning null clears the field.
        header_ = value;
      }
    }

    /// <summary>Field number for the "lease" field.</summary>
    public const int LeaseFieldNumber = 2;
    private global::Elraria.Api.Lease lease_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Lease Lease {
      get { return lease_; }
      set {
        lease_ = value;
      }
    }

    /// <summary>Field number for the "door_command" field.</summary>
    public const int DoorCommandFieldNumber = 4;
    /// <summary>
    /// This field uses number 4. Numbers 1, 2 and 4 are the only ones declared here, so an incoming
    /// field 3 ends up in _unknownFields.
    /// </summary>
    private global::Elraria.Api.Spot.DoorCommand.Types.Request doorCommand_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.DoorCommand.Types.Request DoorCommand {
      get { return doorCommand_; }
      set {
        doorCommand_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null argument or one of another type becomes null through the as cast, and the typed
      // overload returns false for it.
      return Equals(other as OpenDoorCommandRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(OpenDoorCommandRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals returns true when both sides are null and false when only one is. Otherwise
      // it calls the sub-message's own Equals, so the comparison is by content, not by reference.
      if (!object.Equals(Header, other.Header)) return false;
      if (!object.Equals(Lease, other.Lease)) return false;
      if (!object.Equals(DoorCommand, other.DoorCommand)) return false;
      // Unknown fields take part in equality, so two messages with the same declared fields but
      // different unrecognised data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in the hash of each present part. Equal messages therefore
      // hash alike as long as each sub-message's hash follows its Equals.
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      if (lease_ != null) hash ^= Lease.GetHashCode();
      if (doorCommand_ != null) hash ^= DoorCommand.GetHashCode();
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
        // A tag is (field number << 3) | wire type. Here field 1 with length-delimited wire type 2
        // gives (1 << 3) | 2 = 10.
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (lease_ != null) {
        // This is field 2 with wire type 2: (2 << 3) | 2 = 18.
        output.WriteRawTag(18);
        output.WriteMessage(Lease);
      }
      if (doorCommand_ != null) {
        // This is field 4 with wire type 2: (4 << 3) | 2 = 34. The tag must agree with the one
        // MergeFrom switches on.
        output.WriteRawTag(34);
        output.WriteMessage(DoorCommand);
      }
      // Unknown fields are written after the declared ones, so bytes the parser kept are emitted
      // again on output.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (header_ != null) {
        // The leading 1 counts the tag byte, since each tag here is below 128 and fits in one
        // varint byte. ComputeMessageSize adds the length prefix to the body size. For example, a
        // header with a 5-byte body costs 1 + 1 + 5 = 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (lease_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Lease);
      }
      if (doorCommand_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DoorCommand);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(OpenDoorCommandRequest other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      if (other.header_ != null) {
        // An empty header is created before merging, so that the merge combines field by field.
        // Values already set in this header that other leaves unset are kept.
        if (header_ == null) {
          Header = new global::Elraria.Api.RequestHeader();
        }
        Header.MergeFrom(other.Header);
      }
      if (other.lease_ != null) {
        if (lease_ == null) {
          Lease = new global::Elraria.Api.Lease();
        }
        Lease.MergeFrom(other.Lease);
      }
      if (other.doorCommand_ != null) {
        if (doorCommand_ == null) {
          DoorCommand = new global::Elraria.Api.Spot.DoorCommand.Types.Request();
        }
        DoorCommand.MergeFrom(other.DoorCommand);
      }
      // The unknown fields of other are added to this message's set, and a new set is created if
      // this one was still null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Each non-zero tag selects
      // one case below.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags not listed, for example field 3 sent length-delimited as tag 26, are stored
            // rather than dropped, so WriteTo can reproduce them.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If the same field appears twice in the input, the second occurrence is merged into
            // the existing header instead of replacing it.
            if (header_ == null) {
              Header = new global::Elraria.Api.RequestHeader();
            }
            input.ReadMessage(Header);
            break;
          }
          case 18: {
            if (lease_ == null) {
              Lease = new global::Elraria.Api.Lease();
            }
            input.ReadMessage(Lease);
            break;
          }
          case 34: {
            // The door command request is allocated only when first needed, and later occurrences
            // of tag 34 merge into it like the header and lease cases above.
            if (doorCommand_ == null) {
              DoorCommand = new global::Elraria.Api.Spot.DoorCommand.Types.Request();
            }
            input.ReadMessage(DoorCommand);
            break;
          }
        }
      }
    }

  }

}

#endregion


#endregion Designer generated code
