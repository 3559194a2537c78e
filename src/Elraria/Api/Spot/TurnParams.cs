/*
 * Holds four optional settings, three doubles and one boolean, each sent as a protobuf wrapper
 * message. Every property is nullable, and null means the field was never set. WriteTo decides by
 * presence rather than value, so an explicit 0 or false is still written. CalculateSize mirrors
 * WriteTo field by field and must change with it. Both MergeFrom overloads lay incoming values
 * over the current ones under one rule, and any unhandled tag is kept in _unknownFields and
 * written back after the known fields.
 */
using pb = global::Google.Protobuf;

namespace Elraria.Api.Spot {
  public sealed class TurnParams : pb::IMessage<TurnParams> {
    private static readonly pb::MessageParser<TurnParams> _parser = new pb::MessageParser<TurnParams>(() => new TurnParams());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static global::Google.Protobuf.MessageParser<TurnParams> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Index 17 is this message's position in the ChoreographyParamsReflection descriptor and
      // must match that file's message order.
      get { return global::Elraria.Api.Spot.ChoreographyParamsReflection.Descriptor.MessageTypes[17]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TurnParams() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TurnParams(TurnParams other) : this() {
      Yaw = other.Yaw;
      Absolute = other.Absolute;
      SwingHeight = other.SwingHeight;
      SwingVelocity = other.SwingVelocity;
      // Wrapped values are value types and copy by assignment. The unknown-field set is cloned so
      // that edits to the copy do not reach the source.
      _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TurnParams Clone() {
      return new TurnParams(this);
    }

    /// <summary>Field number for the "yaw" field.</summary>
    public const int YawFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 &lt;&lt; 3 | wire type 2, a length-delimited wrapper.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_yaw_codec = pb::FieldCodec.ForStructWrapper<double>(10);
    private double? yaw_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Yaw {
      get { return yaw_; }
      set {
        yaw_ = value;
      }
    }

    /// <summary>Field number for the "absolute" field.</summary>
    public const int AbsoluteFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 &lt;&lt; 3 | wire type 2. The bool is wrapped too, so false and unset are
    /// separate states.
    /// </summary>
    private static readonly pb::FieldCodec<bool?> _single_absolute_codec = pb::FieldCodec.ForStructWrapper<bool>(18);
    private bool? absolute_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool? Absolute {
      get { return absolute_; }
      set {
        absolute_ = value;
      }
    }

    /// <summary>Field number for the "swing_height" field.</summary>
    public const int SwingHeightFieldNumber = 3;
    private static readonly pb::FieldCodec<double?> _single_swingHeight_codec = pb::FieldCodec.ForStructWrapper<double>(26);
    private double? swingHeight_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? SwingHeight {
      get { return swingHeight_; }
      set {
        swingHeight_ = value;
      }
    }

    /// <summary>Field number for the "swing_velocity" field.</summary>
    public const int SwingVelocityFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 &lt;&lt; 3 | wire type 2.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_swingVelocity_codec = pb::FieldCodec.ForStructWrapper<double>(34);
    private double? swingVelocity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? SwingVelocity {
      get { return swingVelocity_; }
      set {
        swingVelocity_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TurnParams);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TurnParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Yaw, other.Yaw)) return false;
      // Nullable bool equality treats null as equal only to null, so unset and false differ. The
      // doubles around it are compared by bit pattern, where 0.0 and -0.0 differ.
      if (Absolute != other.Absolute) return false;
      if (!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(SwingHeight, other.SwingHeight)) return false;
      if (!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(SwingVelocity, other.SwingVelocity)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (yaw_ != null) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Yaw);
      // Only set fields are mixed into the hash, matching what Equals compares.
      if (absolute_ != null) hash ^= Absolute.GetHashCode();
      if (swingHeight_ != null) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(SwingHeight);
      if (swingVelocity_ != null) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(SwingVelocity);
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
      // Fields are written in field-number order, each one whenever it is non-null, even when it
      // holds 0.
      if (yaw_ != null) {
        _single_yaw_codec.WriteTagAndValue(output, Yaw);
      }
      if (absolute_ != null) {
        _single_absolute_codec.WriteTagAndValue(output, Absolute);
      }
      if (swingHeight_ != null) {
        _single_swingHeight_codec.WriteTagAndValue(output, SwingHeight);
      }
      if (swingVelocity_ != null) {
        _single_swingVelocity_codec.WriteTagAndValue(output, SwingVelocity);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (yaw_ != null) {
        size += _single_yaw_codec.CalculateSizeWithTag(Yaw);
      }
      if (absolute_ != null) {
        size += _single_absolute_codec.CalculateSizeWithTag(Absolute);
      }
      if (swingHeight_ != null) {
        size += _single_swingHeight_codec.CalculateSizeWithTag(SwingHeight);
      }
      if (swingVelocity_ != null) {
        size += _single_swingVelocity_codec.CalculateSizeWithTag(SwingVelocity);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TurnParams other) {
      if (other == null) {
        return;
      }
      if (other.yaw_ != null) {
        // Merging Yaw 0 into 90 keeps 90, merging 0 into an unset Yaw gives 0, and merging 45 into
        // 90 gives 45.
        if (yaw_ == null || other.Yaw != 0D) {
          Yaw = other.Yaw;
        }
      }
      if (other.absolute_ != null) {
        // false plays the part that 0 plays for the doubles. Merging false into an existing true
        // keeps true, while merging false into an unset Absolute sets it to false.
        if (absolute_ == null || other.Absolute != false) {
          Absolute = other.Absolute;
        }
      }
      if (other.swingHeight_ != null) {
        if (swingHeight_ == null || other.SwingHeight != 0D) {
          SwingHeight = other.SwingHeight;
        }
      }
      if (other.swingVelocity_ != null) {
        if (swingVelocity_ == null || other.SwingVelocity != 0D) {
          SwingVelocity = other.SwingVelocity;
        }
      }
      // Unknown fields from both instances are combined rather than replaced.
      _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0 at end of input. A field that appears twice is
      // applied again under the merge rule.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognised tags, or a known field number with an unexpected wire type, are stored
            // rather than discarded.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            double? value = _single_yaw_codec.Read(input);
            if (yaw_ == null || value != 0D) {
              Yaw = value;
            }
            break;
          }
          case 18: {
            bool? value = _single_absolute_codec.Read(input);
            // A decoded false only fills an unset Absolute and never clears a true.
            if (absolute_ == null || value != false) {
              Absolute = value;
            }
            break;
          }
          case 26: {
            double? value = _single_swingHeight_codec.Read(input);
            if (swingHeight_ == null || value != 0D) {
              SwingHeight = value;
            }
            break;
          }
          case 34: {
            double? value = _single_swingVelocity_codec.Read(input);
            if (swingVelocity_ == null || value != 0D) {
              SwingVelocity = value;
            }
            break;
          }
        }
      }
    }

  }
}
