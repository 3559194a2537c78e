/*
 * Carries a three-component vector of optional doubles as a protobuf message, with each component
 * stored as a nullable so that "absent" stays distinct from 0. Each component is serialized
 * through a double wrapper codec under its own tag, and only present components are written, sized
 * or merged. The static Parser creates an empty instance and fills it through
 * MergeFrom(CodedInputStream). Unknown fields are kept through cloning, equality, hashing, writing
 * and merging, so unrecognized data survives a round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  #region Messages
  // <summary>
  // A three dimensional vector. Useful for large vectors that cannot efficiently
  // be packed into floats.
  // </summary>
  public sealed class Vec3Value : pb::IMessage<Vec3Value> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Vec3Value> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message by its position, index 28, in the geometry file descriptor's message
      // list; the index must match that descriptor's declaration order.
      get { return GeometryReflection.Descriptor.MessageTypes[28]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Vec3Value() {
    }

    /// <summary>
    /// Copies the three nullable components by value and gives the copy its own unknown-field set
    /// through UnknownFieldSet.Clone.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Vec3Value(Vec3Value other) : this() {
      X = other.X;
      Y = other.Y;
      Z = other.Z;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Vec3Value Clone() {
      return new Vec3Value(this);
    }

    /// <summary>Field number for the "x" field.</summary>
    public const int XFieldNumber = 1;
    /// <summary>
    /// Null means the field was never set or received; a present 0 is a real value and is still
    /// serialized.
    /// </summary>
    private double? x_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? X {
      get { return x_; }
      set {
        x_ = value;
      }
    }

    /// <summary>Field number for the "y" field.</summary>
    public const int YFieldNumber = 2;
    private double? y_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Y {
      get { return y_; }
      set {
        y_ = value;
      }
    }

    /// <summary>Field number for the "z" field.</summary>
    public const int ZFieldNumber = 3;
    private double? z_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double? Z {
      get { return z_; }
      set {
        z_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Vec3Value);
    }

    /// <summary>
    /// Returns false for null and true for the same reference before comparing components.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Vec3Value other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The bitwise comparer compares bit patterns, so NaN equals NaN while 0.0 and -0.0 differ.
      // Null equals only null.
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(X, other.X)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Y, other.Y)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Z, other.Z)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each present component. It uses the same bitwise
      // comparer as Equals, so equal messages always hash equally.
      int hash = 1;
      if (x_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(X);
      if (y_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Y);
      if (z_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Z);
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
      // Writes only present components, in field-number order. A present 0 is still written as a
      // wrapper, so presence survives the round trip.
      if (x_ != null) {
        _single_x_codec.WriteTagAndValue(output, X);
      }
      if (y_ != null) {
        _single_y_codec.WriteTagAndValue(output, Y);
      }
      if (z_ != null) {
        _single_z_codec.WriteTagAndValue(output, Z);
      }
      // Appends preserved unknown fields after the known ones.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (x_ != null) {
        size += _single_x_codec.CalculateSizeWithTag(X);
      }
      if (y_ != null) {
        size += _single_y_codec.CalculateSizeWithTag(Y);
      }
      if (z_ != null) {
        size += _single_z_codec.CalculateSizeWithTag(Z);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Vec3Value other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      if (other.x_ != null) {
        // Takes the incoming value when this side is absent or the incoming value is nonzero. For
        // example, X=5 merged with X=0 stays 5, but X=null merged with X=0 becomes 0.
        if (x_ == null || other.X != 0D) {
          X = other.X;
        }
      }
      if (other.y_ != null) {
        if (y_ == null || other.Y != 0D) {
          Y = other.Y;
        }
      }
      if (other.z_ != null) {
        if (z_ == null || other.Z != 0D) {
          Z = other.Z;
        }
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
            // Unrecognized tags are stored in the unknown-field set rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Tag 10 is field 1 with wire type 2 (length-delimited), since (1<<3)|2 = 10. Tags 18
          // and 26 follow the same way for fields 2 and 3.
          case 10: {
            double? value = _single_x_codec.Read(input);
            // Applies the same zero rule as the message merge: a repeated occurrence carrying 0
            // does not overwrite a value that is already set.
            if (x_ == null || value != 0D) {
              X = value;
            }
            break;
          }
          case 18: {
            double? value = _single_y_codec.Read(input);
            if (y_ == null || value != 0D) {
              Y = value;
            }
            break;
          }
          case 26: {
            double? value = _single_z_codec.Read(input);
            if (z_ == null || value != 0D) {
              Z = value;
            }
            break;
          }
        }
      }
    }

    /// <summary>
    /// The factory yields an empty instance for the parser to fill through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<Vec3Value> _parser = new pb::MessageParser<Vec3Value>(() => new Vec3Value());
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// These codec tags must agree with the case labels in MergeFrom(CodedInputStream), or written
    /// fields would be read back as unknown.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_x_codec = pb::FieldCodec.ForStructWrapper<double>(10);
    private static readonly pb::FieldCodec<double?> _single_y_codec = pb::FieldCodec.ForStructWrapper<double>(18);
    private static readonly pb::FieldCodec<double?> _single_z_codec = pb::FieldCodec.ForStructWrapper<double>(26);
  }

  #endregion


}

#endregion Designer generated code
