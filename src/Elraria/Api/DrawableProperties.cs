/*
 * Defines DrawableProperties, a Protocol Buffers message with an optional color, a label, a
 * wireframe flag, a frame name string and a "drawable" oneof that holds at most one of eight shape
 * messages, plus its nested Color message with integer R, G, B and a double A. Each message
 * converts to and from the protobuf wire format. WriteTo and CalculateSize must agree byte for
 * byte, because the runtime sizes nested messages with CalculateSize before calling WriteTo.
 * MergeFrom(CodedInputStream) is the path Parser uses to build instances from bytes. The oneof
 * state lives in two fields, drawable_ and drawableCase_, which every shape property reads and
 * writes together.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>
  /// A mutable message: properties can be changed after parsing, and Clone or the copy constructor
  /// gives an independent deep copy.
  /// </summary>
  public sealed class DrawableProperties : pb::IMessage<DrawableProperties>
  {
    /// <summary>
    /// The shared parser builds each message by creating an empty instance with this factory and
    /// then merging the input bytes into it.
    /// </summary>
    private static readonly pb::MessageParser<DrawableProperties> _parser = new pb::MessageParser<DrawableProperties>(() => new DrawableProperties());
    /// <summary>
    /// Holds fields read from input whose tags this class does not recognise, so they are written
    /// back out unchanged; stays null until such a field is seen.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DrawableProperties> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the descriptor by its position, 10, in the message list of WorldObjectReflection,
      // so that position must match the order of message types there.
      get { return global::Elraria.Api.WorldObjectReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DrawableProperties() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DrawableProperties(DrawableProperties other) : this() {
      // Color is a mutable message and is cloned so the copy does not share it; strings are
      // immutable and can be shared.
      color_ = other.color_ != null ? other.color_.Clone() : null;
      label_ = other.label_;
      wireframe_ = other.wireframe_;
      frameNameDrawable_ = other.frameNameDrawable_;
      // Only the active oneof member is cloned, and assigning it through its property also sets
      // drawableCase_ on the copy; with case None both stay at their defaults.
      switch (other.DrawableCase) {
        case DrawableOneofCase.Frame:
          Frame = other.Frame.Clone();
          break;
        case DrawableOneofCase.Sphere:
          Sphere = other.Sphere.Clone();
          break;
        case DrawableOneofCase.Box:
          Box = other.Box.Clone();
          break;
        case DrawableOneofCase.Arrow:
          Arrow = other.Arrow.Clone();
          break;
        case DrawableOneofCase.Capsule:
          Capsule = other.Capsule.Clone();
          break;
        case DrawableOneofCase.Cylinder:
          Cylinder = other.Cylinder.Clone();
          break;
        case DrawableOneofCase.Linestrip:
          Linestrip = other.Linestrip.Clone();
          break;
        case DrawableOneofCase.Points:
          Points = other.Points.Clone();
          break;
      }

      // Copies the unknown fields too, so a clone re-serialises to the same bytes as the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DrawableProperties Clone() {
      return new DrawableProperties(this);
    }

    /// <summary>Field number for the "color" field.</summary>
    public const int ColorFieldNumber = 1;
    /// <summary>
    /// Null means the color is absent: WriteTo, CalculateSize and GetHashCode skip it, and merging
    /// creates it on demand.
    /// </summary>
    private global::Elraria.Api.DrawableProperties.Types.Color color_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.DrawableProperties.Types.Color Color {
      get { return color_; }
      set {
        color_ = value;
      }
    }

    /// <summary>Field number for the "label" field.</summary>
    public const int LabelFieldNumber = 2;
    /// <summary>
    /// Starts as the empty string, which counts as "not set" and is never written to the wire.
    /// </summary>
    private string label_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Label {
      get { return label_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so label_ is never null and the
        // Length checks elsewhere cannot fail.
        label_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "wireframe" field.</summary>
    public const int WireframeFieldNumber = 3;
    private bool wireframe_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Wireframe {
      get { return wireframe_; }
      set {
        wireframe_ = value;
      }
    }

    /// <summary>Field number for the "frame" field.</summary>
    public const int FrameFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.DrawableFrame Frame {
      // Returns the stored object only when the case is Frame; for any other case the getter gives
      // null even though drawable_ may hold another shape.
      get { return drawableCase_ == DrawableOneofCase.Frame ? (global::Elraria.Api.DrawableFrame) drawable_ : null; }
      set {
        drawable_ = value;
        // Assigning any shape replaces whatever member was active, and assigning null resets the
        // case to None, so setting Frame = null also clears a Sphere only if Frame was the case?
        // No: it clears drawable_ whatever the active member was, because drawable_ is overwritten
        // before the case is set.
        drawableCase_ = value == null ? DrawableOneofCase.None : DrawableOneofCase.Frame;
      }
    }

    /// <summary>Field number for the "sphere" field.</summary>
    public const int SphereFieldNumber = 5;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.DrawableSphere Sphere {
      get { return drawableCase_ == DrawableOneofCase.Sphere ? (global::Elraria.Api.DrawableSphere) drawable_ : null; }
      set {
        drawable_ = value;
        drawableCase_ = value == null ? DrawableOneofCase.None : DrawableOneofCase.Sphere;
      }
    }

    /// <summary>Field number for the "box" field.</summary>
    public const int BoxFieldNumber = 6;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.DrawableBox Box {
      get { return drawableCase_ == DrawableOneofCase.Box ? (global::Elraria.Api.DrawableBox) drawable_ : null; }
      set {
        drawable_ = value;
        drawableCase_ = value == null ? DrawableOneofCase.None : DrawableOneofCase.Box;
      }
    }

    /// <summary>Field number for the "arrow" field.</summary>
    public const int ArrowFieldNumber = 7;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.DrawableArrow Arrow {
      get { return drawableCase_ == DrawableOneofCase.Arrow ? (global::Elraria.Api.DrawableArrow) drawable_ : null; }
      set {
        drawable_ = value;
        drawableCase_ = value == null ? DrawableOneofCase.None : DrawableOneofCase.Arrow;
      }
    }

    /// <summary>Field number for the "capsule" field.</summary>
    public const int CapsuleFieldNumber = 8;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.DrawableCapsule Capsule {
      get { return drawableCase_ == DrawableOneofCase.Capsule ? (global::Elraria.Api.DrawableCapsule) drawable_ : null; }
      set {
        drawable_ = value;
        drawableCase_ = value == null ? DrawableOneofCase.None : DrawableOneofCase.Capsule;
      }
    }

    /// <summary>Field number for the "cylinder" field.</summary>
    public const int CylinderFieldNumber = 9;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.DrawableCylinder Cylinder {
      get { return drawableCase_ == DrawableOneofCase.Cylinder ? (global::Elraria.Api.DrawableCylinder) drawable_ : null; }
      set {
        drawable_ = value;
        drawableCase_ = value == null ? DrawableOneofCase.None : DrawableOneofCase.Cylinder;
      }
    }

    /// <summary>Field number for the "linestrip" field.</summary>
    public const int LinestripFieldNumber = 10;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.DrawableLineStrip Linestrip {
      get { return drawableCase_ == DrawableOneofCase.Linestrip ? (global::Elraria.Api.DrawableLineStrip) drawable_ : null; }
      set {
        drawable_ = value;
        drawableCase_ = value == null ? DrawableOneofCase.None : DrawableOneofCase.Linestrip;
      }
    }

    /// <summary>Field number for the "points" field.</summary>
    public const int PointsFieldNumber = 11;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.DrawablePoints Points {
      get { return drawableCase_ == DrawableOneofCase.Points ? (global::Elraria.Api.DrawablePoints) drawable_ : null; }
      set {
        drawable_ = value;
        drawableCase_ = value == null ? DrawableOneofCase.None : DrawableOneofCase.Points;
      }
    }

    /// <summary>Field number for the "frame_name_drawable" field.</summary>
    public const int FrameNameDrawableFieldNumber = 12;
    /// <summary>
    /// Plain string field 12 outside the oneof; like Label it defaults to "" and rejects null in
    /// its setter.
    /// </summary>
    private string frameNameDrawable_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FrameNameDrawable {
      get { return frameNameDrawable_; }
      set {
        frameNameDrawable_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Single slot shared by all eight oneof members; drawableCase_ records which type it currently
    /// holds and is the only safe guide to casting it.
    /// </summary>
    private object drawable_;
    /// <summary>Enum of possible cases for the "drawable" oneof.</summary>
    public enum DrawableOneofCase {
      None = 0,
      Frame = 4,
      Sphere = 5,
      Box = 6,
      Arrow = 7,
      Capsule = 8,
      Cylinder = 9,
      Linestrip = 10,
      Points = 11,
    }
    private DrawableOneofCase drawableCase_ = DrawableOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DrawableOneofCase DrawableCase {
      get { return drawableCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearDrawable() {
      // Resets the case and releases the stored object together so the two fields never disagree.
      drawableCase_ = DrawableOneofCase.None;
      drawable_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The "as" cast yields null for other types and for null, and the typed overload then
      // returns false.
      return Equals(other as DrawableProperties);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DrawableProperties other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Color, other.Color)) return false;
      if (Label != other.Label) return false;
      if (Wireframe != other.Wireframe) return false;
      // Because non-active getters return null, these eight checks compare only the active
      // members; two messages with different cases fail either here or at the case check below.
      if (!object.Equals(Frame, other.Frame)) return false;
      if (!object.Equals(Sphere, other.Sphere)) return false;
      if (!object.Equals(Box, other.Box)) return false;
      if (!object.Equals(Arrow, other.Arrow)) return false;
      if (!object.Equals(Capsule, other.Capsule)) return false;
      if (!object.Equals(Cylinder, other.Cylinder)) return false;
      if (!object.Equals(Linestrip, other.Linestrip)) return false;
      if (!object.Equals(Points, other.Points)) return false;
      if (FrameNameDrawable != other.FrameNameDrawable) return false;
      // Needed for the case where both sides are in case None versus a member holding an equal
      // empty message: the case values still differ.
      if (DrawableCase != other.DrawableCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Fields at their default value are skipped, so an unset field and one explicitly set to its
      // default hash the same, matching Equals.
      int hash = 1;
      if (color_ != null) hash ^= Color.GetHashCode();
      if (Label.Length != 0) hash ^= Label.GetHashCode();
      if (Wireframe != false) hash ^= Wireframe.GetHashCode();
      if (drawableCase_ == DrawableOneofCase.Frame) hash ^= Frame.GetHashCode();
      if (drawableCase_ == DrawableOneofCase.Sphere) hash ^= Sphere.GetHashCode();
      if (drawableCase_ == DrawableOneofCase.Box) hash ^= Box.GetHashCode();
      if (drawableCase_ == DrawableOneofCase.Arrow) hash ^= Arrow.GetHashCode();
      if (drawableCase_ == DrawableOneofCase.Capsule) hash ^= Capsule.GetHashCode();
      if (drawableCase_ == DrawableOneofCase.Cylinder) hash ^= Cylinder.GetHashCode();
      if (drawableCase_ == DrawableOneofCase.Linestrip) hash ^= Linestrip.GetHashCode();
      if (drawableCase_ == DrawableOneofCase.Points) hash ^= Points.GetHashCode();
      if (FrameNameDrawable.Length != 0) hash ^= FrameNameDrawable.GetHashCode();
      // Mixes the case number in so that, for example, an empty Frame and an empty Sphere with
      // equal hashes still tend to hash differently.
      hash ^= (int) drawableCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text for debugging via the protobuf JsonFormatter diagnostic mode.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (color_ != null) {
        // A raw tag is the field number shifted left by three with the wire type in the low bits:
        // field 1 with length-delimited type 2 gives (1 << 3) | 2 = 10.
        output.WriteRawTag(10);
        output.WriteMessage(Color);
      }
      if (Label.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Label);
      }
      if (Wireframe != false) {
        // Field 3 with varint type 0 gives 24; false is the default and is not written at all.
        output.WriteRawTag(24);
        output.WriteBool(Wireframe);
      }
      // At most one of these eight blocks runs, since drawableCase_ holds a single value; tags run
      // from 34 for field 4 to 90 for field 11.
      if (drawableCase_ == DrawableOneofCase.Frame) {
        output.WriteRawTag(34);
        output.WriteMessage(Frame);
      }
      if (drawableCase_ == DrawableOneofCase.Sphere) {
        output.WriteRawTag(42);
        output.WriteMessage(Sphere);
      }
      if (drawableCase_ == DrawableOneofCase.Box) {
        output.WriteRawTag(50);
        output.WriteMessage(Box);
      }
      if (drawableCase_ == DrawableOneofCase.Arrow) {
        output.WriteRawTag(58);
        output.WriteMessage(Arrow);
      }
      if (drawableCase_ == DrawableOneofCase.Capsule) {
        output.WriteRawTag(66);
        output.WriteMessage(Capsule);
      }
      if (drawableCase_ == DrawableOneofCase.Cylinder) {
        output.WriteRawTag(74);
        output.WriteMessage(Cylinder);
      }
      if (drawableCase_ == DrawableOneofCase.Linestrip) {
        output.WriteRawTag(82);
        output.WriteMessage(Linestrip);
      }
      if (drawableCase_ == DrawableOneofCase.Points) {
        output.WriteRawTag(90);
        output.WriteMessage(Points);
      }
      if (FrameNameDrawable.Length != 0) {
        // Field 12 as a length-delimited string: (12 << 3) | 2 = 98, still under 128 and so a
        // single tag byte.
        output.WriteRawTag(98);
        output.WriteString(FrameNameDrawable);
      }
      if (_unknownFields != null) {
        // Unknown fields are written last, after all known ones, so their relative order to known
        // fields is not kept.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Every known field here has a number of 15 or less, so each tag takes one byte, which is
      // the leading 1 in each term.
      int size = 0;
      if (color_ != null) {
        // ComputeMessageSize counts the length prefix and the nested body; for a Color with only R
        // = 5 that is 1 length byte plus 2 body bytes, so this term adds 1 + 3 = 4.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Color);
      }
      if (Label.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Label);
      }
      if (Wireframe != false) {
        // One tag byte plus one varint byte for true.
        size += 1 + 1;
      }
      if (drawableCase_ == DrawableOneofCase.Frame) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Frame);
      }
      if (drawableCase_ == DrawableOneofCase.Sphere) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Sphere);
      }
      if (drawableCase_ == DrawableOneofCase.Box) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Box);
      }
      if (drawableCase_ == DrawableOneofCase.Arrow) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Arrow);
      }
      if (drawableCase_ == DrawableOneofCase.Capsule) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Capsule);
      }
      if (drawableCase_ == DrawableOneofCase.Cylinder) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Cylinder);
      }
      if (drawableCase_ == DrawableOneofCase.Linestrip) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Linestrip);
      }
      if (drawableCase_ == DrawableOneofCase.Points) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Points);
      }
      if (FrameNameDrawable.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FrameNameDrawable);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DrawableProperties other) {
      if (other == null) {
        return;
      }
      // Color is merged field by field rather than replaced, so non-zero channels in other
      // overwrite and zero channels leave this message's values in place.
      if (other.color_ != null) {
        if (color_ == null) {
          Color = new global::Elraria.Api.DrawableProperties.Types.Color();
        }
        Color.MergeFrom(other.Color);
      }
      // Scalars and strings overwrite only when other's value is not the default, so merging can
      // never reset a field to empty or false.
      if (other.Label.Length != 0) {
        Label = other.Label;
      }
      if (other.Wireframe != false) {
        Wireframe = other.Wireframe;
      }
      if (other.FrameNameDrawable.Length != 0) {
        FrameNameDrawable = other.FrameNameDrawable;
      }
      // When this message already holds the same member, it is merged into; otherwise the getter
      // returns null, a new empty member is assigned, and that assignment discards the old member.
      // For example, this holding a Sphere merged with other holding a Box ends holding a copy of
      // the Box.
      switch (other.DrawableCase) {
        case DrawableOneofCase.Frame:
          if (Frame == null) {
            Frame = new global::Elraria.Api.DrawableFrame();
          }
          Frame.MergeFrom(other.Frame);
          break;
        case DrawableOneofCase.Sphere:
          if (Sphere == null) {
            Sphere = new global::Elraria.Api.DrawableSphere();
          }
          Sphere.MergeFrom(other.Sphere);
          break;
        case DrawableOneofCase.Box:
          if (Box == null) {
            Box = new global::Elraria.Api.DrawableBox();
          }
          Box.MergeFrom(other.Box);
          break;
        case DrawableOneofCase.Arrow:
          if (Arrow == null) {
            Arrow = new global::Elraria.Api.DrawableArrow();
          }
          Arrow.MergeFrom(other.Arrow);
          break;
        case DrawableOneofCase.Capsule:
          if (Capsule == null) {
            Capsule = new global::Elraria.Api.DrawableCapsule();
          }
          Capsule.MergeFrom(other.Capsule);
          break;
        case DrawableOneofCase.Cylinder:
          if (Cylinder == null) {
            Cylinder = new global::Elraria.Api.DrawableCylinder();
          }
          Cylinder.MergeFrom(other.Cylinder);
          break;
        case DrawableOneofCase.Linestrip:
          if (Linestrip == null) {
            Linestrip = new global::Elraria.Api.DrawableLineStrip();
          }
          Linestrip.MergeFrom(other.Linestrip);
          break;
        case DrawableOneofCase.Points:
          if (Points == null) {
            Points = new global::Elraria.Api.DrawablePoints();
          }
          Points.MergeFrom(other.Points);
          break;
      }

      // Combines both unknown sets; the result stays null when both are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length-limited nested message,
      // which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unrecognised tag is read and stored rather than skipped, including known field
            // numbers arriving with an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Color is read into the existing instance, so a field 1 that appears twice in the
            // input is merged, not replaced.
            if (color_ == null) {
              Color = new global::Elraria.Api.DrawableProperties.Types.Color();
            }
            input.ReadMessage(Color);
            break;
          }
          case 18: {
            Label = input.ReadString();
            break;
          }
          case 24: {
            Wireframe = input.ReadBool();
            break;
          }
          case 34: {
            // A fresh member is read so that a different previously active member is discarded; if
            // the same member was already active its contents are copied in first, so repeated
            // occurrences merge as in MergeFrom(DrawableProperties).
            global::Elraria.Api.DrawableFrame subBuilder = new global::Elraria.Api.DrawableFrame();
            if (drawableCase_ == DrawableOneofCase.Frame) {
              subBuilder.MergeFrom(Frame);
            }
            input.ReadMessage(subBuilder);
            // Assigning through the setter updates drawableCase_ to Frame.
            Frame = subBuilder;
            break;
          }
          case 42: {
            global::Elraria.Api.DrawableSphere subBuilder = new global::Elraria.Api.DrawableSphere();
            if (drawableCase_ == DrawableOneofCase.Sphere) {
              subBuilder.MergeFrom(Sphere);
            }
            input.ReadMessage(subBuilder);
            Sphere = subBuilder;
            break;
          }
          case 50: {
            global::Elraria.Api.DrawableBox subBuilder = new global::Elraria.Api.DrawableBox();
            if (drawableCase_ == DrawableOneofCase.Box) {
              subBuilder.MergeFrom(Box);
            }
            input.ReadMessage(subBuilder);
            Box = subBuilder;
            break;
          }
          case 58: {
            global::Elraria.Api.DrawableArrow subBuilder = new global::Elraria.Api.DrawableArrow();
            if (drawableCase_ == DrawableOneofCase.Arrow) {
              subBuilder.MergeFrom(Arrow);
            }
            input.ReadMessage(subBuilder);
            Arrow = subBuilder;
            break;
          }
          case 66: {
            global::Elraria.Api.DrawableCapsule subBuilder = new global::Elraria.Api.DrawableCapsule();
            if (drawableCase_ == DrawableOneofCase.Capsule) {
              subBuilder.MergeFrom(Capsule);
            }
            input.ReadMessage(subBuilder);
            Capsule = subBuilder;
            break;
          }
          case 74: {
            global::Elraria.Api.DrawableCylinder subBuilder = new global::Elraria.Api.DrawableCylinder();
            if (drawableCase_ == DrawableOneofCase.Cylinder) {
              subBuilder.MergeFrom(Cylinder);
            }
            input.ReadMessage(subBuilder);
            Cylinder = subBuilder;
            break;
          }
          case 82: {
            global::Elraria.Api.DrawableLineStrip subBuilder = new global::Elraria.Api.DrawableLineStrip();
            if (drawableCase_ == DrawableOneofCase.Linestrip) {
              subBuilder.MergeFrom(Linestrip);
            }
            input.ReadMessage(subBuilder);
            Linestrip = subBuilder;
            break;
          }
          case 90: {
            global::Elraria.Api.DrawablePoints subBuilder = new global::Elraria.Api.DrawablePoints();
            if (drawableCase_ == DrawableOneofCase.Points) {
              subBuilder.MergeFrom(Points);
            }
            input.ReadMessage(subBuilder);
            Points = subBuilder;
            break;
          }
          case 98: {
            // A repeated string field takes the last value read.
            FrameNameDrawable = input.ReadString();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the DrawableProperties message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// This message represents the RGBA values of a color of a drawn item.
      /// </summary>
      public sealed class Color : pb::IMessage<Color>
      {
        private static readonly pb::MessageParser<Color> _parser = new pb::MessageParser<Color>(() => new Color());
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Color> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Color is the first nested type declared in DrawableProperties, hence index 0.
          get { return global::Elraria.Api.DrawableProperties.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Color() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Color(Color other) : this() {
          // All four fields are value types, so plain assignment copies them.
          r_ = other.r_;
          g_ = other.g_;
          b_ = other.b_;
          a_ = other.a_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Color Clone() {
          return new Color(this);
        }

        /// <summary>Field number for the "r" field.</summary>
        public const int RFieldNumber = 1;
        /// <summary>
        /// R, G and B are signed 32-bit integers and this class enforces no range on them.
        /// </summary>
        private int r_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int R {
          get { return r_; }
          set {
            r_ = value;
          }
        }

        /// <summary>Field number for the "g" field.</summary>
        public const int GFieldNumber = 2;
        private int g_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int G {
          get { return g_; }
          set {
            g_ = value;
          }
        }

        /// <summary>Field number for the "b" field.</summary>
        public const int BFieldNumber = 3;
        private int b_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int B {
          get { return b_; }
          set {
            b_ = value;
          }
        }

        /// <summary>Field number for the "a" field.</summary>
        public const int AFieldNumber = 4;
        /// <summary>
        /// The alpha channel is a double, unlike the three integer channels.
        /// </summary>
        private double a_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double A {
          get { return a_; }
          set {
            a_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as Color);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(Color other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (R != other.R) return false;
          if (G != other.G) return false;
          if (B != other.B) return false;
          // Compares the bit patterns of the doubles, so NaN equals an identical NaN, which the ==
          // operator would not allow.
          if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(A, other.A)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          if (R != 0) hash ^= R.GetHashCode();
          if (G != 0) hash ^= G.GetHashCode();
          if (B != 0) hash ^= B.GetHashCode();
          // Uses the same bitwise comparer as Equals so that equal messages produce equal hashes.
          if (A != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(A);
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
          if (R != 0) {
            // Fields 1 to 3 use varint type 0: tags 8, 16 and 24.
            output.WriteRawTag(8);
            output.WriteInt32(R);
          }
          if (G != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(G);
          }
          if (B != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(B);
          }
          if (A != 0D) {
            // Field 4 with fixed 64-bit type 1 gives (4 << 3) | 1 = 33, followed by the eight
            // bytes of the double.
            output.WriteRawTag(33);
            output.WriteDouble(A);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (R != 0) {
            // A negative int32 is encoded as a ten-byte varint, so R = -1 adds 1 + 10 bytes, while
            // R = 200 adds 1 + 2.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(R);
          }
          if (G != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(G);
          }
          if (B != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(B);
          }
          if (A != 0D) {
            // One tag byte plus a fixed eight bytes, regardless of the value.
            size += 1 + 8;
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Color other) {
          if (other == null) {
            return;
          }
          if (other.R != 0) {
            // Zero counts as "not set", so a channel cannot be set to zero by merging.
            R = other.R;
          }
          if (other.G != 0) {
            G = other.G;
          }
          if (other.B != 0) {
            B = other.B;
          }
          if (other.A != 0D) {
            A = other.A;
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Fields may arrive in any order and may repeat; each read overwrites the previous
          // value.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 8: {
                R = input.ReadInt32();
                break;
              }
              case 16: {
                G = input.ReadInt32();
                break;
              }
              case 24: {
                B = input.ReadInt32();
                break;
              }
              // Tag 33 is read as a fixed eight-byte double to match what WriteTo emits for A.
              case 33: {
                A = input.ReadDouble();
                break;
              }
            }
          }
        }

      }

    }
    #endregion

  }

}

#endregion Designer generated code
