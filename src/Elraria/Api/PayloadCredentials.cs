/*
 * Holds a payload's guid and secret as a protobuf message and converts it to and from the wire
 * format. Both fields are strings that default to empty, and an empty string counts as unset:
 * WriteTo, CalculateSize, GetHashCode and MergeFrom(PayloadCredentials) all skip it.
 * MergeFrom(CodedInputStream) fills the fields from bytes and keeps any field it does not
 * recognise in _unknownFields, so WriteTo emits it again. CalculateSize must count exactly the
 * bytes WriteTo writes, so the two must change together.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace Elraria.Api
{
    /// <summary>
    /// Guid and secret used by a payload to identify itself to the robot.
    /// </summary>
    public sealed class PayloadCredentials : IMessage<PayloadCredentials>, IEquatable<PayloadCredentials>, IDeepCloneable<PayloadCredentials>
    {
        /// <summary>
        /// Shared parser whose factory gives each parse a fresh instance with both strings empty.
        /// </summary>
        private static readonly MessageParser<PayloadCredentials> _parser = new MessageParser<PayloadCredentials>(() => new PayloadCredentials());
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not handle. It stays null
        /// until one is seen, and every member here that uses it checks for null first.
        /// </summary>
        private UnknownFieldSet _unknownFields;

        public const int GuidFieldNumber = 1;
        public const int SecretFieldNumber = 2;

        private string guid_ = "";
        private string secret_ = "";

        [System.Diagnostics.DebuggerNonUserCode]
        public static MessageParser<PayloadCredentials> Parser
        {
            get { return _parser; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Index 8 is this message's position among the message types of the payload
            // registration file descriptor, and it must follow that order.
            get { return PayloadRegistrationReflection.Descriptor.MessageTypes[8]; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public PayloadCredentials()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public PayloadCredentials(PayloadCredentials other) : this()
        {
            guid_ = other.guid_;
            secret_ = other.secret_;
            // Strings are immutable, so sharing them is enough; the unknown fields are cloned so
            // the copy does not share that set with the original.
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public PayloadCredentials Clone()
        {
            return new PayloadCredentials(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public string Guid
        {
            get { return guid_; }
            // Null is rejected with an ArgumentNullException; assign an empty string to clear the
            // field.
            set { guid_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public string Secret
        {
            get { return secret_; }
            set { secret_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as PayloadCredentials);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(PayloadCredentials other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (Guid != other.Guid) return false;
            if (Secret != other.Secret) return false;
            // This is the static object.Equals, so two null sets compare equal, while a null set
            // against a non-null one does not.
            return Equals(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // Empty strings are skipped, which keeps the hash consistent with Equals, since both
            // sides then hold the same empty value.
            if (Guid.Length != 0) hash ^= Guid.GetHashCode();
            if (Secret.Length != 0) hash ^= Secret.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            if (Guid.Length != 0)
            {
                // The tag is the field number shifted left three bits, combined with wire type 2
                // (length-delimited): 1 << 3 | 2 = 10, and for Secret 2 << 3 | 2 = 18.
                output.WriteRawTag(10);
                output.WriteString(Guid);
            }
            if (Secret.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(Secret);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (Guid.Length != 0)
            {
                // Counts one byte for the tag plus the length prefix and the UTF-8 bytes; for
                // example, a 36-character ASCII guid adds 1 + 1 + 36 = 38.
                size += 1 + CodedOutputStream.ComputeStringSize(Guid);
            }
            if (Secret.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Secret);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(PayloadCredentials other)
        {
            if (other == null)
            {
                return;
            }
            // An empty value in other never overwrites a value set here, so merging cannot clear a
            // field.
            if (other.Guid.Length != 0)
            {
                Guid = other.Guid;
            }
            if (other.Secret.Length != 0)
            {
                Secret = other.Secret;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop; a repeated tag
            // simply overwrites the earlier value.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        Guid = input.ReadString();
                        break;
                    case 18:
                        Secret = input.ReadString();
                        break;
                    default:
                        // Unrecognised tags are stored rather than dropped, so serialising again
                        // keeps them.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                }
            }
        }
    }
}
