/*
 * Holds the parameters of one move as a protocol buffer message: a text type, two 32-bit slice
 * counts, and at most one of twenty-one move-specific sub-messages kept in a single oneof slot.
 * The static Parser creates empty instances that MergeFrom(CodedInputStream) fills by reading tags
 * until the stream ends. WriteTo and CalculateSize walk the same fields in field-number order and
 * must agree byte for byte. The oneof is one object plus a case enum whose values equal the field
 * numbers, and every accessor, comparison, merge and copy branches on that enum. Unrecognized
 * fields are kept and written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.Spot {
  #region Messages
  /// <summary>
  /// Parameters that define a move.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class MoveParams : pb::IMessage<MoveParams> {
    /// <summary>
    /// One parser shared by all callers. Its factory returns a new, empty MoveParams for each
    /// parse, so messages parsed through it never share state.
    /// </summary>
    private static readonly pb::MessageParser<MoveParams> _parser = new pb::MessageParser<MoveParams>(() => new MoveParams());
    /// <summary>
    /// Stays null until a field with an unrecognized tag is read or merged in. WriteTo,
    /// CalculateSize and GetHashCode each check for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Entry point for decoding. For example, Parser.ParseFrom(bytes) creates an empty instance
    /// through the factory above and fills it through MergeFrom(CodedInputStream).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MoveParams> Parser { get { return _parser; } }

    /// <summary>
    /// Looks the schema up by position in the message list held by ChoreographySequenceReflection,
    /// so it depends on that list keeping this message at that index.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Elraria.Api.Spot.ChoreographySequenceReflection.Descriptor.MessageTypes[6]; }
    }

    /// <summary>
    /// Explicit interface implementation, so code that holds only an IMessage reaches the same
    /// static descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every field at its default: Type is the empty string, both slice counts are zero, and
    /// the oneof case is None with no held value.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MoveParams() {
    }

    /// <summary>
    /// Builds a copy field by field. The scalars are assigned directly, which is enough because
    /// ints are values and strings cannot change. The held oneof sub-message is copied by calling
    /// its Clone instead of assigning the same reference.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MoveParams(MoveParams other) : this() {
      type_ = other.type_;
      startSlice_ = other.startSlice_;
      requestedSlices_ = other.requestedSlices_;
      // Only the one case that is set gets copied. When the source case is None, no branch matches
      // and the copy stays at None. Assigning through the property sets paramsCase_ along with the
      // value.
      switch (other.ParamsCase) {
        case ParamsOneofCase.JumpParams:
          JumpParams = other.JumpParams.Clone();
          break;
        case ParamsOneofCase.RotateBodyParams:
          RotateBodyParams = other.RotateBodyParams.Clone();
          break;
        case ParamsOneofCase.StepParams:
          StepParams = other.StepParams.Clone();
          break;
        case ParamsOneofCase.ButtCircleParams:
          ButtCircleParams = other.ButtCircleParams.Clone();
          break;
        case ParamsOneofCase.TurnParams:
          TurnParams = other.TurnParams.Clone();
          break;
        case ParamsOneofCase.Pace2StepParams:
          Pace2StepParams = other.Pace2StepParams.Clone();
          break;
        case ParamsOneofCase.TwerkParams:
          TwerkParams = other.TwerkParams.Clone();
          break;
        case ParamsOneofCase.ChickenHeadParams:
          ChickenHeadParams = other.ChickenHeadParams.Clone();
          break;
        case ParamsOneofCase.ClapParams:
          ClapParams = other.ClapParams.Clone();
          break;
        case ParamsOneofCase.FrontUpParams:
          FrontUpParams = other.FrontUpParams.Clone();
          break;
        case ParamsOneofCase.SwayParams:
          SwayParams = other.SwayParams.Clone();
          break;
        case ParamsOneofCase.BodyHoldParams:
          BodyHoldParams = other.BodyHoldParams.Clone();
          break;
        case ParamsOneofCase.ArmMoveParams:
          ArmMoveParams = other.ArmMoveParams.Clone();
          break;
        case ParamsOneofCase.KneelLegMoveParams:
          KneelLegMoveParams = other.KneelLegMoveParams.Clone();
          break;
        case ParamsOneofCase.RunningManParams:
          RunningManParams = other.RunningManParams.Clone();
          break;
        case ParamsOneofCase.KneelCircleParams:
          KneelCircleParams = other.KneelCircleParams.Clone();
          break;
        case ParamsOneofCase.GripperParams:
          GripperParams = other.GripperParams.Clone();
          break;
        case ParamsOneofCase.HopParams:
          HopParams = other.HopParams.Clone();
          break;
        case ParamsOneofCase.RandomRotateParams:
          RandomRotateParams = other.RandomRotateParams.Clone();
          break;
        case ParamsOneofCase.CrawlParams:
          CrawlParams = other.CrawlParams.Clone();
          break;
        case ParamsOneofCase.SideParams:
          SideParams = other.SideParams.Clone();
          break;
      }

      // Unknown fields are copied as well, so a clone writes the same bytes as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Delegates to the copy constructor, so the rules about what is duplicated live in one place.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MoveParams Clone() {
      return new MoveParams(this);
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string and the setter keeps it non-null. That is why WriteTo,
    /// CalculateSize, GetHashCode and MergeFrom can read Type.Length without a null check.
    /// </summary>
    private string type_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Type {
      get { return type_; }
      set {
        // A null assignment throws instead of being stored. To clear the field, assign the empty
        // string, which is then left out of the wire output.
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "start_slice" field.</summary>
    public const int StartSliceFieldNumber = 2;
    /// <summary>
    /// Field 2, encoded as a varint. Zero is the default and is never written, so a reader cannot
    /// tell an explicit zero from an absent field. Negative values cost ten bytes on the wire,
    /// because int32 varints are sign-extended to 64 bits.
    /// </summary>
    private int startSlice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int StartSlice {
      get { return startSlice_; }
      set {
        startSlice_ = value;
      }
    }

    /// <summary>Field number for the "requested_slices" field.</summary>
    public const int RequestedSlicesFieldNumber = 3;
    /// <summary>
    /// Field 3, encoded like StartSlice, with the same rule that zero means absent. For example,
    /// RequestedSlices = 0 adds nothing to CalculateSize. RequestedSlices = 4 adds two bytes: one
    /// for tag 24 and one for the value.
    /// </summary>
    private int requestedSlices_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RequestedSlices {
      get { return requestedSlices_; }
      set {
        requestedSlices_ = value;
      }
    }

    /// <summary>Field number for the "jump_params" field.</summary>
    public const int JumpParamsFieldNumber = 11;
    /// <summary>
    /// Every oneof accessor below follows this pattern. The getter casts the shared params_ slot
    /// only when paramsCase_ names this field, and otherwise returns null. The setter overwrites
    /// the slot and the case together. Setting JumpParams therefore discards any other move
    /// sub-message that was held, and setting it to null resets the case to None. Field 11 uses tag
    /// 90, which is 11 shifted left three bits (88) plus wire type 2.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.JumpParams JumpParams {
      get { return paramsCase_ == ParamsOneofCase.JumpParams ? (global::Elraria.Api.Spot.JumpParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.JumpParams;
      }
    }

    /// <summary>Field number for the "rotate_body_params" field.</summary>
    public const int RotateBodyParamsFieldNumber = 12;
    /// <summary>
    /// Field 12, tag 12 * 8 + 2 = 98. A null result from this getter means either that nothing is
    /// held or that a different move is held; ParamsCase tells the two apart.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.RotateBodyParams RotateBodyParams {
      get { return paramsCase_ == ParamsOneofCase.RotateBodyParams ? (global::Elraria.Api.Spot.RotateBodyParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.RotateBodyParams;
      }
    }

    /// <summary>Field number for the "step_params" field.</summary>
    public const int StepParamsFieldNumber = 13;
    /// <summary>
    /// Field 13, tag 106. Suppose RotateBodyParams was set and then a StepParams is assigned here.
    /// The case becomes StepParams and RotateBodyParams reads back as null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.StepParams StepParams {
      get { return paramsCase_ == ParamsOneofCase.StepParams ? (global::Elraria.Api.Spot.StepParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.StepParams;
      }
    }

    /// <summary>Field number for the "butt_circle_params" field.</summary>
    public const int ButtCircleParamsFieldNumber = 14;
    /// <summary>
    /// Field 14, tag 114. The getter casts only after the case check, so a params_ slot holding
    /// another type never reaches the cast.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.ButtCircleParams ButtCircleParams {
      get { return paramsCase_ == ParamsOneofCase.ButtCircleParams ? (global::Elraria.Api.Spot.ButtCircleParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.ButtCircleParams;
      }
    }

    /// <summary>Field number for the "turn_params" field.</summary>
    public const int TurnParamsFieldNumber = 15;
    /// <summary>
    /// Field 15, tag 122. This is the highest field number here whose tag fits in one varint byte,
    /// because 15 * 8 + 2 = 122 is below 128.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.TurnParams TurnParams {
      get { return paramsCase_ == ParamsOneofCase.TurnParams ? (global::Elraria.Api.Spot.TurnParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.TurnParams;
      }
    }

    /// <summary>Field number for the "pace2_step_params" field.</summary>
    public const int Pace2StepParamsFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first field whose tag needs two bytes. Its tag is 16 * 8 + 2 = 130, which
    /// WriteTo writes as 130, 1 and CalculateSize counts as 2.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.Pace2StepParams Pace2StepParams {
      get { return paramsCase_ == ParamsOneofCase.Pace2StepParams ? (global::Elraria.Api.Spot.Pace2StepParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.Pace2StepParams;
      }
    }

    /// <summary>Field number for the "twerk_params" field.</summary>
    public const int TwerkParamsFieldNumber = 17;
    /// <summary>
    /// Field 17, tag 138. Like every tag from 128 to 255, it is written as the value itself
    /// followed by 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.TwerkParams TwerkParams {
      get { return paramsCase_ == ParamsOneofCase.TwerkParams ? (global::Elraria.Api.Spot.TwerkParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.TwerkParams;
      }
    }

    /// <summary>Field number for the "chicken_head_params" field.</summary>
    public const int ChickenHeadParamsFieldNumber = 18;
    /// <summary>
    /// Field 18, tag 146, written as 146, 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.ChickenHeadParams ChickenHeadParams {
      get { return paramsCase_ == ParamsOneofCase.ChickenHeadParams ? (global::Elraria.Api.Spot.ChickenHeadParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.ChickenHeadParams;
      }
    }

    /// <summary>Field number for the "clap_params" field.</summary>
    public const int ClapParamsFieldNumber = 19;
    /// <summary>
    /// Field 19, tag 154, written as 154, 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.ClapParams ClapParams {
      get { return paramsCase_ == ParamsOneofCase.ClapParams ? (global::Elraria.Api.Spot.ClapParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.ClapParams;
      }
    }

    /// <summary>Field number for the "front_up_params" field.</summary>
    public const int FrontUpParamsFieldNumber = 20;
    /// <summary>
    /// Field 20, tag 162, written as 162, 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.FrontUpParams FrontUpParams {
      get { return paramsCase_ == ParamsOneofCase.FrontUpParams ? (global::Elraria.Api.Spot.FrontUpParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.FrontUpParams;
      }
    }

    /// <summary>Field number for the "sway_params" field.</summary>
    public const int SwayParamsFieldNumber = 21;
    /// <summary>
    /// Field 21, tag 170, written as 170, 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.SwayParams SwayParams {
      get { return paramsCase_ == ParamsOneofCase.SwayParams ? (global::Elraria.Api.Spot.SwayParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.SwayParams;
      }
    }

    /// <summary>Field number for the "body_hold_params" field.</summary>
    public const int BodyHoldParamsFieldNumber = 22;
    /// <summary>
    /// Field 22, tag 178, written as 178, 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.BodyHoldParams BodyHoldParams {
      get { return paramsCase_ == ParamsOneofCase.BodyHoldParams ? (global::Elraria.Api.Spot.BodyHoldParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.BodyHoldParams;
      }
    }

    /// <summary>Field number for the "arm_move_params" field.</summary>
    public const int ArmMoveParamsFieldNumber = 23;
    /// <summary>
    /// Field 23, tag 186, written as 186, 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.ArmMoveParams ArmMoveParams {
      get { return paramsCase_ == ParamsOneofCase.ArmMoveParams ? (global::Elraria.Api.Spot.ArmMoveParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.ArmMoveParams;
      }
    }

    /// <summary>Field number for the "kneel_leg_move_params" field.</summary>
    public const int KneelLegMoveParamsFieldNumber = 24;
    /// <summary>
    /// Field 24, tag 194, written as 194, 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.KneelLegMoveParams KneelLegMoveParams {
      get { return paramsCase_ == ParamsOneofCase.KneelLegMoveParams ? (global::Elraria.Api.Spot.KneelLegMoveParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.KneelLegMoveParams;
      }
    }

    /// <summary>Field number for the "running_man_params" field.</summary>
    public const int RunningManParamsFieldNumber = 25;
    /// <summary>
    /// Field 25, tag 202, written as 202, 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.RunningManParams RunningManParams {
      get { return paramsCase_ == ParamsOneofCase.RunningManParams ? (global::Elraria.Api.Spot.RunningManParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.RunningManParams;
      }
    }

    /// <summary>Field number for the "kneel_circle_params" field.</summary>
    public const int KneelCircleParamsFieldNumber = 26;
    /// <summary>
    /// Field 26, tag 210, written as 210, 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.KneelCircleParams KneelCircleParams {
      get { return paramsCase_ == ParamsOneofCase.KneelCircleParams ? (global::Elraria.Api.Spot.KneelCircleParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.KneelCircleParams;
      }
    }

    /// <summary>Field number for the "gripper_params" field.</summary>
    public const int GripperParamsFieldNumber = 27;
    /// <summary>
    /// Field 27, tag 218, written as 218, 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.GripperParams GripperParams {
      get { return paramsCase_ == ParamsOneofCase.GripperParams ? (global::Elraria.Api.Spot.GripperParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.GripperParams;
      }
    }

    /// <summary>Field number for the "hop_params" field.</summary>
    public const int HopParamsFieldNumber = 28;
    /// <summary>
    /// Field 28, tag 226, written as 226, 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.HopParams HopParams {
      get { return paramsCase_ == ParamsOneofCase.HopParams ? (global::Elraria.Api.Spot.HopParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.HopParams;
      }
    }

    /// <summary>Field number for the "random_rotate_params" field.</summary>
    public const int RandomRotateParamsFieldNumber = 29;
    /// <summary>
    /// Field 29, tag 234, written as 234, 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.RandomRotateParams RandomRotateParams {
      get { return paramsCase_ == ParamsOneofCase.RandomRotateParams ? (global::Elraria.Api.Spot.RandomRotateParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.RandomRotateParams;
      }
    }

    /// <summary>Field number for the "crawl_params" field.</summary>
    public const int CrawlParamsFieldNumber = 30;
    /// <summary>
    /// Field 30, tag 242, written as 242, 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.CrawlParams CrawlParams {
      get { return paramsCase_ == ParamsOneofCase.CrawlParams ? (global::Elraria.Api.Spot.CrawlParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.CrawlParams;
      }
    }

    /// <summary>Field number for the "side_params" field.</summary>
    public const int SideParamsFieldNumber = 31;
    /// <summary>
    /// Field 31, tag 250, the highest oneof field here. The low seven bits of 250 with the
    /// continuation bit set give 250 again, and the remaining bits give 1, so it is written as 250,
    /// 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Spot.SideParams SideParams {
      get { return paramsCase_ == ParamsOneofCase.SideParams ? (global::Elraria.Api.Spot.SideParams) params_ : null; }
      set {
        params_ = value;
        paramsCase_ = value == null ? ParamsOneofCase.None : ParamsOneofCase.SideParams;
      }
    }

    /// <summary>
    /// The single storage slot shared by all twenty-one oneof fields. When set through the
    /// accessors, its runtime type matches paramsCase_; it is null when the case is None.
    /// </summary>
    private object params_;
    /// <summary>Enum of possible cases for the "params" oneof.</summary>
    public enum ParamsOneofCase {
      None = 0,
      JumpParams = 11,
      RotateBodyParams = 12,
      StepParams = 13,
      ButtCircleParams = 14,
      TurnParams = 15,
      Pace2StepParams = 16,
      TwerkParams = 17,
      ChickenHeadParams = 18,
      ClapParams = 19,
      FrontUpParams = 20,
      SwayParams = 21,
      BodyHoldParams = 22,
      ArmMoveParams = 23,
      KneelLegMoveParams = 24,
      RunningManParams = 25,
      KneelCircleParams = 26,
      GripperParams = 27,
      HopParams = 28,
      RandomRotateParams = 29,
      CrawlParams = 30,
      SideParams = 31,
    }
    /// <summary>
    /// Starts at None. Only the accessors' setters and ClearParams write it, and each of them
    /// updates params_ in the same step.
    /// </summary>
    private ParamsOneofCase paramsCase_ = ParamsOneofCase.None;
    /// <summary>
    /// Read this before an accessor to learn which move, if any, is held. There is no public
    /// setter, so the case changes only when an accessor is assigned or ClearParams is called.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ParamsOneofCase ParamsCase {
      get { return paramsCase_; }
    }

    /// <summary>
    /// Resets both halves of the oneof together. Afterward every accessor returns null and WriteTo
    /// emits none of fields 11 to 31.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearParams() {
      paramsCase_ = ParamsOneofCase.None;
      params_ = null;
    }

    /// <summary>
    /// Any argument that is not a MoveParams, including null, becomes null through the as cast and
    /// so compares unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as MoveParams);
    }

    /// <summary>
    /// Compares by value in this order: Type with string equality, the two counts as integers, each
    /// oneof accessor, and finally the unknown fields. Because an accessor yields null unless its
    /// case is held, two messages holding different cases fail at the first accessor where one side
    /// is non-null. Two messages with case None pass every accessor check.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MoveParams other) {
      // Null is never equal. The reference check after it returns true at once when an instance is
      // compared with itself.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Type != other.Type) return false;
      if (StartSlice != other.StartSlice) return false;
      if (RequestedSlices != other.RequestedSlices) return false;
      // object.Equals treats two nulls as equal and a single null as unequal. Otherwise it defers
      // to the held sub-message's own Equals.
      if (!object.Equals(JumpParams, other.JumpParams)) return false;
      if (!object.Equals(RotateBodyParams, other.RotateBodyParams)) return false;
      if (!object.Equals(StepParams, other.StepParams)) return false;
      if (!object.Equals(ButtCircleParams, other.ButtCircleParams)) return false;
      if (!object.Equals(TurnParams, other.TurnParams)) return false;
      if (!object.Equals(Pace2StepParams, other.Pace2StepParams)) return false;
      if (!object.Equals(TwerkParams, other.TwerkParams)) return false;
      if (!object.Equals(ChickenHeadParams, other.ChickenHeadParams)) return false;
      if (!object.Equals(ClapParams, other.ClapParams)) return false;
      if (!object.Equals(FrontUpParams, other.FrontUpParams)) return false;
      if (!object.Equals(SwayParams, other.SwayParams)) return false;
      if (!object.Equals(BodyHoldParams, other.BodyHoldParams)) return false;
      if (!object.Equals(ArmMoveParams, other.ArmMoveParams)) return false;
      if (!object.Equals(KneelLegMoveParams, other.KneelLegMoveParams)) return false;
      if (!object.Equals(RunningManParams, other.RunningManParams)) return false;
      if (!object.Equals(KneelCircleParams, other.KneelCircleParams)) return false;
      if (!object.Equals(GripperParams, other.GripperParams)) return false;
      if (!object.Equals(HopParams, other.HopParams)) return false;
      if (!object.Equals(RandomRotateParams, other.RandomRotateParams)) return false;
      if (!object.Equals(CrawlParams, other.CrawlParams)) return false;
      if (!object.Equals(SideParams, other.SideParams)) return false;
      if (ParamsCase != other.ParamsCase) return false;
      // Unknown fields are compared last. Two messages that match in every known field still
      // differ if only one of them kept unrecognized data.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts from 1 and XORs in each field only when it differs from its default, which matches
    /// Equals so that equal messages hash alike. For example, a message with only StartSlice = 5
    /// gives 1 ^ 5 = 4, because Int32.GetHashCode returns the value itself. The case None then adds
    /// 0 and the null unknown-field set is skipped.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (StartSlice != 0) hash ^= StartSlice.GetHashCode();
      if (RequestedSlices != 0) hash ^= RequestedSlices.GetHashCode();
      // At most one of these oneof lines applies: the one matching the held case. The accessor it
      // calls is non-null there, because the setter turns a null assignment into case None.
      if (paramsCase_ == ParamsOneofCase.JumpParams) hash ^= JumpParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.RotateBodyParams) hash ^= RotateBodyParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.StepParams) hash ^= StepParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.ButtCircleParams) hash ^= ButtCircleParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.TurnParams) hash ^= TurnParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.Pace2StepParams) hash ^= Pace2StepParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.TwerkParams) hash ^= TwerkParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.ChickenHeadParams) hash ^= ChickenHeadParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.ClapParams) hash ^= ClapParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.FrontUpParams) hash ^= FrontUpParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.SwayParams) hash ^= SwayParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.BodyHoldParams) hash ^= BodyHoldParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.ArmMoveParams) hash ^= ArmMoveParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.KneelLegMoveParams) hash ^= KneelLegMoveParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.RunningManParams) hash ^= RunningManParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.KneelCircleParams) hash ^= KneelCircleParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.GripperParams) hash ^= GripperParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.HopParams) hash ^= HopParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.RandomRotateParams) hash ^= RandomRotateParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.CrawlParams) hash ^= CrawlParams.GetHashCode();
      if (paramsCase_ == ParamsOneofCase.SideParams) hash ^= SideParams.GetHashCode();
      // The case number is mixed in too, so two messages whose held sub-messages hash alike still
      // differ when they hold different moves.
      hash ^= (int) paramsCase_;
      // Skipped while null, so a message with no unrecognized data hashes only its known fields.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Renders the message as JSON text through the library's diagnostic formatter. The
    /// DebuggerDisplay attribute on the class calls this, so debugger views show the same text.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Emits fields in ascending field-number order, each as its tag followed by its payload.
    /// Scalars at their default and oneof fields that are not held are left out. The bytes written
    /// must total exactly what CalculateSize returns. For example, Type = "ab" with all else
    /// default writes 10, 2, 'a', 'b': the tag, the length, then the two UTF-8 bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Type.Length != 0) {
        // Tag 10 is field 1 shifted left three bits, plus wire type 2 for length-delimited data.
        output.WriteRawTag(10);
        output.WriteString(Type);
      }
      if (StartSlice != 0) {
        // Tag 16 is field 2 with wire type 0, a varint.
        output.WriteRawTag(16);
        output.WriteInt32(StartSlice);
      }
      if (RequestedSlices != 0) {
        // Tag 24 is field 3, also with wire type 0.
        output.WriteRawTag(24);
        output.WriteInt32(RequestedSlices);
      }
      // Sub-messages are written with a length prefix. Only the branch matching paramsCase_ runs,
      // so at most one of fields 11 to 31 appears in the output.
      if (paramsCase_ == ParamsOneofCase.JumpParams) {
        output.WriteRawTag(90);
        output.WriteMessage(JumpParams);
      }
      if (paramsCase_ == ParamsOneofCase.RotateBodyParams) {
        output.WriteRawTag(98);
        output.WriteMessage(RotateBodyParams);
      }
      if (paramsCase_ == ParamsOneofCase.StepParams) {
        output.WriteRawTag(106);
        output.WriteMessage(StepParams);
      }
      if (paramsCase_ == ParamsOneofCase.ButtCircleParams) {
        output.WriteRawTag(114);
        output.WriteMessage(ButtCircleParams);
      }
      if (paramsCase_ == ParamsOneofCase.TurnParams) {
        output.WriteRawTag(122);
        output.WriteMessage(TurnParams);
      }
      if (paramsCase_ == ParamsOneofCase.Pace2StepParams) {
        // From field 16 on, the tag exceeds 127 and takes two varint bytes. The value 130 is sent
        // as 130 (its low seven bits plus the continuation bit) followed by 1 (its remaining high
        // bits).
        output.WriteRawTag(130, 1);
        output.WriteMessage(Pace2StepParams);
      }
      if (paramsCase_ == ParamsOneofCase.TwerkParams) {
        output.WriteRawTag(138, 1);
        output.WriteMessage(TwerkParams);
      }
      if (paramsCase_ == ParamsOneofCase.ChickenHeadParams) {
        output.WriteRawTag(146, 1);
        output.WriteMessage(ChickenHeadParams);
      }
      if (paramsCase_ == ParamsOneofCase.ClapParams) {
        output.WriteRawTag(154, 1);
        output.WriteMessage(ClapParams);
      }
      if (paramsCase_ == ParamsOneofCase.FrontUpParams) {
        output.WriteRawTag(162, 1);
        output.WriteMessage(FrontUpParams);
      }
      if (paramsCase_ == ParamsOneofCase.SwayParams) {
        output.WriteRawTag(170, 1);
        output.WriteMessage(SwayParams);
      }
      if (paramsCase_ == ParamsOneofCase.BodyHoldParams) {
        output.WriteRawTag(178, 1);
        output.WriteMessage(BodyHoldParams);
      }
      if (paramsCase_ == ParamsOneofCase.ArmMoveParams) {
        output.WriteRawTag(186, 1);
        output.WriteMessage(ArmMoveParams);
      }
      if (paramsCase_ == ParamsOneofCase.KneelLegMoveParams) {
        output.WriteRawTag(194, 1);
        output.WriteMessage(KneelLegMoveParams);
      }
      if (paramsCase_ == ParamsOneofCase.RunningManParams) {
        output.WriteRawTag(202, 1);
        output.WriteMessage(RunningManParams);
      }
      if (paramsCase_ == ParamsOneofCase.KneelCircleParams) {
        output.WriteRawTag(210, 1);
        output.WriteMessage(KneelCircleParams);
      }
      if (paramsCase_ == ParamsOneofCase.GripperParams) {
        output.WriteRawTag(218, 1);
        output.WriteMessage(GripperParams);
      }
      if (paramsCase_ == ParamsOneofCase.HopParams) {
        output.WriteRawTag(226, 1);
        output.WriteMessage(HopParams);
      }
      if (paramsCase_ == ParamsOneofCase.RandomRotateParams) {
        output.WriteRawTag(234, 1);
        output.WriteMessage(RandomRotateParams);
      }
      if (paramsCase_ == ParamsOneofCase.CrawlParams) {
        output.WriteRawTag(242, 1);
        output.WriteMessage(CrawlParams);
      }
      if (paramsCase_ == ParamsOneofCase.SideParams) {
        output.WriteRawTag(250, 1);
        output.WriteMessage(SideParams);
      }
      // Unknown fields are written after all known ones, so bytes this type does not recognize
      // survive a parse and rewrite.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Mirrors WriteTo branch for branch, summing each tag's byte count and the payload size. It
    /// must change together with WriteTo, or length prefixes computed from it will disagree with
    /// the bytes written. For Type = "ab", the result is 1 + ComputeStringSize("ab") = 1 + 3 = 4,
    /// the same four bytes WriteTo emits.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Uses the same default test as WriteTo, so an empty Type adds nothing.
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (StartSlice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StartSlice);
      }
      if (RequestedSlices != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RequestedSlices);
      }
      if (paramsCase_ == ParamsOneofCase.JumpParams) {
        // ComputeMessageSize counts the sub-message's length prefix along with its body. The
        // leading 1 is the one-byte tag, here 90.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(JumpParams);
      }
      if (paramsCase_ == ParamsOneofCase.RotateBodyParams) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RotateBodyParams);
      }
      if (paramsCase_ == ParamsOneofCase.StepParams) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(StepParams);
      }
      if (paramsCase_ == ParamsOneofCase.ButtCircleParams) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ButtCircleParams);
      }
      if (paramsCase_ == ParamsOneofCase.TurnParams) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TurnParams);
      }
      if (paramsCase_ == ParamsOneofCase.Pace2StepParams) {
        // Fields 16 to 31 count two tag bytes, matching the two-byte tags that WriteTo writes for
        // them.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Pace2StepParams);
      }
      if (paramsCase_ == ParamsOneofCase.TwerkParams) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TwerkParams);
      }
      if (paramsCase_ == ParamsOneofCase.ChickenHeadParams) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ChickenHeadParams);
      }
      if (paramsCase_ == ParamsOneofCase.ClapParams) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ClapParams);
      }
      if (paramsCase_ == ParamsOneofCase.FrontUpParams) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(FrontUpParams);
      }
      if (paramsCase_ == ParamsOneofCase.SwayParams) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SwayParams);
      }
      if (paramsCase_ == ParamsOneofCase.BodyHoldParams) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(BodyHoldParams);
      }
      if (paramsCase_ == ParamsOneofCase.ArmMoveParams) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ArmMoveParams);
      }
      if (paramsCase_ == ParamsOneofCase.KneelLegMoveParams) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(KneelLegMoveParams);
      }
      if (paramsCase_ == ParamsOneofCase.RunningManParams) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(RunningManParams);
      }
      if (paramsCase_ == ParamsOneofCase.KneelCircleParams) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(KneelCircleParams);
      }
      if (paramsCase_ == ParamsOneofCase.GripperParams) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GripperParams);
      }
      if (paramsCase_ == ParamsOneofCase.HopParams) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(HopParams);
      }
      if (paramsCase_ == ParamsOneofCase.RandomRotateParams) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(RandomRotateParams);
      }
      if (paramsCase_ == ParamsOneofCase.CrawlParams) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CrawlParams);
      }
      if (paramsCase_ == ParamsOneofCase.SideParams) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SideParams);
      }
      // Adds the unknown fields' own size, since WriteTo appends them after the known fields.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Overlays another message onto this one, and ignores a null argument. A scalar is copied only
    /// when it is non-default in the source, so a merge never resets Type to empty or a count to
    /// zero. The oneof is merged deeply when both messages hold the same case, and replaced when
    /// they hold different cases.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MoveParams other) {
      if (other == null) {
        return;
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.StartSlice != 0) {
        StartSlice = other.StartSlice;
      }
      if (other.RequestedSlices != 0) {
        RequestedSlices = other.RequestedSlices;
      }
      // If this message already holds the same case, the accessor returns the existing sub-message
      // and the source is merged into it. Otherwise the accessor returns null, so a new
      // sub-message is assigned, which drops any old case, and the source is merged into that.
      // When the source case is None, the oneof here is left unchanged.
      switch (other.ParamsCase) {
        case ParamsOneofCase.JumpParams:
          if (JumpParams == null) {
            JumpParams = new global::Elraria.Api.Spot.JumpParams();
          }
          // other.JumpParams is non-null here, because the source's case matched this branch.
          JumpParams.MergeFrom(other.JumpParams);
          break;
        case ParamsOneofCase.RotateBodyParams:
          if (RotateBodyParams == null) {
            RotateBodyParams = new global::Elraria.Api.Spot.RotateBodyParams();
          }
          RotateBodyParams.MergeFrom(other.RotateBodyParams);
          break;
        case ParamsOneofCase.StepParams:
          if (StepParams == null) {
            StepParams = new global::Elraria.Api.Spot.StepParams();
          }
          StepParams.MergeFrom(other.StepParams);
          break;
        case ParamsOneofCase.ButtCircleParams:
          if (ButtCircleParams == null) {
            ButtCircleParams = new global::Elraria.Api.Spot.ButtCircleParams();
          }
          ButtCircleParams.MergeFrom(other.ButtCircleParams);
          break;
        case ParamsOneofCase.TurnParams:
          if (TurnParams == null) {
            TurnParams = new global::Elraria.Api.Spot.TurnParams();
          }
          TurnParams.MergeFrom(other.TurnParams);
          break;
        case ParamsOneofCase.Pace2StepParams:
          if (Pace2StepParams == null) {
            Pace2StepParams = new global::Elraria.Api.Spot.Pace2StepParams();
          }
          Pace2StepParams.MergeFrom(other.Pace2StepParams);
          break;
        case ParamsOneofCase.TwerkParams:
          if (TwerkParams == null) {
            TwerkParams = new global::Elraria.Api.Spot.TwerkParams();
          }
          TwerkParams.MergeFrom(other.TwerkParams);
          break;
        case ParamsOneofCase.ChickenHeadParams:
          if (ChickenHeadParams == null) {
            ChickenHeadParams = new global::Elraria.Api.Spot.ChickenHeadParams();
          }
          ChickenHeadParams.MergeFrom(other.ChickenHeadParams);
          break;
        case ParamsOneofCase.ClapParams:
          if (ClapParams == null) {
            ClapParams = new global::Elraria.Api.Spot.ClapParams();
          }
          ClapParams.MergeFrom(other.ClapParams);
          break;
        case ParamsOneofCase.FrontUpParams:
          if (FrontUpParams == null) {
            FrontUpParams = new global::Elraria.Api.Spot.FrontUpParams();
          }
          FrontUpParams.MergeFrom(other.FrontUpParams);
          break;
        case ParamsOneofCase.SwayParams:
          if (SwayParams == null) {
            SwayParams = new global::Elraria.Api.Spot.SwayParams();
          }
          SwayParams.MergeFrom(other.SwayParams);
          break;
        case ParamsOneofCase.BodyHoldParams:
          if (BodyHoldParams == null) {
            BodyHoldParams = new global::Elraria.Api.Spot.BodyHoldParams();
          }
          BodyHoldParams.MergeFrom(other.BodyHoldParams);
          break;
        case ParamsOneofCase.ArmMoveParams:
          if (ArmMoveParams == null) {
            ArmMoveParams = new global::Elraria.Api.Spot.ArmMoveParams();
          }
          ArmMoveParams.MergeFrom(other.ArmMoveParams);
          break;
        case ParamsOneofCase.KneelLegMoveParams:
          if (KneelLegMoveParams == null) {
            KneelLegMoveParams = new global::Elraria.Api.Spot.KneelLegMoveParams();
          }
          KneelLegMoveParams.MergeFrom(other.KneelLegMoveParams);
          break;
        case ParamsOneofCase.RunningManParams:
          if (RunningManParams == null) {
            RunningManParams = new global::Elraria.Api.Spot.RunningManParams();
          }
          RunningManParams.MergeFrom(other.RunningManParams);
          break;
        case ParamsOneofCase.KneelCircleParams:
          if (KneelCircleParams == null) {
            KneelCircleParams = new global::Elraria.Api.Spot.KneelCircleParams();
          }
          KneelCircleParams.MergeFrom(other.KneelCircleParams);
          break;
        case ParamsOneofCase.GripperParams:
          if (GripperParams == null) {
            GripperParams = new global::Elraria.Api.Spot.GripperParams();
          }
          GripperParams.MergeFrom(other.GripperParams);
          break;
        case ParamsOneofCase.HopParams:
          if (HopParams == null) {
            HopParams = new global::Elraria.Api.Spot.HopParams();
          }
          HopParams.MergeFrom(other.HopParams);
          break;
        case ParamsOneofCase.RandomRotateParams:
          if (RandomRotateParams == null) {
            RandomRotateParams = new global::Elraria.Api.Spot.RandomRotateParams();
          }
          RandomRotateParams.MergeFrom(other.RandomRotateParams);
          break;
        case ParamsOneofCase.CrawlParams:
          if (CrawlParams == null) {
            CrawlParams = new global::Elraria.Api.Spot.CrawlParams();
          }
          CrawlParams.MergeFrom(other.CrawlParams);
          break;
        case ParamsOneofCase.SideParams:
          if (SideParams == null) {
            SideParams = new global::Elraria.Api.Spot.SideParams();
          }
          SideParams.MergeFrom(other.SideParams);
          break;
      }

      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Decodes fields from the stream into this instance until ReadTag returns 0 at the end of
    /// input. Fields may arrive in any order and may repeat; for a scalar, the later value wins.
    /// Any tag not listed below falls to the default branch and is stored as an unknown field
    /// rather than rejected. This includes a known field number sent with a different wire type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Each case label is a full tag, the field number times eight plus the wire type, as
          // written by WriteTo. Here 10 is field 1 as a length-delimited string.
          case 10: {
            Type = input.ReadString();
            break;
          }
          case 16: {
            // Read as a varint. A later occurrence of tag 16 in the same stream overwrites this
            // value.
            StartSlice = input.ReadInt32();
            break;
          }
          case 24: {
            RequestedSlices = input.ReadInt32();
            break;
          }
          case 90: {
            // Parses into a new sub-message. If JumpParams is already the held case, its current
            // contents are merged in first, so a field that appears twice on the wire is combined
            // rather than replaced.
            global::Elraria.Api.Spot.JumpParams subBuilder = new global::Elraria.Api.Spot.JumpParams();
            if (paramsCase_ == ParamsOneofCase.JumpParams) {
              subBuilder.MergeFrom(JumpParams);
            }
            // ReadMessage reads the length prefix and limits parsing of subBuilder to that many
            // bytes.
            input.ReadMessage(subBuilder);
            // Assigning through the property sets the case and replaces any other move read
            // earlier in the stream. The last oneof field on the wire decides which move is held.
            JumpParams = subBuilder;
            break;
          }
          case 98: {
            global::Elraria.Api.Spot.RotateBodyParams subBuilder = new global::Elraria.Api.Spot.RotateBodyParams();
            if (paramsCase_ == ParamsOneofCase.RotateBodyParams) {
              subBuilder.MergeFrom(RotateBodyParams);
            }
            input.ReadMessage(subBuilder);
            RotateBodyParams = subBuilder;
            break;
          }
          case 106: {
            global::Elraria.Api.Spot.StepParams subBuilder = new global::Elraria.Api.Spot.StepParams();
            if (paramsCase_ == ParamsOneofCase.StepParams) {
              subBuilder.MergeFrom(StepParams);
            }
            input.ReadMessage(subBuilder);
            StepParams = subBuilder;
            break;
          }
          case 114: {
            global::Elraria.Api.Spot.ButtCircleParams subBuilder = new global::Elraria.Api.Spot.ButtCircleParams();
            if (paramsCase_ == ParamsOneofCase.ButtCircleParams) {
              subBuilder.MergeFrom(ButtCircleParams);
            }
            input.ReadMessage(subBuilder);
            ButtCircleParams = subBuilder;
            break;
          }
          case 122: {
            global::Elraria.Api.Spot.TurnParams subBuilder = new global::Elraria.Api.Spot.TurnParams();
            if (paramsCase_ == ParamsOneofCase.TurnParams) {
              subBuilder.MergeFrom(TurnParams);
            }
            input.ReadMessage(subBuilder);
            TurnParams = subBuilder;
            break;
          }
          // ReadTag has already decoded the two bytes 130, 1 from WriteTo back into the single tag
          // value 130, so one case label covers it.
          case 130: {
            global::Elraria.Api.Spot.Pace2StepParams subBuilder = new global::Elraria.Api.Spot.Pace2StepParams();
            if (paramsCase_ == ParamsOneofCase.Pace2StepParams) {
              subBuilder.MergeFrom(Pace2StepParams);
            }
            input.ReadMessage(subBuilder);
            Pace2StepParams = subBuilder;
            break;
          }
          case 138: {
            global::Elraria.Api.Spot.TwerkParams subBuilder = new global::Elraria.Api.Spot.TwerkParams();
            if (paramsCase_ == ParamsOneofCase.TwerkParams) {
              subBuilder.MergeFrom(TwerkParams);
            }
            input.ReadMessage(subBuilder);
            TwerkParams = subBuilder;
            break;
          }
          case 146: {
            global::Elraria.Api.Spot.ChickenHeadParams subBuilder = new global::Elraria.Api.Spot.ChickenHeadParams();
            if (paramsCase_ == ParamsOneofCase.ChickenHeadParams) {
              subBuilder.MergeFrom(ChickenHeadParams);
            }
            input.ReadMessage(subBuilder);
            ChickenHeadParams = subBuilder;
            break;
          }
          case 154: {
            global::Elraria.Api.Spot.ClapParams subBuilder = new global::Elraria.Api.Spot.ClapParams();
            if (paramsCase_ == ParamsOneofCase.ClapParams) {
              subBuilder.MergeFrom(ClapParams);
            }
            input.ReadMessage(subBuilder);
            ClapParams = subBuilder;
            break;
          }
          case 162: {
            global::Elraria.Api.Spot.FrontUpParams subBuilder = new global::Elraria.Api.Spot.FrontUpParams();
            if (paramsCase_ == ParamsOneofCase.FrontUpParams) {
              subBuilder.MergeFrom(FrontUpParams);
            }
            input.ReadMessage(subBuilder);
            FrontUpParams = subBuilder;
            break;
          }
          case 170: {
            global::Elraria.Api.Spot.SwayParams subBuilder = new global::Elraria.Api.Spot.SwayParams();
            if (paramsCase_ == ParamsOneofCase.SwayParams) {
              subBuilder.MergeFrom(SwayParams);
            }
            input.ReadMessage(subBuilder);
            SwayParams = subBuilder;
            break;
          }
          case 178: {
            global::Elraria.Api.Spot.BodyHoldParams subBuilder = new global::Elraria.Api.Spot.BodyHoldParams();
            if (paramsCase_ == ParamsOneofCase.BodyHoldParams) {
              subBuilder.MergeFrom(BodyHoldParams);
            }
            input.ReadMessage(subBuilder);
            BodyHoldParams = subBuilder;
            break;
          }
          case 186: {
            global::Elraria.Api.Spot.ArmMoveParams subBuilder = new global::Elraria.Api.Spot.ArmMoveParams();
            if (paramsCase_ == ParamsOneofCase.ArmMoveParams) {
              subBuilder.MergeFrom(ArmMoveParams);
            }
            input.ReadMessage(subBuilder);
            ArmMoveParams = subBuilder;
            break;
          }
          case 194: {
            global::Elraria.Api.Spot.KneelLegMoveParams subBuilder = new global::Elraria.Api.Spot.KneelLegMoveParams();
            if (paramsCase_ == ParamsOneofCase.KneelLegMoveParams) {
              subBuilder.MergeFrom(KneelLegMoveParams);
            }
            input.ReadMessage(subBuilder);
            KneelLegMoveParams = subBuilder;
            break;
          }
          case 202: {
            global::Elraria.Api.Spot.RunningManParams subBuilder = new global::Elraria.Api.Spot.RunningManParams();
            if (paramsCase_ == ParamsOneofCase.RunningManParams) {
              subBuilder.MergeFrom(RunningManParams);
            }
            input.ReadMessage(subBuilder);
            RunningManParams = subBuilder;
            break;
          }
          case 210: {
            global::Elraria.Api.Spot.KneelCircleParams subBuilder = new global::Elraria.Api.Spot.KneelCircleParams();
            if (paramsCase_ == ParamsOneofCase.KneelCircleParams) {
              subBuilder.MergeFrom(KneelCircleParams);
            }
            input.ReadMessage(subBuilder);
            KneelCircleParams = subBuilder;
            break;
          }
          case 218: {
            global::Elraria.Api.Spot.GripperParams subBuilder = new global::Elraria.Api.Spot.GripperParams();
            if (paramsCase_ == ParamsOneofCase.GripperParams) {
              subBuilder.MergeFrom(GripperParams);
            }
            input.ReadMessage(subBuilder);
            GripperParams = subBuilder;
            break;
          }
          case 226: {
            global::Elraria.Api.Spot.HopParams subBuilder = new global::Elraria.Api.Spot.HopParams();
            if (paramsCase_ == ParamsOneofCase.HopParams) {
              subBuilder.MergeFrom(HopParams);
            }
            input.ReadMessage(subBuilder);
            HopParams = subBuilder;
            break;
          }
          case 234: {
            global::Elraria.Api.Spot.RandomRotateParams subBuilder = new global::Elraria.Api.Spot.RandomRotateParams();
            if (paramsCase_ == ParamsOneofCase.RandomRotateParams) {
              subBuilder.MergeFrom(RandomRotateParams);
            }
            input.ReadMessage(subBuilder);
            RandomRotateParams = subBuilder;
            break;
          }
          case 242: {
            global::Elraria.Api.Spot.CrawlParams subBuilder = new global::Elraria.Api.Spot.CrawlParams();
            if (paramsCase_ == ParamsOneofCase.CrawlParams) {
              subBuilder.MergeFrom(CrawlParams);
            }
            input.ReadMessage(subBuilder);
            CrawlParams = subBuilder;
            break;
          }
          // Tag 250 (field 31) is the highest tag listed. A larger tag, such as 258 for field 32,
          // reaches the default branch like any other tag not listed.
          case 250: {
            global::Elraria.Api.Spot.SideParams subBuilder = new global::Elraria.Api.Spot.SideParams();
            if (paramsCase_ == ParamsOneofCase.SideParams) {
              subBuilder.MergeFrom(SideParams);
            }
            input.ReadMessage(subBuilder);
            SideParams = subBuilder;
            break;
          }
        }
      }
    }
  }
  #endregion

}

#endregion Designer generated code
