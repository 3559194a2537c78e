/*
 * Holds a straight staircase as a Protocol Buffers message: an ordered list of stairs, optional
 * bottom and top landings, and a location given by one of two alternative transforms that share a
 * single slot. Values come in from a CodedInputStream through MergeFrom and go out through
 * CalculateSize and WriteTo. Those two must agree field by field, so the length prefix written for
 * an enclosing message matches the bytes that follow it. The nested Stair and Landing messages
 * work the same way and belong to their parent, so Clone copies them deeply. Tags not recognised
 * on read are kept in an unknown-field set and written back out, so such data survives a read and
 * write through this type.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

#region Messages
public sealed partial class StraightStaircase : pb::IMessage<StraightStaircase>
{
  /// <summary>
  /// One shared parser for the type; its factory lambda makes a fresh empty StraightStaircase for
  /// each parse, which MergeFrom then fills.
  /// </summary>
  private static readonly pb::MessageParser<StraightStaircase> _parser = new pb::MessageParser<StraightStaircase>(() => new StraightStaircase());
  /// <summary>
  /// Holds fields read with tags this type does not recognise; it stays null until the first such
  /// field arrives, and the methods below either check it for null or pass it to UnknownFieldSet
  /// helpers.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<StraightStaircase> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 1 selects this message from the StairsReflection descriptor's message list, so it must
    // match this message's position there.
    get { return global::Elraria.Api.StairsReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public StraightStaircase() {
    // OnConstruction is a partial hook; if no other part of the class implements it, C# removes
    // the call entirely.
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public StraightStaircase(StraightStaircase other) : this() {
    // Each nested message is cloned rather than shared, so editing the copy never reaches the
    // original; a null landing stays null.
    stairs_ = other.stairs_.Clone();
    BottomLanding = other.bottomLanding_ != null ? other.BottomLanding.Clone() : null;
    TopLanding = other.topLanding_ != null ? other.TopLanding.Clone() : null;
    // Only the active oneof alternative is copied; with case None the location slot stays empty.
    switch (other.LocationCase) {
      case LocationOneofCase.FromKoTformStairs:
        FromKoTformStairs = other.FromKoTformStairs.Clone();
        break;
      case LocationOneofCase.Tform:
        Tform = other.Tform.Clone();
        break;
    }

    // Unknown fields are cloned too, so the copy writes out the same extra data as the original.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public StraightStaircase Clone() {
    return new StraightStaircase(this);
  }

  /// <summary>Field number for the "from_ko_tform_stairs" field.</summary>
  public const int FromKoTformStairsFieldNumber = 1;
  /// <summary>
  /// Preferred method to set the stairs transform in the KO frame.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.SE3Pose FromKoTformStairs {
    // Both alternatives live in the same location_ object, so the cast happens only after the case
    // confirms which type it holds; under any other case this returns null.
    get { return locationCase_ == LocationOneofCase.FromKoTformStairs ? (global::Elraria.Api.SE3Pose) location_ : null; }
    set {
      location_ = value;
      // Assigning a non-null pose replaces any stored Tform, because both share location_;
      // assigning null sets the case to None instead of leaving a stale case behind.
      locationCase_ = value == null ? LocationOneofCase.None : LocationOneofCase.FromKoTformStairs;
    }
  }

  /// <summary>Field number for the "tform" field.</summary>
  public const int TformFieldNumber = 5;
  /// <summary>
  /// Used to represent older stair transforms.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.StairTransform Tform {
    get { return locationCase_ == LocationOneofCase.Tform ? (global::Elraria.Api.StairTransform) location_ : null; }
    set {
      location_ = value;
      // Same rule as FromKoTformStairs: a non-null value evicts the other alternative, and null
      // clears the oneof.
      locationCase_ = value == null ? LocationOneofCase.None : LocationOneofCase.Tform;
    }
  }

  /// <summary>Field number for the "stairs" field.</summary>
  public const int StairsFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2 shifted left three bits with wire type 2 (length-delimited): (2 &lt;&lt; 3)
  /// | 2 = 18; the codec pairs that tag with Stair.Parser for reading and writing each element.
  /// </summary>
  private static readonly pb::FieldCodec<global::Elraria.Api.StraightStaircase.Types.Stair> _repeated_stairs_codec
      = pb::FieldCodec.ForMessage(18, global::Elraria.Api.StraightStaircase.Types.Stair.Parser);
  /// <summary>
  /// The list is created once and never replaced; Stairs has no setter, so callers add, remove or
  /// clear elements in place.
  /// </summary>
  private readonly pbc::RepeatedField<global::Elraria.Api.StraightStaircase.Types.Stair> stairs_ = new pbc::RepeatedField<global::Elraria.Api.StraightStaircase.Types.Stair>();
  /// <summary>
  /// Description of stairs rises and runs. One stair per element in the list. The
  /// list ordering is in stair transform x direction.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::Elraria.Api.StraightStaircase.Types.Stair> Stairs {
    get { return stairs_; }
  }

  /// <summary>Field number for the "bottom_landing" field.</summary>
  public const int BottomLandingFieldNumber = 3;
  /// <summary>
  /// Null means there is no bottom landing; the field is written, sized and hashed only when it is
  /// set.
  /// </summary>
  private global::Elraria.Api.StraightStaircase.Types.Landing bottomLanding_;
  /// <summary>
  /// Description of the landing at the bottom of the stairwell. Physically this
  /// may be on the ground or another landing.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.StraightStaircase.Types.Landing BottomLanding {
    get { return bottomLanding_; }
    set {
      bottomLanding_ = value;
    }
  }

  /// <summary>Field number for the "top_landing" field.</summary>
  public const int TopLandingFieldNumber = 4;
  private global::Elraria.Api.StraightStaircase.Types.Landing topLanding_;
  /// <summary>
  /// Description of the landing at the top of the stairwell.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Elraria.Api.StraightStaircase.Types.Landing TopLanding {
    get { return topLanding_; }
    set {
      topLanding_ = value;
    }
  }

  /// <summary>
  /// Single storage slot for the location oneof, holding an SE3Pose or a StairTransform as
  /// locationCase_ records.
  /// </summary>
  private object location_;
  /// <summary>Enum of possible cases for the "location" oneof.</summary>
  public enum LocationOneofCase {
    /// <summary>
    /// Each non-None value equals the field number of its alternative, 1 and 5, matching
    /// FromKoTformStairsFieldNumber and TformFieldNumber.
    /// </summary>
    None = 0,
    FromKoTformStairs = 1,
    Tform = 5,
  }
  private LocationOneofCase locationCase_ = LocationOneofCase.None;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public LocationOneofCase LocationCase {
    get { return locationCase_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void ClearLocation() {
    // The case and the slot are reset together so the getters never cast an object of the wrong
    // type.
    locationCase_ = LocationOneofCase.None;
    location_ = null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // An argument that is not a StraightStaircase becomes null through the as cast and so compares
    // unequal.
    return Equals(other as StraightStaircase);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(StraightStaircase other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Inactive alternatives read as null on both sides, so these two checks compare only the
    // payload that is actually set.
    if (!object.Equals(FromKoTformStairs, other.FromKoTformStairs)) return false;
    if (!object.Equals(Tform, other.Tform)) return false;
    // RepeatedField equality compares element by element in order, so the same stairs in a
    // different order are unequal.
    if(!stairs_.Equals(other.stairs_)) return false;
    if (!object.Equals(BottomLanding, other.BottomLanding)) return false;
    if (!object.Equals(TopLanding, other.TopLanding)) return false;
    if (LocationCase != other.LocationCase) return false;
    return object.Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each set field; unset landings and inactive alternatives contribute
    // nothing, and the case value, 0, 1 or 5, is mixed in as well.
    int hash = 1;
    if (locationCase_ == LocationOneofCase.FromKoTformStairs) hash ^= FromKoTformStairs.GetHashCode();
    if (locationCase_ == LocationOneofCase.Tform) hash ^= Tform.GetHashCode();
    hash ^= stairs_.GetHashCode();
    if (bottomLanding_ != null) hash ^= BottomLanding.GetHashCode();
    if (topLanding_ != null) hash ^= TopLanding.GetHashCode();
    hash ^= (int) locationCase_;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces the JSON form for debugging and logging, not for wire transfer.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Fields go out in field-number order 1 to 5, so Tform (field 5) is written last even though
    // it shares the oneof with field 1. Raw tag 10 is (1 << 3) | 2, a length-delimited message.
    if (locationCase_ == LocationOneofCase.FromKoTformStairs) {
      output.WriteRawTag(10);
      output.WriteMessage(FromKoTformStairs);
    }
    // Writes one tag-18 entry per stair in list order; an empty list writes nothing.
    stairs_.WriteTo(output, _repeated_stairs_codec);
    if (bottomLanding_ != null) {
      // 26 = (3 << 3) | 2 and, for the top landing, 34 = (4 << 3) | 2, both length-delimited.
      output.WriteRawTag(26);
      output.WriteMessage(BottomLanding);
    }
    if (topLanding_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(TopLanding);
    }
    if (locationCase_ == LocationOneofCase.Tform) {
      // 42 = (5 << 3) | 2, length-delimited like the other message fields.
      output.WriteRawTag(42);
      output.WriteMessage(Tform);
    }
    // Unknown fields are appended after the known ones, so data read with unrecognised tags is
    // passed on.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (locationCase_ == LocationOneofCase.FromKoTformStairs) {
      // One byte for the tag, since every tag here is below 128 and fits in a single varint byte,
      // plus the sub-message's length prefix and body as ComputeMessageSize works them out.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(FromKoTformStairs);
    }
    if (locationCase_ == LocationOneofCase.Tform) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Tform);
    }
    // Includes one tag byte and a length-prefixed body per stair; an empty list adds 0.
    size += stairs_.CalculateSize(_repeated_stairs_codec);
    if (bottomLanding_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(BottomLanding);
    }
    if (topLanding_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(TopLanding);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(StraightStaircase other) {
    // A null source is ignored rather than throwing.
    if (other == null) {
      return;
    }
    // Stairs from other are appended, not substituted; merging a message with 3 stairs into one
    // with 2 leaves 5.
    stairs_.Add(other.stairs_);
    if (other.bottomLanding_ != null) {
      // A missing landing is first created empty, then other's set fields are merged in, so any
      // field other leaves at its default keeps this message's value.
      if (bottomLanding_ == null) {
        BottomLanding = new global::Elraria.Api.StraightStaircase.Types.Landing();
      }
      BottomLanding.MergeFrom(other.BottomLanding);
    }
    if (other.topLanding_ != null) {
      if (topLanding_ == null) {
        TopLanding = new global::Elraria.Api.StraightStaircase.Types.Landing();
      }
      TopLanding.MergeFrom(other.TopLanding);
    }
    // If other's alternative matches the current one, the payloads merge. If it differs, the
    // getter returns null, so a new empty payload is assigned and the previous alternative is
    // discarded.
    switch (other.LocationCase) {
      case LocationOneofCase.FromKoTformStairs:
        if (FromKoTformStairs == null) {
          FromKoTformStairs = new global::Elraria.Api.SE3Pose();
        }
        FromKoTformStairs.MergeFrom(other.FromKoTformStairs);
        break;
      case LocationOneofCase.Tform:
        if (Tform == null) {
          Tform = new global::Elraria.Api.StairTransform();
        }
        Tform.MergeFrom(other.Tform);
        break;
    }

    // Unknown fields from both messages are combined; the helper handles either side being null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or at the end of the enclosing message's length,
    // which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not listed, including a known field number that arrives with a different wire
          // type, is stored in _unknownFields instead of being dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // The builder first takes the existing FromKoTformStairs, so a second field 1 in the
          // stream merges into the first instead of replacing it; assigning the builder afterwards
          // also switches the oneof away from Tform.
          global::Elraria.Api.SE3Pose subBuilder = new global::Elraria.Api.SE3Pose();
          if (locationCase_ == LocationOneofCase.FromKoTformStairs) {
            subBuilder.MergeFrom(FromKoTformStairs);
          }
          input.ReadMessage(subBuilder);
          FromKoTformStairs = subBuilder;
          break;
        }
        case 18: {
          // Reads one stair per tag-18 occurrence and appends it, so stairs spread across repeated
          // tags accumulate in stream order.
          stairs_.AddEntriesFrom(input, _repeated_stairs_codec);
          break;
        }
        case 26: {
          // Landings are read straight into the existing instance, so a repeated field 3 merges
          // into the earlier one in place.
          if (bottomLanding_ == null) {
            BottomLanding = new global::Elraria.Api.StraightStaircase.Types.Landing();
          }
          input.ReadMessage(BottomLanding);
          break;
        }
        case 34: {
          if (topLanding_ == null) {
            TopLanding = new global::Elraria.Api.StraightStaircase.Types.Landing();
          }
          input.ReadMessage(TopLanding);
          break;
        }
        case 42: {
          // Mirrors field 1: the existing Tform is merged into the builder first, and the
          // assignment makes Tform the active alternative.
          global::Elraria.Api.StairTransform subBuilder = new global::Elraria.Api.StairTransform();
          if (locationCase_ == LocationOneofCase.Tform) {
            subBuilder.MergeFrom(Tform);
          }
          input.ReadMessage(subBuilder);
          Tform = subBuilder;
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the StraightStaircase message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static partial class Types {
    /// <summary>
    /// Description of each stair's rise and run.
    /// </summary>
    public sealed partial class Stair : pb::IMessage<Stair>
    {
      /// <summary>
      /// Shared parser whose factory yields an empty Stair for each parse.
      /// </summary>
      private static readonly pb::MessageParser<Stair> _parser = new pb::MessageParser<Stair>(() => new Stair());
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<Stair> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        // NestedTypes[0] is Stair's position among StraightStaircase's nested messages; Landing
        // uses index 1.
        get { return global::Elraria.Api.StraightStaircase.Descriptor.NestedTypes[0]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Stair() {
        OnConstruction();
      }

      partial void OnConstruction();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Stair(Stair other) : this() {
        // Rise and run are value types and copy directly; only the unknown-field set needs
        // cloning.
        rise_ = other.rise_;
        run_ = other.run_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Stair Clone() {
        return new Stair(this);
      }

      /// <summary>Field number for the "rise" field.</summary>
      public const int RiseFieldNumber = 1;
      /// <summary>
      /// Zero is the default and counts as unset: it is skipped on write, on merge and in the hash.
      /// </summary>
      private float rise_;
      /// <summary>
      /// The height of the stair. [meters]
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public float Rise {
        get { return rise_; }
        set {
          rise_ = value;
        }
      }

      /// <summary>Field number for the "run" field.</summary>
      public const int RunFieldNumber = 2;
      private float run_;
      /// <summary>
      /// The horizontal width of the stair. [meters]
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public float Run {
        get { return run_; }
        set {
          run_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override bool Equals(object other) {
        return Equals(other as Stair);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool Equals(Stair other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // Compares bit patterns, so a NaN equals another NaN with the same bits, which the ==
        // operator would reject.
        if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Rise, other.Rise)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Run, other.Run)) return false;
        return object.Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        int hash = 1;
        // Zero fields are left out of the hash, consistent with being unset.
        if (Rise != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Rise);
        if (Run != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Run);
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
        if (Rise != 0F) {
          // Tag 13 = (1 << 3) | 5, wire type 5 being a fixed 32-bit value; Run uses 21 = (2 << 3)
          // | 5.
          output.WriteRawTag(13);
          output.WriteFloat(Rise);
        }
        if (Run != 0F) {
          output.WriteRawTag(21);
          output.WriteFloat(Run);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        int size = 0;
        if (Rise != 0F) {
          // 1 tag byte plus 4 bytes of float, so a stair with both fields set and no unknown
          // fields takes 10 bytes.
          size += 1 + 4;
        }
        if (Run != 0F) {
          size += 1 + 4;
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(Stair other) {
        if (other == null) {
          return;
        }
        // A zero in other cannot be told apart from unset, so it never overwrites a value here;
        // merging rise 0, run 0.3 onto rise 0.18, run 0.25 gives rise 0.18, run 0.3.
        if (other.Rise != 0F) {
          Rise = other.Rise;
        }
        if (other.Run != 0F) {
          Run = other.Run;
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
              break;
            case 13: {
              // A repeated field 1 overwrites the earlier value, so the last one in the stream
              // wins.
              Rise = input.ReadFloat();
              break;
            }
            case 21: {
              Run = input.ReadFloat();
              break;
            }
          }
        }
      }

    }

    public sealed partial class Landing : pb::IMessage<Landing>
    {
      /// <summary>
      /// Shared parser whose factory yields an empty Landing for each parse.
      /// </summary>
      private static readonly pb::MessageParser<Landing> _parser = new pb::MessageParser<Landing>(() => new Landing());
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<Landing> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        // Index 1 among StraightStaircase's nested messages, after Stair at index 0.
        get { return global::Elraria.Api.StraightStaircase.Descriptor.NestedTypes[1]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Landing() {
        OnConstruction();
      }

      partial void OnConstruction();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Landing(Landing other) : this() {
        // The center pose is cloned so the copy owns its own SE3Pose; the extents are plain
        // doubles copied by value.
        StairsTformLandingCenter = other.stairsTformLandingCenter_ != null ? other.StairsTformLandingCenter.Clone() : null;
        landingExtentX_ = other.landingExtentX_;
        landingExtentY_ = other.landingExtentY_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Landing Clone() {
        return new Landing(this);
      }

      /// <summary>Field number for the "stairs_tform_landing_center" field.</summary>
      public const int StairsTformLandingCenterFieldNumber = 1;
      /// <summary>
      /// Null means the landing has no center pose; it is written, sized and hashed only when set.
      /// </summary>
      private global::Elraria.Api.SE3Pose stairsTformLandingCenter_;
      /// <summary>
      /// Where the top surface of the landing is located with respect to the
      /// stairwell.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Elraria.Api.SE3Pose StairsTformLandingCenter {
        get { return stairsTformLandingCenter_; }
        set {
          stairsTformLandingCenter_ = value;
        }
      }

      /// <summary>Field number for the "landing_extent_x" field.</summary>
      public const int LandingExtentXFieldNumber = 2;
      /// <summary>
      /// Zero counts as unset, as with Stair's floats, and is skipped on write and merge.
      /// </summary>
      private double landingExtentX_;
      /// <summary>
      /// The X extent of the landing.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double LandingExtentX {
        get { return landingExtentX_; }
        set {
          landingExtentX_ = value;
        }
      }

      /// <summary>Field number for the "landing_extent_y" field.</summary>
      public const int LandingExtentYFieldNumber = 3;
      private double landingExtentY_;
      /// <summary>
      /// The Y extent of the landing.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double LandingExtentY {
        get { return landingExtentY_; }
        set {
          landingExtentY_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override bool Equals(object other) {
        return Equals(other as Landing);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool Equals(Landing other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (!object.Equals(StairsTformLandingCenter, other.StairsTformLandingCenter)) return false;
        // Bitwise double comparison, with the same NaN behaviour as Stair's float checks.
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LandingExtentX, other.LandingExtentX)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LandingExtentY, other.LandingExtentY)) return false;
        return object.Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        int hash = 1;
        // Only set fields are mixed into the hash, so two empty landings hash alike.
        if (stairsTformLandingCenter_ != null) hash ^= StairsTformLandingCenter.GetHashCode();
        if (LandingExtentX != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LandingExtentX);
        if (LandingExtentY != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LandingExtentY);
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
        if (stairsTformLandingCenter_ != null) {
          output.WriteRawTag(10);
          output.WriteMessage(StairsTformLandingCenter);
        }
        if (LandingExtentX != 0D) {
          // 17 = (2 << 3) | 1 and 25 = (3 << 3) | 1, wire type 1 being a fixed 64-bit value.
          output.WriteRawTag(17);
          output.WriteDouble(LandingExtentX);
        }
        if (LandingExtentY != 0D) {
          output.WriteRawTag(25);
          output.WriteDouble(LandingExtentY);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        int size = 0;
        if (stairsTformLandingCenter_ != null) {
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(StairsTformLandingCenter);
        }
        if (LandingExtentX != 0D) {
          // 1 tag byte plus 8 bytes of double; a landing with both extents and no pose takes 18
          // bytes.
          size += 1 + 8;
        }
        if (LandingExtentY != 0D) {
          size += 1 + 8;
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(Landing other) {
        if (other == null) {
          return;
        }
        if (other.stairsTformLandingCenter_ != null) {
          // Created empty when absent so that other's pose fields can be merged into it.
          if (stairsTformLandingCenter_ == null) {
            StairsTformLandingCenter = new global::Elraria.Api.SE3Pose();
          }
          StairsTformLandingCenter.MergeFrom(other.StairsTformLandingCenter);
        }
        // Nonzero extents in other overwrite this landing's; zeros leave the current values alone.
        if (other.LandingExtentX != 0D) {
          LandingExtentX = other.LandingExtentX;
        }
        if (other.LandingExtentY != 0D) {
          LandingExtentY = other.LandingExtentY;
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
              break;
            case 10: {
              // Reads into the existing pose, so a repeated field 1 merges rather than replaces.
              if (stairsTformLandingCenter_ == null) {
                StairsTformLandingCenter = new global::Elraria.Api.SE3Pose();
              }
              input.ReadMessage(StairsTformLandingCenter);
              break;
            }
            case 17: {
              // As with Stair, a repeated extent field overwrites the earlier value.
              LandingExtentX = input.ReadDouble();
              break;
            }
            case 25: {
              LandingExtentY = input.ReadDouble();
              break;
            }
          }
        }
      }

    }

  }
  #endregion
}
#endregion Messages

}

#endregion Designer generated code
