/*
 * Defines four Protocol Buffers message types for a data acquisition API: a list of image and data
 * capture requests, an error tied to one data item, an error reported by a named plugin service
 * with an enum code, and a top-level acquire request that nests the list. Each type writes only
 * the fields that are set (non-null messages, non-empty strings, non-zero enums), each preceded by
 * a one-byte tag, and CalculateSize mirrors WriteTo field by field, so the two must change
 * together. Parsing reads tags until ReadTag returns 0, sends known tags to their fields and keeps
 * every other tag in an unknown-field set that WriteTo emits again, so fields this code does not
 * know survive a round trip. Merging from another instance overwrites a scalar only when the
 * source value is non-default, appends repeated entries, and merges nested messages recursively.
 */
using System;
using System.Diagnostics;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using pbwkt = global::Google.Protobuf.WellKnownTypes;

namespace Elraria.Api {

  /// <summary>
  /// Message holding two independent repeated lists of capture requests, one of ImageSourceCapture
  /// and one of DataCapture.
  /// </summary>
  public sealed class AcquisitionRequestList : pb::IMessage<AcquisitionRequestList>, IEquatable<AcquisitionRequestList>, pb::IDeepCloneable<AcquisitionRequestList> {
    /// <summary>
    /// Shared parser whose factory yields an empty list, which MergeFrom(CodedInputStream) then
    /// fills from the input.
    /// </summary>
    private static readonly pb::MessageParser<AcquisitionRequestList> _parser = new pb::MessageParser<AcquisitionRequestList>(() => new AcquisitionRequestList());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in, which is why every method checks
    /// it for null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [DebuggerNonUserCode]
    public static pb::MessageParser<AcquisitionRequestList> Parser { get { return _parser; } }

    [DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // The index must match this type's position in DataAcquisitionReflection's list of message
      // types, or reflection and JSON output would describe the wrong message.
      get { return DataAcquisitionReflection.Descriptor.MessageTypes[9]; }
    }

