/*
 * Holds a Spot CAM sensor description as a protobuf message, Camera, with two nested messages for
 * its intrinsics, and gives each the same operations: deep copy, value equality and hashing,
 * binary writing, size calculation, and merging from another instance or from a coded input
 * stream. Camera keeps a name, a resolution, a base frame name and a base-to-sensor pose, plus a
 * oneof that stores either PinholeIntrinsics or SphericalLimits in one object field tagged by
 * IntrinsicsCase. WriteTo and CalculateSize must test the same fields under the same conditions,
 * since a nested message's length prefix comes from CalculateSize while its bytes come from
 * WriteTo. Fields at their default value (empty string, zero float, null message) are not written
 * or hashed. Tags not recognised on read are kept in an unknown-field set and written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.SpotCam {

#region Messages
/// <summary>
/// Description of the Spot CAM sensor. Also See SpotCamSensors service to
/// obtain this info from Spot CAM over gRPC
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed partial class Camera : pb::IMessage<Camera>
{
  /// <summary>
  /// Backs Parser; the factory lambda gives each parse a fresh, empty Camera that
  /// MergeFrom(CodedInputStream) then fills.
  /// </summary>
  private static readonly pb::MessageParser<Camera> _parser = new pb::MessageParser<Camera>(() => new Camera());
  /// <summary>
  /// Collects fields whose tags this class does not handle while parsing; it stays null until such
  /// a field is met, so the null checks in hashing, writing and sizing skip it in the usual case.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<Camera> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 selects Camera as the first message type in the reflected file descriptor;
    // reordering the messages in the schema changes which index is correct.
    get { return global::Elraria.Api.SpotCam.CameraReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Camera() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Camera(Camera other) : this() {
    // Strings are immutable, so sharing the reference is enough, while the sub-messages below are
    // cloned so that later edits to the copy never reach other.
    name_ = other.name_;
    resolution_ = other.resolution_ != null ? other.resolution_.Clone() : null;
    baseFrameName_ = other.baseFrameName_;
    baseTfromSensor_ = other.baseTfromSensor_ != null ? other.baseTfromSensor_.Clone() : null;
    // Copying through the Pinhole or Spherical setter also restores intrinsicsCase_; when other
    // has no intrinsics, neither branch runs and the copy keeps the default None.
    switch (other.IntrinsicsCase) {
      case IntrinsicsOneofCase.Pinhole:
        Pinhole = other.Pinhole.Clone();
        break;
      case IntrinsicsOneofCase.Spherical:
        Spherical = other.Spherical.Clone();
        break;
    }

    // Unknown fields are copied too, so a clone writes the same bytes as its source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Camera Clone() {
    return new Camera(this);
  }

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 1;
  /// <summary>
  /// Starts as the empty string rather than null; proto3 treats the empty string as unset, which is
  /// why writing, sizing and hashing test Length instead of null.
  /// </summary>
  private string name_ = "";
  /// <summary>
  /// The name of this sensor, e.g. 'frontleft_depth'.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Name {
    get { return name_; }
    set {
      // Null throws ArgumentNullException, which keeps the non-null rule that the Length checks
      // elsewhere depend on; assign the empty string to clear the field.
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "resolution" field.</summary>
  public const int ResolutionFieldNumber = 2;
  private global::Elraria.Api.Vec2 resolution_;
  /// <summary>
  /// The image resolution of this camera
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.Vec2 Resolution {
    get { return resolution_; }
    set {
      // Unlike the string fields, null is accepted here and means the field is absent, so WriteTo
      // then leaves out tag 18.
      resolution_ = value;
    }
  }

  /// <summary>Field number for the "base_frame_name" field.</summary>
  public const int BaseFrameNameFieldNumber = 3;
  private string baseFrameName_ = "";
  /// <summary>
  /// The named body frame that this sensor is attached to, e.g. 'body'. Extrin
  /// relationships between the body frames is calculated separately.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BaseFrameName {
    get { return baseFrameName_; }
    set {
      // Same rule as Name: null throws, and the empty string clears the field.
      baseFrameName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "base_tfrom_sensor" field.</summary>
  public const int BaseTfromSensorFieldNumber = 4;
  private global::Elraria.Api.SE3Pose baseTfromSensor_;
  /// <summary>
  /// The extrinsic transform of this depth sensor with respect to the base
  /// frame defined above.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.SE3Pose BaseTfromSensor {
    get { return baseTfromSensor_; }
    set {
      // Null clears the pose; MergeFrom and parsing create a fresh SE3Pose before merging into it
      // if this is still null.
      baseTfromSensor_ = value;
    }
  }

  /// <summary>Field number for the "pinhole" field.</summary>
  public const int PinholeFieldNumber = 5;
  /// <summary>
  /// The camera's intrinsics (we support either pinhole or spherical
  /// intrinsics for now).
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.SpotCam.Camera.Types.PinholeIntrinsics Pinhole {
    // Reads the shared intrinsics_ slot only when the case tag says it holds a pinhole, so after
    // Spherical is set this returns null even though intrinsics_ is non-null.
    get { return intrinsicsCase_ == IntrinsicsOneofCase.Pinhole ? (global::Elraria.Api.SpotCam.Camera.Types.PinholeIntrinsics) intrinsics_ : null; }
    set {
      intrinsics_ = value;
      // A non-null value switches the oneof to Pinhole and drops any SphericalLimits held before;
      // null sets the case to None and empties the slot, even if it held spherical limits.
      intrinsicsCase_ = value == null ? IntrinsicsOneofCase.None : IntrinsicsOneofCase.Pinhole;
    }
  }

  /// <summary>Field number for the "spherical" field.</summary>
  public const int SphericalFieldNumber = 6;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.SpotCam.Camera.Types.SphericalLimits Spherical {
    // Mirror of the Pinhole getter: returns null unless the case tag is Spherical.
    get { return intrinsicsCase_ == IntrinsicsOneofCase.Spherical ? (global::Elraria.Api.SpotCam.Camera.Types.SphericalLimits) intrinsics_ : null; }
    set {
      intrinsics_ = value;
      // Both cases share intrinsics_, so assigning here replaces any pinhole intrinsics that were
      // held.
      intrinsicsCase_ = value == null ? IntrinsicsOneofCase.None : IntrinsicsOneofCase.Spherical;
    }
  }

  /// <summary>
  /// Single storage slot for the intrinsics oneof; it is written only by the two setters and
  /// ClearIntrinsics, each of which also sets intrinsicsCase_, so its run-time type matches the
  /// case.
  /// </summary>
  private object intrinsics_;
  /// <summary>Enum of possible cases for the "intrinsics" oneof.</summary>
  public enum IntrinsicsOneofCase {
    None = 0,
    /// <summary>
    /// The case values equal the field numbers 5 and 6, and GetHashCode mixes the case in as that
    /// integer.
    /// </summary>
    Pinhole = 5,
    Spherical = 6,
  }
  private IntrinsicsOneofCase intrinsicsCase_ = IntrinsicsOneofCase.None;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public IntrinsicsOneofCase IntrinsicsCase {
    get { return intrinsicsCase_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void ClearIntrinsics() {
    // Resets the tag and the slot together so neither getter can return the old object.
    intrinsicsCase_ = IntrinsicsOneofCase.None;
    intrinsics_ = null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // An argument that is not a Camera becomes null through the as cast and so compares unequal.
    return Equals(other as Camera);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(Camera other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Name != other.Name) return false;
    if (!object.Equals(Resolution, other.Resolution)) return false;
    if (BaseFrameName != other.BaseFrameName) return false;
    if (!object.Equals(BaseTfromSensor, other.BaseTfromSensor)) return false;
    // Each getter yields null outside its own case, so a message holding pinhole intrinsics and
    // one holding spherical limits already differ at one of these two checks.
    if (!object.Equals(Pinhole, other.Pinhole)) return false;
    if (!object.Equals(Spherical, other.Spherical)) return false;
    if (IntrinsicsCase != other.IntrinsicsCase) return false;
    // Unknown fields count toward equality, so two messages with identical known fields but
    // different unrecognised data are unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each non-default field, so fields that are default on both sides add
    // nothing, in line with Equals.
    int hash = 1;
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (resolution_ != null) hash ^= Resolution.GetHashCode();
    if (BaseFrameName.Length != 0) hash ^= BaseFrameName.GetHashCode();
    if (baseTfromSensor_ != null) hash ^= BaseTfromSensor.GetHashCode();
    if (intrinsicsCase_ == IntrinsicsOneofCase.Pinhole) hash ^= Pinhole.GetHashCode();
    if (intrinsicsCase_ == IntrinsicsOneofCase.Spherical) hash ^= Spherical.GetHashCode();
    // Mixing in the case value sets None (0) apart from Pinhole (5) and Spherical (6), even when
    // the held message hashes to zero.
    hash ^= (int) intrinsicsCase_;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces JSON-style text for debugging output; the binary form comes only from WriteTo.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Name.Length != 0) {
      // A raw tag byte is (field number << 3) | wire type, so 10 = (1 << 3) | 2 marks field 1 as
      // length-delimited; 18, 26, 34, 42 and 50 are fields 2 to 6 in the same form.
      output.WriteRawTag(10);
      output.WriteString(Name);
    }
    if (resolution_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(Resolution);
    }
    if (BaseFrameName.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(BaseFrameName);
    }
    if (baseTfromSensor_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(BaseTfromSensor);
    }
    // Only the active oneof member is written, so at most one of tags 42 and 50 appears in the
    // output.
    if (intrinsicsCase_ == IntrinsicsOneofCase.Pinhole) {
      output.WriteRawTag(42);
      output.WriteMessage(Pinhole);
    }
    if (intrinsicsCase_ == IntrinsicsOneofCase.Spherical) {
      output.WriteRawTag(50);
      output.WriteMessage(Spherical);
    }
    if (_unknownFields != null) {
      // Unknown fields are written after all known fields, so unrecognised data read earlier
      // survives re-serialisation.
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Name.Length != 0) {
      // Every tag here fits in one byte, because field numbers up to 15 with any wire type stay
      // below 128, hence the constant 1; ComputeStringSize adds the length prefix and the UTF-8
      // byte count.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (resolution_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Resolution);
    }
    if (BaseFrameName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BaseFrameName);
    }
    if (baseTfromSensor_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(BaseTfromSensor);
    }
    if (intrinsicsCase_ == IntrinsicsOneofCase.Pinhole) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Pinhole);
    }
    if (intrinsicsCase_ == IntrinsicsOneofCase.Spherical) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Spherical);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    // For example, a four-character ASCII Name with nothing else set gives 1 + (1 + 4) = 6 bytes,
    // and a message with every field at its default gives 0.
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(Camera other) {
    // A null source does nothing and raises no error.
    if (other == null) {
      return;
    }
    // Scalars overwrite only when the source holds a non-default value, so an empty Name in other
    // never blanks this one.
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.resolution_ != null) {
      // Sub-messages are merged field by field rather than replaced; a target that is still null
      // first gets an empty instance to merge into.
      if (resolution_ == null) {
        Resolution = new global::Elraria.Api.Vec2();
      }
      Resolution.MergeFrom(other.Resolution);
    }
    if (other.BaseFrameName.Length != 0) {
      BaseFrameName = other.BaseFrameName;
    }
    if (other.baseTfromSensor_ != null) {
      if (baseTfromSensor_ == null) {
        BaseTfromSensor = new global::Elraria.Api.SE3Pose();
      }
      BaseTfromSensor.MergeFrom(other.BaseTfromSensor);
    }
    // If other holds pinhole intrinsics while this holds spherical limits, the Pinhole getter here
    // returns null, so a new PinholeIntrinsics is created and its setter replaces the spherical
    // limits; if both hold pinhole intrinsics, the two merge.
    switch (other.IntrinsicsCase) {
      case IntrinsicsOneofCase.Pinhole:
        if (Pinhole == null) {
          Pinhole = new global::Elraria.Api.SpotCam.Camera.Types.PinholeIntrinsics();
        }
        Pinhole.MergeFrom(other.Pinhole);
        break;
      case IntrinsicsOneofCase.Spherical:
        if (Spherical == null) {
          Spherical = new global::Elraria.Api.SpotCam.Camera.Types.SphericalLimits();
        }
        Spherical.MergeFrom(other.Spherical);
        break;
    }

    // Adds other's unknown fields to this message's set, creating the set if it is still null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
    // loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed, including a known field number sent with a different wire type, is
          // stored as unknown and not rejected.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // When a string field occurs more than once, each read overwrites the previous one, so
          // the last value wins.
          Name = input.ReadString();
          break;
        }
        case 18: {
          // Repeated occurrences of a message field merge into the existing instance instead of
          // replacing it.
          if (resolution_ == null) {
            Resolution = new global::Elraria.Api.Vec2();
          }
          input.ReadMessage(Resolution);
          break;
        }
        case 26: {
          BaseFrameName = input.ReadString();
          break;
        }
        case 34: {
          if (baseTfromSensor_ == null) {
            BaseTfromSensor = new global::Elraria.Api.SE3Pose();
          }
          input.ReadMessage(BaseTfromSensor);
          break;
        }
        case 42: {
          // A fresh builder is seeded with the current pinhole only when the oneof already holds
          // one, so a second pinhole entry merges into the first while a pinhole after a spherical
          // entry replaces it.
          global::Elraria.Api.SpotCam.Camera.Types.PinholeIntrinsics subBuilder = new global::Elraria.Api.SpotCam.Camera.Types.PinholeIntrinsics();
          if (intrinsicsCase_ == IntrinsicsOneofCase.Pinhole) {
            subBuilder.MergeFrom(Pinhole);
          }
          input.ReadMessage(subBuilder);
          // Assigning through the setter sets the case to Pinhole and drops any spherical limits.
          Pinhole = subBuilder;
          break;
        }
        case 50: {
          // Same pattern as the pinhole case, for field 6; a spherical entry after a pinhole one
          // replaces it.
          global::Elraria.Api.SpotCam.Camera.Types.SphericalLimits subBuilder = new global::Elraria.Api.SpotCam.Camera.Types.SphericalLimits();
          if (intrinsicsCase_ == IntrinsicsOneofCase.Spherical) {
            subBuilder.MergeFrom(Spherical);
          }
          input.ReadMessage(subBuilder);
          Spherical = subBuilder;
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the Camera message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static partial class Types {
    /// <summary>
    /// Information about the pinhole intrinsics of this sensor. Note that this
    /// defines a projective transform based on the standard pinhole camera model.
    /// </summary>
    public sealed partial class PinholeIntrinsics : pb::IMessage<PinholeIntrinsics>
    {
      /// <summary>
      /// Backs Parser for PinholeIntrinsics; each parse starts from an empty instance.
      /// </summary>
      private static readonly pb::MessageParser<PinholeIntrinsics> _parser = new pb::MessageParser<PinholeIntrinsics>(() => new PinholeIntrinsics());
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<PinholeIntrinsics> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        // Index 0 is the first type nested in Camera's descriptor; SphericalLimits uses index 1,
        // so the order of declaration in the schema matters.
        get { return global::Elraria.Api.SpotCam.Camera.Descriptor.NestedTypes[0]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public PinholeIntrinsics() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public PinholeIntrinsics(PinholeIntrinsics other) : this() {
        // The Vec2 members are cloned and the float coefficients copied by value, giving a copy
        // that shares no mutable state with other.
        focalLength_ = other.focalLength_ != null ? other.focalLength_.Clone() : null;
        centerPoint_ = other.centerPoint_ != null ? other.centerPoint_.Clone() : null;
        k1_ = other.k1_;
        k2_ = other.k2_;
        k3_ = other.k3_;
        k4_ = other.k4_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public PinholeIntrinsics Clone() {
        return new PinholeIntrinsics(this);
      }

      /// <summary>Field number for the "focal_length" field.</summary>
      public const int FocalLengthFieldNumber = 1;
      /// <summary>
      /// Null means unset; merging and parsing create a Vec2 on demand before filling it.
      /// </summary>
      private global::Elraria.Api.Vec2 focalLength_;
      /// <summary>
      /// Focal length in the x and y directions - describes the focal distance of
      /// a lens in terms of pixels. Standard focal distances in millimeters can be
      /// converted to pixels using the settings of the image sensing hardware.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.Vec2 FocalLength {
        get { return focalLength_; }
        set {
          focalLength_ = value;
        }
      }

      /// <summary>Field number for the "center_point" field.</summary>
      public const int CenterPointFieldNumber = 2;
      /// <summary>
      /// Same null-means-unset rule as FocalLength, written under tag 18 as field 2.
      /// </summary>
      private global::Elraria.Api.Vec2 centerPoint_;
      /// <summary>
      /// The offset of the optical center of the camera, i.e. the location where
      /// the optical axis of the lens intersects the image sensor. Once again, this
      /// is represented in units of pixels.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.Vec2 CenterPoint {
        get { return centerPoint_; }
        set {
          centerPoint_ = value;
        }
      }

      /// <summary>Field number for the "k1" field.</summary>
      public const int K1FieldNumber = 3;
      /// <summary>
      /// Proto3 scalar: 0 counts as unset, so it is skipped when writing, merging and hashing.
      /// </summary>
      private float k1_;
      /// <summary>
      /// For modeling radial distortion.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public float K1 {
        get { return k1_; }
        set {
          k1_ = value;
        }
      }

      /// <summary>Field number for the "k2" field.</summary>
      public const int K2FieldNumber = 4;
      private float k2_;
      /// <summary>
      /// For modeling tangential distortion
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public float K2 {
        get { return k2_; }
        set {
          k2_ = value;
        }
      }

      /// <summary>Field number for the "k3" field.</summary>
      public const int K3FieldNumber = 5;
      private float k3_;
      /// <summary>
      /// For modeling radial distortion.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public float K3 {
        get { return k3_; }
        set {
          k3_ = value;
        }
      }

      /// <summary>Field number for the "k4" field.</summary>
      public const int K4FieldNumber = 6;
      private float k4_;
      /// <summary>
      /// For modeling tangential distortion
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public float K4 {
        get { return k4_; }
        set {
          k4_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override bool Equals(object other) {
        return Equals(other as PinholeIntrinsics);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool Equals(PinholeIntrinsics other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (!object.Equals(FocalLength, other.FocalLength)) return false;
        if (!object.Equals(CenterPoint, other.CenterPoint)) return false;
        // Floats are compared by bit pattern, not with ==, so an identical NaN in both messages
        // counts as equal while 0 and -0 do not.
        if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(K1, other.K1)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(K2, other.K2)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(K3, other.K3)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(K4, other.K4)) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        int hash = 1;
        if (focalLength_ != null) hash ^= FocalLength.GetHashCode();
        if (centerPoint_ != null) hash ^= CenterPoint.GetHashCode();
        // Hashing uses the same bitwise comparer as Equals, so messages that compare equal also
        // hash alike.
        if (K1 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(K1);
        if (K2 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(K2);
        if (K3 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(K3);
        if (K4 != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(K4);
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
        if (focalLength_ != null) {
          output.WriteRawTag(10);
          output.WriteMessage(FocalLength);
        }
        if (centerPoint_ != null) {
          output.WriteRawTag(18);
          output.WriteMessage(CenterPoint);
        }
        if (K1 != 0F) {
          // 29 = (3 << 3) | 5, wire type 5 being a fixed 32-bit value; 37, 45 and 53 are fields 4,
          // 5 and 6 with that wire type.
          output.WriteRawTag(29);
          output.WriteFloat(K1);
        }
        if (K2 != 0F) {
          output.WriteRawTag(37);
          output.WriteFloat(K2);
        }
        if (K3 != 0F) {
          output.WriteRawTag(45);
          output.WriteFloat(K3);
        }
        if (K4 != 0F) {
          output.WriteRawTag(53);
          output.WriteFloat(K4);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        int size = 0;
        if (focalLength_ != null) {
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(FocalLength);
        }
        if (centerPoint_ != null) {
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(CenterPoint);
        }
        if (K1 != 0F) {
          // A float on the wire is always one tag byte plus four fixed bytes, so no size call is
          // needed.
          size += 1 + 4;
        }
        if (K2 != 0F) {
          size += 1 + 4;
        }
        if (K3 != 0F) {
          size += 1 + 4;
        }
        if (K4 != 0F) {
          size += 1 + 4;
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        // For instance, with only K1 and K3 non-zero the result is 5 + 5 = 10 bytes.
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(PinholeIntrinsics other) {
        if (other == null) {
          return;
        }
        if (other.focalLength_ != null) {
          if (focalLength_ == null) {
            FocalLength = new global::Elraria.Api.Vec2();
          }
          FocalLength.MergeFrom(other.FocalLength);
        }
        if (other.centerPoint_ != null) {
          if (centerPoint_ == null) {
            CenterPoint = new global::Elraria.Api.Vec2();
          }
          CenterPoint.MergeFrom(other.CenterPoint);
        }
        // A zero in other is treated as absent, so a merge cannot reset a coefficient to zero.
        if (other.K1 != 0F) {
          K1 = other.K1;
        }
        if (other.K2 != 0F) {
          K2 = other.K2;
        }
        if (other.K3 != 0F) {
          K3 = other.K3;
        }
        if (other.K4 != 0F) {
          K4 = other.K4;
        }
        // Adds other's unrecognised fields to this instance's set, creating it if needed.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        // Runs until ReadTag returns 0; unlisted tags fall to the default branch and are kept as
        // unknown.
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
              break;
            case 10: {
              if (focalLength_ == null) {
                FocalLength = new global::Elraria.Api.Vec2();
              }
              input.ReadMessage(FocalLength);
              break;
            }
            case 18: {
              if (centerPoint_ == null) {
                CenterPoint = new global::Elraria.Api.Vec2();
              }
              input.ReadMessage(CenterPoint);
              break;
            }
            case 29: {
              // ReadFloat reads the four bytes that wire type 5 announces, and a later K1 entry
              // overwrites this one.
              K1 = input.ReadFloat();
              break;
            }
            case 37: {
              K2 = input.ReadFloat();
              break;
            }
            case 45: {
              K3 = input.ReadFloat();
              break;
            }
            case 53: {
              K4 = input.ReadFloat();
              break;
            }
          }
        }
      }

    }

    /// <summary>
    /// Sometimes a sensor will provide images in a spherical coordinate space - we
    /// handle this by defining a pinhole camera and a spherical region of that.
    /// </summary>
    public sealed partial class SphericalLimits : pb::IMessage<SphericalLimits>
    {
      /// <summary>
      /// Backs Parser for SphericalLimits; each parse starts from an empty instance.
      /// </summary>
      private static readonly pb::MessageParser<SphericalLimits> _parser = new pb::MessageParser<SphericalLimits>(() => new SphericalLimits());
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<SphericalLimits> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        // Index 1 is the second type nested in Camera, after PinholeIntrinsics at index 0.
        get { return global::Elraria.Api.SpotCam.Camera.Descriptor.NestedTypes[1]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public SphericalLimits() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public SphericalLimits(SphericalLimits other) : this() {
        // Both angle vectors are cloned, so the copy shares no Vec2 with other.
        minAngle_ = other.minAngle_ != null ? other.minAngle_.Clone() : null;
        maxAngle_ = other.maxAngle_ != null ? other.maxAngle_.Clone() : null;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public SphericalLimits Clone() {
        return new SphericalLimits(this);
      }

      /// <summary>Field number for the "min_angle" field.</summary>
      public const int MinAngleFieldNumber = 1;
      /// <summary>
      /// Null means unset; this class does not compare the values with MaxAngle.
      /// </summary>
      private global::Elraria.Api.Vec2 minAngle_;
      /// <summary>
      /// Describes the minimum and maximum angle for the spherical projection in
      /// the phi and theta angles.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.Vec2 MinAngle {
        get { return minAngle_; }
        set {
          minAngle_ = value;
        }
      }

      /// <summary>Field number for the "max_angle" field.</summary>
      public const int MaxAngleFieldNumber = 2;
      private global::Elraria.Api.Vec2 maxAngle_;
      /// <summary>
      /// Upper-bound counterpart of MinAngle in field 2, with the same rule that null means unset.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.Vec2 MaxAngle {
        get { return maxAngle_; }
        set {
          maxAngle_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override bool Equals(object other) {
        return Equals(other as SphericalLimits);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool Equals(SphericalLimits other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // Vec2 equality decides each angle, and two nulls compare equal through object.Equals.
        if (!object.Equals(MinAngle, other.MinAngle)) return false;
        if (!object.Equals(MaxAngle, other.MaxAngle)) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        int hash = 1;
        // Only present angles are hashed, as in Equals, where an absent angle on both sides
        // matches.
        if (minAngle_ != null) hash ^= MinAngle.GetHashCode();
        if (maxAngle_ != null) hash ^= MaxAngle.GetHashCode();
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
        if (minAngle_ != null) {
          // Tags 10 and 18 are fields 1 and 2, both length-delimited (wire type 2).
          output.WriteRawTag(10);
          output.WriteMessage(MinAngle);
        }
        if (maxAngle_ != null) {
          output.WriteRawTag(18);
          output.WriteMessage(MaxAngle);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        int size = 0;
        if (minAngle_ != null) {
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(MinAngle);
        }
        if (maxAngle_ != null) {
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(MaxAngle);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        // With neither angle nor any unknown data set, the size is 0 and WriteTo emits nothing.
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(SphericalLimits other) {
        if (other == null) {
          return;
        }
        // A present source angle merges into this one, and a null target first gets an empty Vec2.
        if (other.minAngle_ != null) {
          if (minAngle_ == null) {
            MinAngle = new global::Elraria.Api.Vec2();
          }
          MinAngle.MergeFrom(other.MinAngle);
        }
        if (other.maxAngle_ != null) {
          if (maxAngle_ == null) {
            MaxAngle = new global::Elraria.Api.Vec2();
          }
          MaxAngle.MergeFrom(other.MaxAngle);
        }
        // Adds other's unknown fields to this instance's set, creating it if needed.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        // Reads until ReadTag returns 0; each listed field merges into an existing Vec2 and other
        // tags go to the unknown-field set.
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
              break;
            case 10: {
              if (minAngle_ == null) {
                MinAngle = new global::Elraria.Api.Vec2();
              }
              // A second min_angle entry in the input merges into the Vec2 read earlier instead of
              // replacing it.
              input.ReadMessage(MinAngle);
              break;
            }
            case 18: {
              if (maxAngle_ == null) {
                MaxAngle = new global::Elraria.Api.Vec2();
              }
              input.ReadMessage(MaxAngle);
              break;
            }
          }
        }
      }

    }

  }
  #endregion

}

#endregion

}

#endregion Designer generated code
