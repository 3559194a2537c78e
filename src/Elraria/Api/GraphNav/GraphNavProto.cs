/*
 * Defines three protocol buffer message classes for moving a navigation graph. The first is an
 * upload request carrying a header, a graph, a lease and an anchoring flag. The second is an
 * upload response that reports a status, a lease use result, a license status and lists of loaded
 * and unknown waypoint and edge snapshot ids. The third is a download request that holds only a
 * header. Each class uses the same scheme: WriteTo and CalculateSize emit only fields that differ
 * from their defaults, MergeFrom(CodedInputStream) dispatches on wire tags and keeps unrecognized
 * ones, and Clone, MergeFrom(other), Equals and GetHashCode agree on which values count as set.
 * The static Parser creates an empty instance and fills it through MergeFrom, and each Descriptor
 * is fetched by index from a shared reflection class.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.GraphNav {

  #region Messages
  /// <summary>
  /// Request message for uploading a graph. Field numbers 1 to 4 carry the header, graph, lease and
  /// anchoring flag. Any other field read from the wire is kept in _unknownFields, so parsing and
  /// writing the message again does not drop it.
  /// </summary>
  public sealed class UploadGraphRequest : pb::IMessage<UploadGraphRequest> {
    /// <summary>
    /// Shared parser whose factory makes a fresh empty instance for every parse, so parsed messages
    /// never share field objects.
    /// </summary>
    private static readonly pb::MessageParser<UploadGraphRequest> _parser = new pb::MessageParser<UploadGraphRequest>(() => new UploadGraphRequest());
    /// <summary>
    /// Holds fields whose tags this class does not recognize. It is null until such a field is read
    /// or merged in, and every method here checks for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<UploadGraphRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Selects this message's entry by its position in the reflection descriptor's message type
      // list; the index is tied to the order of messages in the schema.
      get { return global::Elraria.Api.GraphNav.GraphNavReflection.Descriptor.MessageTypes[19]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public UploadGraphRequest() {
    }

    /// <summary>
    /// Deep copy: submessages are cloned, not shared, so editing the copy's Header, Graph or Lease
    /// leaves the source alone; null submessages stay null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public UploadGraphRequest(UploadGraphRequest other) : this() {
      header_ = other.header_ != null ? other.header_.Clone() : null;
      graph_ = other.graph_ != null ? other.graph_.Clone() : null;
      lease_ = other.lease_ != null ? other.lease_.Clone() : null;
      generateNewAnchoring_ = other.generateNewAnchoring_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public UploadGraphRequest Clone() {
      return new UploadGraphRequest(this);
    }

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    private global::Elraria.Api.RequestHeader header_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Elraria.Api.RequestHeader Header {
      get { return header_; }
      // No null check: assigning null marks the field as absent, so WriteTo, CalculateSize and
      // GetHashCode skip it.
      set {
        header_ = value;
      }
    }

    /// <summary>Field number for the "graph" field.</summary>
    public const int GraphFieldNumber = 2;
    private global::Elraria.Api.GraphNav.Graph graph_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Elraria.Api.GraphNav.Graph Graph {
      get { return graph_; }
      set {
        graph_ = value;
      }
    }

    /// <summary>Field number for the "lease" field.</summary>
    public const int LeaseFieldNumber = 3;
    private Lease lease_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Lease Lease {
      get { return lease_; }
      set {
        lease_ = value;
      }
    }

    /// <summary>Field number for the "generate_new_anchoring" field.</summary>
    public const int GenerateNewAnchoringFieldNumber = 4;
    /// <summary>
    /// Proto3 scalar whose default is false. False is never written, so after parsing, an explicit
    /// false cannot be told apart from an absent field.
    /// </summary>
    private bool generateNewAnchoring_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool GenerateNewAnchoring {
      get { return generateNewAnchoring_; }
      set {
        generateNewAnchoring_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as UploadGraphRequest);
    }

    /// <summary>
    /// Compares field by field. object.Equals treats two null submessages as equal and otherwise
    /// defers to the submessage's own Equals. Unknown fields must match as well.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(UploadGraphRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Header, other.Header)) return false;
      if (!object.Equals(Graph, other.Graph)) return false;
      if (!object.Equals(Lease, other.Lease)) return false;
      if (GenerateNewAnchoring != other.GenerateNewAnchoring) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only fields that differ from their defaults, the same test WriteTo
      // uses, so messages that compare equal also hash equally.
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      if (graph_ != null) hash ^= Graph.GetHashCode();
      if (lease_ != null) hash ^= Lease.GetHashCode();
      if (GenerateNewAnchoring != false) hash ^= GenerateNewAnchoring.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Renders the message as JSON through the library's diagnostic formatter.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes present fields in field-number order, each after a tag equal to the field number
    /// shifted left three bits ORed with the wire type. The header uses (1&lt;&lt;3)|2 = 10 for a
    /// length-delimited message; the flag uses (4&lt;&lt;3)|0 = 32 for a varint.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (header_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (graph_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Graph);
      }
      if (lease_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Lease);
      }
      if (GenerateNewAnchoring != false) {
        output.WriteRawTag(32);
        output.WriteBool(GenerateNewAnchoring);
      }
      // Unrecognized fields captured during parsing are written back after the known ones.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Must match WriteTo byte for byte, because the result sizes the length prefix when this
    /// message is nested. Each present field costs one tag byte plus its payload; a true flag adds
    /// 1 + 1 = 2 bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (header_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (graph_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Graph);
      }
      if (lease_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Lease);
      }
      if (GenerateNewAnchoring != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merges rather than replaces. Present submessages merge recursively into existing ones, which
    /// are created first when absent. The flag is copied only when true, so a merge can set it but
    /// never clear it. A null argument is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(UploadGraphRequest other) {
      if (other == null) {
        return;
      }
      if (other.header_ != null) {
        if (header_ == null) {
          Header = new global::Elraria.Api.RequestHeader();
        }
        Header.MergeFrom(other.Header);
      }
      if (other.graph_ != null) {
        if (graph_ == null) {
          Graph = new global::Elraria.Api.GraphNav.Graph();
        }
        Graph.MergeFrom(other.Graph);
      }
      if (other.lease_ != null) {
        if (lease_ == null) {
          Lease = new Lease();
        }
        Lease.MergeFrom(other.Lease);
      }
      if (other.GenerateNewAnchoring != false) {
        GenerateNewAnchoring = other.GenerateNewAnchoring;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0, which marks the end of the input or of the current
      // length-limited section.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Tags not listed below go into the unknown set instead of causing a failure. This
          // includes a known field number that arrives with an unexpected wire type, since its tag
          // differs.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A second occurrence of the same message field merges into the existing instance
            // instead of replacing it, as protobuf requires for embedded messages.
            if (header_ == null) {
              Header = new global::Elraria.Api.RequestHeader();
            }
            input.ReadMessage(Header);
            break;
          }
          case 18: {
            if (graph_ == null) {
              Graph = new global::Elraria.Api.GraphNav.Graph();
            }
            input.ReadMessage(Graph);
            break;
          }
          case 26: {
            if (lease_ == null) {
              Lease = new Lease();
            }
            input.ReadMessage(Lease);
            break;
          }
          case 32: {
            // For the scalar flag, the last value on the wire wins.
            GenerateNewAnchoring = input.ReadBool();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Response to a graph upload. It has one header, a status and a license status as enums, a lease
  /// use result, and four string lists that separate snapshot ids the receiver loaded from ones it
  /// did not recognize.
  /// </summary>
  public sealed class UploadGraphResponse : pb::IMessage<UploadGraphResponse> {
    private static readonly pb::MessageParser<UploadGraphResponse> _parser = new pb::MessageParser<UploadGraphResponse>(() => new UploadGraphResponse());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<UploadGraphResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Elraria.Api.GraphNav.GraphNavReflection.Descriptor.MessageTypes[20]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public UploadGraphResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public UploadGraphResponse(UploadGraphResponse other) : this() {
      // Deep copy: the header and lease result are cloned, the four id lists are cloned so each
      // copy can change on its own, and the enums are copied by value.
      header_ = other.header_ != null ? other.header_.Clone() : null;
      status_ = other.status_;
      leaseUseResult_ = other.leaseUseResult_ != null ? other.leaseUseResult_.Clone() : null;
      loadedWaypointSnapshotIds_ = other.loadedWaypointSnapshotIds_.Clone();
      unknownWaypointSnapshotIds_ = other.unknownWaypointSnapshotIds_.Clone();
      loadedEdgeSnapshotIds_ = other.loadedEdgeSnapshotIds_.Clone();
      unknownEdgeSnapshotIds_ = other.unknownEdgeSnapshotIds_.Clone();
      licenseStatus_ = other.licenseStatus_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public UploadGraphResponse Clone() {
      return new UploadGraphResponse(this);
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
    public const int StatusFieldNumber = 8;
    /// <summary>
    /// Field number 8, although it is declared second. Unknown (0) doubles as "not set": it is
    /// skipped on write and hash, and MergeFrom never copies it.
    /// </summary>
    private global::Elraria.Api.GraphNav.UploadGraphResponse.Types.Status status_ = global::Elraria.Api.GraphNav.UploadGraphResponse.Types.Status.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Elraria.Api.GraphNav.UploadGraphResponse.Types.Status Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "lease_use_result" field.</summary>
    public const int LeaseUseResultFieldNumber = 2;
    /// <summary>
    /// Field number 2; it is null until assigned, parsed or merged.
    /// </summary>
    private LeaseUseResult leaseUseResult_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public LeaseUseResult LeaseUseResult {
      get { return leaseUseResult_; }
      set {
        leaseUseResult_ = value;
      }
    }

    /// <summary>Field number for the "loaded_waypoint_snapshot_ids" field.</summary>
    public const int LoadedWaypointSnapshotIdsFieldNumber = 3;
    /// <summary>
    /// Codec for the first id list. Tag 26 is (3&lt;&lt;3)|2, and each string is written as its own
    /// length-delimited entry with that tag.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_loadedWaypointSnapshotIds_codec
        = pb::FieldCodec.ForString(26);
    /// <summary>
    /// Readonly and never null. The property has only a getter, so callers change the list in place
    /// instead of replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<string> loadedWaypointSnapshotIds_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<string> LoadedWaypointSnapshotIds {
      get { return loadedWaypointSnapshotIds_; }
    }

    /// <summary>Field number for the "unknown_waypoint_snapshot_ids" field.</summary>
    public const int UnknownWaypointSnapshotIdsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is (4&lt;&lt;3)|2, the length-delimited form of field 4.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_unknownWaypointSnapshotIds_codec
        = pb::FieldCodec.ForString(34);
    private readonly pbc::RepeatedField<string> unknownWaypointSnapshotIds_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<string> UnknownWaypointSnapshotIds {
      get { return unknownWaypointSnapshotIds_; }
    }

    /// <summary>Field number for the "loaded_edge_snapshot_ids" field.</summary>
    public const int LoadedEdgeSnapshotIdsFieldNumber = 5;
    /// <summary>
    /// Tag 42 is (5&lt;&lt;3)|2, the length-delimited form of field 5.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_loadedEdgeSnapshotIds_codec
        = pb::FieldCodec.ForString(42);
    private readonly pbc::RepeatedField<string> loadedEdgeSnapshotIds_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<string> LoadedEdgeSnapshotIds {
      get { return loadedEdgeSnapshotIds_; }
    }

    /// <summary>Field number for the "unknown_edge_snapshot_ids" field.</summary>
    public const int UnknownEdgeSnapshotIdsFieldNumber = 6;
    /// <summary>
    /// Tag 50 is (6&lt;&lt;3)|2, the length-delimited form of field 6.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_unknownEdgeSnapshotIds_codec
        = pb::FieldCodec.ForString(50);
    private readonly pbc::RepeatedField<string> unknownEdgeSnapshotIds_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<string> UnknownEdgeSnapshotIds {
      get { return unknownEdgeSnapshotIds_; }
    }

    /// <summary>Field number for the "license_status" field.</summary>
    public const int LicenseStatusFieldNumber = 7;
    /// <summary>
    /// Field 7. As with Status, Unknown is the zero default and counts as not set.
    /// </summary>
    private global::Elraria.Api.LicenseInfo.Types.Status licenseStatus_ = global::Elraria.Api.LicenseInfo.Types.Status.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Elraria.Api.LicenseInfo.Types.Status LicenseStatus {
      get { return licenseStatus_; }
      set {
        licenseStatus_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as UploadGraphResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(UploadGraphResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The lists are compared element by element and in order, so the same ids in a different
      // order make the messages unequal.
      if (!object.Equals(Header, other.Header)) return false;
      if (Status != other.Status) return false;
      if (!object.Equals(LeaseUseResult, other.LeaseUseResult)) return false;
      if(!loadedWaypointSnapshotIds_.Equals(other.loadedWaypointSnapshotIds_)) return false;
      if(!unknownWaypointSnapshotIds_.Equals(other.unknownWaypointSnapshotIds_)) return false;
      if(!loadedEdgeSnapshotIds_.Equals(other.loadedEdgeSnapshotIds_)) return false;
      if(!unknownEdgeSnapshotIds_.Equals(other.unknownEdgeSnapshotIds_)) return false;
      if (LicenseStatus != other.LicenseStatus) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      if (Status != global::Elraria.Api.GraphNav.UploadGraphResponse.Types.Status.Unknown) hash ^= Status.GetHashCode();
      if (leaseUseResult_ != null) hash ^= LeaseUseResult.GetHashCode();
      // The lists always contribute to the hash, since every instance owns one, even when it is
      // empty.
      hash ^= loadedWaypointSnapshotIds_.GetHashCode();
      hash ^= unknownWaypointSnapshotIds_.GetHashCode();
      hash ^= loadedEdgeSnapshotIds_.GetHashCode();
      hash ^= unknownEdgeSnapshotIds_.GetHashCode();
      if (LicenseStatus != global::Elraria.Api.LicenseInfo.Types.Status.Unknown) hash ^= LicenseStatus.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Fields go out in field-number order, so LicenseStatus (7, tag 56) comes before Status (8,
    /// tag 64) even though Status is declared earlier. An empty list writes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (header_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (leaseUseResult_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(LeaseUseResult);
      }
      loadedWaypointSnapshotIds_.WriteTo(output, _repeated_loadedWaypointSnapshotIds_codec);
      unknownWaypointSnapshotIds_.WriteTo(output, _repeated_unknownWaypointSnapshotIds_codec);
      loadedEdgeSnapshotIds_.WriteTo(output, _repeated_loadedEdgeSnapshotIds_codec);
      unknownEdgeSnapshotIds_.WriteTo(output, _repeated_unknownEdgeSnapshotIds_codec);
      if (LicenseStatus != global::Elraria.Api.LicenseInfo.Types.Status.Unknown) {
        output.WriteRawTag(56);
        // The enum is written as its underlying int, encoded as a varint.
        output.WriteEnum((int) LicenseStatus);
      }
      if (Status != global::Elraria.Api.GraphNav.UploadGraphResponse.Types.Status.Unknown) {
        output.WriteRawTag(64);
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
      // The enum payload is the varint size of its int value. For Ok (1) that is one byte, so a
      // status of Ok adds 1 + 1 = 2 bytes.
      if (Status != global::Elraria.Api.GraphNav.UploadGraphResponse.Types.Status.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
      }
      if (leaseUseResult_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LeaseUseResult);
      }
      // Each list's size covers one tag byte per element plus each element's length prefix and
      // UTF-8 bytes.
      size += loadedWaypointSnapshotIds_.CalculateSize(_repeated_loadedWaypointSnapshotIds_codec);
      size += unknownWaypointSnapshotIds_.CalculateSize(_repeated_unknownWaypointSnapshotIds_codec);
      size += loadedEdgeSnapshotIds_.CalculateSize(_repeated_loadedEdgeSnapshotIds_codec);
      size += unknownEdgeSnapshotIds_.CalculateSize(_repeated_unknownEdgeSnapshotIds_codec);
      if (LicenseStatus != global::Elraria.Api.LicenseInfo.Types.Status.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) LicenseStatus);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(UploadGraphResponse other) {
      if (other == null) {
        return;
      }
      if (other.header_ != null) {
        if (header_ == null) {
          Header = new global::Elraria.Api.ResponseHeader();
        }
        Header.MergeFrom(other.Header);
      }
      // Status and LicenseStatus are copied only when not Unknown, so a merge cannot reset either
      // one to Unknown.
      if (other.Status != global::Elraria.Api.GraphNav.UploadGraphResponse.Types.Status.Unknown) {
        Status = other.Status;
      }
      if (other.leaseUseResult_ != null) {
        if (leaseUseResult_ == null) {
          LeaseUseResult = new LeaseUseResult();
        }
        LeaseUseResult.MergeFrom(other.LeaseUseResult);
      }
      // Appends without removing duplicates: merging a response with ids [a] into one that already
      // holds [a] leaves [a, a].
      loadedWaypointSnapshotIds_.Add(other.loadedWaypointSnapshotIds_);
      unknownWaypointSnapshotIds_.Add(other.unknownWaypointSnapshotIds_);
      loadedEdgeSnapshotIds_.Add(other.loadedEdgeSnapshotIds_);
      unknownEdgeSnapshotIds_.Add(other.unknownEdgeSnapshotIds_);
      if (other.LicenseStatus != global::Elraria.Api.LicenseInfo.Types.Status.Unknown) {
        LicenseStatus = other.LicenseStatus;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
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
            if (leaseUseResult_ == null) {
              LeaseUseResult = new LeaseUseResult();
            }
            input.ReadMessage(LeaseUseResult);
            break;
          }
          case 26: {
            // Each occurrence of tag 26 appends to the list, so ids spread across the stream build
            // up in wire order.
            loadedWaypointSnapshotIds_.AddEntriesFrom(input, _repeated_loadedWaypointSnapshotIds_codec);
            break;
          }
          case 34: {
            unknownWaypointSnapshotIds_.AddEntriesFrom(input, _repeated_unknownWaypointSnapshotIds_codec);
            break;
          }
          case 42: {
            loadedEdgeSnapshotIds_.AddEntriesFrom(input, _repeated_loadedEdgeSnapshotIds_codec);
            break;
          }
          case 50: {
            unknownEdgeSnapshotIds_.AddEntriesFrom(input, _repeated_unknownEdgeSnapshotIds_codec);
            break;
          }
          case 56: {
            // The cast accepts any integer read from the wire, including values with no named
            // member; such values are stored as they are.
            LicenseStatus = (global::Elraria.Api.LicenseInfo.Types.Status) input.ReadEnum();
            break;
          }
          case 64: {
            // Status uses tag 64, which is (8<<3)|0 for a varint enum.
            Status = (global::Elraria.Api.GraphNav.UploadGraphResponse.Types.Status) input.ReadEnum();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the UploadGraphResponse message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
      /// <summary>
      /// Possible status packaged in upload graph response.
      /// </summary>
      public enum Status {
        /// <summary>
        /// Unknown is the zero value, so a response whose status field is missing on the wire reads
        /// as Unknown.
        /// </summary>
        [pbr::OriginalName("STATUS_UNKNOWN")] Unknown = 0,
        /// <summary>
        /// Upload succeeded.
        /// </summary>
        [pbr::OriginalName("STATUS_OK")] Ok = 1,
        /// <summary>
        /// Server has invalid license, map was too large to work with default license.
        /// </summary>
        [pbr::OriginalName("STATUS_MAP_TOO_LARGE_LICENSE")] MapTooLargeLicense = 3,
        /// <summary>
        /// Very generic error status - some basic graph validation was performed on the
        /// server and the uploaded graph was considered invalid.
        /// </summary>
        [pbr::OriginalName("STATUS_INVALID_GRAPH")] InvalidGraph = 4,
      }

    }
    #endregion

  }

  /// <summary>
  /// Download request holding only a header at field 1. Anything else the sender includes is kept
  /// in _unknownFields and written out again by WriteTo.
  /// </summary>
  public sealed class DownloadGraphRequest : pb::IMessage<DownloadGraphRequest> {
    private static readonly pb::MessageParser<DownloadGraphRequest> _parser = new pb::MessageParser<DownloadGraphRequest>(() => new DownloadGraphRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<DownloadGraphRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Elraria.Api.GraphNav.GraphNavReflection.Descriptor.MessageTypes[21]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public DownloadGraphRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public DownloadGraphRequest(DownloadGraphRequest other) : this() {
      // Clones the header so the copy owns its own instance; unknown fields are cloned too.
      header_ = other.header_ != null ? other.header_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public DownloadGraphRequest Clone() {
      return new DownloadGraphRequest(this);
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as DownloadGraphRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(DownloadGraphRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two requests with null headers and no unknown fields compare equal.
      if (!object.Equals(Header, other.Header)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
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
      // Tag 10 is (1<<3)|2, the length-delimited header; an absent header writes nothing but the
      // unknown fields.
      if (header_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // A header adds one tag byte plus its size including its length prefix; an empty request
      // with no unknown fields has size 0.
      if (header_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(DownloadGraphRequest other) {
      if (other == null) {
        return;
      }
      // A present header merges into the existing one, which is created first if absent; a null
      // argument is ignored.
      if (other.header_ != null) {
        if (header_ == null) {
          Header = new global::Elraria.Api.RequestHeader();
        }
        Header.MergeFrom(other.Header);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Every tag except 10 is kept as an unknown field.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (header_ == null) {
              Header = new global::Elraria.Api.RequestHeader();
            }
            // A repeated header field merges into the header already read instead of replacing it.
            input.ReadMessage(Header);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
