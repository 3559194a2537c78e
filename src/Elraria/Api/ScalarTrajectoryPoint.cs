/*
 * Holds one scalar trajectory sample and reads and writes it in protobuf wire format: a double
 * Point, a nullable double Velocity and an optional Duration offset. WriteTo and CalculateSize
 * skip the same unset fields under the same conditions, so a computed size matches the bytes
 * written. MergeFrom(CodedInputStream) is the reverse path, which switches on tags 9, 18 and 26.
 * Any other tag is kept in _unknownFields, so it survives a parse and rewrite.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>
  /// Point in scalar trajectory.
  /// </summary>
  public sealed class ScalarTrajectoryPoint : pb::IMessage<ScalarTrajectoryPoint> {
    /// <summary>
    /// Shared parser whose factory supplies an empty instance for the parser to fill from input.
    /// </summary>
    private static readonly pb::MessageParser<ScalarTrajectoryPoint> _parser = new pb::MessageParser<ScalarTrajectoryPoint>(() => new ScalarTrajectoryPoint());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; the hashing, writing and sizing
    /// code treat null as having no unknown fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ScalarTrajectoryPoint> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 9 is this message's position among the messages of the trajectory file descriptor,
      // so it has to follow the declaration order there.
      get { return global::Elraria.Api.TrajectoryReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ScalarTrajectoryPoint() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ScalarTrajectoryPoint(ScalarTrajectoryPoint other) : this() {
      point_ = other.point_;
      Velocity = other.Velocity;
      // The Duration is cloned so the copy shares no mutable submessage with the source, while
      // Point and Velocity are value types and copy directly.
      timeSinceReference_ = other.timeSinceReference_ != null ? other.timeSinceReference_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ScalarTrajectoryPoint Clone() {
      return new ScalarTrajectoryPoint(this);
    }

    /// <summary>Field number for the "point" field.</summary>
    public const int PointFieldNumber = 1;
    private double point_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double Point {
      get { return point_; }
      set {
        point_ = value;
      }
    }

    /// <summary>Field number for the "velocity" field.</summary>
    public const int VelocityFieldNumber = 2;
    /// <summary>
    /// Velocity is carried as a wrapper message under tag 18 (field 2, wire type 2,
    /// length-delimited), which lets null be told apart from an explicit 0.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_velocity_codec = pb::FieldCodec.ForStructWrapper<double>(18);
    private double? velocity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Velocity {
      get { return velocity_; }
      set {
        velocity_ = value;
      }
    }

    /// <summary>Field number for the "time_since_reference" field.</summary>
    public const int TimeSinceReferenceFieldNumber = 3;
    private global::Google.Protobuf.WellKnownTypes.Duration timeSinceReference_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Duration TimeSinceReference {
      get { return timeSinceReference_; }
      set {
        timeSinceReference_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ScalarTrajectoryPoint);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ScalarTrajectoryPoint other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Bitwise comparison counts identical NaN bit patterns as equal and treats 0.0 and -0.0 as
      // different, unlike the == operator.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Point, other.Point)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Velocity, other.Velocity)) return false;
      if (!object.Equals(TimeSinceReference, other.TimeSinceReference)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A zero Point adds nothing to the hash, which matches WriteTo leaving it out.
      if (Point != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Point);
      if (velocity_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Velocity);
      if (timeSinceReference_ != null) hash ^= TimeSinceReference.GetHashCode();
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
      if (Point != 0D) {
        // Tag 9 is field 1 with wire type 1, a fixed 64-bit value.
        output.WriteRawTag(9);
        output.WriteDouble(Point);
      }
      if (velocity_ != null) {
        _single_velocity_codec.WriteTagAndValue(output, Velocity);
      }
      if (timeSinceReference_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(TimeSinceReference);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Point != 0D) {
        // One tag byte plus eight bytes of double, so a message with only Point = 1.5 has size 9.
        size += 1 + 8;
      }
      if (velocity_ != null) {
        size += _single_velocity_codec.CalculateSizeWithTag(Velocity);
      }
      if (timeSinceReference_ != null) {
        // The leading 1 is the single tag byte 26, and ComputeMessageSize adds the length prefix
        // and the body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TimeSinceReference);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ScalarTrajectoryPoint other) {
      if (other == null) {
        return;
      }
      if (other.Point != 0D) {
        Point = other.Point;
      }
      if (other.velocity_ != null) {
        // An incoming zero is taken only when this side has no velocity yet. With 2.5 here and 0
        // in other, 2.5 stays; with null here, the value becomes 0.
        if (velocity_ == null || other.Velocity != 0D) {
          Velocity = other.Velocity;
        }
      }
      if (other.timeSinceReference_ != null) {
        // The Duration is created only when absent and then merged in place, so its existing
        // fields stay unless other sets them.
        if (timeSinceReference_ == null) {
          TimeSinceReference = new global::Google.Protobuf.WellKnownTypes.Duration();
        }
        TimeSinceReference.MergeFrom(other.TimeSinceReference);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not matched below is stored as an unknown field instead of being rejected,
            // including a known field number that arrives with another wire type and so has a
            // different tag value.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 9: {
            Point = input.ReadDouble();
            break;
          }
          case 18: {
            double? value = _single_velocity_codec.Read(input);
            // This follows the same zero rule as MergeFrom(ScalarTrajectoryPoint): a decoded 0
            // does not replace a velocity that is already set.
            if (velocity_ == null || value != 0D) {
              Velocity = value;
            }
            break;
          }
          case 26: {
            if (timeSinceReference_ == null) {
              TimeSinceReference = new global::Google.Protobuf.WellKnownTypes.Duration();
            }
            // ReadMessage reads the length prefix and merges into the existing Duration, so
            // several tag-26 entries combine instead of replacing one another.
            input.ReadMessage(TimeSinceReference);
            break;
          }
        }
      }
    }
  }
  
}

#endregion Designer generated code
