/*
 * Protocol Buffers message classes for geometry data: a force/torque pair, a tree of frames keyed
 * by child name, a 2D box size, and a box placed in a named frame. Every class follows one
 * pattern: a static parser and a descriptor looked up by position in GeometryReflection, a copy
 * constructor that deep-clones sub-messages, and value equality and hashing over all fields plus
 * preserved unknown fields. WriteTo and CalculateSize must skip and include exactly the same
 * fields, or the sizes computed for length prefixes will not match the bytes written. The two
 * MergeFrom overloads combine either another instance or wire data into the current object instead
 * of replacing it.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Elraria.Api
{
	/// <summary>
	/// Pairs two Vec3 sub-messages, Force as field 1 and Torque as field 2; either may be null,
	/// meaning the field is absent on the wire.
	/// </summary>
	public sealed class Wrench : IMessage<Wrench>, IMessage, IEquatable<Wrench>, IDeepCloneable<Wrench>
	{
		/// <summary>
		/// Shared parser whose factory yields an empty Wrench for each parse, which
		/// MergeFrom(CodedInputStream) then fills.
		/// </summary>
		private static readonly MessageParser<Wrench> _parser = new MessageParser<Wrench>(() => new Wrench());

		/// <summary>
		/// Holds any fields read from the wire whose tags this class does not know, so they survive
		/// a parse and re-serialize round trip; null when there are none.
		/// </summary>
		private UnknownFieldSet _unknownFields;

		public const int ForceFieldNumber = 1;

		private Vec3 force_;

		public const int TorqueFieldNumber = 2;

		private Vec3 torque_;

		[DebuggerNonUserCode]
		public static MessageParser<Wrench> Parser => _parser;

		/// <summary>
		/// Index 12 is this message's position in the geometry descriptor's message list, so it
		/// must track the order in which the messages are declared there.
		/// </summary>
		[DebuggerNonUserCode]
		public static MessageDescriptor Descriptor => GeometryReflection.Descriptor.MessageTypes[12];

		[DebuggerNonUserCode]
		MessageDescriptor IMessage.Descriptor => Descriptor;

		[DebuggerNonUserCode]
		public Wrench()
		{
		}

		/// <summary>
		/// Deep copy: sub-messages are cloned, so later edits to the copy's Force or Torque never
		/// reach the source.
		/// </summary>
		[DebuggerNonUserCode]
		public Wrench(Wrench other)
			: this()
		{
			force_ = ((other.force_ != null) ? other.force_.Clone() : null);
			torque_ = ((other.torque_ != null) ? other.torque_.Clone() : null);
			_unknownFields = UnknownFieldSet.Clone(other._unknownFields);
		}

		[DebuggerNonUserCode]
		public Wrench Clone()
		{
			return new Wrench(this);
		}

		[DebuggerNonUserCode]
		public Vec3 Force
		{
			get
			{
				return force_;
			}
			// Accepts null, which clears the field so it is left out of WriteTo, CalculateSize and
			// GetHashCode.
			set
			{
				force_ = value;
			}
		}

		[DebuggerNonUserCode]
		public Vec3 Torque
		{
			get
			{
				return torque_;
			}
			set
			{
				torque_ = value;
			}
		}

		[DebuggerNonUserCode]
		public override bool Equals(object other)
		{
			return Equals(other as Wrench);
		}

		[DebuggerNonUserCode]
		public bool Equals(Wrench other)
		{
			if (other == null)
			{
				return false;
			}
			if ((object)other == this)
			{
				return true;
			}
			// object.Equals treats two nulls as equal and null versus set as unequal, then defers
			// to Vec3's own value equality.
			if (!object.Equals(Force, other.Force))
			{
				return false;
			}
			if (!object.Equals(Torque, other.Torque))
			{
				return false;
			}
			// Unknown fields count too, so two messages with identical known fields but different
			// unrecognized data compare unequal.
			return object.Equals(_unknownFields, other._unknownFields);
		}

		[DebuggerNonUserCode]
		public override int GetHashCode()
		{
			// Starts from 1 and XORs in only the fields that are set, so two empty messages hash
			// alike, matching Equals.
			int num = 1;
			if (force_ != null)
			{
				num ^= Force.GetHashCode();
			}
			if (torque_ != null)
			{
				num ^= Torque.GetHashCode();
			}
			if (_unknownFields != null)
			{
				num ^= _unknownFields.GetHashCode();
			}
			return num;
		}

		[DebuggerNonUserCode]
		public override string ToString()
		{
			return JsonFormatter.ToDiagnosticString(this);
		}

		[DebuggerNonUserCode]
		public void WriteTo(CodedOutputStream output)
		{
			if (force_ != null)
			{
				// Tag 10 is field number 1 shifted left three bits with wire type 2
				// (length-delimited), the encoding used for embedded messages.
				output.WriteRawTag(10);
				output.WriteMessage(Force);
			}
			if (torque_ != null)
			{
				// Tag 18 is field 2 with wire type 2.
				output.WriteRawTag(18);
				output.WriteMessage(Torque);
			}
			if (_unknownFields != null)
			{
				_unknownFields.WriteTo(output);
			}
		}

		[DebuggerNonUserCode]
		public int CalculateSize()
		{
			int num = 0;
			if (force_ != null)
			{
				// Adds 1 byte for the tag, since tags of fields 1 to 15 fit in a single varint
				// byte, plus the length prefix and body computed by ComputeMessageSize.
				num += 1 + CodedOutputStream.ComputeMessageSize(Force);
			}
			if (torque_ != null)
			{
				num += 1 + CodedOutputStream.ComputeMessageSize(Torque);
			}
			if (_unknownFields != null)
			{
				num += _unknownFields.CalculateSize();
			}
			return num;
		}

		[DebuggerNonUserCode]
		public void MergeFrom(Wrench other)
		{
			// Merging a null message is a no-op rather than an error.
			if (other == null)
			{
				return;
			}
			if (other.force_ != null)
			{
				// An absent sub-message is created empty first so the incoming one can be merged
				// into it field by field instead of replacing it by reference.
				if (force_ == null)
				{
					Force = new Vec3();
				}
				Force.MergeFrom(other.Force);
			}
			if (other.torque_ != null)
			{
				if (torque_ == null)
				{
					Torque = new Vec3();
				}
				Torque.MergeFrom(other.Torque);
			}
			// Appends the other message's unknown fields to this one's, creating the set when
			// needed.
			_unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[DebuggerNonUserCode]
		public void MergeFrom(CodedInputStream input)
		{
			uint num;
			// ReadTag returns 0 at the end of the input, ending the loop.
			while ((num = input.ReadTag()) != 0)
			{
				switch (num)
				{
				default:
					// Unrecognized tags are stored, not dropped, so newer fields pass through
					// intact.
					_unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
					break;
				case 10u:
					// A repeated occurrence of field 1 in the stream merges into the existing
					// Vec3, following protobuf's rule for embedded messages.
					if (force_ == null)
					{
						Force = new Vec3();
					}
					input.ReadMessage(Force);
					break;
				case 18u:
					if (torque_ == null)
					{
						Torque = new Vec3();
					}
					input.ReadMessage(Torque);
					break;
				}
			}
		}
	}
	/// <summary>
	/// Describes a frame tree as a map from each child frame name to the edge linking it to its
	/// parent, serialized as protobuf map field 1.
	/// </summary>
	public sealed class FrameTreeSnapshot : IMessage<FrameTreeSnapshot>, IMessage, IEquatable<FrameTreeSnapshot>, IDeepCloneable<FrameTreeSnapshot>
	{
		[DebuggerNonUserCode]
		public static class Types
		{
			/// <summary>
			/// One edge of the tree: the parent's frame name and the SE3Pose of the child expressed
			/// in the parent frame.
			/// </summary>
			public sealed class ParentEdge : IMessage<ParentEdge>, IMessage, IEquatable<ParentEdge>, IDeepCloneable<ParentEdge>
			{
				private static readonly MessageParser<ParentEdge> _parser = new MessageParser<ParentEdge>(() => new ParentEdge());

				private UnknownFieldSet _unknownFields;

				public const int ParentFrameNameFieldNumber = 1;

				public const int ParentTformChildFieldNumber = 2;

				private SE3Pose parentTformChild_;

				[DebuggerNonUserCode]
				public static MessageParser<ParentEdge> Parser => _parser;

				/// <summary>
				/// Looked up as the first nested type of FrameTreeSnapshot rather than from the
				/// file-level list.
				/// </summary>
				[DebuggerNonUserCode]
				public static MessageDescriptor Descriptor => FrameTreeSnapshot.Descriptor.NestedTypes[0];

				[DebuggerNonUserCode]
				MessageDescriptor IMessage.Descriptor => Descriptor;

				/// <summary>
				/// Empty string is the default and the unset value; the setter refuses null, so
				/// this field is never null.
				/// </summary>
				private string parentFrameName_ = "";

				[DebuggerNonUserCode]
				public ParentEdge()
				{
				}

				[DebuggerNonUserCode]
				public ParentEdge(ParentEdge other)
					: this()
				{
					parentFrameName_ = other.parentFrameName_;
					// The string is shared rather than copied, which is fine because strings are
					// immutable; the pose is cloned.
					parentTformChild_ = ((other.parentTformChild_ != null) ? other.parentTformChild_.Clone() : null);
					_unknownFields = UnknownFieldSet.Clone(other._unknownFields);
				}

				[DebuggerNonUserCode]
				public ParentEdge Clone()
				{
					return new ParentEdge(this);
				}

				[DebuggerNonUserCode]
				public string ParentFrameName
				{
					get
					{
						return parentFrameName_;
					}
					set
					{
						// CheckNotNull throws ArgumentNullException on null, so clearing the name
						// means assigning an empty string.
						parentFrameName_ = ProtoPreconditions.CheckNotNull(value, "value");
					}
				}

				[DebuggerNonUserCode]
				public SE3Pose ParentTformChild
				{
					get
					{
						return parentTformChild_;
					}
					set
					{
						parentTformChild_ = value;
					}
				}

				[DebuggerNonUserCode]
				public override bool Equals(object other)
				{
					return Equals(other as ParentEdge);
				}

				[DebuggerNonUserCode]
				public bool Equals(ParentEdge other)
				{
					if (other == null)
					{
						return false;
					}
					if ((object)other == this)
					{
						return true;
					}
					if (ParentFrameName != other.ParentFrameName)
					{
						return false;
					}
					if (!object.Equals(ParentTformChild, other.ParentTformChild))
					{
						return false;
					}
					return object.Equals(_unknownFields, other._unknownFields);
				}

				[DebuggerNonUserCode]
				public override int GetHashCode()
				{
					int num = 1;
					// An empty name is treated as unset and left out of the hash, keeping it
					// consistent with WriteTo and Equals.
					if (ParentFrameName.Length != 0)
					{
						num ^= ParentFrameName.GetHashCode();
					}
					if (parentTformChild_ != null)
					{
						num ^= ParentTformChild.GetHashCode();
					}
					if (_unknownFields != null)
					{
						num ^= _unknownFields.GetHashCode();
					}
					return num;
				}

				[DebuggerNonUserCode]
				public override string ToString()
				{
					return JsonFormatter.ToDiagnosticString(this);
				}

				[DebuggerNonUserCode]
				public void WriteTo(CodedOutputStream output)
				{
					// Proto3-style presence: an empty string is not written at all, so it reads
					// back as the default empty string.
					if (ParentFrameName.Length != 0)
					{
						output.WriteRawTag(10);
						output.WriteString(ParentFrameName);
					}
					if (parentTformChild_ != null)
					{
						output.WriteRawTag(18);
						output.WriteMessage(ParentTformChild);
					}
					if (_unknownFields != null)
					{
						_unknownFields.WriteTo(output);
					}
				}

				[DebuggerNonUserCode]
				public int CalculateSize()
				{
					int num = 0;
					if (ParentFrameName.Length != 0)
					{
						// 1 tag byte plus ComputeStringSize, which covers the UTF-8 length prefix
						// and bytes.
						num += 1 + CodedOutputStream.ComputeStringSize(ParentFrameName);
					}
					if (parentTformChild_ != null)
					{
						num += 1 + CodedOutputStream.ComputeMessageSize(ParentTformChild);
					}
					if (_unknownFields != null)
					{
						num += _unknownFields.CalculateSize();
					}
					return num;
				}

				[DebuggerNonUserCode]
				public void MergeFrom(ParentEdge other)
				{
					if (other == null)
					{
						return;
					}
					// Only a non-empty name overwrites, so merging can never clear a name that is
					// already set.
					if (other.ParentFrameName.Length != 0)
					{
						ParentFrameName = other.ParentFrameName;
					}
					if (other.parentTformChild_ != null)
					{
						if (parentTformChild_ == null)
						{
							ParentTformChild = new SE3Pose();
						}
						ParentTformChild.MergeFrom(other.ParentTformChild);
					}
					_unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
				}

				[DebuggerNonUserCode]
				public void MergeFrom(CodedInputStream input)
				{
					uint num;
					while ((num = input.ReadTag()) != 0)
					{
						switch (num)
						{
						default:
							_unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
							break;
						case 10u:
							// A later occurrence of field 1 replaces the name, since strings are
							// scalars and are not merged.
							ParentFrameName = input.ReadString();
							break;
						case 18u:
							if (parentTformChild_ == null)
							{
								ParentTformChild = new SE3Pose();
							}
							input.ReadMessage(ParentTformChild);
							break;
						}
					}
				}
			}

		}

		private static readonly MessageParser<FrameTreeSnapshot> _parser = new MessageParser<FrameTreeSnapshot>(() => new FrameTreeSnapshot());

		private UnknownFieldSet _unknownFields;

		public const int ChildToParentEdgeMapFieldNumber = 1;

		/// <summary>
		/// Each map entry is encoded as a nested message under tag 10 with its key as field 1
		/// (string, tag 10, default empty) and its value as field 2 (ParentEdge message, tag 18).
		/// </summary>
		private static readonly MapField<string, Types.ParentEdge>.Codec _map_childToParentEdgeMap_codec = new MapField<string, Types.ParentEdge>.Codec(FieldCodec.ForString(10u, ""), FieldCodec.ForMessage(18u, Types.ParentEdge.Parser), 10u);

		/// <summary>
		/// Readonly and never null; callers change the map's contents through ChildToParentEdgeMap
		/// but cannot swap the instance.
		/// </summary>
		private readonly MapField<string, Types.ParentEdge> childToParentEdgeMap_ = new MapField<string, Types.ParentEdge>();

		[DebuggerNonUserCode]
		public static MessageParser<FrameTreeSnapshot> Parser => _parser;

		[DebuggerNonUserCode]
		public static MessageDescriptor Descriptor => GeometryReflection.Descriptor.MessageTypes[13];

		[DebuggerNonUserCode]
		MessageDescriptor IMessage.Descriptor => Descriptor;

		[DebuggerNonUserCode]
		public FrameTreeSnapshot()
		{
		}

		[DebuggerNonUserCode]
		public FrameTreeSnapshot(FrameTreeSnapshot other)
			: this()
		{
			// MapField.Clone deep-clones the map, including the ParentEdge values, so the copy can
			// be edited independently.
			childToParentEdgeMap_ = other.childToParentEdgeMap_.Clone();
			_unknownFields = UnknownFieldSet.Clone(other._unknownFields);
		}

		[DebuggerNonUserCode]
		public FrameTreeSnapshot Clone()
		{
			return new FrameTreeSnapshot(this);
		}

		[DebuggerNonUserCode]
		public MapField<string, Types.ParentEdge> ChildToParentEdgeMap => childToParentEdgeMap_;

		[DebuggerNonUserCode]
		public override bool Equals(object other)
		{
			return Equals(other as FrameTreeSnapshot);
		}

		[DebuggerNonUserCode]
		public bool Equals(FrameTreeSnapshot other)
		{
			if (other == null)
			{
				return false;
			}
			if ((object)other == this)
			{
				return true;
			}
			// MapField equality compares entries by key and value, without regard to insertion
			// order.
			if (!ChildToParentEdgeMap.Equals(other.ChildToParentEdgeMap))
			{
				return false;
			}
			return object.Equals(_unknownFields, other._unknownFields);
		}

		[DebuggerNonUserCode]
		public override int GetHashCode()
		{
			int num = 1;
			// The map's hash is always included, even when the map is empty, since it is a value
			// and never null.
			num ^= ChildToParentEdgeMap.GetHashCode();
			if (_unknownFields != null)
			{
				num ^= _unknownFields.GetHashCode();
			}
			return num;
		}

		[DebuggerNonUserCode]
		public override string ToString()
		{
			return JsonFormatter.ToDiagnosticString(this);
		}

		[DebuggerNonUserCode]
		public void WriteTo(CodedOutputStream output)
		{
			// The codec writes one length-delimited tagged entry per key/value pair; an empty map
			// writes nothing.
			childToParentEdgeMap_.WriteTo(output, _map_childToParentEdgeMap_codec);
			if (_unknownFields != null)
			{
				_unknownFields.WriteTo(output);
			}
		}

		[DebuggerNonUserCode]
		public int CalculateSize()
		{
			int num = 0;
			num += childToParentEdgeMap_.CalculateSize(_map_childToParentEdgeMap_codec);
			if (_unknownFields != null)
			{
				num += _unknownFields.CalculateSize();
			}
			return num;
		}

		[DebuggerNonUserCode]
		public void MergeFrom(FrameTreeSnapshot other)
		{
			if (other != null)
			{
				// Entries from the other snapshot are added into this map, and the ParentEdge
				// instances are added by reference without cloning.
				childToParentEdgeMap_.Add(other.childToParentEdgeMap_);
				_unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
			}
		}

		[DebuggerNonUserCode]
		public void MergeFrom(CodedInputStream input)
		{
			uint num;
			while ((num = input.ReadTag()) != 0)
			{
				// Only tag 10 (the map field) is known; everything else goes to the unknown field
				// set.
				if (num != 10)
				{
					_unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
				}
				else
				{
					// Each tag-10 occurrence on the wire carries one map entry, so this call runs
					// once per entry.
					childToParentEdgeMap_.AddEntriesFrom(input, _map_childToParentEdgeMap_codec);
				}
			}
		}
	}
	/// <summary>
	/// Holds only the box's dimensions as a Vec2; it carries no position or orientation.
	/// </summary>
	public sealed class Box2 : IMessage<Box2>, IMessage, IEquatable<Box2>, IDeepCloneable<Box2>
	{
		private static readonly MessageParser<Box2> _parser = new MessageParser<Box2>(() => new Box2());

		private UnknownFieldSet _unknownFields;

		public const int SizeFieldNumber = 1;

		private Vec2 size_;

		[DebuggerNonUserCode]
		public static MessageParser<Box2> Parser => _parser;

		/// <summary>
		/// Index 14 in the geometry descriptor's message list.
		/// </summary>
		[DebuggerNonUserCode]
		public static MessageDescriptor Descriptor => GeometryReflection.Descriptor.MessageTypes[14];

		[DebuggerNonUserCode]
		MessageDescriptor IMessage.Descriptor => Descriptor;

		[DebuggerNonUserCode]
		public Box2()
		{
		}

		[DebuggerNonUserCode]
		public Box2(Box2 other)
			: this()
		{
			// Null stays null; otherwise the Vec2 is cloned so the copy does not share it.
			size_ = ((other.size_ != null) ? other.size_.Clone() : null);
			_unknownFields = UnknownFieldSet.Clone(other._unknownFields);
		}

		[DebuggerNonUserCode]
		public Box2 Clone()
		{
			return new Box2(this);
		}

		[DebuggerNonUserCode]
		public Vec2 Size
		{
			get
			{
				return size_;
			}
			set
			{
				size_ = value;
			}
		}

		[DebuggerNonUserCode]
		public override bool Equals(object other)
		{
			return Equals(other as Box2);
		}

		[DebuggerNonUserCode]
		public bool Equals(Box2 other)
		{
			if (other == null)
			{
				return false;
			}
			if ((object)other == this)
			{
				return true;
			}
			if (!object.Equals(Size, other.Size))
			{
				return false;
			}
			return object.Equals(_unknownFields, other._unknownFields);
		}

		[DebuggerNonUserCode]
		public override int GetHashCode()
		{
			// Same XOR-from-1 scheme as the other messages, covering just Size and the unknown
			// fields.
			int num = 1;
			if (size_ != null)
			{
				num ^= Size.GetHashCode();
			}
			if (_unknownFields != null)
			{
				num ^= _unknownFields.GetHashCode();
			}
			return num;
		}

		[DebuggerNonUserCode]
		public override string ToString()
		{
			return JsonFormatter.ToDiagnosticString(this);
		}

		[DebuggerNonUserCode]
		public void WriteTo(CodedOutputStream output)
		{
			if (size_ != null)
			{
				output.WriteRawTag(10);
				output.WriteMessage(Size);
			}
			if (_unknownFields != null)
			{
				_unknownFields.WriteTo(output);
			}
		}

		[DebuggerNonUserCode]
		public int CalculateSize()
		{
			int num = 0;
			if (size_ != null)
			{
				// 1 tag byte plus the length-prefixed Vec2 body.
				num += 1 + CodedOutputStream.ComputeMessageSize(Size);
			}
			if (_unknownFields != null)
			{
				num += _unknownFields.CalculateSize();
			}
			return num;
		}

		[DebuggerNonUserCode]
		public void MergeFrom(Box2 other)
		{
			if (other == null)
			{
				return;
			}
			if (other.size_ != null)
			{
				// Creates an empty Vec2 before merging so an existing size is merged into rather
				// than replaced.
				if (size_ == null)
				{
					Size = new Vec2();
				}
				Size.MergeFrom(other.Size);
			}
			_unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[DebuggerNonUserCode]
		public void MergeFrom(CodedInputStream input)
		{
			uint num;
			while ((num = input.ReadTag()) != 0)
			{
				// With a single known field, an if stands in for a switch; the continue skips the
				// Size handling for unknown tags.
				if (num != 10)
				{
					_unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
					continue;
				}
				// Repeated field-1 occurrences merge into the same Vec2 instance.
				if (size_ == null)
				{
					Size = new Vec2();
				}
				input.ReadMessage(Size);
			}
		}
	}
	/// <summary>
	/// Places a Box2 in space: FrameName names a reference frame and FrameNameTformBox is the box's
	/// pose relative to that frame.
	/// </summary>
	public sealed class Box2WithFrame : IMessage<Box2WithFrame>, IMessage, IEquatable<Box2WithFrame>, IDeepCloneable<Box2WithFrame>
	{
		private static readonly MessageParser<Box2WithFrame> _parser = new MessageParser<Box2WithFrame>(() => new Box2WithFrame());

		private UnknownFieldSet _unknownFields;

		public const int BoxFieldNumber = 1;

		private Box2 box_;

		public const int FrameNameFieldNumber = 2;

		/// <summary>
		/// Defaults to empty, which is the unset value and is never written to the wire.
		/// </summary>
		private string frameName_ = "";

		public const int FrameNameTformBoxFieldNumber = 3;

		private SE3Pose frameNameTformBox_;

		[DebuggerNonUserCode]
		public static MessageParser<Box2WithFrame> Parser => _parser;

		[DebuggerNonUserCode]
		public static MessageDescriptor Descriptor => GeometryReflection.Descriptor.MessageTypes[15];

		[DebuggerNonUserCode]
		MessageDescriptor IMessage.Descriptor => Descriptor;

		[DebuggerNonUserCode]
		public Box2WithFrame()
		{
		}

		[DebuggerNonUserCode]
		public Box2WithFrame(Box2WithFrame other)
			: this()
		{
			// Both sub-messages are deep-cloned; the frame name string is shared since strings are
			// immutable.
			box_ = ((other.box_ != null) ? other.box_.Clone() : null);
			frameName_ = other.frameName_;
			frameNameTformBox_ = ((other.frameNameTformBox_ != null) ? other.frameNameTformBox_.Clone() : null);
			_unknownFields = UnknownFieldSet.Clone(other._unknownFields);
		}

		[DebuggerNonUserCode]
		public Box2WithFrame Clone()
		{
			return new Box2WithFrame(this);
		}

		[DebuggerNonUserCode]
		public Box2 Box
		{
			get
			{
				return box_;
			}
			set
			{
				box_ = value;
			}
		}

		[DebuggerNonUserCode]
		public string FrameName
		{
			get
			{
				return frameName_;
			}
			set
			{
				// Rejects null with ArgumentNullException; assign an empty string to clear the
				// name.
				frameName_ = ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		[DebuggerNonUserCode]
		public SE3Pose FrameNameTformBox
		{
			get
			{
				return frameNameTformBox_;
			}
			set
			{
				frameNameTformBox_ = value;
			}
		}

		[DebuggerNonUserCode]
		public override bool Equals(object other)
		{
			return Equals(other as Box2WithFrame);
		}

		[DebuggerNonUserCode]
		public bool Equals(Box2WithFrame other)
		{
			if (other == null)
			{
				return false;
			}
			if ((object)other == this)
			{
				return true;
			}
			if (!object.Equals(Box, other.Box))
			{
				return false;
			}
			// Ordinal string comparison of the frame names.
			if (FrameName != other.FrameName)
			{
				return false;
			}
			if (!object.Equals(FrameNameTformBox, other.FrameNameTformBox))
			{
				return false;
			}
			return object.Equals(_unknownFields, other._unknownFields);
		}

		[DebuggerNonUserCode]
		public override int GetHashCode()
		{
			int num = 1;
			if (box_ != null)
			{
				num ^= Box.GetHashCode();
			}
			if (FrameName.Length != 0)
			{
				num ^= FrameName.GetHashCode();
			}
			if (frameNameTformBox_ != null)
			{
				num ^= FrameNameTformBox.GetHashCode();
			}
			if (_unknownFields != null)
			{
				num ^= _unknownFields.GetHashCode();
			}
			return num;
		}

		[DebuggerNonUserCode]
		public override string ToString()
		{
			return JsonFormatter.ToDiagnosticString(this);
		}

		[DebuggerNonUserCode]
		public void WriteTo(CodedOutputStream output)
		{
			if (box_ != null)
			{
				output.WriteRawTag(10);
				output.WriteMessage(Box);
			}
			if (FrameName.Length != 0)
			{
				output.WriteRawTag(18);
				output.WriteString(FrameName);
			}
			if (frameNameTformBox_ != null)
			{
				// Tag 26 is field 3 shifted left three bits with wire type 2.
				output.WriteRawTag(26);
				output.WriteMessage(FrameNameTformBox);
			}
			if (_unknownFields != null)
			{
				_unknownFields.WriteTo(output);
			}
		}

		[DebuggerNonUserCode]
		public int CalculateSize()
		{
			int num = 0;
			if (box_ != null)
			{
				num += 1 + CodedOutputStream.ComputeMessageSize(Box);
			}
			// Left out when empty, matching the skip in WriteTo so the computed size equals the
			// bytes written.
			if (FrameName.Length != 0)
			{
				num += 1 + CodedOutputStream.ComputeStringSize(FrameName);
			}
			if (frameNameTformBox_ != null)
			{
				num += 1 + CodedOutputStream.ComputeMessageSize(FrameNameTformBox);
			}
			if (_unknownFields != null)
			{
				num += _unknownFields.CalculateSize();
			}
			return num;
		}

		[DebuggerNonUserCode]
		public void MergeFrom(Box2WithFrame other)
		{
			if (other == null)
			{
				return;
			}
			if (other.box_ != null)
			{
				if (box_ == null)
				{
					Box = new Box2();
				}
				Box.MergeFrom(other.Box);
			}
			// An empty incoming name leaves the current name untouched.
			if (other.FrameName.Length != 0)
			{
				FrameName = other.FrameName;
			}
			// The pose is merged field by field into any existing pose rather than replacing it.
			if (other.frameNameTformBox_ != null)
			{
				if (frameNameTformBox_ == null)
				{
					FrameNameTformBox = new SE3Pose();
				}
				FrameNameTformBox.MergeFrom(other.FrameNameTformBox);
			}
			_unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[DebuggerNonUserCode]
		public void MergeFrom(CodedInputStream input)
		{
			uint num;
			while ((num = input.ReadTag()) != 0)
			{
				switch (num)
				{
				default:
					_unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
					break;
				case 10u:
					if (box_ == null)
					{
						Box = new Box2();
					}
					input.ReadMessage(Box);
					break;
				case 18u:
					// A repeated field 2 simply overwrites; the last value read wins.
					FrameName = input.ReadString();
					break;
				case 26u:
					// Lazily creates the pose so ReadMessage has a target to fill; a second
					// occurrence merges into it.
					if (frameNameTformBox_ == null)
					{
						FrameNameTformBox = new SE3Pose();
					}
					input.ReadMessage(FrameNameTformBox);
					break;
				}
			}
		}
	}
}
