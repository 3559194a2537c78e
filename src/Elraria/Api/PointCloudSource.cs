/*
 * Describes the source a point cloud came from as a protobuf message made of two strings, a
 * timestamp and a frame tree snapshot, and converts it to and from the wire format. The strings
 * default to empty and are left off the wire when empty. The two message fields stay null until
 * set or read, and null means absent. Merging combines message fields recursively instead of
 * replacing them, and unrecognised wire fields are kept in _unknownFields and written back out by
 * WriteTo. WriteTo and CalculateSize must agree byte for byte, and the tags in WriteTo and
 * MergeFrom(CodedInputStream) must follow the field numbers declared below.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;

namespace Elraria.Api
{
    /// <summary>
    /// Information about the sensor a point cloud was captured from.
    /// </summary>
    public sealed class PointCloudSource : IMessage<PointCloudSource>, IEquatable<PointCloudSource>, IDeepCloneable<PointCloudSource>
    {
        private static readonly MessageParser<PointCloudSource> _parser = new MessageParser<PointCloudSource>(() => new PointCloudSource());
        private UnknownFieldSet _unknownFields;

        public const int NameFieldNumber = 1;
        public const int FrameNameSensorFieldNumber = 3;
        /// <summary>
        /// Field numbers 30 and 31 are above 15, so their tags take two varint bytes on the wire
        /// instead of one.
        /// </summary>
        public const int AcquisitionTimeFieldNumber = 30;
        public const int TransformsSnapshotFieldNumber = 31;

        private string name_ = "";
        private string frameNameSensor_ = "";
        /// <summary>
        /// Null means the field is absent; merging or reading creates the object on demand.
        /// </summary>
        private Timestamp acquisitionTime_;
        private FrameTreeSnapshot transformsSnapshot_;

        [System.Diagnostics.DebuggerNonUserCode]
        public static MessageParser<PointCloudSource> Parser
        {
            get { return _parser; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Index 0 matches the first entry in PointCloudReflection's type info list.
            get { return PointCloudReflection.Descriptor.MessageTypes[0]; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public PointCloudSource()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public PointCloudSource(PointCloudSource other) : this()
        {
            name_ = other.name_;
            frameNameSensor_ = other.frameNameSensor_;
            // Message fields are cloned so the copy can change without affecting the original; a
            // null field stays null.
            acquisitionTime_ = other.acquisitionTime_ != null ? other.acquisitionTime_.Clone() : null;
            transformsSnapshot_ = other.transformsSnapshot_ != null ? other.transformsSnapshot_.Clone() : null;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public PointCloudSource Clone()
        {
            return new PointCloudSource(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public string Name
        {
            get { return name_; }
            // Null is rejected with an ArgumentNullException; use an empty string to clear the
            // field.
            set { name_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public string FrameNameSensor
        {
            get { return frameNameSensor_; }
            set { frameNameSensor_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public Timestamp AcquisitionTime
        {
            get { return acquisitionTime_; }
            // Unlike the string setters, this accepts null, which marks the field absent.
            set { acquisitionTime_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public FrameTreeSnapshot TransformsSnapshot
        {
            get { return transformsSnapshot_; }
            set { transformsSnapshot_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as PointCloudSource);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(PointCloudSource other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (Name != other.Name) return false;
            if (FrameNameSensor != other.FrameNameSensor) return false;
            // The static object.Equals treats two nulls as equal, treats one null as unequal, and
            // otherwise calls the nested message's Equals.
            if (!Equals(AcquisitionTime, other.AcquisitionTime)) return false;
            if (!Equals(TransformsSnapshot, other.TransformsSnapshot)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            if (FrameNameSensor.Length != 0) hash ^= FrameNameSensor.GetHashCode();
            // An absent message adds nothing to the hash, which matches Equals treating two nulls
            // as equal.
            if (acquisitionTime_ != null) hash ^= AcquisitionTime.GetHashCode();
            if (transformsSnapshot_ != null) hash ^= TransformsSnapshot.GetHashCode();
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
            if (Name.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(Name);
            }
            if (FrameNameSensor.Length != 0)
            {
                // Field 3 is length-delimited, so its tag is 3 << 3 | 2 = 26.
                output.WriteRawTag(26);
                output.WriteString(FrameNameSensor);
            }
            if (acquisitionTime_ != null)
            {
                // Field 30 with wire type 2 gives the tag 30 << 3 | 2 = 242. As a varint this
                // becomes two bytes: the low seven bits (114) with the continuation bit set give
                // 242, then 242 >> 7 = 1. Field 31 works the same way and gives 250, 1.
                output.WriteRawTag(242, 1);
                output.WriteMessage(AcquisitionTime);
            }
            if (transformsSnapshot_ != null)
            {
                output.WriteRawTag(250, 1);
                output.WriteMessage(TransformsSnapshot);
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
            if (Name.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Name);
            }
            if (FrameNameSensor.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(FrameNameSensor);
            }
            if (acquisitionTime_ != null)
            {
                // The 2 covers the two-byte tag, and ComputeMessageSize adds the length prefix to
                // the nested message's own size.
                size += 2 + CodedOutputStream.ComputeMessageSize(AcquisitionTime);
            }
            if (transformsSnapshot_ != null)
            {
                size += 2 + CodedOutputStream.ComputeMessageSize(TransformsSnapshot);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(PointCloudSource other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Name.Length != 0)
            {
                Name = other.Name;
            }
            if (other.FrameNameSensor.Length != 0)
            {
                FrameNameSensor = other.FrameNameSensor;
            }
            // A set message in other is merged into the existing one field by field rather than
            // replacing it, so values already set here survive wherever other leaves them empty.
            if (other.acquisitionTime_ != null)
            {
                if (acquisitionTime_ == null)
                {
                    AcquisitionTime = new Timestamp();
                }
                AcquisitionTime.MergeFrom(other.AcquisitionTime);
            }
            if (other.transformsSnapshot_ != null)
            {
                if (transformsSnapshot_ == null)
                {
                    TransformsSnapshot = new FrameTreeSnapshot();
                }
                TransformsSnapshot.MergeFrom(other.TransformsSnapshot);
            }
            // The unknown fields from both sides are combined.
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        Name = input.ReadString();
                        break;
                    case 26:
                        FrameNameSensor = input.ReadString();
                        break;
                    // ReadTag returns the whole decoded varint, so the two-byte tag 242, 1 arrives
                    // as the single value 242.
                    case 242:
                        if (acquisitionTime_ == null)
                        {
                            AcquisitionTime = new Timestamp();
                        }
                        // ReadMessage reads the length prefix and merges that many bytes into the
                        // existing object, so a repeated occurrence of this field merges rather
                        // than replaces.
                        input.ReadMessage(AcquisitionTime);
                        break;
                    case 250:
                        if (transformsSnapshot_ == null)
                        {
                            TransformsSnapshot = new FrameTreeSnapshot();
                        }
                        input.ReadMessage(TransformsSnapshot);
                        break;
                    default:
                        // Any other tag, including one for a field this class does not declare, is
                        // kept, so a round trip through WriteTo does not drop it.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                }
            }
        }
    }
}
