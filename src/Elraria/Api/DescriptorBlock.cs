/*
 * DescriptorBlock is a protobuf message that carries at most one of four payloads: a file format
 * descriptor, a series descriptor, a series block index or a file index. One object field and one
 * case enum hold that oneof together, and every setter updates both. As a result, reading a
 * property for any case other than the active one returns null, and setting a payload replaces
 * whichever one was set before. The class supports cloning, value equality, hashing, binary
 * writing with size calculation, and merging from another instance or from a coded input stream.
 * Fields with unrecognized tags are kept and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>
  /// Represents a single descriptor block written to a file: a file descriptor,
  /// a series descriptor, a series block index or a file index.
  /// </summary>
  public sealed class DescriptorBlock : pb::IMessage<DescriptorBlock>
  {
    /// <summary>
    /// The shared parser creates a fresh empty instance for each parse and then merges the input
    /// into it.
    /// </summary>
    private static readonly pb::MessageParser<DescriptorBlock> _parser = new pb::MessageParser<DescriptorBlock>(() => new DescriptorBlock());
    /// <summary>
    /// Stays null until input contains a tag this type does not handle; kept so that re-serializing
    /// preserves such fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DescriptorBlock> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 works because DescriptorBlock is the first message type in the file descriptor, so
      // reordering messages there would require changing this index.
      get { return global::Elraria.Api.BddfReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface implementation that forwards to the static descriptor, so reflection
      // code that only holds an IMessage sees the same descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DescriptorBlock() {
    }

    /// <summary>
    /// Deep-copies only the active payload through its Clone method; when the source's case is
    /// None, no payload is copied. A null argument throws a NullReferenceException when
    /// DescriptorTypeCase is read.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DescriptorBlock(DescriptorBlock other) : this() {
      switch (other.DescriptorTypeCase) {
        case DescriptorTypeOneofCase.FileDescriptor:
          FileDescriptor = other.FileDescriptor.Clone();
          break;
        case DescriptorTypeOneofCase.SeriesDescriptor:
          SeriesDescriptor = other.SeriesDescriptor.Clone();
          break;
        case DescriptorTypeOneofCase.SeriesBlockIndex:
          SeriesBlockIndex = other.SeriesBlockIndex.Clone();
          break;
        case DescriptorTypeOneofCase.FileIndex:
          FileIndex = other.FileIndex.Clone();
          break;
      }

      // Copies the unknown fields as well, so the clone writes out the same extra data as the
      // source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DescriptorBlock Clone() {
      return new DescriptorBlock(this);
    }

    /// <summary>Field number for the "file_descriptor" field.</summary>
    public const int FileDescriptorFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.FileFormatDescriptor FileDescriptor {
      // The cast cannot fail because the case is checked first, and the setters always store the
      // object and its case together.
      get { return descriptorTypeCase_ == DescriptorTypeOneofCase.FileDescriptor ? (global::Elraria.Api.FileFormatDescriptor) descriptorType_ : null; }
      // Assigning null clears the whole oneof, not just this case. For example, with
      // SeriesDescriptor active, setting FileDescriptor to null leaves the case at None and
      // SeriesDescriptor returning null.
      set {
        descriptorType_ = value;
        descriptorTypeCase_ = value == null ? DescriptorTypeOneofCase.None : DescriptorTypeOneofCase.FileDescriptor;
      }
    }

    /// <summary>Field number for the "series_descriptor" field.</summary>
    public const int SeriesDescriptorFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.SeriesDescriptor SeriesDescriptor {
      get { return descriptorTypeCase_ == DescriptorTypeOneofCase.SeriesDescriptor ? (global::Elraria.Api.SeriesDescriptor) descriptorType_ : null; }
      set {
        descriptorType_ = value;
        descriptorTypeCase_ = value == null ? DescriptorTypeOneofCase.None : DescriptorTypeOneofCase.SeriesDescriptor;
      }
    }

    /// <summary>Field number for the "series_block_index" field.</summary>
    public const int SeriesBlockIndexFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.SeriesBlockIndex SeriesBlockIndex {
      get { return descriptorTypeCase_ == DescriptorTypeOneofCase.SeriesBlockIndex ? (global::Elraria.Api.SeriesBlockIndex) descriptorType_ : null; }
      set {
        descriptorType_ = value;
        descriptorTypeCase_ = value == null ? DescriptorTypeOneofCase.None : DescriptorTypeOneofCase.SeriesBlockIndex;
      }
    }

    /// <summary>Field number for the "file_index" field.</summary>
    public const int FileIndexFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.FileIndex FileIndex {
      get { return descriptorTypeCase_ == DescriptorTypeOneofCase.FileIndex ? (global::Elraria.Api.FileIndex) descriptorType_ : null; }
      set {
        descriptorType_ = value;
        descriptorTypeCase_ = value == null ? DescriptorTypeOneofCase.None : DescriptorTypeOneofCase.FileIndex;
      }
    }

    /// <summary>
    /// Holds whichever payload is active, typed as object; only descriptorTypeCase_ tells which
    /// cast is valid.
    /// </summary>
    private object descriptorType_;
    /// <summary>Enum of possible cases for the "descriptor_type" oneof.</summary>
    public enum DescriptorTypeOneofCase {
      None = 0,
      FileDescriptor = 1,
      SeriesDescriptor = 2,
      SeriesBlockIndex = 3,
      FileIndex = 4,
    }
    /// <summary>
    /// Starting at None means a new instance has no payload, and all four properties return null.
    /// </summary>
    private DescriptorTypeOneofCase descriptorTypeCase_ = DescriptorTypeOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DescriptorTypeOneofCase DescriptorTypeCase {
      get { return descriptorTypeCase_; }
    }

    /// <summary>
    /// Resets both halves of the oneof together so the case and the stored object stay consistent.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearDescriptorType() {
      descriptorTypeCase_ = DescriptorTypeOneofCase.None;
      descriptorType_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as DescriptorBlock);
    }

    /// <summary>
    /// Inactive properties return null on both sides, and object.Equals(null, null) is true, so
    /// only the active payload really gets compared. The separate case check makes two empty blocks
    /// equal, and unknown fields must match too.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DescriptorBlock other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(FileDescriptor, other.FileDescriptor)) return false;
      if (!object.Equals(SeriesDescriptor, other.SeriesDescriptor)) return false;
      if (!object.Equals(SeriesBlockIndex, other.SeriesBlockIndex)) return false;
      if (!object.Equals(FileIndex, other.FileIndex)) return false;
      if (DescriptorTypeCase != other.DescriptorTypeCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the active payload's hash and the case number. For example, an
      // empty block with no unknown fields hashes to 1 ^ 0 = 1.
      int hash = 1;
      if (descriptorTypeCase_ == DescriptorTypeOneofCase.FileDescriptor) hash ^= FileDescriptor.GetHashCode();
      if (descriptorTypeCase_ == DescriptorTypeOneofCase.SeriesDescriptor) hash ^= SeriesDescriptor.GetHashCode();
      if (descriptorTypeCase_ == DescriptorTypeOneofCase.SeriesBlockIndex) hash ^= SeriesBlockIndex.GetHashCode();
      if (descriptorTypeCase_ == DescriptorTypeOneofCase.FileIndex) hash ^= FileIndex.GetHashCode();
      hash ^= (int) descriptorTypeCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces a JSON-style diagnostic text of the message, meant for logging and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each raw tag is the field number shifted left by 3 and ORed with wire type 2
      // (length-delimited). For example, field 3 gives 3 << 3 | 2 = 26, and fields 1, 2 and 4 give
      // 10, 18 and 34. These values must match the case labels in MergeFrom(CodedInputStream).
      if (descriptorTypeCase_ == DescriptorTypeOneofCase.FileDescriptor) {
        output.WriteRawTag(10);
        output.WriteMessage(FileDescriptor);
      }
      if (descriptorTypeCase_ == DescriptorTypeOneofCase.SeriesDescriptor) {
        output.WriteRawTag(18);
        output.WriteMessage(SeriesDescriptor);
      }
      if (descriptorTypeCase_ == DescriptorTypeOneofCase.SeriesBlockIndex) {
        output.WriteRawTag(26);
        output.WriteMessage(SeriesBlockIndex);
      }
      if (descriptorTypeCase_ == DescriptorTypeOneofCase.FileIndex) {
        output.WriteRawTag(34);
        output.WriteMessage(FileIndex);
      }
      // Unknown fields are written after the known field, in the form they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each active field costs one byte for its tag, because all four tag values are below 128
      // and fit in a single varint byte. ComputeMessageSize adds the length prefix plus the body.
      int size = 0;
      if (descriptorTypeCase_ == DescriptorTypeOneofCase.FileDescriptor) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FileDescriptor);
      }
      if (descriptorTypeCase_ == DescriptorTypeOneofCase.SeriesDescriptor) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SeriesDescriptor);
      }
      if (descriptorTypeCase_ == DescriptorTypeOneofCase.SeriesBlockIndex) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SeriesBlockIndex);
      }
      if (descriptorTypeCase_ == DescriptorTypeOneofCase.FileIndex) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FileIndex);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// A null argument is ignored. When both blocks have the same case, the payloads merge field by
    /// field. When the cases differ, the getter here returns null, so a new empty payload replaces
    /// the current one and the active case switches to the other block's. When the other block is
    /// empty, only its unknown fields are merged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DescriptorBlock other) {
      if (other == null) {
        return;
      }
      switch (other.DescriptorTypeCase) {
        case DescriptorTypeOneofCase.FileDescriptor:
          if (FileDescriptor == null) {
            FileDescriptor = new global::Elraria.Api.FileFormatDescriptor();
          }
          FileDescriptor.MergeFrom(other.FileDescriptor);
          break;
        case DescriptorTypeOneofCase.SeriesDescriptor:
          if (SeriesDescriptor == null) {
            SeriesDescriptor = new global::Elraria.Api.SeriesDescriptor();
          }
          SeriesDescriptor.MergeFrom(other.SeriesDescriptor);
          break;
        case DescriptorTypeOneofCase.SeriesBlockIndex:
          if (SeriesBlockIndex == null) {
            SeriesBlockIndex = new global::Elraria.Api.SeriesBlockIndex();
          }
          SeriesBlockIndex.MergeFrom(other.SeriesBlockIndex);
          break;
        case DescriptorTypeOneofCase.FileIndex:
          if (FileIndex == null) {
            FileIndex = new global::Elraria.Api.FileIndex();
          }
          FileIndex.MergeFrom(other.FileIndex);
          break;
      }

      // Merges the other block's unknown fields into this block's set, creating the set if this
      // block had none.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or at the current message's length limit, which
      // ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below, including a known field number with an unexpected wire
            // type, is stored as an unknown field instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // If the same oneof field appears again in the input, the existing payload is merged in
          // first so the occurrences combine; a payload from a different case is discarded.
          case 10: {
            global::Elraria.Api.FileFormatDescriptor subBuilder = new global::Elraria.Api.FileFormatDescriptor();
            if (descriptorTypeCase_ == DescriptorTypeOneofCase.FileDescriptor) {
              subBuilder.MergeFrom(FileDescriptor);
            }
            // Reads the length prefix and parses that many bytes into the builder, which holds any
            // previously merged content.
            input.ReadMessage(subBuilder);
            // Assigning through the setter also switches the active case to this field.
            FileDescriptor = subBuilder;
            break;
          }
          case 18: {
            global::Elraria.Api.SeriesDescriptor subBuilder = new global::Elraria.Api.SeriesDescriptor();
            if (descriptorTypeCase_ == DescriptorTypeOneofCase.SeriesDescriptor) {
              subBuilder.MergeFrom(SeriesDescriptor);
            }
            input.ReadMessage(subBuilder);
            SeriesDescriptor = subBuilder;
            break;
          }
          case 26: {
            global::Elraria.Api.SeriesBlockIndex subBuilder = new global::Elraria.Api.SeriesBlockIndex();
            if (descriptorTypeCase_ == DescriptorTypeOneofCase.SeriesBlockIndex) {
              subBuilder.MergeFrom(SeriesBlockIndex);
            }
            input.ReadMessage(subBuilder);
            SeriesBlockIndex = subBuilder;
            break;
          }
          case 34: {
            global::Elraria.Api.FileIndex subBuilder = new global::Elraria.Api.FileIndex();
            if (descriptorTypeCase_ == DescriptorTypeOneofCase.FileIndex) {
              subBuilder.MergeFrom(FileIndex);
            }
            input.ReadMessage(subBuilder);
            FileIndex = subBuilder;
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
