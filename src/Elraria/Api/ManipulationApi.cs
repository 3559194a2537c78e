/*
 * Defines two protobuf message types: PickObjectInImage, which holds a Vec2, a FrameTreeSnapshot,
 * a string, a PinholeModel, a WalkGazeMode enum and a nested GraspParams, and GraspParams, which
 * holds a float, a string, a list of AllowableOrientation messages and two enums. Each type writes
 * itself with WriteTo, measures itself with CalculateSize and reads itself with MergeFrom over a
 * CodedInputStream. Fields left at their unset state are skipped on write, and tags it does not
 * recognize are kept in an unknown-field set that is written back out. PickObjectInImage holds
 * GraspParams as a submessage under field 10, so copying, merging, equality and serialization
 * recurse into it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>
  /// Each of the six fields is either a submessage reference (null when unset), a string (empty
  /// when unset) or an enum (PickWalkGazeUnknown when unset). These unset states decide what
  /// WriteTo, CalculateSize, GetHashCode and MergeFrom skip.
  /// </summary>
  public sealed class PickObjectInImage : pb::IMessage<PickObjectInImage> {
    /// <summary>
    /// Shared parser. Its factory makes a fresh empty instance for each parse, which
    /// MergeFrom(CodedInputStream) then fills.
    /// </summary>
    private static readonly pb::MessageParser<PickObjectInImage> _parser = new pb::MessageParser<PickObjectInImage>(() => new PickObjectInImage());
    /// <summary>
    /// Holds tags this type does not recognize, kept by MergeFrom(CodedInputStream) and written
    /// back by WriteTo, so they survive a read/write round trip. It stays null until such a tag is
    /// seen or merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PickObjectInImage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 5 is this message's position in the file descriptor's message list. It must match
      // the order there, or reflection will describe the wrong type.
      get { return global::Elraria.Api.ManipulationApiReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PickObjectInImage() {
    }

    /// <summary>
    /// Deep copy: submessages are cloned, so later edits to the copy do not reach the source. The
    /// string and the enum are plain assignments, since strings are immutable and enums are values.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PickObjectInImage(PickObjectInImage other) : this() {
      pixelXy_ = other.pixelXy_ != null ? other.pixelXy_.Clone() : null;
      transformsSnapshotForCamera_ = other.transformsSnapshotForCamera_ != null ? other.transformsSnapshotForCamera_.Clone() : null;
      frameNameImageSensor_ = other.frameNameImageSensor_;
      cameraModel_ = other.cameraModel_ != null ? other.cameraModel_.Clone() : null;
      graspParams_ = other.graspParams_ != null ? other.graspParams_.Clone() : null;
      walkGazeMode_ = other.walkGazeMode_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PickObjectInImage Clone() {
      return new PickObjectInImage(this);
    }

    /// <summary>Field number for the "pixel_xy" field.</summary>
    public const int PixelXyFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent. The setter accepts null, which clears the field so it is no
    /// longer written, hashed or merged.
    /// </summary>
    private global::Elraria.Api.Vec2 pixelXy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Vec2 PixelXy {
      get { return pixelXy_; }
      set {
        pixelXy_ = value;
      }
    }

    /// <summary>Field number for the "transforms_snapshot_for_camera" field.</summary>
    public const int TransformsSnapshotForCameraFieldNumber = 2;
    private global::Elraria.Api.FrameTreeSnapshot transformsSnapshotForCamera_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.FrameTreeSnapshot TransformsSnapshotForCamera {
      get { return transformsSnapshotForCamera_; }
      set {
        transformsSnapshotForCamera_ = value;
      }
    }

    /// <summary>Field number for the "frame_name_image_sensor" field.</summary>
    public const int FrameNameImageSensorFieldNumber = 3;
    /// <summary>
    /// An empty string doubles as the unset state, so an explicitly empty name is never written and
    /// reads back as unset.
    /// </summary>
    private string frameNameImageSensor_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FrameNameImageSensor {
      get { return frameNameImageSensor_; }
      set {
        // Null is rejected with an ArgumentNullException, so this field is never null; assign an
        // empty string to clear it.
        frameNameImageSensor_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "camera_model" field.</summary>
    public const int CameraModelFieldNumber = 4;
    private global::Elraria.Api.ImageSource.Types.PinholeModel cameraModel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.ImageSource.Types.PinholeModel CameraModel {
      get { return cameraModel_; }
      set {
        cameraModel_ = value;
      }
    }

    /// <summary>Field number for the "grasp_params" field.</summary>
    public const int GraspParamsFieldNumber = 10;
    /// <summary>
    /// Field number 10 is declared before field 9 in this class, but WriteTo emits fields in
    /// ascending number order, 9 then 10.
    /// </summary>
    private global::Elraria.Api.GraspParams graspParams_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.GraspParams GraspParams {
      get { return graspParams_; }
      set {
        graspParams_ = value;
      }
    }

    /// <summary>Field number for the "walk_gaze_mode" field.</summary>
    public const int WalkGazeModeFieldNumber = 9;
    /// <summary>
    /// PickWalkGazeUnknown is the default and is treated as unset: it is not serialized, hashed or
    /// copied by MergeFrom(PickObjectInImage).
    /// </summary>
    private global::Elraria.Api.WalkGazeMode walkGazeMode_ = global::Elraria.Api.WalkGazeMode.PickWalkGazeUnknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.WalkGazeMode WalkGazeMode {
      get { return walkGazeMode_; }
      set {
        walkGazeMode_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PickObjectInImage);
    }

    /// <summary>
    /// Compares field by field. Submessages use object.Equals, so two nulls match and a null never
    /// matches a non-null. Unknown fields take part too, so two messages that differ only in
    /// unrecognized tags are unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PickObjectInImage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(PixelXy, other.PixelXy)) return false;
      if (!object.Equals(TransformsSnapshotForCamera, other.TransformsSnapshotForCamera)) return false;
      if (FrameNameImageSensor != other.FrameNameImageSensor) return false;
      if (!object.Equals(CameraModel, other.CameraModel)) return false;
      if (!object.Equals(GraspParams, other.GraspParams)) return false;
      if (WalkGazeMode != other.WalkGazeMode) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that is not in its unset state, so an empty
      // message with no unknown fields hashes to 1. Equal messages get equal hashes, since Equals
      // checks the same fields.
      int hash = 1;
      if (pixelXy_ != null) hash ^= PixelXy.GetHashCode();
      if (transformsSnapshotForCamera_ != null) hash ^= TransformsSnapshotForCamera.GetHashCode();
      if (FrameNameImageSensor.Length != 0) hash ^= FrameNameImageSensor.GetHashCode();
      if (cameraModel_ != null) hash ^= CameraModel.GetHashCode();
      if (graspParams_ != null) hash ^= GraspParams.GetHashCode();
      if (WalkGazeMode != global::Elraria.Api.WalkGazeMode.PickWalkGazeUnknown) hash ^= WalkGazeMode.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Gives the JSON form used for diagnostics, not a wire encoding.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Each raw tag is (field number &lt;&lt; 3) | wire type. 10, 18, 26, 34 and 82 are fields 1,
    /// 2, 3, 4 and 10 with the length-delimited type 2 (for example 10 &lt;&lt; 3 | 2 = 82), and 72
    /// is field 9 with the varint type 0 (9 &lt;&lt; 3 = 72).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (pixelXy_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(PixelXy);
      }
      if (transformsSnapshotForCamera_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(TransformsSnapshotForCamera);
      }
      if (FrameNameImageSensor.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(FrameNameImageSensor);
      }
      if (cameraModel_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(CameraModel);
      }
      if (WalkGazeMode != global::Elraria.Api.WalkGazeMode.PickWalkGazeUnknown) {
        output.WriteRawTag(72);
        output.WriteEnum((int) WalkGazeMode);
      }
      if (graspParams_ != null) {
        output.WriteRawTag(82);
        output.WriteMessage(GraspParams);
      }
      // Unknown fields go last, after all known fields, as raw bytes kept from parsing.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must agree byte for byte with WriteTo, since callers size buffers and length prefixes from
      // it. Every known field number here is 15 or less, so each tag takes one byte, hence the 1
      // added each time. ComputeMessageSize includes the submessage's own length prefix. The order
      // of terms differs from WriteTo but does not change the sum.
      int size = 0;
      if (pixelXy_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PixelXy);
      }
      if (transformsSnapshotForCamera_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TransformsSnapshotForCamera);
      }
      if (FrameNameImageSensor.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FrameNameImageSensor);
      }
      if (cameraModel_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CameraModel);
      }
      if (graspParams_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GraspParams);
      }
      if (WalkGazeMode != global::Elraria.Api.WalkGazeMode.PickWalkGazeUnknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) WalkGazeMode);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merges other into this. Set submessages are merged recursively into existing ones, which are
    /// created first if absent. A non-empty string or a non-default enum overwrites. Unset fields
    /// in other leave this unchanged, and a null other is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PickObjectInImage other) {
      if (other == null) {
        return;
      }
      if (other.pixelXy_ != null) {
        if (pixelXy_ == null) {
          PixelXy = new global::Elraria.Api.Vec2();
        }
        PixelXy.MergeFrom(other.PixelXy);
      }
      if (other.transformsSnapshotForCamera_ != null) {
        if (transformsSnapshotForCamera_ == null) {
          TransformsSnapshotForCamera = new global::Elraria.Api.FrameTreeSnapshot();
        }
        TransformsSnapshotForCamera.MergeFrom(other.TransformsSnapshotForCamera);
      }
      if (other.FrameNameImageSensor.Length != 0) {
        FrameNameImageSensor = other.FrameNameImageSensor;
      }
      if (other.cameraModel_ != null) {
        if (cameraModel_ == null) {
          CameraModel = new global::Elraria.Api.ImageSource.Types.PinholeModel();
        }
        CameraModel.MergeFrom(other.CameraModel);
      }
      if (other.graspParams_ != null) {
        if (graspParams_ == null) {
          GraspParams = new global::Elraria.Api.GraspParams();
        }
        GraspParams.MergeFrom(other.GraspParams);
      }
      if (other.WalkGazeMode != global::Elraria.Api.WalkGazeMode.PickWalkGazeUnknown) {
        WalkGazeMode = other.WalkGazeMode;
      }
      // Unknown fields from both sides are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads tags until ReadTag returns 0, which marks the end of the input or of the current
      // length-limited submessage.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags are stored rather than dropped. This includes a known field number
            // that arrives with a different wire type, because the switch matches the whole tag.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // ReadMessage merges into any existing Vec2, so a field that appears twice on the wire
          // is combined with the earlier value instead of replacing it.
          case 10: {
            if (pixelXy_ == null) {
              PixelXy = new global::Elraria.Api.Vec2();
            }
            input.ReadMessage(PixelXy);
            break;
          }
          case 18: {
            if (transformsSnapshotForCamera_ == null) {
              TransformsSnapshotForCamera = new global::Elraria.Api.FrameTreeSnapshot();
            }
            input.ReadMessage(TransformsSnapshotForCamera);
            break;
          }
          case 26: {
            // A later occurrence overwrites an earlier one; the last value on the wire wins.
            FrameNameImageSensor = input.ReadString();
            break;
          }
          case 34: {
            if (cameraModel_ == null) {
              CameraModel = new global::Elraria.Api.ImageSource.Types.PinholeModel();
            }
            input.ReadMessage(CameraModel);
            break;
          }
          case 72: {
            // The integer is cast without a range check, so a value not named in WalkGazeMode is
            // kept as that raw number.
            WalkGazeMode = (global::Elraria.Api.WalkGazeMode) input.ReadEnum();
            break;
          }
          case 82: {
            if (graspParams_ == null) {
              GraspParams = new global::Elraria.Api.GraspParams();
            }
            input.ReadMessage(GraspParams);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Message with a float, a string, a repeated list of AllowableOrientation submessages and two
  /// enums. A zero float, an empty string, an empty list and each enum's Unknown member count as
  /// unset.
  /// </summary>
  public sealed class GraspParams : pb::IMessage<GraspParams> {
    private static readonly pb::MessageParser<GraspParams> _parser = new pb::MessageParser<GraspParams>(() => new GraspParams());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GraspParams> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 6 is this message's position in the file descriptor's message list.
      get { return global::Elraria.Api.ManipulationApiReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GraspParams() {
    }

    /// <summary>
    /// Copies values, and clones the orientation list so that adding to or removing from the copy's
    /// list does not change the source's list.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GraspParams(GraspParams other) : this() {
      graspPalmToFingertip_ = other.graspPalmToFingertip_;
      graspParamsFrameName_ = other.graspParamsFrameName_;
      allowableOrientation_ = other.allowableOrientation_.Clone();
      positionConstraint_ = other.positionConstraint_;
      manipulationCameraSource_ = other.manipulationCameraSource_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GraspParams Clone() {
      return new GraspParams(this);
    }

    /// <summary>Field number for the "grasp_palm_to_fingertip" field.</summary>
    public const int GraspPalmToFingertipFieldNumber = 1;
    /// <summary>
    /// 0F is the unset value, so an explicit zero is neither written nor merged. -0.0 also compares
    /// equal to 0F and is treated the same way.
    /// </summary>
    private float graspPalmToFingertip_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float GraspPalmToFingertip {
      get { return graspPalmToFingertip_; }
      set {
        graspPalmToFingertip_ = value;
      }
    }

    /// <summary>Field number for the "grasp_params_frame_name" field.</summary>
    public const int GraspParamsFrameNameFieldNumber = 2;
    /// <summary>
    /// An empty string is the unset state and is never written.
    /// </summary>
    private string graspParamsFrameName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string GraspParamsFrameName {
      get { return graspParamsFrameName_; }
      set {
        // Null is rejected with an ArgumentNullException, so the field is never null.
        graspParamsFrameName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "allowable_orientation" field.</summary>
    public const int AllowableOrientationFieldNumber = 3;
    /// <summary>
    /// Codec for the list. Tag 26 is field 3 (3 &lt;&lt; 3 | 2) with the length-delimited wire
    /// type, and each element is written under its own tag with a length prefix.
    /// </summary>
    private static readonly pb::FieldCodec<global::Elraria.Api.AllowableOrientation> _repeated_allowableOrientation_codec
        = pb::FieldCodec.ForMessage(26, global::Elraria.Api.AllowableOrientation.Parser);
    /// <summary>
    /// Read-only and exposed without a setter, so callers change its contents rather than replacing
    /// the list, and it is never null.
    /// </summary>
    private readonly pbc::RepeatedField<global::Elraria.Api.AllowableOrientation> allowableOrientation_ = new pbc::RepeatedField<global::Elraria.Api.AllowableOrientation>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Elraria.Api.AllowableOrientation> AllowableOrientation {
      get { return allowableOrientation_; }
    }

    /// <summary>Field number for the "position_constraint" field.</summary>
    public const int PositionConstraintFieldNumber = 4;
    /// <summary>
    /// Unknown is the default and counts as unset for writing, hashing and merging.
    /// </summary>
    private global::Elraria.Api.GraspPositionConstraint positionConstraint_ = global::Elraria.Api.GraspPositionConstraint.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.GraspPositionConstraint PositionConstraint {
      get { return positionConstraint_; }
      set {
        positionConstraint_ = value;
      }
    }

    /// <summary>Field number for the "manipulation_camera_source" field.</summary>
    public const int ManipulationCameraSourceFieldNumber = 5;
    /// <summary>
    /// Unknown is the default and counts as unset, as with PositionConstraint.
    /// </summary>
    private global::Elraria.Api.ManipulationCameraSource manipulationCameraSource_ = global::Elraria.Api.ManipulationCameraSource.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.ManipulationCameraSource ManipulationCameraSource {
      get { return manipulationCameraSource_; }
      set {
        manipulationCameraSource_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GraspParams);
    }

    /// <summary>
    /// The float is compared bitwise, so NaN equals a NaN with the same bits while 0.0 and -0.0
    /// differ. The list is compared element by element in order.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GraspParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(GraspPalmToFingertip, other.GraspPalmToFingertip)) return false;
      if (GraspParamsFrameName != other.GraspParamsFrameName) return false;
      if(!allowableOrientation_.Equals(other.allowableOrientation_)) return false;
      if (PositionConstraint != other.PositionConstraint) return false;
      if (ManipulationCameraSource != other.ManipulationCameraSource) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The list's hash is XORed in unconditionally, even when empty; the other fields count only
      // when set.
      int hash = 1;
      if (GraspPalmToFingertip != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(GraspPalmToFingertip);
      if (GraspParamsFrameName.Length != 0) hash ^= GraspParamsFrameName.GetHashCode();
      hash ^= allowableOrientation_.GetHashCode();
      if (PositionConstraint != global::Elraria.Api.GraspPositionConstraint.Unknown) hash ^= PositionConstraint.GetHashCode();
      if (ManipulationCameraSource != global::Elraria.Api.ManipulationCameraSource.Unknown) hash ^= ManipulationCameraSource.GetHashCode();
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
    /// Tag 13 is field 1 with wire type 5 (1 &lt;&lt; 3 | 5), a fixed four-byte float. 32 and 40
    /// are fields 4 and 5 as varints. The list writes nothing when it is empty.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (GraspPalmToFingertip != 0F) {
        output.WriteRawTag(13);
        output.WriteFloat(GraspPalmToFingertip);
      }
      if (GraspParamsFrameName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(GraspParamsFrameName);
      }
      allowableOrientation_.WriteTo(output, _repeated_allowableOrientation_codec);
      if (PositionConstraint != global::Elraria.Api.GraspPositionConstraint.Unknown) {
        output.WriteRawTag(32);
        output.WriteEnum((int) PositionConstraint);
      }
      if (ManipulationCameraSource != global::Elraria.Api.ManipulationCameraSource.Unknown) {
        output.WriteRawTag(40);
        output.WriteEnum((int) ManipulationCameraSource);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // A float always takes its one-byte tag plus four fixed bytes, five in total.
      if (GraspPalmToFingertip != 0F) {
        size += 1 + 4;
      }
      if (GraspParamsFrameName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GraspParamsFrameName);
      }
      // Adds each element's tag, length prefix and body; the total is zero for an empty list.
      size += allowableOrientation_.CalculateSize(_repeated_allowableOrientation_codec);
      if (PositionConstraint != global::Elraria.Api.GraspPositionConstraint.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) PositionConstraint);
      }
      if (ManipulationCameraSource != global::Elraria.Api.ManipulationCameraSource.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ManipulationCameraSource);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Scalars and enums overwrite only when set in other. Orientation entries from other are
    /// appended after the existing ones rather than replacing them, so merging the same message
    /// twice duplicates its entries. A null other is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GraspParams other) {
      if (other == null) {
        return;
      }
      if (other.GraspPalmToFingertip != 0F) {
        GraspPalmToFingertip = other.GraspPalmToFingertip;
      }
      if (other.GraspParamsFrameName.Length != 0) {
        GraspParamsFrameName = other.GraspParamsFrameName;
      }
      allowableOrientation_.Add(other.allowableOrientation_);
      if (other.PositionConstraint != global::Elraria.Api.GraspPositionConstraint.Unknown) {
        PositionConstraint = other.PositionConstraint;
      }
      if (other.ManipulationCameraSource != global::Elraria.Api.ManipulationCameraSource.Unknown) {
        ManipulationCameraSource = other.ManipulationCameraSource;
      }
      // Unknown fields from both sides are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads tags until ReadTag returns 0. Unrecognized tags go to the unknown-field set.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 13: {
            // The last float on the wire wins.
            GraspPalmToFingertip = input.ReadFloat();
            break;
          }
          case 18: {
            GraspParamsFrameName = input.ReadString();
            break;
          }
          case 26: {
            // AddEntriesFrom appends, so entries that arrive under several separate tags build up
            // in wire order.
            allowableOrientation_.AddEntriesFrom(input, _repeated_allowableOrientation_codec);
            break;
          }
          case 32: {
            // Cast without a range check, so an unnamed value is kept as its raw number; the same
            // holds for ManipulationCameraSource below.
            PositionConstraint = (global::Elraria.Api.GraspPositionConstraint) input.ReadEnum();
            break;
          }
          case 40: {
            ManipulationCameraSource = (global::Elraria.Api.ManipulationCameraSource) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
