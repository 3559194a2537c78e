/*
 * Defines protocol-buffer messages for a Cartesian arm move. ArmCartesianCommand is an empty outer
 * message. Its nested Request carries the goal pose trajectory, frame data, optional speed and
 * tracking limits, a position-or-force mode for each of six axes, a wrench trajectory and a one-of
 * joint-configuration choice. Its nested Feedback carries a status code and measured errors. Each
 * type works the same way: its Parser builds an empty instance and MergeFrom(CodedInputStream)
 * fills it tag by tag, and WriteTo emits present fields followed by kept unknown fields.
 * CalculateSize must total exactly the bytes WriteTo emits, and Clone, Equals and GetHashCode all
 * cover the same field set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

#region Messages
/// <summary>
///* Compute cartesian-space trajectory to move from hand's current position to specified trajectory of poses and forces.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class ArmCartesianCommand : pb::IMessage<ArmCartesianCommand>
{
  /// <summary>
  /// The shared parser creates each instance through the parameterless constructor and then merges
  /// input into it. Because the outer message declares no fields of its own, every tag it reads
  /// ends up in _unknownFields.
  /// </summary>
  private static readonly pb::MessageParser<ArmCartesianCommand> _parser = new pb::MessageParser<ArmCartesianCommand>(() => new ArmCartesianCommand());
  /// <summary>
  /// Holds fields this type does not recognize, so they survive a parse-then-write round trip. It
  /// stays null until the first unknown field arrives, which is why every method below checks it
  /// for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ArmCartesianCommand> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is looked up by position, as entry 4 of the message-type list in
    // ArmCommandReflection.Descriptor, so it depends on the order of that list.
    get { return global::Elraria.Api.ArmCommandReflection.Descriptor.MessageTypes[4]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // This explicit interface member lets code holding only an IMessage reach the same static
    // descriptor.
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ArmCartesianCommand() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ArmCartesianCommand(ArmCartesianCommand other) : this() {
    // Only unknown fields are copied, because they are the only state this outer message keeps.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ArmCartesianCommand Clone() {
    return new ArmCartesianCommand(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The `as` cast yields null for any other type, and the typed overload turns null into false.
    return Equals(other as ArmCartesianCommand);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ArmCartesianCommand other) {
    // A null argument is never equal, and the same reference is always equal.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Otherwise equality rests on the unknown-field sets alone, and object.Equals treats two null
    // sets as equal, so two empty instances compare equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each present part, so an empty instance hashes to 1.
    int hash = 1;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces diagnostic JSON text, so ToString is for logs and debugging rather than for a wire
    // format.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // An instance with no unknown fields writes zero bytes.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // The result must match the bytes WriteTo produces, because an enclosing message writes this
    // count as the length prefix before the body.
    int size = 0;
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ArmCartesianCommand other) {
    // Merging from null leaves the instance unchanged.
    if (other == null) {
      return;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or the current length limit, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      // MergeFieldFrom consumes the whole field value as well as its tag, so the loop moves
      // forward. Every field lands here because this type has no known field numbers.
      _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the ArmCartesianCommand message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static class Types {
    /// <summary>
    /// /////////////////////////////////////////////////
    ///* A request for the arm to move in Cartesian space.
    /// </summary>
    public sealed class Request : pb::IMessage<Request>
    {
      /// <summary>
      /// Parser for Request, which builds an empty Request and fills it through
      /// MergeFrom(CodedInputStream).
      /// </summary>
      private static readonly pb::MessageParser<Request> _parser = new pb::MessageParser<Request>(() => new Request());
      /// <summary>
      /// Unknown tags read into a Request are kept here and written back out last by WriteTo.
      /// </summary>
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<Request> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        // Request is nested entry 0 of the outer descriptor, and Feedback is entry 1.
        get { return global::Elraria.Api.ArmCartesianCommand.Descriptor.NestedTypes[0]; }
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
        // Strings are immutable, so sharing the reference still gives an independent copy. The
        // enum and nullable-double fields copied below are value types and are copied by
        // assignment.
        rootFrameName_ = other.rootFrameName_;
        // Nested messages are deep-cloned so the copy and the source can be changed independently.
        // A null source field stays null.
        wristTformTool_ = other.wristTformTool_ != null ? other.wristTformTool_.Clone() : null;
        rootTformTask_ = other.rootTformTask_ != null ? other.rootTformTask_.Clone() : null;
        poseTrajectoryInTask_ = other.poseTrajectoryInTask_ != null ? other.poseTrajectoryInTask_.Clone() : null;
        MaximumAcceleration = other.MaximumAcceleration;
        MaxLinearVelocity = other.MaxLinearVelocity;
        MaxAngularVelocity = other.MaxAngularVelocity;
        MaxPosTrackingError = other.MaxPosTrackingError;
        MaxRotTrackingError = other.MaxRotTrackingError;
        xAxis_ = other.xAxis_;
        yAxis_ = other.yAxis_;
        zAxis_ = other.zAxis_;
        rxAxis_ = other.rxAxis_;
        ryAxis_ = other.ryAxis_;
        rzAxis_ = other.rzAxis_;
        wrenchTrajectoryInTask_ = other.wrenchTrajectoryInTask_ != null ? other.wrenchTrajectoryInTask_.Clone() : null;
        // Only the active one-of member is copied, through its property setter, which also sets
        // the case. A source whose case is None leaves the copy at None. The preferred
        // configuration is cloned rather than shared.
        switch (other.JointConfigurationCase) {
          case JointConfigurationOneofCase.ForceRemainNearCurrentJointConfiguration:
            ForceRemainNearCurrentJointConfiguration = other.ForceRemainNearCurrentJointConfiguration;
            break;
          case JointConfigurationOneofCase.PreferredJointConfiguration:
            PreferredJointConfiguration = other.PreferredJointConfiguration.Clone();
            break;
        }

        // Unknown fields are cloned too, so writing the copy reproduces fields this type does not
        // understand.
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Request Clone() {
        return new Request(this);
      }

      /// <summary>Field number for the "root_frame_name" field.</summary>
      public const int RootFrameNameFieldNumber = 19;
      /// <summary>
      /// Defaults to an empty string rather than null. Hashing, writing, sizing and merging all
      /// treat a length of zero as absent.
      /// </summary>
      private string rootFrameName_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string RootFrameName {
        get { return rootFrameName_; }
        set {
          // CheckNotNull throws ArgumentNullException on null, so the field can never hold null.
          rootFrameName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "wrist_tform_tool" field.</summary>
      public const int WristTformToolFieldNumber = 6;
      /// <summary>
      /// Null means absent, and every serialization, size, hash and merge step below checks for
      /// null before touching it.
      /// </summary>
      private global::Elraria.Api.SE3Pose wristTformTool_;
      /// <summary>
      /// /////////////////////////////////////////////////
      ///* Specifies the target pose of the tool frame relative to the flat body frame
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.SE3Pose WristTformTool {
        get { return wristTformTool_; }
        set {
          wristTformTool_ = value;
        }
      }

      /// <summary>Field number for the "root_tform_task" field.</summary>
      public const int RootTformTaskFieldNumber = 20;
      private global::Elraria.Api.SE3Pose rootTformTask_;
      /// <summary>
      ///* Orientation of the task frame relative to the root frame (`root_frame_name`).
      ///* If no task frame is specified, we use the root frame by default, hence no transformation is typically needed.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.SE3Pose RootTformTask {
        get { return rootTformTask_; }
        set {
          rootTformTask_ = value;
        }
      }

      /// <summary>Field number for the "pose_trajectory_in_task" field.</summary>
      public const int PoseTrajectoryInTaskFieldNumber = 2;
      private global::Elraria.Api.SE3Trajectory poseTrajectoryInTask_;
      /// <summary>
      /// ///////////////////////////////////////////////////
      ///* Desired trajectory of hand in task frame.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.SE3Trajectory PoseTrajectoryInTask {
        get { return poseTrajectoryInTask_; }
        set {
          poseTrajectoryInTask_ = value;
        }
      }

      /// <summary>Field number for the "maximum_acceleration" field.</summary>
      public const int MaximumAccelerationFieldNumber = 3;
      /// <summary>
      /// The codec wraps the double in a nested wrapper message. Its tag, 26, is field 3 shifted
      /// left by 3 and OR'd with wire type 2 (length-delimited). A null value means not set, so an
      /// explicit 0.0 is still written, unlike the plain doubles in Feedback.
      /// </summary>
      private static readonly pb::FieldCodec<double?> _single_maximumAcceleration_codec = pb::FieldCodec.ForStructWrapper<double>(26);
      /// <summary>
      /// The nullable type carries presence: null means absent, and any number, including 0.0,
      /// means present.
      /// </summary>
      private double? maximumAcceleration_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double? MaximumAcceleration {
        get { return maximumAcceleration_; }
        set {
          maximumAcceleration_ = value;
        }
      }

      /// <summary>Field number for the "max_linear_velocity" field.</summary>
      public const int MaxLinearVelocityFieldNumber = 4;
      /// <summary>
      /// Tag 34 is field 4 shifted left by 3, OR wire type 2.
      /// </summary>
      private static readonly pb::FieldCodec<double?> _single_maxLinearVelocity_codec = pb::FieldCodec.ForStructWrapper<double>(34);
      private double? maxLinearVelocity_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double? MaxLinearVelocity {
        get { return maxLinearVelocity_; }
        set {
          maxLinearVelocity_ = value;
        }
      }

      /// <summary>Field number for the "max_angular_velocity" field.</summary>
      public const int MaxAngularVelocityFieldNumber = 5;
      /// <summary>
      /// Tag 42 is field 5 shifted left by 3, OR wire type 2.
      /// </summary>
      private static readonly pb::FieldCodec<double?> _single_maxAngularVelocity_codec = pb::FieldCodec.ForStructWrapper<double>(42);
      private double? maxAngularVelocity_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double? MaxAngularVelocity {
        get { return maxAngularVelocity_; }
        set {
          maxAngularVelocity_ = value;
        }
      }

      /// <summary>Field number for the "max_pos_tracking_error" field.</summary>
      public const int MaxPosTrackingErrorFieldNumber = 15;
      /// <summary>
      /// Tag 122 is field 15 shifted left by 3, OR wire type 2, which still fits in one varint
      /// byte.
      /// </summary>
      private static readonly pb::FieldCodec<double?> _single_maxPosTrackingError_codec = pb::FieldCodec.ForStructWrapper<double>(122);
      private double? maxPosTrackingError_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double? MaxPosTrackingError {
        get { return maxPosTrackingError_; }
        set {
          maxPosTrackingError_ = value;
        }
      }

      /// <summary>Field number for the "max_rot_tracking_error" field.</summary>
      public const int MaxRotTrackingErrorFieldNumber = 16;
      /// <summary>
      /// Tag 130 is field 16 shifted left by 3, OR wire type 2. It exceeds 127, so it takes two
      /// varint bytes on the wire, and the codec counts them in CalculateSizeWithTag.
      /// </summary>
      private static readonly pb::FieldCodec<double?> _single_maxRotTrackingError_codec = pb::FieldCodec.ForStructWrapper<double>(130);
      private double? maxRotTrackingError_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double? MaxRotTrackingError {
        get { return maxRotTrackingError_; }
        set {
          maxRotTrackingError_ = value;
        }
      }

      /// <summary>Field number for the "force_remain_near_current_joint_configuration" field.</summary>
      public const int ForceRemainNearCurrentJointConfigurationFieldNumber = 17;
      /// <summary>Field number for the "preferred_joint_configuration" field.</summary>
      public const int PreferredJointConfigurationFieldNumber = 18;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool ForceRemainNearCurrentJointConfiguration {
        // Reads the shared one-of slot only when this case is active and returns false otherwise.
        // A false result therefore cannot tell "set to false" from "not chosen";
        // JointConfigurationCase tells them apart.
        get { return jointConfigurationCase_ == JointConfigurationOneofCase.ForceRemainNearCurrentJointConfiguration ? (bool) jointConfiguration_ : false; }
        set {
          jointConfiguration_ = value;
          // Assigning any value, even false, selects this case and discards a
          // PreferredJointConfiguration previously held in the shared slot.
          jointConfigurationCase_ = JointConfigurationOneofCase.ForceRemainNearCurrentJointConfiguration;
        }
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.ArmJointPosition PreferredJointConfiguration {
        // Returns null unless the preferred case is active, even when the slot holds a boxed bool.
        get { return jointConfigurationCase_ == JointConfigurationOneofCase.PreferredJointConfiguration ? (global::Elraria.Api.ArmJointPosition) jointConfiguration_ : null; }
        set {
          jointConfiguration_ = value;
          // Assigning null clears the one-of to None, which also drops an earlier bool choice.
          // Assigning a non-null value selects this case.
          jointConfigurationCase_ = value == null ? JointConfigurationOneofCase.None : JointConfigurationOneofCase.PreferredJointConfiguration;
        }
      }

      /// <summary>Field number for the "x_axis" field.</summary>
      public const int XAxisFieldNumber = 8;
      /// <summary>
      /// Defaults to Position, value 0. An axis in Position is not written, not hashed, and does
      /// not overwrite the target during a merge.
      /// </summary>
      private global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode xAxis_ = global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position;
      /// <summary>
      /// ///////////////////////////////////////////////
      ///* Populate the 6 axis_mode enums with position or force mode for each degree of freedom of control.
      ///* All axes are in the tool frame (see wrench_trajectory_in_task frame).
      ///* Prescribed forces and torques are specified at hand origin, not at drill tip or tool point, even in force mode.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode XAxis {
        get { return xAxis_; }
        set {
          xAxis_ = value;
        }
      }

      /// <summary>Field number for the "y_axis" field.</summary>
      public const int YAxisFieldNumber = 9;
      private global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode yAxis_ = global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode YAxis {
        get { return yAxis_; }
        set {
          yAxis_ = value;
        }
      }

      /// <summary>Field number for the "z_axis" field.</summary>
      public const int ZAxisFieldNumber = 10;
      private global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode zAxis_ = global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode ZAxis {
        get { return zAxis_; }
        set {
          zAxis_ = value;
        }
      }

      /// <summary>Field number for the "rx_axis" field.</summary>
      public const int RxAxisFieldNumber = 11;
      private global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode rxAxis_ = global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode RxAxis {
        get { return rxAxis_; }
        set {
          rxAxis_ = value;
        }
      }

      /// <summary>Field number for the "ry_axis" field.</summary>
      public const int RyAxisFieldNumber = 12;
      private global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode ryAxis_ = global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode RyAxis {
        get { return ryAxis_; }
        set {
          ryAxis_ = value;
        }
      }

      /// <summary>Field number for the "rz_axis" field.</summary>
      public const int RzAxisFieldNumber = 13;
      private global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode rzAxis_ = global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode RzAxis {
        get { return rzAxis_; }
        set {
          rzAxis_ = value;
        }
      }

      /// <summary>Field number for the "wrench_trajectory_in_task" field.</summary>
      public const int WrenchTrajectoryInTaskFieldNumber = 14;
      /// <summary>
      /// Null means absent. Like the other message fields, it is merged recursively rather than
      /// replaced when input repeats it.
      /// </summary>
      private global::Elraria.Api.WrenchTrajectory wrenchTrajectoryInTask_;
      /// <summary>
      /// //////////////////////////////////////////////
      ///* Desired trajectory of wrench in task frame. ONLY used if an axis is in force mode.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.WrenchTrajectory WrenchTrajectoryInTask {
        get { return wrenchTrajectoryInTask_; }
        set {
          wrenchTrajectoryInTask_ = value;
        }
      }

      /// <summary>
      /// A single untyped slot for whichever one-of member is active: a boxed bool or an
      /// ArmJointPosition. Its meaning comes only from jointConfigurationCase_, so the two must
      /// always be updated together.
      /// </summary>
      private object jointConfiguration_;
      /// <summary>Enum of possible cases for the "joint_configuration" oneof.</summary>
      public enum JointConfigurationOneofCase {
        None = 0,
        /// <summary>
        /// Each case value equals its field number, 17 and 18, and None is 0.
        /// </summary>
        ForceRemainNearCurrentJointConfiguration = 17,
        PreferredJointConfiguration = 18,
      }
      /// <summary>
      /// Starts at None, so a new Request has neither member chosen.
      /// </summary>
      private JointConfigurationOneofCase jointConfigurationCase_ = JointConfigurationOneofCase.None;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public JointConfigurationOneofCase JointConfigurationCase {
        get { return jointConfigurationCase_; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void ClearJointConfiguration() {
        // Both the case and the slot are reset, so the slot does not keep a reference to the old
        // configuration.
        jointConfigurationCase_ = JointConfigurationOneofCase.None;
        jointConfiguration_ = null;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override bool Equals(object other) {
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
        // String == compares contents ordinally, not by reference.
        if (RootFrameName != other.RootFrameName) return false;
        // object.Equals handles null on either side and otherwise calls the nested message's own
        // Equals, so nested values are compared field by field.
        if (!object.Equals(WristTformTool, other.WristTformTool)) return false;
        if (!object.Equals(RootTformTask, other.RootTformTask)) return false;
        if (!object.Equals(PoseTrajectoryInTask, other.PoseTrajectoryInTask)) return false;
        // The bitwise comparer compares the raw bits of each double. A NaN equals a NaN with the
        // same bits, and 0.0 and -0.0 differ, unlike the == operator. Null equals only null.
        if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaximumAcceleration, other.MaximumAcceleration)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxLinearVelocity, other.MaxLinearVelocity)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxAngularVelocity, other.MaxAngularVelocity)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxPosTrackingError, other.MaxPosTrackingError)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxRotTrackingError, other.MaxRotTrackingError)) return false;
        // Both getters return defaults for an inactive case, so these two checks alone would treat
        // "not chosen" as equal to "chosen as false". The case comparison further down separates
        // them.
        if (ForceRemainNearCurrentJointConfiguration != other.ForceRemainNearCurrentJointConfiguration) return false;
        if (!object.Equals(PreferredJointConfiguration, other.PreferredJointConfiguration)) return false;
        if (XAxis != other.XAxis) return false;
        if (YAxis != other.YAxis) return false;
        if (ZAxis != other.ZAxis) return false;
        if (RxAxis != other.RxAxis) return false;
        if (RyAxis != other.RyAxis) return false;
        if (RzAxis != other.RzAxis) return false;
        if (!object.Equals(WrenchTrajectoryInTask, other.WrenchTrajectoryInTask)) return false;
        // Without this line, a Request with the bool case set to false would equal one with no
        // case chosen.
        if (JointConfigurationCase != other.JointConfigurationCase) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        int hash = 1;
        // Each field is XOR'd in only when present or non-default, so equal instances always
        // produce equal hashes.
        if (RootFrameName.Length != 0) hash ^= RootFrameName.GetHashCode();
        if (wristTformTool_ != null) hash ^= WristTformTool.GetHashCode();
        if (rootTformTask_ != null) hash ^= RootTformTask.GetHashCode();
        if (poseTrajectoryInTask_ != null) hash ^= PoseTrajectoryInTask.GetHashCode();
        if (maximumAcceleration_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaximumAcceleration);
        if (maxLinearVelocity_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxLinearVelocity);
        if (maxAngularVelocity_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxAngularVelocity);
        if (maxPosTrackingError_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxPosTrackingError);
        if (maxRotTrackingError_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxRotTrackingError);
        // One-of members are hashed only when active, matching the getters, which return defaults
        // otherwise.
        if (jointConfigurationCase_ == JointConfigurationOneofCase.ForceRemainNearCurrentJointConfiguration) hash ^= ForceRemainNearCurrentJointConfiguration.GetHashCode();
        if (jointConfigurationCase_ == JointConfigurationOneofCase.PreferredJointConfiguration) hash ^= PreferredJointConfiguration.GetHashCode();
        if (XAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) hash ^= XAxis.GetHashCode();
        if (YAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) hash ^= YAxis.GetHashCode();
        if (ZAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) hash ^= ZAxis.GetHashCode();
        if (RxAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) hash ^= RxAxis.GetHashCode();
        if (RyAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) hash ^= RyAxis.GetHashCode();
        if (RzAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) hash ^= RzAxis.GetHashCode();
        if (wrenchTrajectoryInTask_ != null) hash ^= WrenchTrajectoryInTask.GetHashCode();
        // Mixes in the case number itself. For example, with only the bool case set to true and
        // nothing else, the hash goes 1 ^ true.GetHashCode() (1) = 0, then 0 ^ 17 = 17.
        hash ^= (int) jointConfigurationCase_;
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
        // Fields are written in ascending field-number order (2 to 6, then 8 to 20), followed by
        // unknown fields. Tag 18 is field 2 shifted left by 3, OR wire type 2.
        if (poseTrajectoryInTask_ != null) {
          output.WriteRawTag(18);
          // WriteMessage writes the nested message's length prefix, taken from its CalculateSize,
          // and then its body.
          output.WriteMessage(PoseTrajectoryInTask);
        }
        if (maximumAcceleration_ != null) {
          // Writes the tag and then the value as a nested wrapper message, but only when the value
          // is not null.
          _single_maximumAcceleration_codec.WriteTagAndValue(output, MaximumAcceleration);
        }
        if (maxLinearVelocity_ != null) {
          _single_maxLinearVelocity_codec.WriteTagAndValue(output, MaxLinearVelocity);
        }
        if (maxAngularVelocity_ != null) {
          _single_maxAngularVelocity_codec.WriteTagAndValue(output, MaxAngularVelocity);
        }
        if (wristTformTool_ != null) {
          // Tag 50 is field 6 shifted left by 3, OR wire type 2.
          output.WriteRawTag(50);
          output.WriteMessage(WristTformTool);
        }
        // A Position axis is omitted because the reader's default restores it. Only Force or other
        // nonzero values are written.
        if (XAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          // Tag 64 is field 8 shifted left by 3, OR wire type 0 (varint), and the enum's integer
          // value follows as a varint.
          output.WriteRawTag(64);
          output.WriteEnum((int) XAxis);
        }
        if (YAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          output.WriteRawTag(72);
          output.WriteEnum((int) YAxis);
        }
        if (ZAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          output.WriteRawTag(80);
          output.WriteEnum((int) ZAxis);
        }
        if (RxAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          output.WriteRawTag(88);
          output.WriteEnum((int) RxAxis);
        }
        if (RyAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          output.WriteRawTag(96);
          output.WriteEnum((int) RyAxis);
        }
        if (RzAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          output.WriteRawTag(104);
          output.WriteEnum((int) RzAxis);
        }
        if (wrenchTrajectoryInTask_ != null) {
          // Tag 114 is field 14 shifted left by 3, OR wire type 2.
          output.WriteRawTag(114);
          output.WriteMessage(WrenchTrajectoryInTask);
        }
        if (maxPosTrackingError_ != null) {
          _single_maxPosTrackingError_codec.WriteTagAndValue(output, MaxPosTrackingError);
        }
        if (maxRotTrackingError_ != null) {
          _single_maxRotTrackingError_codec.WriteTagAndValue(output, MaxRotTrackingError);
        }
        if (jointConfigurationCase_ == JointConfigurationOneofCase.ForceRemainNearCurrentJointConfiguration) {
          // The tag for field 17 is 17 shifted left by 3, OR wire type 0, which is 136. As a
          // varint it needs two bytes: the low seven bits plus the continuation bit give 136
          // (0x88), and the remaining 1 follows.
          output.WriteRawTag(136, 1);
          // The bool is written even when false, because choosing this case is itself information.
          output.WriteBool(ForceRemainNearCurrentJointConfiguration);
        }
        if (jointConfigurationCase_ == JointConfigurationOneofCase.PreferredJointConfiguration) {
          // Field 18 with wire type 2 gives tag 146, encoded as the bytes 146 and 1.
          output.WriteRawTag(146, 1);
          output.WriteMessage(PreferredJointConfiguration);
        }
        if (RootFrameName.Length != 0) {
          // Field 19 with wire type 2 gives tag 154, encoded as the bytes 154 and 1. An empty name
          // is not written.
          output.WriteRawTag(154, 1);
          output.WriteString(RootFrameName);
        }
        if (rootTformTask_ != null) {
          // Field 20 with wire type 2 gives tag 162, encoded as the bytes 162 and 1.
          output.WriteRawTag(162, 1);
          output.WriteMessage(RootTformTask);
        }
        if (_unknownFields != null) {
          // Unknown fields go last, so a reader sees them after all known fields.
          _unknownFields.WriteTo(output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        // Fields are summed in a different order from WriteTo, but every condition and byte count
        // must agree with it, or enclosing length prefixes will be wrong.
        int size = 0;
        if (RootFrameName.Length != 0) {
          // 2 is the two-byte tag of field 19. ComputeStringSize adds the varint length prefix and
          // the UTF-8 byte count.
          size += 2 + pb::CodedOutputStream.ComputeStringSize(RootFrameName);
        }
        if (wristTformTool_ != null) {
          // Fields numbered below 16 need a one-byte tag, so only 1 is added before the message
          // size.
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(WristTformTool);
        }
        if (rootTformTask_ != null) {
          size += 2 + pb::CodedOutputStream.ComputeMessageSize(RootTformTask);
        }
        if (poseTrajectoryInTask_ != null) {
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(PoseTrajectoryInTask);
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
        if (maxPosTrackingError_ != null) {
          size += _single_maxPosTrackingError_codec.CalculateSizeWithTag(MaxPosTrackingError);
        }
        if (maxRotTrackingError_ != null) {
          size += _single_maxRotTrackingError_codec.CalculateSizeWithTag(MaxRotTrackingError);
        }
        if (jointConfigurationCase_ == JointConfigurationOneofCase.ForceRemainNearCurrentJointConfiguration) {
          // Two tag bytes plus one byte for the bool value.
          size += 2 + 1;
        }
        if (jointConfigurationCase_ == JointConfigurationOneofCase.PreferredJointConfiguration) {
          // Two tag bytes, then the nested size plus its length prefix.
          size += 2 + pb::CodedOutputStream.ComputeMessageSize(PreferredJointConfiguration);
        }
        if (XAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          // One tag byte plus the varint size of the enum value. Position adds nothing because it
          // is not written.
          size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) XAxis);
        }
        if (YAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) YAxis);
        }
        if (ZAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ZAxis);
        }
        if (RxAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RxAxis);
        }
        if (RyAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RyAxis);
        }
        if (RzAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RzAxis);
        }
        if (wrenchTrajectoryInTask_ != null) {
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(WrenchTrajectoryInTask);
        }
        if (_unknownFields != null) {
          // Unknown fields add exactly the bytes their WriteTo produces.
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(Request other) {
        // Merging from null does nothing.
        if (other == null) {
          return;
        }
        // Scalars are overwritten only by non-default source values, and nested messages are
        // merged recursively. A merge can therefore never reset a field to its default, such as an
        // empty name or a Position axis.
        if (other.RootFrameName.Length != 0) {
          RootFrameName = other.RootFrameName;
        }
        if (other.wristTformTool_ != null) {
          // A fresh target instance is created before merging, so the target never shares the
          // source's nested object.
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
          // An incoming 0.0 is ignored when the target already has a value. For example, a target
          // of 2.5 with a source of 0.0 stays 2.5, a null target with a source of 0.0 becomes 0.0,
          // and a source of 1.2 always gives 1.2.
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
        // Only a non-Position source overwrites, so merging a Position axis onto a Force axis
        // keeps Force.
        if (other.XAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          XAxis = other.XAxis;
        }
        if (other.YAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          YAxis = other.YAxis;
        }
        if (other.ZAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          ZAxis = other.ZAxis;
        }
        if (other.RxAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          RxAxis = other.RxAxis;
        }
        if (other.RyAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          RyAxis = other.RyAxis;
        }
        if (other.RzAxis != global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode.Position) {
          RzAxis = other.RzAxis;
        }
        if (other.wrenchTrajectoryInTask_ != null) {
          if (wrenchTrajectoryInTask_ == null) {
            WrenchTrajectoryInTask = new global::Elraria.Api.WrenchTrajectory();
          }
          WrenchTrajectoryInTask.MergeFrom(other.WrenchTrajectoryInTask);
        }
        // The source's active case wins. A bool replaces whatever the target held, while a
        // preferred configuration is merged into the target's own configuration when it has one.
        switch (other.JointConfigurationCase) {
          case JointConfigurationOneofCase.ForceRemainNearCurrentJointConfiguration:
            ForceRemainNearCurrentJointConfiguration = other.ForceRemainNearCurrentJointConfiguration;
            break;
          case JointConfigurationOneofCase.PreferredJointConfiguration:
            // The getter returns null when the target holds the bool case or none, so a new
            // configuration is created, and assigning it switches the target's case.
            if (PreferredJointConfiguration == null) {
              PreferredJointConfiguration = new global::Elraria.Api.ArmJointPosition();
            }
            PreferredJointConfiguration.MergeFrom(other.PreferredJointConfiguration);
            break;
        }

        // Unknown fields from both sides are combined into the target's set.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        // Each tag combines a field number and a wire type, so a known field arriving with a
        // different wire type does not match any case and is stored as unknown.
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              // Unmatched tags are kept in order so WriteTo can emit them again.
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
              break;
            case 18: {
              // An existing nested message is reused, so several occurrences of field 2 in the
              // input merge into one trajectory.
              if (poseTrajectoryInTask_ == null) {
                PoseTrajectoryInTask = new global::Elraria.Api.SE3Trajectory();
              }
              input.ReadMessage(PoseTrajectoryInTask);
              break;
            }
            case 26: {
              // The same rule as MergeFrom(Request) applies: a decoded 0.0 does not replace a
              // value already present.
              double? value = _single_maximumAcceleration_codec.Read(input);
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
              // The cast accepts any integer, so values other than 0 and 1 are kept as plain
              // numeric enum values instead of being rejected.
              XAxis = (global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode) input.ReadEnum();
              break;
            }
            case 72: {
              YAxis = (global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode) input.ReadEnum();
              break;
            }
            case 80: {
              ZAxis = (global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode) input.ReadEnum();
              break;
            }
            case 88: {
              RxAxis = (global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode) input.ReadEnum();
              break;
            }
            case 96: {
              RyAxis = (global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode) input.ReadEnum();
              break;
            }
            case 104: {
              RzAxis = (global::Elraria.Api.ArmCartesianCommand.Types.Request.Types.AxisMode) input.ReadEnum();
              break;
            }
            case 114: {
              if (wrenchTrajectoryInTask_ == null) {
                WrenchTrajectoryInTask = new global::Elraria.Api.WrenchTrajectory();
              }
              input.ReadMessage(WrenchTrajectoryInTask);
              break;
            }
            case 122: {
              double? value = _single_maxPosTrackingError_codec.Read(input);
              if (maxPosTrackingError_ == null || value != 0D) {
                MaxPosTrackingError = value;
              }
              break;
            }
            case 130: {
              double? value = _single_maxRotTrackingError_codec.Read(input);
              if (maxRotTrackingError_ == null || value != 0D) {
                MaxRotTrackingError = value;
              }
              break;
            }
            case 136: {
              // Reading field 17 selects the bool case and drops a preferred configuration read
              // earlier, so the last one-of field in the input decides the case.
              ForceRemainNearCurrentJointConfiguration = input.ReadBool();
              break;
            }
            case 146: {
              // A fresh object is seeded with the current configuration only when that case is
              // already active. Two occurrences of field 18 therefore merge, while one that
              // follows a bool starts empty.
              global::Elraria.Api.ArmJointPosition value = new global::Elraria.Api.ArmJointPosition();
              if (jointConfigurationCase_ == JointConfigurationOneofCase.PreferredJointConfiguration) {
                value.MergeFrom(PreferredJointConfiguration);
              }
              input.ReadMessage(value);
              // Assigning through the setter also switches the case to
              // PreferredJointConfiguration.
              PreferredJointConfiguration = value;
              break;
            }
            case 154: {
              // A later occurrence of field 19 replaces an earlier one.
              RootFrameName = input.ReadString();
              break;
            }
            case 162: {
              if (rootTformTask_ == null) {
                RootTformTask = new global::Elraria.Api.SE3Pose();
              }
              // Repeated field-20 entries merge into the same pose object.
              input.ReadMessage(RootTformTask);
              break;
            }
          }
        }
      }

      #region Nested types
      /// <summary>Container for nested types declared in the Request message type.</summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static class Types {
        /// <summary>
        /// Position is 0, the default that serialization skips. Force is the only other named
        /// value.
        /// </summary>
        public enum AxisMode {
          [pbr::OriginalName("AXIS_MODE_POSITION")] Position = 0,
          [pbr::OriginalName("AXIS_MODE_FORCE")] Force = 1,
        }

      }
      #endregion

    }

    /// <summary>
    /// /////////////////////////////////////////////////
    ///* The feedback for the arm cartesian trajectory command.
    /// </summary>
    public sealed class Feedback : pb::IMessage<Feedback>
    {
      /// <summary>
      /// Parser for Feedback, which fills a new instance through MergeFrom(CodedInputStream).
      /// </summary>
      private static readonly pb::MessageParser<Feedback> _parser = new pb::MessageParser<Feedback>(() => new Feedback());
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<Feedback> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        // Feedback is nested entry 1 of the outer descriptor.
        get { return global::Elraria.Api.ArmCartesianCommand.Descriptor.NestedTypes[1]; }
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
        // Every field is a value type, so assignment gives an independent copy. Only the
        // unknown-field set needs Clone.
        status_ = other.status_;
        measuredPosTrackingError_ = other.measuredPosTrackingError_;
        measuredRotTrackingError_ = other.measuredRotTrackingError_;
        measuredPosDistanceToGoal_ = other.measuredPosDistanceToGoal_;
        measuredRotDistanceToGoal_ = other.measuredRotDistanceToGoal_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Feedback Clone() {
        return new Feedback(this);
      }

      /// <summary>Field number for the "status" field.</summary>
      public const int StatusFieldNumber = 1;
      /// <summary>
      /// Defaults to Unknown, value 0, which is treated as absent: not written and not merged over
      /// a set status.
      /// </summary>
      private global::Elraria.Api.ArmCartesianCommand.Types.Feedback.Types.Status status_ = global::Elraria.Api.ArmCartesianCommand.Types.Feedback.Types.Status.Unknown;
      /// <summary>
      ///* Status of trajectory
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.ArmCartesianCommand.Types.Feedback.Types.Status Status {
        get { return status_; }
        set {
          status_ = value;
        }
      }

      /// <summary>Field number for the "measured_pos_tracking_error" field.</summary>
      public const int MeasuredPosTrackingErrorFieldNumber = 2;
      /// <summary>
      /// A plain double has no presence, so 0.0 is indistinguishable from unset and is never
      /// written.
      /// </summary>
      private double measuredPosTrackingError_;
      /// <summary>
      ///* Position tracking error in meters: commanded to measured hand position
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double MeasuredPosTrackingError {
        get { return measuredPosTrackingError_; }
        set {
          measuredPosTrackingError_ = value;
        }
      }

      /// <summary>Field number for the "measured_rot_tracking_error" field.</summary>
      public const int MeasuredRotTrackingErrorFieldNumber = 3;
      private double measuredRotTrackingError_;
      /// <summary>
      ///* Orientation error in radians: commanded to measured hand orientation
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double MeasuredRotTrackingError {
        get { return measuredRotTrackingError_; }
        set {
          measuredRotTrackingError_ = value;
        }
      }

      /// <summary>Field number for the "measured_pos_distance_to_goal" field.</summary>
      public const int MeasuredPosDistanceToGoalFieldNumber = 4;
      private double measuredPosDistanceToGoal_;
      /// <summary>
      ///* Measured position distance to trajectory endpoint
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double MeasuredPosDistanceToGoal {
        get { return measuredPosDistanceToGoal_; }
        set {
          measuredPosDistanceToGoal_ = value;
        }
      }

      /// <summary>Field number for the "measured_rot_distance_to_goal" field.</summary>
      public const int MeasuredRotDistanceToGoalFieldNumber = 5;
      private double measuredRotDistanceToGoal_;
      /// <summary>
      ///* Measured rotation distance to trajectory endpoint
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double MeasuredRotDistanceToGoal {
        get { return measuredRotDistanceToGoal_; }
        set {
          measuredRotDistanceToGoal_ = value;
        }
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
        // Doubles are compared with the bitwise comparer, so NaN values with equal bits match and
        // 0.0 differs from -0.0.
        if (Status != other.Status) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MeasuredPosTrackingError, other.MeasuredPosTrackingError)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MeasuredRotTrackingError, other.MeasuredRotTrackingError)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MeasuredPosDistanceToGoal, other.MeasuredPosDistanceToGoal)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MeasuredRotDistanceToGoal, other.MeasuredRotDistanceToGoal)) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        int hash = 1;
        // Default values are skipped, so an instance holding only defaults hashes to 1, the same
        // as a new instance.
        if (Status != global::Elraria.Api.ArmCartesianCommand.Types.Feedback.Types.Status.Unknown) hash ^= Status.GetHashCode();
        if (MeasuredPosTrackingError != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MeasuredPosTrackingError);
        if (MeasuredRotTrackingError != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MeasuredRotTrackingError);
        if (MeasuredPosDistanceToGoal != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MeasuredPosDistanceToGoal);
        if (MeasuredRotDistanceToGoal != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MeasuredRotDistanceToGoal);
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
        // Tag 8 is field 1 shifted left by 3, OR wire type 0.
        if (Status != global::Elraria.Api.ArmCartesianCommand.Types.Feedback.Types.Status.Unknown) {
          output.WriteRawTag(8);
          output.WriteEnum((int) Status);
        }
        if (MeasuredPosTrackingError != 0D) {
          // Tag 17 is field 2 shifted left by 3, OR wire type 1 (64-bit), and eight little-endian
          // bytes follow.
          output.WriteRawTag(17);
          output.WriteDouble(MeasuredPosTrackingError);
        }
        if (MeasuredRotTrackingError != 0D) {
          // Tag 25 is field 3 shifted left by 3, OR wire type 1.
          output.WriteRawTag(25);
          output.WriteDouble(MeasuredRotTrackingError);
        }
        if (MeasuredPosDistanceToGoal != 0D) {
          // Tag 33 is field 4 shifted left by 3, OR wire type 1.
          output.WriteRawTag(33);
          output.WriteDouble(MeasuredPosDistanceToGoal);
        }
        if (MeasuredRotDistanceToGoal != 0D) {
          // Tag 41 is field 5 shifted left by 3, OR wire type 1.
          output.WriteRawTag(41);
          output.WriteDouble(MeasuredRotDistanceToGoal);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        int size = 0;
        if (Status != global::Elraria.Api.ArmCartesianCommand.Types.Feedback.Types.Status.Unknown) {
          size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
        }
        if (MeasuredPosTrackingError != 0D) {
          // One tag byte plus the fixed eight bytes of the double. For example, all four errors
          // nonzero with Status Unknown totals 36 bytes.
          size += 1 + 8;
        }
        if (MeasuredRotTrackingError != 0D) {
          size += 1 + 8;
        }
        if (MeasuredPosDistanceToGoal != 0D) {
          size += 1 + 8;
        }
        if (MeasuredRotDistanceToGoal != 0D) {
          size += 1 + 8;
        }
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
        // Only non-default source values overwrite, so a source holding 0.0 or Unknown leaves the
        // target's value in place.
        if (other.Status != global::Elraria.Api.ArmCartesianCommand.Types.Feedback.Types.Status.Unknown) {
          Status = other.Status;
        }
        if (other.MeasuredPosTrackingError != 0D) {
          MeasuredPosTrackingError = other.MeasuredPosTrackingError;
        }
        if (other.MeasuredRotTrackingError != 0D) {
          MeasuredRotTrackingError = other.MeasuredRotTrackingError;
        }
        if (other.MeasuredPosDistanceToGoal != 0D) {
          MeasuredPosDistanceToGoal = other.MeasuredPosDistanceToGoal;
        }
        if (other.MeasuredRotDistanceToGoal != 0D) {
          MeasuredRotDistanceToGoal = other.MeasuredRotDistanceToGoal;
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              // Unmatched tags are kept so that a later WriteTo reproduces them.
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
              break;
            case 8: {
              // Any integer is accepted by the cast, including values not named in Status.
              Status = (global::Elraria.Api.ArmCartesianCommand.Types.Feedback.Types.Status) input.ReadEnum();
              break;
            }
            case 17: {
              // Every decoded value is assigned, including 0.0, unlike MergeFrom(Feedback), which
              // skips zeros. A repeated tag keeps the last value.
              MeasuredPosTrackingError = input.ReadDouble();
              break;
            }
            case 25: {
              MeasuredRotTrackingError = input.ReadDouble();
              break;
            }
            case 33: {
              MeasuredPosDistanceToGoal = input.ReadDouble();
              break;
            }
            case 41: {
              MeasuredRotDistanceToGoal = input.ReadDouble();
              break;
            }
          }
        }
      }

      #region Nested types
      /// <summary>Container for nested types declared in the Feedback message type.</summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static class Types {
        /// <summary>
        ///* Describes the execution state of the arm trajectory.
        /// </summary>
        public enum Status {
          /// <summary>
          /// Unknown, value 0, is the default and is never written on the wire.
          /// </summary>
          [pbr::OriginalName("STATUS_UNKNOWN")] Unknown = 0,
          [pbr::OriginalName("STATUS_TRAJECTORY_COMPLETE")] TrajectoryComplete = 1,
          [pbr::OriginalName("STATUS_IN_PROGRESS")] InProgress = 2,
          [pbr::OriginalName("STATUS_TRAJECTORY_CANCELLED")] TrajectoryCancelled = 3,
          [pbr::OriginalName("STATUS_TRAJECTORY_STALLED")] TrajectoryStalled = 4,
        }

      }
      #endregion

    }

  }
  #endregion

}

#endregion

}

#endregion Designer generated code
