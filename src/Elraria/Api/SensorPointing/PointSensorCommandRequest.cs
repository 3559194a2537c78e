/*
 * Holds a sensor-pointing command request as a protocol buffer message and converts it to and from
 * the binary wire format. Plain fields (header, body-control permission, lease, clock identifier,
 * end time, sensor name and an optional previous command id) sit beside a "command" oneof. The
 * oneof keeps at most one of five pointing sub-requests in a single object slot, tagged by a case
 * enum. WriteTo and CalculateSize apply the same presence tests, so the computed size matches the
 * bytes written, and both skip fields at their default. The two MergeFrom overloads, one reading a
 * stream and one taking another message, lay present values over this instance. Tags it does not
 * recognize are kept and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.SensorPointing {
  #region Messages
  /// <summary>
  ///  Target request message for the SensorPointing service.
  /// </summary>
  public sealed class PointSensorCommandRequest : pb::IMessage<PointSensorCommandRequest>
  {
    /// <summary>
    /// The parser builds empty instances through the parameterless constructor and fills them
    /// through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<PointSensorCommandRequest> _parser = new pb::MessageParser<PointSensorCommandRequest>(() => new PointSensorCommandRequest());
    /// <summary>
    /// Collects fields read from the wire whose tags match no case in MergeFrom(CodedInputStream).
    /// It stays null until one arrives, and WriteTo, CalculateSize, Equals and GetHashCode all take
    /// it into account.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PointSensorCommandRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 6 picks this message's descriptor from the file descriptor's ordered list of message
      // types, so it must stay in step with the order of messages in that reflection class.
      get { return global::Elraria.Api.SensorPointing.SensorPointingReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PointSensorCommandRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PointSensorCommandRequest(PointSensorCommandRequest other) : this() {
      // Message-typed fields are cloned deeply, so the copy can be changed without touching the
      // source. Strings are immutable and the enum and nullable uint are value types, so plain
      // assignment is enough for them.
      header_ = other.header_ != null ? other.header_.Clone() : null;
      bodyControlPermissions_ = other.bodyControlPermissions_;
      previousCommandId_ = other.previousCommandId_;
      sensorName_ = other.sensorName_;
      lease_ = other.lease_ != null ? other.lease_.Clone() : null;
      clockIdentifier_ = other.clockIdentifier_;
      endTime_ = other.endTime_ != null ? other.endTime_.Clone() : null;
      // Only the active oneof branch is cloned. Assigning it through the property also sets
      // commandCase_, so the copy ends up with the same case. When the source case is None,
      // nothing is assigned and the copy stays None.
      switch (other.CommandCase) {
        case CommandOneofCase.PtzPositionRequest:
          PtzPositionRequest = other.PtzPositionRequest.Clone();
          break;
        case CommandOneofCase.PointAtLocationRequest:
          PointAtLocationRequest = other.PointAtLocationRequest.Clone();
          break;
        case CommandOneofCase.PointAlongDirectionRequest:
          PointAlongDirectionRequest = other.PointAlongDirectionRequest.Clone();
          break;
        case CommandOneofCase.PointAtWorldObjectRequest:
          PointAtWorldObjectRequest = other.PointAtWorldObjectRequest.Clone();
          break;
        case CommandOneofCase.PointAlignSceneRequest:
          PointAlignSceneRequest = other.PointAlignSceneRequest.Clone();
          break;
      }

      // Copies the unknown fields as well, so the clone writes the same unrecognized data back
      // out.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PointSensorCommandRequest Clone() {
      // Delegates to the copy constructor, which gives a deep copy rather than a shared one.
      return new PointSensorCommandRequest(this);
    }

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    /// <summary>
    /// Null means absent. Presence checks test for null, not for empty contents, so an empty but
    /// non-null header is still written, as a zero-length field.
    /// </summary>
    private global::Elraria.Api.RequestHeader header_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.RequestHeader Header {
      get { return header_; }
      set {
        header_ = value;
      }
    }

    /// <summary>Field number for the "body_control_permissions" field.</summary>
    public const int BodyControlPermissionsFieldNumber = 2;
    /// <summary>
    /// Starts at 0 (PermissionUnknown), which counts as unset. It is not written or hashed, and
    /// MergeFrom does not copy it over an existing value.
    /// </summary>
    private global::Elraria.Api.SensorPointing.PointSensorCommandRequest.Types.BodyControlPermissions bodyControlPermissions_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.SensorPointing.PointSensorCommandRequest.Types.BodyControlPermissions BodyControlPermissions {
      get { return bodyControlPermissions_; }
      set {
        bodyControlPermissions_ = value;
      }
    }

    /// <summary>Field number for the "previous_command_id" field.</summary>
    public const int PreviousCommandIdFieldNumber = 13;
    /// <summary>
    /// Tag 106 is field 13 with the length-delimited wire type: (13 &lt;&lt; 3) | 2 = 106. The
    /// value travels as a wrapper message rather than a bare varint, and the codec maps an absent
    /// field to null and a present one to its uint.
    /// </summary>
    private static readonly pb::FieldCodec<uint?> _single_previousCommandId_codec = pb::FieldCodec.ForStructWrapper<uint>(106);
    /// <summary>
    /// Null means no id was sent, and that stays distinct from an explicit 0 in every method below.
    /// </summary>
    private uint? previousCommandId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint? PreviousCommandId {
      get { return previousCommandId_; }
      set {
        previousCommandId_ = value;
      }
    }

    /// <summary>Field number for the "sensor_name" field.</summary>
    public const int SensorNameFieldNumber = 11;
    /// <summary>
    /// Starts empty and can never become null, because the setter rejects null. An empty string
    /// counts as unset and is not written.
    /// </summary>
    private string sensorName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SensorName {
      get { return sensorName_; }
      set {
        // CheckNotNull throws on null, which guarantees that the Length checks in GetHashCode,
        // WriteTo, CalculateSize and MergeFrom never meet a null string.
        sensorName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "lease" field.</summary>
    public const int LeaseFieldNumber = 3;
    private global::Elraria.Api.Lease lease_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Lease Lease {
      get { return lease_; }
      set {
        lease_ = value;
      }
    }

    /// <summary>Field number for the "clock_identifier" field.</summary>
    public const int ClockIdentifierFieldNumber = 4;
    private string clockIdentifier_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClockIdentifier {
      get { return clockIdentifier_; }
      set {
        // Same null rejection as SensorName. An empty value is treated as absent on the wire.
        clockIdentifier_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "end_time" field.</summary>
    public const int EndTimeFieldNumber = 5;
    /// <summary>
    /// Null means no end time. A non-null Timestamp is written even if all of its own fields are
    /// zero.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp endTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp EndTime {
      get { return endTime_; }
      set {
        endTime_ = value;
      }
    }

    /// <summary>Field number for the "ptz_position_request" field.</summary>
    public const int PtzPositionRequestFieldNumber = 6;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.SensorPointing.SetPtzPositionRequest PtzPositionRequest {
      // Returns null whenever another branch, or no branch, is active. Callers must check
      // CommandCase or the null result and must not assume the value is set.
      get { return commandCase_ == CommandOneofCase.PtzPositionRequest ? (global::Elraria.Api.SensorPointing.SetPtzPositionRequest) command_ : null; }
      set {
        command_ = value;
        // Assigning null clears the whole oneof, not just this branch. For example, with
        // PointAtLocationRequest active, setting PtzPositionRequest = null leaves CommandCase at
        // None and drops the location request. A non-null value replaces whichever branch was
        // active.
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.PtzPositionRequest;
      }
    }

    /// <summary>Field number for the "point_at_location_request" field.</summary>
    public const int PointAtLocationRequestFieldNumber = 7;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.SensorPointing.PointAtLocationRequest PointAtLocationRequest {
      get { return commandCase_ == CommandOneofCase.PointAtLocationRequest ? (global::Elraria.Api.SensorPointing.PointAtLocationRequest) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.PointAtLocationRequest;
      }
    }

    /// <summary>Field number for the "point_along_direction_request" field.</summary>
    public const int PointAlongDirectionRequestFieldNumber = 8;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.SensorPointing.PointAlongDirectionRequest PointAlongDirectionRequest {
      get { return commandCase_ == CommandOneofCase.PointAlongDirectionRequest ? (global::Elraria.Api.SensorPointing.PointAlongDirectionRequest) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.PointAlongDirectionRequest;
      }
    }

    /// <summary>Field number for the "point_at_world_object_request" field.</summary>
    public const int PointAtWorldObjectRequestFieldNumber = 10;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.SensorPointing.PointAtWorldObjectRequest PointAtWorldObjectRequest {
      get { return commandCase_ == CommandOneofCase.PointAtWorldObjectRequest ? (global::Elraria.Api.SensorPointing.PointAtWorldObjectRequest) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.PointAtWorldObjectRequest;
      }
    }

    /// <summary>Field number for the "point_align_scene_request" field.</summary>
    public const int PointAlignSceneRequestFieldNumber = 12;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.SensorPointing.PointAlignSceneRequest PointAlignSceneRequest {
      get { return commandCase_ == CommandOneofCase.PointAlignSceneRequest ? (global::Elraria.Api.SensorPointing.PointAlignSceneRequest) command_ : null; }
      set {
        command_ = value;
        commandCase_ = value == null ? CommandOneofCase.None : CommandOneofCase.PointAlignSceneRequest;
      }
    }

    /// <summary>
    /// One slot shared by all five command branches. Its runtime type matches commandCase_ as long
    /// as it is only set through the branch properties, whose getters cast it back.
    /// </summary>
    private object command_;
    /// <summary>Enum of possible cases for the "command" oneof.</summary>
    public enum CommandOneofCase {
      None = 0,
      PtzPositionRequest = 6,
      PointAtLocationRequest = 7,
      PointAlongDirectionRequest = 8,
      PointAtWorldObjectRequest = 10,
      PointAlignSceneRequest = 12,
    }
    /// <summary>
    /// None with a null command_ is the state of a fresh instance and of one after ClearCommand.
    /// </summary>
    private CommandOneofCase commandCase_ = CommandOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CommandOneofCase CommandCase {
      get { return commandCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearCommand() {
      // Resets the case and the slot together, so no getter can return a stale object.
      commandCase_ = CommandOneofCase.None;
      command_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns an object of any other type into null, and the typed overload returns
      // false for null.
      return Equals(other as PointSensorCommandRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PointSensorCommandRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals copes with null on either side and otherwise uses the field's own value
      // equality. An absent header equals only another absent header.
      if (!object.Equals(Header, other.Header)) return false;
      if (BodyControlPermissions != other.BodyControlPermissions) return false;
      if (PreviousCommandId != other.PreviousCommandId) return false;
      if (SensorName != other.SensorName) return false;
      if (!object.Equals(Lease, other.Lease)) return false;
      if (ClockIdentifier != other.ClockIdentifier) return false;
      if (!object.Equals(EndTime, other.EndTime)) return false;
      // Inactive branches return null on both sides and so compare equal. Only the active branch's
      // contents decide the result here.
      if (!object.Equals(PtzPositionRequest, other.PtzPositionRequest)) return false;
      if (!object.Equals(PointAtLocationRequest, other.PointAtLocationRequest)) return false;
      if (!object.Equals(PointAlongDirectionRequest, other.PointAlongDirectionRequest)) return false;
      if (!object.Equals(PointAtWorldObjectRequest, other.PointAtWorldObjectRequest)) return false;
      if (!object.Equals(PointAlignSceneRequest, other.PointAlignSceneRequest)) return false;
      // Compares the kind of active branch directly, in addition to the branch values above.
      if (CommandCase != other.CommandCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each non-default field. Fields at their default add
      // nothing, so messages that compare equal also hash equal.
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      if (BodyControlPermissions != 0) hash ^= BodyControlPermissions.GetHashCode();
      if (previousCommandId_ != null) hash ^= PreviousCommandId.GetHashCode();
      if (SensorName.Length != 0) hash ^= SensorName.GetHashCode();
      if (lease_ != null) hash ^= Lease.GetHashCode();
      if (ClockIdentifier.Length != 0) hash ^= ClockIdentifier.GetHashCode();
      if (endTime_ != null) hash ^= EndTime.GetHashCode();
      if (commandCase_ == CommandOneofCase.PtzPositionRequest) hash ^= PtzPositionRequest.GetHashCode();
      if (commandCase_ == CommandOneofCase.PointAtLocationRequest) hash ^= PointAtLocationRequest.GetHashCode();
      if (commandCase_ == CommandOneofCase.PointAlongDirectionRequest) hash ^= PointAlongDirectionRequest.GetHashCode();
      if (commandCase_ == CommandOneofCase.PointAtWorldObjectRequest) hash ^= PointAtWorldObjectRequest.GetHashCode();
      if (commandCase_ == CommandOneofCase.PointAlignSceneRequest) hash ^= PointAlignSceneRequest.GetHashCode();
      // Mixes in the numeric value of the active case, 0 when none is set. For example, an active
      // PointAlongDirectionRequest adds 8.
      hash ^= (int) commandCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON through the library's diagnostic formatter, for logging and
      // debugging output.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in ascending field-number order, so sensor_name (11) falls between
      // branches 10 and 12 and previous_command_id (13) comes last. Each raw tag is (field number
      // << 3) | wire type: for example 10 is field 1 length-delimited and 16 is field 2 varint.
      if (header_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (BodyControlPermissions != 0) {
        output.WriteRawTag(16);
        // The enum goes out as a varint of its integer value. A value of 0 was already skipped by
        // the check above.
        output.WriteEnum((int) BodyControlPermissions);
      }
      if (lease_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Lease);
      }
      if (ClockIdentifier.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(ClockIdentifier);
      }
      if (endTime_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(EndTime);
      }
      if (commandCase_ == CommandOneofCase.PtzPositionRequest) {
        output.WriteRawTag(50);
        output.WriteMessage(PtzPositionRequest);
      }
      if (commandCase_ == CommandOneofCase.PointAtLocationRequest) {
        output.WriteRawTag(58);
        output.WriteMessage(PointAtLocationRequest);
      }
      if (commandCase_ == CommandOneofCase.PointAlongDirectionRequest) {
        output.WriteRawTag(66);
        output.WriteMessage(PointAlongDirectionRequest);
      }
      if (commandCase_ == CommandOneofCase.PointAtWorldObjectRequest) {
        output.WriteRawTag(82);
        output.WriteMessage(PointAtWorldObjectRequest);
      }
      if (SensorName.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(SensorName);
      }
      if (commandCase_ == CommandOneofCase.PointAlignSceneRequest) {
        output.WriteRawTag(98);
        output.WriteMessage(PointAlignSceneRequest);
      }
      if (previousCommandId_ != null) {
        // The codec writes its own tag and a nested wrapper message. Because this runs whenever
        // the value is non-null, an explicit 0 still produces a field and stays distinct from an
        // absent id.
        _single_previousCommandId_codec.WriteTagAndValue(output, PreviousCommandId);
      }
      // Unknown fields are appended after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each known field costs one tag byte, because every field number here is below 16 and so
      // its tag fits in a single varint byte. The Compute*Size helpers add the length prefix and
      // payload: a SensorName of "abc" costs 1 + (1 + 3) = 5 bytes. The order of the checks
      // differs from WriteTo, but only the total is used.
      int size = 0;
      if (header_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (BodyControlPermissions != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) BodyControlPermissions);
      }
      if (previousCommandId_ != null) {
        // The codec's figure already includes tag 106, so no extra 1 is added here.
        size += _single_previousCommandId_codec.CalculateSizeWithTag(PreviousCommandId);
      }
      if (SensorName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SensorName);
      }
      if (lease_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Lease);
      }
      if (ClockIdentifier.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClockIdentifier);
      }
      if (endTime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EndTime);
      }
      if (commandCase_ == CommandOneofCase.PtzPositionRequest) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PtzPositionRequest);
      }
      if (commandCase_ == CommandOneofCase.PointAtLocationRequest) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PointAtLocationRequest);
      }
      if (commandCase_ == CommandOneofCase.PointAlongDirectionRequest) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PointAlongDirectionRequest);
      }
      if (commandCase_ == CommandOneofCase.PointAtWorldObjectRequest) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PointAtWorldObjectRequest);
      }
      if (commandCase_ == CommandOneofCase.PointAlignSceneRequest) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PointAlignSceneRequest);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PointSensorCommandRequest other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Sub-messages are merged field by field into the existing one, after creating an empty one
      // if it is absent. Header fields that are set here but not in other therefore survive.
      if (other.header_ != null) {
        if (header_ == null) {
          Header = new global::Elraria.Api.RequestHeader();
        }
        Header.MergeFrom(other.Header);
      }
      // Scalars and strings overwrite only when the source holds a non-default value. For example,
      // an empty other.SensorName leaves the current name as it is.
      if (other.BodyControlPermissions != 0) {
        BodyControlPermissions = other.BodyControlPermissions;
      }
      if (other.previousCommandId_ != null) {
        // A present source id is copied when ours is null or when the source value is nonzero.
        // Traces: ours 5, other 0 → stays 5; ours null, other 0 → becomes 0; ours 5, other 7 →
        // becomes 7.
        if (previousCommandId_ == null || other.PreviousCommandId != 0) {
          PreviousCommandId = other.PreviousCommandId;
        }
      }
      if (other.SensorName.Length != 0) {
        SensorName = other.SensorName;
      }
      if (other.lease_ != null) {
        if (lease_ == null) {
          Lease = new global::Elraria.Api.Lease();
        }
        Lease.MergeFrom(other.Lease);
      }
      if (other.ClockIdentifier.Length != 0) {
        ClockIdentifier = other.ClockIdentifier;
      }
      if (other.endTime_ != null) {
        if (endTime_ == null) {
          EndTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        EndTime.MergeFrom(other.EndTime);
      }
      // If the source branch matches ours, it is merged into ours. If it differs, the getter
      // returns null, so a fresh instance is assigned (switching our case) and the source contents
      // are merged into it. Example: ours is PointAtLocationRequest and other is
      // PtzPositionRequest, so ours ends as a copy of the PTZ request and the location request is
      // dropped.
      switch (other.CommandCase) {
        case CommandOneofCase.PtzPositionRequest:
          if (PtzPositionRequest == null) {
            PtzPositionRequest = new global::Elraria.Api.SensorPointing.SetPtzPositionRequest();
          }
          PtzPositionRequest.MergeFrom(other.PtzPositionRequest);
          break;
        case CommandOneofCase.PointAtLocationRequest:
          if (PointAtLocationRequest == null) {
            PointAtLocationRequest = new global::Elraria.Api.SensorPointing.PointAtLocationRequest();
          }
          PointAtLocationRequest.MergeFrom(other.PointAtLocationRequest);
          break;
        case CommandOneofCase.PointAlongDirectionRequest:
          if (PointAlongDirectionRequest == null) {
            PointAlongDirectionRequest = new global::Elraria.Api.SensorPointing.PointAlongDirectionRequest();
          }
          PointAlongDirectionRequest.MergeFrom(other.PointAlongDirectionRequest);
          break;
        case CommandOneofCase.PointAtWorldObjectRequest:
          if (PointAtWorldObjectRequest == null) {
            PointAtWorldObjectRequest = new global::Elraria.Api.SensorPointing.PointAtWorldObjectRequest();
          }
          PointAtWorldObjectRequest.MergeFrom(other.PointAtWorldObjectRequest);
          break;
        case CommandOneofCase.PointAlignSceneRequest:
          if (PointAlignSceneRequest == null) {
            PointAlignSceneRequest = new global::Elraria.Api.SensorPointing.PointAlignSceneRequest();
          }
          PointAlignSceneRequest.MergeFrom(other.PointAlignSceneRequest);
          break;
      }

      // Combines both unknown-field sets and creates one here if only the source has any.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags go to _unknownFields, so WriteTo emits them again. This includes
            // known field numbers that arrive with a different wire type, such as tag 18 for field
            // 2.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (header_ == null) {
              Header = new global::Elraria.Api.RequestHeader();
            }
            // ReadMessage merges into the existing header, so a header that appears twice in the
            // stream combines rather than replaces.
            input.ReadMessage(Header);
            break;
          }
          case 16: {
            // The cast stores any integer read, including values that BodyControlPermissions does
            // not declare.
            BodyControlPermissions = (global::Elraria.Api.SensorPointing.PointSensorCommandRequest.Types.BodyControlPermissions) input.ReadEnum();
            break;
          }
          case 26: {
            if (lease_ == null) {
              Lease = new global::Elraria.Api.Lease();
            }
            input.ReadMessage(Lease);
            break;
          }
          case 34: {
            // A later occurrence of a string field replaces the earlier one. The setter rejects
            // null, and ReadString returns a string.
            ClockIdentifier = input.ReadString();
            break;
          }
          case 42: {
            if (endTime_ == null) {
              EndTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(EndTime);
            break;
          }
          case 50: {
            // The fresh builder is seeded with the current branch only when that same branch is
            // active. Repeated occurrences of field 6 therefore merge, while a different branch
            // arriving later replaces the earlier one through the setter.
            global::Elraria.Api.SensorPointing.SetPtzPositionRequest subBuilder = new global::Elraria.Api.SensorPointing.SetPtzPositionRequest();
            if (commandCase_ == CommandOneofCase.PtzPositionRequest) {
              subBuilder.MergeFrom(PtzPositionRequest);
            }
            input.ReadMessage(subBuilder);
            PtzPositionRequest = subBuilder;
            break;
          }
          case 58: {
            global::Elraria.Api.SensorPointing.PointAtLocationRequest subBuilder = new global::Elraria.Api.SensorPointing.PointAtLocationRequest();
            if (commandCase_ == CommandOneofCase.PointAtLocationRequest) {
              subBuilder.MergeFrom(PointAtLocationRequest);
            }
            input.ReadMessage(subBuilder);
            PointAtLocationRequest = subBuilder;
            break;
          }
          case 66: {
            global::Elraria.Api.SensorPointing.PointAlongDirectionRequest subBuilder = new global::Elraria.Api.SensorPointing.PointAlongDirectionRequest();
            if (commandCase_ == CommandOneofCase.PointAlongDirectionRequest) {
              subBuilder.MergeFrom(PointAlongDirectionRequest);
            }
            input.ReadMessage(subBuilder);
            PointAlongDirectionRequest = subBuilder;
            break;
          }
          case 82: {
            global::Elraria.Api.SensorPointing.PointAtWorldObjectRequest subBuilder = new global::Elraria.Api.SensorPointing.PointAtWorldObjectRequest();
            if (commandCase_ == CommandOneofCase.PointAtWorldObjectRequest) {
              subBuilder.MergeFrom(PointAtWorldObjectRequest);
            }
            input.ReadMessage(subBuilder);
            PointAtWorldObjectRequest = subBuilder;
            break;
          }
          case 90: {
            // Sensor name arrives as field 11. Like the clock identifier, a later value replaces
            // an earlier one.
            SensorName = input.ReadString();
            break;
          }
          case 98: {
            global::Elraria.Api.SensorPointing.PointAlignSceneRequest subBuilder = new global::Elraria.Api.SensorPointing.PointAlignSceneRequest();
            if (commandCase_ == CommandOneofCase.PointAlignSceneRequest) {
              subBuilder.MergeFrom(PointAlignSceneRequest);
            }
            input.ReadMessage(subBuilder);
            PointAlignSceneRequest = subBuilder;
            break;
          }
          case 106: {
            // Applies the same rule as MergeFrom(other): a wrapped 0 does not overwrite an id
            // already read. A stream holding 9 and then 0 ends with 9, while 0 alone on a fresh
            // message sets 0.
            uint? value = _single_previousCommandId_codec.Read(input);
            if (previousCommandId_ == null || value != 0) {
              PreviousCommandId = value;
            }
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the PointSensorCommandRequest message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Permissions over the body control aspects of a SensorPointing action.
      /// </summary>
      public enum BodyControlPermissions {
        /// <summary>
        /// This zero member is the field's default and is never written. A message received without
        /// field 2 reads back as PermissionUnknown.
        /// </summary>
        [pbr::OriginalName("PERMISSION_UNKNOWN")] PermissionUnknown = 0,
        /// <summary>
        /// No body control is permitted.
        /// </summary>
        [pbr::OriginalName("PERMISSION_NONE")] PermissionNone = 1,
        /// <summary>
        /// The spot will stabilize its body while allowing the payload to move.
        /// </summary>
        [pbr::OriginalName("PERMISSION_STABILIZE")] PermissionStabilize = 2,
        /// <summary>
        /// The spot will change its body orientation, but not position, while allowing the payload to move.
        /// </summary>
        [pbr::OriginalName("PERMISSION_ORIENTATION_ONLY")] PermissionOrientationOnly = 3,
        /// <summary>
        /// The spot will change its body position and orientation while allowing the payload to move.
        /// </summary>
        [pbr::OriginalName("PERMISSION_FULL_CONTROL")] PermissionFullControl = 4,
      }

    }
    #endregion

  }
  #endregion

}

#endregion Designer generated code
