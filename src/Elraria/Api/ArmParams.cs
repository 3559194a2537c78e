/*
 * Defines a protocol buffer message with one optional boolean field, where null means the field is
 * absent, carried on the wire as a wrapped value. Parsing through the shared parser or the stream
 * `MergeFrom`, copying, equality, hashing, sizing and writing all handle this field together with
 * any fields the schema does not know. Those unknown fields are kept, so a message can be read and
 * written again without losing data.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using scd = global::System.Diagnostics;
using scb = global::System.ComponentModel;
namespace Elraria.Api {

  #region Messages
  [scd::DebuggerNonUserCodeAttribute]
  public sealed class ArmParams : pb::IMessage<ArmParams>
      , global::System.IEquatable<ArmParams>
  {
    private static readonly pb::MessageParser<ArmParams> _parser = new pb::MessageParser<ArmParams>(() => new ArmParams());
    private pb::UnknownFieldSet _unknownFields;

    [scd::DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ArmParams> Parser { get { return _parser; } }
    [scd::DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 selects the second message type declared in the `ArmCommandReflection` descriptor,
      // so the order of message types there must stay fixed.
      get { return global::Elraria.Api.ArmCommandReflection.Descriptor.MessageTypes[1]; }
    }
    [scd::DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [scd::DebuggerNonUserCodeAttribute]
    public ArmParams() {
    }

    [scd::DebuggerNonUserCodeAttribute]
    public ArmParams(ArmParams other) : this() {
      disableBodyForceLimiter_ = other.disableBodyForceLimiter_;
      // The unknown fields are cloned rather than shared, so later merges into the copy do not
      // change the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [scd::DebuggerNonUserCodeAttribute]
    public ArmParams Clone() {
      return new ArmParams(this);
    }

    /// <summary>Field number for the "disable_body_force_limiter" field.</summary>
    public const int DisableBodyForceLimiterFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field number 1 with the length-delimited wire type, because the bool travels
    /// inside a wrapper message rather than as a bare varint.
    /// </summary>
    private static readonly pb::FieldCodec<bool?> _single_disableBodyForceLimiter_codec = pb::FieldCodec.ForStructWrapper<bool>(10);
    private bool? disableBodyForceLimiter_;
    [scd::DebuggerNonUserCodeAttribute]
    public bool? DisableBodyForceLimiter {
      get { return disableBodyForceLimiter_; }
      set {
        disableBodyForceLimiter_ = value;
      }
    }

    [scd::DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ArmParams);
    }

    [scd::DebuggerNonUserCodeAttribute]
    public bool Equals(ArmParams other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // `Nullable.Equals` treats two nulls as equal but null and false as different, so an absent
      // field and an explicit false compare unequal.
      if (!global::System.Nullable.Equals(DisableBodyForceLimiter, other.DisableBodyForceLimiter)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [scd::DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // With the field absent and no unknown fields the hash stays at 1.
      if (disableBodyForceLimiter_ != null) hash ^= DisableBodyForceLimiter.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [scd::DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [scd::DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (disableBodyForceLimiter_ != null) {
        // An explicit false is still written, since only null is skipped, so presence survives a
        // round trip.
        _single_disableBodyForceLimiter_codec.WriteTagAndValue(output, DisableBodyForceLimiter);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [scd::DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (disableBodyForceLimiter_ != null) {
        size += _single_disableBodyForceLimiter_codec.CalculateSizeWithTag(DisableBodyForceLimiter);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [scd::DebuggerNonUserCodeAttribute]
    public void MergeFrom(ArmParams other) {
      if (other == null) {
        return;
      }
      if (other.disableBodyForceLimiter_ != null) {
        // The incoming value replaces this one only when this one is unset or the incoming value
        // is true. If this holds true and the other holds false, this stays true.
        if (disableBodyForceLimiter_ == null || other.DisableBodyForceLimiter != false) {
          DisableBodyForceLimiter = other.DisableBodyForceLimiter;
        }
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [scd::DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // `ReadTag` returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognised tags are stored and not dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            bool? value = _single_disableBodyForceLimiter_codec.Read(input);
            // This applies the same replacement rule as the message merge above, so a later false
            // on the stream does not overwrite an earlier true.
            if (disableBodyForceLimiter_ == null || value != false) {
              DisableBodyForceLimiter = value;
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
