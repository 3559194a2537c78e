/*
 * Defines three protocol buffer message classes for the map processing API.
 * ProcessTopologyResponse reports the status and results of a topology processing call. PoseBounds
 * holds four uncertainty bounds. AnchorHintUncertainty holds either an SE3 covariance or a
 * PoseBounds in a single slot. Each class has the same parts: a static parser built from the
 * parameterless constructor, a descriptor looked up by index in MapProcessingReflection, typed
 * properties over private fields, and WriteTo, CalculateSize and two MergeFrom methods that must
 * agree on the same tag numbers. Fields at their default value are left off the wire and ignored
 * when merging, and tags a class does not recognize are kept in _unknownFields and written back
 * out.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code
namespace Elraria.Api.GraphNav {
  /// <summary>
  /// Response message for a topology processing call. Scalar fields follow proto3 rules: a field at
  /// its default is not written and cannot be told apart from an unset field.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class ProcessTopologyResponse : pb::IMessage<ProcessTopologyResponse>
  {
    /// <summary>
    /// The parser's factory calls the parameterless constructor, so each parse starts from an empty
    /// message with every field at its default before MergeFrom(CodedInputStream) fills it.
    /// </summary>
    private static readonly pb::MessageParser<ProcessTopologyResponse> _parser = new pb::MessageParser<ProcessTopologyResponse>(() => new ProcessTopologyResponse());
    /// <summary>
    /// Stays null until MergeFrom(CodedInputStream) meets a tag its switch does not handle; every
    /// method that uses it checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ProcessTopologyResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 1 in the message list of the map processing file descriptor. The index must match
      // this message's place in that descriptor, or reflection and JSON formatting would use the
      // wrong schema.
      get { return global::Elraria.Api.GraphNav.MapProcessingReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProcessTopologyResponse() {
    }

    /// <summary>
    /// Both lists are created once, and outside the copy constructor they are never replaced;
    /// callers edit them in place through the getters, and an empty list writes nothing.
    /// </summary>
    private readonly pbc::RepeatedField<string> missingSnapshotIds_ = new pbc::RepeatedField<string>();
    private readonly pbc::RepeatedField<string> missingWaypointIds_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProcessTopologyResponse(ProcessTopologyResponse other) : this() {
      // Message fields are copied with Clone, so the copy does not hold the source's header or
      // subgraph reference; a null source field stays null. Scalars and the enum are assigned by
      // value.
      header_ = other.header_ != null ? other.header_.Clone() : null;
      status_ = other.status_;
      newSubgraph_ = other.newSubgraph_ != null ? other.newSubgraph_.Clone() : null;
      mapOnServerWasModified_ = other.mapOnServerWasModified_;
      // The lists are cloned too, so a later Add on one message does not appear in the other.
      missingSnapshotIds_ = other.missingSnapshotIds_.Clone();
      missingWaypointIds_ = other.missingWaypointIds_.Clone();
      timedOut_ = other.timedOut_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProcessTopologyResponse Clone() {
      return new ProcessTopologyResponse(this);
    }

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    /// <summary>
    /// Null means the header is absent: WriteTo and CalculateSize skip it, and both MergeFrom
    /// overloads create it on first use.
    /// </summary>
    private global::Elraria.Api.ResponseHeader header_;
    /// <summary>
    /// Copy of the header specifying the client/server timestamps for latency computations.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.ResponseHeader Header {
      get { return header_; }
      set {
        header_ = value;
      }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 2;
    /// <summary>
    /// Starts at Unknown (0), the proto3 default. Unknown is never written, so a reader cannot tell
    /// an explicit Unknown from a missing status.
    /// </summary>
    private global::Elraria.Api.GraphNav.ProcessTopologyResponse.Types.Status status_ = global::Elraria.Api.GraphNav.ProcessTopologyResponse.Types.Status.Unknown;
    /// <summary>
    /// Status of the processing
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.GraphNav.ProcessTopologyResponse.Types.Status Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "new_subgraph" field.</summary>
    public const int NewSubgraphFieldNumber = 3;
    private global::Elraria.Api.GraphNav.Graph newSubgraph_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.GraphNav.Graph NewSubgraph {
      get { return newSubgraph_; }
      set {
        newSubgraph_ = value;
      }
    }

    /// <summary>Field number for the "map_on_server_was_modified" field.</summary>
    public const int MapOnServerWasModifiedFieldNumber = 4;
    private bool mapOnServerWasModified_;
    /// <summary>
    /// Whether the map on the server was changed since this map processing request was queued.
    /// If it was changed, then the request would be rejected.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool MapOnServerWasModified {
      get { return mapOnServerWasModified_; }
      set {
        mapOnServerWasModified_ = value;
      }
    }

    /// <summary>Field number for the "missing_snapshot_ids" field.</summary>
    public const int MissingSnapshotIdsFieldNumber = 10;
    /// <summary>
    /// Codec tag 82 is (10 &lt;&lt; 3) | 2: field number 10 with the length-delimited wire type
    /// used for strings. It must match case 82 in MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_missingSnapshotIds_codec
        = pb::FieldCodec.ForString(82);
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> MissingSnapshotIds {
      get { return missingSnapshotIds_; }
    }

    /// <summary>Field number for the "missing_waypoint_ids" field.</summary>
    public const int MissingWaypointIdsFieldNumber = 11;
    /// <summary>
    /// Tag 90 is (11 &lt;&lt; 3) | 2, which is field 11, length-delimited. It must match case 90
    /// when reading.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_missingWaypointIds_codec
        = pb::FieldCodec.ForString(90);
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> MissingWaypointIds {
      get { return missingWaypointIds_; }
    }

    /// <summary>Field number for the "timed_out" field.</summary>
    public const int TimedOutFieldNumber = 12;
    /// <summary>
    /// Defaults to false, which is never written; only a true value goes to the wire, under tag 96.
    /// </summary>
    private bool timedOut_;
    /// <summary>
    /// If the map processing takes more than a cutoff time, we will return the
    /// subgraph optimized up until those cutoff times, with this timed_out flag on.
    ///
    /// Processing timeouts are enforced by all calls using the map processing library. However this
    /// library may be used on devices other than dedicated compute resources, in which case the
    /// timeout may not be respected. For example, this library is used by clients to move anchoring
    /// hint graphs in or out of MapProcessing::ProcessTopology() calls. In that case, the clients
    /// timeouts will not be enforced. Therefore, an RPC on a cloud API service with a longer timeout
    /// should include only a single call to this library, and that call would have the full timeout
    /// remaining. When calling an ML service (other than this library), it is possible that the ML
    /// service will also choose to enforce its own timeout.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool TimedOut {
      get { return timedOut_; }
      set {
        timedOut_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The cast with as turns null, or an object of another type, into null, and the typed
      // overload then returns false.
      return Equals(other as ProcessTopologyResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ProcessTopologyResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in declaration order, and the method returns false at the first
      // difference. Message fields use object.Equals, so two nulls count as equal. Lists are
      // compared element by element, and the unknown fields must match as well.
      if (!object.Equals(Header, other.Header)) return false;
      if (Status != other.Status) return false;
      if (!object.Equals(NewSubgraph, other.NewSubgraph)) return false;
      if (MapOnServerWasModified != other.MapOnServerWasModified) return false;
      if(!missingSnapshotIds_.Equals(other.missingSnapshotIds_)) return false;
      if(!missingWaypointIds_.Equals(other.missingWaypointIds_)) return false;
      if (TimedOut != other.TimedOut) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that differs from its default, so a field
      // left at its default adds nothing; the two lists are always mixed in.
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      if (Status != global::Elraria.Api.GraphNav.ProcessTopologyResponse.Types.Status.Unknown) hash ^= Status.GetHashCode();
      if (newSubgraph_ != null) hash ^= NewSubgraph.GetHashCode();
      if (MapOnServerWasModified != false) hash ^= MapOnServerWasModified.GetHashCode();
      hash ^= missingSnapshotIds_.GetHashCode();
      hash ^= missingWaypointIds_.GetHashCode();
      if (TimedOut != false) hash ^= TimedOut.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag byte is (field number << 3) | wire type. Tag 10 is field 1, length-delimited; 16
      // is field 2, varint; 26 is field 3, length-delimited; 32 is field 4, varint.
      if (header_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      // The status is written as a varint enum number, and only when it is not Unknown.
      if (Status != global::Elraria.Api.GraphNav.ProcessTopologyResponse.Types.Status.Unknown) {
        output.WriteRawTag(16);
        output.WriteEnum((int) Status);
      }
      if (newSubgraph_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(NewSubgraph);
      }
      if (MapOnServerWasModified != false) {
        output.WriteRawTag(32);
        output.WriteBool(MapOnServerWasModified);
      }
      // Each list writes one tagged string per element, in list order, and writes nothing when it
      // is empty.
      missingSnapshotIds_.WriteTo(output, _repeated_missingSnapshotIds_codec);
      missingWaypointIds_.WriteTo(output, _repeated_missingWaypointIds_codec);
      if (TimedOut != false) {
        // Tag 96 is (12 << 3) | 0, which is field 12 as a varint.
        output.WriteRawTag(96);
        output.WriteBool(TimedOut);
      }
      // Unknown fields are written after the known ones, so bytes this class could not interpret
      // survive a read followed by a rewrite.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each present field costs one tag byte, because every tag here is below 128 and fits in one
      // varint byte, plus its payload. ComputeMessageSize includes the nested message's length
      // prefix. The conditions here must mirror those in WriteTo.
      int size = 0;
      if (header_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (Status != global::Elraria.Api.GraphNav.ProcessTopologyResponse.Types.Status.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
      }
      if (newSubgraph_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NewSubgraph);
      }
      if (MapOnServerWasModified != false) {
        // A true bool takes one tag byte plus a one-byte varint, so it adds 2.
        size += 1 + 1;
      }
      size += missingSnapshotIds_.CalculateSize(_repeated_missingSnapshotIds_codec);
      size += missingWaypointIds_.CalculateSize(_repeated_missingWaypointIds_codec);
      if (TimedOut != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ProcessTopologyResponse other) {
      // Merging from null changes nothing.
      if (other == null) {
        return;
      }
      // Message fields merge recursively into the existing object, which is created first if
      // absent. For example, merging a source with a header into a target with none creates an
      // empty header and merges the source header into it.
      if (other.header_ != null) {
        if (header_ == null) {
          Header = new global::Elraria.Api.ResponseHeader();
        }
        Header.MergeFrom(other.Header);
      }
      // Scalars overwrite only when the source value is not the default. Merging a source with
      // Status Unknown and TimedOut false into a target with Status Ok and TimedOut true leaves
      // the target's values unchanged.
      if (other.Status != global::Elraria.Api.GraphNav.ProcessTopologyResponse.Types.Status.Unknown) {
        Status = other.Status;
      }
      if (other.newSubgraph_ != null) {
        if (newSubgraph_ == null) {
          NewSubgraph = new global::Elraria.Api.GraphNav.Graph();
        }
        NewSubgraph.MergeFrom(other.NewSubgraph);
      }
      if (other.MapOnServerWasModified != false) {
        MapOnServerWasModified = other.MapOnServerWasModified;
      }
      // Lists are appended, not replaced: merging ["a"] into a target holding ["b"] gives ["b",
      // "a"].
      missingSnapshotIds_.Add(other.missingSnapshotIds_);
      missingWaypointIds_.Add(other.missingWaypointIds_);
      if (other.TimedOut != false) {
        TimedOut = other.TimedOut;
      }
      // UnknownFieldSet.MergeFrom returns the combined set, and the result must be stored back
      // into _unknownFields.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of the current nested message,
      // which ends the loop. Each pass handles one field, so a field that appears twice is
      // processed twice.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags not listed below go to _unknownFields. This includes a known field number sent
            // with another wire type: for example, field 1 as a varint gives tag 8, which falls
            // through to here.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // When a message field appears more than once, each occurrence merges into the same
          // object rather than replacing it.
          case 10: {
            if (header_ == null) {
              Header = new global::Elraria.Api.ResponseHeader();
            }
            input.ReadMessage(Header);
            break;
          }
          case 16: {
            // The cast does not check the number, so a status value this enum does not name is
            // kept as its raw number.
            Status = (global::Elraria.Api.GraphNav.ProcessTopologyResponse.Types.Status) input.ReadEnum();
            break;
          }
          case 26: {
            if (newSubgraph_ == null) {
              NewSubgraph = new global::Elraria.Api.GraphNav.Graph();
            }
            input.ReadMessage(NewSubgraph);
            break;
          }
          case 32: {
            // If a scalar field appears more than once, the last value read wins.
            MapOnServerWasModified = input.ReadBool();
            break;
          }
          case 82: {
            // Appends one string for each occurrence of tag 82.
            missingSnapshotIds_.AddEntriesFrom(input, _repeated_missingSnapshotIds_codec);
            break;
          }
          case 90: {
            missingWaypointIds_.AddEntriesFrom(input, _repeated_missingWaypointIds_codec);
            break;
          }
          case 96: {
            TimedOut = input.ReadBool();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the ProcessTopologyResponse message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Unknown = 0 is both the first value and the unset default, so it is never written.
      /// </summary>
      public enum Status {
        [pbr::OriginalName("STATUS_UNKNOWN")] Unknown = 0,
        /// <summary>
        /// OK. Check the new waypoint subgraph for anchoring optimizations.
        /// </summary>
        [pbr::OriginalName("STATUS_OK")] Ok = 1,
        /// <summary>
        ///The input graph has waypoints with snapshots that are missing from the server.
        /// </summary>
        [pbr::OriginalName("STATUS_MISSING_WAYPOINT_SNAPSHOTS")] MissingWaypointSnapshots = 2,
        /// <summary>
        /// The input topology is not valid (e.g. there are disconnected edges or waypoints).
        /// </summary>
        [pbr::OriginalName("STATUS_INVALID_GRAPH")] InvalidGraph = 3,
        /// <summary>
        /// The map's processed data on the server was updated (with register mutation or e-stop) after
        /// this processing request started, so the processed map is rejected.
        /// </summary>
        [pbr::OriginalName("STATUS_MAP_MODIFIED_DURING_PROCESSING")] MapModifiedDuringProcessing = 4,
      }

    }
    #endregion

  }

  /// <summary>
  /// A pose and tolerances, setting bounds on the uncertainty of a location
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class PoseBounds : pb::IMessage<PoseBounds>
  {
    /// <summary>
    /// The factory gives each parse a PoseBounds with all four bounds at 0.
    /// </summary>
    private static readonly pb::MessageParser<PoseBounds> _parser = new pb::MessageParser<PoseBounds>(() => new PoseBounds());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PoseBounds> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 2 in the map processing file descriptor's message list.
      get { return global::Elraria.Api.GraphNav.MapProcessingReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PoseBounds() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PoseBounds(PoseBounds other) : this() {
      // All four fields are doubles, so plain assignment makes an independent copy.
      xBounds_ = other.xBounds_;
      yBounds_ = other.yBounds_;
      zBounds_ = other.zBounds_;
      yawBounds_ = other.yawBounds_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PoseBounds Clone() {
      return new PoseBounds(this);
    }

    /// <summary>Field number for the "x_bounds" field.</summary>
    public const int XBoundsFieldNumber = 1;
    /// <summary>
    /// 0 is the default. It is neither written nor merged, so a bound of exactly 0 cannot be told
    /// apart from an unset one.
    /// </summary>
    private double xBounds_;
    /// <summary>
    /// Uncertainty bounds in x dimension
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double XBounds {
      get { return xBounds_; }
      set {
        xBounds_ = value;
      }
    }

    /// <summary>Field number for the "y_bounds" field.</summary>
    public const int YBoundsFieldNumber = 2;
    private double yBounds_;
    /// <summary>
    /// Uncertainty bounds in y dimension
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double YBounds {
      get { return yBounds_; }
      set {
        yBounds_ = value;
      }
    }

    /// <summary>Field number for the "z_bounds" field.</summary>
    public const int ZBoundsFieldNumber = 3;
    private double zBounds_;
    /// <summary>
    /// Uncertainty bounds in z dimension
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double ZBounds {
      get { return zBounds_; }
      set {
        zBounds_ = value;
      }
    }

    /// <summary>Field number for the "yaw_bounds" field.</summary>
    public const int YawBoundsFieldNumber = 4;
    private double yawBounds_;
    /// <summary>
    /// Uncertainty bounds in yaw dimension
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double YawBounds {
      get { return yawBounds_; }
      set {
        yawBounds_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PoseBounds);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PoseBounds other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // BitwiseDoubleEqualityComparer compares bit patterns, so a NaN equals a NaN with the same
      // bits, while 0.0 and -0.0 count as different.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(XBounds, other.XBounds)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(YBounds, other.YBounds)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ZBounds, other.ZBounds)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(YawBounds, other.YawBounds)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The hash uses the same bitwise comparer, so it stays consistent with Equals.
      if (XBounds != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(XBounds);
      if (YBounds != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(YBounds);
      if (ZBounds != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ZBounds);
      if (YawBounds != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(YawBounds);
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
      // Tags 9, 17, 25 and 33 are fields 1 to 4 with wire type 1, a fixed 64-bit value; for
      // example, 9 = (1 << 3) | 1 and 33 = (4 << 3) | 1. The != 0D check is also false for -0.0,
      // so negative zero is skipped like zero, while NaN is written.
      if (XBounds != 0D) {
        output.WriteRawTag(9);
        output.WriteDouble(XBounds);
      }
      if (YBounds != 0D) {
        output.WriteRawTag(17);
        output.WriteDouble(YBounds);
      }
      if (ZBounds != 0D) {
        output.WriteRawTag(25);
        output.WriteDouble(ZBounds);
      }
      if (YawBounds != 0D) {
        output.WriteRawTag(33);
        output.WriteDouble(YawBounds);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (XBounds != 0D) {
        // A double always takes 8 fixed bytes plus one tag byte. With all four bounds set, the
        // size is 4 × 9 = 36 bytes plus any unknown fields.
        size += 1 + 8;
      }
      if (YBounds != 0D) {
        size += 1 + 8;
      }
      if (ZBounds != 0D) {
        size += 1 + 8;
      }
      if (YawBounds != 0D) {
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PoseBounds other) {
      if (other == null) {
        return;
      }
      // Only nonzero source values overwrite. Merging {XBounds 0.5} into {XBounds 1, YBounds 2}
      // gives {XBounds 0.5, YBounds 2}.
      if (other.XBounds != 0D) {
        XBounds = other.XBounds;
      }
      if (other.YBounds != 0D) {
        YBounds = other.YBounds;
      }
      if (other.ZBounds != 0D) {
        ZBounds = other.ZBounds;
      }
      if (other.YawBounds != 0D) {
        YawBounds = other.YawBounds;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads fields until ReadTag returns 0. A bound that appears twice keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 9: {
            XBounds = input.ReadDouble();
            break;
          }
          case 17: {
            YBounds = input.ReadDouble();
            break;
          }
          case 25: {
            ZBounds = input.ReadDouble();
            break;
          }
          case 33: {
            YawBounds = input.ReadDouble();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// AnchorHintUncertainty captures the different types of uncertainty measurements for a location
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class AnchorHintUncertainty : pb::IMessage<AnchorHintUncertainty>
  {
    /// <summary>
    /// The factory gives each parse a message whose slot is empty, with case None.
    /// </summary>
    private static readonly pb::MessageParser<AnchorHintUncertainty> _parser = new pb::MessageParser<AnchorHintUncertainty>(() => new AnchorHintUncertainty());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AnchorHintUncertainty> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 3 in the map processing file descriptor's message list.
      get { return global::Elraria.Api.GraphNav.MapProcessingReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AnchorHintUncertainty() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AnchorHintUncertainty(AnchorHintUncertainty other) : this() {
      // Only the active case is copied, using a clone of its message. If the source case is None,
      // the copy's slot stays empty.
      switch (other.UncertaintyCase) {
        case UncertaintyOneofCase.Se3Covariance:
          Se3Covariance = other.Se3Covariance.Clone();
          break;
        case UncertaintyOneofCase.ConfidenceBounds:
          ConfidenceBounds = other.ConfidenceBounds.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AnchorHintUncertainty Clone() {
      return new AnchorHintUncertainty(this);
    }

    /// <summary>Field number for the "se3_covariance" field.</summary>
    public const int Se3CovarianceFieldNumber = 1;
    /// <summary>
    /// Uncertainty of the anchoring hint in the from of an se3-covariance
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.SE3Covariance Se3Covariance {
      // Returns null unless this case is the active one, so reading the inactive property never
      // fails a cast.
      get { return uncertaintyCase_ == UncertaintyOneofCase.Se3Covariance ? (global::Elraria.Api.SE3Covariance) uncertainty_ : null; }
      set {
        // Setting a value replaces whatever the slot held: setting ConfidenceBounds after
        // Se3Covariance drops the covariance and switches the case. Setting null empties the slot
        // to None, even when the other case was the active one.
        uncertainty_ = value;
        uncertaintyCase_ = value == null ? UncertaintyOneofCase.None : UncertaintyOneofCase.Se3Covariance;
      }
    }

    /// <summary>Field number for the "confidence_bounds" field.</summary>
    public const int ConfidenceBoundsFieldNumber = 2;
    /// <summary>
    /// Uncertainty of the anchoring hint in terms of base frame x, y, yaw and z-coordinate bounds
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.GraphNav.PoseBounds ConfidenceBounds {
      get { return uncertaintyCase_ == UncertaintyOneofCase.ConfidenceBounds ? (global::Elraria.Api.GraphNav.PoseBounds) uncertainty_ : null; }
      set {
        uncertainty_ = value;
        uncertaintyCase_ = value == null ? UncertaintyOneofCase.None : UncertaintyOneofCase.ConfidenceBounds;
      }
    }

    /// <summary>
    /// Holds the single active message, whose type is given by uncertaintyCase_; the two are always
    /// changed together.
    /// </summary>
    private object uncertainty_;
    /// <summary>Enum of possible cases for the "uncertainty" oneof.</summary>
    public enum UncertaintyOneofCase {
      /// <summary>
      /// None means the slot is empty, and nothing is written for it.
      /// </summary>
      None = 0,
      Se3Covariance = 1,
      ConfidenceBounds = 2,
    }
    private UncertaintyOneofCase uncertaintyCase_ = UncertaintyOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UncertaintyOneofCase UncertaintyCase {
      get { return uncertaintyCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearUncertainty() {
      // Resets both the case and the value, so neither getter returns a message afterwards.
      uncertaintyCase_ = UncertaintyOneofCase.None;
      uncertainty_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AnchorHintUncertainty);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AnchorHintUncertainty other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // A getter for an inactive case returns null, so when both messages leave a case inactive,
      // that comparison counts as equal; the active messages and the case itself must also match.
      if (!object.Equals(Se3Covariance, other.Se3Covariance)) return false;
      if (!object.Equals(ConfidenceBounds, other.ConfidenceBounds)) return false;
      if (UncertaintyCase != other.UncertaintyCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only the active message is hashed, plus the case number. An empty slot with no unknown
      // fields gives 1 ^ 0 = 1.
      if (uncertaintyCase_ == UncertaintyOneofCase.Se3Covariance) hash ^= Se3Covariance.GetHashCode();
      if (uncertaintyCase_ == UncertaintyOneofCase.ConfidenceBounds) hash ^= ConfidenceBounds.GetHashCode();
      hash ^= (int) uncertaintyCase_;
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
      // Tags 10 and 18 are fields 1 and 2, length-delimited. The slot holds one case at a time, so
      // at most one of them is written.
      if (uncertaintyCase_ == UncertaintyOneofCase.Se3Covariance) {
        output.WriteRawTag(10);
        output.WriteMessage(Se3Covariance);
      }
      if (uncertaintyCase_ == UncertaintyOneofCase.ConfidenceBounds) {
        output.WriteRawTag(18);
        output.WriteMessage(ConfidenceBounds);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (uncertaintyCase_ == UncertaintyOneofCase.Se3Covariance) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Se3Covariance);
      }
      if (uncertaintyCase_ == UncertaintyOneofCase.ConfidenceBounds) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ConfidenceBounds);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AnchorHintUncertainty other) {
      if (other == null) {
        return;
      }
      // If the source's case differs from ours, our getter for that case returns null, so a new
      // message is created and the setter replaces our current value. For example, merging a
      // source holding Se3Covariance into a target holding ConfidenceBounds leaves only the
      // covariance. A source with case None changes nothing but the unknown fields.
      switch (other.UncertaintyCase) {
        case UncertaintyOneofCase.Se3Covariance:
          if (Se3Covariance == null) {
            Se3Covariance = new global::Elraria.Api.SE3Covariance();
          }
          Se3Covariance.MergeFrom(other.Se3Covariance);
          break;
        case UncertaintyOneofCase.ConfidenceBounds:
          if (ConfidenceBounds == null) {
            ConfidenceBounds = new global::Elraria.Api.GraphNav.PoseBounds();
          }
          ConfidenceBounds.MergeFrom(other.ConfidenceBounds);
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A new message is built and the current value is merged in first, but only when the
            // same case is active; the result is then assigned through the setter. So two
            // occurrences of tag 10 merge together, while tag 18 after tag 10 replaces the
            // covariance with the bounds.
            global::Elraria.Api.SE3Covariance subBuilder = new global::Elraria.Api.SE3Covariance();
            if (uncertaintyCase_ == UncertaintyOneofCase.Se3Covariance) {
              subBuilder.MergeFrom(Se3Covariance);
            }
            input.ReadMessage(subBuilder);
            Se3Covariance = subBuilder;
            break;
          }
          case 18: {
            // Follows the same steps as tag 10 for the PoseBounds case, so repeated bounds merge
            // field by field with nonzero values winning.
            global::Elraria.Api.GraphNav.PoseBounds subBuilder = new global::Elraria.Api.GraphNav.PoseBounds();
            if (uncertaintyCase_ == UncertaintyOneofCase.ConfidenceBounds) {
              subBuilder.MergeFrom(ConfidenceBounds);
            }
            input.ReadMessage(subBuilder);
            ConfidenceBounds = subBuilder;
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
