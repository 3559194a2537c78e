/*
 * Holds knee-leg move settings as a protobuf message and converts them to and from the wire
 * format. HipX, HipY, Knee and Mirror are nullable values encoded through wrapper codecs, so null
 * means absent: an absent value is not written, sized or hashed, and is never merged from. Easing
 * is a plain enum field with its own encoding. WriteTo and CalculateSize walk the fields in the
 * same order under the same presence checks. Both MergeFrom overloads fold values into the current
 * instance, and tags they don't recognise are kept in _unknownFields and written back out after
 * the known fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.Spot {

  #region Messages
  public sealed class KneelLegMoveParams : pb::IMessage<KneelLegMoveParams> {
    private static readonly pb::MessageParser<KneelLegMoveParams> _parser = new pb::MessageParser<KneelLegMoveParams>(() => new KneelLegMoveParams());
    /// <summary>
    /// Stays null until a tag with no matching case is read; after that it is cloned, compared,
    /// hashed, sized and written out along with the known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<KneelLegMoveParams> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Found by position 6 in the message list of ChoreographyParamsReflection, so it depends on
      // the order of messages there.
      get { return global::Elraria.Api.Spot.ChoreographyParamsReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public KneelLegMoveParams() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public KneelLegMoveParams(KneelLegMoveParams other) : this() {
      HipX = other.HipX;
      HipY = other.HipY;
      Knee = other.Knee;
      Mirror = other.Mirror;
      easing_ = other.easing_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public KneelLegMoveParams Clone() {
      return new KneelLegMoveParams(this);
    }

    /// <summary>Field number for the "hip_x" field.</summary>
    public const int HipXFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 shifted three bits with wire type 2 (1 &lt;&lt; 3 | 2): the double travels
    /// inside a length-delimited wrapper message, which is what lets null mean absent rather than
    /// zero.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_hipX_codec = pb::FieldCodec.ForStructWrapper<double>(10);
    private double? hipX_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? HipX {
      get { return hipX_; }
      set {
        hipX_ = value;
      }
    }

    /// <summary>Field number for the "hip_y" field.</summary>
    public const int HipYFieldNumber = 2;
    /// <summary>
    /// Tag 18 is 2 &lt;&lt; 3 | 2, the same wrapper encoding for field 2.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_hipY_codec = pb::FieldCodec.ForStructWrapper<double>(18);
    private double? hipY_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? HipY {
      get { return hipY_; }
      set {
        hipY_ = value;
      }
    }

    /// <summary>Field number for the "knee" field.</summary>
    public const int KneeFieldNumber = 3;
    /// <summary>
    /// Tag 26 is 3 &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_knee_codec = pb::FieldCodec.ForStructWrapper<double>(26);
    private double? knee_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Knee {
      get { return knee_; }
      set {
        knee_ = value;
      }
    }

    /// <summary>Field number for the "mirror" field.</summary>
    public const int MirrorFieldNumber = 4;
    /// <summary>
    /// Tag 34 is 4 &lt;&lt; 3 | 2, and the bool is wrapped the same way, so false and null stay
    /// distinct.
    /// </summary>
    private static readonly pb::FieldCodec<bool?> _single_mirror_codec = pb::FieldCodec.ForStructWrapper<bool>(34);
    private bool? mirror_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool? Mirror {
      get { return mirror_; }
      set {
        mirror_ = value;
      }
    }

    /// <summary>Field number for the "easing" field.</summary>
    public const int EasingFieldNumber = 5;
    /// <summary>
    /// A plain enum with no unset state. Unknown is treated as the default: it is never written,
    /// hashed or merged over.
    /// </summary>
    private global::Elraria.Api.Spot.Easing easing_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.Easing Easing {
      get { return easing_; }
      set {
        easing_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Objects of any other type become null through the as cast and so compare unequal.
      return Equals(other as KneelLegMoveParams);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(KneelLegMoveParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Doubles are compared by bit pattern rather than with ==, so two NaNs with the same bits
      // are equal and 0.0 differs from -0.0.
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(HipX, other.HipX)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(HipY, other.HipY)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Knee, other.Knee)) return false;
      // This is a lifted bool? comparison: null equals only null, and it differs from both true
      // and false.
      if (Mirror != other.Mirror) return false;
      if (Easing != other.Easing) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that are present, so an instance with nothing set
      // hashes to 1.
      int hash = 1;
      if (hipX_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(HipX);
      if (hipY_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(HipY);
      if (knee_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Knee);
      if (mirror_ != null) hash ^= Mirror.GetHashCode();
      if (Easing != global::Elraria.Api.Spot.Easing.Unknown) hash ^= Easing.GetHashCode();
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
      // Fields go out in ascending field-number order, each only when present. CalculateSize must
      // use the same checks, or the size it reports will not match the bytes written here.
      if (hipX_ != null) {
        _single_hipX_codec.WriteTagAndValue(output, HipX);
      }
      if (hipY_ != null) {
        _single_hipY_codec.WriteTagAndValue(output, HipY);
      }
      if (knee_ != null) {
        _single_knee_codec.WriteTagAndValue(output, Knee);
      }
      if (mirror_ != null) {
        _single_mirror_codec.WriteTagAndValue(output, Mirror);
      }
      if (Easing != global::Elraria.Api.Spot.Easing.Unknown) {
        // Tag 40 is field 5 with wire type 0 (5 << 3 | 0), so the enum is written as a varint of
        // its integer value.
        output.WriteRawTag(40);
        output.WriteEnum((int) Easing);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (hipX_ != null) {
        size += _single_hipX_codec.CalculateSizeWithTag(HipX);
      }
      if (hipY_ != null) {
        size += _single_hipY_codec.CalculateSizeWithTag(HipY);
      }
      if (knee_ != null) {
        size += _single_knee_codec.CalculateSizeWithTag(Knee);
      }
      if (mirror_ != null) {
        size += _single_mirror_codec.CalculateSizeWithTag(Mirror);
      }
      if (Easing != global::Elraria.Api.Spot.Easing.Unknown) {
        // The leading 1 counts the one-byte tag 40, and the varint length of the enum value is
        // added to it.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Easing);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(KneelLegMoveParams other) {
      if (other == null) {
        return;
      }
      if (other.hipX_ != null) {
        // A present source value overwrites this field when the field is still null or the source
        // value is non-zero. For example, with HipX = 2.5 here and 0 in other, HipX stays 2.5;
        // with HipX null here, it becomes 0.
        if (hipX_ == null || other.HipX != 0D) {
          HipX = other.HipX;
        }
      }
      if (other.hipY_ != null) {
        if (hipY_ == null || other.HipY != 0D) {
          HipY = other.HipY;
        }
      }
      if (other.knee_ != null) {
        if (knee_ == null || other.Knee != 0D) {
          Knee = other.Knee;
        }
      }
      if (other.mirror_ != null) {
        // The same rule applies to the bool: a false from the source only fills a null field and
        // does not clear an existing true.
        if (mirror_ == null || other.Mirror != false) {
          Mirror = other.Mirror;
        }
      }
      if (other.Easing != global::Elraria.Api.Spot.Easing.Unknown) {
        Easing = other.Easing;
      }
      // The unknown fields of both instances are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A tag that appears more
      // than once is applied again each time, in stream order.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags go here, including a known field number that arrives with another
            // wire type, such as field 1 as a varint (tag 8).
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            double? value = _single_hipX_codec.Read(input);
            // The value read from the stream follows the same rule as the message merge: a zero
            // does not replace a value already set.
            if (hipX_ == null || value != 0D) {
              HipX = value;
            }
            break;
          }
          case 18: {
            double? value = _single_hipY_codec.Read(input);
            if (hipY_ == null || value != 0D) {
              HipY = value;
            }
            break;
          }
          case 26: {
            double? value = _single_knee_codec.Read(input);
            if (knee_ == null || value != 0D) {
              Knee = value;
            }
            break;
          }
          case 34: {
            bool? value = _single_mirror_codec.Read(input);
            if (mirror_ == null || value != false) {
              Mirror = value;
            }
            break;
          }
          case 40: {
            // The integer is cast to Easing as it stands, and each occurrence replaces the current
            // value, Unknown included, unlike the message merge.
            Easing = (global::Elraria.Api.Spot.Easing) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
