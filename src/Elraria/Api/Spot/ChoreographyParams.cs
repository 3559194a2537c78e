/*
 * Defines three protobuf message types, Pace2StepParams, ChickenHeadParams and ClapParams, each
 * holding vector submessages plus optional wrapped numeric or boolean values, where null means the
 * value is absent and nothing is written for it. A parse runs through the static parser, which
 * creates an empty instance and fills it with MergeFrom(CodedInputStream). Serialization runs
 * through CalculateSize and WriteTo, which must agree field for field. MergeFrom(other) combines
 * two instances in memory, and Clone copies one deeply. Static state is limited to readonly
 * parsers and codecs, and each type finds its descriptor by a fixed index into
 * ChoreographyParamsReflection.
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
/// Carries a 2-D motion vector and three optional wrapped values for a stepping move. Each wrapped
/// value is null until set or read, and a null value is left out of the encoded bytes entirely.
/// </summary>
public sealed class Pace2StepParams : pb::IMessage<Pace2StepParams>
{
  /// <summary>
  /// Each parse gets a fresh instance from the parameterless constructor, so parsing always starts
  /// with every field null.
  /// </summary>
  private static readonly pb::MessageParser<Pace2StepParams> _parser = new pb::MessageParser<Pace2StepParams>(() => new Pace2StepParams());
  /// <summary>
  /// Holds fields whose tags match no case in the parse switch, so they survive a read-then-write
  /// round trip. Stays null until such a field appears.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<Pace2StepParams> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 18 must match this message's position in the reflection descriptor's message list.
    // Otherwise reflection and JSON output would describe a different message.
    get { return global::Elraria.Api.Spot.ChoreographyParamsReflection.Descriptor.MessageTypes[18]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Pace2StepParams() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Pace2StepParams(Pace2StepParams other) : this() {
    // The vector is cloned so that edits to the copy's Motion never reach the source. The nullable
    // values are structs and are copied by plain assignment.
    motion_ = other.motion_ != null ? other.motion_.Clone() : null;
    SwingHeight = other.SwingHeight;
    SwingVelocity = other.SwingVelocity;
    Absolute = other.Absolute;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Pace2StepParams Clone() {
    return new Pace2StepParams(this);
  }

  /// <summary>Field number for the "motion" field.</summary>
  public const int MotionFieldNumber = 1;
  private global::Elraria.Api.Vec2Value motion_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.Vec2Value Motion {
    get { return motion_; }
    set {
      motion_ = value;
    }
  }

  /// <summary>Field number for the "swing_height" field.</summary>
  public const int SwingHeightFieldNumber = 3;
  /// <summary>
  /// Tag 26 is field 3 shifted left by 3, OR wire type 2. The value goes out as a length-delimited
  /// DoubleValue wrapper instead of a raw double, which is what lets null stay distinct from 0.
  /// </summary>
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
  /// Tag 34 = (4 &lt;&lt; 3) | 2, again a length-delimited DoubleValue wrapper.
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

  /// <summary>Field number for the "absolute" field.</summary>
  public const int AbsoluteFieldNumber = 5;
  /// <summary>
  /// Tag 42 = (5 &lt;&lt; 3) | 2. The flag travels inside a BoolValue wrapper, so null, false and
  /// true are three different states.
  /// </summary>
  private static readonly pb::FieldCodec<bool?> _single_absolute_codec = pb::FieldCodec.ForStructWrapper<bool>(42);
  private bool? absolute_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool? Absolute {
    get { return absolute_; }
    set {
      absolute_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The `as` cast yields null for any other type, and the typed overload turns that null into
    // false.
    return Equals(other as Pace2StepParams);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(Pace2StepParams other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals treats two null vectors as equal and one null as unequal. Otherwise it defers
    // to Vec2Value's own Equals.
    if (!object.Equals(Motion, other.Motion)) return false;
    // Doubles are compared by bit pattern, so NaN equals NaN while 0.0 and -0.0 differ. This keeps
    // Equals consistent with the bitwise hash below.
    if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(SwingHeight, other.SwingHeight)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(SwingVelocity, other.SwingVelocity)) return false;
    // The lifted bool? comparison counts null and false as different, which matches WriteTo
    // writing false but not null.
    if (Absolute != other.Absolute) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each present field's hash. Absent fields add nothing, so an empty
    // message hashes to 1.
    int hash = 1;
    if (motion_ != null) hash ^= Motion.GetHashCode();
    if (swingHeight_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(SwingHeight);
    if (swingVelocity_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(SwingVelocity);
    if (absolute_ != null) hash ^= Absolute.GetHashCode();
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
    // Fields are written in field-number order. Tag 10 = (1 << 3) | 2, and WriteMessage follows it
    // with a length prefix and the vector's bytes.
    if (motion_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(Motion);
    }
    if (swingHeight_ != null) {
      _single_swingHeight_codec.WriteTagAndValue(output, SwingHeight);
    }
    if (swingVelocity_ != null) {
      _single_swingVelocity_codec.WriteTagAndValue(output, SwingVelocity);
    }
    if (absolute_ != null) {
      _single_absolute_codec.WriteTagAndValue(output, Absolute);
    }
    // Unknown fields are always appended after the known ones, even if they appeared earlier in
    // the input that was parsed.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (motion_ != null) {
      // The 1 is the single byte of tag 10, and ComputeMessageSize adds the length prefix plus the
      // body. If this sum disagreed with WriteTo, an enclosing message would write a wrong length
      // prefix.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Motion);
    }
    if (swingHeight_ != null) {
      size += _single_swingHeight_codec.CalculateSizeWithTag(SwingHeight);
    }
    if (swingVelocity_ != null) {
      size += _single_swingVelocity_codec.CalculateSizeWithTag(SwingVelocity);
    }
    if (absolute_ != null) {
      size += _single_absolute_codec.CalculateSizeWithTag(Absolute);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(Pace2StepParams other) {
    if (other == null) {
      return;
    }
    // The incoming vector is merged into the existing one field by field rather than replacing it.
    // A new vector is created first only when this one has none.
    if (other.motion_ != null) {
      if (motion_ == null) {
        Motion = new global::Elraria.Api.Vec2Value();
      }
      Motion.MergeFrom(other.Motion);
    }
    if (other.swingHeight_ != null) {
      // A present zero fills only an empty slot. Example: this 0.5 and other 0 leaves 0.5; this
      // null and other 0 gives 0. Since -0.0 != 0D is false in C#, -0.0 is treated like 0.
      if (swingHeight_ == null || other.SwingHeight != 0D) {
        SwingHeight = other.SwingHeight;
      }
    }
    if (other.swingVelocity_ != null) {
      if (swingVelocity_ == null || other.SwingVelocity != 0D) {
        SwingVelocity = other.SwingVelocity;
      }
    }
    if (other.absolute_ != null) {
      // A present false only fills an empty slot; it never overwrites an existing true. A present
      // true always wins.
      if (absolute_ == null || other.Absolute != false) {
        Absolute = other.Absolute;
      }
    }
    // The helper returns the combined set, so its result has to be assigned back rather than
    // ignored.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length limit, and that ends the
    // loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Cases match whole tags, not just field numbers. A known field number sent with another
          // wire type, such as field 3 as tag 25, lands here and is kept as unknown.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        // When tag 10 appears again, the data merges into the same vector, so a later occurrence
        // changes only the components it carries.
        case 10: {
          if (motion_ == null) {
            Motion = new global::Elraria.Api.Vec2Value();
          }
          input.ReadMessage(Motion);
          break;
        }
        case 26: {
          double? value = _single_swingHeight_codec.Read(input);
          // Follows the same zero rule as MergeFrom(other): a later 0 does not clear a value
          // already read, while a later non-zero value replaces it.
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
        case 42: {
          bool? value = _single_absolute_codec.Read(input);
          // A later false does not clear a true already read from earlier bytes.
          if (absolute_ == null || value != false) {
            Absolute = value;
          }
          break;
        }
      }
    }
  }

}
/// <summary>
/// Carries a 3-D bob magnitude vector and two optional wrapped doubles, using field numbers 1 to 3.
/// Null means absent, exactly as in the other types here.
/// </summary>
public sealed class ChickenHeadParams : pb::IMessage<ChickenHeadParams>
{
  private static readonly pb::MessageParser<ChickenHeadParams> _parser = new pb::MessageParser<ChickenHeadParams>(() => new ChickenHeadParams());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ChickenHeadParams> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 19 ties this class to its entry in the reflection descriptor and must follow the
    // message order there.
    get { return global::Elraria.Api.Spot.ChoreographyParamsReflection.Descriptor.MessageTypes[19]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ChickenHeadParams() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ChickenHeadParams(ChickenHeadParams other) : this() {
    // Only the vector needs a deep copy; the two nullable doubles are copied by value.
    bobMagnitude_ = other.bobMagnitude_ != null ? other.bobMagnitude_.Clone() : null;
    BobFrequency = other.BobFrequency;
    Bounce = other.Bounce;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ChickenHeadParams Clone() {
    return new ChickenHeadParams(this);
  }

  /// <summary>Field number for the "bob_magnitude" field.</summary>
  public const int BobMagnitudeFieldNumber = 1;
  private global::Elraria.Api.Vec3Value bobMagnitude_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.Vec3Value BobMagnitude {
    get { return bobMagnitude_; }
    set {
      bobMagnitude_ = value;
    }
  }

  /// <summary>Field number for the "bob_frequency" field.</summary>
  public const int BobFrequencyFieldNumber = 2;
  /// <summary>
  /// Tag 18 = (2 &lt;&lt; 3) | 2, a length-delimited DoubleValue wrapper for field 2.
  /// </summary>
  private static readonly pb::FieldCodec<double?> _single_bobFrequency_codec = pb::FieldCodec.ForStructWrapper<double>(18);
  private double? bobFrequency_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double? BobFrequency {
    get { return bobFrequency_; }
    set {
      bobFrequency_ = value;
    }
  }

  /// <summary>Field number for the "bounce" field.</summary>
  public const int BounceFieldNumber = 3;
  /// <summary>
  /// Tag 26 = (3 &lt;&lt; 3) | 2. It reuses the numeric tag of Pace2StepParams' swing height
  /// without conflict, because each class reads tags only inside its own switch.
  /// </summary>
  private static readonly pb::FieldCodec<double?> _single_bounce_codec = pb::FieldCodec.ForStructWrapper<double>(26);
  private double? bounce_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double? Bounce {
    get { return bounce_; }
    set {
      bounce_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as ChickenHeadParams);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ChickenHeadParams other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Null-aware vector comparison comes first, then bitwise double comparison, then the unknown
    // fields. All of them must match.
    if (!object.Equals(BobMagnitude, other.BobMagnitude)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(BobFrequency, other.BobFrequency)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Bounce, other.Bounce)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // The XOR hash skips absent fields, so two messages that both lack a field still hash the
    // same.
    if (bobMagnitude_ != null) hash ^= BobMagnitude.GetHashCode();
    if (bobFrequency_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(BobFrequency);
    if (bounce_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Bounce);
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
    // Tag 10 = (1 << 3) | 2, followed by the length-prefixed bytes of the vector.
    if (bobMagnitude_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(BobMagnitude);
    }
    if (bobFrequency_ != null) {
      _single_bobFrequency_codec.WriteTagAndValue(output, BobFrequency);
    }
    if (bounce_ != null) {
      _single_bounce_codec.WriteTagAndValue(output, Bounce);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (bobMagnitude_ != null) {
      // One byte for tag 10 plus the vector's length prefix and body. This must stay in step with
      // WriteTo.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(BobMagnitude);
    }
    if (bobFrequency_ != null) {
      size += _single_bobFrequency_codec.CalculateSizeWithTag(BobFrequency);
    }
    if (bounce_ != null) {
      size += _single_bounce_codec.CalculateSizeWithTag(Bounce);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ChickenHeadParams other) {
    if (other == null) {
      return;
    }
    // Present vectors merge component-wise into the existing one, or into a new one when this
    // message has none.
    if (other.bobMagnitude_ != null) {
      if (bobMagnitude_ == null) {
        BobMagnitude = new global::Elraria.Api.Vec3Value();
      }
      BobMagnitude.MergeFrom(other.BobMagnitude);
    }
    if (other.bobFrequency_ != null) {
      // A present 0 from the other message overwrites only an unset frequency. Example: 2.0 merged
      // with 0 stays 2.0.
      if (bobFrequency_ == null || other.BobFrequency != 0D) {
        BobFrequency = other.BobFrequency;
      }
    }
    if (other.bounce_ != null) {
      // Follows the same rule for bounce: a zero fills an empty slot but never replaces a set
      // value.
      if (bounce_ == null || other.Bounce != 0D) {
        Bounce = other.Bounce;
      }
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        // A repeated tag 10 keeps merging into one vector instance rather than starting a new one.
        case 10: {
          if (bobMagnitude_ == null) {
            BobMagnitude = new global::Elraria.Api.Vec3Value();
          }
          input.ReadMessage(BobMagnitude);
          break;
        }
        case 18: {
          double? value = _single_bobFrequency_codec.Read(input);
          // When frequency appears twice, the second occurrence wins unless it is zero and a value
          // is already held.
          if (bobFrequency_ == null || value != 0D) {
            BobFrequency = value;
          }
          break;
        }
        case 26: {
          double? value = _single_bounce_codec.Read(input);
          // Bounce follows the same rule: a later zero cannot clear a value read earlier.
          if (bounce_ == null || value != 0D) {
            Bounce = value;
          }
          break;
        }
      }
    }
  }

}
/// <summary>
/// Carries two 3-D vectors, direction and location, plus optional wrapped speed and clap distance
/// values, using field numbers 1 to 4.
/// </summary>
public sealed class ClapParams : pb::IMessage<ClapParams>
{
  private static readonly pb::MessageParser<ClapParams> _parser = new pb::MessageParser<ClapParams>(() => new ClapParams());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ClapParams> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 20 must match this message's position in the reflection descriptor's list.
    get { return global::Elraria.Api.Spot.ChoreographyParamsReflection.Descriptor.MessageTypes[20]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClapParams() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClapParams(ClapParams other) : this() {
    // Each vector is cloned separately, so the copy shares no vector instance with the source.
    direction_ = other.direction_ != null ? other.direction_.Clone() : null;
    location_ = other.location_ != null ? other.location_.Clone() : null;
    Speed = other.Speed;
    ClapDistance = other.ClapDistance;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClapParams Clone() {
    return new ClapParams(this);
  }

  /// <summary>Field number for the "direction" field.</summary>
  public const int DirectionFieldNumber = 1;
  private global::Elraria.Api.Vec3Value direction_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.Vec3Value Direction {
    get { return direction_; }
    set {
      direction_ = value;
    }
  }

  /// <summary>Field number for the "location" field.</summary>
  public const int LocationFieldNumber = 2;
  private global::Elraria.Api.Vec3Value location_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.Vec3Value Location {
    get { return location_; }
    set {
      location_ = value;
    }
  }

  /// <summary>Field number for the "speed" field.</summary>
  public const int SpeedFieldNumber = 3;
  /// <summary>
  /// Tag 26 = (3 &lt;&lt; 3) | 2, a length-delimited DoubleValue wrapper for speed.
  /// </summary>
  private static readonly pb::FieldCodec<double?> _single_speed_codec = pb::FieldCodec.ForStructWrapper<double>(26);
  private double? speed_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double? Speed {
    get { return speed_; }
    set {
      speed_ = value;
    }
  }

  /// <summary>Field number for the "clap_distance" field.</summary>
  public const int ClapDistanceFieldNumber = 4;
  /// <summary>
  /// Tag 34 = (4 &lt;&lt; 3) | 2, a length-delimited DoubleValue wrapper for clap distance.
  /// </summary>
  private static readonly pb::FieldCodec<double?> _single_clapDistance_codec = pb::FieldCodec.ForStructWrapper<double>(34);
  private double? clapDistance_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double? ClapDistance {
    get { return clapDistance_; }
    set {
      clapDistance_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as ClapParams);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ClapParams other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Both vectors are compared null-aware: two absent vectors are equal, and one absent vector
    // makes the messages unequal.
    if (!object.Equals(Direction, other.Direction)) return false;
    if (!object.Equals(Location, other.Location)) return false;
    // The bitwise comparison makes NaN speeds equal and separates 0.0 from -0.0.
    if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Speed, other.Speed)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(ClapDistance, other.ClapDistance)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (direction_ != null) hash ^= Direction.GetHashCode();
    if (location_ != null) hash ^= Location.GetHashCode();
    // Present doubles contribute their bit-pattern hash, which matches the bitwise equality used
    // above.
    if (speed_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Speed);
    if (clapDistance_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(ClapDistance);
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
    if (direction_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(Direction);
    }
    if (location_ != null) {
      // Tag 18 = (2 << 3) | 2 marks the length-prefixed location vector. It is written after
      // direction to keep field-number order.
      output.WriteRawTag(18);
      output.WriteMessage(Location);
    }
    if (speed_ != null) {
      _single_speed_codec.WriteTagAndValue(output, Speed);
    }
    if (clapDistance_ != null) {
      _single_clapDistance_codec.WriteTagAndValue(output, ClapDistance);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (direction_ != null) {
      // Each vector costs one tag byte plus its length prefix and body. The sizes of both vectors
      // add up.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Direction);
    }
    if (location_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Location);
    }
    if (speed_ != null) {
      size += _single_speed_codec.CalculateSizeWithTag(Speed);
    }
    if (clapDistance_ != null) {
      size += _single_clapDistance_codec.CalculateSizeWithTag(ClapDistance);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ClapParams other) {
    if (other == null) {
      return;
    }
    if (other.direction_ != null) {
      if (direction_ == null) {
        Direction = new global::Elraria.Api.Vec3Value();
      }
      // The direction components from the other message merge into the existing vector instead of
      // replacing it.
      Direction.MergeFrom(other.Direction);
    }
    if (other.location_ != null) {
      if (location_ == null) {
        Location = new global::Elraria.Api.Vec3Value();
      }
      // The location merges the same way, into a new vector if this message has none.
      Location.MergeFrom(other.Location);
    }
    if (other.speed_ != null) {
      // A zero speed fills only an unset slot. Example: 1.5 merged with 0 stays 1.5, while null
      // merged with 0 becomes 0.
      if (speed_ == null || other.Speed != 0D) {
        Speed = other.Speed;
      }
    }
    if (other.clapDistance_ != null) {
      // The same rule holds for clap distance: a non-zero value always overwrites, and a zero only
      // fills an empty slot.
      if (clapDistance_ == null || other.ClapDistance != 0D) {
        ClapDistance = other.ClapDistance;
      }
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          if (direction_ == null) {
            Direction = new global::Elraria.Api.Vec3Value();
          }
          input.ReadMessage(Direction);
          break;
        }
        // A second location entry in the stream merges into the vector already read.
        case 18: {
          if (location_ == null) {
            Location = new global::Elraria.Api.Vec3Value();
          }
          input.ReadMessage(Location);
          break;
        }
        case 26: {
          double? value = _single_speed_codec.Read(input);
          if (speed_ == null || value != 0D) {
            Speed = value;
          }
          break;
        }
        case 34: {
          double? value = _single_clapDistance_codec.Read(input);
          // A later zero clap distance leaves a value that was read earlier untouched.
          if (clapDistance_ == null || value != 0D) {
            ClapDistance = value;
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
