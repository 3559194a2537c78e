/*
 * Holds a request that locates an object by a pixel in a camera image, together with the transform
 * snapshot, image-sensor frame name, pinhole camera model and an optional offset distance, and
 * gives it protobuf binary encoding, merging, deep cloning and value equality. Parsing goes
 * through Parser, which creates an empty instance and fills it with MergeFrom(CodedInputStream).
 * WriteTo emits the fields in field-number order, and CalculateSize must predict exactly the
 * number of bytes WriteTo produces. A null message, an empty string or a null offset counts as
 * absent: it is not written, sized or hashed. Tags that are not recognised are kept in
 * _unknownFields and written back out.
 */
using pbc = global::Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {
  public sealed class WalkToObjectInImage : pb::IMessage<WalkToObjectInImage>
      , pb::IDeepCloneable<WalkToObjectInImage> {
    /// <summary>
    /// The factory supplies a fresh, empty message for each parse, which the parser then fills
    /// through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<WalkToObjectInImage> _parser = new pb::MessageParser<WalkToObjectInImage>(() => new WalkToObjectInImage());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged, so the null checks below skip it
    /// at no cost.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<WalkToObjectInImage> Parser { get { return _parser; } }
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's schema by its position among the message types in the reflection
      // descriptor. ToString and reflection depend on that position being correct.
      get { return global::Elraria.Api.ManipulationApiReflection.Descriptor.MessageTypes[1]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public WalkToObjectInImage() {
    }

    /// <summary>
    /// Makes a deep copy: nested messages are cloned, so changing the copy's PixelXy, snapshot or
    /// camera model leaves the source untouched. The string is shared, which is harmless because
    /// strings are immutable.
    /// </summary>
    public WalkToObjectInImage(WalkToObjectInImage other) : this() {
      pixelXy_ = other.pixelXy_ != null ? other.pixelXy_.Clone() : null;
      transformsSnapshotForCamera_ = other.transformsSnapshotForCamera_ != null ? other.transformsSnapshotForCamera_.Clone() : null;
      frameNameImageSensor_ = other.frameNameImageSensor_;
      cameraModel_ = other.cameraModel_ != null ? other.cameraModel_.Clone() : null;
      OffsetDistance = other.OffsetDistance;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public WalkToObjectInImage Clone() {
      return new WalkToObjectInImage(this);
    }

    public const int PixelXyFieldNumber = 1;
    private global::Elraria.Api.Vec2 pixelXy_;
    public global::Elraria.Api.Vec2 PixelXy {
      get { return pixelXy_; }
      set {
        // Null is accepted here and means the field is absent, so it is neither serialised nor
        // compared by hash.
        pixelXy_ = value;
      }
    }

    public const int TransformsSnapshotForCameraFieldNumber = 2;
    private global::Elraria.Api.FrameTreeSnapshot transformsSnapshotForCamera_;
    public global::Elraria.Api.FrameTreeSnapshot TransformsSnapshotForCamera {
      get { return transformsSnapshotForCamera_; }
      set {
        transformsSnapshotForCamera_ = value;
      }
    }

    public const int FrameNameImageSensorFieldNumber = 3;
    private string frameNameImageSensor_ = "";
    public string FrameNameImageSensor {
      get { return frameNameImageSensor_; }
      set {
        // Null is rejected with an exception. An empty string is the value that means absent.
        frameNameImageSensor_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int CameraModelFieldNumber = 4;
    private global::Elraria.Api.ImageSource.Types.PinholeModel cameraModel_;
    public global::Elraria.Api.ImageSource.Types.PinholeModel CameraModel {
      get { return cameraModel_; }
      set {
        cameraModel_ = value;
      }
    }

    public const int OffsetDistanceFieldNumber = 5;
    /// <summary>
    /// The tag 42 comes from (5 &lt;&lt; 3) | 2, which is field 5 with the length-delimited wire
    /// type. The float travels in a wrapper message, so an unset value (null) can be told apart
    /// from an explicit 0.
    /// </summary>
    private static readonly pb::FieldCodec<float?> _single_offsetDistance_codec = pb::FieldCodec.ForStructWrapper<float>(42);
    private float? offsetDistance_;
    public float? OffsetDistance {
      get { return offsetDistance_; }
      set {
        offsetDistance_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as WalkToObjectInImage);
    }

    public bool Equals(WalkToObjectInImage other) {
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
      // Floats are compared by bit pattern. A NaN therefore equals a NaN with the same bits, while
      // 0 and -0 count as different.
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.Equals(OffsetDistance, other.OffsetDistance)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      // XORs in the hash of each present field only, which keeps defaults from changing the hash
      // and matches the absence rules used by Equals.
      int hash = 1;
      if (pixelXy_ != null) hash ^= PixelXy.GetHashCode();
      if (transformsSnapshotForCamera_ != null) hash ^= TransformsSnapshotForCamera.GetHashCode();
      if (FrameNameImageSensor.Length != 0) hash ^= FrameNameImageSensor.GetHashCode();
      if (cameraModel_ != null) hash ^= CameraModel.GetHashCode();
      if (offsetDistance_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.GetHashCode(OffsetDistance);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (pixelXy_ != null) {
        // The tag 10 comes from (1 << 3) | 2, which is field 1 with the length-delimited wire
        // type, followed by the nested message's length and bytes.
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
      if (offsetDistance_ != null) {
        _single_offsetDistance_codec.WriteTagAndValue(output, OffsetDistance);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (pixelXy_ != null) {
        // Every field number here is below 16, so each tag takes one byte. ComputeMessageSize adds
        // the length prefix and the body.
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
      if (offsetDistance_ != null) {
        size += _single_offsetDistance_codec.CalculateSizeWithTag(OffsetDistance);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Fields that are present in other overwrite scalars here, while nested messages are merged
    /// into the existing ones rather than replaced. A null other changes nothing.
    /// </summary>
    public void MergeFrom(WalkToObjectInImage other) {
      if (other == null) {
        return;
      }
      if (other.pixelXy_ != null) {
        if (pixelXy_ == null) {
          // Creates an empty target first so that a missing field becomes a merged copy of other's
          // value, never a shared reference to it.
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
      if (other.offsetDistance_ != null) {
        // A present 0 from other does not overwrite a value already set. For example, 1.5 merged
        // with 0 stays 1.5, while null merged with 0 becomes 0.
        if (offsetDistance_ == null || other.OffsetDistance != 0F) {
          OffsetDistance = other.OffsetDistance;
        }
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears more
      // than once is processed each time it is met.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Keeps any unrecognised field so that WriteTo can emit it again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A second occurrence of field 1 merges into the existing Vec2 instead of replacing
            // it.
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
          case 42: {
            float? value = _single_offsetDistance_codec.Read(input);
            // Follows the same rule as the message merge: a decoded 0 does not replace an offset
            // that is already set.
            if (offsetDistance_ == null || value != 0F) {
              OffsetDistance = value;
            }
            break;
          }
        }
      }
    }
  }
}
