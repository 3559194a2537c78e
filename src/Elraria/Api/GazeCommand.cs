/*
 * Holds the protobuf message classes for a gaze command: an outer GazeCommand with no fields of
 * its own, a nested Request, and a nested Feedback with its Status enum. Request carries a target
 * point trajectory, a tool pose trajectory, a wrist-to-tool pose, two frame names and four
 * optional double limits. Feedback reports a status, three boolean flags and three float
 * measurements. Each class parses by looping over wire tags in MergeFrom(CodedInputStream),
 * serializes in WriteTo, and sizes itself in CalculateSize. Tags that a class does not recognize
 * are kept in its _unknownFields set and written back out, so they survive a read-write round
 * trip. Descriptors are resolved through ArmCommandReflection, with the nested types indexed under
 * GazeCommand's descriptor.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>
  /// The outer message declares no fields, so everything it reads lands in _unknownFields, and
  /// equality, hashing, sizing and output all depend on that set alone.
  /// </summary>
  public sealed class GazeCommand : pb::IMessage<GazeCommand> {
    /// <summary>
    /// The parser builds a fresh, empty instance through this factory for each parse and then
    /// merges the input into it.
    /// </summary>
    private static readonly pb::MessageParser<GazeCommand> _parser = new pb::MessageParser<GazeCommand>(() => new GazeCommand());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in, which is why every method below
    /// checks it for null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
    public static pb::MessageParser<GazeCommand> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position 10 in the message list of the file descriptor held
      // by ArmCommandReflection, so that position must match where this message sits in the
      // schema.
      get { return global::Elraria.Api.ArmCommandReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The explicit IMessage implementation forwards to the static descriptor, so reflection
      // through the interface and through the type give the same object.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
    public GazeCommand() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
    public GazeCommand(GazeCommand other) : this() {
      // The copy receives its own clone of the unknown field set, so merging into the copy later
      // does not change the source message.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
    public GazeCommand Clone() {
      // Clone is a deep copy made through the copy constructor.
      return new GazeCommand(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
    public override bool Equals(object other) {
      // The as-cast yields null for any object that is not a GazeCommand, and the typed overload
      // then returns false.
      return Equals(other as GazeCommand);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
    public bool Equals(GazeCommand other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // With no declared fields, two instances are equal exactly when their unknown field sets are
      // equal; the static Equals treats two null sets as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in the unknown field set's hash only when one exists, so an
      // empty message hashes to 1.
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
    public override string ToString() {
      // ToString renders the message as diagnostic JSON through the protobuf JsonFormatter instead
      // of a type name.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
    public void WriteTo(pb::CodedOutputStream output) {
      // Only the preserved unknown fields are written, so an empty message produces zero bytes,
      // which is a valid encoding of it.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
    public void MergeFrom(GazeCommand other) {
      // Merging a null message is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Unknown fields from the other message are combined with this one's, and the result is
      // reassigned because the set may be created here.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop; every tag read here goes to the unknown field set.
      while ((tag = input.ReadTag()) != 0) {
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the GazeCommand message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
    public static class Types {
      /// <summary>
      /// Request carries what a gaze motion needs: the trajectory to look at expressed in one named
      /// frame, an optional tool pose trajectory in a second named frame, the wrist-to-tool pose,
      /// and four optional double limits whose absence is told apart from zero.
      /// </summary>
      public sealed class Request : pb::IMessage<Request> {
        private static readonly pb::MessageParser<Request> _parser = new pb::MessageParser<Request>(() => new Request());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public static pb::MessageParser<Request> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public static pbr::MessageDescriptor Descriptor {
          get { return global::Elraria.Api.GazeCommand.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public Request() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public Request(Request other) : this() {
          // Submessages are cloned so the copy does not share mutable trees with the source;
          // strings are immutable and nullable doubles are values, so plain assignment is enough
          // for those.
          targetTrajectoryInFrame1_ = other.targetTrajectoryInFrame1_ != null ? other.targetTrajectoryInFrame1_.Clone() : null;
          frame1Name_ = other.frame1Name_;
          toolTrajectoryInFrame2_ = other.toolTrajectoryInFrame2_ != null ? other.toolTrajectoryInFrame2_.Clone() : null;
          frame2Name_ = other.frame2Name_;
          wristTformTool_ = other.wristTformTool_ != null ? other.wristTformTool_.Clone() : null;
          TargetTrajectoryInitialVelocity = other.TargetTrajectoryInitialVelocity;
          MaximumAcceleration = other.MaximumAcceleration;
          MaxLinearVelocity = other.MaxLinearVelocity;
          MaxAngularVelocity = other.MaxAngularVelocity;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public Request Clone() {
          return new Request(this);
        }

        /// <summary>Field number for the "target_trajectory_in_frame1" field.</summary>
        public const int TargetTrajectoryInFrame1FieldNumber = 1;
        /// <summary>
        /// A null reference means field 1 is absent; it is then skipped in WriteTo, CalculateSize,
        /// Equals and GetHashCode.
        /// </summary>
        private global::Elraria.Api.Vec3Trajectory targetTrajectoryInFrame1_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public global::Elraria.Api.Vec3Trajectory TargetTrajectoryInFrame1 {
          get { return targetTrajectoryInFrame1_; }
          set {
            targetTrajectoryInFrame1_ = value;
          }
        }

        /// <summary>Field number for the "frame1_name" field.</summary>
        public const int Frame1NameFieldNumber = 2;
        /// <summary>
        /// Strings start as the empty string and the setter rejects null, so the Length checks
        /// below never meet null, and an empty name is treated as not set and is not sent.
        /// </summary>
        private string frame1Name_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public string Frame1Name {
          get { return frame1Name_; }
          set {
            // ProtoPreconditions.CheckNotNull throws ArgumentNullException when value is null, so
            // a null name cannot be stored.
            frame1Name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "tool_trajectory_in_frame2" field.</summary>
        public const int ToolTrajectoryInFrame2FieldNumber = 10;
        /// <summary>
        /// Field number 10 holds the tool trajectory even though it is declared after field 2; its
        /// wire tag is 82, that is 10 shifted left by 3 with wire type 2 for a length-delimited
        /// message.
        /// </summary>
        private global::Elraria.Api.SE3Trajectory toolTrajectoryInFrame2_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public global::Elraria.Api.SE3Trajectory ToolTrajectoryInFrame2 {
          get { return toolTrajectoryInFrame2_; }
          set {
            toolTrajectoryInFrame2_ = value;
          }
        }

        /// <summary>Field number for the "frame2_name" field.</summary>
        public const int Frame2NameFieldNumber = 11;
        private string frame2Name_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public string Frame2Name {
          get { return frame2Name_; }
          set {
            frame2Name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "wrist_tform_tool" field.</summary>
        public const int WristTformToolFieldNumber = 9;
        /// <summary>
        /// Field 9 holds the wrist-to-tool pose; null means absent, and it is read and written
        /// under tag 74, that is 9 shifted left by 3 plus wire type 2.
        /// </summary>
        private global::Elraria.Api.SE3Pose wristTformTool_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public global::Elraria.Api.SE3Pose WristTformTool {
          get { return wristTformTool_; }
          set {
            wristTformTool_ = value;
          }
        }

        /// <summary>Field number for the "target_trajectory_initial_velocity" field.</summary>
        public const int TargetTrajectoryInitialVelocityFieldNumber = 5;
        /// <summary>
        /// The codec encodes field 5 as a wrapper message around a double, under tag 42, that is 5
        /// shifted left by 3 with wire type 2; presence is carried by null, so an explicit 0 can be
        /// sent and told apart from an unset value.
        /// </summary>
        private static readonly pb::FieldCodec<double?> _single_targetTrajectoryInitialVelocity_codec = pb::FieldCodec.ForStructWrapper<double>(42);
        private double? targetTrajectoryInitialVelocity_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public double? TargetTrajectoryInitialVelocity {
          get { return targetTrajectoryInitialVelocity_; }
          set {
            targetTrajectoryInitialVelocity_ = value;
          }
        }

        /// <summary>Field number for the "maximum_acceleration" field.</summary>
        public const int MaximumAccelerationFieldNumber = 6;
        /// <summary>
        /// Same wrapper scheme as field 5, for field 6 under tag 50, that is 6 shifted left by 3
        /// plus 2.
        /// </summary>
        private static readonly pb::FieldCodec<double?> _single_maximumAcceleration_codec = pb::FieldCodec.ForStructWrapper<double>(50);
        private double? maximumAcceleration_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public double? MaximumAcceleration {
          get { return maximumAcceleration_; }
          set {
            maximumAcceleration_ = value;
          }
        }

        /// <summary>Field number for the "max_linear_velocity" field.</summary>
        public const int MaxLinearVelocityFieldNumber = 7;
        /// <summary>
        /// Same wrapper scheme for field 7 under tag 58, that is 7 shifted left by 3 plus 2.
        /// </summary>
        private static readonly pb::FieldCodec<double?> _single_maxLinearVelocity_codec = pb::FieldCodec.ForStructWrapper<double>(58);
        private double? maxLinearVelocity_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public double? MaxLinearVelocity {
          get { return maxLinearVelocity_; }
          set {
            maxLinearVelocity_ = value;
          }
        }

        /// <summary>Field number for the "max_angular_velocity" field.</summary>
        public const int MaxAngularVelocityFieldNumber = 8;
        /// <summary>
        /// Same wrapper scheme for field 8 under tag 66, that is 8 shifted left by 3 plus 2.
        /// </summary>
        private static readonly pb::FieldCodec<double?> _single_maxAngularVelocity_codec = pb::FieldCodec.ForStructWrapper<double>(66);
        private double? maxAngularVelocity_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public double? MaxAngularVelocity {
          get { return maxAngularVelocity_; }
          set {
            maxAngularVelocity_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public override bool Equals(object other) {
          return Equals(other as Request);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public bool Equals(Request other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // object.Equals handles a null on either side and otherwise calls the submessage's own
          // Equals, so nested trees are compared by value.
          if (!object.Equals(TargetTrajectoryInFrame1, other.TargetTrajectoryInFrame1)) return false;
          // String comparison here is by value, and the empty default makes an unset name equal to
          // one set to the empty string.
          if (Frame1Name != other.Frame1Name) return false;
          if (!object.Equals(ToolTrajectoryInFrame2, other.ToolTrajectoryInFrame2)) return false;
          if (Frame2Name != other.Frame2Name) return false;
          if (!object.Equals(WristTformTool, other.WristTformTool)) return false;
          // The bitwise comparer compares the bit patterns of the doubles, so two NaNs with
          // identical bits count as equal while 0.0 and -0.0 do not; two nulls are equal.
          if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(TargetTrajectoryInitialVelocity, other.TargetTrajectoryInitialVelocity)) return false;
          if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaximumAcceleration, other.MaximumAcceleration)) return false;
          if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxLinearVelocity, other.MaxLinearVelocity)) return false;
          if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxAngularVelocity, other.MaxAngularVelocity)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public override int GetHashCode() {
          // The hash XORs together the hashes of present fields only, which keeps it consistent
          // with Equals: messages that differ only in absent fields hash the same.
          int hash = 1;
          if (targetTrajectoryInFrame1_ != null) hash ^= TargetTrajectoryInFrame1.GetHashCode();
          // Empty strings are skipped to match how WriteTo and Equals treat the empty string as
          // the unset value.
          if (Frame1Name.Length != 0) hash ^= Frame1Name.GetHashCode();
          if (toolTrajectoryInFrame2_ != null) hash ^= ToolTrajectoryInFrame2.GetHashCode();
          if (Frame2Name.Length != 0) hash ^= Frame2Name.GetHashCode();
          if (wristTformTool_ != null) hash ^= WristTformTool.GetHashCode();
          if (targetTrajectoryInitialVelocity_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(TargetTrajectoryInitialVelocity);
          if (maximumAcceleration_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaximumAcceleration);
          if (maxLinearVelocity_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxLinearVelocity);
          if (maxAngularVelocity_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxAngularVelocity);
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public void WriteTo(pb::CodedOutputStream output) {
          // Fields are written in ascending field number, 1, 2, 5, 6, 7, 8, 9, 10, 11, rather than
          // in declaration order; the parser below accepts tags in any order.
          if (targetTrajectoryInFrame1_ != null) {
            // Tag 10 is field 1 shifted left by 3 plus wire type 2; WriteMessage then writes a
            // length prefix followed by the nested message's bytes.
            output.WriteRawTag(10);
            output.WriteMessage(TargetTrajectoryInFrame1);
          }
          if (Frame1Name.Length != 0) {
            // Tag 18 is field 2 with wire type 2; the string is written as a length prefix
            // followed by its UTF-8 bytes.
            output.WriteRawTag(18);
            output.WriteString(Frame1Name);
          }
          if (targetTrajectoryInitialVelocity_ != null) {
            // Presence is decided by null, not by the value, so a limit that is set to 0 is still
            // sent.
            _single_targetTrajectoryInitialVelocity_codec.WriteTagAndValue(output, TargetTrajectoryInitialVelocity);
          }
          if (maximumAcceleration_ != null) {
            _single_maximumAcceleration_codec.WriteTagAndValue(output, MaximumAcceleration);
          }
          if (maxLinearVelocity_ != null) {
            _single_maxLinearVelocity_codec.WriteTagAndValue(output, MaxLinearVelocity);
          }
          if (maxAngularVelocity_ != null) {
            _single_maxAngularVelocity_codec.WriteTagAndValue(output, MaxAngularVelocity);
          }
          if (wristTformTool_ != null) {
            // Tag 74 is field 9 with wire type 2, for the wrist-to-tool pose message.
            output.WriteRawTag(74);
            output.WriteMessage(WristTformTool);
          }
          if (toolTrajectoryInFrame2_ != null) {
            // Tag 82 is field 10 with wire type 2, for the tool trajectory message.
            output.WriteRawTag(82);
            output.WriteMessage(ToolTrajectoryInFrame2);
          }
          if (Frame2Name.Length != 0) {
            // Tag 90 is field 11 with wire type 2, for the second frame's name.
            output.WriteRawTag(90);
            output.WriteString(Frame2Name);
          }
          if (_unknownFields != null) {
            // Unknown fields go last, after every known field, so they are passed through
            // unchanged.
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public int CalculateSize() {
          int size = 0;
          if (targetTrajectoryInFrame1_ != null) {
            // Every field number here is below 16, so each tag fits in one byte, which accounts
            // for the 1; ComputeMessageSize adds the length prefix to the nested size, so a nested
            // message of 3 bytes costs 1 + 1 + 3 = 5.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(TargetTrajectoryInFrame1);
          }
          if (Frame1Name.Length != 0) {
            // ComputeStringSize counts the varint length prefix plus the UTF-8 byte count, so a
            // name of "body" costs 1 + 1 + 4 = 6 bytes.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Frame1Name);
          }
          if (toolTrajectoryInFrame2_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ToolTrajectoryInFrame2);
          }
          if (Frame2Name.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Frame2Name);
          }
          if (wristTformTool_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(WristTformTool);
          }
          if (targetTrajectoryInitialVelocity_ != null) {
            // The codec's size already includes its own tag byte, so no extra 1 is added here,
            // unlike the fields above.
            size += _single_targetTrajectoryInitialVelocity_codec.CalculateSizeWithTag(TargetTrajectoryInitialVelocity);
          }
          if (maximumAcceleration_ != null) {
            size += _single_maximumAcceleration_codec.CalculateSizeWithTag(MaximumAcceleration);
          }
          if (maxLinearVelocity_ != null) {
            size += _single_maxLinearVelocity_codec.CalculateSizeWithTag(MaxLinearVelocity);
          }
          if (maxAngularVelocity_ != null) {
            size += _single_maxAngularVelocity_codec.CalculateSizeWithTag(MaxAngularVelocity);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public void MergeFrom(Request other) {
          // Merging from null leaves this message unchanged.
          if (other == null) {
            return;
          }
          // Submessages are merged recursively rather than replaced: an empty one is created if
          // this side has none, then the other's fields are merged in, so fields set only on this
          // side survive.
          if (other.targetTrajectoryInFrame1_ != null) {
            if (targetTrajectoryInFrame1_ == null) {
              TargetTrajectoryInFrame1 = new global::Elraria.Api.Vec3Trajectory();
            }
            TargetTrajectoryInFrame1.MergeFrom(other.TargetTrajectoryInFrame1);
          }
          // An empty name on the other side is treated as unset and does not overwrite a name
          // already stored here.
          if (other.Frame1Name.Length != 0) {
            Frame1Name = other.Frame1Name;
          }
          if (other.toolTrajectoryInFrame2_ != null) {
            if (toolTrajectoryInFrame2_ == null) {
              ToolTrajectoryInFrame2 = new global::Elraria.Api.SE3Trajectory();
            }
            ToolTrajectoryInFrame2.MergeFrom(other.ToolTrajectoryInFrame2);
          }
          if (other.Frame2Name.Length != 0) {
            Frame2Name = other.Frame2Name;
          }
          if (other.wristTformTool_ != null) {
            if (wristTformTool_ == null) {
              WristTformTool = new global::Elraria.Api.SE3Pose();
            }
            WristTformTool.MergeFrom(other.WristTformTool);
          }
          // A present limit from the other message is copied if this side has none or if the
          // incoming value is nonzero; so with this at 2.5 and other at 0, 2.5 remains, while with
          // this unset and other at 0, the result is 0.
          if (other.targetTrajectoryInitialVelocity_ != null) {
            if (targetTrajectoryInitialVelocity_ == null || other.TargetTrajectoryInitialVelocity != 0D) {
              TargetTrajectoryInitialVelocity = other.TargetTrajectoryInitialVelocity;
            }
          }
          if (other.maximumAcceleration_ != null) {
            if (maximumAcceleration_ == null || other.MaximumAcceleration != 0D) {
              MaximumAcceleration = other.MaximumAcceleration;
            }
          }
          if (other.maxLinearVelocity_ != null) {
            if (maxLinearVelocity_ == null || other.MaxLinearVelocity != 0D) {
              MaxLinearVelocity = other.MaxLinearVelocity;
            }
          }
          if (other.maxAngularVelocity_ != null) {
            if (maxAngularVelocity_ == null || other.MaxAngularVelocity != 0D) {
              MaxAngularVelocity = other.MaxAngularVelocity;
            }
          }
          // Unknown fields from both messages are combined, and the result is assigned back
          // because the set may be created here.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Reads tag by tag until ReadTag returns 0; each case consumes exactly the bytes of its
          // own field.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              // Any tag not matched below, including a known field number arriving with an
              // unexpected wire type, is stored as an unknown field so that WriteTo emits it
              // again.
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 10: {
                // A repeated occurrence of field 1 is merged into the existing trajectory instead
                // of replacing it, as for the other submessage fields below.
                if (targetTrajectoryInFrame1_ == null) {
                  TargetTrajectoryInFrame1 = new global::Elraria.Api.Vec3Trajectory();
                }
                input.ReadMessage(TargetTrajectoryInFrame1);
                break;
              }
              case 18: {
                // A later occurrence of the same string field overwrites the earlier one.
                Frame1Name = input.ReadString();
                break;
              }
              case 42: {
                // The wrapper is read as a nullable double and follows the same keep-or-replace
                // rule as MergeFrom(Request): a 0 only fills an empty slot.
                double? value = _single_targetTrajectoryInitialVelocity_codec.Read(input);
                if (targetTrajectoryInitialVelocity_ == null || value != 0D) {
                  TargetTrajectoryInitialVelocity = value;
                }
                break;
              }
              case 50: {
                double? value = _single_maximumAcceleration_codec.Read(input);
                if (maximumAcceleration_ == null || value != 0D) {
                  MaximumAcceleration = value;
                }
                break;
              }
              case 58: {
                double? value = _single_maxLinearVelocity_codec.Read(input);
                if (maxLinearVelocity_ == null || value != 0D) {
                  MaxLinearVelocity = value;
                }
                break;
              }
              case 66: {
                double? value = _single_maxAngularVelocity_codec.Read(input);
                if (maxAngularVelocity_ == null || value != 0D) {
                  MaxAngularVelocity = value;
                }
                break;
              }
              // Tag 74 fills the wrist-to-tool pose, creating it first if needed so repeated
              // occurrences merge.
              case 74: {
                if (wristTformTool_ == null) {
                  WristTformTool = new global::Elraria.Api.SE3Pose();
                }
                input.ReadMessage(WristTformTool);
                break;
              }
              // Tag 82 fills the tool trajectory with the same create-then-merge pattern.
              case 82: {
                if (toolTrajectoryInFrame2_ == null) {
                  ToolTrajectoryInFrame2 = new global::Elraria.Api.SE3Trajectory();
                }
                input.ReadMessage(ToolTrajectoryInFrame2);
                break;
              }
              case 90: {
                Frame2Name = input.ReadString();
                break;
              }
            }
          }
        }

      }

      /// <summary>
      /// Feedback reports progress of a gaze command: a status, three flags for gazing at the
      /// target, hand position at goal and hand roll at goal, and three float measurements. These
      /// fields have no separate presence, so Unknown, false and 0 count as unset and are not sent.
      /// </summary>
      public sealed class Feedback : pb::IMessage<Feedback> {
        private static readonly pb::MessageParser<Feedback> _parser = new pb::MessageParser<Feedback>(() => new Feedback());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public static pb::MessageParser<Feedback> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public static pbr::MessageDescriptor Descriptor {
          get { return global::Elraria.Api.GazeCommand.Descriptor.NestedTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public Feedback() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public Feedback(Feedback other) : this() {
          // Every field is a value type, so plain assignment already makes the copy independent;
          // only the unknown fields need cloning.
          status_ = other.status_;
          gazingAtTarget_ = other.gazingAtTarget_;
          gazeToTargetRotationMeasured_ = other.gazeToTargetRotationMeasured_;
          handPositionAtGoal_ = other.handPositionAtGoal_;
          handDistanceToGoalMeasured_ = other.handDistanceToGoalMeasured_;
          handRollAtGoal_ = other.handRollAtGoal_;
          handRollToTargetRollMeasured_ = other.handRollToTargetRollMeasured_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public Feedback Clone() {
          return new Feedback(this);
        }

        /// <summary>Field number for the "status" field.</summary>
        public const int StatusFieldNumber = 1;
        /// <summary>
        /// Starts at Unknown, the zero value, which is treated as unset and skipped on output.
        /// </summary>
        private global::Elraria.Api.GazeCommand.Types.Feedback.Types.Status status_ = global::Elraria.Api.GazeCommand.Types.Feedback.Types.Status.Unknown;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public global::Elraria.Api.GazeCommand.Types.Feedback.Types.Status Status {
          get { return status_; }
          set {
            status_ = value;
          }
        }

        /// <summary>Field number for the "gazing_at_target" field.</summary>
        public const int GazingAtTargetFieldNumber = 2;
        /// <summary>
        /// Field 2 is a bool read and written under tag 16, that is 2 shifted left by 3 with wire
        /// type 0 for a varint.
        /// </summary>
        private bool gazingAtTarget_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public bool GazingAtTarget {
          get { return gazingAtTarget_; }
          set {
            gazingAtTarget_ = value;
          }
        }

        /// <summary>Field number for the "gaze_to_target_rotation_measured" field.</summary>
        public const int GazeToTargetRotationMeasuredFieldNumber = 5;
        /// <summary>
        /// Field 5 is a float read and written under tag 45, that is 5 shifted left by 3 with wire
        /// type 5 for a fixed 32-bit value.
        /// </summary>
        private float gazeToTargetRotationMeasured_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public float GazeToTargetRotationMeasured {
          get { return gazeToTargetRotationMeasured_; }
          set {
            gazeToTargetRotationMeasured_ = value;
          }
        }

        /// <summary>Field number for the "hand_position_at_goal" field.</summary>
        public const int HandPositionAtGoalFieldNumber = 3;
        /// <summary>
        /// Field 3 is a bool under tag 24; the field numbers interleave with the floats, so
        /// declaration order differs from wire order.
        /// </summary>
        private bool handPositionAtGoal_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public bool HandPositionAtGoal {
          get { return handPositionAtGoal_; }
          set {
            handPositionAtGoal_ = value;
          }
        }

        /// <summary>Field number for the "hand_distance_to_goal_measured" field.</summary>
        public const int HandDistanceToGoalMeasuredFieldNumber = 6;
        /// <summary>
        /// Field 6 is a float under tag 53, that is 6 shifted left by 3 plus wire type 5.
        /// </summary>
        private float handDistanceToGoalMeasured_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public float HandDistanceToGoalMeasured {
          get { return handDistanceToGoalMeasured_; }
          set {
            handDistanceToGoalMeasured_ = value;
          }
        }

        /// <summary>Field number for the "hand_roll_at_goal" field.</summary>
        public const int HandRollAtGoalFieldNumber = 4;
        /// <summary>
        /// Field 4 is a bool under tag 32, that is 4 shifted left by 3 plus wire type 0.
        /// </summary>
        private bool handRollAtGoal_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public bool HandRollAtGoal {
          get { return handRollAtGoal_; }
          set {
            handRollAtGoal_ = value;
          }
        }

        /// <summary>Field number for the "hand_roll_to_target_roll_measured" field.</summary>
        public const int HandRollToTargetRollMeasuredFieldNumber = 7;
        /// <summary>
        /// Field 7 is a float under tag 61, that is 7 shifted left by 3 plus wire type 5.
        /// </summary>
        private float handRollToTargetRollMeasured_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public float HandRollToTargetRollMeasured {
          get { return handRollToTargetRollMeasured_; }
          set {
            handRollToTargetRollMeasured_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public override bool Equals(object other) {
          return Equals(other as Feedback);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public bool Equals(Feedback other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Enum values are compared by their underlying integer, so unnamed numeric values read
          // from the wire also compare exactly.
          if (Status != other.Status) return false;
          if (GazingAtTarget != other.GazingAtTarget) return false;
          // Floats are compared bit by bit, so NaNs with identical bits match and 0.0f differs
          // from -0.0f.
          if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(GazeToTargetRotationMeasured, other.GazeToTargetRotationMeasured)) return false;
          if (HandPositionAtGoal != other.HandPositionAtGoal) return false;
          if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(HandDistanceToGoalMeasured, other.HandDistanceToGoalMeasured)) return false;
          if (HandRollAtGoal != other.HandRollAtGoal) return false;
          if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(HandRollToTargetRollMeasured, other.HandRollToTargetRollMeasured)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public override int GetHashCode() {
          int hash = 1;
          // Fields at their default are left out of the hash, which matches WriteTo treating them
          // as absent.
          if (Status != global::Elraria.Api.GazeCommand.Types.Feedback.Types.Status.Unknown) hash ^= Status.GetHashCode();
          if (GazingAtTarget != false) hash ^= GazingAtTarget.GetHashCode();
          if (GazeToTargetRotationMeasured != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(GazeToTargetRotationMeasured);
          if (HandPositionAtGoal != false) hash ^= HandPositionAtGoal.GetHashCode();
          if (HandDistanceToGoalMeasured != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(HandDistanceToGoalMeasured);
          if (HandRollAtGoal != false) hash ^= HandRollAtGoal.GetHashCode();
          if (HandRollToTargetRollMeasured != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(HandRollToTargetRollMeasured);
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public void WriteTo(pb::CodedOutputStream output) {
          // Output goes in field-number order 1 to 7: the enum and bools as varints under tags 8,
          // 16, 24 and 32, then the floats as fixed 32-bit values under tags 45, 53 and 61.
          if (Status != global::Elraria.Api.GazeCommand.Types.Feedback.Types.Status.Unknown) {
            output.WriteRawTag(8);
            // The enum is written as the varint of its integer value, so a numeric value outside
            // the named members is still sent.
            output.WriteEnum((int) Status);
          }
          if (GazingAtTarget != false) {
            output.WriteRawTag(16);
            output.WriteBool(GazingAtTarget);
          }
          if (HandPositionAtGoal != false) {
            output.WriteRawTag(24);
            output.WriteBool(HandPositionAtGoal);
          }
          if (HandRollAtGoal != false) {
            output.WriteRawTag(32);
            output.WriteBool(HandRollAtGoal);
          }
          // Because -0.0f compares equal to 0F, a negative zero is also skipped and reads back as
          // the default 0.
          if (GazeToTargetRotationMeasured != 0F) {
            output.WriteRawTag(45);
            output.WriteFloat(GazeToTargetRotationMeasured);
          }
          if (HandDistanceToGoalMeasured != 0F) {
            output.WriteRawTag(53);
            output.WriteFloat(HandDistanceToGoalMeasured);
          }
          if (HandRollToTargetRollMeasured != 0F) {
            output.WriteRawTag(61);
            output.WriteFloat(HandRollToTargetRollMeasured);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public int CalculateSize() {
          int size = 0;
          if (Status != global::Elraria.Api.GazeCommand.Types.Feedback.Types.Status.Unknown) {
            // An enum costs one tag byte plus its varint size, so InProgress, value 2, takes 1 + 1
            // = 2 bytes.
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
          }
          if (GazingAtTarget != false) {
            // A bool costs one tag byte plus one value byte.
            size += 1 + 1;
          }
          if (GazeToTargetRotationMeasured != 0F) {
            // A float costs one tag byte plus a fixed 4 bytes, regardless of its value.
            size += 1 + 4;
          }
          if (HandPositionAtGoal != false) {
            size += 1 + 1;
          }
          if (HandDistanceToGoalMeasured != 0F) {
            size += 1 + 4;
          }
          if (HandRollAtGoal != false) {
            size += 1 + 1;
          }
          if (HandRollToTargetRollMeasured != 0F) {
            size += 1 + 4;
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public void MergeFrom(Feedback other) {
          if (other == null) {
            return;
          }
          // Only non-default values are copied, so merging cannot reset a field: with
          // GazingAtTarget true here and false in other, it stays true.
          if (other.Status != global::Elraria.Api.GazeCommand.Types.Feedback.Types.Status.Unknown) {
            Status = other.Status;
          }
          if (other.GazingAtTarget != false) {
            GazingAtTarget = other.GazingAtTarget;
          }
          if (other.GazeToTargetRotationMeasured != 0F) {
            GazeToTargetRotationMeasured = other.GazeToTargetRotationMeasured;
          }
          if (other.HandPositionAtGoal != false) {
            HandPositionAtGoal = other.HandPositionAtGoal;
          }
          if (other.HandDistanceToGoalMeasured != 0F) {
            HandDistanceToGoalMeasured = other.HandDistanceToGoalMeasured;
          }
          if (other.HandRollAtGoal != false) {
            HandRollAtGoal = other.HandRollAtGoal;
          }
          if (other.HandRollToTargetRollMeasured != 0F) {
            HandRollToTargetRollMeasured = other.HandRollToTargetRollMeasured;
          }
          // Unknown fields are combined last, after the declared fields.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Unrecognized tags are preserved in the unknown field set for re-emission.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 8: {
                // The integer is cast straight to Status, which C# allows for any value, so
                // numbers without a named member are kept as they are.
                Status = (global::Elraria.Api.GazeCommand.Types.Feedback.Types.Status) input.ReadEnum();
                break;
              }
              case 16: {
                // A later occurrence of a scalar field overwrites the earlier one.
                GazingAtTarget = input.ReadBool();
                break;
              }
              case 24: {
                HandPositionAtGoal = input.ReadBool();
                break;
              }
              case 32: {
                HandRollAtGoal = input.ReadBool();
                break;
              }
              case 45: {
                // Tag 45 carries the float as a fixed 4-byte value.
                GazeToTargetRotationMeasured = input.ReadFloat();
                break;
              }
              case 53: {
                HandDistanceToGoalMeasured = input.ReadFloat();
                break;
              }
              case 61: {
                HandRollToTargetRollMeasured = input.ReadFloat();
                break;
              }
            }
          }
        }

        #region Nested types
        /// <summary>Container for nested types declared in the Feedback message type.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated]
        public static class Types {
          /// <summary>
          /// Status 0 is Unknown, the default that is not sent; the OriginalName attributes give
          /// the schema names that the JSON formatter uses for these values.
          /// </summary>
          public enum Status {
            [pbr::OriginalName("STATUS_UNKNOWN")] Unknown = 0,
            [pbr::OriginalName("STATUS_TRAJECTORY_COMPLETE")] TrajectoryComplete = 1,
            [pbr::OriginalName("STATUS_IN_PROGRESS")] InProgress = 2,
            [pbr::OriginalName("STATUS_TOOL_TRAJECTORY_STALLED")] ToolTrajectoryStalled = 3,
          }

        }
        #endregion

      }

    }
    #endregion

  }

}
