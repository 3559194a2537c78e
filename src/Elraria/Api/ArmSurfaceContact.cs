#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  #region Messages
  /// <summary>
  /// Command the arm to maintain contact while pressing on a surface.
  /// </summary>
  public sealed partial class ArmSurfaceContact : pb::IMessage<ArmSurfaceContact>
      , pb::IDeepCloneable<ArmSurfaceContact>
  {
    /// <summary>
    /// Shared, stateless parser. The factory lambda gives each parse a fresh empty instance, which
    /// MergeFrom(CodedInputStream) then fills.
    /// </summary>
    private static readonly pb::MessageParser<ArmSurfaceContact> _parser = new pb::MessageParser<ArmSurfaceContact>(() => new ArmSurfaceContact());
    /// <summary>
    /// Holds every field read from the wire, since this message declares none. It stays null until
    /// a tag is read or merged, so each method below checks it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ArmSurfaceContact> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 picks this message from the file descriptor's top-level message types. That order
      // must match the descriptor, or this would return another message's descriptor.
      get { return global::Elraria.Api.ArmSurfaceContactReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Lets code that holds only an IMessage reach the same static descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ArmSurfaceContact() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ArmSurfaceContact(ArmSurfaceContact other) : this() {
      // The copy keeps only the unknown fields, because the message has no declared ones. Clone
      // relies on this constructor for its deep copy.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ArmSurfaceContact Clone() {
      // Deep copy through the copy constructor, so changes to the clone's unknown fields do not
      // reach this instance.
      return new ArmSurfaceContact(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The cast yields null for any other type, and the typed overload turns that null into
      // false.
      return Equals(other as ArmSurfaceContact);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ArmSurfaceContact other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // With no declared fields, two instances are equal exactly when their unknown-field sets
      // are. Two null sets compare equal through object.Equals.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starting at 1 and mixing in only what is present keeps every empty message at hash 1. This
      // matches Equals treating two empty messages as equal.
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging. It is not used for the wire
      // encoding.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (_unknownFields != null) {
        // Re-emits the preserved unknown fields. With none, nothing is written and the encoded
        // message is empty.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must agree with what WriteTo emits, since callers use it to size length prefixes. An empty
      // message sizes to 0.
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ArmSurfaceContact other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Combines both unknown-field sets so data from either side survives the merge.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of a length-limited sub-message,
      // which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        // Every tag lands in the unknown set here, since this message defines no fields of its
        // own.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the ArmSurfaceContact message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static partial class Types {
      public sealed partial class Request : pb::IMessage<Request>
          , pb::IDeepCloneable<Request>
      {
        /// <summary>
        /// Shared parser. Each parse starts from a new Request with every field at its default and
        /// the oneof at None.
        /// </summary>
        private static readonly pb::MessageParser<Request> _parser = new pb::MessageParser<Request>(() => new Request());
        /// <summary>
        /// Codec for the optional double in field 3. Tag 26 is (3 &lt;&lt; 3) | 2, the
        /// length-delimited wire type, so the value travels as a small wrapper message. A null
        /// therefore means absent, where a plain double would read back as 0.
        /// </summary>
        private static readonly pb::FieldCodec<double?> _single_maximumAcceleration_codec = pb::FieldCodec.ForStructWrapper<double>(26);
        /// <summary>
        /// Field 4: (4 &lt;&lt; 3) | 2 = 34, again a wrapped optional double.
        /// </summary>
        private static readonly pb::FieldCodec<double?> _single_maxLinearVelocity_codec = pb::FieldCodec.ForStructWrapper<double>(34);
        /// <summary>
        /// Field 5: (5 &lt;&lt; 3) | 2 = 42.
        /// </summary>
        private static readonly pb::FieldCodec<double?> _single_maxAngularVelocity_codec = pb::FieldCodec.ForStructWrapper<double>(42);
        /// <summary>
        /// Field 18: (18 &lt;&lt; 3) | 2 = 146. Being above 127, this tag takes two bytes on the
        /// wire, which the codec includes when it sizes the field.
        /// </summary>
        private static readonly pb::FieldCodec<double?> _single_maxPosTrackingError_codec = pb::FieldCodec.ForStructWrapper<double>(146);
        /// <summary>
        /// Field 19: (19 &lt;&lt; 3) | 2 = 154.
        /// </summary>
        private static readonly pb::FieldCodec<double?> _single_maxRotTrackingError_codec = pb::FieldCodec.ForStructWrapper<double>(154);
        /// <summary>
        /// Keeps tags that the read switch below has no case for, so they are written back
        /// unchanged after the known fields.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Request> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Request is nested type 0 of ArmSurfaceContact and Feedback is nested type 1. The order
          // must match the descriptor.
          get { return global::Elraria.Api.ArmSurfaceContact.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Request() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Request(Request other) : this() {
          // Strings are immutable, so sharing the reference is already a full copy.
          rootFrameName_ = other.rootFrameName_;
          // Sub-messages are cloned so edits to the copy never reach the source. A null stays
          // null.
          wristTformTool_ = other.wristTformTool_ != null ? other.wristTformTool_.Clone() : null;
          rootTformTask_ = other.rootTformTask_ != null ? other.rootTformTask_.Clone() : null;
          poseTrajectoryInTask_ = other.poseTrajectoryInTask_ != null ? other.poseTrajectoryInTask_.Clone() : null;
          // Nullable doubles copy by value and keep their present-or-absent state.
          MaximumAcceleration = other.MaximumAcceleration;
          MaxLinearVelocity = other.MaxLinearVelocity;
          MaxAngularVelocity = other.MaxAngularVelocity;
          MaxPosTrackingError = other.MaxPosTrackingError;
          MaxRotTrackingError = other.MaxRotTrackingError;
          // Enum axis modes and admittance settings copy by value, including numbers outside their
          // declared members.
          xAxis_ = other.xAxis_;
          yAxis_ = other.yAxis_;
          zAxis_ = other.zAxis_;
          pressForcePercentage_ = other.pressForcePercentage_ != null ? other.pressForcePercentage_.Clone() : null;
          xyAdmittance_ = other.xyAdmittance_;
          zAdmittance_ = other.zAdmittance_;
          xyToZCrossTermAdmittance_ = other.xyToZCrossTermAdmittance_;
          biasForceEwrtBody_ = other.biasForceEwrtBody_ != null ? other.biasForceEwrtBody_.Clone() : null;
          gripperCommand_ = other.gripperCommand_ != null ? other.gripperCommand_.Clone() : null;
          isRobotFollowingHand_ = other.isRobotFollowingHand_;
          // Only the active oneof member is copied. The bool case copies by value and the message
          // case is cloned. For None nothing is assigned, so the copy keeps its own default None.
          switch (other.JointConfigurationCase) {
            case JointConfigurationOneofCase.ForceRemainNearCurrentJointConfiguration:
              ForceRemainNearCurrentJointConfiguration = other.ForceRemainNearCurrentJointConfiguration;
              break;
            case JointConfigurationOneofCase.PreferredJointConfiguration:
              PreferredJointConfiguration = other.PreferredJointConfiguration.Clone();
              break;
          }

          // The unknown fields are cloned as well, so the copy round-trips the same bytes.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Request Clone() {
          return new Request(this);
        }

        /// <summary>
        /// Defaults to empty rather than null. An empty name counts as absent and is not written.
        /// </summary>
        private string rootFrameName_ = "";
        /// <summary>Field number for the "root_frame_name" field.</summary>
        public const int RootFrameNameFieldNumber = 25;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string RootFrameName {
          get { return rootFrameName_; }
          set {
            // Null is rejected with an ArgumentNullException, so RootFrameName can always be read
            // without a null check. To clear it, assign an empty string.
            rootFrameName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "wrist_tform_tool" field.</summary>
        public const int WristTformToolFieldNumber = 6;
        /// <summary> Pose of the tool in the hand frame.</summary>
        private global::Elraria.Api.SE3Pose wristTformTool_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.SE3Pose WristTformTool {
          get { return wristTformTool_; }
          set {
            // The reference is stored as given. Setting null marks the pose absent, and WriteTo
            // and CalculateSize then skip it.
            wristTformTool_ = value;
          }
        }

        /// <summary>Field number for the "root_tform_task" field.</summary>
        public const int RootTformTaskFieldNumber = 26;
        private global::Elraria.Api.SE3Pose rootTformTask_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.SE3Pose RootTformTask {
          get { return rootTformTask_; }
          set {
            // Stored by reference, so later edits to the passed pose show up in this request and
            // in anything it encodes.
            rootTformTask_ = value;
          }
        }

        /// <summary>Field number for the "pose_trajectory_in_task" field.</summary>
        public const int PoseTrajectoryInTaskFieldNumber = 2;
        private global::Elraria.Api.SE3Trajectory poseTrajectoryInTask_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.SE3Trajectory PoseTrajectoryInTask {
          get { return poseTrajectoryInTask_; }
          set {
            // Null leaves the trajectory unset; otherwise it is written as field 2.
            poseTrajectoryInTask_ = value;
          }
        }

        /// <summary>Field number for the "maximum_acceleration" field.</summary>
        public const int MaximumAccelerationFieldNumber = 3;
        /// <summary>
        /// Maximum linear [m/s^2^] and angular [rad/s^2^] accelerations that will be used to
        /// achieve the desired position and orientation.
        /// </summary>
        private double? maximumAcceleration_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double? MaximumAcceleration {
          get { return maximumAcceleration_; }
          set {
            // Null means not set. A set value, even 0, is written through the wrapper codec and so
            // stays distinguishable from unset.
            maximumAcceleration_ = value;
          }
        }

        /// <summary>Field number for the "max_linear_velocity" field.</summary>
        public const int MaxLinearVelocityFieldNumber = 4;
        /// <summary>
        /// Maximum linear [m/s] and angular [rad/s] velocities that will be used to achieve
        /// the desired position and orientation.
        /// </summary>
        private double? maxLinearVelocity_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double? MaxLinearVelocity {
          get { return maxLinearVelocity_; }
          set {
            // Null means unset. Like the other limits, it is written only when it has a value.
            maxLinearVelocity_ = value;
          }
        }

        /// <summary>Field number for the "max_angular_velocity" field.</summary>
        public const int MaxAngularVelocityFieldNumber = 5;
        private double? maxAngularVelocity_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double? MaxAngularVelocity {
          get { return maxAngularVelocity_; }
          set {
            // Angular velocity limit, stored and encoded the same way as the linear one.
            maxAngularVelocity_ = value;
          }
        }

        /// <summary>Field number for the "max_pos_tracking_error" field.</summary>
        public const int MaxPosTrackingErrorFieldNumber = 18;
        /// <summary>
        /// Maximum position and rotation tracking error allowed between commanded and actual
        /// trajectory poses.
        /// </summary>
        private double? maxPosTrackingError_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double? MaxPosTrackingError {
          get { return maxPosTrackingError_; }
          set {
            // Null means unset. Encoded as a wrapped double under field 18.
            maxPosTrackingError_ = value;
          }
        }

        /// <summary>Field number for the "max_rot_tracking_error" field.</summary>
        public const int MaxRotTrackingErrorFieldNumber = 19;
        private double? maxRotTrackingError_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double? MaxRotTrackingError {
          get { return maxRotTrackingError_; }
          set {
            // Rotation tracking limit, stored and encoded the same way under field 19.
            maxRotTrackingError_ = value;
          }
        }

        /// <summary>Field number for the "force_remain_near_current_joint_configuration" field.</summary>
        public const int ForceRemainNearCurrentJointConfigurationFieldNumber = 15;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool ForceRemainNearCurrentJointConfiguration {
          // Reads false unless this oneof case is active. A false here can therefore mean an
          // explicit false or another case; check JointConfigurationCase to tell them apart.
          get { return jointConfigurationCase_ == JointConfigurationOneofCase.ForceRemainNearCurrentJointConfiguration ? (bool) jointConfiguration_ : false; }
          set {
            // Setting any value, even false, selects this case and drops any ArmJointPosition held
            // in the shared slot.
            jointConfiguration_ = value;
            jointConfigurationCase_ = JointConfigurationOneofCase.ForceRemainNearCurrentJointConfiguration;
          }
        }

        /// <summary>Field number for the "preferred_joint_configuration" field.</summary>
        public const int PreferredJointConfigurationFieldNumber = 16;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmJointPosition PreferredJointConfiguration {
          // Returns null unless this case is active. The shared slot is cast only when the case
          // says it holds an ArmJointPosition.
          get { return jointConfigurationCase_ == JointConfigurationOneofCase.PreferredJointConfiguration ? (global::Elraria.Api.ArmJointPosition) jointConfiguration_ : null; }
          set {
            jointConfiguration_ = value;
            // Assigning null clears the whole oneof to None, which also discards a bool set
            // earlier through the other member.
            jointConfigurationCase_ = value == null ? JointConfigurationOneofCase.None : JointConfigurationOneofCase.PreferredJointConfiguration;
          }
        }

        /// <summary>Field number for the "x_axis" field.</summary>
        public const int XAxisFieldNumber = 8;
        /// <summary>
        /// 0 is AxisMode.Position, the default, which is never written. An axis set to Position
        /// therefore cannot be told apart from one never set once it is encoded.
        /// </summary>
        private global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode xAxis_ = 0;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode XAxis {
          get { return xAxis_; }
          set {
            xAxis_ = value;
          }
        }

        /// <summary>Field number for the "y_axis" field.</summary>
        public const int YAxisFieldNumber = 9;
        private global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode yAxis_ = 0;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode YAxis {
          get { return yAxis_; }
          set {
            yAxis_ = value;
          }
        }

        /// <summary>Field number for the "z_axis" field.</summary>
        public const int ZAxisFieldNumber = 10;
        private global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode zAxis_ = 0;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode ZAxis {
          get { return zAxis_; }
          set {
            zAxis_ = value;
          }
        }

        /// <summary>Field number for the "press_force_percentage" field.</summary>
        public const int PressForcePercentageFieldNumber = 12;
        /// <summary>
        /// Null means absent. A non-null vector is written as a sub-message under field 12.
        /// </summary>
        private global::Elraria.Api.Vec3 pressForcePercentage_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.Vec3 PressForcePercentage {
          get { return pressForcePercentage_; }
          set {
            pressForcePercentage_ = value;
          }
        }

        /// <summary>Field number for the "xy_admittance" field.</summary>
        public const int XyAdmittanceFieldNumber = 21;
        /// <summary>
        /// 0 is AdmittanceSetting.Unknown, the default, which is not written and does not overwrite
        /// in a merge.
        /// </summary>
        private global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting xyAdmittance_ = 0;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting XyAdmittance {
          get { return xyAdmittance_; }
          set {
            xyAdmittance_ = value;
          }
        }

        /// <summary>Field number for the "z_admittance" field.</summary>
        public const int ZAdmittanceFieldNumber = 22;
        private global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting zAdmittance_ = 0;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting ZAdmittance {
          get { return zAdmittance_; }
          set {
            zAdmittance_ = value;
          }
        }

        /// <summary>Field number for the "xy_to_z_cross_term_admittance" field.</summary>
        public const int XyToZCrossTermAdmittanceFieldNumber = 17;
        /// <summary>
        /// Same default rule as the other admittance settings, under field 17.
        /// </summary>
        private global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting xyToZCrossTermAdmittance_ = 0;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting XyToZCrossTermAdmittance {
          get { return xyToZCrossTermAdmittance_; }
          set {
            xyToZCrossTermAdmittance_ = value;
          }
        }

        /// <summary>Field number for the "bias_force_ewrt_body" field.</summary>
        public const int BiasForceEwrtBodyFieldNumber = 20;
        /// <summary>
        /// Null means absent. Otherwise the vector is written as a sub-message under field 20.
        /// </summary>
        private global::Elraria.Api.Vec3 biasForceEwrtBody_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.Vec3 BiasForceEwrtBody {
          get { return biasForceEwrtBody_; }
          set {
            biasForceEwrtBody_ = value;
          }
        }

        /// <summary>Field number for the "gripper_command" field.</summary>
        public const int GripperCommandFieldNumber = 23;
        /// <summary>
        /// The gripper request is embedded as a sub-message under field 23. Null leaves it out.
        /// </summary>
        private global::Elraria.Api.ClawGripperCommand.Types.Request gripperCommand_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.ClawGripperCommand.Types.Request GripperCommand {
          get { return gripperCommand_; }
          set {
            gripperCommand_ = value;
          }
        }

        /// <summary>Field number for the "is_robot_following_hand" field.</summary>
        public const int IsRobotFollowingHandFieldNumber = 24;
        /// <summary>
        /// False is the default and is not written, so only true reaches the wire.
        /// </summary>
        private bool isRobotFollowingHand_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsRobotFollowingHand {
          get { return isRobotFollowingHand_; }
          set {
            isRobotFollowingHand_ = value;
          }
        }

        /// <summary>
        /// Single slot shared by both joint-configuration members. It holds a boxed bool or an
        /// ArmJointPosition, as jointConfigurationCase_ says, and the two must always change
        /// together.
        /// </summary>
        private object jointConfiguration_;
        /// <summary> What to do with the joints beyond maintaining wrist pose and constraints.</summary>
        public enum JointConfigurationOneofCase {
          /// <summary>
          /// Case values equal the members' field numbers, and GetHashCode mixes these numbers in
          /// directly.
          /// </summary>
          None = 0,
          ForceRemainNearCurrentJointConfiguration = 15,
          PreferredJointConfiguration = 16,
        }
        /// <summary>
        /// Starts at None, which means the slot is null and neither member is written.
        /// </summary>
        private JointConfigurationOneofCase jointConfigurationCase_ = JointConfigurationOneofCase.None;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public JointConfigurationOneofCase JointConfigurationCase {
          get { return jointConfigurationCase_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void ClearJointConfiguration() {
          // Resets the case and the slot together so no stale value is left for a later cast.
          jointConfigurationCase_ = JointConfigurationOneofCase.None;
          jointConfiguration_ = null;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          // Any other type, or null, gives false.
          return Equals(other as Request);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(Request other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // String inequality in C# compares characters ordinally, not by reference.
          if (RootFrameName != other.RootFrameName) return false;
          // object.Equals handles null on either side before it calls the sub-message's own
          // Equals.
          if (!object.Equals(WristTformTool, other.WristTformTool)) return false;
          if (!object.Equals(RootTformTask, other.RootTformTask)) return false;
          if (!object.Equals(PoseTrajectoryInTask, other.PoseTrajectoryInTask)) return false;
          // Bitwise comparison makes a NaN equal to an identical NaN and tells 0.0 apart from
          // -0.0, unlike ==. Null equals only null.
          if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaximumAcceleration, other.MaximumAcceleration)) return false;
          if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxLinearVelocity, other.MaxLinearVelocity)) return false;
          if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxAngularVelocity, other.MaxAngularVelocity)) return false;
          if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxPosTrackingError, other.MaxPosTrackingError)) return false;
          if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxRotTrackingError, other.MaxRotTrackingError)) return false;
          // Both oneof getters fall back to false and null outside their case. These two checks
          // plus the final case comparison are needed to tell the states apart.
          if (ForceRemainNearCurrentJointConfiguration != other.ForceRemainNearCurrentJointConfiguration) return false;
          if (!object.Equals(PreferredJointConfiguration, other.PreferredJointConfiguration)) return false;
          if (XAxis != other.XAxis) return false;
          if (YAxis != other.YAxis) return false;
          if (ZAxis != other.ZAxis) return false;
          if (!object.Equals(PressForcePercentage, other.PressForcePercentage)) return false;
          if (XyAdmittance != other.XyAdmittance) return false;
          if (ZAdmittance != other.ZAdmittance) return false;
          if (XyToZCrossTermAdmittance != other.XyToZCrossTermAdmittance) return false;
          if (!object.Equals(BiasForceEwrtBody, other.BiasForceEwrtBody)) return false;
          if (!object.Equals(GripperCommand, other.GripperCommand)) return false;
          if (IsRobotFollowingHand != other.IsRobotFollowingHand) return false;
          // Needed because an explicit false in the bool case and the None case read the same
          // through the getters.
          if (JointConfigurationCase != other.JointConfigurationCase) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // Only non-default fields contribute, as in WriteTo, so equal messages hash alike.
          if (RootFrameName.Length != 0) hash ^= RootFrameName.GetHashCode();
          if (wristTformTool_ != null) hash ^= WristTformTool.GetHashCode();
          if (rootTformTask_ != null) hash ^= RootTformTask.GetHashCode();
          if (poseTrajectoryInTask_ != null) hash ^= PoseTrajectoryInTask.GetHashCode();
          // Uses the same bitwise comparer as Equals, so the hash agrees with it on NaN and on
          // -0.0.
          if (maximumAcceleration_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaximumAcceleration);
          if (maxLinearVelocity_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxLinearVelocity);
          if (maxAngularVelocity_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxAngularVelocity);
          if (maxPosTrackingError_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxPosTrackingError);
          if (maxRotTrackingError_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxRotTrackingError);
          // Oneof members add their hash only while they are the active case.
          if (jointConfigurationCase_ == JointConfigurationOneofCase.ForceRemainNearCurrentJointConfiguration) hash ^= ForceRemainNearCurrentJointConfiguration.GetHashCode();
          if (jointConfigurationCase_ == JointConfigurationOneofCase.PreferredJointConfiguration) hash ^= PreferredJointConfiguration.GetHashCode();
          // Axes left at Position, the default, contribute nothing.
          if (XAxis != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode.Position) hash ^= XAxis.GetHashCode();
          if (YAxis != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode.Position) hash ^= YAxis.GetHashCode();
          if (ZAxis != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode.Position) hash ^= ZAxis.GetHashCode();
          if (pressForcePercentage_ != null) hash ^= PressForcePercentage.GetHashCode();
          // Admittance settings at Unknown contribute nothing.
          if (XyAdmittance != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting.Unknown) hash ^= XyAdmittance.GetHashCode();
          if (ZAdmittance != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting.Unknown) hash ^= ZAdmittance.GetHashCode();
          if (XyToZCrossTermAdmittance != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting.Unknown) hash ^= XyToZCrossTermAdmittance.GetHashCode();
          if (biasForceEwrtBody_ != null) hash ^= BiasForceEwrtBody.GetHashCode();
          if (gripperCommand_ != null) hash ^= GripperCommand.GetHashCode();
          if (IsRobotFollowingHand != false) hash ^= IsRobotFollowingHand.GetHashCode();
          // Mixing in the case number separates None from a bool case holding false. Both getters
          // would otherwise give the same values: None keeps the hash unchanged, while a false
          // bool case XORs in 15.
          hash ^= (int) jointConfigurationCase_;
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          // JSON text for diagnostics only; it is not the wire encoding.
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // Fields are written in ascending field-number order. Tag 18 is (2 << 3) | 2: field 2 as
          // a length-delimited sub-message, which WriteMessage prefixes with its length.
          if (poseTrajectoryInTask_ != null) {
            output.WriteRawTag(18);
            output.WriteMessage(PoseTrajectoryInTask);
          }
          if (maximumAcceleration_ != null) {
            // Writes tag 26 and the wrapper only for a present value. An absent value is already
            // skipped by the null check.
            _single_maximumAcceleration_codec.WriteTagAndValue(output, MaximumAcceleration);
          }
          if (maxLinearVelocity_ != null) {
            _single_maxLinearVelocity_codec.WriteTagAndValue(output, MaxLinearVelocity);
          }
          if (maxAngularVelocity_ != null) {
            _single_maxAngularVelocity_codec.WriteTagAndValue(output, MaxAngularVelocity);
          }
          if (wristTformTool_ != null) {
            // 50 is (6 << 3) | 2.
            output.WriteRawTag(50);
            output.WriteMessage(WristTformTool);
          }
          if (XAxis != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode.Position) {
            // 64 is (8 << 3) | 0, the varint wire type used for enums. 72 and 80 below follow for
            // fields 9 and 10.
            output.WriteRawTag(64);
            output.WriteEnum((int) XAxis);
          }
          if (YAxis != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode.Position) {
            output.WriteRawTag(72);
            output.WriteEnum((int) YAxis);
          }
          if (ZAxis != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode.Position) {
            output.WriteRawTag(80);
            output.WriteEnum((int) ZAxis);
          }
          if (pressForcePercentage_ != null) {
            // 98 is (12 << 3) | 2.
            output.WriteRawTag(98);
            output.WriteMessage(PressForcePercentage);
          }
          if (jointConfigurationCase_ == JointConfigurationOneofCase.ForceRemainNearCurrentJointConfiguration) {
            // 120 is (15 << 3) | 0. The bool is written whenever this case is active, even when it
            // is false, so the chosen case survives a round trip.
            output.WriteRawTag(120);
            output.WriteBool(ForceRemainNearCurrentJointConfiguration);
          }
          if (jointConfigurationCase_ == JointConfigurationOneofCase.PreferredJointConfiguration) {
            // Field 16 gives tag (16 << 3) | 2 = 130, which needs two varint bytes: 130 and 1.
            output.WriteRawTag(130, 1);
            output.WriteMessage(PreferredJointConfiguration);
          }
          if (XyToZCrossTermAdmittance != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting.Unknown) {
            // Tag (17 << 3) | 0 = 136, encoded as the bytes 136 and 1.
            output.WriteRawTag(136, 1);
            output.WriteEnum((int) XyToZCrossTermAdmittance);
          }
          if (maxPosTrackingError_ != null) {
            // Fields 18 and 19 come next, each as a wrapped double written by its codec.
            _single_maxPosTrackingError_codec.WriteTagAndValue(output, MaxPosTrackingError);
          }
          if (maxRotTrackingError_ != null) {
            _single_maxRotTrackingError_codec.WriteTagAndValue(output, MaxRotTrackingError);
          }
          if (biasForceEwrtBody_ != null) {
            // Tag (20 << 3) | 2 = 162, as two bytes.
            output.WriteRawTag(162, 1);
            output.WriteMessage(BiasForceEwrtBody);
          }
          if (XyAdmittance != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting.Unknown) {
            // Tag (21 << 3) | 0 = 168. Field 21 is written after field 20 even though it is
            // declared earlier in the class.
            output.WriteRawTag(168, 1);
            output.WriteEnum((int) XyAdmittance);
          }
          if (ZAdmittance != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting.Unknown) {
            // Tag (22 << 3) | 0 = 176.
            output.WriteRawTag(176, 1);
            output.WriteEnum((int) ZAdmittance);
          }
          if (gripperCommand_ != null) {
            // Tag (23 << 3) | 2 = 186.
            output.WriteRawTag(186, 1);
            output.WriteMessage(GripperCommand);
          }
          if (IsRobotFollowingHand != false) {
            // Tag (24 << 3) | 0 = 192. Reached only when the value is true.
            output.WriteRawTag(192, 1);
            output.WriteBool(IsRobotFollowingHand);
          }
          if (RootFrameName.Length != 0) {
            // Tag (25 << 3) | 2 = 202. An empty name is skipped as the default.
            output.WriteRawTag(202, 1);
            output.WriteString(RootFrameName);
          }
          if (rootTformTask_ != null) {
            // Tag (26 << 3) | 2 = 210.
            output.WriteRawTag(210, 1);
            output.WriteMessage(RootTformTask);
          }
          if (_unknownFields != null) {
            // Unknown fields go last, after all known ones.
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          // Must use the same conditions as WriteTo, field by field, or length prefixes in
          // enclosing messages would be wrong. The sum does not depend on order, so fields are
          // added in declaration order.
          int size = 0;
          if (RootFrameName.Length != 0) {
            // 2 is the tag length for field 25, since its tag 202 needs two varint bytes.
            // ComputeStringSize adds the length prefix and the UTF-8 bytes.
            size += 2 + pb::CodedOutputStream.ComputeStringSize(RootFrameName);
          }
          if (wristTformTool_ != null) {
            // Fields numbered below 16 have tags under 128, so their tags take one byte.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(WristTformTool);
          }
          if (rootTformTask_ != null) {
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(RootTformTask);
          }
          if (poseTrajectoryInTask_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(PoseTrajectoryInTask);
          }
          if (maximumAcceleration_ != null) {
            // The codec sizes both the tag and the wrapper body.
            size += _single_maximumAcceleration_codec.CalculateSizeWithTag(MaximumAcceleration);
          }
          if (maxLinearVelocity_ != null) {
            size += _single_maxLinearVelocity_codec.CalculateSizeWithTag(MaxLinearVelocity);
          }
          if (maxAngularVelocity_ != null) {
            size += _single_maxAngularVelocity_codec.CalculateSizeWithTag(MaxAngularVelocity);
          }
          if (maxPosTrackingError_ != null) {
            size += _single_maxPosTrackingError_codec.CalculateSizeWithTag(MaxPosTrackingError);
          }
          if (maxRotTrackingError_ != null) {
            size += _single_maxRotTrackingError_codec.CalculateSizeWithTag(MaxRotTrackingError);
          }
          if (jointConfigurationCase_ == JointConfigurationOneofCase.ForceRemainNearCurrentJointConfiguration) {
            // One tag byte plus one byte for the bool value.
            size += 1 + 1;
          }
          if (jointConfigurationCase_ == JointConfigurationOneofCase.PreferredJointConfiguration) {
            // Two tag bytes for field 16 plus the length-prefixed message body.
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(PreferredJointConfiguration);
          }
          if (XAxis != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode.Position) {
            // ComputeEnumSize sizes the enum number as a varint.
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) XAxis);
          }
          if (YAxis != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode.Position) {
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) YAxis);
          }
          if (ZAxis != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode.Position) {
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ZAxis);
          }
          if (pressForcePercentage_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(PressForcePercentage);
          }
          if (XyAdmittance != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting.Unknown) {
            size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) XyAdmittance);
          }
          if (ZAdmittance != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting.Unknown) {
            size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) ZAdmittance);
          }
          if (XyToZCrossTermAdmittance != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting.Unknown) {
            size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) XyToZCrossTermAdmittance);
          }
          if (biasForceEwrtBody_ != null) {
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(BiasForceEwrtBody);
          }
          if (gripperCommand_ != null) {
            size += 2 + pb::CodedOutputStream.ComputeMessageSize(GripperCommand);
          }
          if (IsRobotFollowingHand != false) {
            // Two tag bytes for field 24 plus one byte for true.
            size += 2 + 1;
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Request other) {
          // Merging null is a no-op.
          if (other == null) {
            return;
          }
          // Only non-default values from other overwrite, so an empty name in other leaves this
          // one in place.
          if (other.RootFrameName.Length != 0) {
            RootFrameName = other.RootFrameName;
          }
          if (other.wristTformTool_ != null) {
            // A missing sub-message is created first and then merged field by field rather than
            // replaced, so fields set only on this side survive.
            if (wristTformTool_ == null) {
              WristTformTool = new global::Elraria.Api.SE3Pose();
            }
            WristTformTool.MergeFrom(other.WristTformTool);
          }
          if (other.rootTformTask_ != null) {
            if (rootTformTask_ == null) {
              RootTformTask = new global::Elraria.Api.SE3Pose();
            }
            RootTformTask.MergeFrom(other.RootTformTask);
          }
          if (other.poseTrajectoryInTask_ != null) {
            if (poseTrajectoryInTask_ == null) {
              PoseTrajectoryInTask = new global::Elraria.Api.SE3Trajectory();
            }
            PoseTrajectoryInTask.MergeFrom(other.PoseTrajectoryInTask);
          }
          if (other.maximumAcceleration_ != null) {
            // A nonzero value from other always replaces this one, while a 0 from other replaces
            // only an unset value. Example: this 2.5 and other 0 keeps 2.5; this null and other 0
            // becomes 0.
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
          if (other.maxPosTrackingError_ != null) {
            if (maxPosTrackingError_ == null || other.MaxPosTrackingError != 0D) {
              MaxPosTrackingError = other.MaxPosTrackingError;
            }
          }
          if (other.maxRotTrackingError_ != null) {
            if (maxRotTrackingError_ == null || other.MaxRotTrackingError != 0D) {
              MaxRotTrackingError = other.MaxRotTrackingError;
            }
          }
          // Position in other is the default and never overwrites, so a merge cannot switch an
          // axis back to Position.
          if (other.XAxis != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode.Position) {
            XAxis = other.XAxis;
          }
          if (other.YAxis != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode.Position) {
            YAxis = other.YAxis;
          }
          if (other.ZAxis != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode.Position) {
            ZAxis = other.ZAxis;
          }
          if (other.pressForcePercentage_ != null) {
            if (pressForcePercentage_ == null) {
              PressForcePercentage = new global::Elraria.Api.Vec3();
            }
            PressForcePercentage.MergeFrom(other.PressForcePercentage);
          }
          // Unknown in other never overwrites an admittance setting here.
          if (other.XyAdmittance != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting.Unknown) {
            XyAdmittance = other.XyAdmittance;
          }
          if (other.ZAdmittance != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting.Unknown) {
            ZAdmittance = other.ZAdmittance;
          }
          if (other.XyToZCrossTermAdmittance != global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting.Unknown) {
            XyToZCrossTermAdmittance = other.XyToZCrossTermAdmittance;
          }
          if (other.biasForceEwrtBody_ != null) {
            if (biasForceEwrtBody_ == null) {
              BiasForceEwrtBody = new global::Elraria.Api.Vec3();
            }
            BiasForceEwrtBody.MergeFrom(other.BiasForceEwrtBody);
          }
          if (other.gripperCommand_ != null) {
            if (gripperCommand_ == null) {
              GripperCommand = new global::Elraria.Api.ClawGripperCommand.Types.Request();
            }
            GripperCommand.MergeFrom(other.GripperCommand);
          }
          // A false in other cannot clear a true here.
          if (other.IsRobotFollowingHand != false) {
            IsRobotFollowingHand = other.IsRobotFollowingHand;
          }
          // The oneof follows other's case. A bool from other replaces whatever is active here,
          // and a preferred configuration merges into the current one or into a new one. None in
          // other leaves this oneof unchanged.
          switch (other.JointConfigurationCase) {
            case JointConfigurationOneofCase.ForceRemainNearCurrentJointConfiguration:
              ForceRemainNearCurrentJointConfiguration = other.ForceRemainNearCurrentJointConfiguration;
              break;
            case JointConfigurationOneofCase.PreferredJointConfiguration:
              // The getter returns null when the bool case is active, so a bool held here is
              // replaced by a new message.
              if (PreferredJointConfiguration == null) {
                PreferredJointConfiguration = new global::Elraria.Api.ArmJointPosition();
              }
              PreferredJointConfiguration.MergeFrom(other.PreferredJointConfiguration);
              break;
          }

          // Unknown fields from both sides are combined.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // ReadTag returns 0 at the end of input or at the end of a length-limited sub-message,
          // which ends the loop.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Any tag without a case is stored as unknown. This includes a known field number
                // arriving with a different wire type, since the tag value then differs.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 18: {
                // A repeated occurrence of a sub-message field merges into the existing instance
                // instead of replacing it.
                if (poseTrajectoryInTask_ == null) {
                  PoseTrajectoryInTask = new global::Elraria.Api.SE3Trajectory();
                }
                input.ReadMessage(PoseTrajectoryInTask);
                break;
              }
              case 26: {
                double? value = _single_maximumAcceleration_codec.Read(input);
                // Same zero rule as MergeFrom(Request): a decoded 0 fills only an unset field,
                // while a nonzero value always replaces.
                if (maximumAcceleration_ == null || value != 0D) {
                  MaximumAcceleration = value;
                }
                break;
              }
              case 34: {
                double? value = _single_maxLinearVelocity_codec.Read(input);
                if (maxLinearVelocity_ == null || value != 0D) {
                  MaxLinearVelocity = value;
                }
                break;
              }
              case 42: {
                double? value = _single_maxAngularVelocity_codec.Read(input);
                if (maxAngularVelocity_ == null || value != 0D) {
                  MaxAngularVelocity = value;
                }
                break;
              }
              case 50: {
                if (wristTformTool_ == null) {
                  WristTformTool = new global::Elraria.Api.SE3Pose();
                }
                input.ReadMessage(WristTformTool);
                break;
              }
              case 64: {
                // The int is cast without a range check, so numbers outside AxisMode are kept as
                // they are and later written back.
                XAxis = (global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode) input.ReadEnum();
                break;
              }
              case 72: {
                YAxis = (global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode) input.ReadEnum();
                break;
              }
              case 80: {
                ZAxis = (global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AxisMode) input.ReadEnum();
                break;
              }
              case 98: {
                if (pressForcePercentage_ == null) {
                  PressForcePercentage = new global::Elraria.Api.Vec3();
                }
                input.ReadMessage(PressForcePercentage);
                break;
              }
              case 120: {
                // Selects the bool case even when false is read, replacing any preferred
                // configuration.
                ForceRemainNearCurrentJointConfiguration = input.ReadBool();
                break;
              }
              case 130: {
                // A fresh message is built, seeded with the current preferred configuration when
                // that case is active, then read into and assigned. Repeated occurrences therefore
                // merge, while an earlier bool case is discarded.
                global::Elraria.Api.ArmJointPosition subBuilder = new global::Elraria.Api.ArmJointPosition();
                if (jointConfigurationCase_ == JointConfigurationOneofCase.PreferredJointConfiguration) {
                  subBuilder.MergeFrom(PreferredJointConfiguration);
                }
                input.ReadMessage(subBuilder);
                PreferredJointConfiguration = subBuilder;
                break;
              }
              case 136: {
                // Admittance settings are also cast without a range check, so unlisted numbers
                // survive a round trip.
                XyToZCrossTermAdmittance = (global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting) input.ReadEnum();
                break;
              }
              case 146: {
                double? value = _single_maxPosTrackingError_codec.Read(input);
                if (maxPosTrackingError_ == null || value != 0D) {
                  MaxPosTrackingError = value;
                }
                break;
              }
              case 154: {
                double? value = _single_maxRotTrackingError_codec.Read(input);
                if (maxRotTrackingError_ == null || value != 0D) {
                  MaxRotTrackingError = value;
                }
                break;
              }
              case 162: {
                if (biasForceEwrtBody_ == null) {
                  BiasForceEwrtBody = new global::Elraria.Api.Vec3();
                }
                input.ReadMessage(BiasForceEwrtBody);
                break;
              }
              case 168: {
                XyAdmittance = (global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting) input.ReadEnum();
                break;
              }
              case 176: {
                ZAdmittance = (global::Elraria.Api.ArmSurfaceContact.Types.Request.Types.AdmittanceSetting) input.ReadEnum();
                break;
              }
              case 186: {
                if (gripperCommand_ == null) {
                  GripperCommand = new global::Elraria.Api.ClawGripperCommand.Types.Request();
                }
                input.ReadMessage(GripperCommand);
                break;
              }
              case 192: {
                // Reads any bool, including an explicit false, which leaves the default unchanged.
                IsRobotFollowingHand = input.ReadBool();
                break;
              }
              case 202: {
                // ReadString decodes UTF-8 and returns a string, never null, so the setter's null
                // check always passes here.
                RootFrameName = input.ReadString();
                break;
              }
              case 210: {
                // Like the other sub-messages, the task pose merges when it appears more than
                // once.
                if (rootTformTask_ == null) {
                  RootTformTask = new global::Elraria.Api.SE3Pose();
                }
                input.ReadMessage(RootTformTask);
                break;
              }
            }
          }
        }

        #region Nested types
        /// <summary>Container for nested types declared in the Request message type.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static partial class Types {
          /// <summary> The admittance setting for a single direction (X, Y, or Z).</summary>
          public enum AdmittanceSetting {
            /// <summary>
            /// Unknown is 0 and acts as the unset default. It is never written and never overwrites
            /// in a merge.
            /// </summary>
            [pbr::OriginalName("ADMITTANCE_SETTING_UNKNOWN")] Unknown = 0,
            [pbr::OriginalName("ADMITTANCE_SETTING_OFF")] Off = 1,
            [pbr::OriginalName("ADMITTANCE_SETTING_NORMAL")] Normal = 2,
            [pbr::OriginalName("ADMITTANCE_SETTING_LOOSE")] Loose = 3,
            [pbr::OriginalName("ADMITTANCE_SETTING_STIFF")] Stiff = 4,
            [pbr::OriginalName("ADMITTANCE_SETTING_VERY_STIFF")] VeryStiff = 5,
          }

          /// <summary> How to servo the arm along a particular axis.</summary>
          public enum AxisMode {
            /// <summary>
            /// Position is 0, so it is the mode of any axis that is never set.
            /// </summary>
            [pbr::OriginalName("AXIS_MODE_POSITION")] Position = 0,
            [pbr::OriginalName("AXIS_MODE_FORCE")] Force = 1,
          }

        }
        #endregion

      }

      public sealed partial class Feedback : pb::IMessage<Feedback>
          , pb::IDeepCloneable<Feedback>
      {
        /// <summary>
        /// Shared parser for the empty Feedback message.
        /// </summary>
        private static readonly pb::MessageParser<Feedback> _parser = new pb::MessageParser<Feedback>(() => new Feedback());
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Feedback> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Nested type 1 of ArmSurfaceContact, after Request.
          get { return global::Elraria.Api.ArmSurfaceContact.Descriptor.NestedTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Feedback() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Feedback(Feedback other) : this() {
          // The copy keeps only unknown fields, since Feedback declares none.
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Feedback Clone() {
          // Deep copy through the copy constructor.
          return new Feedback(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as Feedback);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(Feedback other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Equality rests only on the unknown-field sets. Two null sets are equal.
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          // An empty Feedback always hashes to 1.
          int hash = 1;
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
          // Only preserved unknown fields are written. An empty Feedback encodes to zero bytes.
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          // Sizes only the unknown fields, matching WriteTo.
          int size = 0;
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Feedback other) {
          if (other == null) {
            return;
          }
          // Combines both unknown-field sets. A null argument returned early above.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            // Every tag is kept as unknown until ReadTag returns 0.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          }
        }

      }

    }
    #endregion

  }
  #endregion

}
#endregion Designer generated code
