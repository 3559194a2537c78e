/*
 * Protobuf message that says how a body external force is chosen: an indicator enum, a frame name
 * string and an optional Vec3 override. Bytes come in through MergeFrom(CodedInputStream), which
 * dispatches on wire tags. Bytes go out through WriteTo, and CalculateSize must count exactly the
 * fields WriteTo emits; both skip fields still at their default value. Tags the parser does not
 * recognise are kept in _unknownFields and written back out, so a round trip does not drop them.
 * Equals and GetHashCode cover the same three fields plus those unknown fields.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Elraria.Api.Spot 
{
    public sealed class BodyExternalForceParams : pb::IMessage<BodyExternalForceParams> {
        /// <summary>
        /// One shared parser whose factory makes an empty instance for the library to fill from
        /// input.
        /// </summary>
        private static readonly pb::MessageParser<BodyExternalForceParams> _parser = new pb::MessageParser<BodyExternalForceParams>(() => new BodyExternalForceParams());
        /// <summary>
        /// Stays null until an unknown tag is read or merged in; every use below checks for null
        /// first.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        public const int ExternalForceIndicatorFieldNumber = 1;
        /// <summary>
        /// Field numbers are 1, 4 and 3, not in declaration order, so the tag constants below come
        /// from these numbers and not from position.
        /// </summary>
        private global::Elraria.Api.Spot.BodyExternalForceParams.Types.ExternalForceIndicator externalForceIndicator_ = global::Elraria.Api.Spot.BodyExternalForceParams.Types.ExternalForceIndicator.ExternalForceNone;
        public const int FrameNameFieldNumber = 4;
        private string frameName_ = "";
        public const int ExternalForceOverrideFieldNumber = 3;
        private global::Elraria.Api.Vec3 externalForceOverride_;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<BodyExternalForceParams> Parser { get { return _parser; } }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
        // Looked up by index in the reflection file's message list, so it depends on that list's
        // order.
        get { return global::Elraria.Api.Spot.RobotCommandReflection.Descriptor.MessageTypes[4]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
        }

        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public BodyExternalForceParams() {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public BodyExternalForceParams(BodyExternalForceParams other) : this() {
          externalForceIndicator_ = other.externalForceIndicator_;
          frameName_ = other.frameName_;
          // The copy gets its own Vec3 from Clone instead of sharing the other's reference, so
          // merging into one does not change the other.
          ExternalForceOverride = other.externalForceOverride_ != null ? other.ExternalForceOverride.Clone() : null;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public BodyExternalForceParams Clone() {
          return new BodyExternalForceParams(this);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::Elraria.Api.Spot.BodyExternalForceParams.Types.ExternalForceIndicator ExternalForceIndicator {
          get { return externalForceIndicator_; }
          set {
            externalForceIndicator_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string FrameName {
          get { return frameName_; }
          set {
            // Rejects null with an exception, so frameName_ is never null; GetHashCode, WriteTo
            // and CalculateSize read FrameName.Length without a check.
            frameName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::Elraria.Api.Vec3 ExternalForceOverride {
          get { return externalForceOverride_; }
          set {
            // Null is accepted and means the override is absent, so WriteTo writes nothing for
            // field 3. Nothing here checks it against the indicator.
            externalForceOverride_ = value;
          }
        }

        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as BodyExternalForceParams);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(BodyExternalForceParams other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (ExternalForceIndicator != other.ExternalForceIndicator) return false;
          if (FrameName != other.FrameName) return false;
          // object.Equals treats two nulls as equal and one null as unequal before calling Vec3's
          // own Equals.
          if (!object.Equals(ExternalForceOverride, other.ExternalForceOverride)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          // A field at its default adds nothing to the hash, the same rule WriteTo uses for what
          // to emit.
          if (ExternalForceIndicator != global::Elraria.Api.Spot.BodyExternalForceParams.Types.ExternalForceIndicator.ExternalForceNone) hash ^= ExternalForceIndicator.GetHashCode();
          if (FrameName.Length != 0) hash ^= FrameName.GetHashCode();
          if (externalForceOverride_ != null) hash ^= ExternalForceOverride.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          if (ExternalForceIndicator != global::Elraria.Api.Spot.BodyExternalForceParams.Types.ExternalForceIndicator.ExternalForceNone) {
            // Tag 8 is field 1 shifted left three bits with wire type 0 (varint): (1 << 3) | 0.
            output.WriteRawTag(8);
            output.WriteEnum((int) ExternalForceIndicator);
          }
          if (externalForceOverride_ != null) {
            // Tag 26 is (3 << 3) | 2, length-delimited for an embedded message. It is written
            // before field 4 so fields go out in field-number order.
            output.WriteRawTag(26);
            output.WriteMessage(ExternalForceOverride);
          }
          if (FrameName.Length != 0) {
            // Tag 34 is (4 << 3) | 2, length-delimited for a string.
            output.WriteRawTag(34);
            output.WriteString(FrameName);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          if (ExternalForceIndicator != global::Elraria.Api.Spot.BodyExternalForceParams.Types.ExternalForceIndicator.ExternalForceNone) {
            // Each field number is below 16, so its tag fits in one varint byte; that is the
            // leading 1 in each sum.
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ExternalForceIndicator);
          }
          if (FrameName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(FrameName);
          }
          if (externalForceOverride_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ExternalForceOverride);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(BodyExternalForceParams other) {
          if (other == null) {
            return;
          }
          // Only non-default values overwrite. If this holds ExternalForceUseOverride and other
          // holds ExternalForceNone, this keeps ExternalForceUseOverride, and an empty frame name
          // likewise cannot clear one.
          if (other.ExternalForceIndicator != global::Elraria.Api.Spot.BodyExternalForceParams.Types.ExternalForceIndicator.ExternalForceNone) {
            ExternalForceIndicator = other.ExternalForceIndicator;
          }
          if (other.FrameName.Length != 0) {
            FrameName = other.FrameName;
          }
          if (other.externalForceOverride_ != null) {
            // The override is merged field by field into the existing Vec3 rather than replaced,
            // and is created first if absent.
            if (externalForceOverride_ == null) {
              ExternalForceOverride = new global::Elraria.Api.Vec3();
            }
            ExternalForceOverride.MergeFrom(other.ExternalForceOverride);
          }
          // Unknown fields from other are appended to this message's set.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // ReadTag returns 0 at the end of the input, which ends the loop.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Any tag not matched below, including known field numbers sent with another wire
                // type, is stored rather than dropped.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 8: {
                // The cast does not check the range, so a number outside the enum is stored as it
                // is.
                ExternalForceIndicator = (global::Elraria.Api.Spot.BodyExternalForceParams.Types.ExternalForceIndicator) input.ReadEnum();
                break;
              }
              case 26: {
                // A repeated field-3 entry merges into the Vec3 already read instead of starting
                // over.
                if (externalForceOverride_ == null) {
                  ExternalForceOverride = new global::Elraria.Api.Vec3();
                }
                input.ReadMessage(ExternalForceOverride);
                break;
              }
              case 34: {
                // A repeated field-4 entry overwrites the earlier string.
                FrameName = input.ReadString();
                break;
              }
            }
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static class Types {
          public enum ExternalForceIndicator {
            /// <summary>
            /// Zero is the default value, so it is never written and reads back as unset.
            /// </summary>
            [pbr::OriginalName("EXTERNAL_FORCE_NONE")] ExternalForceNone = 0,
            [pbr::OriginalName("EXTERNAL_FORCE_USE_ESTIMATE")] ExternalForceUseEstimate = 1,
            [pbr::OriginalName("EXTERNAL_FORCE_USE_OVERRIDE")] ExternalForceUseOverride = 2,
          }
        }
      
      }
      
}
