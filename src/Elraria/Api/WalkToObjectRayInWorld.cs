/*
 * Holds a request that locates an object by a ray in a named frame, given by its start and end
 * points, plus an optional offset distance, with protobuf binary encoding, merging, deep cloning
 * and value equality. Parser creates an empty instance and fills it through
 * MergeFrom(CodedInputStream). WriteTo and CalculateSize walk the fields in the same order under
 * the same presence checks, so the computed size matches the bytes written. Null points, an empty
 * frame name and a null offset are all treated as unset, and unrecognised tags are kept and
 * re-emitted.
 */
using pbc = global::Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {
  public sealed class WalkToObjectRayInWorld : pb::IMessage<WalkToObjectRayInWorld>
      , pb::IDeepCloneable<WalkToObjectRayInWorld> {
    private static readonly pb::MessageParser<WalkToObjectRayInWorld> _parser = new pb::MessageParser<WalkToObjectRayInWorld>(() => new WalkToObjectRayInWorld());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<WalkToObjectRayInWorld> Parser { get { return _parser; } }
    public static pbr::MessageDescriptor Descriptor {
      // Takes index 0 among the message types in the reflection descriptor, which identifies this
      // message's schema for reflection and ToString.
      get { return global::Elraria.Api.ManipulationApiReflection.Descriptor.MessageTypes[0]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public WalkToObjectRayInWorld() {
    }

    /// <summary>
    /// Both Vec3 points are cloned, so the new message shares no mutable state with other. The
    /// frame name string is shared because strings are immutable.
    /// </summary>
    public WalkToObjectRayInWorld(WalkToObjectRayInWorld other) : this() {
      rayStartRtFrame_ = other.rayStartRtFrame_ != null ? other.rayStartRtFrame_.Clone() : null;
      rayEndRtFrame_ = other.rayEndRtFrame_ != null ? other.rayEndRtFrame_.Clone() : null;
      frameName_ = other.frameName_;
      OffsetDistance = other.OffsetDistance;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public WalkToObjectRayInWorld Clone() {
      return new WalkToObjectRayInWorld(this);
    }

    public const int RayStartRtFrameFieldNumber = 1;
    private global::Elraria.Api.Vec3 rayStartRtFrame_;
    public global::Elraria.Api.Vec3 RayStartRtFrame {
      get { return rayStartRtFrame_; }
      set {
        rayStartRtFrame_ = value;
      }
    }

    public const int RayEndRtFrameFieldNumber = 2;
    private global::Elraria.Api.Vec3 rayEndRtFrame_;
    public global::Elraria.Api.Vec3 RayEndRtFrame {
      get { return rayEndRtFrame_; }
      set {
        rayEndRtFrame_ = value;
      }
    }

    public const int FrameNameFieldNumber = 3;
    private string frameName_ = "";
    public string FrameName {
      get { return frameName_; }
      set {
        // Null is refused with an exception. Assigning "" leaves the field unset.
        frameName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int OffsetDistanceFieldNumber = 4;
    /// <summary>
    /// The tag 34 comes from (4 &lt;&lt; 3) | 2, which is field 4 with the length-delimited wire
    /// type. The float is wrapped in a message so that null, meaning unset, stays distinct from 0.
    /// </summary>
    private static readonly pb::FieldCodec<float?> _single_offsetDistance_codec = pb::FieldCodec.ForStructWrapper<float>(34);
    private float? offsetDistance_;
    public float? OffsetDistance {
      get { return offsetDistance_; }
      set {
        offsetDistance_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as WalkToObjectRayInWorld);
    }

    public bool Equals(WalkToObjectRayInWorld other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(RayStartRtFrame, other.RayStartRtFrame)) return false;
      if (!object.Equals(RayEndRtFrame, other.RayEndRtFrame)) return false;
      if (FrameName != other.FrameName) return false;
      // Uses bitwise float equality, so identical NaNs compare equal while 0 and -0 do not.
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableSingleEqualityComparer.Equals(OffsetDistance, other.OffsetDistance)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      // Only fields that are present contribute to the XOR, so two messages that are equal under
      // Equals produce the same hash.
      int hash = 1;
      if (rayStartRtFrame_ != null) hash ^= RayStartRtFrame.GetHashCode();
      if (rayEndRtFrame_ != null) hash ^= RayEndRtFrame.GetHashCode();
      if (FrameName.Length != 0) hash ^= FrameName.GetHashCode();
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
      if (rayStartRtFrame_ != null) {
        // Writes field 1 as tag 10 followed by the length-prefixed Vec3. Field 2 uses tag 18 and
        // field 3 uses tag 26 in the same way.
        output.WriteRawTag(10);
        output.WriteMessage(RayStartRtFrame);
      }
      if (rayEndRtFrame_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(RayEndRtFrame);
      }
      if (FrameName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(FrameName);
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
      if (rayStartRtFrame_ != null) {
        // The 1 counts the single-byte tag, and ComputeMessageSize counts the length prefix plus
        // the body of the Vec3.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RayStartRtFrame);
      }
      if (rayEndRtFrame_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RayEndRtFrame);
      }
      if (FrameName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FrameName);
      }
      if (offsetDistance_ != null) {
        // The codec counts its own tag, the wrapper's length prefix and the wrapped float.
        size += _single_offsetDistance_codec.CalculateSizeWithTag(OffsetDistance);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Each ray endpoint is merged component-wise into the existing Vec3, or into a new one when
    /// absent. A non-empty frame name replaces the current one, and a null other is ignored.
    /// </summary>
    public void MergeFrom(WalkToObjectRayInWorld other) {
      if (other == null) {
        return;
      }
      if (other.rayStartRtFrame_ != null) {
        if (rayStartRtFrame_ == null) {
          RayStartRtFrame = new global::Elraria.Api.Vec3();
        }
        RayStartRtFrame.MergeFrom(other.RayStartRtFrame);
      }
      if (other.rayEndRtFrame_ != null) {
        if (rayEndRtFrame_ == null) {
          RayEndRtFrame = new global::Elraria.Api.Vec3();
        }
        RayEndRtFrame.MergeFrom(other.RayEndRtFrame);
      }
      if (other.FrameName.Length != 0) {
        FrameName = other.FrameName;
      }
      if (other.offsetDistance_ != null) {
        // An incoming 0 only fills an unset offset. For example, 2.0 merged with 0 keeps 2.0,
        // while 2.0 merged with 3.0 becomes 3.0.
        if (offsetDistance_ == null || other.OffsetDistance != 0F) {
          OffsetDistance = other.OffsetDistance;
        }
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop reads until ReadTag reports 0 at the end of the input, applying every tag it
      // meets in order.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not listed below is stored in _unknownFields instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A repeated field 1 merges into the point that is already there instead of starting a
            // new one.
            if (rayStartRtFrame_ == null) {
              RayStartRtFrame = new global::Elraria.Api.Vec3();
            }
            input.ReadMessage(RayStartRtFrame);
            break;
          }
          case 18: {
            if (rayEndRtFrame_ == null) {
              RayEndRtFrame = new global::Elraria.Api.Vec3();
            }
            input.ReadMessage(RayEndRtFrame);
            break;
          }
          case 26: {
            FrameName = input.ReadString();
            break;
          }
          case 34: {
            float? value = _single_offsetDistance_codec.Read(input);
            // Matches the rule in the message merge: a decoded 0 never overwrites an offset that
            // is already set.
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
