/*
 * Defines the StairTransform protobuf message and registers the descriptor for its file, which
 * also lists a StraightStaircase message with nested Stair and Landing types. StairsReflection
 * builds that descriptor once in its static constructor. StairTransform.Descriptor then looks up
 * its own entry in the descriptor. A StairTransform holds an optional SE3Pose and a frame name
 * string. WriteTo and CalculateSize encode it, MergeFrom decodes or combines it, and
 * _unknownFields keeps unrecognized fields so they survive a read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>Holder for reflection information generated from elraria/api/stairs.proto</summary>
  public static class StairsReflection {

    #region Descriptor
    /// <summary>File descriptor for elraria/api/stairs.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before Descriptor is first read, so descriptor is never null afterwards. The
    /// geometry file's descriptor is passed as a dependency because the pose fields refer to its
    /// SE3Pose type.
    /// </summary>
    static StairsReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Chdib3NkeW4vYXBpL3N0YWlycy5wcm90bxIKYm9zZHluLmFwaRoZYm9zZHlu",
            "L2FwaS9nZW9tZXRyeS5wcm90byJVCg5TdGFpclRyYW5zZm9ybRIvChJmcmFt",
            "ZV90Zm9ybV9zdGFpcnMYASABKAsyEy5ib3NkeW4uYXBpLlNFM1Bvc2USEgoK",
            "ZnJhbWVfbmFtZRgCIAEoCSLOAwoRU3RyYWlnaHRTdGFpcmNhc2USMwoUZnJv",
            "bV9rb190Zm9ybV9zdGFpcnMYASABKAsyEy5ib3NkeW4uYXBpLlNFM1Bvc2VI",
            "ABIrCgV0Zm9ybRgFIAEoCzIaLmJvc2R5bi5hcGkuU3RhaXJUcmFuc2Zvcm1I",
            "ABIzCgZzdGFpcnMYAiADKAsyIy5ib3NkeW4uYXBpLlN0cmFpZ2h0U3RhaXJj",
            "YXNlLlN0YWlyEj0KDmJvdHRvbV9sYW5kaW5nGAMgASgLMiUuYm9zZHluLmFw",
            "aS5TdHJhaWdodFN0YWlyY2FzZS5MYW5kaW5nEjoKC3RvcF9sYW5kaW5nGAQg",
            "ASgLMiUuYm9zZHluLmFwaS5TdHJhaWdodFN0YWlyY2FzZS5MYW5kaW5nGiIK",
            "BVN0YWlyEgwKBHJpc2UYASABKAISCwoDcnVuGAIgASgCGncKB0xhbmRpbmcS",
            "OAobc3RhaXJzX3Rmb3JtX2xhbmRpbmdfY2VudGVyGAEgASgLMhMuYm9zZHlu",
            "LmFwaS5TRTNQb3NlEhgKEGxhbmRpbmdfZXh0ZW50X3gYAiABKAESGAoQbGFu",
            "ZGluZ19leHRlbnRfeRgDIAEoAUIKCghsb2NhdGlvbkINQgtTdGFpcnNQcm90",
            "b2IGcHJvdG8z"));
      // The order of the type-info entries must match the order of messages in the serialized
      // data. Each name array maps fields in declaration order to C# properties. StraightStaircase
      // also declares one oneof, exposed as Location.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.GeometryReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.StairTransform), global::Elraria.Api.StairTransform.Parser, new[]{ "FrameTformStairs", "FrameName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.StraightStaircase), global::Elraria.Api.StraightStaircase.Parser, new[]{ "FromKoTformStairs", "Tform", "Stairs", "BottomLanding", "TopLanding" }, new[]{ "Location" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.StraightStaircase.Types.Stair), global::Elraria.Api.StraightStaircase.Types.Stair.Parser, new[]{ "Rise", "Run" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.StraightStaircase.Types.Landing), global::Elraria.Api.StraightStaircase.Types.Landing.Parser, new[]{ "StairsTformLandingCenter", "LandingExtentX", "LandingExtentY" }, null, null, null, null)})
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class StairTransform : pb::IMessage<StairTransform> {
    /// <summary>
    /// The factory lambda gives the parser a fresh empty instance to merge each decoded message
    /// into.
    /// </summary>
    private static readonly pb::MessageParser<StairTransform> _parser = new pb::MessageParser<StairTransform>(() => new StairTransform());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in. Equals, GetHashCode, WriteTo
    /// and CalculateSize all accept the null case.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<StairTransform> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches the first entry in the type-info list registered by StairsReflection.
      get { return global::Elraria.Api.StairsReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StairTransform() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StairTransform(StairTransform other) : this() {
      // The pose is cloned so the copy does not share a mutable SE3Pose with the source. Strings
      // are immutable, so the name is assigned directly.
      frameTformStairs_ = other.frameTformStairs_ != null ? other.frameTformStairs_.Clone() : null;
      frameName_ = other.frameName_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StairTransform Clone() {
      return new StairTransform(this);
    }

    /// <summary>Field number for the "frame_tform_stairs" field.</summary>
    public const int FrameTformStairsFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent. As a message-typed field it has presence, unlike FrameName,
    /// where empty and unset look the same.
    /// </summary>
    private global::Elraria.Api.SE3Pose frameTformStairs_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.SE3Pose FrameTformStairs {
      get { return frameTformStairs_; }
      set {
        frameTformStairs_ = value;
      }
    }

    /// <summary>Field number for the "frame_name" field.</summary>
    public const int FrameNameFieldNumber = 2;
    /// <summary>
    /// Starts as the empty string, which counts as unset: WriteTo, CalculateSize and MergeFrom skip
    /// a zero-length name.
    /// </summary>
    private string frameName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FrameName {
      get { return frameName_; }
      set {
        // CheckNotNull rejects null with an exception. This keeps FrameName non-null, which the
        // Length checks elsewhere depend on.
        frameName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as StairTransform);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(StairTransform other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and otherwise defers to SE3Pose's value equality.
      if (!object.Equals(FrameTformStairs, other.FrameTformStairs)) return false;
      if (FrameName != other.FrameName) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that are set, so a default instance hashes to 1.
      // An empty name contributes nothing, which matches Equals treating two empty names as equal.
      int hash = 1;
      if (frameTformStairs_ != null) hash ^= FrameTformStairs.GetHashCode();
      if (FrameName.Length != 0) hash ^= FrameName.GetHashCode();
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
      if (frameTformStairs_ != null) {
        // Tag 10 is (field 1 << 3) | wire type 2, meaning length-delimited. WriteMessage then
        // writes a length prefix followed by the pose bytes.
        output.WriteRawTag(10);
        output.WriteMessage(FrameTformStairs);
      }
      if (FrameName.Length != 0) {
        // Tag 18 is (field 2 << 3) | 2, a length-delimited string.
        output.WriteRawTag(18);
        output.WriteString(FrameName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (frameTformStairs_ != null) {
        // The added 1 is the single tag byte, since tags 10 and 18 are below 128 and fit in one
        // varint byte. ComputeMessageSize already includes the length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FrameTformStairs);
      }
      if (FrameName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FrameName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(StairTransform other) {
      if (other == null) {
        return;
      }
      // A set pose in other is merged into the existing pose field by field rather than replacing
      // it.
      if (other.frameTformStairs_ != null) {
        if (frameTformStairs_ == null) {
          FrameTformStairs = new global::Elraria.Api.SE3Pose();
        }
        FrameTformStairs.MergeFrom(other.FrameTformStairs);
      }
      // An empty name in other never clears a name already set here.
      if (other.FrameName.Length != 0) {
        FrameName = other.FrameName;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10 or 18 is stored, whatever its wire type, so later
            // serialization writes it back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If field 1 appears more than once in the input, each occurrence merges into the same
            // pose instead of overwriting it.
            if (frameTformStairs_ == null) {
              FrameTformStairs = new global::Elraria.Api.SE3Pose();
            }
            input.ReadMessage(FrameTformStairs);
            break;
          }
          case 18: {
            FrameName = input.ReadString();
            break;
          }
        }
      }
    }

  }
  #endregion

}

#endregion Designer generated code
