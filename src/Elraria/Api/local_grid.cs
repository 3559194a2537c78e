/*
 * Defines two protocol buffer messages that carry a local grid. LocalGridExtent holds a cell size
 * and the cell counts along X and Y. LocalGrid wraps one extent together with a type name, a frame
 * name, an acquisition timestamp, a FrameTreeSnapshot, cell format and encoding enums, a data
 * payload, a list of run counts and a scale and offset for cell values. Each class writes itself
 * with WriteTo, predicts its byte count with CalculateSize, and fills itself from a
 * CodedInputStream with MergeFrom, whose case labels are full wire tags rather than field numbers.
 * Scalar fields left at zero, empty or Unknown are neither written nor hashed, so they read back
 * as defaults.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  #region Messages
  /// <summary>
  /// Message of three fields on the wire, numbered 2, 3 and 4, with no field 1. The values are
  /// independent: nothing here checks that the cell size is positive or that the counts are
  /// non-negative.
  /// </summary>
  public sealed class LocalGridExtent : pb::IMessage<LocalGridExtent>
  {
    /// <summary>
    /// Shared parser that creates each result through this lambda before filling it from the input.
    /// </summary>
    private static readonly pb::MessageParser<LocalGridExtent> _parser = new pb::MessageParser<LocalGridExtent>(() => new LocalGridExtent());
    /// <summary>
    /// Fields read with a tag this class does not recognise are kept here, so they survive a parse
    /// and are written back out by WriteTo. It stays null until the first such field arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LocalGridExtent> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 picks this message's descriptor from the list held by LocalGridReflection, so it
      // has to match that list's order.
      get { return global::Elraria.Api.LocalGridReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LocalGridExtent() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LocalGridExtent(LocalGridExtent other) : this() {
      // Copies the three value fields and takes its own clone of the unknown-field set rather than
      // sharing the other message's set.
      cellSize_ = other.cellSize_;
      numCellsX_ = other.numCellsX_;
      numCellsY_ = other.numCellsY_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LocalGridExtent Clone() {
      return new LocalGridExtent(this);
    }

    /// <summary>Field number for the "cell_size" field.</summary>
    public const int CellSizeFieldNumber = 2;
    private double cellSize_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double CellSize {
      get { return cellSize_; }
      set {
        cellSize_ = value;
      }
    }

    /// <summary>Field number for the "num_cells_x" field.</summary>
    public const int NumCellsXFieldNumber = 3;
    private int numCellsX_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NumCellsX {
      get { return numCellsX_; }
      set {
        numCellsX_ = value;
      }
    }

    /// <summary>Field number for the "num_cells_y" field.</summary>
    public const int NumCellsYFieldNumber = 4;
    private int numCellsY_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NumCellsY {
      get { return numCellsY_; }
      set {
        numCellsY_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LocalGridExtent);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LocalGridExtent other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Doubles are compared by their bit patterns, so two NaN values with identical bits count as
      // equal, while 0.0 and -0.0 do not.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CellSize, other.CellSize)) return false;
      if (NumCellsX != other.NumCellsX) return false;
      if (NumCellsY != other.NumCellsY) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that differ from their default, which matches
      // WriteTo's choice of what to emit. An all-default message with no unknown fields hashes to
      // 1.
      int hash = 1;
      if (CellSize != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CellSize);
      if (NumCellsX != 0) hash ^= NumCellsX.GetHashCode();
      if (NumCellsY != 0) hash ^= NumCellsY.GetHashCode();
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
      // Tag 17 is field 2 with wire type 1, a fixed 64-bit value; fields 3 and 4 use tags 24 and
      // 32, which are wire type 0 varints. Fields go out in field-number order, and a zero value
      // is left out entirely.
      if (CellSize != 0D) {
        output.WriteRawTag(17);
        output.WriteDouble(CellSize);
      }
      if (NumCellsX != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(NumCellsX);
      }
      if (NumCellsY != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(NumCellsY);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (CellSize != 0D) {
        // One tag byte plus eight for the fixed-width double. Example: CellSize 0.05, NumCellsX
        // 200 and NumCellsY 0 give 9 + (1 + 2) = 12, since 200 needs two varint bytes and the zero
        // Y count adds nothing.
        size += 1 + 8;
      }
      if (NumCellsX != 0) {
        // ComputeInt32Size returns 1 to 5 bytes for non-negative values, but a negative count is
        // sign-extended to 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumCellsX);
      }
      if (NumCellsY != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumCellsY);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LocalGridExtent other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Only non-zero values overwrite, so merging in a message whose count is 0 cannot clear this
      // one's count. To reset a value, assign the property directly.
      if (other.CellSize != 0D) {
        CellSize = other.CellSize;
      }
      if (other.NumCellsX != 0) {
        NumCellsX = other.NumCellsX;
      }
      if (other.NumCellsY != 0) {
        NumCellsY = other.NumCellsY;
      }
      // Unknown fields from both messages are combined; the result stays null when neither side
      // has any.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length-limited message, which
      // ends the loop. A field that appears twice keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are stored as unknown fields instead of failing the parse. This
            // includes a known field number sent with a different wire type, such as 25 for field
            // 3.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 17: {
            CellSize = input.ReadDouble();
            break;
          }
          case 24: {
            NumCellsX = input.ReadInt32();
            break;
          }
          case 32: {
            NumCellsY = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Message with eleven fields, numbered 1, 3 to 9, 11, 30 and 31. Extent, AcquisitionTime and
  /// TransformsSnapshot are nested messages whose presence is tracked by being non-null. Every
  /// other singular field falls back to a default.
  /// </summary>
  public sealed class LocalGrid : pb::IMessage<LocalGrid>
  {
    private static readonly pb::MessageParser<LocalGrid> _parser = new pb::MessageParser<LocalGrid>(() => new LocalGrid());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LocalGrid> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 into the same list that LocalGridExtent reads at index 2; both indexes depend on
      // LocalGridReflection's ordering.
      get { return global::Elraria.Api.LocalGridReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LocalGrid() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LocalGrid(LocalGrid other) : this() {
      localGridTypeName_ = other.localGridTypeName_;
      // Nested messages and the run-count list are cloned, so the copy can be edited without
      // touching the source. Strings, enums, doubles and Data are assigned as they are.
      acquisitionTime_ = other.acquisitionTime_ != null ? other.acquisitionTime_.Clone() : null;
      transformsSnapshot_ = other.transformsSnapshot_ != null ? other.transformsSnapshot_.Clone() : null;
      frameNameLocalGridData_ = other.frameNameLocalGridData_;
      extent_ = other.extent_ != null ? other.extent_.Clone() : null;
      cellFormat_ = other.cellFormat_;
      encoding_ = other.encoding_;
      data_ = other.data_;
      rleCounts_ = other.rleCounts_.Clone();
      cellValueScale_ = other.cellValueScale_;
      cellValueOffset_ = other.cellValueOffset_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LocalGrid Clone() {
      return new LocalGrid(this);
    }

    /// <summary>Field number for the "local_grid_type_name" field.</summary>
    public const int LocalGridTypeNameFieldNumber = 1;
    /// <summary>
    /// String fields start empty, never null, because the setter rejects null through CheckNotNull.
    /// That lets WriteTo, CalculateSize and GetHashCode test Length without a null check.
    /// </summary>
    private string localGridTypeName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LocalGridTypeName {
      get { return localGridTypeName_; }
      set {
        localGridTypeName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "acquisition_time" field.</summary>
    public const int AcquisitionTimeFieldNumber = 30;
    /// <summary>
    /// Null means absent: WriteTo and CalculateSize skip it, and Equals treats two nulls as equal.
    /// An empty Timestamp still counts as present and is written.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp acquisitionTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp AcquisitionTime {
      get { return acquisitionTime_; }
      set {
        acquisitionTime_ = value;
      }
    }

    /// <summary>Field number for the "transforms_snapshot" field.</summary>
    public const int TransformsSnapshotFieldNumber = 31;
    private global::Elraria.Api.FrameTreeSnapshot transformsSnapshot_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.FrameTreeSnapshot TransformsSnapshot {
      get { return transformsSnapshot_; }
      set {
        transformsSnapshot_ = value;
      }
    }

    /// <summary>Field number for the "frame_name_local_grid_data" field.</summary>
    public const int FrameNameLocalGridDataFieldNumber = 11;
    private string frameNameLocalGridData_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FrameNameLocalGridData {
      get { return frameNameLocalGridData_; }
      set {
        frameNameLocalGridData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "extent" field.</summary>
    public const int ExtentFieldNumber = 3;
    /// <summary>
    /// A non-null but empty extent is written as tag 26 with a zero length, taking 2 bytes, while a
    /// null extent takes none. The two also compare unequal.
    /// </summary>
    private global::Elraria.Api.LocalGridExtent extent_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.LocalGridExtent Extent {
      get { return extent_; }
      set {
        extent_ = value;
      }
    }

    /// <summary>Field number for the "cell_format" field.</summary>
    public const int CellFormatFieldNumber = 4;
    /// <summary>
    /// Defaults to Unknown, value 0, which WriteTo leaves out, so a grid whose format was never set
    /// reads back as Unknown.
    /// </summary>
    private global::Elraria.Api.LocalGrid.Types.CellFormat cellFormat_ = global::Elraria.Api.LocalGrid.Types.CellFormat.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.LocalGrid.Types.CellFormat CellFormat {
      get { return cellFormat_; }
      set {
        cellFormat_ = value;
      }
    }

    /// <summary>Field number for the "encoding" field.</summary>
    public const int EncodingFieldNumber = 5;
    private global::Elraria.Api.LocalGrid.Types.Encoding encoding_ = global::Elraria.Api.LocalGrid.Types.Encoding.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.LocalGrid.Types.Encoding Encoding {
      get { return encoding_; }
      set {
        encoding_ = value;
      }
    }

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 6;
    /// <summary>
    /// Starts as ByteString.Empty. An empty payload is not written at all, so a reader cannot tell
    /// an empty payload from one that was never set.
    /// </summary>
    private pb::ByteString data_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString Data {
      get { return data_; }
      set {
        data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "rle_counts" field.</summary>
    public const int RleCountsFieldNumber = 7;
    /// <summary>
    /// Tag 58 is field 7 with wire type 2, which makes WriteTo emit the whole list as one packed,
    /// length-prefixed block of varints.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_rleCounts_codec
        = pb::FieldCodec.ForInt32(58);
    /// <summary>
    /// Readonly and exposed only through a getter. Callers add, remove or clear entries on this
    /// list rather than replacing it, and merges and parses append to this same instance.
    /// </summary>
    private readonly pbc::RepeatedField<int> rleCounts_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> RleCounts {
      get { return rleCounts_; }
    }

    /// <summary>Field number for the "cell_value_scale" field.</summary>
    public const int CellValueScaleFieldNumber = 8;
    private double cellValueScale_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double CellValueScale {
      get { return cellValueScale_; }
      set {
        cellValueScale_ = value;
      }
    }

    /// <summary>Field number for the "cell_value_offset" field.</summary>
    public const int CellValueOffsetFieldNumber = 9;
    private double cellValueOffset_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double CellValueOffset {
      get { return cellValueOffset_; }
      set {
        cellValueOffset_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LocalGrid);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LocalGrid other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in declaration order, and the first mismatch returns false. Nested
      // messages go through object.Equals, so a null on only one side is a mismatch.
      if (LocalGridTypeName != other.LocalGridTypeName) return false;
      if (!object.Equals(AcquisitionTime, other.AcquisitionTime)) return false;
      if (!object.Equals(TransformsSnapshot, other.TransformsSnapshot)) return false;
      if (FrameNameLocalGridData != other.FrameNameLocalGridData) return false;
      if (!object.Equals(Extent, other.Extent)) return false;
      if (CellFormat != other.CellFormat) return false;
      if (Encoding != other.Encoding) return false;
      // The ByteString operator compares contents, not references.
      if (Data != other.Data) return false;
      // Two lists are equal only when they hold the same values in the same order.
      if(!rleCounts_.Equals(other.rleCounts_)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CellValueScale, other.CellValueScale)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CellValueOffset, other.CellValueOffset)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (LocalGridTypeName.Length != 0) hash ^= LocalGridTypeName.GetHashCode();
      if (acquisitionTime_ != null) hash ^= AcquisitionTime.GetHashCode();
      if (transformsSnapshot_ != null) hash ^= TransformsSnapshot.GetHashCode();
      if (FrameNameLocalGridData.Length != 0) hash ^= FrameNameLocalGridData.GetHashCode();
      if (extent_ != null) hash ^= Extent.GetHashCode();
      if (CellFormat != global::Elraria.Api.LocalGrid.Types.CellFormat.Unknown) hash ^= CellFormat.GetHashCode();
      if (Encoding != global::Elraria.Api.LocalGrid.Types.Encoding.Unknown) hash ^= Encoding.GetHashCode();
      if (Data.Length != 0) hash ^= Data.GetHashCode();
      // The run-count list is hashed even when empty, unlike the singular fields, which are
      // skipped at their default.
      hash ^= rleCounts_.GetHashCode();
      if (CellValueScale != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CellValueScale);
      if (CellValueOffset != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CellValueOffset);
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
      // Written in field-number order, 1, 3 to 9, 11, then 30 and 31, even though the properties
      // are declared in another order. Tag 10 is field 1 with wire type 2.
      if (LocalGridTypeName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(LocalGridTypeName);
      }
      if (extent_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Extent);
      }
      if (CellFormat != global::Elraria.Api.LocalGrid.Types.CellFormat.Unknown) {
        output.WriteRawTag(32);
        output.WriteEnum((int) CellFormat);
      }
      if (Encoding != global::Elraria.Api.LocalGrid.Types.Encoding.Unknown) {
        output.WriteRawTag(40);
        output.WriteEnum((int) Encoding);
      }
      if (Data.Length != 0) {
        output.WriteRawTag(50);
        output.WriteBytes(Data);
      }
      // Writes nothing for an empty list. Otherwise it writes one tag 58, the byte length, then
      // each count as a varint. Example: counts 3 and 300 give the tag, a length of 3, then one
      // byte for 3 and two for 300, for 5 bytes in all.
      rleCounts_.WriteTo(output, _repeated_rleCounts_codec);
      if (CellValueScale != 0D) {
        output.WriteRawTag(65);
        output.WriteDouble(CellValueScale);
      }
      if (CellValueOffset != 0D) {
        output.WriteRawTag(73);
        output.WriteDouble(CellValueOffset);
      }
      if (FrameNameLocalGridData.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(FrameNameLocalGridData);
      }
      if (acquisitionTime_ != null) {
        // Fields 30 and 31 need two-byte tags. Field 30 shifted left by 3, plus wire type 2, is
        // 242, which as a varint is the bytes 242 and 1. Field 31 likewise gives 250 and 1.
        output.WriteRawTag(242, 1);
        output.WriteMessage(AcquisitionTime);
      }
      if (transformsSnapshot_ != null) {
        output.WriteRawTag(250, 1);
        output.WriteMessage(TransformsSnapshot);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (LocalGridTypeName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LocalGridTypeName);
      }
      if (acquisitionTime_ != null) {
        // Two bytes for the field-30 tag, plus the message's length prefix and body.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AcquisitionTime);
      }
      if (transformsSnapshot_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TransformsSnapshot);
      }
      if (FrameNameLocalGridData.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FrameNameLocalGridData);
      }
      if (extent_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Extent);
      }
      if (CellFormat != global::Elraria.Api.LocalGrid.Types.CellFormat.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CellFormat);
      }
      if (Encoding != global::Elraria.Api.LocalGrid.Types.Encoding.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Encoding);
      }
      if (Data.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Data);
      }
      // The codec counts the tag and length prefix when the list is non-empty and returns 0
      // otherwise, matching what WriteTo emits.
      size += rleCounts_.CalculateSize(_repeated_rleCounts_codec);
      if (CellValueScale != 0D) {
        size += 1 + 8;
      }
      if (CellValueOffset != 0D) {
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LocalGrid other) {
      if (other == null) {
        return;
      }
      // A non-empty string from the source replaces this one; an empty source string leaves the
      // current value in place.
      if (other.LocalGridTypeName.Length != 0) {
        LocalGridTypeName = other.LocalGridTypeName;
      }
      // Nested messages are merged field by field rather than replaced. An empty target is created
      // first if this side has none, so a partial timestamp or snapshot from the source overrides
      // only what it sets.
      if (other.acquisitionTime_ != null) {
        if (acquisitionTime_ == null) {
          AcquisitionTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        AcquisitionTime.MergeFrom(other.AcquisitionTime);
      }
      if (other.transformsSnapshot_ != null) {
        if (transformsSnapshot_ == null) {
          TransformsSnapshot = new global::Elraria.Api.FrameTreeSnapshot();
        }
        TransformsSnapshot.MergeFrom(other.TransformsSnapshot);
      }
      if (other.FrameNameLocalGridData.Length != 0) {
        FrameNameLocalGridData = other.FrameNameLocalGridData;
      }
      if (other.extent_ != null) {
        if (extent_ == null) {
          Extent = new global::Elraria.Api.LocalGridExtent();
        }
        Extent.MergeFrom(other.Extent);
      }
      if (other.CellFormat != global::Elraria.Api.LocalGrid.Types.CellFormat.Unknown) {
        CellFormat = other.CellFormat;
      }
      if (other.Encoding != global::Elraria.Api.LocalGrid.Types.Encoding.Unknown) {
        Encoding = other.Encoding;
      }
      if (other.Data.Length != 0) {
        Data = other.Data;
      }
      // Run counts are appended, not replaced: merging a grid holding counts 1, 2 into one holding
      // 5 leaves 5, 1, 2.
      rleCounts_.Add(other.rleCounts_);
      if (other.CellValueScale != 0D) {
        CellValueScale = other.CellValueScale;
      }
      if (other.CellValueOffset != 0D) {
        CellValueOffset = other.CellValueOffset;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Each case is the full tag: the field number shifted left by 3, plus the wire type.
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            LocalGridTypeName = input.ReadString();
            break;
          }
          // A repeated tag 26 merges into the existing extent rather than replacing it, following
          // the same rule as MergeFrom with a message.
          case 26: {
            if (extent_ == null) {
              Extent = new global::Elraria.Api.LocalGridExtent();
            }
            input.ReadMessage(Extent);
            break;
          }
          case 32: {
            CellFormat = (global::Elraria.Api.LocalGrid.Types.CellFormat) input.ReadEnum();
            break;
          }
          case 40: {
            Encoding = (global::Elraria.Api.LocalGrid.Types.Encoding) input.ReadEnum();
            break;
          }
          case 50: {
            Data = input.ReadBytes();
            break;
          }
          // Accepts both the packed form, tag 58, and single unpacked varints, tag 56.
          // AddEntriesFrom appends in either case, so counts can arrive across several blocks and
          // keep their order.
          case 58:
          case 56: {
            rleCounts_.AddEntriesFrom(input, _repeated_rleCounts_codec);
            break;
          }
          case 65: {
            CellValueScale = input.ReadDouble();
            break;
          }
          case 73: {
            CellValueOffset = input.ReadDouble();
            break;
          }
          case 90: {
            FrameNameLocalGridData = input.ReadString();
            break;
          }
          // ReadTag decodes the two bytes 242, 1 back to 242, so this label matches field 30 as
          // WriteTo writes it.
          case 242: {
            if (acquisitionTime_ == null) {
              AcquisitionTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(AcquisitionTime);
            break;
          }
          case 250: {
            if (transformsSnapshot_ == null) {
              TransformsSnapshot = new global::Elraria.Api.FrameTreeSnapshot();
            }
            input.ReadMessage(TransformsSnapshot);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the LocalGrid message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// ReadEnum's result is cast as it arrives, so a format number not listed here is kept as
      /// that number and written back unchanged. Code that switches on this enum meets such values
      /// in its default branch.
      /// </summary>
      public enum CellFormat {
        [pbr::OriginalName("CELL_FORMAT_UNKNOWN")] Unknown = 0,
        [pbr::OriginalName("CELL_FORMAT_FLOAT32")] Float32 = 1,
        [pbr::OriginalName("CELL_FORMAT_FLOAT64")] Float64 = 2,
        [pbr::OriginalName("CELL_FORMAT_INT8")] Int8 = 3,
        [pbr::OriginalName("CELL_FORMAT_UINT8")] Uint8 = 4,
        [pbr::OriginalName("CELL_FORMAT_INT16")] Int16 = 5,
        [pbr::OriginalName("CELL_FORMAT_UINT16")] Uint16 = 6,
      }

      /// <summary>
      /// Unknown, value 0, is the default and is never written. The same cast in MergeFrom lets
      /// unlisted numbers pass through unchanged.
      /// </summary>
      public enum Encoding {
        [pbr::OriginalName("ENCODING_UNKNOWN")] Unknown = 0,
        [pbr::OriginalName("ENCODING_RAW")] Raw = 1,
        [pbr::OriginalName("ENCODING_RLE")] Rle = 2,
      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
