/*
 * Holds a request message and five nested parameter messages that the Google.Protobuf runtime uses
 * to copy, compare, hash, size, write and read a fixed binary layout. ProcessTopologyRequest owns
 * a RequestHeader, a Params block and a flag, and Params in turn owns the four other nested
 * messages, two optional flags and a timeout. Optional numbers and flags use nullable wrapper
 * codecs, so unset differs from zero, while plain scalars at their default are left off the wire.
 * CalculateSize and WriteTo must stay in step branch for branch, MergeFrom(CodedInputStream) reads
 * the same tags back, and unrecognized fields are kept and written out again.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.GraphNav {

#region Messages
/// <summary>
/// Map Processing Request to add loop closure edges in the map.
/// </summary>
public sealed class ProcessTopologyRequest : pb::IMessage<ProcessTopologyRequest>
{
    /// <summary>
    /// One static parser serves every parse. Its factory lambda builds an empty instance for each
    /// call, and the parser fills that instance through MergeFrom(CodedInputStream), so a parse
    /// never reuses an earlier object. The static Parser property below exposes it.
    /// </summary>
    private static readonly pb::MessageParser<ProcessTopologyRequest> _parser = new pb::MessageParser<ProcessTopologyRequest>(() => new ProcessTopologyRequest());
    /// <summary>
    /// Holds fields read with tags this class has no case for. It stays null until such a field is
    /// parsed or merged in. WriteTo and CalculateSize append it after the known fields, so fields
    /// this type cannot name still survive a read-modify-write through it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    /// <summary>
    /// Embedded header for field 1. Null means absent: WriteTo, CalculateSize and GetHashCode skip
    /// it, and Equals treats two nulls as equal.
    /// </summary>
    private global::Elraria.Api.RequestHeader header_;

    /// <summary>Field number for the "modify_map_on_server" field.</summary>
    public const int ModifyMapOnServerFieldNumber = 3;
    /// <summary>
    /// Plain bool for field 3 with no presence tracking. False and unset are the same state, and
    /// only true is ever written.
    /// </summary>
    private bool modifyMapOnServer_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ProcessTopologyRequest> Parser {
        get { return _parser; }
    }

    /// <summary>
    /// Provides access to the serialization schema for this message.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
        // Index 0 binds this class to the first message type of the MapProcessingReflection file
        // descriptor. The nested classes below read NestedTypes[0] through NestedTypes[4] from
        // this descriptor in the same way. These indexes must therefore follow the order in which
        // the schema declares the types, and reordering one side alone points a class at the wrong
        // schema.
        get { return global::Elraria.Api.GraphNav.MapProcessingReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit IMessage implementation, so code that holds the message only through the interface
    /// reaches the same static descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
    }

    /// <summary>
    /// Generic constructor designed to be called by the static parser only.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProcessTopologyRequest() {
    }

    /// <summary>
    /// Deep copy used by Clone. Both nested messages are cloned, so editing the copy's Header or
    /// Params never touches the source. The flag is a value and is simply assigned. A null argument
    /// throws a NullReferenceException at the first read of its fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProcessTopologyRequest(ProcessTopologyRequest other) : this() {
        // The conditional keeps an absent header absent in the copy. Creating an empty one instead
        // would cause it to be written as a zero-length field 1.
        header_ = other.header_ != null ? other.header_.Clone() : null;
        params_ = other.params_ != null ? other.params_.Clone() : null;
        modifyMapOnServer_ = other.modifyMapOnServer_;
        // Unknown fields are cloned too, so the copy re-emits them independently of the source.
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns a copy that can be changed freely. The nested Params clone in turn clones its own
    /// nested messages, so within the types shown here no mutable object is shared.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProcessTopologyRequest Clone() {
        return new ProcessTopologyRequest(this);
    }

    /// <summary>
    /// Standard RPC request header.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.RequestHeader Header {
        get {
            return header_;
        }
        // The setter stores the reference as given, without copying. Later edits to the assigned
        // header appear in this request, and assigning null removes field 1 from the output.
        set {
            header_ = value;
        }
    }

    /// <summary>
    /// Field number for the "params" field.
    /// </summary>
    public const int ParamsFieldNumber = 2;
    /// <summary>
    /// Declared here, after the Header property, but written as field 2 between the header and the
    /// flag. Member order in the class has no effect on the wire, where WriteTo fixes the order by
    /// field number.
    /// </summary>
    private global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.Params params_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.Params Params {
        get {
            return params_;
        }
        // Like Header, this stores the reference itself, and null removes field 2.
        // MergeFrom(CodedInputStream) creates a fresh Params when it meets tag 18 and none is set.
        set {
            params_ = value;
        }
    }

    /// <summary>
    /// Flag indicating whether we will modify the provided map in place or copy.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ModifyMapOnServer {
        get {
            return modifyMapOnServer_;
        }
        // Setting false is the same as never setting it. WriteTo then omits field 3, and MergeFrom
        // from another request can never turn a true back into false.
        set {
            modifyMapOnServer_ = value;
        }
    }

    /// <summary>
    /// The as cast yields null for any other type, and the typed overload reports null as unequal.
    /// Comparing with a string or a different message type therefore returns false.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
        return Equals(other as ProcessTopologyRequest);
    }

    /// <summary>
    /// Compares field by field and stops at the first difference. Nested messages go through
    /// object.Equals, so two nulls match and null never matches a present header or Params. The
    /// flag is compared directly. Unknown fields are compared last, so two requests that differ
    /// only in unrecognized data are unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ProcessTopologyRequest other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        if (!object.Equals(Header, other.Header)) {
            return false;
        }
        if (!object.Equals(Params, other.Params)) {
            return false;
        }
        if (ModifyMapOnServer != other.ModifyMapOnServer) {
            return false;
        }
        // With two arguments this resolves to the static object.Equals. That method treats two
        // null sets as equal before calling UnknownFieldSet's own comparison.
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each field that is present. Absent nested messages and a
    /// false flag add nothing. Example: a request whose only set field is ModifyMapOnServer = true
    /// hashes to 1 ^ true.GetHashCode(), that is 1 ^ 1 = 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
        int hash = 1;
        if (header_ != null) hash ^= Header.GetHashCode();
        if (params_ != null) hash ^= Params.GetHashCode();
        if (ModifyMapOnServer != false) hash ^= ModifyMapOnServer.GetHashCode();
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    /// <summary>
    /// Produces the JSON text of JsonFormatter.ToDiagnosticString for logs and debugging. This is
    /// not the binary form that WriteTo emits.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Emits present fields in ascending field-number order, then unknown fields. Each raw tag byte
    /// is (field number &lt;&lt; 3) | wire type. Every known tag here therefore fits in one byte,
    /// and CalculateSize counts exactly that one byte per field.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
        if (header_ != null) {
            // 10 = (1 << 3) | 2, meaning field 1, length-delimited. WriteMessage then writes the
            // header's CalculateSize as a varint length, followed by the header's own bytes.
            output.WriteRawTag(10);
            output.WriteMessage(Header);
        }
        if (params_ != null) {
            // 18 = (2 << 3) | 2, meaning field 2, length-delimited. It carries the whole Params
            // block with its nested messages.
            output.WriteRawTag(18);
            output.WriteMessage(Params);
        }
        if (ModifyMapOnServer != false) {
            // 24 = (3 << 3) | 0, meaning field 3 as a varint. True becomes the single byte 1.
            output.WriteRawTag(24);
            output.WriteBool(ModifyMapOnServer);
        }
        // Appended after all known fields. Unknown data keeps its bytes, but its position relative
        // to the known fields may differ from the input.
        if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
        }
    }

    /// <summary>
    /// Must agree byte for byte with WriteTo. The size returned here becomes the length prefix
    /// whenever this request is nested or written with a length, so a branch added to one method
    /// and not the other breaks the framing. The leading 1 in each branch is the one-byte tag.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
        int size = 0;
        if (header_ != null) {
            // ComputeMessageSize adds the varint length prefix to the header's own size. Example:
            // a header of 5 bytes costs 1 tag + 1 length + 5 = 7 bytes here.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
        }
        if (params_ != null) {
            // The same rule applies to Params. A 200-byte Params needs a two-byte length varint,
            // giving 1 + 2 + 200 = 203 bytes.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Params);
        }
        if (ModifyMapOnServer != false) {
            // One tag byte plus one varint byte for true. False is never written, so it costs
            // nothing.
            size += 1 + 1;
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    /// <summary>
    /// Merges other into this instance, and a null other is a no-op. Present nested messages are
    /// merged field by field into ours, creating ours first if missing, rather than replacing it.
    /// The flag is copied only when other's is true, and unknown fields are combined. Example: if
    /// ours has ModifyMapOnServer = true and other has false, ours stays true.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ProcessTopologyRequest other) {
        if (other == null) {
            return;
        }
        if (other.header_ != null) {
            // An empty header is created first so that other's header is merged into our own
            // instance. Assigning other.Header directly would share one mutable object between the
            // two requests.
            if (header_ == null) {
                Header = new global::Elraria.Api.RequestHeader();
            }
            Header.MergeFrom(other.Header);
        }
        if (other.params_ != null) {
            if (params_ == null) {
                Params = new global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.Params();
            }
            Params.MergeFrom(other.Params);
        }
        if (other.ModifyMapOnServer != false) {
            ModifyMapOnServer = other.ModifyMapOnServer;
        }
        // Stored back because the helper returns the resulting set, which can be a new instance
        // when this request had none.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0, which happens at the end of the input or at the length
    /// limit set for a nested message. Each tag is matched as a whole value, so a known field
    /// number sent with another wire type falls through to default. For example, field 1 sent as a
    /// varint arrives as tag 8 and is stored as unknown rather than read as the header.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                    // MergeFieldFrom consumes the whole field, including any length-delimited
                    // payload, so the loop resumes at the next tag. It returns the set to keep,
                    // created on first use.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                    break;
                case 10: {
                    // A second field 1 in the same stream is merged into the header already read
                    // rather than replacing it. This follows protobuf's rule for repeated embedded
                    // messages.
                    if (header_ == null) {
                        Header = new global::Elraria.Api.RequestHeader();
                    }
                    input.ReadMessage(Header);
                    break;
                }
                case 18: {
                    // The same merge rule applies to Params. Two field-2 chunks combine under
                    // Params' own MergeFrom(CodedInputStream) rules.
                    if (params_ == null) {
                        Params = new global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.Params();
                    }
                    input.ReadMessage(Params);
                    break;
                }
                case 24: {
                    // Unlike MergeFrom(ProcessTopologyRequest), this assigns the value read
                    // unconditionally. The last occurrence wins, and an explicit false on the wire
                    // clears an earlier true.
                    ModifyMapOnServer = input.ReadBool();
                    break;
                }
            }
        }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the ProcessTopologyRequest message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
        /// <summary>
        /// Holds two optional settings as nullable values. Null means not set, and an explicit 0 is
        /// a distinct, serializable value, because each setting is encoded through a wrapper codec
        /// instead of as a bare scalar.
        /// </summary>
        public sealed class ICPParams : pb::IMessage<ICPParams>
        {
            private static readonly pb::MessageParser<ICPParams> _parser = new pb::MessageParser<ICPParams>(() => new ICPParams());
            private pb::UnknownFieldSet _unknownFields;

            /// <summary>Field number for the "icp_iters" field.</summary>
            public const int IcpItersFieldNumber = 1;
            /// <summary>
            /// ForStructWrapper&lt;int&gt;(10) encodes field 1 as a small nested wrapper message
            /// under tag 10 = (1 &lt;&lt; 3) | 2, length-delimited, rather than as a bare varint.
            /// This is what lets a value of 0 travel on the wire and read back as set.
            /// </summary>
            private static readonly pb::FieldCodec<int?> _single_icpIters_codec = pb::FieldCodec.ForStructWrapper<int>(10);
            private int? icpIters_;

            /// <summary>Field number for the "max_point_match_distance" field.</summary>
            public const int MaxPointMatchDistanceFieldNumber = 2;
            /// <summary>
            /// Tag 18 = (2 &lt;&lt; 3) | 2, meaning field 2. This is also a length-delimited
            /// wrapper, here around a 64-bit double.
            /// </summary>
            private static readonly pb::FieldCodec<double?> _single_maxPointMatchDistance_codec = pb::FieldCodec.ForStructWrapper<double>(18);
            private double? maxPointMatchDistance_;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pb::MessageParser<ICPParams> Parser {
                get { return _parser; }
            }

            /// <summary>
            /// Provides access to the serialization schema for this message.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pbr::MessageDescriptor Descriptor {
                // NestedTypes[0] of the request's descriptor. The other nested classes use indexes
                // 1 to 4 in the order they appear in this file.
                get { return global::Elraria.Api.GraphNav.ProcessTopologyRequest.Descriptor.NestedTypes[0]; }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            pbr::MessageDescriptor pb::IMessage.Descriptor {
                get { return Descriptor; }
            }

            /// <summary>
            /// Generic constructor designed to be called by the static parser only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public ICPParams() {
            }

            /// <summary>
            /// Both fields are nullable value types, so plain assignment copies them fully, and
            /// only the unknown fields need a Clone call. The copy goes through the property
            /// setters, which store values unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public ICPParams(ICPParams other) : this() {
                IcpIters = other.IcpIters;
                MaxPointMatchDistance = other.MaxPointMatchDistance;
                _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public ICPParams Clone() {
                return new ICPParams(this);
            }

            /// <summary>
            /// Accepts null to clear the field. No range is enforced, so negative counts are stored
            /// and sent as given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public int? IcpIters {
                get { return icpIters_; }
                set {
                    icpIters_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double? MaxPointMatchDistance {
                get { return maxPointMatchDistance_; }
                set {
                    maxPointMatchDistance_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override bool Equals(object other) {
                return Equals(other as ICPParams);
            }

            /// <summary>
            /// The int? != uses lifted comparison: null equals null, and null never equals a
            /// number, so unset and 0 differ. The double goes through
            /// BitwiseNullableDoubleEqualityComparer, which compares bit patterns. Two NaN values
            /// with the same bits are equal, and 0.0 differs from -0.0, unlike with the ==
            /// operator.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool Equals(ICPParams other) {
                if (ReferenceEquals(other, null)) {
                    return false;
                }
                if (ReferenceEquals(other, this)) {
                    return true;
                }
                if (IcpIters != other.IcpIters) return false;
                if (!Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxPointMatchDistance, other.MaxPointMatchDistance)) return false;
                return Equals(_unknownFields, other._unknownFields);
            }

            /// <summary>
            /// XORs in the hash of each present field, starting from 1. An explicit IcpIters = 0
            /// contributes 0.GetHashCode() = 0, leaving the hash at 1 just as for an empty message.
            /// Equals still tells the two apart, and equal hashes for unequal messages are
            /// permitted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override int GetHashCode() {
                int hash = 1;
                if (icpIters_ != null) hash ^= IcpIters.GetHashCode();
                if (maxPointMatchDistance_ != null) hash ^= Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxPointMatchDistance);
                if (_unknownFields != null) {
                    hash ^= _unknownFields.GetHashCode();
                }
                return hash;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override string ToString() {
                return pb::JsonFormatter.ToDiagnosticString(this);
            }

            /// <summary>
            /// Presence is tested with a null check, not a comparison with zero. A field explicitly
            /// set to 0 is therefore still written, unlike the plain scalars in Params and the
            /// request.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void WriteTo(pb::CodedOutputStream output) {
                if (icpIters_ != null) {
                    _single_icpIters_codec.WriteTagAndValue(output, IcpIters);
                }
                if (maxPointMatchDistance_ != null) {
                    _single_maxPointMatchDistance_codec.WriteTagAndValue(output, MaxPointMatchDistance);
                }
                if (_unknownFields != null) {
                    _unknownFields.WriteTo(output);
                }
            }

            /// <summary>
            /// Each codec call counts the outer tag, the length prefix and the wrapper's contents.
            /// Example: MaxPointMatchDistance = 1.5 costs 1 tag + 1 length + (1 inner tag + 8
            /// bytes) = 11 bytes, and IcpIters = 5 costs 1 + 1 + (1 + 1) = 4 bytes.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public int CalculateSize() {
                int size = 0;
                if (icpIters_ != null) {
                    size += _single_icpIters_codec.CalculateSizeWithTag(IcpIters);
                }
                if (maxPointMatchDistance_ != null) {
                    size += _single_maxPointMatchDistance_codec.CalculateSizeWithTag(MaxPointMatchDistance);
                }
                if (_unknownFields != null) {
                    size += _unknownFields.CalculateSize();
                }
                return size;
            }

            /// <summary>
            /// For each field that other has set, ours is overwritten only when ours is unset or
            /// other's value is nonzero. Trace: ours IcpIters = 20 with other 0 keeps 20; ours
            /// unset with other 0 gives 0; other unset leaves ours untouched. A merge can therefore
            /// never reset a set value back to 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void MergeFrom(ICPParams other) {
                if (other == null) {
                    return;
                }
                if (other.icpIters_ != null) {
                    if (icpIters_ == null || other.IcpIters != 0) {
                        IcpIters = other.IcpIters;
                    }
                }
                if (other.maxPointMatchDistance_ != null) {
                    if (maxPointMatchDistance_ == null || other.MaxPointMatchDistance != 0D) {
                        MaxPointMatchDistance = other.MaxPointMatchDistance;
                    }
                }
                _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
            }

            /// <summary>
            /// Parses wrapper fields with the same rule as MergeFrom(ICPParams). A stream carrying
            /// icp_iters 7 and then icp_iters 0 ends with IcpIters = 7, while 7 then 9 ends with 9.
            /// Unmatched tags are kept as unknown fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void MergeFrom(pb::CodedInputStream input) {
                uint tag;
                while ((tag = input.ReadTag()) != 0) {
                    switch(tag) {
                        default:
                            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                            break;
                        case 10: {
                            // The codec reads the length-delimited wrapper and returns its inner
                            // value.
                            int? value = _single_icpIters_codec.Read(input);
                            if (icpIters_ == null || value != 0) {
                                IcpIters = value;
                            }
                            break;
                        }
                        case 18: {
                            double? value = _single_maxPointMatchDistance_codec.Read(input);
                            if (maxPointMatchDistance_ == null || value != 0D) {
                                MaxPointMatchDistance = value;
                            }
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Holds five optional settings, four doubles and one int. Each is carried in a wrapper
        /// under tags 10, 18, 26, 34 and 42, that is fields 1 to 5, all length-delimited. The
        /// presence and merge rules are the same as in ICPParams.
        /// </summary>
        public sealed class OdometryLoopClosureParams : pb::IMessage<OdometryLoopClosureParams>
        {
            private static readonly pb::MessageParser<OdometryLoopClosureParams> _parser = new pb::MessageParser<OdometryLoopClosureParams>(() => new OdometryLoopClosureParams());
            private pb::UnknownFieldSet _unknownFields;

            /// <summary>Field number for the "max_loop_closure_path_length" field.</summary>
            public const int MaxLoopClosurePathLengthFieldNumber = 1;
            private static readonly pb::FieldCodec<double?> _single_maxLoopClosurePathLength_codec = pb::FieldCodec.ForStructWrapper<double>(10);
            private double? maxLoopClosurePathLength_;

            /// <summary>Field number for the "min_loop_closure_path_length" field.</summary>
            public const int MinLoopClosurePathLengthFieldNumber = 2;
            /// <summary>
            /// This is field 2 here but field 1 in FiducialLoopClosureParams. The two types share
            /// property names, not field numbers, so bytes of one cannot be parsed as the other.
            /// </summary>
            private static readonly pb::FieldCodec<double?> _single_minLoopClosurePathLength_codec = pb::FieldCodec.ForStructWrapper<double>(18);
            private double? minLoopClosurePathLength_;

            /// <summary>Field number for the "max_loop_closure_height_change" field.</summary>
            public const int MaxLoopClosureHeightChangeFieldNumber = 3;
            private static readonly pb::FieldCodec<double?> _single_maxLoopClosureHeightChange_codec = pb::FieldCodec.ForStructWrapper<double>(26);
            private double? maxLoopClosureHeightChange_;

            /// <summary>Field number for the "max_loop_closure_edge_length" field.</summary>
            public const int MaxLoopClosureEdgeLengthFieldNumber = 4;
            private static readonly pb::FieldCodec<double?> _single_maxLoopClosureEdgeLength_codec = pb::FieldCodec.ForStructWrapper<double>(34);
            private double? maxLoopClosureEdgeLength_;

            /// <summary>Field number for the "num_extra_loop_closure_iterations" field.</summary>
            public const int NumExtraLoopClosureIterationsFieldNumber = 5;
            /// <summary>
            /// The only int among the five. Its wrapper carries a varint, so CalculateSizeWithTag
            /// varies with the magnitude of the value, while the double wrappers always hold 8
            /// value bytes.
            /// </summary>
            private static readonly pb::FieldCodec<int?> _single_numExtraLoopClosureIterations_codec = pb::FieldCodec.ForStructWrapper<int>(42);
            private int? numExtraLoopClosureIterations_;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pb::MessageParser<OdometryLoopClosureParams> Parser {
                get { return _parser; }
            }

            /// <summary>
            /// Provides access to the serialization schema for this message.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pbr::MessageDescriptor Descriptor {
                // NestedTypes[1], the second nested type in schema order.
                get { return global::Elraria.Api.GraphNav.ProcessTopologyRequest.Descriptor.NestedTypes[1]; }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            pbr::MessageDescriptor pb::IMessage.Descriptor {
                get { return Descriptor; }
            }

            /// <summary>
            /// Generic constructor designed to be called by the static parser only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public OdometryLoopClosureParams() {
            }

            /// <summary>
            /// Copies the five nullable values by assignment through the setters and clones the
            /// unknown fields. There are no nested messages to clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public OdometryLoopClosureParams(OdometryLoopClosureParams other) : this() {
                MaxLoopClosurePathLength = other.MaxLoopClosurePathLength;
                MinLoopClosurePathLength = other.MinLoopClosurePathLength;
                MaxLoopClosureHeightChange = other.MaxLoopClosureHeightChange;
                MaxLoopClosureEdgeLength = other.MaxLoopClosureEdgeLength;
                NumExtraLoopClosureIterations = other.NumExtraLoopClosureIterations;
                _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public OdometryLoopClosureParams Clone() {
                return new OdometryLoopClosureParams(this);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double? MaxLoopClosurePathLength {
                get { return maxLoopClosurePathLength_; }
                set {
                    maxLoopClosurePathLength_ = value;
                }
            }

            /// <summary>
            /// No setter compares values with each other. A MinLoopClosurePathLength above
            /// MaxLoopClosurePathLength is stored and sent as given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double? MinLoopClosurePathLength {
                get { return minLoopClosurePathLength_; }
                set {
                    minLoopClosurePathLength_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double? MaxLoopClosureHeightChange {
                get { return maxLoopClosureHeightChange_; }
                set {
                    maxLoopClosureHeightChange_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double? MaxLoopClosureEdgeLength {
                get { return maxLoopClosureEdgeLength_; }
                set {
                    maxLoopClosureEdgeLength_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public int? NumExtraLoopClosureIterations {
                get { return numExtraLoopClosureIterations_; }
                set {
                    numExtraLoopClosureIterations_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override bool Equals(object other) {
                return Equals(other as OdometryLoopClosureParams);
            }

            /// <summary>
            /// Compares the four doubles bit for bit through the nullable comparer, so NaN with
            /// equal bits matches and 0.0 and -0.0 differ. The int is compared with lifted !=, then
            /// the unknown fields. The first difference returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool Equals(OdometryLoopClosureParams other) {
                if (ReferenceEquals(other, null)) {
                    return false;
                }
                if (ReferenceEquals(other, this)) {
                    return true;
                }
                if (!Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxLoopClosurePathLength, other.MaxLoopClosurePathLength)) return false;
                if (!Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MinLoopClosurePathLength, other.MinLoopClosurePathLength)) return false;
                if (!Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxLoopClosureHeightChange, other.MaxLoopClosureHeightChange)) return false;
                if (!Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxLoopClosureEdgeLength, other.MaxLoopClosureEdgeLength)) return false;
                if (NumExtraLoopClosureIterations != other.NumExtraLoopClosureIterations) return false;
                return Equals(_unknownFields, other._unknownFields);
            }

            /// <summary>
            /// Hashes only present fields. Each double goes through the bitwise comparer, so the
            /// hash agrees with Equals for NaN, and the int goes through its own GetHashCode.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override int GetHashCode() {
                int hash = 1;
                if (maxLoopClosurePathLength_ != null) hash ^= Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxLoopClosurePathLength);
                if (minLoopClosurePathLength_ != null) hash ^= Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MinLoopClosurePathLength);
                if (maxLoopClosureHeightChange_ != null) hash ^= Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxLoopClosureHeightChange);
                if (maxLoopClosureEdgeLength_ != null) hash ^= Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxLoopClosureEdgeLength);
                if (numExtraLoopClosureIterations_ != null) hash ^= NumExtraLoopClosureIterations.GetHashCode();
                if (_unknownFields != null) {
                    hash ^= _unknownFields.GetHashCode();
                }
                return hash;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override string ToString() {
                return pb::JsonFormatter.ToDiagnosticString(this);
            }

            /// <summary>
            /// Writes the five wrappers in field order, each only when non-null, then the unknown
            /// fields. Example: if only MaxLoopClosureEdgeLength is set, the output is one field
            /// under tag 34 and nothing else.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void WriteTo(pb::CodedOutputStream output) {
                if (maxLoopClosurePathLength_ != null) {
                    _single_maxLoopClosurePathLength_codec.WriteTagAndValue(output, MaxLoopClosurePathLength);
                }
                if (minLoopClosurePathLength_ != null) {
                    _single_minLoopClosurePathLength_codec.WriteTagAndValue(output, MinLoopClosurePathLength);
                }
                if (maxLoopClosureHeightChange_ != null) {
                    _single_maxLoopClosureHeightChange_codec.WriteTagAndValue(output, MaxLoopClosureHeightChange);
                }
                if (maxLoopClosureEdgeLength_ != null) {
                    _single_maxLoopClosureEdgeLength_codec.WriteTagAndValue(output, MaxLoopClosureEdgeLength);
                }
                if (numExtraLoopClosureIterations_ != null) {
                    _single_numExtraLoopClosureIterations_codec.WriteTagAndValue(output, NumExtraLoopClosureIterations);
                }
                if (_unknownFields != null) {
                    _unknownFields.WriteTo(output);
                }
            }

            /// <summary>
            /// Mirrors WriteTo branch for branch. Example: MaxLoopClosureHeightChange = 0.5 and
            /// NumExtraLoopClosureIterations = 3 give (1 + 1 + 9) + (1 + 1 + 2) = 15 bytes.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public int CalculateSize() {
                int size = 0;
                if (maxLoopClosurePathLength_ != null) {
                    size += _single_maxLoopClosurePathLength_codec.CalculateSizeWithTag(MaxLoopClosurePathLength);
                }
                if (minLoopClosurePathLength_ != null) {
                    size += _single_minLoopClosurePathLength_codec.CalculateSizeWithTag(MinLoopClosurePathLength);
                }
                if (maxLoopClosureHeightChange_ != null) {
                    size += _single_maxLoopClosureHeightChange_codec.CalculateSizeWithTag(MaxLoopClosureHeightChange);
                }
                if (maxLoopClosureEdgeLength_ != null) {
                    size += _single_maxLoopClosureEdgeLength_codec.CalculateSizeWithTag(MaxLoopClosureEdgeLength);
                }
                if (numExtraLoopClosureIterations_ != null) {
                    size += _single_numExtraLoopClosureIterations_codec.CalculateSizeWithTag(NumExtraLoopClosureIterations);
                }
                if (_unknownFields != null) {
                    size += _unknownFields.CalculateSize();
                }
                return size;
            }

            /// <summary>
            /// Applies the same nonzero-or-unset rule to each of the five fields. Trace: if ours
            /// has MinLoopClosurePathLength = 2.0 and other sets it to 0.0, ours keeps 2.0. Other's
            /// MaxLoopClosureEdgeLength = 3.0 replaces any value of ours.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void MergeFrom(OdometryLoopClosureParams other) {
                if (other == null) {
                    return;
                }
                if (other.maxLoopClosurePathLength_ != null) {
                    if (maxLoopClosurePathLength_ == null || other.MaxLoopClosurePathLength != 0D) {
                        MaxLoopClosurePathLength = other.MaxLoopClosurePathLength;
                    }
                }
                if (other.minLoopClosurePathLength_ != null) {
                    if (minLoopClosurePathLength_ == null || other.MinLoopClosurePathLength != 0D) {
                        MinLoopClosurePathLength = other.MinLoopClosurePathLength;
                    }
                }
                if (other.maxLoopClosureHeightChange_ != null) {
                    if (maxLoopClosureHeightChange_ == null || other.MaxLoopClosureHeightChange != 0D) {
                        MaxLoopClosureHeightChange = other.MaxLoopClosureHeightChange;
                    }
                }
                if (other.maxLoopClosureEdgeLength_ != null) {
                    if (maxLoopClosureEdgeLength_ == null || other.MaxLoopClosureEdgeLength != 0D) {
                        MaxLoopClosureEdgeLength = other.MaxLoopClosureEdgeLength;
                    }
                }
                if (other.numExtraLoopClosureIterations_ != null) {
                    if (numExtraLoopClosureIterations_ == null || other.NumExtraLoopClosureIterations != 0) {
                        NumExtraLoopClosureIterations = other.NumExtraLoopClosureIterations;
                    }
                }
                // Unknown fields from both messages are combined into the set stored here.
                _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
            }

            /// <summary>
            /// Uses the same per-field rule while parsing. An explicit 0 read after a nonzero value
            /// in the same stream is ignored, whereas a 0 read first, while the field is unset,
            /// sets it to 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void MergeFrom(pb::CodedInputStream input) {
                uint tag;
                while ((tag = input.ReadTag()) != 0) {
                    switch(tag) {
                        default:
                            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                            break;
                        case 10: {
                            double? value = _single_maxLoopClosurePathLength_codec.Read(input);
                            if (maxLoopClosurePathLength_ == null || value != 0D) {
                                MaxLoopClosurePathLength = value;
                            }
                            break;
                        }
                        case 18: {
                            double? value = _single_minLoopClosurePathLength_codec.Read(input);
                            if (minLoopClosurePathLength_ == null || value != 0D) {
                                MinLoopClosurePathLength = value;
                            }
                            break;
                        }
                        case 26: {
                            double? value = _single_maxLoopClosureHeightChange_codec.Read(input);
                            if (maxLoopClosureHeightChange_ == null || value != 0D) {
                                MaxLoopClosureHeightChange = value;
                            }
                            break;
                        }
                        case 34: {
                            double? value = _single_maxLoopClosureEdgeLength_codec.Read(input);
                            if (maxLoopClosureEdgeLength_ == null || value != 0D) {
                                MaxLoopClosureEdgeLength = value;
                            }
                            break;
                        }
                        case 42: {
                            int? value = _single_numExtraLoopClosureIterations_codec.Read(input);
                            if (numExtraLoopClosureIterations_ == null || value != 0) {
                                NumExtraLoopClosureIterations = value;
                            }
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Holds four optional doubles under tags 10, 18, 26 and 34, fields 1 to 4. Several names
        /// match OdometryLoopClosureParams, but the field numbers differ, so one type's bytes do
        /// not parse as the other.
        /// </summary>
        public sealed class FiducialLoopClosureParams : pb::IMessage<FiducialLoopClosureParams>
        {
            private static readonly pb::MessageParser<FiducialLoopClosureParams> _parser = new pb::MessageParser<FiducialLoopClosureParams>(() => new FiducialLoopClosureParams());
            private pb::UnknownFieldSet _unknownFields;

            /// <summary>Field number for the "min_loop_closure_path_length" field.</summary>
            public const int MinLoopClosurePathLengthFieldNumber = 1;
            /// <summary>
            /// Field 1 here, while OdometryLoopClosureParams keeps its minimum path length at field
            /// 2.
            /// </summary>
            private static readonly pb::FieldCodec<double?> _single_minLoopClosurePathLength_codec = pb::FieldCodec.ForStructWrapper<double>(10);
            private double? minLoopClosurePathLength_;

            /// <summary>Field number for the "max_loop_closure_edge_length" field.</summary>
            public const int MaxLoopClosureEdgeLengthFieldNumber = 2;
            private static readonly pb::FieldCodec<double?> _single_maxLoopClosureEdgeLength_codec = pb::FieldCodec.ForStructWrapper<double>(18);
            private double? maxLoopClosureEdgeLength_;

            /// <summary>Field number for the "max_fiducial_distance" field.</summary>
            public const int MaxFiducialDistanceFieldNumber = 3;
            /// <summary>
            /// Field 3 exists only in this type; OdometryLoopClosureParams has no matching
            /// property.
            /// </summary>
            private static readonly pb::FieldCodec<double?> _single_maxFiducialDistance_codec = pb::FieldCodec.ForStructWrapper<double>(26);
            private double? maxFiducialDistance_;

            /// <summary>Field number for the "max_loop_closure_height_change" field.</summary>
            public const int MaxLoopClosureHeightChangeFieldNumber = 4;
            private static readonly pb::FieldCodec<double?> _single_maxLoopClosureHeightChange_codec = pb::FieldCodec.ForStructWrapper<double>(34);
            private double? maxLoopClosureHeightChange_;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pb::MessageParser<FiducialLoopClosureParams> Parser {
                get { return _parser; }
            }

            /// <summary>
            /// Provides access to the serialization schema for this message.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pbr::MessageDescriptor Descriptor {
                // NestedTypes[2], the third nested type, matching this class's place in the file.
                get { return global::Elraria.Api.GraphNav.ProcessTopologyRequest.Descriptor.NestedTypes[2]; }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            pbr::MessageDescriptor pb::IMessage.Descriptor {
                get { return Descriptor; }
            }

            /// <summary>
            /// Generic constructor designed to be called by the static parser only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public FiducialLoopClosureParams() {
            }

            /// <summary>
            /// All four fields are nullable doubles, so assignment copies them. The unknown fields
            /// are cloned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public FiducialLoopClosureParams(FiducialLoopClosureParams other) : this() {
                MinLoopClosurePathLength = other.MinLoopClosurePathLength;
                MaxLoopClosureEdgeLength = other.MaxLoopClosureEdgeLength;
                MaxFiducialDistance = other.MaxFiducialDistance;
                MaxLoopClosureHeightChange = other.MaxLoopClosureHeightChange;
                _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public FiducialLoopClosureParams Clone() {
                return new FiducialLoopClosureParams(this);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double? MinLoopClosurePathLength {
                get { return minLoopClosurePathLength_; }
                set {
                    minLoopClosurePathLength_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double? MaxLoopClosureEdgeLength {
                get { return maxLoopClosureEdgeLength_; }
                set {
                    maxLoopClosureEdgeLength_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double? MaxFiducialDistance {
                get { return maxFiducialDistance_; }
                set {
                    maxFiducialDistance_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double? MaxLoopClosureHeightChange {
                get { return maxLoopClosureHeightChange_; }
                set {
                    maxLoopClosureHeightChange_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override bool Equals(object other) {
                return Equals(other as FiducialLoopClosureParams);
            }

            /// <summary>
            /// Compares the four doubles by bit pattern through the nullable comparer, so an unset
            /// value never equals a set 0.0. The unknown fields are compared last.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool Equals(FiducialLoopClosureParams other) {
                if (ReferenceEquals(other, null)) {
                    return false;
                }
                if (ReferenceEquals(other, this)) {
                    return true;
                }
                if (!Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MinLoopClosurePathLength, other.MinLoopClosurePathLength)) return false;
                if (!Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxLoopClosureEdgeLength, other.MaxLoopClosureEdgeLength)) return false;
                if (!Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxFiducialDistance, other.MaxFiducialDistance)) return false;
                if (!Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxLoopClosureHeightChange, other.MaxLoopClosureHeightChange)) return false;
                return Equals(_unknownFields, other._unknownFields);
            }

            /// <summary>
            /// Starts at 1 and folds in the bitwise hash of each present double. This keeps hashes
            /// in line with the bitwise Equals.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override int GetHashCode() {
                int hash = 1;
                if (minLoopClosurePathLength_ != null) hash ^= Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MinLoopClosurePathLength);
                if (maxLoopClosureEdgeLength_ != null) hash ^= Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxLoopClosureEdgeLength);
                if (maxFiducialDistance_ != null) hash ^= Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxFiducialDistance);
                if (maxLoopClosureHeightChange_ != null) hash ^= Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxLoopClosureHeightChange);
                if (_unknownFields != null) {
                    hash ^= _unknownFields.GetHashCode();
                }
                return hash;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override string ToString() {
                return pb::JsonFormatter.ToDiagnosticString(this);
            }

            /// <summary>
            /// Each present field becomes one wrapper record. With all four set, the output is tags
            /// 10, 18, 26 and 34 in that order, followed by the unknown fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void WriteTo(pb::CodedOutputStream output) {
                if (minLoopClosurePathLength_ != null) {
                    _single_minLoopClosurePathLength_codec.WriteTagAndValue(output, MinLoopClosurePathLength);
                }
                if (maxLoopClosureEdgeLength_ != null) {
                    _single_maxLoopClosureEdgeLength_codec.WriteTagAndValue(output, MaxLoopClosureEdgeLength);
                }
                if (maxFiducialDistance_ != null) {
                    _single_maxFiducialDistance_codec.WriteTagAndValue(output, MaxFiducialDistance);
                }
                if (maxLoopClosureHeightChange_ != null) {
                    _single_maxLoopClosureHeightChange_codec.WriteTagAndValue(output, MaxLoopClosureHeightChange);
                }
                if (_unknownFields != null) {
                    _unknownFields.WriteTo(output);
                }
            }

            /// <summary>
            /// With all four set to nonzero values and no unknown fields, the size is 4 × (1 tag +
            /// 1 length + 9 wrapper bytes) = 44 bytes. A double wrapper's inner field is one tag
            /// byte and eight value bytes.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public int CalculateSize() {
                int size = 0;
                if (minLoopClosurePathLength_ != null) {
                    size += _single_minLoopClosurePathLength_codec.CalculateSizeWithTag(MinLoopClosurePathLength);
                }
                if (maxLoopClosureEdgeLength_ != null) {
                    size += _single_maxLoopClosureEdgeLength_codec.CalculateSizeWithTag(MaxLoopClosureEdgeLength);
                }
                if (maxFiducialDistance_ != null) {
                    size += _single_maxFiducialDistance_codec.CalculateSizeWithTag(MaxFiducialDistance);
                }
                if (maxLoopClosureHeightChange_ != null) {
                    size += _single_maxLoopClosureHeightChange_codec.CalculateSizeWithTag(MaxLoopClosureHeightChange);
                }
                if (_unknownFields != null) {
                    size += _unknownFields.CalculateSize();
                }
                return size;
            }

            /// <summary>
            /// Uses the same nonzero-or-unset rule. Merging other's MaxFiducialDistance = 0.0 into
            /// ours set to 1.2 keeps 1.2.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void MergeFrom(FiducialLoopClosureParams other) {
                if (other == null) {
                    return;
                }
                if (other.minLoopClosurePathLength_ != null) {
                    if (minLoopClosurePathLength_ == null || other.MinLoopClosurePathLength != 0D) {
                        MinLoopClosurePathLength = other.MinLoopClosurePathLength;
                    }
                }
                if (other.maxLoopClosureEdgeLength_ != null) {
                    if (maxLoopClosureEdgeLength_ == null || other.MaxLoopClosureEdgeLength != 0D) {
                        MaxLoopClosureEdgeLength = other.MaxLoopClosureEdgeLength;
                    }
                }
                if (other.maxFiducialDistance_ != null) {
                    if (maxFiducialDistance_ == null || other.MaxFiducialDistance != 0D) {
                        MaxFiducialDistance = other.MaxFiducialDistance;
                    }
                }
                if (other.maxLoopClosureHeightChange_ != null) {
                    if (maxLoopClosureHeightChange_ == null || other.MaxLoopClosureHeightChange != 0D) {
                        MaxLoopClosureHeightChange = other.MaxLoopClosureHeightChange;
                    }
                }
                _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
            }

            /// <summary>
            /// Parses tags 10 to 34 with the same rule, and other tags go to the unknown set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void MergeFrom(pb::CodedInputStream input) {
                uint tag;
                while ((tag = input.ReadTag()) != 0) {
                    switch(tag) {
                        default:
                            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                            break;
                        case 10: {
                            double? value = _single_minLoopClosurePathLength_codec.Read(input);
                            if (minLoopClosurePathLength_ == null || value != 0D) {
                                MinLoopClosurePathLength = value;
                            }
                            break;
                        }
                        case 18: {
                            double? value = _single_maxLoopClosureEdgeLength_codec.Read(input);
                            if (maxLoopClosureEdgeLength_ == null || value != 0D) {
                                MaxLoopClosureEdgeLength = value;
                            }
                            break;
                        }
                        case 26: {
                            double? value = _single_maxFiducialDistance_codec.Read(input);
                            if (maxFiducialDistance_ == null || value != 0D) {
                                MaxFiducialDistance = value;
                            }
                            break;
                        }
                        case 34: {
                            double? value = _single_maxLoopClosureHeightChange_codec.Read(input);
                            if (maxLoopClosureHeightChange_ == null || value != 0D) {
                                MaxLoopClosureHeightChange = value;
                            }
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Holds one optional flag and two optional doubles as wrappers at tags 10, 18 and 26. The
        /// flag is a bool?, so unset, false and true are three distinct states on the wire.
        /// </summary>
        public sealed class CollisionCheckingParams : pb::IMessage<CollisionCheckingParams>
        {
            private static readonly pb::MessageParser<CollisionCheckingParams> _parser = new pb::MessageParser<CollisionCheckingParams>(() => new CollisionCheckingParams());
            private pb::UnknownFieldSet _unknownFields;

            /// <summary>Field number for the "check_edges_for_collision" field.</summary>
            public const int CheckEdgesForCollisionFieldNumber = 1;
            /// <summary>
            /// Tag 10 means field 1, length-delimited. It is a bool wrapper, not a bare varint
            /// bool.
            /// </summary>
            private static readonly pb::FieldCodec<bool?> _single_checkEdgesForCollision_codec = pb::FieldCodec.ForStructWrapper<bool>(10);
            private bool? checkEdgesForCollision_;

            /// <summary>Field number for the "collision_check_robot_radius" field.</summary>
            public const int CollisionCheckRobotRadiusFieldNumber = 2;
            private static readonly pb::FieldCodec<double?> _single_collisionCheckRobotRadius_codec = pb::FieldCodec.ForStructWrapper<double>(18);
            private double? collisionCheckRobotRadius_;

            /// <summary>Field number for the "collision_check_height_variation" field.</summary>
            public const int CollisionCheckHeightVariationFieldNumber = 3;
            private static readonly pb::FieldCodec<double?> _single_collisionCheckHeightVariation_codec = pb::FieldCodec.ForStructWrapper<double>(26);
            private double? collisionCheckHeightVariation_;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pb::MessageParser<CollisionCheckingParams> Parser {
                get { return _parser; }
            }

            /// <summary>
            /// Provides access to the serialization schema for this message.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pbr::MessageDescriptor Descriptor {
                // NestedTypes[3], the fourth nested type in schema order.
                get { return global::Elraria.Api.GraphNav.ProcessTopologyRequest.Descriptor.NestedTypes[3]; }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            pbr::MessageDescriptor pb::IMessage.Descriptor {
                get { return Descriptor; }
            }

            /// <summary>
            /// Generic constructor designed to be called by the static parser only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public CollisionCheckingParams() {
            }

            /// <summary>
            /// Copies the three nullable values by assignment and clones the unknown fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public CollisionCheckingParams(CollisionCheckingParams other) : this() {
                CheckEdgesForCollision = other.CheckEdgesForCollision;
                CollisionCheckRobotRadius = other.CollisionCheckRobotRadius;
                CollisionCheckHeightVariation = other.CollisionCheckHeightVariation;
                _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public CollisionCheckingParams Clone() {
                return new CollisionCheckingParams(this);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool? CheckEdgesForCollision {
                get { return checkEdgesForCollision_; }
                set {
                    checkEdgesForCollision_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double? CollisionCheckRobotRadius {
                get { return collisionCheckRobotRadius_; }
                set {
                    collisionCheckRobotRadius_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double? CollisionCheckHeightVariation {
                get { return collisionCheckHeightVariation_; }
                set {
                    collisionCheckHeightVariation_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override bool Equals(object other) {
                return Equals(other as CollisionCheckingParams);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool Equals(CollisionCheckingParams other) {
                if (ReferenceEquals(other, null)) {
                    return false;
                }
                if (ReferenceEquals(other, this)) {
                    return true;
                }
                // The bool? comparison is lifted, so null differs from both false and true.
                if (CheckEdgesForCollision != other.CheckEdgesForCollision) return false;
                if (!Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(CollisionCheckRobotRadius, other.CollisionCheckRobotRadius)) return false;
                if (!Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(CollisionCheckHeightVariation, other.CollisionCheckHeightVariation)) return false;
                return Equals(_unknownFields, other._unknownFields);
            }

            /// <summary>
            /// True contributes 1 and false contributes 0 through Boolean.GetHashCode. An explicit
            /// false therefore hashes like an unset flag, though Equals still separates them.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override int GetHashCode() {
                int hash = 1;
                if (checkEdgesForCollision_ != null) hash ^= CheckEdgesForCollision.GetHashCode();
                if (collisionCheckRobotRadius_ != null) hash ^= Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(CollisionCheckRobotRadius);
                if (collisionCheckHeightVariation_ != null) hash ^= Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(CollisionCheckHeightVariation);
                if (_unknownFields != null) {
                    hash ^= _unknownFields.GetHashCode();
                }
                return hash;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override string ToString() {
                return pb::JsonFormatter.ToDiagnosticString(this);
            }

            /// <summary>
            /// An explicit false is still written, because the test is for null. Only an unset flag
            /// is left out.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void WriteTo(pb::CodedOutputStream output) {
                if (checkEdgesForCollision_ != null) {
                    _single_checkEdgesForCollision_codec.WriteTagAndValue(output, CheckEdgesForCollision);
                }
                if (collisionCheckRobotRadius_ != null) {
                    _single_collisionCheckRobotRadius_codec.WriteTagAndValue(output, CollisionCheckRobotRadius);
                }
                if (collisionCheckHeightVariation_ != null) {
                    _single_collisionCheckHeightVariation_codec.WriteTagAndValue(output, CollisionCheckHeightVariation);
                }
                if (_unknownFields != null) {
                    _unknownFields.WriteTo(output);
                }
            }

            /// <summary>
            /// Example: CheckEdgesForCollision = true and CollisionCheckRobotRadius = 0.3 give (1 +
            /// 1 + 2) + (1 + 1 + 9) = 15 bytes.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public int CalculateSize() {
                int size = 0;
                if (checkEdgesForCollision_ != null) {
                    size += _single_checkEdgesForCollision_codec.CalculateSizeWithTag(CheckEdgesForCollision);
                }
                if (collisionCheckRobotRadius_ != null) {
                    size += _single_collisionCheckRobotRadius_codec.CalculateSizeWithTag(CollisionCheckRobotRadius);
                }
                if (collisionCheckHeightVariation_ != null) {
                    size += _single_collisionCheckHeightVariation_codec.CalculateSizeWithTag(CollisionCheckHeightVariation);
                }
                if (_unknownFields != null) {
                    size += _unknownFields.CalculateSize();
                }
                return size;
            }

            /// <summary>
            /// For the flag, the nonzero test becomes != false. Other's true always wins, and
            /// other's false applies only when ours is unset. Trace: ours true with other false
            /// stays true; ours unset with other false becomes false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void MergeFrom(CollisionCheckingParams other) {
                if (other == null) {
                    return;
                }
                if (other.checkEdgesForCollision_ != null) {
                    if (checkEdgesForCollision_ == null || other.CheckEdgesForCollision != false) {
                        CheckEdgesForCollision = other.CheckEdgesForCollision;
                    }
                }
                if (other.collisionCheckRobotRadius_ != null) {
                    if (collisionCheckRobotRadius_ == null || other.CollisionCheckRobotRadius != 0D) {
                        CollisionCheckRobotRadius = other.CollisionCheckRobotRadius;
                    }
                }
                if (other.collisionCheckHeightVariation_ != null) {
                    if (collisionCheckHeightVariation_ == null || other.CollisionCheckHeightVariation != 0D) {
                        CollisionCheckHeightVariation = other.CollisionCheckHeightVariation;
                    }
                }
                _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
            }

            /// <summary>
            /// Parses the three wrappers with the rule above. In one stream,
            /// check_edges_for_collision true followed by false leaves true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void MergeFrom(pb::CodedInputStream input) {
                uint tag;
                while ((tag = input.ReadTag()) != 0) {
                    switch(tag) {
                        default:
                            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                            break;
                        case 10: {
                            bool? value = _single_checkEdgesForCollision_codec.Read(input);
                            if (checkEdgesForCollision_ == null || value != false) {
                                CheckEdgesForCollision = value;
                            }
                            break;
                        }
                        case 18: {
                            double? value = _single_collisionCheckRobotRadius_codec.Read(input);
                            if (collisionCheckRobotRadius_ == null || value != 0D) {
                                CollisionCheckRobotRadius = value;
                            }
                            break;
                        }
                        case 26: {
                            double? value = _single_collisionCheckHeightVariation_codec.Read(input);
                            if (collisionCheckHeightVariation_ == null || value != 0D) {
                                CollisionCheckHeightVariation = value;
                            }
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Top-level parameter block that mixes three encodings. Fields 1 and 4 are bool wrappers
        /// with presence, fields 2, 3, 5 and 6 are embedded messages, and field 7 is a plain double
        /// with no presence. Each style keeps its own rules for copying, merging and writing.
        /// </summary>
        public sealed class Params : pb::IMessage<Params>
        {
            private static readonly pb::MessageParser<Params> _parser = new pb::MessageParser<Params>(() => new Params());
            private pb::UnknownFieldSet _unknownFields;

            /// <summary>Field number for the "do_odometry_loop_closure" field.</summary>
            public const int DoOdometryLoopClosureFieldNumber = 1;
            /// <summary>
            /// Tag 10 is field 1 as a bool wrapper, so DoOdometryLoopClosure can be unset, false or
            /// true.
            /// </summary>
            private static readonly pb::FieldCodec<bool?> _single_doOdometryLoopClosure_codec = pb::FieldCodec.ForStructWrapper<bool>(10);
            private bool? doOdometryLoopClosure_;

            /// <summary>Field number for the "odometry_loop_closure_params" field.</summary>
            public const int OdometryLoopClosureParamsFieldNumber = 2;
            /// <summary>
            /// Embedded message for field 2. Null means absent, and nothing is written for it.
            /// </summary>
            private global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.OdometryLoopClosureParams odometryLoopClosureParams_;

            /// <summary>Field number for the "icp_params" field.</summary>
            public const int IcpParamsFieldNumber = 3;
            private global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.ICPParams icpParams_;

            /// <summary>Field number for the "do_fiducial_loop_closure" field.</summary>
            public const int DoFiducialLoopClosureFieldNumber = 4;
            /// <summary>
            /// Tag 34 = (4 &lt;&lt; 3) | 2, meaning field 4, the second bool wrapper.
            /// </summary>
            private static readonly pb::FieldCodec<bool?> _single_doFiducialLoopClosure_codec = pb::FieldCodec.ForStructWrapper<bool>(34);
            private bool? doFiducialLoopClosure_;

            /// <summary>Field number for the "fiducial_loop_closure_params" field.</summary>
            public const int FiducialLoopClosureParamsFieldNumber = 5;
            private global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.FiducialLoopClosureParams fiducialLoopClosureParams_;

            /// <summary>Field number for the "collision_check_params" field.</summary>
            public const int CollisionCheckParamsFieldNumber = 6;
            private global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.CollisionCheckingParams collisionCheckParams_;

            /// <summary>Field number for the "timeout_seconds" field.</summary>
            public const int TimeoutSecondsFieldNumber = 7;
            /// <summary>
            /// Plain double for field 7. Zero and unset are one state, and only a nonzero value is
            /// written.
            /// </summary>
            private double timeoutSeconds_;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pb::MessageParser<Params> Parser {
                get { return _parser; }
            }

            /// <summary>
            /// Provides access to the serialization schema for this message.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pbr::MessageDescriptor Descriptor {
                // NestedTypes[4], the last nested type.
                get { return global::Elraria.Api.GraphNav.ProcessTopologyRequest.Descriptor.NestedTypes[4]; }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            pbr::MessageDescriptor pb::IMessage.Descriptor {
                get { return Descriptor; }
            }

            /// <summary>
            /// Generic constructor designed to be called by the static parser only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public Params() {
            }

            /// <summary>
            /// Clones the four embedded messages when present, so the copy shares none of them. The
            /// two bool? flags and the timeout are values and are assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public Params(Params other) : this() {
                DoOdometryLoopClosure = other.DoOdometryLoopClosure;
                // Each embedded message is cloned only when present. Absent ones stay null, so
                // they stay off the wire.
                odometryLoopClosureParams_ = other.odometryLoopClosureParams_ != null ? other.odometryLoopClosureParams_.Clone() : null;
                icpParams_ = other.icpParams_ != null ? other.icpParams_.Clone() : null;
                DoFiducialLoopClosure = other.DoFiducialLoopClosure;
                fiducialLoopClosureParams_ = other.fiducialLoopClosureParams_ != null ? other.fiducialLoopClosureParams_.Clone() : null;
                collisionCheckParams_ = other.collisionCheckParams_ != null ? other.collisionCheckParams_.Clone() : null;
                timeoutSeconds_ = other.timeoutSeconds_;
                _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public Params Clone() {
                // Deep copy of the block. The four nested types hold only values and unknown
                // fields, so their Clone calls complete the copy.
                return new Params(this);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool? DoOdometryLoopClosure {
                get { return doOdometryLoopClosure_; }
                set {
                    doOdometryLoopClosure_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.OdometryLoopClosureParams OdometryLoopClosureParams {
                get {
                    return odometryLoopClosureParams_;
                }
                set {
                    // Stores the reference as given, so a caller that assigns a shared instance
                    // sees its later edits here. Null removes field 2.
                    odometryLoopClosureParams_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.ICPParams IcpParams {
                get {
                    return icpParams_;
                }
                set {
                    icpParams_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool? DoFiducialLoopClosure {
                get { return doFiducialLoopClosure_; }
                set {
                    doFiducialLoopClosure_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.FiducialLoopClosureParams FiducialLoopClosureParams {
                get {
                    return fiducialLoopClosureParams_;
                }
                set {
                    fiducialLoopClosureParams_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.CollisionCheckingParams CollisionCheckParams {
                get {
                    return collisionCheckParams_;
                }
                set {
                    collisionCheckParams_ = value;
                }
            }

            /// <summary>
            /// No range check is made. Negative or NaN timeouts are stored and, when not 0,
            /// written.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double TimeoutSeconds {
                get { return timeoutSeconds_; }
                set {
                    timeoutSeconds_ = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override bool Equals(object other) {
                return Equals(other as Params);
            }

            /// <summary>
            /// Compares the flags by lifted comparison and the embedded messages through
            /// object.Equals and their own Equals. The timeout is compared by bit pattern via
            /// BitwiseDoubleEqualityComparer, then the unknown fields. The method stops at the
            /// first difference.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool Equals(Params other) {
                if (ReferenceEquals(other, null)) {
                    return false;
                }
                if (ReferenceEquals(other, this)) {
                    return true;
                }
                if (DoOdometryLoopClosure != other.DoOdometryLoopClosure) return false;
                if (!object.Equals(OdometryLoopClosureParams, other.OdometryLoopClosureParams)) return false;
                if (!object.Equals(IcpParams, other.IcpParams)) return false;
                if (DoFiducialLoopClosure != other.DoFiducialLoopClosure) return false;
                if (!object.Equals(FiducialLoopClosureParams, other.FiducialLoopClosureParams)) return false;
                if (!object.Equals(CollisionCheckParams, other.CollisionCheckParams)) return false;
                if (!Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(TimeoutSeconds, other.TimeoutSeconds)) return false;
                return Equals(_unknownFields, other._unknownFields);
            }

            /// <summary>
            /// Folds in each present field, and the timeout only when it is not 0. Example: a
            /// Params with only DoFiducialLoopClosure = true hashes to 1 ^ 1 = 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override int GetHashCode() {
                int hash = 1;
                if (doOdometryLoopClosure_ != null) hash ^= DoOdometryLoopClosure.GetHashCode();
                if (odometryLoopClosureParams_ != null) hash ^= OdometryLoopClosureParams.GetHashCode();
                if (icpParams_ != null) hash ^= IcpParams.GetHashCode();
                if (doFiducialLoopClosure_ != null) hash ^= DoFiducialLoopClosure.GetHashCode();
                if (fiducialLoopClosureParams_ != null) hash ^= FiducialLoopClosureParams.GetHashCode();
                if (collisionCheckParams_ != null) hash ^= CollisionCheckParams.GetHashCode();
                if (TimeoutSeconds != 0D) hash ^= Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(TimeoutSeconds);
                if (_unknownFields != null) {
                    hash ^= _unknownFields.GetHashCode();
                }
                return hash;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override string ToString() {
                return pb::JsonFormatter.ToDiagnosticString(this);
            }

            /// <summary>
            /// Writes fields 1 to 7 in order. The wrapper codecs write their own tags, and the
            /// embedded messages use raw tags 18, 26, 42 and 50, that is (n &lt;&lt; 3) | 2 for n =
            /// 2, 3, 5 and 6. The timeout follows, then the unknown fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void WriteTo(pb::CodedOutputStream output) {
                if (doOdometryLoopClosure_ != null) {
                    _single_doOdometryLoopClosure_codec.WriteTagAndValue(output, DoOdometryLoopClosure);
                }
                if (odometryLoopClosureParams_ != null) {
                    output.WriteRawTag(18);
                    output.WriteMessage(OdometryLoopClosureParams);
                }
                if (icpParams_ != null) {
                    output.WriteRawTag(26);
                    output.WriteMessage(IcpParams);
                }
                if (doFiducialLoopClosure_ != null) {
                    _single_doFiducialLoopClosure_codec.WriteTagAndValue(output, DoFiducialLoopClosure);
                }
                if (fiducialLoopClosureParams_ != null) {
                    output.WriteRawTag(42);
                    output.WriteMessage(FiducialLoopClosureParams);
                }
                if (collisionCheckParams_ != null) {
                    output.WriteRawTag(50);
                    output.WriteMessage(CollisionCheckParams);
                }
                if (TimeoutSeconds != 0D) {
                    // 57 = (7 << 3) | 1. Wire type 1 is a fixed 64-bit value, so WriteDouble emits
                    // exactly eight bytes regardless of the value.
                    output.WriteRawTag(57);
                    output.WriteDouble(TimeoutSeconds);
                }
                if (_unknownFields != null) {
                    _unknownFields.WriteTo(output);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public int CalculateSize() {
                int size = 0;
                if (doOdometryLoopClosure_ != null) {
                    size += _single_doOdometryLoopClosure_codec.CalculateSizeWithTag(DoOdometryLoopClosure);
                }
                if (odometryLoopClosureParams_ != null) {
                    size += 1 + pb::CodedOutputStream.ComputeMessageSize(OdometryLoopClosureParams);
                }
                if (icpParams_ != null) {
                    size += 1 + pb::CodedOutputStream.ComputeMessageSize(IcpParams);
                }
                if (doFiducialLoopClosure_ != null) {
                    size += _single_doFiducialLoopClosure_codec.CalculateSizeWithTag(DoFiducialLoopClosure);
                }
                if (fiducialLoopClosureParams_ != null) {
                    size += 1 + pb::CodedOutputStream.ComputeMessageSize(FiducialLoopClosureParams);
                }
                if (collisionCheckParams_ != null) {
                    size += 1 + pb::CodedOutputStream.ComputeMessageSize(CollisionCheckParams);
                }
                if (TimeoutSeconds != 0D) {
                    // One tag byte plus eight fixed bytes, matching WriteDouble in WriteTo.
                    size += 1 + 8;
                }
                if (_unknownFields != null) {
                    size += _unknownFields.CalculateSize();
                }
                return size;
            }

            /// <summary>
            /// Flags follow the != false rule of the wrappers, and embedded messages merge
            /// recursively into ours. The timeout is copied only when other's is nonzero. Trace: if
            /// ours has OdometryLoopClosureParams with MaxLoopClosurePathLength 40 and other's
            /// carries only MinLoopClosurePathLength 2, ours ends with both values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void MergeFrom(Params other) {
                if (other == null) {
                    return;
                }
                if (other.doOdometryLoopClosure_ != null) {
                    if (doOdometryLoopClosure_ == null || other.DoOdometryLoopClosure != false) {
                        DoOdometryLoopClosure = other.DoOdometryLoopClosure;
                    }
                }
                if (other.odometryLoopClosureParams_ != null) {
                    // An empty nested message is created before merging, so ours never aliases
                    // other's instance.
                    if (odometryLoopClosureParams_ == null) {
                        OdometryLoopClosureParams = new global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.OdometryLoopClosureParams();
                    }
                    OdometryLoopClosureParams.MergeFrom(other.OdometryLoopClosureParams);
                }
                if (other.icpParams_ != null) {
                    if (icpParams_ == null) {
                        IcpParams = new global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.ICPParams();
                    }
                    IcpParams.MergeFrom(other.IcpParams);
                }
                if (other.doFiducialLoopClosure_ != null) {
                    if (doFiducialLoopClosure_ == null || other.DoFiducialLoopClosure != false) {
                        DoFiducialLoopClosure = other.DoFiducialLoopClosure;
                    }
                }
                if (other.fiducialLoopClosureParams_ != null) {
                    if (fiducialLoopClosureParams_ == null) {
                        FiducialLoopClosureParams = new global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.FiducialLoopClosureParams();
                    }
                    FiducialLoopClosureParams.MergeFrom(other.FiducialLoopClosureParams);
                }
                if (other.collisionCheckParams_ != null) {
                    if (collisionCheckParams_ == null) {
                        CollisionCheckParams = new global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.CollisionCheckingParams();
                    }
                    CollisionCheckParams.MergeFrom(other.CollisionCheckParams);
                }
                // A timeout of 0 in other cannot be told apart from unset and is skipped. A merge
                // therefore cannot clear a timeout that is already set.
                if (other.TimeoutSeconds != 0D) {
                    TimeoutSeconds = other.TimeoutSeconds;
                }
                _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
            }

            /// <summary>
            /// Embedded messages that appear again merge into the existing instance. The two
            /// wrapper flags use the != false rule, and the plain timeout takes whatever value is
            /// read last.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void MergeFrom(pb::CodedInputStream input) {
                uint tag;
                while ((tag = input.ReadTag()) != 0) {
                    switch(tag) {
                        default:
                            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                            break;
                        case 10: {
                            // The codec reads the bool wrapper. A false read first sets the flag,
                            // while a false read after true is ignored.
                            bool? value = _single_doOdometryLoopClosure_codec.Read(input);
                            if (doOdometryLoopClosure_ == null || value != false) {
                                DoOdometryLoopClosure = value;
                            }
                            break;
                        }
                        case 18: {
                            // Creates the odometry block the first time tag 18 appears, and later
                            // chunks merge into it.
                            if (odometryLoopClosureParams_ == null) {
                                OdometryLoopClosureParams = new global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.OdometryLoopClosureParams();
                            }
                            input.ReadMessage(OdometryLoopClosureParams);
                            break;
                        }
                        case 26: {
                            if (icpParams_ == null) {
                                IcpParams = new global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.ICPParams();
                            }
                            input.ReadMessage(IcpParams);
                            break;
                        }
                        case 34: {
                            bool? value = _single_doFiducialLoopClosure_codec.Read(input);
                            if (doFiducialLoopClosure_ == null || value != false) {
                                DoFiducialLoopClosure = value;
                            }
                            break;
                        }
                        case 42: {
                            if (fiducialLoopClosureParams_ == null) {
                                FiducialLoopClosureParams = new global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.FiducialLoopClosureParams();
                            }
                            input.ReadMessage(FiducialLoopClosureParams);
                            break;
                        }
                        case 50: {
                            if (collisionCheckParams_ == null) {
                                CollisionCheckParams = new global::Elraria.Api.GraphNav.ProcessTopologyRequest.Types.CollisionCheckingParams();
                            }
                            input.ReadMessage(CollisionCheckParams);
                            break;
                        }
                        case 57: {
                            // ReadDouble consumes eight bytes. The assignment is unconditional, so
                            // a later 0.0 on the wire does overwrite an earlier timeout here,
                            // unlike in MergeFrom(Params).
                            TimeoutSeconds = input.ReadDouble();
                            break;
                        }
                    }
                }
            }

        }

    }
    #endregion

}
#endregion Messages

}
#endregion Designer generated code
