/*
 * Defines two Google.Protobuf message classes, SideParams and JumpParams, that hold a choice of
 * side and a set of optional jump settings and convert them to and from the protobuf binary
 * format. Each class follows the same path: the descriptor and parser are static, WriteTo and
 * CalculateSize walk the fields in field-number order, and the two MergeFrom overloads fold
 * another instance or an input stream into the current one. SideParams treats its zero enum value
 * as "not set". JumpParams uses nullable wrapper fields, so an unset value is kept distinct from
 * zero. Unrecognised input is kept in _unknownFields and written back after the known fields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.Spot {

  #region Messages
  /// <summary>
  /// Message with a single enum field; the value Unknown (0) counts as absent everywhere in this
  /// class.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class SideParams : pb::IMessage<SideParams>, pb::IMessage {
    /// <summary>
    /// Holds wire data with tags this class does not recognise; it stays null until such data is
    /// read or merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SideParams> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up entry 11 in the message list of the shared file descriptor, so the index must
      // match where SideParams sits in that list.
      get { return global::Elraria.Api.Spot.ChoreographyParamsReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SideParams() {
    }

    /// <summary>
    /// Copy constructor: the enum is copied by value, and the unknown-field set is passed through
    /// UnknownFieldSet.Clone.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SideParams(SideParams other) : this() {
      side_ = other.side_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SideParams Clone() {
      return new SideParams(this);
    }

    /// <summary>Field number for the "side" field.</summary>
    public const int SideFieldNumber = 1;
    /// <summary>
    /// Starts as Unknown, which is also what an instance reports when the field never appeared on
    /// the wire.
    /// </summary>
    private global::Elraria.Api.Spot.SideParams.Types.Side side_ = global::Elraria.Api.Spot.SideParams.Types.Side.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.SideParams.Types.Side Side {
      get { return side_; }
      set {
        side_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SideParams);
    }

    /// <summary>
    /// Two instances are equal when their Side values match and their unknown-field sets compare
    /// equal; null is never equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SideParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Side != other.Side) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Unknown is left out of the hash, matching its omission from the wire, so two instances
      // that are equal also hash the same.
      int hash = 1;
      if (Side != global::Elraria.Api.Spot.SideParams.Types.Side.Unknown) hash ^= Side.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces a JSON-style text of the message for logging and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes Side only when it is not Unknown; for example, Right is written as tag byte 8 (field
    /// 1, varint) followed by varint 2, then any unknown fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Side != global::Elraria.Api.Spot.SideParams.Types.Side.Unknown) {
        output.WriteRawTag(8);
        output.WriteEnum((int) Side);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must agree byte-for-byte with WriteTo; Side = Right gives 1 tag byte + 1 varint byte = 2.
      int size = 0;
      if (Side != global::Elraria.Api.Spot.SideParams.Types.Side.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Side);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// A null argument is ignored; a Side of Unknown in other never overwrites the current value.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SideParams other) {
      if (other == null) {
        return;
      }
      if (other.Side != global::Elraria.Api.Spot.SideParams.Types.Side.Unknown) {
        Side = other.Side;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0, which marks the end of the input.
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          default:
            // Any tag other than 8 is stored in the unknown-field set instead of being rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // Unlike the object merge, a value read from the wire is always assigned, including 0;
            // integers outside the enum are kept as they are and written back unchanged.
            Side = (global::Elraria.Api.Spot.SideParams.Types.Side) input.ReadEnum();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Parser used by the static Parser property; every parse starts from an empty instance.
    /// </summary>
    private static readonly pb::MessageParser<SideParams> _parser = new pb::MessageParser<SideParams>(() => new SideParams());
    #region Nested types
    /// <summary>Container for nested types declared in the SideParams message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Zero is the "not set" value, so new members must use other numbers.
      /// </summary>
      public enum Side {
        [pbr::OriginalName("SIDE_UNKNOWN")] Unknown = 0,
        /// <summary>
        ///left side
        /// </summary>
        [pbr::OriginalName("SIDE_LEFT")] Left = 1,
        /// <summary>
        ///right side
        /// </summary>
        [pbr::OriginalName("SIDE_RIGHT")] Right = 2,
      }

    }
    #endregion

  }

  /// <summary>
  ///(all fields below are optional)
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class JumpParams : pb::IMessage<JumpParams>, pb::IMessage {
    /// <summary>
    /// Unknown wire data for JumpParams; every known field except LeadLegPair is nullable, so null
    /// means "not provided", as opposed to an explicit zero or false.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<JumpParams> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Entry 12 in the same descriptor's message list; it follows the SideParams entry.
      get { return global::Elraria.Api.Spot.ChoreographyParamsReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JumpParams() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JumpParams(JumpParams other) : this() {
      // Nullable scalars and the enum are copied directly; only Translation, a message, needs its
      // own Clone.
      Yaw = other.Yaw;
      FlightSlices = other.FlightSlices;
      StanceWidth = other.StanceWidth;
      StanceLength = other.StanceLength;
      Absolute = other.Absolute;
      // Copies Translation through Clone so the copy does not share the nested object with the
      // source; a null Translation stays null.
      translation_ = other.translation_ != null ? other.translation_.Clone() : null;
      SplitFraction = other.SplitFraction;
      leadLegPair_ = other.leadLegPair_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public JumpParams Clone() {
      return new JumpParams(this);
    }

    /// <summary>Field number for the "yaw" field.</summary>
    public const int YawFieldNumber = 1;
    /// <summary>
    /// Null means the yaw was not sent; a non-null 0 is an explicit zero and is written to the
    /// wire.
    /// </summary>
    private double? yaw_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Yaw {
      get { return yaw_; }
      set {
        yaw_ = value;
      }
    }

    /// <summary>Field number for the "flight_slices" field.</summary>
    public const int FlightSlicesFieldNumber = 2;
    private double? flightSlices_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? FlightSlices {
      get { return flightSlices_; }
      set {
        flightSlices_ = value;
      }
    }

    /// <summary>Field number for the "stance_width" field.</summary>
    public const int StanceWidthFieldNumber = 3;
    private double? stanceWidth_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? StanceWidth {
      get { return stanceWidth_; }
      set {
        stanceWidth_ = value;
      }
    }

    /// <summary>Field number for the "stance_length" field.</summary>
    public const int StanceLengthFieldNumber = 4;
    private double? stanceLength_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? StanceLength {
      get { return stanceLength_; }
      set {
        stanceLength_ = value;
      }
    }

    /// <summary>Field number for the "absolute" field.</summary>
    public const int AbsoluteFieldNumber = 5;
    /// <summary>
    /// Nullable so that an explicit false can be told apart from "not provided".
    /// </summary>
    private bool? absolute_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool? Absolute {
      get { return absolute_; }
      set {
        absolute_ = value;
      }
    }

    /// <summary>Field number for the "translation" field.</summary>
    public const int TranslationFieldNumber = 6;
    /// <summary>
    /// Nested message; null means absent, and MergeFrom merges into an existing instance rather
    /// than replacing it.
    /// </summary>
    private global::Elraria.Api.Vec2Value translation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Vec2Value Translation {
      get { return translation_; }
      set {
        translation_ = value;
      }
    }

    /// <summary>Field number for the "split_fraction" field.</summary>
    public const int SplitFractionFieldNumber = 7;
    private double? splitFraction_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? SplitFraction {
      get { return splitFraction_; }
      set {
        splitFraction_ = value;
      }
    }

    /// <summary>Field number for the "lead_leg_pair" field.</summary>
    public const int LeadLegPairFieldNumber = 8;
    /// <summary>
    /// Plain enum with no nullable wrapper, so as in SideParams, Unknown (0) stands for "not set".
    /// </summary>
    private global::Elraria.Api.Spot.JumpParams.Types.Lead leadLegPair_ = global::Elraria.Api.Spot.JumpParams.Types.Lead.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.JumpParams.Types.Lead LeadLegPair {
      get { return leadLegPair_; }
      set {
        leadLegPair_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as JumpParams);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(JumpParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The bitwise comparer compares the raw bits of the doubles, so NaN equals NaN, while 0.0
      // and -0.0 are unequal; two nulls are equal.
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Yaw, other.Yaw)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(FlightSlices, other.FlightSlices)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(StanceWidth, other.StanceWidth)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(StanceLength, other.StanceLength)) return false;
      if (Absolute != other.Absolute) return false;
      // Null-safe comparison of the nested messages, which falls back to Vec2Value's own Equals.
      if (!object.Equals(Translation, other.Translation)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(SplitFraction, other.SplitFraction)) return false;
      if (LeadLegPair != other.LeadLegPair) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs in the hash of each present field only, so unset fields leave the hash unchanged and
      // it stays in line with Equals.
      int hash = 1;
      if (yaw_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Yaw);
      if (flightSlices_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(FlightSlices);
      if (stanceWidth_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(StanceWidth);
      if (stanceLength_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(StanceLength);
      if (absolute_ != null) hash ^= Absolute.GetHashCode();
      if (translation_ != null) hash ^= Translation.GetHashCode();
      if (splitFraction_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(SplitFraction);
      if (LeadLegPair != global::Elraria.Api.Spot.JumpParams.Types.Lead.Unknown) hash ^= LeadLegPair.GetHashCode();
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
      if (yaw_ != null) {
        // The wrapper codec writes tag 10 (field 1, length-delimited) and a nested message; Yaw =
        // 0.5 takes 1 tag + 1 length + 1 inner tag + 8 bytes = 11 bytes.
        _single_yaw_codec.WriteTagAndValue(output, Yaw);
      }
      if (flightSlices_ != null) {
        _single_flightSlices_codec.WriteTagAndValue(output, FlightSlices);
      }
      if (stanceWidth_ != null) {
        _single_stanceWidth_codec.WriteTagAndValue(output, StanceWidth);
      }
      if (stanceLength_ != null) {
        _single_stanceLength_codec.WriteTagAndValue(output, StanceLength);
      }
      if (absolute_ != null) {
        _single_absolute_codec.WriteTagAndValue(output, Absolute);
      }
      if (translation_ != null) {
        // Tag 50 is field 6 with the length-delimited wire type; WriteMessage writes the length
        // prefix before the nested bytes.
        output.WriteRawTag(50);
        output.WriteMessage(Translation);
      }
      if (splitFraction_ != null) {
        _single_splitFraction_codec.WriteTagAndValue(output, SplitFraction);
      }
      if (LeadLegPair != global::Elraria.Api.Spot.JumpParams.Types.Lead.Unknown) {
        // Tag 64 is field 8 with the varint wire type; for example, Hind is written as 64 followed
        // by 3.
        output.WriteRawTag(64);
        output.WriteEnum((int) LeadLegPair);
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
      if (flightSlices_ != null) {
        size += _single_flightSlices_codec.CalculateSizeWithTag(FlightSlices);
      }
      if (stanceWidth_ != null) {
        size += _single_stanceWidth_codec.CalculateSizeWithTag(StanceWidth);
      }
      if (stanceLength_ != null) {
        size += _single_stanceLength_codec.CalculateSizeWithTag(StanceLength);
      }
      if (absolute_ != null) {
        size += _single_absolute_codec.CalculateSizeWithTag(Absolute);
      }
      if (translation_ != null) {
        // The 1 covers tag 50; ComputeMessageSize adds the length prefix and the nested size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Translation);
      }
      if (splitFraction_ != null) {
        size += _single_splitFraction_codec.CalculateSizeWithTag(SplitFraction);
      }
      if (LeadLegPair != global::Elraria.Api.Spot.JumpParams.Types.Lead.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) LeadLegPair);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(JumpParams other) {
      if (other == null) {
        return;
      }
      if (other.yaw_ != null) {
        // A present value replaces this one only if this one is unset or the incoming value is
        // nonzero; for example, this Yaw 1.5 merged with other Yaw 0 stays 1.5, but merged with
        // null Yaw it is untouched, and a null Yaw takes the 0.
        if (yaw_ == null || other.Yaw != 0D) {
          Yaw = other.Yaw;
        }
      }
      if (other.flightSlices_ != null) {
        if (flightSlices_ == null || other.FlightSlices != 0D) {
          FlightSlices = other.FlightSlices;
        }
      }
      if (other.stanceWidth_ != null) {
        if (stanceWidth_ == null || other.StanceWidth != 0D) {
          StanceWidth = other.StanceWidth;
        }
      }
      if (other.stanceLength_ != null) {
        if (stanceLength_ == null || other.StanceLength != 0D) {
          StanceLength = other.StanceLength;
        }
      }
      if (other.absolute_ != null) {
        // The same rule for the bool: an incoming false fills an unset field but never clears an
        // existing true.
        if (absolute_ == null || other.Absolute != false) {
          Absolute = other.Absolute;
        }
      }
      if (other.translation_ != null) {
        // Creates an empty Vec2Value first so that other's Translation is merged field by field
        // into it.
        if (translation_ == null) {
          Translation = new global::Elraria.Api.Vec2Value();
        }
        Translation.MergeFrom(other.Translation);
      }
      if (other.splitFraction_ != null) {
        if (splitFraction_ == null || other.SplitFraction != 0D) {
          SplitFraction = other.SplitFraction;
        }
      }
      // An incoming Unknown leaves the current lead unchanged.
      if (other.LeadLegPair != global::Elraria.Api.Spot.JumpParams.Types.Lead.Unknown) {
        LeadLegPair = other.LeadLegPair;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          default:
            // Tags not listed below, including known field numbers with an unexpected wire type,
            // go to the unknown-field set.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Reads the nested wrapper message for field 1 and returns its double.
            double? value = _single_yaw_codec.Read(input);
            if (yaw_ == null || value != 0D) {
              Yaw = value;
            }
            break;
          }
          case 18: {
            double? value = _single_flightSlices_codec.Read(input);
            if (flightSlices_ == null || value != 0D) {
              FlightSlices = value;
            }
            break;
          }
          case 26: {
            double? value = _single_stanceWidth_codec.Read(input);
            if (stanceWidth_ == null || value != 0D) {
              StanceWidth = value;
            }
            break;
          }
          case 34: {
            double? value = _single_stanceLength_codec.Read(input);
            if (stanceLength_ == null || value != 0D) {
              StanceLength = value;
            }
            break;
          }
          case 42: {
            bool? value = _single_absolute_codec.Read(input);
            if (absolute_ == null || value != false) {
              Absolute = value;
            }
            break;
          }
          // If Translation appears more than once in the input, each occurrence is merged into the
          // same instance.
          case 50: {
            if (translation_ == null) {
              Translation = new global::Elraria.Api.Vec2Value();
            }
            input.ReadMessage(Translation);
            break;
          }
          case 58: {
            double? value = _single_splitFraction_codec.Read(input);
            if (splitFraction_ == null || value != 0D) {
              SplitFraction = value;
            }
            break;
          }
          case 64: {
            // The enum is assigned whatever integer was read, Unknown included, with no range
            // check.
            LeadLegPair = (global::Elraria.Api.Spot.JumpParams.Types.Lead) input.ReadEnum();
            break;
          }
        }
      }
    }

    private static readonly pb::MessageParser<JumpParams> _parser = new pb::MessageParser<JumpParams>(() => new JumpParams());
    /// <summary>
    /// Each wrapper codec is built with its full tag (field number &lt;&lt; 3 | 2), so 10 is field
    /// 1; the others follow the same pattern for fields 2–5 and 7.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_yaw_codec = pb::FieldCodec.ForStructWrapper<double>(10);
    private static readonly pb::FieldCodec<double?> _single_flightSlices_codec = pb::FieldCodec.ForStructWrapper<double>(18);
    private static readonly pb::FieldCodec<double?> _single_stanceWidth_codec = pb::FieldCodec.ForStructWrapper<double>(26);
    private static readonly pb::FieldCodec<double?> _single_stanceLength_codec = pb::FieldCodec.ForStructWrapper<double>(34);
    private static readonly pb::FieldCodec<bool?> _single_absolute_codec = pb::FieldCodec.ForStructWrapper<bool>(42);
    private static readonly pb::FieldCodec<double?> _single_splitFraction_codec = pb::FieldCodec.ForStructWrapper<double>(58);
    #region Nested types
    /// <summary>Container for nested types declared in the JumpParams message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Zero is the "not set" value, so the remaining members start at 1.
      /// </summary>
      public enum Lead {
        [pbr::OriginalName("LEAD_UNKNOWN")] Unknown = 0,
        /// <summary>
        ///auto lead
        /// </summary>
        [pbr::OriginalName("LEAD_AUTO")] Auto = 1,
        /// <summary>
        ///lead with the front legs
        /// </summary>
        [pbr::OriginalName("LEAD_FRONT")] Front = 2,
        /// <summary>
        ///lead with the hind legs
        /// </summary>
        [pbr::OriginalName("LEAD_HIND")] Hind = 3,
        /// <summary>
        ///lead with the left legs
        /// </summary>
        [pbr::OriginalName("LEAD_LEFT")] Left = 4,
        /// <summary>
        ///lead with the right legs
        /// </summary>
        [pbr::OriginalName("LEAD_RIGHT")] Right = 5,
      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
