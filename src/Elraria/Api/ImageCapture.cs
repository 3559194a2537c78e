/*
 * Holds one captured image as a protocol buffer message, together with when it was taken, a
 * snapshot of the frame tree, the sensor frame name and the capture parameters. Reading goes
 * through Parser or MergeFrom(CodedInputStream), which dispatch on wire tags and fill sub-messages
 * in place, creating each one when it is first needed. Writing goes through CalculateSize and
 * WriteTo, which emit only the fields that are set, in ascending field-number order. Tags the
 * switch does not recognise are kept in _unknownFields and written back out, so a round trip keeps
 * them. Clone, Equals and GetHashCode all cover the five fields plus the unknown set.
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
  /// For each images captured.
  /// </summary>
  public sealed class ImageCapture : pb::IMessage<ImageCapture> {
    /// <summary>
    /// One parser is shared by all callers; each parse makes a fresh instance through the factory
    /// and merges the input into it.
    /// </summary>
    private static readonly pb::MessageParser<ImageCapture> _parser = new pb::MessageParser<ImageCapture>(() => new ImageCapture());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, which is why every use below
    /// checks it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Field number for the "acquisition_time" field.
    /// </summary>
    public const int AcquisitionTimeFieldNumber = 30;
    /// <summary>
    /// Null means unset: WriteTo and CalculateSize skip it, and MergeFrom creates it on first use.
    /// The same holds for the other message fields.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp acquisitionTime_;
    /// <summary>
    /// Field number for the "transforms_snapshot" field.
    /// </summary>
    public const int TransformsSnapshotFieldNumber = 31;
    private global::Elraria.Api.FrameTreeSnapshot transformsSnapshot_;
    /// <summary>
    /// Field number for the "frame_name_image_sensor" field.
    /// </summary>
    public const int FrameNameImageSensorFieldNumber = 5;
    /// <summary>
    /// An empty string stands for unset, so an empty name is never written and never overwrites
    /// another value during MergeFrom.
    /// </summary>
    private string frameNameImageSensor_ = "";
    /// <summary>
    /// Field number for the "image" field.
    /// </summary>
    public const int ImageFieldNumber = 3;
    private global::Elraria.Api.Image image_;
    /// <summary>
    /// Field number for the "capture_params" field.
    /// </summary>
    public const int CaptureParamsFieldNumber = 4;
    private global::Elraria.Api.CaptureParameters captureParams_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ImageCapture> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 selects the third entry in the file descriptor's list of message types, so it must
      // match where this message sits in that list.
      get { return global::Elraria.Api.ImageReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ImageCapture() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ImageCapture(ImageCapture other) : this() {
      // Sub-messages are cloned so the copy and the source can be changed independently; the
      // string is shared because strings are immutable.
      acquisitionTime_ = other.acquisitionTime_ != null ? other.acquisitionTime_.Clone() : null;
      transformsSnapshot_ = other.transformsSnapshot_ != null ? other.transformsSnapshot_.Clone() : null;
      frameNameImageSensor_ = other.frameNameImageSensor_;
      image_ = other.image_ != null ? other.image_.Clone() : null;
      captureParams_ = other.captureParams_ != null ? other.captureParams_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ImageCapture Clone() {
      return new ImageCapture(this);
    }

    /// <summary>
    /// When the image was actually taken.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp AcquisitionTime {
      get { return acquisitionTime_; }
      set {
        acquisitionTime_ = value;
      }
    }

    /// <summary>
    /// A snapshot of the transforms tree when the image is taken.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.FrameTreeSnapshot TransformsSnapshot {
      get { return transformsSnapshot_; }
      set {
        transformsSnapshot_ = value;
      }
    }

    /// <summary>
    /// Frame name of the image sensor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FrameNameImageSensor {
      get { return frameNameImageSensor_; }
      set {
        // Throws ArgumentNullException on null, keeping the field non-null for the Length checks
        // in GetHashCode, WriteTo, CalculateSize and MergeFrom.
        frameNameImageSensor_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// The captured or fetched image
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Image Image {
      get { return image_; }
      set {
        image_ = value;
      }
    }

    /// <summary>
    /// Capture levels used to capture the image
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.CaptureParameters CaptureParams {
      get { return captureParams_; }
      set {
        captureParams_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ImageCapture);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ImageCapture other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and otherwise calls the sub-message's own Equals,
      // so a null field and a default-valued one compare as different.
      if (!object.Equals(AcquisitionTime, other.AcquisitionTime)) return false;
      if (!object.Equals(TransformsSnapshot, other.TransformsSnapshot)) return false;
      if (FrameNameImageSensor != other.FrameNameImageSensor) return false;
      if (!object.Equals(Image, other.Image)) return false;
      if (!object.Equals(CaptureParams, other.CaptureParams)) return false;
      // Unknown fields count too, so two messages with the same known fields but different
      // unrecognised data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Each present field is XORed in; unset fields and an empty name add nothing, so a message
      // with no fields set hashes to 1.
      int hash = 1;
      if (acquisitionTime_ != null) hash ^= AcquisitionTime.GetHashCode();
      if (transformsSnapshot_ != null) hash ^= TransformsSnapshot.GetHashCode();
      if (FrameNameImageSensor.Length != 0) hash ^= FrameNameImageSensor.GetHashCode();
      if (image_ != null) hash ^= Image.GetHashCode();
      if (captureParams_ != null) hash ^= CaptureParams.GetHashCode();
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
      // Fields go out in field-number order 3, 4, 5, 30, 31 rather than declaration order. Each
      // tag is (field number << 3) | 2 for length-delimited data, so field 3 gives 26, field 4
      // gives 34 and field 5 gives 42.
      if (image_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Image);
      }
      if (captureParams_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(CaptureParams);
      }
      if (FrameNameImageSensor.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(FrameNameImageSensor);
      }
      if (acquisitionTime_ != null) {
        // Tag 242 is (30 << 3) | 2; because it is over 127 its varint takes two bytes, 242 then 1.
        // Field 31 gives 250 the same way.
        output.WriteRawTag(242, 1);
        output.WriteMessage(AcquisitionTime);
      }
      if (transformsSnapshot_ != null) {
        output.WriteRawTag(250, 1);
        output.WriteMessage(TransformsSnapshot);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (acquisitionTime_ != null) {
        // The 2 counts the two-byte tags of fields 30 and 31, while fields 3 to 5 below need one
        // byte each; these counts must match the bytes WriteTo emits.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AcquisitionTime);
      }
      if (transformsSnapshot_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TransformsSnapshot);
      }
      if (FrameNameImageSensor.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FrameNameImageSensor);
      }
      if (image_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Image);
      }
      if (captureParams_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CaptureParams);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ImageCapture other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Sub-messages are merged field by field into the existing value rather than replaced; a new
      // instance is created only when this side is unset.
      if (other.acquisitionTime_ != null) {
        if (acquisitionTime_ == null) {
          AcquisitionTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        AcquisitionTime.MergeFrom(other.AcquisitionTime);
      }
      if (other.transformsSnapshot_ != null) {
        if (transformsSnapshot_ == null) {
          TransformsSnapshot = new global::Elraria.Api.FrameTreeSnapshot();
        }
        TransformsSnapshot.MergeFrom(other.TransformsSnapshot);
      }
      // Only a non-empty name overwrites, so merging cannot clear a name already set here.
      if (other.FrameNameImageSensor.Length != 0) {
        FrameNameImageSensor = other.FrameNameImageSensor;
      }
      if (other.image_ != null) {
        if (image_ == null) {
          Image = new global::Elraria.Api.Image();
        }
        Image.MergeFrom(other.Image);
      }
      if (other.captureParams_ != null) {
        if (captureParams_ == null) {
          CaptureParams = new global::Elraria.Api.CaptureParameters();
        }
        CaptureParams.MergeFrom(other.CaptureParams);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not listed is stored as unknown rather than dropped, including a known field
            // number that arrives with another wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 26: {
            // If the same message field occurs more than once in the input, later occurrences
            // merge into the existing sub-message instead of replacing it.
            if (image_ == null) {
              Image = new global::Elraria.Api.Image();
            }
            input.ReadMessage(Image);
            break;
          }
          case 34: {
            if (captureParams_ == null) {
              CaptureParams = new global::Elraria.Api.CaptureParameters();
            }
            input.ReadMessage(CaptureParams);
            break;
          }
          case 42: {
            // For the string field, a later occurrence simply replaces the earlier one.
            FrameNameImageSensor = input.ReadString();
            break;
          }
          // Case 242 is field 30 with wire type 2, which ReadTag returns as a single value from
          // the two bytes that WriteTo emits.
          case 242: {
            if (acquisitionTime_ == null) {
              AcquisitionTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(AcquisitionTime);
            break;
          }
          case 250: {
            if (transformsSnapshot_ == null) {
              TransformsSnapshot = new global::Elraria.Api.FrameTreeSnapshot();
            }
            input.ReadMessage(TransformsSnapshot);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
