/*
 * Two protobuf message types carry optional numeric parameters: ArmMoveParams holds seven nullable
 * doubles plus an Easing enum, and GripperParams holds two nullable doubles. Each double is
 * encoded as a wrapped value, so null means the field was never set and stays distinct from an
 * explicit 0. A message is created through Parser or a constructor, filled either by property
 * setters or by one of the two MergeFrom overloads, and serialized by WriteTo, whose output length
 * CalculateSize must predict exactly. Tags the parser does not recognise are kept in
 * _unknownFields and written back out, so fields this code does not know about survive a
 * read-then-write round trip.
 */
using pb = global::Google.Protobuf;

namespace Elraria.Api.Spot {

  public sealed partial class ArmMoveParams : pb::IMessage<ArmMoveParams> {
    /// <summary>
    /// Shared parser whose factory creates a fresh empty ArmMoveParams for each parse; that
    /// instance is then filled by MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<ArmMoveParams> _parser = new pb::MessageParser<ArmMoveParams>(() => new ArmMoveParams());
    /// <summary>
    /// Holds wire fields whose tags match no case in MergeFrom. It stays null until the first such
    /// field arrives, and every method that reads it checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ArmMoveParams> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::Reflection.MessageDescriptor Descriptor {
      // Index 4 selects this message's descriptor from the file-level reflection data, so it must
      // keep matching the position of this message there.
      get { return global::Elraria.Api.Spot.ChoreographyParamsReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pb::Reflection.MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ArmMoveParams() {
      OnConstruction();
    }

    /// <summary>
    /// Hook for another part of this partial class; if no part implements OnConstruction, calling
    /// it does nothing.
    /// </summary>
    partial void OnConstruction();

    /// <summary>
    /// Copy constructor used by Clone. The nullable doubles and the enum are value types, so plain
    /// assignment gives independent values, while the unknown field set is cloned rather than
    /// shared with the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ArmMoveParams(ArmMoveParams other) : this() {
      shoulder0_ = other.shoulder0_;
      shoulder1_ = other.shoulder1_;
      elbow0_ = other.elbow0_;
      elbow1_ = other.elbow1_;
      wrist0_ = other.wrist0_;
      wrist1_ = other.wrist1_;
      easing_ = other.easing_;
      gripper_ = other.gripper_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ArmMoveParams Clone() {
      return new ArmMoveParams(this);
    }

    /// <summary>Field number for the "Shoulder0" field.</summary>
    public const int Shoulder0FieldNumber = 1;
    /// <summary>
    /// Null means the field is not set: WriteTo, CalculateSize and GetHashCode all skip a null
    /// field, while a set value of 0 is still written and counted.
    /// </summary>
    private double? shoulder0_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Shoulder0 {
      get { return shoulder0_; }
      set {
        shoulder0_ = value;
      }
    }

    /// <summary>Field number for the "Shoulder1" field.</summary>
    public const int Shoulder1FieldNumber = 2;
    private double? shoulder1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Shoulder1 {
      get { return shoulder1_; }
      set {
        shoulder1_ = value;
      }
    }

    /// <summary>Field number for the "Elbow0" field.</summary>
    public const int Elbow0FieldNumber = 3;
    private double? elbow0_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Elbow0 {
      get { return elbow0_; }
      set {
        elbow0_ = value;
      }
    }

    /// <summary>Field number for the "Elbow1" field.</summary>
    public const int Elbow1FieldNumber = 4;
    private double? elbow1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Elbow1 {
      get { return elbow1_; }
      set {
        elbow1_ = value;
      }
    }

    /// <summary>Field number for the "Wrist0" field.</summary>
    public const int Wrist0FieldNumber = 5;
    private double? wrist0_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Wrist0 {
      get { return wrist0_; }
      set {
        wrist0_ = value;
      }
    }

    /// <summary>Field number for the "Wrist1" field.</summary>
    public const int Wrist1FieldNumber = 6;
    private double? wrist1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Wrist1 {
      get { return wrist1_; }
      set {
        wrist1_ = value;
      }
    }

    /// <summary>Field number for the "Easing" field.</summary>
    public const int EasingFieldNumber = 7;
    /// <summary>
    /// Easing is a plain enum rather than a nullable one, so 0 doubles as "not set": a message with
    /// Easing 0 writes nothing for field 7 and hashes as if the field were absent.
    /// </summary>
    private global::Elraria.Api.Spot.Easing easing_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.Easing Easing {
      get { return easing_; }
      set {
        easing_ = value;
      }
    }

    /// <summary>Field number for the "Gripper" field.</summary>
    public const int GripperFieldNumber = 8;
    private double? gripper_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Gripper {
      get { return gripper_; }
      set {
        gripper_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ArmMoveParams);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ArmMoveParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The bitwise comparer compares the raw bit patterns of the doubles, so a NaN equals an
      // identical NaN and 0.0 differs from -0.0, unlike the == operator. Two nulls compare equal.
      if (!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Shoulder0, other.Shoulder0)) return false;
      if (!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Shoulder1, other.Shoulder1)) return false;
      if (!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Elbow0, other.Elbow0)) return false;
      if (!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Elbow1, other.Elbow1)) return false;
      if (!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Wrist0, other.Wrist0)) return false;
      if (!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Wrist1, other.Wrist1)) return false;
      if (Easing != other.Easing) return false;
      if (!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Gripper, other.Gripper)) return false;
      // Unknown fields take part in equality, so two messages with identical known fields still
      // differ if only one carried unrecognised data.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each set field. Unset fields are skipped, which
      // matches Equals treating two nulls as equal, so equal messages get equal hashes.
      int hash = 1;
      if (shoulder0_ != null) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Shoulder0);
      if (shoulder1_ != null) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Shoulder1);
      if (elbow0_ != null) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Elbow0);
      if (elbow1_ != null) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Elbow1);
      if (wrist0_ != null) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Wrist0);
      if (wrist1_ != null) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Wrist1);
      if (Easing != 0) hash ^= Easing.GetHashCode();
      if (gripper_ != null) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Gripper);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes the set fields in field-number order, then any unknown fields. Each wrapper codec
    /// writes its own tag, so only the enum needs a raw tag written here.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (shoulder0_ != null) {
        _single_shoulder0_codec.WriteTagAndValue(output, Shoulder0);
      }
      if (shoulder1_ != null) {
        _single_shoulder1_codec.WriteTagAndValue(output, Shoulder1);
      }
      if (elbow0_ != null) {
        _single_elbow0_codec.WriteTagAndValue(output, Elbow0);
      }
      if (elbow1_ != null) {
        _single_elbow1_codec.WriteTagAndValue(output, Elbow1);
      }
      if (wrist0_ != null) {
        _single_wrist0_codec.WriteTagAndValue(output, Wrist0);
      }
      if (wrist1_ != null) {
        _single_wrist1_codec.WriteTagAndValue(output, Wrist1);
      }
      if (Easing != 0) {
        // 56 is field 7 shifted left three bits with wire type 0 (varint): 7*8+0 = 56, which fits
        // in a single byte.
        output.WriteRawTag(56);
        output.WriteEnum((int) Easing);
      }
      if (gripper_ != null) {
        _single_gripper_codec.WriteTagAndValue(output, Gripper);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Must return exactly the number of bytes WriteTo emits for the same state, so each check here
    /// mirrors a check there, field by field.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (shoulder0_ != null) {
        size += _single_shoulder0_codec.CalculateSizeWithTag(Shoulder0);
      }
      if (shoulder1_ != null) {
        size += _single_shoulder1_codec.CalculateSizeWithTag(Shoulder1);
      }
      if (elbow0_ != null) {
        size += _single_elbow0_codec.CalculateSizeWithTag(Elbow0);
      }
      if (elbow1_ != null) {
        size += _single_elbow1_codec.CalculateSizeWithTag(Elbow1);
      }
      if (wrist0_ != null) {
        size += _single_wrist0_codec.CalculateSizeWithTag(Wrist0);
      }
      if (wrist1_ != null) {
        size += _single_wrist1_codec.CalculateSizeWithTag(Wrist1);
      }
      if (Easing != 0) {
        // The leading 1 is the one-byte tag 56. For example, Easing with value 3 adds 1 + 1 = 2
        // bytes, because 3 fits in a one-byte varint.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Easing);
      }
      if (gripper_ != null) {
        size += _single_gripper_codec.CalculateSizeWithTag(Gripper);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// A null other is ignored. Fields unset in other never clear a value here, and set fields in
    /// other replace this message's values under the zero rule described below.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ArmMoveParams other) {
      if (other == null) {
        return;
      }
      if (other.shoulder0_ != null) {
        // A 0 from other replaces this value only when this field is still null. With Shoulder0 =
        // 1.5 here and 0 in other, 1.5 stays; with Shoulder0 null here, it becomes 0. Any nonzero
        // value in other always replaces the current one.
        if (shoulder0_ == null || other.Shoulder0 != 0D) {
          Shoulder0 = other.Shoulder0;
        }
      }
      if (other.shoulder1_ != null) {
        if (shoulder1_ == null || other.Shoulder1 != 0D) {
          Shoulder1 = other.Shoulder1;
        }
      }
      if (other.elbow0_ != null) {
        if (elbow0_ == null || other.Elbow0 != 0D) {
          Elbow0 = other.Elbow0;
        }
      }
      if (other.elbow1_ != null) {
        if (elbow1_ == null || other.Elbow1 != 0D) {
          Elbow1 = other.Elbow1;
        }
      }
      if (other.wrist0_ != null) {
        if (wrist0_ == null || other.Wrist0 != 0D) {
          Wrist0 = other.Wrist0;
        }
      }
      if (other.wrist1_ != null) {
        if (wrist1_ == null || other.Wrist1 != 0D) {
          Wrist1 = other.Wrist1;
        }
      }
      // The enum is copied only when it is nonzero, so an Easing of 0 in other never clears a
      // value already set here.
      if (other.Easing != 0) {
        Easing = other.Easing;
      }
      if (other.gripper_ != null) {
        if (gripper_ == null || other.Gripper != 0D) {
          Gripper = other.Gripper;
        }
      }
      // Unknown fields from both messages are combined rather than one set replacing the other.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Each tag is the field
      // number times 8 plus the wire type.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unrecognised tag is stored in _unknownFields rather than dropped. This includes
            // a known field number that arrives with an unexpected wire type, because the switch
            // matches on the whole tag.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // 10 is field 1 with wire type 2 (length-delimited), since the double arrives inside a
          // wrapper message: 1*8+2 = 10. The other double cases follow the same pattern.
          case 10: {
            double? value = _single_shoulder0_codec.Read(input);
            // The same zero rule as MergeFrom(other) applies: a decoded 0 does not overwrite a
            // value already set, but it does set a field that is still null.
            if (shoulder0_ == null || value != 0D) {
              Shoulder0 = value;
            }
            break;
          }
          case 18: {
            double? value = _single_shoulder1_codec.Read(input);
            if (shoulder1_ == null || value != 0D) {
              Shoulder1 = value;
            }
            break;
          }
          case 26: {
            double? value = _single_elbow0_codec.Read(input);
            if (elbow0_ == null || value != 0D) {
              Elbow0 = value;
            }
            break;
          }
          case 34: {
            double? value = _single_elbow1_codec.Read(input);
            if (elbow1_ == null || value != 0D) {
              Elbow1 = value;
            }
            break;
          }
          case 42: {
            double? value = _single_wrist0_codec.Read(input);
            if (wrist0_ == null || value != 0D) {
              Wrist0 = value;
            }
            break;
          }
          case 50: {
            double? value = _single_wrist1_codec.Read(input);
            if (wrist1_ == null || value != 0D) {
              Wrist1 = value;
            }
            break;
          }
          case 56: {
            // Unlike the doubles, and unlike MergeFrom(other), the decoded enum is assigned
            // unconditionally, so a 0 read later on the wire overwrites an earlier value.
            easing_ = (global::Elraria.Api.Spot.Easing) input.ReadEnum();
            break;
          }
          case 66: {
            double? value = _single_gripper_codec.Read(input);
            if (gripper_ == null || value != 0D) {
              Gripper = value;
            }
            break;
          }
        }
      }
    }

    /// <summary>
    /// Wrapper codecs read and write each nullable double as a nested wrapper message under the
    /// given tag. The tags follow field*8+2; for example, gripper at field 8 gives 8*8+2 = 66,
    /// which skips 58 because field 7 is the enum.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_shoulder0_codec = pb::FieldCodec.ForStructWrapper<double>(10);
    private static readonly pb::FieldCodec<double?> _single_shoulder1_codec = pb::FieldCodec.ForStructWrapper<double>(18);
    private static readonly pb::FieldCodec<double?> _single_elbow0_codec = pb::FieldCodec.ForStructWrapper<double>(26);
    private static readonly pb::FieldCodec<double?> _single_elbow1_codec = pb::FieldCodec.ForStructWrapper<double>(34);
    private static readonly pb::FieldCodec<double?> _single_wrist0_codec = pb::FieldCodec.ForStructWrapper<double>(42);
    private static readonly pb::FieldCodec<double?> _single_wrist1_codec = pb::FieldCodec.ForStructWrapper<double>(50);
    private static readonly pb::FieldCodec<double?> _single_gripper_codec = pb::FieldCodec.ForStructWrapper<double>(66);
  }

  public sealed partial class GripperParams : pb::IMessage<GripperParams> {
    /// <summary>
    /// Shared parser that creates a new empty GripperParams for each parse;
    /// MergeFrom(CodedInputStream) then fills it.
    /// </summary>
    private static readonly pb::MessageParser<GripperParams> _parser = new pb::MessageParser<GripperParams>(() => new GripperParams());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GripperParams> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::Reflection.MessageDescriptor Descriptor {
      // Index 5 ties this class to the next message descriptor in the same reflection data, so it
      // must match that message's position.
      get { return global::Elraria.Api.Spot.ChoreographyParamsReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pb::Reflection.MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GripperParams() {
      OnConstruction();
    }

    partial void OnConstruction();

    /// <summary>
    /// Copies both doubles by value and clones the unknown field set, so later changes to the copy
    /// leave the source untouched.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GripperParams(GripperParams other) : this() {
      angle_ = other.angle_;
      speed_ = other.speed_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GripperParams Clone() {
      return new GripperParams(this);
    }

    /// <summary>Field number for the "Angle" field.</summary>
    public const int AngleFieldNumber = 1;
    /// <summary>
    /// As with the arm fields, null means the angle is unset and is skipped on write, while an
    /// explicit 0 is written.
    /// </summary>
    private double? angle_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Angle {
      get { return angle_; }
      set {
        angle_ = value;
      }
    }

    /// <summary>Field number for the "Speed" field.</summary>
    public const int SpeedFieldNumber = 2;
    private double? speed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Speed {
      get { return speed_; }
      set {
        speed_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GripperParams);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GripperParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares bit patterns, so NaN matches an identical NaN and 0.0 does not match -0.0.
      // Unknown fields must also be equal.
      if (!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Angle, other.Angle)) return false;
      if (!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Speed, other.Speed)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only set fields contribute to the hash, starting from 1, so an unset field and a missing
      // field hash the same way.
      if (angle_ != null) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Angle);
      if (speed_ != null) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Speed);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Angle is written before speed, then unknown fields; CalculateSize must count the same fields
    /// to stay in step with this method.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (angle_ != null) {
        _single_angle_codec.WriteTagAndValue(output, Angle);
      }
      if (speed_ != null) {
        _single_speed_codec.WriteTagAndValue(output, Speed);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (angle_ != null) {
        size += _single_angle_codec.CalculateSizeWithTag(Angle);
      }
      if (speed_ != null) {
        size += _single_speed_codec.CalculateSizeWithTag(Speed);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Applies the same merge rule as ArmMoveParams: a set field in other is copied unless this
    /// field is already set and other's value is 0. For example, Speed 2.0 here merged with Speed 0
    /// stays 2.0.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GripperParams other) {
      if (other == null) {
        return;
      }
      if (other.angle_ != null) {
        if (angle_ == null || other.Angle != 0D) {
          Angle = other.Angle;
        }
      }
      if (other.speed_ != null) {
        if (speed_ == null || other.Speed != 0D) {
          Speed = other.Speed;
        }
      }
      // Unknown fields from other are added to this message's set instead of replacing it.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of the input. Tags 10 and 18 are fields 1 and 2
      // with wire type 2, and anything else goes to _unknownFields.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            double? value = _single_angle_codec.Read(input);
            // A decoded 0 fills a null angle but does not overwrite an angle already set, matching
            // MergeFrom(other).
            if (angle_ == null || value != 0D) {
              Angle = value;
            }
            break;
          }
          case 18: {
            double? value = _single_speed_codec.Read(input);
            if (speed_ == null || value != 0D) {
              Speed = value;
            }
            break;
          }
        }
      }
    }

    /// <summary>
    /// Both doubles use wrapper codecs so they can be null. Their tags, 10 and 18, must match the
    /// case labels in MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_angle_codec = pb::FieldCodec.ForStructWrapper<double>(10);
    private static readonly pb::FieldCodec<double?> _single_speed_codec = pb::FieldCodec.ForStructWrapper<double>(18);
  }
}
