/*
 * Defines two protobuf messages: a request to create a waypoint while recording, and the response
 * to it. Each message keeps its fields privately and treats a null sub-message, an empty string or
 * a zero enum as "not set". WriteTo serializes fields in field-number order, and CalculateSize
 * counts exactly those bytes using the same skip conditions. MergeFrom(CodedInputStream) reads
 * tags in a loop until the input ends, and any unrecognized data is kept in _unknownFields so it
 * is written back out. Cloning, equality and hashing all walk the same field list, unknown fields
 * included.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.GraphNav {

  /// <summary>
  /// Request message with three optional sub-messages (header, recording environment, lease), a
  /// name string and two repeated fields. Instances come from the static Parser, from the copy
  /// constructor or from direct construction and property setters.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class CreateWaypointRequest : pb::IMessage<CreateWaypointRequest>
  {

    /// <summary>
    /// Stays null until the parser meets a tag it does not recognize or a merge brings one in. The
    /// consumers null-check it or pass it to UnknownFieldSet helpers that accept null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    /// <summary>
    /// A null value means the field is absent: WriteTo and CalculateSize skip it, and both
    /// MergeFrom overloads allocate an empty RequestHeader before merging into it.
    /// </summary>
    private global::Elraria.Api.RequestHeader header_;

    /// <summary>Field number for the "waypoint_name" field.</summary>
    public const int WaypointNameFieldNumber = 2;
    /// <summary>
    /// Starts as "" rather than null, and the setter keeps it non-null, so WriteTo, CalculateSize
    /// and GetHashCode can test .Length directly. Length 0 means "not sent".
    /// </summary>
    private string waypointName_ = "";

    /// <summary>Field number for the "recording_environment" field.</summary>
    public const int RecordingEnvironmentFieldNumber = 3;
    /// <summary>
    /// Same null-means-absent rule as header_; the lease field below follows it too.
    /// </summary>
    private global::Elraria.Api.GraphNav.RecordingEnvironment recordingEnvironment_;

    /// <summary>Field number for the "lease" field.</summary>
    public const int LeaseFieldNumber = 4;
    private global::Elraria.Api.Lease lease_;

    /// <summary>Field number for the "require_fiducials" field.</summary>
    public const int RequireFiducialsFieldNumber = 5;
    /// <summary>
    /// Tag 42 is (5 &lt;&lt; 3) | 2, a length-delimited record, so RepeatedField.WriteTo emits
    /// field 5 packed. For example, the values [3, 7] become tag 42, length 2, then bytes 3 and 7.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_requireFiducials_codec
        = pb::FieldCodec.ForInt32(42);
    /// <summary>
    /// Readonly with only a getter, so callers change the list in place. The copy constructor is
    /// the only code that assigns it.
    /// </summary>
    private readonly pbc::RepeatedField<int> requireFiducials_ = new pbc::RepeatedField<int>();

    /// <summary>Field number for the "world_objects" field.</summary>
    public const int WorldObjectsFieldNumber = 6;
    /// <summary>
    /// Tag 50 is (6 &lt;&lt; 3) | 2. Message elements cannot be packed, so each WorldObject is
    /// written as its own tag-50 record.
    /// </summary>
    private static readonly pb::FieldCodec<global::Elraria.Api.WorldObject> _repeated_worldObjects_codec
        = pb::FieldCodec.ForMessage(50, global::Elraria.Api.WorldObject.Parser);
    private readonly pbc::RepeatedField<global::Elraria.Api.WorldObject> worldObjects_ = new pbc::RepeatedField<global::Elraria.Api.WorldObject>();

    /// <summary>
    /// Each parse builds a fresh empty instance through this factory and then fills it with
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<CreateWaypointRequest> _parser = new pb::MessageParser<CreateWaypointRequest>(() => new CreateWaypointRequest());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CreateWaypointRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 7 is this message's position in the file descriptor's message list, so it has to
      // match the order in RecordingReflection.
      get { return global::Elraria.Api.GraphNav.RecordingReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CreateWaypointRequest() {
    }

    /// <summary>
    /// Sub-messages and repeated fields are cloned, so later edits to the copy do not reach the
    /// original. The string is shared because strings are immutable.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CreateWaypointRequest(CreateWaypointRequest other) : this() {
      header_ = other.header_ != null ? other.header_.Clone() : null;
      waypointName_ = other.waypointName_;
      recordingEnvironment_ = other.recordingEnvironment_ != null ? other.recordingEnvironment_.Clone() : null;
      lease_ = other.lease_ != null ? other.lease_.Clone() : null;
      requireFiducials_ = other.requireFiducials_.Clone();
      worldObjects_ = other.worldObjects_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CreateWaypointRequest Clone() {
      return new CreateWaypointRequest(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.RequestHeader Header {
      get { return header_; }
      set {
        header_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string WaypointName {
      get { return waypointName_; }
      set {
        // CheckNotNull throws on null, which keeps the invariant that waypointName_ is never null.
        waypointName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.GraphNav.RecordingEnvironment RecordingEnvironment {
      get { return recordingEnvironment_; }
      set {
        recordingEnvironment_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Lease Lease {
      get { return lease_; }
      set {
        lease_ = value;
      }
    }

    /// <summary>
    /// No setter; fill the list with Add. An empty list writes nothing and adds nothing to the
    /// size.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> RequireFiducials {
      get { return requireFiducials_; }
    }

    /// <summary>
    /// WorldObjects to associate with the waypoint.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Elraria.Api.WorldObject> WorldObjects {
      get { return worldObjects_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast gives null for any other type, and the typed overload returns false for null.
      return Equals(other as CreateWaypointRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CreateWaypointRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals counts two nulls as equal and one null as unequal; otherwise it calls the
      // sub-message's own Equals.
      if (!object.Equals(Header, other.Header)) return false;
      if (WaypointName != other.WaypointName) return false;
      if (!object.Equals(RecordingEnvironment, other.RecordingEnvironment)) return false;
      if (!object.Equals(Lease, other.Lease)) return false;
      // RepeatedField equality compares counts and then elements in order, so [1, 2] and [2, 1]
      // differ.
      if(!requireFiducials_.Equals(other.requireFiducials_)) return false;
      if(!worldObjects_.Equals(other.worldObjects_)) return false;
      // Unknown fields take part too, so two messages that differ only in unrecognized data are
      // not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Field hashes are combined with XOR. Fields at their "not set" value are skipped, the same
      // way WriteTo skips them.
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      if (WaypointName.Length != 0) hash ^= WaypointName.GetHashCode();
      if (recordingEnvironment_ != null) hash ^= RecordingEnvironment.GetHashCode();
      if (lease_ != null) hash ^= Lease.GetHashCode();
      hash ^= requireFiducials_.GetHashCode();
      hash ^= worldObjects_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Gives a JSON rendering for logs and debugging, not wire bytes.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 10 is (1 << 3) | 2, field 1 length-delimited. The following tags 18, 26 and 34 are
      // fields 2, 3 and 4, so the output is in field-number order.
      if (header_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (WaypointName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(WaypointName);
      }
      if (recordingEnvironment_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(RecordingEnvironment);
      }
      if (lease_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(Lease);
      }
      // Each repeated codec writes its own tags, and an empty list writes nothing.
      requireFiducials_.WriteTo(output, _repeated_requireFiducials_codec);
      worldObjects_.WriteTo(output, _repeated_worldObjects_codec);
      // Unknown fields always go last, after all known fields, wherever they appeared in the
      // parsed input.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each "1 +" is the tag byte, since every tag used here is below 128 and fits in one varint
      // byte. The skip conditions match WriteTo one for one, so a change to either method has to
      // be made in both.
      int size = 0;
      if (header_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (WaypointName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(WaypointName);
      }
      if (recordingEnvironment_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RecordingEnvironment);
      }
      if (lease_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Lease);
      }
      size += requireFiducials_.CalculateSize(_repeated_requireFiducials_codec);
      size += worldObjects_.CalculateSize(_repeated_worldObjects_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CreateWaypointRequest other) {
      // Merging null is a no-op.
      if (other == null) {
        return;
      }
      // Sub-messages are merged field by field rather than replaced. An empty target is allocated
      // first when this side has none.
      if (other.header_ != null) {
        if (header_ == null) {
          Header = new global::Elraria.Api.RequestHeader();
        }
        Header.MergeFrom(other.Header);
      }
      // Only a non-empty name overwrites, so an unset name in other never clears this one.
      if (other.WaypointName.Length != 0) {
        WaypointName = other.WaypointName;
      }
      if (other.recordingEnvironment_ != null) {
        if (recordingEnvironment_ == null) {
          RecordingEnvironment = new global::Elraria.Api.GraphNav.RecordingEnvironment();
        }
        RecordingEnvironment.MergeFrom(other.RecordingEnvironment);
      }
      if (other.lease_ != null) {
        if (lease_ == null) {
          Lease = new global::Elraria.Api.Lease();
        }
        Lease.MergeFrom(other.Lease);
      }
      // Repeated fields are appended, not replaced: merging [2, 3] into [1, 2] gives [1, 2, 2, 3].
      requireFiducials_.Add(other.requireFiducials_);
      worldObjects_.Add(other.worldObjects_);
      // Combines both unknown sets; the result may stay null when both are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below is stored in the unknown set and not dropped. This includes
            // a known field number arriving with an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // A second occurrence of field 1 merges into the header already read instead of
          // replacing it.
          case 10: {
            if (header_ == null) {
              Header = new global::Elraria.Api.RequestHeader();
            }
            input.ReadMessage(Header);
            break;
          }
          case 18: {
            // For a repeated string field number, the last value read wins.
            WaypointName = input.ReadString();
            break;
          }
          case 26: {
            if (recordingEnvironment_ == null) {
              RecordingEnvironment = new global::Elraria.Api.GraphNav.RecordingEnvironment();
            }
            input.ReadMessage(RecordingEnvironment);
            break;
          }
          case 34: {
            if (lease_ == null) {
              Lease = new global::Elraria.Api.Lease();
            }
            input.ReadMessage(Lease);
            break;
          }
          // Both encodings of field 5 are accepted: 42 is packed and 40 is a single varint ((5 <<
          // 3) | 0). AddEntriesFrom looks at the tag to decide how to read.
          case 42:
          case 40: {
            requireFiducials_.AddEntriesFrom(input, _repeated_requireFiducials_codec);
            break;
          }
          case 50: {
            // Each tag-50 record appends one parsed WorldObject.
            worldObjects_.AddEntriesFrom(input, _repeated_worldObjects_codec);
            break;
          }
        }
      }
    }
  }

  #region Messages
  /// <summary>
  /// Response message for waypoint creation. It carries the created waypoint and edge, a status
  /// enum, the lease outcome, two lists of fiducial ids and a license status. It follows the same
  /// rules as the request: null, zero and empty mean "not set".
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class CreateWaypointResponse : pb::IMessage<CreateWaypointResponse>
  {

    private pb::UnknownFieldSet _unknownFields;

    private static readonly pb::MessageParser<CreateWaypointResponse> _parser = new pb::MessageParser<CreateWaypointResponse>(() => new CreateWaypointResponse());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CreateWaypointResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Elraria.Api.GraphNav.RecordingReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CreateWaypointResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CreateWaypointResponse(CreateWaypointResponse other) : this() {
      // The enum fields status_ and licenseStatus_ are value types, so they are copied directly.
      // Sub-messages and lists are cloned.
      header_ = other.header_ != null ? other.header_.Clone() : null;
      createdWaypoint_ = other.createdWaypoint_ != null ? other.createdWaypoint_.Clone() : null;
      createdEdge_ = other.createdEdge_ != null ? other.createdEdge_.Clone() : null;
      status_ = other.status_;
      leaseUseResult_ = other.leaseUseResult_ != null ? other.leaseUseResult_.Clone() : null;
      missingFiducials_ = other.missingFiducials_.Clone();
      badPoseFiducials_ = other.badPoseFiducials_.Clone();
      licenseStatus_ = other.licenseStatus_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CreateWaypointResponse Clone() {
      return new CreateWaypointResponse(this);
    }

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    /// <summary>
    /// In this class each field is declared next to its property rather than at the top.
    /// </summary>
    private global::Elraria.Api.ResponseHeader header_;
    /// <summary>
    /// Header of the created waypoint response.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.ResponseHeader Header {
      get { return header_; }
      set {
        header_ = value;
      }
    }

    /// <summary>Field number for the "created_waypoint" field.</summary>
    public const int CreatedWaypointFieldNumber = 2;
    private global::Elraria.Api.GraphNav.Waypoint createdWaypoint_;
    /// <summary>
    /// The waypoint that was created.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.GraphNav.Waypoint CreatedWaypoint {
      get { return createdWaypoint_; }
      set {
        createdWaypoint_ = value;
      }
    }

    /// <summary>Field number for the "created_edge" field.</summary>
    public const int CreatedEdgeFieldNumber = 3;
    private global::Elraria.Api.GraphNav.Edge createdEdge_;
    /// <summary>
    /// The edge that was created.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.GraphNav.Edge CreatedEdge {
      get { return createdEdge_; }
      set {
        createdEdge_ = value;
      }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 5;
    /// <summary>
    /// Defaults to Unknown (0), which counts as "not set": it is not written, not hashed and never
    /// overwrites during a merge.
    /// </summary>
    private global::Elraria.Api.GraphNav.CreateWaypointResponse.Types.Status status_ = global::Elraria.Api.GraphNav.CreateWaypointResponse.Types.Status.Unknown;
    /// <summary>
    /// Status of the request.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.GraphNav.CreateWaypointResponse.Types.Status Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "lease_use_result" field.</summary>
    public const int LeaseUseResultFieldNumber = 4;
    private global::Elraria.Api.LeaseUseResult leaseUseResult_;
    /// <summary>
    /// Result of using the lease, if any, from the request.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.LeaseUseResult LeaseUseResult {
      get { return leaseUseResult_; }
      set {
        leaseUseResult_ = value;
      }
    }

    /// <summary>Field number for the "missing_fiducials" field.</summary>
    public const int MissingFiducialsFieldNumber = 6;
    /// <summary>
    /// Tag 50 is (6 &lt;&lt; 3) | 2, so missing fiducial ids are written packed as field 6.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_missingFiducials_codec
        = pb::FieldCodec.ForInt32(50);
    private readonly pbc::RepeatedField<int> missingFiducials_ = new pbc::RepeatedField<int>();
    /// <summary>
    /// If a waypoint is attempting to use fiducial data and the waypoint is unable to be uploaded due to
    /// STATUS_MISSING_FIDUCIALS, this will be set to the list of fiducials that are missing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> MissingFiducials {
      get { return missingFiducials_; }
    }

    /// <summary>Field number for the "bad_pose_fiducials" field.</summary>
    public const int BadPoseFiducialsFieldNumber = 8;
    /// <summary>
    /// Tag 66 is (8 &lt;&lt; 3) | 2, so bad-pose fiducial ids are written packed as field 8.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_badPoseFiducials_codec
        = pb::FieldCodec.ForInt32(66);
    private readonly pbc::RepeatedField<int> badPoseFiducials_ = new pbc::RepeatedField<int>();
    /// <summary>
    /// If a waypoint is attempting to use fiducial data and the waypoint is unable to be uploaded due to
    /// STATUS_FIDUCIAL_POSE_NOT_OK, this will be set to the list of fiducials that fiducial servers are
    /// not seeing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> BadPoseFiducials {
      get { return badPoseFiducials_; }
    }

    /// <summary>Field number for the "license_status" field.</summary>
    public const int LicenseStatusFieldNumber = 7;
    /// <summary>
    /// Unknown is the "not set" value here as well, and is treated like Status.
    /// </summary>
    private global::Elraria.Api.LicenseInfo.Types.Status licenseStatus_ = global::Elraria.Api.LicenseInfo.Types.Status.Unknown;
    /// <summary>
    /// If a waypoint is unable to be uploaded due to map size and license constraints, this will be set
    /// to the status of the current license governing map size.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.LicenseInfo.Types.Status LicenseStatus {
      get { return licenseStatus_; }
      set {
        licenseStatus_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as CreateWaypointResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CreateWaypointResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Header, other.Header)) return false;
      if (!object.Equals(CreatedWaypoint, other.CreatedWaypoint)) return false;
      if (!object.Equals(CreatedEdge, other.CreatedEdge)) return false;
      // Enums are compared by numeric value.
      if (Status != other.Status) return false;
      if (!object.Equals(LeaseUseResult, other.LeaseUseResult)) return false;
      if(!missingFiducials_.Equals(other.missingFiducials_)) return false;
      if(!badPoseFiducials_.Equals(other.badPoseFiducials_)) return false;
      if (LicenseStatus != other.LicenseStatus) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      if (createdWaypoint_ != null) hash ^= CreatedWaypoint.GetHashCode();
      if (createdEdge_ != null) hash ^= CreatedEdge.GetHashCode();
      // Status is mixed into the hash only when it differs from Unknown, matching the WriteTo
      // condition.
      if (Status != global::Elraria.Api.GraphNav.CreateWaypointResponse.Types.Status.Unknown) hash ^= Status.GetHashCode();
      if (leaseUseResult_ != null) hash ^= LeaseUseResult.GetHashCode();
      hash ^= missingFiducials_.GetHashCode();
      hash ^= badPoseFiducials_.GetHashCode();
      if (LicenseStatus != global::Elraria.Api.LicenseInfo.Types.Status.Unknown) hash ^= LicenseStatus.GetHashCode();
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
      // Output is in field-number order. LeaseUseResult (field 4) goes before Status (field 5)
      // even though it is declared after it. LicenseStatus (7) sits between the two fiducial lists
      // (6 and 8).
      if (header_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (createdWaypoint_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(CreatedWaypoint);
      }
      if (createdEdge_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(CreatedEdge);
      }
      if (leaseUseResult_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(LeaseUseResult);
      }
      // Tag 40 is (5 << 3) | 0, a varint holding the enum's integer value.
      if (Status != global::Elraria.Api.GraphNav.CreateWaypointResponse.Types.Status.Unknown) {
        output.WriteRawTag(40);
        output.WriteEnum((int) Status);
      }
      missingFiducials_.WriteTo(output, _repeated_missingFiducials_codec);
      // Tag 56 is (7 << 3) | 0.
      if (LicenseStatus != global::Elraria.Api.LicenseInfo.Types.Status.Unknown) {
        output.WriteRawTag(56);
        output.WriteEnum((int) LicenseStatus);
      }
      badPoseFiducials_.WriteTo(output, _repeated_badPoseFiducials_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (header_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (createdWaypoint_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CreatedWaypoint);
      }
      if (createdEdge_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CreatedEdge);
      }
      if (Status != global::Elraria.Api.GraphNav.CreateWaypointResponse.Types.Status.Unknown) {
        // The enum size is the varint length of its integer value plus one tag byte.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
      }
      if (leaseUseResult_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LeaseUseResult);
      }
      size += missingFiducials_.CalculateSize(_repeated_missingFiducials_codec);
      size += badPoseFiducials_.CalculateSize(_repeated_badPoseFiducials_codec);
      if (LicenseStatus != global::Elraria.Api.LicenseInfo.Types.Status.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) LicenseStatus);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CreateWaypointResponse other) {
      if (other == null) {
        return;
      }
      if (other.header_ != null) {
        if (header_ == null) {
          Header = new global::Elraria.Api.ResponseHeader();
        }
        Header.MergeFrom(other.Header);
      }
      if (other.createdWaypoint_ != null) {
        if (createdWaypoint_ == null) {
          CreatedWaypoint = new global::Elraria.Api.GraphNav.Waypoint();
        }
        CreatedWaypoint.MergeFrom(other.CreatedWaypoint);
      }
      if (other.createdEdge_ != null) {
        if (createdEdge_ == null) {
          CreatedEdge = new global::Elraria.Api.GraphNav.Edge();
        }
        CreatedEdge.MergeFrom(other.CreatedEdge);
      }
      // An Unknown status in other leaves the current status alone: merging Unknown into Ok keeps
      // Ok.
      if (other.Status != global::Elraria.Api.GraphNav.CreateWaypointResponse.Types.Status.Unknown) {
        Status = other.Status;
      }
      if (other.leaseUseResult_ != null) {
        if (leaseUseResult_ == null) {
          LeaseUseResult = new global::Elraria.Api.LeaseUseResult();
        }
        LeaseUseResult.MergeFrom(other.LeaseUseResult);
      }
      // Both fiducial lists are appended, with duplicates kept.
      missingFiducials_.Add(other.missingFiducials_);
      badPoseFiducials_.Add(other.badPoseFiducials_);
      // Same rule as Status: only a non-Unknown license status overwrites.
      if (other.LicenseStatus != global::Elraria.Api.LicenseInfo.Types.Status.Unknown) {
        LicenseStatus = other.LicenseStatus;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Same read loop as the request: it runs until ReadTag returns 0, and unlisted tags go to
      // the unknown set.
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
            if (createdWaypoint_ == null) {
              CreatedWaypoint = new global::Elraria.Api.GraphNav.Waypoint();
            }
            input.ReadMessage(CreatedWaypoint);
            break;
          }
          case 26: {
            if (createdEdge_ == null) {
              CreatedEdge = new global::Elraria.Api.GraphNav.Edge();
            }
            input.ReadMessage(CreatedEdge);
            break;
          }
          case 34: {
            if (leaseUseResult_ == null) {
              LeaseUseResult = new global::Elraria.Api.LeaseUseResult();
            }
            input.ReadMessage(LeaseUseResult);
            break;
          }
          case 40: {
            // The integer from ReadEnum is cast without checking, so a value with no named member
            // is kept as that number. It is also written back out unchanged.
            Status = (global::Elraria.Api.GraphNav.CreateWaypointResponse.Types.Status) input.ReadEnum();
            break;
          }
          // Field 6 accepts both forms: packed (50) and one varint per tag (48).
          case 50:
          case 48: {
            missingFiducials_.AddEntriesFrom(input, _repeated_missingFiducials_codec);
            break;
          }
          case 56: {
            LicenseStatus = (global::Elraria.Api.LicenseInfo.Types.Status) input.ReadEnum();
            break;
          }
          // Field 8 accepts both forms: packed (66) and one varint per tag (64).
          case 66:
          case 64: {
            badPoseFiducials_.AddEntriesFrom(input, _repeated_badPoseFiducials_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the CreateWaypointResponse message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Status codes for CreateWaypointResponse
      /// </summary>
      public enum Status {
        /// <summary>
        /// Zero is the default, so a response whose status is Unknown carries no status bytes on
        /// the wire.
        /// </summary>
        [pbr::OriginalName("STATUS_UNKNOWN")] Unknown = 0,
        [pbr::OriginalName("STATUS_OK")] Ok = 1,
        [pbr::OriginalName("STATUS_NOT_RECORDING")] NotRecording = 2,
        [pbr::OriginalName("STATUS_COULD_NOT_CREATE_WAYPOINT")] CouldNotCreateWaypoint = 3,
        /// <summary>
        /// This value goes with the MissingFiducials list, and FiducialPoseNotOk goes with
        /// BadPoseFiducials. The lists are filled by whoever builds the response, not by this
        /// class.
        /// </summary>
        [pbr::OriginalName("STATUS_MISSING_FIDUCIALS")] MissingFiducials = 4,
        [pbr::OriginalName("STATUS_MAP_TOO_LARGE_LICENSE")] MapTooLargeLicense = 5,
        [pbr::OriginalName("STATUS_REMOTE_CLOUD_FAILURE_NOT_IN_DIRECTORY")] RemoteCloudFailureNotInDirectory = 6,
        [pbr::OriginalName("STATUS_REMOTE_CLOUD_FAILURE_NO_DATA")] RemoteCloudFailureNoData = 7,
        [pbr::OriginalName("STATUS_FIDUCIAL_POSE_NOT_OK")] FiducialPoseNotOk = 8,
      }

    }
    #endregion
  }

  #endregion

}

#endregion Designer generated code
