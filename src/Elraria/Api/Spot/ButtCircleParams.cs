/*
 * Holds four optional settings, three doubles and one Pivot enum value, and converts them to and
 * from the protobuf binary format. Each double travels as a wrapper message, so a null property
 * means unset and is left out of the output. Pivot is a plain enum and is left out when it holds
 * its default. WriteTo and CalculateSize walk the same fields in the same order and must stay in
 * step, because a wrong size breaks any enclosing length-delimited message. Both MergeFrom
 * overloads lay data over the current values, and unrecognised tags are kept in _unknownFields so
 * they survive a round trip.
 */
using pb = global::Google.Protobuf;

namespace Elraria.Api.Spot {
  public sealed class ButtCircleParams : pb::IMessage<ButtCircleParams> {
    /// <summary>
    /// Builds an empty instance for each parse, which the parser then fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<ButtCircleParams> _parser = new pb::MessageParser<ButtCircleParams>(() => new ButtCircleParams());
    /// <summary>
    /// Holds fields read from input whose tags have no case in the parser. It stays null until one
    /// arrives and is written after the known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static global::Google.Protobuf.MessageParser<ButtCircleParams> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Index 15 is this message's position in the descriptor built by
      // ChoreographyParamsReflection. Reflection and JSON output depend on it matching that
      // ordering.
      get { return global::Elraria.Api.Spot.ChoreographyParamsReflection.Descriptor.MessageTypes[15]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ButtCircleParams() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ButtCircleParams(ButtCircleParams other) : this() {
      Radius = other.Radius;
      BeatsPerCircle = other.BeatsPerCircle;
      NumberOfCircles = other.NumberOfCircles;
      pivot_ = other.pivot_;
      // The nullable doubles and the enum are value types, so plain assignment gives independent
      // copies. Only the unknown-field set is a reference and needs its own clone.
      _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ButtCircleParams Clone() {
      return new ButtCircleParams(this);
    }

    /// <summary>Field number for the "radius" field.</summary>
    public const int RadiusFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2 (1 &lt;&lt; 3 | 2). The double is sent as a
    /// length-delimited wrapper, which is what lets an explicit 0 be told apart from unset.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_radius_codec = pb::FieldCodec.ForStructWrapper<double>(10);
    private double? radius_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Radius {
      get { return radius_; }
      set {
        radius_ = value;
      }
    }

    /// <summary>Field number for the "beats_per_circle" field.</summary>
    public const int BeatsPerCircleFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 &lt;&lt; 3 | wire type 2, the same wrapper encoding as radius.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_beatsPerCircle_codec = pb::FieldCodec.ForStructWrapper<double>(18);
    private double? beatsPerCircle_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? BeatsPerCircle {
      get { return beatsPerCircle_; }
      set {
        beatsPerCircle_ = value;
      }
    }

    /// <summary>Field number for the "number_of_circles" field.</summary>
    public const int NumberOfCirclesFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 &lt;&lt; 3 | wire type 2.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_numberOfCircles_codec = pb::FieldCodec.ForStructWrapper<double>(26);
    private double? numberOfCircles_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? NumberOfCircles {
      get { return numberOfCircles_; }
      set {
        numberOfCircles_ = value;
      }
    }

    /// <summary>Field number for the "pivot" field.</summary>
    public const int PivotFieldNumber = 4;
    /// <summary>
    /// Pivot has no null state, so its default enum value counts as unset and is never serialised.
    /// </summary>
    private global::Elraria.Api.Spot.Pivot pivot_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.Pivot Pivot {
      get { return pivot_; }
      set {
        pivot_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ButtCircleParams);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ButtCircleParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Doubles are compared by bit pattern, so two NaNs with the same bits are equal while 0.0
      // and -0.0 are not.
      if (!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Radius, other.Radius)) return false;
      if (!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(BeatsPerCircle, other.BeatsPerCircle)) return false;
      if (!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(NumberOfCircles, other.NumberOfCircles)) return false;
      if (Pivot != other.Pivot) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that are set, which keeps the hash in line with
      // Equals.
      int hash = 1;
      if (radius_ != null) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Radius);
      if (beatsPerCircle_ != null) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(BeatsPerCircle);
      if (numberOfCircles_ != null) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(NumberOfCircles);
      if (Pivot != default(global::Elraria.Api.Spot.Pivot)) hash ^= Pivot.GetHashCode();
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
      if (radius_ != null) {
        _single_radius_codec.WriteTagAndValue(output, Radius);
      }
      if (beatsPerCircle_ != null) {
        _single_beatsPerCircle_codec.WriteTagAndValue(output, BeatsPerCircle);
      }
      if (numberOfCircles_ != null) {
        _single_numberOfCircles_codec.WriteTagAndValue(output, NumberOfCircles);
      }
      // Tag 32 is field 4 with wire type 0 (4 << 3 | 0), a varint. The default is skipped here
      // just as it is in CalculateSize.
      if (Pivot != default(global::Elraria.Api.Spot.Pivot)) {
        output.WriteRawTag(32);
        output.WriteEnum((int) Pivot);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (radius_ != null) {
        size += _single_radius_codec.CalculateSizeWithTag(Radius);
      }
      if (beatsPerCircle_ != null) {
        size += _single_beatsPerCircle_codec.CalculateSizeWithTag(BeatsPerCircle);
      }
      if (numberOfCircles_ != null) {
        size += _single_numberOfCircles_codec.CalculateSizeWithTag(NumberOfCircles);
      }
      if (Pivot != default(global::Elraria.Api.Spot.Pivot)) {
        // The 1 is the single byte that tag 32 takes as a varint, and the rest is the varint
        // length of the enum number.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Pivot);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ButtCircleParams other) {
      if (other == null) {
        return;
      }
      if (other.radius_ != null) {
        // A set value in other overwrites this one unless it is 0 and this one is already set.
        // Merging Radius 0 into 2.5 keeps 2.5, while merging 0 into an unset Radius gives 0.
        if (radius_ == null || other.Radius != 0D) {
          Radius = other.Radius;
        }
      }
      if (other.beatsPerCircle_ != null) {
        if (beatsPerCircle_ == null || other.BeatsPerCircle != 0D) {
          BeatsPerCircle = other.BeatsPerCircle;
        }
      }
      if (other.numberOfCircles_ != null) {
        if (numberOfCircles_ == null || other.NumberOfCircles != 0D) {
          NumberOfCircles = other.NumberOfCircles;
        }
      }
      // Only a non-default Pivot in other replaces this one, so this merge never resets Pivot to
      // its default.
      if (other.Pivot != default(global::Elraria.Api.Spot.Pivot)) {
        Pivot = other.Pivot;
      }
      _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop. A field repeated in the stream is
      // applied again under the same rules.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognised tags, including a known field number sent with an unexpected wire type,
            // are stored rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            double? value = _single_radius_codec.Read(input);
            // A decoded 0 only fills an unset field, the same rule as merging from another
            // instance.
            if (radius_ == null || value != 0D) {
              Radius = value;
            }
            break;
          }
          case 18: {
            double? value = _single_beatsPerCircle_codec.Read(input);
            if (beatsPerCircle_ == null || value != 0D) {
              BeatsPerCircle = value;
            }
            break;
          }
          case 26: {
            double? value = _single_numberOfCircles_codec.Read(input);
            if (numberOfCircles_ == null || value != 0D) {
              NumberOfCircles = value;
            }
            break;
          }
          case 32: {
            // This is assigned unconditionally, so a 0 read later in the stream does reset Pivot,
            // unlike a merge from another instance.
            pivot_ = (global::Elraria.Api.Spot.Pivot) input.ReadEnum();
            break;
          }
        }
      }
    }

  }
}
