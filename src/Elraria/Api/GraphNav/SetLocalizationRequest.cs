/*
 * Holds a localization request (a request header, an initial localization guess, a body pose,
 * distance and yaw limits and fiducial options) and converts it to and from the Protocol Buffers
 * binary wire format. WriteTo emits each field only when it differs from its default,
 * CalculateSize applies the same checks to predict the byte count, and the two MergeFrom overloads
 * read back either another instance or a coded stream. Tags the stream reader does not recognise
 * are kept in _unknownFields and written out again. Equals, GetHashCode, the copy constructor and
 * both merges each list every field, so a new field must be added to all of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.GraphNav {
  #region Messages
  /// <summary>
  /// Provide a new localization. Use this when we don't know where the robot is or we want to update our estimate of where we are.
  /// </summary>
  public sealed class SetLocalizationRequest : pb::IMessage<SetLocalizationRequest>
  {
    /// <summary>
    /// Shared parser whose factory builds a fresh empty instance for each parse, which is then
    /// filled through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<SetLocalizationRequest> _parser = new pb::MessageParser<SetLocalizationRequest>(() => new SetLocalizationRequest());
    /// <summary>
    /// Holds fields read from a stream whose tags the switch in MergeFrom does not handle; stays
    /// null until one arrives, and every user of it checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SetLocalizationRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // This message is the first message type (index 0) declared in the reflection descriptor it
      // is read from.
      get { return global::Elraria.Api.GraphNav.GraphNavReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SetLocalizationRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SetLocalizationRequest(SetLocalizationRequest other) : this() {
      // Message fields are cloned rather than shared, so changing a submessage of the copy leaves
      // the source untouched; a null stays null.
      header_ = other.header_ != null ? other.header_.Clone() : null;
      initialGuess_ = other.initialGuess_ != null ? other.initialGuess_.Clone() : null;
      koTformBody_ = other.koTformBody_ != null ? other.koTformBody_.Clone() : null;
      // Scalar and enum fields are value types, so plain assignment already gives an independent
      // copy.
      maxDistance_ = other.maxDistance_;
      maxYaw_ = other.maxYaw_;
      fiducialInit_ = other.fiducialInit_;
      useFiducialId_ = other.useFiducialId_;
      refineFiducialResultWithIcp_ = other.refineFiducialResultWithIcp_;
      doAmbiguityCheck_ = other.doAmbiguityCheck_;
      restrictFiducialDetectionsToTargetWaypoint_ = other.restrictFiducialDetectionsToTargetWaypoint_;
      // The unknown-field set is copied as well, so a cloned request writes the same unrecognised
      // bytes as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SetLocalizationRequest Clone() {
      // Relies on the copy constructor, so any field left out there would be left at its default
      // in the clone.
      return new SetLocalizationRequest(this);
    }

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    /// <summary>
    /// Message-typed fields use null to mean "not set"; WriteTo, CalculateSize and GetHashCode skip
    /// them while null.
    /// </summary>
    private global::Elraria.Api.RequestHeader header_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.RequestHeader Header {
      get { return header_; }
      set {
        // The setter accepts null, which clears the field so it is no longer serialized.
        header_ = value;
      }
    }

    /// <summary>Field number for the "initial_guess" field.</summary>
    public const int InitialGuessFieldNumber = 3;
    private global::Elraria.Api.GraphNav.Localization initialGuess_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.GraphNav.Localization InitialGuess {
      get { return initialGuess_; }
      set {
        initialGuess_ = value;
      }
    }

    /// <summary>Field number for the "ko_tform_body" field.</summary>
    public const int KoTformBodyFieldNumber = 4;
    private global::Elraria.Api.SE3Pose koTformBody_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.SE3Pose KoTformBody {
      get { return koTformBody_; }
      set {
        koTformBody_ = value;
      }
    }

    /// <summary>Field number for the "max_distance" field.</summary>
    public const int MaxDistanceFieldNumber = 5;
    private double maxDistance_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double MaxDistance {
      get { return maxDistance_; }
      set {
        maxDistance_ = value;
      }
    }

    /// <summary>Field number for the "max_yaw" field.</summary>
    public const int MaxYawFieldNumber = 6;
    private double maxYaw_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double MaxYaw {
      get { return maxYaw_; }
      set {
        maxYaw_ = value;
      }
    }

    /// <summary>Field number for the "fiducial_init" field.</summary>
    public const int FiducialInitFieldNumber = 7;
    /// <summary>
    /// Starts at Unknown (0), the enum's default, which WriteTo treats as "not set" and never
    /// writes.
    /// </summary>
    private global::Elraria.Api.GraphNav.SetLocalizationRequest.Types.FiducialInit fiducialInit_ = global::Elraria.Api.GraphNav.SetLocalizationRequest.Types.FiducialInit.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.GraphNav.SetLocalizationRequest.Types.FiducialInit FiducialInit {
      get { return fiducialInit_; }
      set {
        fiducialInit_ = value;
      }
    }

    /// <summary>Field number for the "use_fiducial_id" field.</summary>
    public const int UseFiducialIdFieldNumber = 8;
    /// <summary>
    /// Zero counts as the default, so an id of 0 is not serialized and cannot be told apart from an
    /// unset id after a round trip.
    /// </summary>
    private int useFiducialId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int UseFiducialId {
      get { return useFiducialId_; }
      set {
        useFiducialId_ = value;
      }
    }

    /// <summary>Field number for the "refine_fiducial_result_with_icp" field.</summary>
    public const int RefineFiducialResultWithIcpFieldNumber = 9;
    private bool refineFiducialResultWithIcp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool RefineFiducialResultWithIcp {
      get { return refineFiducialResultWithIcp_; }
      set {
        refineFiducialResultWithIcp_ = value;
      }
    }

    /// <summary>Field number for the "do_ambiguity_check" field.</summary>
    public const int DoAmbiguityCheckFieldNumber = 10;
    private bool doAmbiguityCheck_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool DoAmbiguityCheck {
      get { return doAmbiguityCheck_; }
      set {
        doAmbiguityCheck_ = value;
      }
    }

    /// <summary>Field number for the "restrict_fiducial_detections_to_target_waypoint" field.</summary>
    public const int RestrictFiducialDetectionsToTargetWaypointFieldNumber = 11;
    private bool restrictFiducialDetectionsToTargetWaypoint_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool RestrictFiducialDetectionsToTargetWaypoint {
      get { return restrictFiducialDetectionsToTargetWaypoint_; }
      set {
        restrictFiducialDetectionsToTargetWaypoint_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast yields null for any other type, and the typed overload returns false for null.
      return Equals(other as SetLocalizationRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SetLocalizationRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles nulls, so two absent submessages compare equal and one present
      // against one absent does not.
      if (!object.Equals(Header, other.Header)) return false;
      if (!object.Equals(InitialGuess, other.InitialGuess)) return false;
      if (!object.Equals(KoTformBody, other.KoTformBody)) return false;
      // Doubles compare by their bit pattern, so NaN equals an identical NaN and 0.0 differs from
      // -0.0, which plain == would treat the other way round.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MaxDistance, other.MaxDistance)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MaxYaw, other.MaxYaw)) return false;
      if (FiducialInit != other.FiducialInit) return false;
      if (UseFiducialId != other.UseFiducialId) return false;
      if (RefineFiducialResultWithIcp != other.RefineFiducialResultWithIcp) return false;
      if (DoAmbiguityCheck != other.DoAmbiguityCheck) return false;
      if (RestrictFiducialDetectionsToTargetWaypoint != other.RestrictFiducialDetectionsToTargetWaypoint) return false;
      // Unknown fields take part too, so two requests with the same known fields but different
      // unrecognised bytes are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs in the hash of each field only when it is non-default, so a field at its default adds
      // nothing and equal requests give equal hashes.
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      if (initialGuess_ != null) hash ^= InitialGuess.GetHashCode();
      if (koTformBody_ != null) hash ^= KoTformBody.GetHashCode();
      if (MaxDistance != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MaxDistance);
      if (MaxYaw != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MaxYaw);
      if (FiducialInit != global::Elraria.Api.GraphNav.SetLocalizationRequest.Types.FiducialInit.Unknown) hash ^= FiducialInit.GetHashCode();
      if (UseFiducialId != 0) hash ^= UseFiducialId.GetHashCode();
      if (RefineFiducialResultWithIcp != false) hash ^= RefineFiducialResultWithIcp.GetHashCode();
      if (DoAmbiguityCheck != false) hash ^= DoAmbiguityCheck.GetHashCode();
      if (RestrictFiducialDetectionsToTargetWaypoint != false) hash ^= RestrictFiducialDetectionsToTargetWaypoint.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging, not for exchange.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag byte is (field number << 3) | wire type; for the header, field 1 with wire type 2
      // (length-delimited) gives 8 + 2 = 10.
      if (header_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (initialGuess_ != null) {
        // Field 3, length-delimited: 3 << 3 = 24, plus 2 gives 26.
        output.WriteRawTag(26);
        output.WriteMessage(InitialGuess);
      }
      if (koTformBody_ != null) {
        // Field 4, length-delimited: 32 + 2 = 34.
        output.WriteRawTag(34);
        output.WriteMessage(KoTformBody);
      }
      if (MaxDistance != 0D) {
        // Doubles use wire type 1 (fixed 64-bit): field 5 gives 40 + 1 = 41, followed by exactly
        // eight bytes.
        output.WriteRawTag(41);
        output.WriteDouble(MaxDistance);
      }
      if (MaxYaw != 0D) {
        output.WriteRawTag(49);
        output.WriteDouble(MaxYaw);
      }
      if (FiducialInit != global::Elraria.Api.GraphNav.SetLocalizationRequest.Types.FiducialInit.Unknown) {
        // Enums, ints and bools use wire type 0 (varint): field 7 gives 7 << 3 = 56, and fields 8
        // to 11 give 64, 72, 80 and 88.
        output.WriteRawTag(56);
        output.WriteEnum((int) FiducialInit);
      }
      if (UseFiducialId != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(UseFiducialId);
      }
      if (RefineFiducialResultWithIcp != false) {
        output.WriteRawTag(72);
        output.WriteBool(RefineFiducialResultWithIcp);
      }
      if (DoAmbiguityCheck != false) {
        output.WriteRawTag(80);
        output.WriteBool(DoAmbiguityCheck);
      }
      if (RestrictFiducialDetectionsToTargetWaypoint != false) {
        output.WriteRawTag(88);
        output.WriteBool(RestrictFiducialDetectionsToTargetWaypoint);
      }
      // Unrecognised fields go last, after every known field, in the order they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must agree with WriteTo field by field; each tag here costs one byte because every field
      // number is 15 or less, so (number << 3) fits in seven bits.
      int size = 0;
      if (header_ != null) {
        // A length-delimited field costs the tag byte plus the length prefix and the body, both
        // counted by ComputeMessageSize.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (initialGuess_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(InitialGuess);
      }
      if (koTformBody_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(KoTformBody);
      }
      if (MaxDistance != 0D) {
        // One tag byte plus a fixed eight-byte double, nine bytes in all regardless of the value.
        size += 1 + 8;
      }
      if (MaxYaw != 0D) {
        size += 1 + 8;
      }
      if (FiducialInit != global::Elraria.Api.GraphNav.SetLocalizationRequest.Types.FiducialInit.Unknown) {
        // Enum values are written as varints; a value of 4 (Specific) takes one byte, so the field
        // costs two.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FiducialInit);
      }
      if (UseFiducialId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(UseFiducialId);
      }
      if (RefineFiducialResultWithIcp != false) {
        // A true bool is one tag byte plus a single varint byte holding 1.
        size += 1 + 1;
      }
      if (DoAmbiguityCheck != false) {
        size += 1 + 1;
      }
      if (RestrictFiducialDetectionsToTargetWaypoint != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SetLocalizationRequest other) {
      // Merging from null is a no-op, not an error.
      if (other == null) {
        return;
      }
      if (other.header_ != null) {
        // A missing submessage is created empty first so the other side's fields are merged into
        // it rather than replacing an existing one wholesale.
        if (header_ == null) {
          Header = new global::Elraria.Api.RequestHeader();
        }
        Header.MergeFrom(other.Header);
      }
      if (other.initialGuess_ != null) {
        if (initialGuess_ == null) {
          InitialGuess = new global::Elraria.Api.GraphNav.Localization();
        }
        InitialGuess.MergeFrom(other.InitialGuess);
      }
      if (other.koTformBody_ != null) {
        if (koTformBody_ == null) {
          KoTformBody = new global::Elraria.Api.SE3Pose();
        }
        KoTformBody.MergeFrom(other.KoTformBody);
      }
      // Scalars are copied only when non-default in the source, so a zero or false in other never
      // resets a value already set here.
      if (other.MaxDistance != 0D) {
        MaxDistance = other.MaxDistance;
      }
      if (other.MaxYaw != 0D) {
        MaxYaw = other.MaxYaw;
      }
      if (other.FiducialInit != global::Elraria.Api.GraphNav.SetLocalizationRequest.Types.FiducialInit.Unknown) {
        FiducialInit = other.FiducialInit;
      }
      if (other.UseFiducialId != 0) {
        UseFiducialId = other.UseFiducialId;
      }
      if (other.RefineFiducialResultWithIcp != false) {
        RefineFiducialResultWithIcp = other.RefineFiducialResultWithIcp;
      }
      if (other.DoAmbiguityCheck != false) {
        DoAmbiguityCheck = other.DoAmbiguityCheck;
      }
      if (other.RestrictFiducialDetectionsToTargetWaypoint != false) {
        RestrictFiducialDetectionsToTargetWaypoint = other.RestrictFiducialDetectionsToTargetWaypoint;
      }
      // Appends the other side's unknown fields to this one's, creating the set if this side had
      // none.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; each tag is handled as it
      // comes, so fields may arrive in any order.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below, including one with an unexpected wire type for a known
            // field, is stored as an unknown field instead of being rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (header_ == null) {
              Header = new global::Elraria.Api.RequestHeader();
            }
            // The submessage is read into the existing instance, so a header that occurs twice in
            // the stream is merged rather than overwritten.
            input.ReadMessage(Header);
            break;
          }
          case 26: {
            if (initialGuess_ == null) {
              InitialGuess = new global::Elraria.Api.GraphNav.Localization();
            }
            input.ReadMessage(InitialGuess);
            break;
          }
          case 34: {
            if (koTformBody_ == null) {
              KoTformBody = new global::Elraria.Api.SE3Pose();
            }
            input.ReadMessage(KoTformBody);
            break;
          }
          case 41: {
            // For scalars the last occurrence in the stream wins.
            MaxDistance = input.ReadDouble();
            break;
          }
          case 49: {
            MaxYaw = input.ReadDouble();
            break;
          }
          case 56: {
            // The raw number is cast without a range check, so a value outside the declared
            // members is kept as that number and written back unchanged.
            fiducialInit_ = (global::Elraria.Api.GraphNav.SetLocalizationRequest.Types.FiducialInit) input.ReadEnum();
            break;
          }
          case 64: {
            UseFiducialId = input.ReadInt32();
            break;
          }
          case 72: {
            RefineFiducialResultWithIcp = input.ReadBool();
            break;
          }
          case 80: {
            DoAmbiguityCheck = input.ReadBool();
            break;
          }
          case 88: {
            RestrictFiducialDetectionsToTargetWaypoint = input.ReadBool();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the SetLocalizationRequest message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Optional method to use fiducials for localization.
      /// </summary>
      public enum FiducialInit {
        /// <summary>
        /// Zero is the default and means "not set"; a request carrying Unknown sends no field 7 at
        /// all.
        /// </summary>
        [pbr::OriginalName("FIDUCIAL_INIT_UNKNOWN")] Unknown = 0,
        /// <summary>
        /// The names given in OriginalName are the schema names that the JSON formatter uses for
        /// these values.
        /// </summary>
        [pbr::OriginalName("FIDUCIAL_INIT_NO_FIDUCIAL")] NoFiducial = 1,
        [pbr::OriginalName("FIDUCIAL_INIT_NEAREST")] Nearest = 2,
        [pbr::OriginalName("FIDUCIAL_INIT_NEAREST_AT_TARGET")] NearestAtTarget = 3,
        [pbr::OriginalName("FIDUCIAL_INIT_SPECIFIC")] Specific = 4,
      }
    }
    #endregion

  }
  #endregion
}
#endregion Designer generated code
