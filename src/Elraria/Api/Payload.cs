/*
 * Defines three protobuf message types that describe a payload. PayloadPreset carries a preset
 * name, a description, a mount pose, a mount frame enum, label prefixes and a
 * PayloadMassVolumeProperties. That message in turn holds total mass, a centre-of-mass position, a
 * MomentOfIntertia tensor, bounding boxes and joint limits. All three follow one pattern:
 * CalculateSize and WriteTo emit only fields that differ from their default, one MergeFrom
 * overload copies from another instance and the other parses a wire stream, and Clone copies
 * nested messages and lists into new instances. Nested messages are encoded and parsed by calling
 * their own methods, so a preset travels as a tree, and tags the parser doesn't handle are kept in
 * _unknownFields and written back out on the next WriteTo.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

#region Messages
/// <summary>
/// A preset that bundles the appropriate mass, volume, and mounting information for a payload.
/// </summary>
public sealed class PayloadPreset : pb::IMessage<PayloadPreset> {
  /// <summary>
  /// Shared parser whose factory hands MergeFrom an empty PayloadPreset to fill; the static Parser
  /// property exposes this one instance.
  /// </summary>
  private static readonly pb::MessageParser<PayloadPreset> _parser = new pb::MessageParser<PayloadPreset>(() => new PayloadPreset());
  /// <summary>
  /// Null until a tag with no matching case is read or another message's unknown fields are merged
  /// in.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<PayloadPreset> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Picks entry 1 of the message types registered in PayloadReflection; ToString's JSON output
    // and other reflection-based tools read field names from this descriptor.
    get { return global::Elraria.Api.PayloadReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PayloadPreset() {
  }

  /// <summary>
  /// Strings and the enum are copied by value, the two nested messages are cloned only when present
  /// so null stays null, and the label list is cloned, so the copy gets its own nested instances
  /// and list.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PayloadPreset(PayloadPreset other) : this() {
    presetName_ = other.presetName_;
    description_ = other.description_;
    mountTformPayload_ = other.mountTformPayload_ != null ? other.mountTformPayload_.Clone() : null;
    mountFrameName_ = other.mountFrameName_;
    massVolumeProperties_ = other.massVolumeProperties_ != null ? other.massVolumeProperties_.Clone() : null;
    labelPrefix_ = other.labelPrefix_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PayloadPreset Clone() {
    return new PayloadPreset(this);
  }

  /// <summary>Field number for the "preset_name" field.</summary>
  public const int PresetNameFieldNumber = 1;
  /// <summary>
  /// Starts empty rather than null, and the setter throws ArgumentNullException on null, so the
  /// Length checks in WriteTo, CalculateSize and MergeFrom can rely on a non-null string.
  /// </summary>
  private string presetName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PresetName {
    get { return presetName_; }
    set {
      presetName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "description" field.</summary>
  public const int DescriptionFieldNumber = 2;
  private string description_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Description {
    get { return description_; }
    set {
      description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "mount_tform_payload" field.</summary>
  public const int MountTformPayloadFieldNumber = 3;
  /// <summary>
  /// Null means the field is absent; the setter accepts null, and WriteTo, CalculateSize,
  /// GetHashCode and MergeFrom all skip the field in that case.
  /// </summary>
  private global::Elraria.Api.SE3Pose mountTformPayload_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.SE3Pose MountTformPayload {
    get { return mountTformPayload_; }
    set {
      mountTformPayload_ = value;
    }
  }

  /// <summary>Field number for the "mount_frame_name" field.</summary>
  public const int MountFrameNameFieldNumber = 6;
  /// <summary>
  /// Unset is the default and is never written; although declared before field 4, it is serialized
  /// last because its field number is 6.
  /// </summary>
  private global::Elraria.Api.MountFrameName mountFrameName_ = global::Elraria.Api.MountFrameName.Unset;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.MountFrameName MountFrameName {
    get { return mountFrameName_; }
    set {
      mountFrameName_ = value;
    }
  }

  /// <summary>Field number for the "mass_volume_properties" field.</summary>
  public const int MassVolumePropertiesFieldNumber = 4;
  private global::Elraria.Api.PayloadMassVolumeProperties massVolumeProperties_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.PayloadMassVolumeProperties MassVolumeProperties {
    get { return massVolumeProperties_; }
    set {
      massVolumeProperties_ = value;
    }
  }

  /// <summary>Field number for the "label_prefix" field.</summary>
  public const int LabelPrefixFieldNumber = 5;
  /// <summary>
  /// Tag 42 is (5 &lt;&lt; 3) | 2: field 5 with the length-delimited wire type used for strings.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_labelPrefix_codec
      = pb::FieldCodec.ForString(42);
  /// <summary>
  /// Readonly with no setter on LabelPrefix, so callers edit the list in place and it is never
  /// null.
  /// </summary>
  private readonly pbc::RepeatedField<string> labelPrefix_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> LabelPrefix {
    get { return labelPrefix_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as PayloadPreset);
  }

  /// <summary>
  /// Checks each field in turn and returns false at the first difference; nested messages go
  /// through object.Equals so two nulls match, the label list compares element by element in order,
  /// and unknown fields must match too.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(PayloadPreset other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (PresetName != other.PresetName) return false;
    if (Description != other.Description) return false;
    if (!object.Equals(MountTformPayload, other.MountTformPayload)) return false;
    if (MountFrameName != other.MountFrameName) return false;
    if (!object.Equals(MassVolumeProperties, other.MassVolumeProperties)) return false;
    if(!labelPrefix_.Equals(other.labelPrefix_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each field that isn't at its default, mirroring
    // WriteTo's skip rules so a field set to its default and one never set hash alike.
    int hash = 1;
    if (PresetName.Length != 0) hash ^= PresetName.GetHashCode();
    if (Description.Length != 0) hash ^= Description.GetHashCode();
    if (mountTformPayload_ != null) hash ^= MountTformPayload.GetHashCode();
    if (MountFrameName != global::Elraria.Api.MountFrameName.Unset) hash ^= MountFrameName.GetHashCode();
    if (massVolumeProperties_ != null) hash ^= MassVolumeProperties.GetHashCode();
    hash ^= labelPrefix_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Renders the message as JSON through the reflection descriptor, for logs and debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Writes fields in ascending field-number order as a one-byte tag followed by the value,
  /// skipping defaults; a preset whose only set field is the name "arm" writes tag 10, a length
  /// byte of 3 and the three UTF-8 bytes, 5 bytes in all.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (PresetName.Length != 0) {
      // 10 is (1 << 3) | 2: field 1, length-delimited.
      output.WriteRawTag(10);
      output.WriteString(PresetName);
    }
    if (Description.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Description);
    }
    if (mountTformPayload_ != null) {
      // 26 is (3 << 3) | 2; WriteMessage prefixes the nested message with its byte length so the
      // reader knows where it ends.
      output.WriteRawTag(26);
      output.WriteMessage(MountTformPayload);
    }
    if (massVolumeProperties_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(MassVolumeProperties);
    }
    // Writes one tag-42 entry per label in list order, empty strings included; an empty list
    // writes nothing.
    labelPrefix_.WriteTo(output, _repeated_labelPrefix_codec);
    if (MountFrameName != global::Elraria.Api.MountFrameName.Unset) {
      // 48 is (6 << 3) | 0, the varint wire type used for enums; emitted after field 5 to keep
      // ascending field-number order.
      output.WriteRawTag(48);
      output.WriteEnum((int) MountFrameName);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  /// <summary>
  /// Must equal the byte count WriteTo produces; the additions run in a different order, but the
  /// sum doesn't depend on order.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    // Each tag costs 1 byte because every field number here is at most 15, so (field << 3) |
    // wiretype stays below 128 and fits in one varint byte; "arm" gives 1 + (1 + 3) = 5.
    if (PresetName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PresetName);
    }
    if (Description.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
    }
    if (mountTformPayload_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(MountTformPayload);
    }
    if (MountFrameName != global::Elraria.Api.MountFrameName.Unset) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) MountFrameName);
    }
    if (massVolumeProperties_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(MassVolumeProperties);
    }
    size += labelPrefix_.CalculateSize(_repeated_labelPrefix_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// A null other is ignored. The name, description and enum take other's value only when it isn't
  /// the default, so merging an empty message changes nothing, and nested messages are merged
  /// recursively rather than replaced.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(PayloadPreset other) {
    if (other == null) {
      return;
    }
    if (other.PresetName.Length != 0) {
      PresetName = other.PresetName;
    }
    if (other.Description.Length != 0) {
      Description = other.Description;
    }
    if (other.mountTformPayload_ != null) {
      if (mountTformPayload_ == null) {
        // Creates a fresh instance before merging so this message never shares other's pose
        // object.
        MountTformPayload = new global::Elraria.Api.SE3Pose();
      }
      MountTformPayload.MergeFrom(other.MountTformPayload);
    }
    if (other.MountFrameName != global::Elraria.Api.MountFrameName.Unset) {
      MountFrameName = other.MountFrameName;
    }
    if (other.massVolumeProperties_ != null) {
      if (massVolumeProperties_ == null) {
        MassVolumeProperties = new global::Elraria.Api.PayloadMassVolumeProperties();
      }
      MassVolumeProperties.MergeFrom(other.MassVolumeProperties);
    }
    // Labels are appended, not replaced: merging ["a"] into ["b"] gives ["b", "a"].
    labelPrefix_.Add(other.labelPrefix_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Reads tags until ReadTag returns 0 at the end of the input. A repeated name, description or
  /// enum tag overwrites the earlier value, while a repeated nested-message tag merges into the
  /// existing instance.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Tags with no case here, including a known field number sent with a different wire
          // type, are kept so WriteTo can emit them again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          PresetName = input.ReadString();
          break;
        }
        case 18: {
          Description = input.ReadString();
          break;
        }
        case 26: {
          // Reuses an existing pose so a second tag-26 entry merges into the first instead of
          // replacing it.
          if (mountTformPayload_ == null) {
            MountTformPayload = new global::Elraria.Api.SE3Pose();
          }
          input.ReadMessage(MountTformPayload);
          break;
        }
        case 34: {
          if (massVolumeProperties_ == null) {
            MassVolumeProperties = new global::Elraria.Api.PayloadMassVolumeProperties();
          }
          input.ReadMessage(MassVolumeProperties);
          break;
        }
        case 42: {
          // Each tag-42 occurrence reads one string and appends it to the list.
          labelPrefix_.AddEntriesFrom(input, _repeated_labelPrefix_codec);
          break;
        }
        case 48: {
          // The raw int is cast without a range check, so a number with no named member in
          // MountFrameName is stored as-is.
          MountFrameName = (global::Elraria.Api.MountFrameName) input.ReadEnum();
          break;
        }
      }
    }
  }
}

/// <summary>
/// This message holds mass, volume, inertia, and joint information for ANY spot accessory.
/// </summary>
public sealed class PayloadMassVolumeProperties : pb::IMessage<PayloadMassVolumeProperties> {
  /// <summary>
  /// Parser whose factory supplies an empty instance for each parse.
  /// </summary>
  private static readonly pb::MessageParser<PayloadMassVolumeProperties> _parser = new pb::MessageParser<PayloadMassVolumeProperties>(() => new PayloadMassVolumeProperties());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<PayloadMassVolumeProperties> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Picks entry 2 of the message types registered in PayloadReflection.
    get { return global::Elraria.Api.PayloadReflection.Descriptor.MessageTypes[2]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PayloadMassVolumeProperties() {
  }

  /// <summary>
  /// The mass float is copied by value, the position and tensor are cloned only when present, and
  /// both lists are cloned so the copy has its own lists.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PayloadMassVolumeProperties(PayloadMassVolumeProperties other) : this() {
    totalMass_ = other.totalMass_;
    comPosRtPayload_ = other.comPosRtPayload_ != null ? other.comPosRtPayload_.Clone() : null;
    moiTensor_ = other.moiTensor_ != null ? other.moiTensor_.Clone() : null;
    boundingBox_ = other.boundingBox_.Clone();
    jointLimits_ = other.jointLimits_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PayloadMassVolumeProperties Clone() {
    return new PayloadMassVolumeProperties(this);
  }

  /// <summary>Field number for the "total_mass" field.</summary>
  public const int TotalMassFieldNumber = 2;
  /// <summary>
  /// Zero is the default, so a mass of exactly 0 is neither written nor merged in and can't be told
  /// apart from an unset mass.
  /// </summary>
  private float totalMass_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public float TotalMass {
    get { return totalMass_; }
    set {
      totalMass_ = value;
    }
  }

  /// <summary>Field number for the "com_pos_rt_payload" field.</summary>
  public const int ComPosRtPayloadFieldNumber = 3;
  /// <summary>
  /// Null means absent; MergeFrom and the parser create an instance on demand before filling it.
  /// </summary>
  private global::Elraria.Api.Vec3 comPosRtPayload_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.Vec3 ComPosRtPayload {
    get { return comPosRtPayload_; }
    set {
      comPosRtPayload_ = value;
    }
  }

  /// <summary>Field number for the "moi_tensor" field.</summary>
  public const int MoiTensorFieldNumber = 4;
  private global::Elraria.Api.MomentOfIntertia moiTensor_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.MomentOfIntertia MoiTensor {
    get { return moiTensor_; }
    set {
      moiTensor_ = value;
    }
  }

  /// <summary>Field number for the "bounding_box" field.</summary>
  public const int BoundingBoxFieldNumber = 5;
  /// <summary>
  /// Tag 42 is (5 &lt;&lt; 3) | 2; each box is written as its own length-delimited entry.
  /// </summary>
  private static readonly pb::FieldCodec<global::Elraria.Api.Box3WithFrame> _repeated_boundingBox_codec
      = pb::FieldCodec.ForMessage(42, global::Elraria.Api.Box3WithFrame.Parser);
  private readonly pbc::RepeatedField<global::Elraria.Api.Box3WithFrame> boundingBox_ = new pbc::RepeatedField<global::Elraria.Api.Box3WithFrame>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Elraria.Api.Box3WithFrame> BoundingBox {
    get { return boundingBox_; }
  }

  /// <summary>Field number for the "joint_limits" field.</summary>
  public const int JointLimitsFieldNumber = 6;
  /// <summary>
  /// Tag 50 is (6 &lt;&lt; 3) | 2, one entry per JointLimits message.
  /// </summary>
  private static readonly pb::FieldCodec<global::Elraria.Api.JointLimits> _repeated_jointLimits_codec
      = pb::FieldCodec.ForMessage(50, global::Elraria.Api.JointLimits.Parser);
  private readonly pbc::RepeatedField<global::Elraria.Api.JointLimits> jointLimits_ = new pbc::RepeatedField<global::Elraria.Api.JointLimits>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Elraria.Api.JointLimits> JointLimits {
    get { return jointLimits_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as PayloadMassVolumeProperties);
  }

  /// <summary>
  /// TotalMass is compared by bit pattern through BitwiseSingleEqualityComparer, so NaN equals NaN
  /// but 0 and -0 differ; nested messages and both lists compare by content.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(PayloadMassVolumeProperties other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(TotalMass, other.TotalMass)) return false;
    if (!object.Equals(ComPosRtPayload, other.ComPosRtPayload)) return false;
    if (!object.Equals(MoiTensor, other.MoiTensor)) return false;
    if(!boundingBox_.Equals(other.boundingBox_)) return false;
    if(!jointLimits_.Equals(other.jointLimits_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // The float is hashed through the same bitwise comparer used by Equals, keeping the two
    // consistent.
    if (TotalMass != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(TotalMass);
    if (comPosRtPayload_ != null) hash ^= ComPosRtPayload.GetHashCode();
    if (moiTensor_ != null) hash ^= MoiTensor.GetHashCode();
    hash ^= boundingBox_.GetHashCode();
    hash ^= jointLimits_.GetHashCode();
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
  /// Writes mass, position, tensor, then every box and every joint limit in list order, so output
  /// follows field numbers 2 to 6.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (TotalMass != 0F) {
      // 21 is (2 << 3) | 5, the fixed 32-bit wire type; the float follows as 4 little-endian
      // bytes.
      output.WriteRawTag(21);
      output.WriteFloat(TotalMass);
    }
    if (comPosRtPayload_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(ComPosRtPayload);
    }
    if (moiTensor_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(MoiTensor);
    }
    boundingBox_.WriteTo(output, _repeated_boundingBox_codec);
    jointLimits_.WriteTo(output, _repeated_jointLimits_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  /// <summary>
  /// Mirrors WriteTo's skip rules so the computed size matches the written bytes exactly.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (TotalMass != 0F) {
      // One tag byte plus a fixed 4-byte float, so a non-zero mass always costs 5 bytes whatever
      // its value.
      size += 1 + 4;
    }
    if (comPosRtPayload_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ComPosRtPayload);
    }
    if (moiTensor_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(MoiTensor);
    }
    size += boundingBox_.CalculateSize(_repeated_boundingBox_codec);
    size += jointLimits_.CalculateSize(_repeated_jointLimits_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// A null other is ignored; a non-zero mass overwrites, the position and tensor merge
  /// recursively, creating instances first when absent.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(PayloadMassVolumeProperties other) {
    if (other == null) {
      return;
    }
    if (other.TotalMass != 0F) {
      TotalMass = other.TotalMass;
    }
    if (other.comPosRtPayload_ != null) {
      if (comPosRtPayload_ == null) {
        ComPosRtPayload = new global::Elraria.Api.Vec3();
      }
      ComPosRtPayload.MergeFrom(other.ComPosRtPayload);
    }
    if (other.moiTensor_ != null) {
      if (moiTensor_ == null) {
        MoiTensor = new global::Elraria.Api.MomentOfIntertia();
      }
      MoiTensor.MergeFrom(other.MoiTensor);
    }
    // Both lists are appended, so merging a message with two boxes into one with one yields three.
    boundingBox_.Add(other.boundingBox_);
    jointLimits_.Add(other.jointLimits_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Reads tags until 0; each tag-42 or tag-50 entry appends one element, while repeated scalar
  /// tags overwrite earlier values.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 21: {
          // Reads 4 bytes as a float; a later tag 21 in the same stream overwrites this value.
          TotalMass = input.ReadFloat();
          break;
        }
        case 26: {
          if (comPosRtPayload_ == null) {
            ComPosRtPayload = new global::Elraria.Api.Vec3();
          }
          input.ReadMessage(ComPosRtPayload);
          break;
        }
        case 34: {
          if (moiTensor_ == null) {
            MoiTensor = new global::Elraria.Api.MomentOfIntertia();
          }
          input.ReadMessage(MoiTensor);
          break;
        }
        case 42: {
          // Parses one Box3WithFrame with that type's Parser and appends it.
          boundingBox_.AddEntriesFrom(input, _repeated_boundingBox_codec);
          break;
        }
        case 50: {
          jointLimits_.AddEntriesFrom(input, _repeated_jointLimits_codec);
          break;
        }
      }
    }
  }
}

/// <summary>
/// Moment of inertia tensor of a payload, dimension: (mass * distance2) / angle2.
/// Subscripts follow the convention where Ixx = sum[mass*(y2 + z2)], Iyy = sum[mass*(x2 + z2)], etc.
/// </summary>
public sealed class MomentOfIntertia : pb::IMessage<MomentOfIntertia> {
  /// <summary>
  /// Parser whose factory supplies an empty tensor for each parse.
  /// </summary>
  private static readonly pb::MessageParser<MomentOfIntertia> _parser = new pb::MessageParser<MomentOfIntertia>(() => new MomentOfIntertia());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<MomentOfIntertia> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Picks entry 3 of the message types registered in PayloadReflection.
    get { return global::Elraria.Api.PayloadReflection.Descriptor.MessageTypes[3]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public MomentOfIntertia() {
  }

  /// <summary>
  /// All six components are floats, so a field-by-field copy plus cloned unknown fields is a full
  /// copy.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public MomentOfIntertia(MomentOfIntertia other) : this() {
    xx_ = other.xx_;
    yy_ = other.yy_;
    zz_ = other.zz_;
    xy_ = other.xy_;
    xz_ = other.xz_;
    yz_ = other.yz_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public MomentOfIntertia Clone() {
    return new MomentOfIntertia(this);
  }

  /// <summary>Field number for the "xx" field.</summary>
  public const int XxFieldNumber = 2;
  /// <summary>
  /// Like every component here, 0 is the default and is left out of WriteTo, CalculateSize,
  /// GetHashCode and MergeFrom.
  /// </summary>
  private float xx_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public float Xx {
    get { return xx_; }
    set {
      xx_ = value;
    }
  }

  /// <summary>Field number for the "yy" field.</summary>
  public const int YyFieldNumber = 3;
  private float yy_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public float Yy {
    get { return yy_; }
    set {
      yy_ = value;
    }
  }

  /// <summary>Field number for the "zz" field.</summary>
  public const int ZzFieldNumber = 4;
  private float zz_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public float Zz {
    get { return zz_; }
    set {
      zz_ = value;
    }
  }

  /// <summary>Field number for the "xy" field.</summary>
  public const int XyFieldNumber = 5;
  /// <summary>
  /// Off-diagonal product; together with the three diagonals these six floats are the message's
  /// whole numeric content.
  /// </summary>
  private float xy_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public float Xy {
    get { return xy_; }
    set {
      xy_ = value;
    }
  }

  /// <summary>Field number for the "xz" field.</summary>
  public const int XzFieldNumber = 6;
  private float xz_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public float Xz {
    get { return xz_; }
    set {
      xz_ = value;
    }
  }

  /// <summary>Field number for the "yz" field.</summary>
  public const int YzFieldNumber = 7;
  private float yz_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public float Yz {
    get { return yz_; }
    set {
      yz_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as MomentOfIntertia);
  }

  /// <summary>
  /// Compares all six components by bit pattern, so a tensor holding NaN still equals itself, and 0
  /// and -0 count as different.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(MomentOfIntertia other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Xx, other.Xx)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Yy, other.Yy)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Zz, other.Zz)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Xy, other.Xy)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Xz, other.Xz)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Yz, other.Yz)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // XORs only non-zero components into a seed of 1, using the same bitwise float hash as Equals.
    int hash = 1;
    if (Xx != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Xx);
    if (Yy != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Yy);
    if (Zz != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Zz);
    if (Xy != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Xy);
    if (Xz != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Xz);
    if (Yz != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Yz);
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
  /// Tags step by 8 from 21 to 61 because each is (field &lt;&lt; 3) | 5 for fields 2 to 7; Yz at
  /// field 7 gives 56 + 5 = 61.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Xx != 0F) {
      output.WriteRawTag(21);
      output.WriteFloat(Xx);
    }
    if (Yy != 0F) {
      output.WriteRawTag(29);
      output.WriteFloat(Yy);
    }
    if (Zz != 0F) {
      output.WriteRawTag(37);
      output.WriteFloat(Zz);
    }
    if (Xy != 0F) {
      output.WriteRawTag(45);
      output.WriteFloat(Xy);
    }
    if (Xz != 0F) {
      output.WriteRawTag(53);
      output.WriteFloat(Xz);
    }
    if (Yz != 0F) {
      output.WriteRawTag(61);
      output.WriteFloat(Yz);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  /// <summary>
  /// Each non-zero component adds 1 tag byte and 4 value bytes, so a tensor with all six set is 30
  /// bytes plus any unknown fields.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Xx != 0F) {
      size += 1 + 4;
    }
    if (Yy != 0F) {
      size += 1 + 4;
    }
    if (Zz != 0F) {
      size += 1 + 4;
    }
    if (Xy != 0F) {
      size += 1 + 4;
    }
    if (Xz != 0F) {
      size += 1 + 4;
    }
    if (Yz != 0F) {
      size += 1 + 4;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// A component of other overwrites this one only when non-zero, so merging can never reset a
  /// component to 0; a null other is ignored.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(MomentOfIntertia other) {
    if (other == null) {
      return;
    }
    if (other.Xx != 0F) {
      Xx = other.Xx;
    }
    if (other.Yy != 0F) {
      Yy = other.Yy;
    }
    if (other.Zz != 0F) {
      Zz = other.Zz;
    }
    if (other.Xy != 0F) {
      Xy = other.Xy;
    }
    if (other.Xz != 0F) {
      Xz = other.Xz;
    }
    if (other.Yz != 0F) {
      Yz = other.Yz;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Components may arrive in any order; a repeated tag overwrites, so the last value read wins.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Anything outside tags 21 to 61 in steps of 8 is kept for re-emission rather than
          // dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 21: {
          Xx = input.ReadFloat();
          break;
        }
        case 29: {
          Yy = input.ReadFloat();
          break;
        }
        case 37: {
          Zz = input.ReadFloat();
          break;
        }
        case 45: {
          Xy = input.ReadFloat();
          break;
        }
        case 53: {
          Xz = input.ReadFloat();
          break;
        }
        case 61: {
          Yz = input.ReadFloat();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
