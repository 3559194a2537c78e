/*
 * Holds a single optional double, Height, sent as a protobuf wrapper message so that null marks it
 * unset while an explicit 0 is still written. Parsing, merging, equality, hashing and size
 * calculation all key off that null check. Tags other than the one handled are kept in
 * _unknownFields and written back out.
 */
using pb = global::Google.Protobuf;

namespace Elraria.Api.Spot {
  public sealed class TwerkParams : pb::IMessage<TwerkParams> {
    private static readonly pb::MessageParser<TwerkParams> _parser = new pb::MessageParser<TwerkParams>(() => new TwerkParams());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static global::Google.Protobuf.MessageParser<TwerkParams> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Index 16 is this message's position in the ChoreographyParamsReflection descriptor and has
      // to match that ordering.
      get { return global::Elraria.Api.Spot.ChoreographyParamsReflection.Descriptor.MessageTypes[16]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TwerkParams() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TwerkParams(TwerkParams other) : this() {
      Height = other.Height;
      // The unknown-field set is the only reference-type state, so it is cloned to keep the copy
      // independent.
      _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TwerkParams Clone() {
      return new TwerkParams(this);
    }

    /// <summary>Field number for the "height" field.</summary>
    public const int HeightFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 &lt;&lt; 3 | wire type 2, the length-delimited wrapper form.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_height_codec = pb::FieldCodec.ForStructWrapper<double>(10);
    private double? height_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Height {
      get { return height_; }
      set {
        height_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TwerkParams);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TwerkParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The comparison is bitwise, so NaN equals a NaN with the same bits and 0.0 differs from
      // -0.0.
      if (!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Height, other.Height)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (height_ != null) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Height);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Height is written whenever it is non-null, including 0. CalculateSize applies the same
      // test and must stay in step with this method.
      if (height_ != null) {
        _single_height_codec.WriteTagAndValue(output, Height);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (height_ != null) {
        size += _single_height_codec.CalculateSizeWithTag(Height);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TwerkParams other) {
      if (other == null) {
        return;
      }
      if (other.height_ != null) {
        // Merging Height 0 into 1.2 keeps 1.2, merging 0 into an unset Height gives 0, and merging
        // 3.0 into 1.2 gives 3.0.
        if (height_ == null || other.Height != 0D) {
          Height = other.Height;
        }
      }
      _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop. Anything other than tag 10 goes to
      // _unknownFields.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            double? value = _single_height_codec.Read(input);
            // A decoded 0 only fills an unset Height and leaves a value that is already set
            // untouched.
            if (height_ == null || value != 0D) {
              Height = value;
            }
            break;
          }
        }
      }
    }

  }
}
