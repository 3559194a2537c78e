/*
 * Three protobuf message classes for the GraphNav API: a request for localization state, the
 * status of a remote point cloud service, and a lost-detector flag. Each class works the same way:
 * callers set fields through properties, and WriteTo and CalculateSize emit only fields that
 * differ from their default. MergeFrom(CodedInputStream) reads tags back into the same fields, and
 * any tag it does not recognise is kept in _unknownFields, so WriteTo emits it again after a
 * parse. The static Parser and Descriptor connect each class to the protobuf library's parsing and
 * reflection, and Clone, Equals and GetHashCode cover every field, unknown fields included.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace Elraria.Api.GraphNav
{
    /// <summary>
    /// Request message with an optional RequestHeader, a waypoint id string and six boolean flags.
    /// Fields that are unset or default are left off the wire, so an all-false request with no
    /// header and an empty id serializes to zero bytes.
    /// </summary>
    public sealed class GetLocalizationStateRequest : IMessage<GetLocalizationStateRequest>, IEquatable<GetLocalizationStateRequest>, IDeepCloneable<GetLocalizationStateRequest>
    {
        /// <summary>
        /// Shared parser whose factory builds an empty instance for each parse, for example
        /// Parser.ParseFrom(bytes).
        /// </summary>
        private static readonly MessageParser<GetLocalizationStateRequest> _parser = new MessageParser<GetLocalizationStateRequest>(() => new GetLocalizationStateRequest());
        /// <summary>
        /// Holds fields read from input that match none of the known tags; stays null until the
        /// first such field arrives.
        /// </summary>
        private UnknownFieldSet _unknownFields;

        public const int HeaderFieldNumber = 1;
        /// <summary>
        /// May be null, meaning the header field is absent; WriteTo, CalculateSize and GetHashCode
        /// all skip it in that case.
        /// </summary>
        private RequestHeader header_;
        /// <summary>
        /// Field number 8 is declared out of numeric order here, but WriteTo still emits it last,
        /// after fields 1 to 7.
        /// </summary>
        public const int WaypointIdFieldNumber = 8;
        /// <summary>
        /// Starts as the empty string rather than null, so the Length checks elsewhere never see
        /// null.
        /// </summary>
        private string waypointId_ = "";
        public const int RequestLivePointCloudFieldNumber = 2;
        private bool requestLivePointCloud_;
        public const int RequestLiveImagesFieldNumber = 3;
        private bool requestLiveImages_;
        public const int RequestLiveTerrainMapsFieldNumber = 4;
        private bool requestLiveTerrainMaps_;
        public const int RequestLiveWorldObjectsFieldNumber = 5;
        private bool requestLiveWorldObjects_;
        public const int RequestLiveRobotStateFieldNumber = 6;
        private bool requestLiveRobotState_;
        public const int CompressLivePointCloudFieldNumber = 7;
        private bool compressLivePointCloud_;

        [DebuggerNonUserCode]
        public static MessageParser<GetLocalizationStateRequest> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Picks this message's descriptor by its position in the GraphNav file descriptor's
            // MessageTypes list.
            get { return GraphNavReflection.Descriptor.MessageTypes[13]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public GetLocalizationStateRequest()
        {
        }

        [DebuggerNonUserCode]
        public GetLocalizationStateRequest(GetLocalizationStateRequest other) : this()
        {
            // Deep-copies the header so that changing the clone's header leaves the source
            // untouched; strings and bools are immutable or value types and can be assigned
            // directly.
            header_ = other.header_ != null ? other.header_.Clone() : null;
            waypointId_ = other.waypointId_;
            requestLivePointCloud_ = other.requestLivePointCloud_;
            requestLiveImages_ = other.requestLiveImages_;
            requestLiveTerrainMaps_ = other.requestLiveTerrainMaps_;
            requestLiveWorldObjects_ = other.requestLiveWorldObjects_;
            requestLiveRobotState_ = other.requestLiveRobotState_;
            compressLivePointCloud_ = other.compressLivePointCloud_;
            // Copies unknown fields too, so a clone serializes to the same bytes as its source.
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public GetLocalizationStateRequest Clone()
        {
            return new GetLocalizationStateRequest(this);
        }

        [DebuggerNonUserCode]
        public RequestHeader Header
        {
            get { return header_; }
            set { header_ = value; }
        }

        [DebuggerNonUserCode]
        public string WaypointId
        {
            get { return waypointId_; }
            // Null is rejected here (CheckNotNull throws ArgumentNullException); clear the field
            // with an empty string instead. The Header setter, by contrast, accepts null.
            set { waypointId_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        public bool RequestLivePointCloud
        {
            get { return requestLivePointCloud_; }
            set { requestLivePointCloud_ = value; }
        }

        [DebuggerNonUserCode]
        public bool RequestLiveImages
        {
            get { return requestLiveImages_; }
            set { requestLiveImages_ = value; }
        }

        [DebuggerNonUserCode]
        public bool RequestLiveTerrainMaps
        {
            get { return requestLiveTerrainMaps_; }
            set { requestLiveTerrainMaps_ = value; }
        }

        [DebuggerNonUserCode]
        public bool RequestLiveWorldObjects
        {
            get { return requestLiveWorldObjects_; }
            set { requestLiveWorldObjects_ = value; }
        }

        [DebuggerNonUserCode]
        public bool RequestLiveRobotState
        {
            get { return requestLiveRobotState_; }
            set { requestLiveRobotState_ = value; }
        }

        [DebuggerNonUserCode]
        public bool CompressLivePointCloud
        {
            get { return compressLivePointCloud_; }
            set { compressLivePointCloud_ = value; }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as GetLocalizationStateRequest);
        }

        [DebuggerNonUserCode]
        public bool Equals(GetLocalizationStateRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // object.Equals treats two null headers as equal and compares non-null headers by
            // value through RequestHeader.Equals.
            if (!object.Equals(Header, other.Header)) return false;
            if (WaypointId != other.WaypointId) return false;
            if (RequestLivePointCloud != other.RequestLivePointCloud) return false;
            if (RequestLiveImages != other.RequestLiveImages) return false;
            if (RequestLiveTerrainMaps != other.RequestLiveTerrainMaps) return false;
            if (RequestLiveWorldObjects != other.RequestLiveWorldObjects) return false;
            if (RequestLiveRobotState != other.RequestLiveRobotState) return false;
            if (CompressLivePointCloud != other.CompressLivePointCloud) return false;
            // Unknown fields take part in equality, so two requests with the same known fields but
            // different leftover tags are not equal.
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // Each non-default field XORs its hash into the result, so default fields leave the
            // hash unchanged, matching Equals, which treats them as equal.
            int hash = 1;
            if (header_ != null) hash ^= Header.GetHashCode();
            if (WaypointId.Length != 0) hash ^= WaypointId.GetHashCode();
            if (RequestLivePointCloud) hash ^= RequestLivePointCloud.GetHashCode();
            if (RequestLiveImages) hash ^= RequestLiveImages.GetHashCode();
            if (RequestLiveTerrainMaps) hash ^= RequestLiveTerrainMaps.GetHashCode();
            if (RequestLiveWorldObjects) hash ^= RequestLiveWorldObjects.GetHashCode();
            if (RequestLiveRobotState) hash ^= RequestLiveRobotState.GetHashCode();
            if (CompressLivePointCloud) hash ^= CompressLivePointCloud.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // A header is written only when one is set; an empty RequestHeader that is present is
            // still written as a zero-length message.
            if (header_ != null)
            {
                // Tag 10 is field 1 with wire type 2 (length-delimited): 1 shifted left by 3 is 8,
                // plus 2 gives 10.
                output.WriteRawTag(10);
                output.WriteMessage(Header);
            }
            if (RequestLivePointCloud)
            {
                // Tag 16 is field 2 as a varint (2 × 8 + 0); tags 24, 32, 40, 48 and 56 below
                // follow the same pattern for fields 3 to 7.
                output.WriteRawTag(16);
                output.WriteBool(RequestLivePointCloud);
            }
            if (RequestLiveImages)
            {
                output.WriteRawTag(24);
                output.WriteBool(RequestLiveImages);
            }
            if (RequestLiveTerrainMaps)
            {
                output.WriteRawTag(32);
                output.WriteBool(RequestLiveTerrainMaps);
            }
            if (RequestLiveWorldObjects)
            {
                output.WriteRawTag(40);
                output.WriteBool(RequestLiveWorldObjects);
            }
            if (RequestLiveRobotState)
            {
                output.WriteRawTag(48);
                output.WriteBool(RequestLiveRobotState);
            }
            if (CompressLivePointCloud)
            {
                output.WriteRawTag(56);
                output.WriteBool(CompressLivePointCloud);
            }
            // The waypoint id is written after the booleans so the output stays in ascending
            // field-number order.
            if (WaypointId.Length != 0)
            {
                // Tag 66 is field 8, length-delimited: 8 × 8 + 2 = 66.
                output.WriteRawTag(66);
                output.WriteString(WaypointId);
            }
            // Unknown fields are appended last, which is how tags from a newer schema pass through
            // this code unchanged.
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            // Must mirror the conditions in WriteTo exactly; any mismatch makes the computed size
            // disagree with the bytes actually written.
            if (header_ != null)
            {
                // One byte for tag 10, plus the length prefix and body that ComputeMessageSize
                // returns.
                size += 1 + CodedOutputStream.ComputeMessageSize(Header);
            }
            if (WaypointId.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(WaypointId);
            }
            if (RequestLivePointCloud)
            {
                // Each set boolean costs one tag byte plus one varint byte; a false flag is not
                // written and costs nothing.
                size += 1 + 1;
            }
            if (RequestLiveImages)
            {
                size += 1 + 1;
            }
            if (RequestLiveTerrainMaps)
            {
                size += 1 + 1;
            }
            if (RequestLiveWorldObjects)
            {
                size += 1 + 1;
            }
            if (RequestLiveRobotState)
            {
                size += 1 + 1;
            }
            if (CompressLivePointCloud)
            {
                size += 1 + 1;
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(GetLocalizationStateRequest other)
        {
            // Merging from null is a no-op rather than an error.
            if (other == null)
            {
                return;
            }
            // The header is merged field by field into any existing header, not replaced, so
            // values already set here survive unless the other header overrides them.
            if (other.header_ != null)
            {
                if (header_ == null)
                {
                    Header = new RequestHeader();
                }
                Header.MergeFrom(other.Header);
            }
            // Only non-empty strings overwrite, so merging a message with an empty waypoint id
            // never clears this one's.
            if (other.WaypointId.Length != 0)
            {
                WaypointId = other.WaypointId;
            }
            // A false flag in other never clears a true flag here, because false is the default
            // and counts as unset.
            if (other.RequestLivePointCloud)
            {
                RequestLivePointCloud = other.RequestLivePointCloud;
            }
            if (other.RequestLiveImages)
            {
                RequestLiveImages = other.RequestLiveImages;
            }
            if (other.RequestLiveTerrainMaps)
            {
                RequestLiveTerrainMaps = other.RequestLiveTerrainMaps;
            }
            if (other.RequestLiveWorldObjects)
            {
                RequestLiveWorldObjects = other.RequestLiveWorldObjects;
            }
            if (other.RequestLiveRobotState)
            {
                RequestLiveRobotState = other.RequestLiveRobotState;
            }
            if (other.CompressLivePointCloud)
            {
                CompressLivePointCloud = other.CompressLivePointCloud;
            }
            // Combines both unknown-field sets; this stays null only if both are null.
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop; each pass consumes
            // one field.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Any unrecognised tag, including a known field number with an unexpected wire
                    // type, is stored in _unknownFields instead of being dropped.
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    // When the header appears more than once in the input, later occurrences merge
                    // into the same RequestHeader instead of replacing it.
                    case 10:
                        if (header_ == null)
                        {
                            Header = new RequestHeader();
                        }
                        input.ReadMessage(Header);
                        break;
                    // A repeated scalar tag simply overwrites the earlier value, so the last
                    // occurrence wins.
                    case 16:
                        RequestLivePointCloud = input.ReadBool();
                        break;
                    case 24:
                        RequestLiveImages = input.ReadBool();
                        break;
                    case 32:
                        RequestLiveTerrainMaps = input.ReadBool();
                        break;
                    case 40:
                        RequestLiveWorldObjects = input.ReadBool();
                        break;
                    case 48:
                        RequestLiveRobotState = input.ReadBool();
                        break;
                    case 56:
                        CompressLivePointCloud = input.ReadBool();
                        break;
                    // Goes through the property, so the value is checked for null before it is
                    // stored.
                    case 66:
                        WaypointId = input.ReadString();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Message reporting on a named remote point cloud service through two independent booleans; an
    /// empty name with both flags false serializes to nothing.
    /// </summary>
    public sealed class RemotePointCloudStatus : IMessage<RemotePointCloudStatus>, IEquatable<RemotePointCloudStatus>, IDeepCloneable<RemotePointCloudStatus>
    {
        private static readonly MessageParser<RemotePointCloudStatus> _parser = new MessageParser<RemotePointCloudStatus>(() => new RemotePointCloudStatus());
        private UnknownFieldSet _unknownFields;

        public const int ServiceNameFieldNumber = 1;
        private string serviceName_ = "";
        public const int ExistsInDirectoryFieldNumber = 2;
        private bool existsInDirectory_;
        public const int HasDataFieldNumber = 3;
        private bool hasData_;

        [DebuggerNonUserCode]
        public static MessageParser<RemotePointCloudStatus> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Selects this message's descriptor by position, the entry after the localization
            // request's.
            get { return GraphNavReflection.Descriptor.MessageTypes[14]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public RemotePointCloudStatus()
        {
        }

        [DebuggerNonUserCode]
        public RemotePointCloudStatus(RemotePointCloudStatus other) : this()
        {
            // All three known fields are immutable or value types, so a field-by-field copy makes
            // a full clone.
            serviceName_ = other.serviceName_;
            existsInDirectory_ = other.existsInDirectory_;
            hasData_ = other.hasData_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public RemotePointCloudStatus Clone()
        {
            return new RemotePointCloudStatus(this);
        }

        [DebuggerNonUserCode]
        public string ServiceName
        {
            get { return serviceName_; }
            // Like WaypointId, null is rejected and the empty string stands for absent.
            set { serviceName_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        public bool ExistsInDirectory
        {
            get { return existsInDirectory_; }
            set { existsInDirectory_ = value; }
        }

        [DebuggerNonUserCode]
        public bool HasData
        {
            get { return hasData_; }
            set { hasData_ = value; }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as RemotePointCloudStatus);
        }

        [DebuggerNonUserCode]
        public bool Equals(RemotePointCloudStatus other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // String comparison is ordinal and case-sensitive.
            if (ServiceName != other.ServiceName) return false;
            if (ExistsInDirectory != other.ExistsInDirectory) return false;
            if (HasData != other.HasData) return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // An empty name adds nothing, so a default instance hashes to 1 when it has no unknown
            // fields.
            if (ServiceName.Length != 0) hash ^= ServiceName.GetHashCode();
            if (ExistsInDirectory) hash ^= ExistsInDirectory.GetHashCode();
            if (HasData) hash ^= HasData.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // Fields are emitted in field-number order 1, 2, 3 and skipped when they are default.
            if (ServiceName.Length != 0)
            {
                // Tag 10 marks field 1 as length-delimited; the string is written as a length
                // followed by its UTF-8 bytes.
                output.WriteRawTag(10);
                output.WriteString(ServiceName);
            }
            if (ExistsInDirectory)
            {
                output.WriteRawTag(16);
                output.WriteBool(ExistsInDirectory);
            }
            if (HasData)
            {
                output.WriteRawTag(24);
                output.WriteBool(HasData);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (ServiceName.Length != 0)
            {
                // One tag byte plus the length prefix and UTF-8 byte count that ComputeStringSize
                // returns.
                size += 1 + CodedOutputStream.ComputeStringSize(ServiceName);
            }
            if (ExistsInDirectory)
            {
                size += 1 + 1;
            }
            if (HasData)
            {
                size += 1 + 1;
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(RemotePointCloudStatus other)
        {
            if (other == null)
            {
                return;
            }
            // Merge follows the same rule as the request: only non-default values in other
            // overwrite this instance.
            if (other.ServiceName.Length != 0)
            {
                ServiceName = other.ServiceName;
            }
            if (other.ExistsInDirectory)
            {
                ExistsInDirectory = other.ExistsInDirectory;
            }
            if (other.HasData)
            {
                HasData = other.HasData;
            }
            // Unknown fields from both sides are kept.
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // Reads tags until the end of the input; tags 10, 16 and 24 map to fields 1, 2 and 3.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    // Reading a string field again replaces the earlier value, since a singular
                    // field has no merge for scalars.
                    case 10:
                        ServiceName = input.ReadString();
                        break;
                    case 16:
                        ExistsInDirectory = input.ReadBool();
                        break;
                    case 24:
                        HasData = input.ReadBool();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Single-flag message; serialized size is 0 bytes when IsLost is false and 2 bytes when it is
    /// true, not counting unknown fields.
    /// </summary>
    public sealed class LostDetectorState : IMessage<LostDetectorState>, IEquatable<LostDetectorState>, IDeepCloneable<LostDetectorState>
    {
        private static readonly MessageParser<LostDetectorState> _parser = new MessageParser<LostDetectorState>(() => new LostDetectorState());
        private UnknownFieldSet _unknownFields;

        public const int IsLostFieldNumber = 1;
        private bool isLost_;

        [DebuggerNonUserCode]
        public static MessageParser<LostDetectorState> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Selects this message's descriptor by position in the GraphNav MessageTypes list.
            get { return GraphNavReflection.Descriptor.MessageTypes[15]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public LostDetectorState()
        {
        }

        [DebuggerNonUserCode]
        public LostDetectorState(LostDetectorState other) : this()
        {
            // Copies the flag and clones the unknown fields, so the copy is independent of the
            // source.
            isLost_ = other.isLost_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public LostDetectorState Clone()
        {
            return new LostDetectorState(this);
        }

        [DebuggerNonUserCode]
        public bool IsLost
        {
            get { return isLost_; }
            set { isLost_ = value; }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as LostDetectorState);
        }

        [DebuggerNonUserCode]
        public bool Equals(LostDetectorState other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // With one known field, equality reduces to this flag plus the unknown-field sets.
            if (IsLost != other.IsLost) return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // When true, the XOR adds true's hash code; when false, the hash stays 1 unless
            // unknown fields are present.
            if (IsLost) hash ^= IsLost.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // Nothing is written for false, so a parsed empty buffer gives IsLost == false.
            if (IsLost)
            {
                // Tag 8 is field 1 as a varint: 1 × 8 + 0.
                output.WriteRawTag(8);
                output.WriteBool(IsLost);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (IsLost)
            {
                // Worked size: one byte for tag 8 plus one byte for the varint 1 gives 2.
                size += 1 + 1;
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(LostDetectorState other)
        {
            if (other == null)
            {
                return;
            }
            // A false IsLost in other cannot reset a true value here.
            if (other.IsLost)
            {
                IsLost = other.IsLost;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // Consumes tags until the input is exhausted; only tag 8 is recognised and every other
            // field goes into _unknownFields.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    // A later tag 8 in the same input overrides an earlier one.
                    case 8:
                        IsLost = input.ReadBool();
                        break;
                }
            }
        }
    }
}