    [DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [DebuggerNonUserCode]
    public AcquisitionRequestList() {
    }

    [DebuggerNonUserCode]
    public AcquisitionRequestList(AcquisitionRequestList other) : this() {
      // RepeatedField.Clone deep-copies message elements, so editing an entry of the copy leaves
      // the source's entries untouched.
      imageCaptures_ = other.imageCaptures_.Clone();
      dataCaptures_ = other.dataCaptures_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    public AcquisitionRequestList Clone() {
      return new AcquisitionRequestList(this);
    }

    public const int ImageCapturesFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 shifted left by three bits, combined with wire type 2 (length-delimited):
    /// 1 &lt;&lt; 3 | 2 = 10.
    /// </summary>
    private static readonly pb::FieldCodec<ImageSourceCapture> _repeated_imageCaptures_codec
        = pb::FieldCodec.ForMessage(10, ImageSourceCapture.Parser);
    /// <summary>
    /// Readonly and never null, so the list has no setter and needs no null checks; callers add and
    /// remove entries in place.
    /// </summary>
    private readonly pbc::RepeatedField<ImageSourceCapture> imageCaptures_ = new pbc::RepeatedField<ImageSourceCapture>();
    [DebuggerNonUserCode]
    public pbc::RepeatedField<ImageSourceCapture> ImageCaptures {
      get { return imageCaptures_; }
    }

    public const int DataCapturesFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2: 2 &lt;&lt; 3 | 2 = 18.
    /// </summary>
    private static readonly pb::FieldCodec<DataCapture> _repeated_dataCaptures_codec
        = pb::FieldCodec.ForMessage(18, DataCapture.Parser);
    private readonly pbc::RepeatedField<DataCapture> dataCaptures_ = new pbc::RepeatedField<DataCapture>();
    [DebuggerNonUserCode]
    public pbc::RepeatedField<DataCapture> DataCaptures {
      get { return dataCaptures_; }
    }

    [DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as AcquisitionRequestList);
    }

    [DebuggerNonUserCode]
    public bool Equals(AcquisitionRequestList other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares elements pairwise in order, so the same captures in a
      // different order make the lists unequal.
      if (!imageCaptures_.Equals(other.imageCaptures_)) return false;
      if (!dataCaptures_.Equals(other.dataCaptures_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    public override int GetHashCode() {
      // Fields are combined with XOR from a seed of 1, so messages that Equals treats as equal
      // always produce equal hashes.
      int hash = 1;
      hash ^= imageCaptures_.GetHashCode();
      hash ^= dataCaptures_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [DebuggerNonUserCode]
    public override string ToString() {
      // Produces JSON meant for debugging output and not for exchange with other programs.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // Field 1 entries go out first, then field 2, then any unknown fields; each entry carries
      // its own tag and length prefix, and an empty list writes nothing.
      imageCaptures_.WriteTo(output, _repeated_imageCaptures_codec);
      dataCaptures_.WriteTo(output, _repeated_dataCaptures_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      size += imageCaptures_.CalculateSize(_repeated_imageCaptures_codec);
      size += dataCaptures_.CalculateSize(_repeated_dataCaptures_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [DebuggerNonUserCode]
    public void MergeFrom(AcquisitionRequestList other) {
      if (other == null) {
        return;
      }
      // Entries are appended, not replaced: merging a source with 2 image captures into a list
      // holding 1 leaves 3.
      imageCaptures_.Add(other.imageCaptures_);
      dataCaptures_.Add(other.dataCaptures_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current nested message's length, which
      // ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          default:
            // An unrecognized tag, such as one from a newer schema, is stored with its value so
            // WriteTo can emit it unchanged.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Every occurrence of tag 10 appends, so image entries may arrive interleaved with
            // data entries and still collect in one list.
            imageCaptures_.AddEntriesFrom(input, _repeated_imageCaptures_codec);
            break;
          }
          case 18: {
            dataCaptures_.AddEntriesFrom(input, _repeated_dataCaptures_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Error tied to one data item, pairing a DataIdentifier with a text message and an optional Any
  /// payload.
  /// </summary>
  public sealed class DataError : pb::IMessage<DataError>, IEquatable<DataError>, pb::IDeepCloneable<DataError> {
    private static readonly pb::MessageParser<DataError> _parser = new pb::MessageParser<DataError>(() => new DataError());
    private pb::UnknownFieldSet _unknownFields;

    [DebuggerNonUserCode]
    public static pb::MessageParser<DataError> Parser { get { return _parser; } }

    [DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      get { return DataAcquisitionReflection.Descriptor.MessageTypes[10]; }
    }

    [DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [DebuggerNonUserCode]
    public DataError() {
    }

    [DebuggerNonUserCode]
    public DataError(DataError other) : this() {
      // Nested messages are deep-cloned and an unset one stays null; the string can be shared as
      // is because strings are immutable.
      dataId_ = other.dataId_ != null ? other.dataId_.Clone() : null;
      errorMessage_ = other.errorMessage_;
      errorData_ = other.errorData_ != null ? other.errorData_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    public DataError Clone() {
      return new DataError(this);
    }

    public const int DataIdFieldNumber = 1;
    private DataIdentifier dataId_;
    [DebuggerNonUserCode]
    public DataIdentifier DataId {
      get { return dataId_; }
      set {
        dataId_ = value;
      }
    }

    public const int ErrorMessageFieldNumber = 2;
    /// <summary>
    /// Starts as the empty string and can never become null, because the setter passes the value
    /// through CheckNotNull, which throws ArgumentNullException on null.
    /// </summary>
    private string errorMessage_ = "";
    [DebuggerNonUserCode]
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        errorMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ErrorDataFieldNumber = 3;
    /// <summary>
    /// Any wraps a message of arbitrary type together with its type URL; null means no extra error
    /// data was attached.
    /// </summary>
    private pbwkt::Any errorData_;
    [DebuggerNonUserCode]
    public pbwkt::Any ErrorData {
      get { return errorData_; }
      set {
        errorData_ = value;
      }
    }

    [DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as DataError);
    }

    [DebuggerNonUserCode]
    public bool Equals(DataError other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals returns true when both values are null and false when only one is, before it
      // compares the nested messages by value.
      if (!object.Equals(DataId, other.DataId)) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      if (!object.Equals(ErrorData, other.ErrorData)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      if (dataId_ != null) hash ^= DataId.GetHashCode();
      // An empty message adds nothing to the hash, matching WriteTo, which also treats the empty
      // string as absent.
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (errorData_ != null) hash ^= ErrorData.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      if (dataId_ != null) {
        // Tag 10 marks field 1 as length-delimited; WriteMessage then writes the nested size
        // followed by the nested bytes.
        output.WriteRawTag(10);
        output.WriteMessage(DataId);
      }
      // The empty string is the default and is not written, so a message holding "" and one never
      // assigned serialize identically.
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ErrorMessage);
      }
      if (errorData_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(ErrorData);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (dataId_ != null) {
        // The 1 counts the single tag byte; ComputeMessageSize adds the length prefix and the
        // body, so a 5-byte DataIdentifier costs 1 + 1 + 5 = 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DataId);
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (errorData_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ErrorData);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [DebuggerNonUserCode]
    public void MergeFrom(DataError other) {
      if (other == null) {
        return;
      }
      if (other.dataId_ != null) {
        // An empty target is created first so that the source's nested fields merge into it,
        // rather than the whole object being replaced by the source's instance.
        if (dataId_ == null) {
          DataId = new DataIdentifier();
        }
        DataId.MergeFrom(other.DataId);
      }
      if (other.ErrorMessage.Length != 0) {
        // Only a non-empty source string replaces ours, so a merge can never clear ErrorMessage.
        ErrorMessage = other.ErrorMessage;
      }
      if (other.errorData_ != null) {
        if (errorData_ == null) {
          ErrorData = new pbwkt::Any();
        }
        ErrorData.MergeFrom(other.ErrorData);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If field 1 appears twice in the input, the second occurrence merges into the first
            // instead of discarding it.
            if (dataId_ == null) {
              DataId = new DataIdentifier();
            }
            input.ReadMessage(DataId);
            break;
          }
          case 18: {
            // Strings are not merged; a later occurrence of tag 18 simply overwrites the earlier
            // one.
            ErrorMessage = input.ReadString();
            break;
          }
          case 26: {
            if (errorData_ == null) {
              ErrorData = new pbwkt::Any();
            }
            input.ReadMessage(ErrorData);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Error reported by a plugin service, made up of the service's name, a status code and a text
  /// message.
  /// </summary>
  public sealed class PluginServiceError : pb::IMessage<PluginServiceError>, IEquatable<PluginServiceError>, pb::IDeepCloneable<PluginServiceError> {
    private static readonly pb::MessageParser<PluginServiceError> _parser = new pb::MessageParser<PluginServiceError>(() => new PluginServiceError());
    private pb::UnknownFieldSet _unknownFields;

    [DebuggerNonUserCode]
    public static pb::MessageParser<PluginServiceError> Parser { get { return _parser; } }

    [DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      get { return DataAcquisitionReflection.Descriptor.MessageTypes[11]; }
    }

    [DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [DebuggerNonUserCode]
    public PluginServiceError() {
    }

    [DebuggerNonUserCode]
    public PluginServiceError(PluginServiceError other) : this() {
      serviceName_ = other.serviceName_;
      // All three fields are immutable values, so copying the references is enough to make an
      // independent copy.
      error_ = other.error_;
      message_ = other.message_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    public PluginServiceError Clone() {
      return new PluginServiceError(this);
    }

    public const int ServiceNameFieldNumber = 1;
    private string serviceName_ = "";
    [DebuggerNonUserCode]
    public string ServiceName {
      get { return serviceName_; }
      set {
        serviceName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ErrorFieldNumber = 2;
    /// <summary>
    /// StatusUnknown (0) is the default and counts as unset everywhere: it is not written, hashed
    /// or merged.
    /// </summary>
    private PluginServiceError.Types.ErrorCode error_ = PluginServiceError.Types.ErrorCode.StatusUnknown;
    [DebuggerNonUserCode]
    public PluginServiceError.Types.ErrorCode Error {
      get { return error_; }
      set {
        error_ = value;
      }
    }

    public const int MessageFieldNumber = 3;
    private string message_ = "";
    [DebuggerNonUserCode]
    public string Message {
      get { return message_; }
      set {
        message_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as PluginServiceError);
    }

    [DebuggerNonUserCode]
    public bool Equals(PluginServiceError other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ServiceName != other.ServiceName) return false;
      if (Error != other.Error) return false;
      if (Message != other.Message) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      if (ServiceName.Length != 0) hash ^= ServiceName.GetHashCode();
      if (Error != PluginServiceError.Types.ErrorCode.StatusUnknown) hash ^= Error.GetHashCode();
      if (Message.Length != 0) hash ^= Message.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ServiceName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ServiceName);
      }
      if (Error != PluginServiceError.Types.ErrorCode.StatusUnknown) {
        // Tag 16 is field 2 with wire type 0 (varint): 2 << 3 | 0 = 16, and the enum is written as
        // its int value.
        output.WriteRawTag(16);
        output.WriteEnum((int) Error);
      }
      if (Message.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Message);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (ServiceName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ServiceName);
      }
      if (Error != PluginServiceError.Types.ErrorCode.StatusUnknown) {
        // Codes 1 to 3 each fit in one varint byte, so a set code costs 1 + 1 = 2 bytes; code 0
        // costs nothing because it is skipped.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Error);
      }
      if (Message.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Message);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [DebuggerNonUserCode]
    public void MergeFrom(PluginServiceError other) {
      if (other == null) {
        return;
      }
      if (other.ServiceName.Length != 0) {
        ServiceName = other.ServiceName;
      }
      if (other.Error != PluginServiceError.Types.ErrorCode.StatusUnknown) {
        // Because StatusUnknown is skipped, a merge cannot reset Error back to StatusUnknown once
        // another code is set.
        Error = other.Error;
      }
      if (other.Message.Length != 0) {
        Message = other.Message;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            ServiceName = input.ReadString();
            break;
          }
          case 16: {
            // Casting an int to an enum does not validate it, so Error can hold a number outside
            // the four named codes after parsing.
            Error = (PluginServiceError.Types.ErrorCode) input.ReadEnum();
            break;
          }
          case 26: {
            Message = input.ReadString();
            break;
          }
        }
      }
    }

    [DebuggerNonUserCode]
    public static class Types {
      /// <summary>
      /// OriginalName keeps the schema spelling of each value, which JSON formatting and reflection
      /// use in place of the C# member name.
      /// </summary>
      public enum ErrorCode {
        [pbr::OriginalName("STATUS_UNKNOWN")] StatusUnknown = 0,
        [pbr::OriginalName("STATUS_REQUEST_ERROR")] StatusRequestError = 1,
        [pbr::OriginalName("STATUS_GETSTATUS_ERROR")] StatusGetstatusError = 2,
        [pbr::OriginalName("STATUS_INTERNAL_ERROR")] StatusInternalError = 3,
      }
    }
  }

  /// <summary>
  /// Top-level acquire request in which all five fields are optional nested messages: header,
  /// capture action id, metadata, the request list and a minimum timeout.
  /// </summary>
  public sealed class AcquireDataRequest : pb::IMessage<AcquireDataRequest>, IEquatable<AcquireDataRequest>, pb::IDeepCloneable<AcquireDataRequest> {
    private static readonly pb::MessageParser<AcquireDataRequest> _parser = new pb::MessageParser<AcquireDataRequest>(() => new AcquireDataRequest());
    private pb::UnknownFieldSet _unknownFields;

    [DebuggerNonUserCode]
    public static pb::MessageParser<AcquireDataRequest> Parser { get { return _parser; } }

    [DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      get { return DataAcquisitionReflection.Descriptor.MessageTypes[12]; }
    }

    [DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [DebuggerNonUserCode]
    public AcquireDataRequest() {
    }

    [DebuggerNonUserCode]
    public AcquireDataRequest(AcquireDataRequest other) : this() {
      header_ = other.header_ != null ? other.header_.Clone() : null;
      actionId_ = other.actionId_ != null ? other.actionId_.Clone() : null;
      metadata_ = other.metadata_ != null ? other.metadata_.Clone() : null;
      // The nested request list is cloned as well, so its repeated entries are deep-copied along
      // with everything else.
      acquisitionRequests_ = other.acquisitionRequests_ != null ? other.acquisitionRequests_.Clone() : null;
      minTimeout_ = other.minTimeout_ != null ? other.minTimeout_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    public AcquireDataRequest Clone() {
      return new AcquireDataRequest(this);
    }

    public const int HeaderFieldNumber = 1;
    private RequestHeader header_;
    [DebuggerNonUserCode]
    public RequestHeader Header {
      get { return header_; }
      set {
        header_ = value;
      }
    }

    public const int ActionIdFieldNumber = 2;
    private CaptureActionId actionId_;
    [DebuggerNonUserCode]
    public CaptureActionId ActionId {
      get { return actionId_; }
      set {
        actionId_ = value;
      }
    }

    public const int MetadataFieldNumber = 3;
    private Metadata metadata_;
    [DebuggerNonUserCode]
    public Metadata Metadata {
      get { return metadata_; }
      set {
        metadata_ = value;
      }
    }

    public const int AcquisitionRequestsFieldNumber = 4;
    /// <summary>
    /// The whole request list travels as one length-delimited field 4, inside which its two lists
    /// use their own tags 10 and 18.
    /// </summary>
    private AcquisitionRequestList acquisitionRequests_;
    [DebuggerNonUserCode]
    public AcquisitionRequestList AcquisitionRequests {
      get { return acquisitionRequests_; }
      set {
        acquisitionRequests_ = value;
      }
    }

    public const int MinTimeoutFieldNumber = 5;
    /// <summary>
    /// Duration is the protobuf well-known type for a time span; null means no minimum timeout was
    /// given.
    /// </summary>
    private pbwkt::Duration minTimeout_;
    [DebuggerNonUserCode]
    public pbwkt::Duration MinTimeout {
      get { return minTimeout_; }
      set {
        minTimeout_ = value;
      }
    }

    [DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as AcquireDataRequest);
    }

    [DebuggerNonUserCode]
    public bool Equals(AcquireDataRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Header, other.Header)) return false;
      if (!object.Equals(ActionId, other.ActionId)) return false;
      // The this. qualifier picks out the property, because a type shares the name Metadata and
      // the bare name is also used to construct that type.
      if (!object.Equals(this.Metadata, other.Metadata)) return false;
      if (!object.Equals(AcquisitionRequests, other.AcquisitionRequests)) return false;
      if (!object.Equals(MinTimeout, other.MinTimeout)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      if (actionId_ != null) hash ^= ActionId.GetHashCode();
      if (metadata_ != null) hash ^= this.Metadata.GetHashCode();
      if (acquisitionRequests_ != null) hash ^= AcquisitionRequests.GetHashCode();
      if (minTimeout_ != null) hash ^= MinTimeout.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      if (header_ != null) {
        // Fields go out in ascending order 1 to 5, each under tag (n << 3) | 2, which gives 10,
        // 18, 26, 34 and 42.
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (actionId_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(ActionId);
      }
      if (metadata_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(this.Metadata);
      }
      if (acquisitionRequests_ != null) {
        // 34 = 4 << 3 | 2, field 4 length-delimited.
        output.WriteRawTag(34);
        output.WriteMessage(AcquisitionRequests);
      }
      if (minTimeout_ != null) {
        // 42 = 5 << 3 | 2, field 5 length-delimited.
        output.WriteRawTag(42);
        output.WriteMessage(MinTimeout);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (header_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (actionId_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ActionId);
      }
      if (metadata_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(this.Metadata);
      }
      if (acquisitionRequests_ != null) {
        // The nested size comes from AcquisitionRequestList.CalculateSize and so includes both of
        // its lists and its unknown fields.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AcquisitionRequests);
      }
      if (minTimeout_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MinTimeout);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [DebuggerNonUserCode]
    public void MergeFrom(AcquireDataRequest other) {
      if (other == null) {
        return;
      }
      if (other.header_ != null) {
        if (header_ == null) {
          Header = new RequestHeader();
        }
        Header.MergeFrom(other.Header);
      }
      if (other.actionId_ != null) {
        if (actionId_ == null) {
          ActionId = new CaptureActionId();
        }
        ActionId.MergeFrom(other.ActionId);
      }
      if (other.metadata_ != null) {
        if (metadata_ == null) {
          this.Metadata = new Metadata();
        }
        this.Metadata.MergeFrom(other.Metadata);
      }
      if (other.acquisitionRequests_ != null) {
        // Merging goes through AcquisitionRequestList.MergeFrom, which appends entries, so two
        // requests with one image capture each combine into a list of two.
        if (acquisitionRequests_ == null) {
          AcquisitionRequests = new AcquisitionRequestList();
        }
        AcquisitionRequests.MergeFrom(other.AcquisitionRequests);
      }
      if (other.minTimeout_ != null) {
        if (minTimeout_ == null) {
          // Duration is merged like any nested message, so only the non-zero parts of the source's
          // timeout replace ours.
          MinTimeout = new pbwkt::Duration();
        }
        MinTimeout.MergeFrom(other.MinTimeout);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Each known tag reads one nested message; any other tag, including a known field number
      // sent with a different wire type, goes to the unknown-field set.
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (header_ == null) {
              Header = new RequestHeader();
            }
            input.ReadMessage(Header);
            break;
          }
          case 18: {
            if (actionId_ == null) {
              ActionId = new CaptureActionId();
            }
            input.ReadMessage(ActionId);
            break;
          }
          case 26: {
            if (metadata_ == null) {
              this.Metadata = new Metadata();
            }
            input.ReadMessage(this.Metadata);
            break;
          }
          case 34: {
            // A repeated occurrence of field 4 merges into the existing list, so the capture
            // entries of both occurrences are concatenated.
            if (acquisitionRequests_ == null) {
              AcquisitionRequests = new AcquisitionRequestList();
            }
            input.ReadMessage(AcquisitionRequests);
            break;
          }
          case 42: {
            if (minTimeout_ == null) {
              MinTimeout = new pbwkt::Duration();
            }
            input.ReadMessage(MinTimeout);
            break;
          }
        }
      }
    }
  }
}
