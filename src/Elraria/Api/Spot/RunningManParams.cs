/*
 * Carries running-man move settings as a protobuf message and converts them to and from the wire
 * format. The settings are a nested Vec2Value velocity plus an optional swing height, spread,
 * reverse flag and pre-move cycle count. Velocity is an ordinary message field that is null when
 * absent, while the other four are nullable values encoded through wrapper codecs. WriteTo and
 * CalculateSize share the same field order and presence checks, so the computed size matches the
 * output. Both MergeFrom overloads merge into the current instance, recursing into Velocity rather
 * than replacing it, and unrecognised tags are kept in _unknownFields and re-emitted.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.Spot {
  #region Messages
  public sealed class RunningManParams : pb::IMessage<RunningManParams> {
    private static readonly pb::MessageParser<RunningManParams> _parser = new pb::MessageParser<RunningManParams>(() => new RunningManParams());
    /// <summary>
    /// Stays null until a tag with no matching case is read, and is carried through copy, equality,
    /// hashing, sizing and writing.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RunningManParams> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Found by position 7 in the message list of ChoreographyParamsReflection, so reordering
      // that list breaks this lookup.
      get { return global::Elraria.Api.Spot.ChoreographyParamsReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RunningManParams() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RunningManParams(RunningManParams other) : this() {
      // Velocity is a reference type, so it is cloned to give the copy its own instance. The
      // remaining fields are value types and are assigned directly.
      velocity_ = other.velocity_ != null ? other.velocity_.Clone() : null;
      SwingHeight = other.SwingHeight;
      Spread = other.Spread;
      Reverse = other.Reverse;
      PreMoveCycles = other.PreMoveCycles;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RunningManParams Clone() {
      return new RunningManParams(this);
    }

    /// <summary>Field number for the "velocity" field.</summary>
    public const int VelocityFieldNumber = 1;
    /// <summary>
    /// Null means absent. The setter stores the given reference as it is, so changes made through a
    /// Vec2Value the caller still holds show up in this message.
    /// </summary>
    private global::Elraria.Api.Vec2Value velocity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Vec2Value Velocity {
      get { return velocity_; }
      set {
        velocity_ = value;
      }
    }

    /// <summary>Field number for the "swing_height" field.</summary>
    public const int SwingHeightFieldNumber = 2;
    /// <summary>
    /// Tag 18 is 2 &lt;&lt; 3 | 2: the double is wrapped in a length-delimited message so that null
    /// stays distinct from 0.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_swingHeight_codec = pb::FieldCodec.ForStructWrapper<double>(18);
    private double? swingHeight_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? SwingHeight {
      get { return swingHeight_; }
      set {
        swingHeight_ = value;
      }
    }

    /// <summary>Field number for the "spread" field.</summary>
    public const int SpreadFieldNumber = 3;
    private static readonly pb::FieldCodec<double?> _single_spread_codec = pb::FieldCodec.ForStructWrapper<double>(26);
    private double? spread_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Spread {
      get { return spread_; }
      set {
        spread_ = value;
      }
    }

    /// <summary>Field number for the "reverse" field.</summary>
    public const int ReverseFieldNumber = 4;
    /// <summary>
    /// Tag 34 is 4 &lt;&lt; 3 | 2, so false and null are encoded differently.
    /// </summary>
    private static readonly pb::FieldCodec<bool?> _single_reverse_codec = pb::FieldCodec.ForStructWrapper<bool>(34);
    private bool? reverse_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool? Reverse {
      get { return reverse_; }
      set {
        reverse_ = value;
      }
    }

    /// <summary>Field number for the "pre_move_cycles" field.</summary>
    public const int PreMoveCyclesFieldNumber = 5;
    /// <summary>
    /// Tag 42 is 5 &lt;&lt; 3 | 2, and the int is wrapped like the other values.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_preMoveCycles_codec = pb::FieldCodec.ForStructWrapper<int>(42);
    private int? preMoveCycles_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int? PreMoveCycles {
      get { return preMoveCycles_; }
      set {
        preMoveCycles_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RunningManParams);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RunningManParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal, a single null as unequal, and otherwise uses the
      // Equals of Vec2Value.
      if (!object.Equals(Velocity, other.Velocity)) return false;
      // The doubles are compared by bit pattern, so identical NaNs match and 0.0 differs from
      // -0.0.
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(SwingHeight, other.SwingHeight)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Spread, other.Spread)) return false;
      if (Reverse != other.Reverse) return false;
      // This is a lifted int? comparison, so absent and 0 count as different.
      if (PreMoveCycles != other.PreMoveCycles) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that are present, so an empty instance hashes to
      // 1.
      int hash = 1;
      if (velocity_ != null) hash ^= Velocity.GetHashCode();
      if (swingHeight_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(SwingHeight);
      if (spread_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Spread);
      if (reverse_ != null) hash ^= Reverse.GetHashCode();
      if (preMoveCycles_ != null) hash ^= PreMoveCycles.GetHashCode();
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
      if (velocity_ != null) {
        // Tag 10 is field 1 with wire type 2. WriteMessage then writes the length of Velocity
        // followed by its bytes.
        output.WriteRawTag(10);
        output.WriteMessage(Velocity);
      }
      if (swingHeight_ != null) {
        _single_swingHeight_codec.WriteTagAndValue(output, SwingHeight);
      }
      if (spread_ != null) {
        _single_spread_codec.WriteTagAndValue(output, Spread);
      }
      if (reverse_ != null) {
        _single_reverse_codec.WriteTagAndValue(output, Reverse);
      }
      if (preMoveCycles_ != null) {
        _single_preMoveCycles_codec.WriteTagAndValue(output, PreMoveCycles);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (velocity_ != null) {
        // The 1 is the tag byte, and ComputeMessageSize counts both the length prefix and the body
        // of the nested message.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Velocity);
      }
      if (swingHeight_ != null) {
        size += _single_swingHeight_codec.CalculateSizeWithTag(SwingHeight);
      }
      if (spread_ != null) {
        size += _single_spread_codec.CalculateSizeWithTag(Spread);
      }
      if (reverse_ != null) {
        size += _single_reverse_codec.CalculateSizeWithTag(Reverse);
      }
      if (preMoveCycles_ != null) {
        size += _single_preMoveCycles_codec.CalculateSizeWithTag(PreMoveCycles);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RunningManParams other) {
      // A null source is ignored and this instance is left unchanged.
      if (other == null) {
        return;
      }
      if (other.velocity_ != null) {
        // An absent Velocity is first created empty so the fields of the source merge into it. An
        // existing Velocity keeps any fields the source does not set.
        if (velocity_ == null) {
          Velocity = new global::Elraria.Api.Vec2Value();
        }
        Velocity.MergeFrom(other.Velocity);
      }
      if (other.swingHeight_ != null) {
        // A present source value overwrites this field only if the field is null or the value is
        // non-zero.
        if (swingHeight_ == null || other.SwingHeight != 0D) {
          SwingHeight = other.SwingHeight;
        }
      }
      if (other.spread_ != null) {
        if (spread_ == null || other.Spread != 0D) {
          Spread = other.Spread;
        }
      }
      if (other.reverse_ != null) {
        if (reverse_ == null || other.Reverse != false) {
          Reverse = other.Reverse;
        }
      }
      if (other.preMoveCycles_ != null) {
        // For example, with PreMoveCycles = 3 here and 0 in other, the field stays 3; with it null
        // here, it becomes 0.
        if (preMoveCycles_ == null || other.PreMoveCycles != 0) {
          PreMoveCycles = other.PreMoveCycles;
        }
      }
      // The unknown fields of both instances are appended together rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which stops the loop. Tags are handled in the
      // order they arrive.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag without a case is kept rather than rejected, including a known field number
            // that arrives with another wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Repeated occurrences of field 1 merge into the same Velocity instead of replacing
            // it, the same as in the message merge.
            if (velocity_ == null) {
              Velocity = new global::Elraria.Api.Vec2Value();
            }
            input.ReadMessage(Velocity);
            break;
          }
          case 18: {
            double? value = _single_swingHeight_codec.Read(input);
            // A zero read from the stream only fills a null field and does not overwrite an
            // existing value.
            if (swingHeight_ == null || value != 0D) {
              SwingHeight = value;
            }
            break;
          }
          case 26: {
            double? value = _single_spread_codec.Read(input);
            if (spread_ == null || value != 0D) {
              Spread = value;
            }
            break;
          }
          case 34: {
            bool? value = _single_reverse_codec.Read(input);
            if (reverse_ == null || value != false) {
              Reverse = value;
            }
            break;
          }
          case 42: {
            int? value = _single_preMoveCycles_codec.Read(input);
            // As with the other wrapped fields, a later 0 leaves an earlier non-zero count in
            // place.
            if (preMoveCycles_ == null || value != 0) {
              PreMoveCycles = value;
            }
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
