/*
 * Defines two protocol buffer message classes for a manipulation API. The first is a request with
 * an optional header and lease plus at most one of six command messages; the second is a grasp
 * override that holds a single enum. Each class parses itself from a CodedInputStream by switching
 * on wire tags and writes itself back in ascending field-number order. Tags it does not recognise
 * are kept, so they survive a round trip. The six command properties share one object slot tagged
 * by a case enum, so setting one replaces whichever was active before. CalculateSize must count
 * exactly the bytes WriteTo emits, because length-prefixed nesting of these messages depends on
 * that count.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Elraria.Api {

#region Messages
/// <summary>
/// Request message: header and lease are independent optional submessages, while the command fields
/// form a oneof stored in manipulationCmd_ and identified by manipulationCmdCase_. Those two fields
/// must always change together.
/// </summary>
public sealed class ManipulationApiRequest : pb::IMessage<ManipulationApiRequest> {
    /// <summary>
    /// Shared parser whose factory creates an empty request, which the parser then fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<ManipulationApiRequest> _parser = new pb::MessageParser<ManipulationApiRequest>(() => new ManipulationApiRequest());
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not know. It stays null until the
    /// first such field arrives, and WriteTo emits it after all known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ManipulationApiRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
        // Looks this message's descriptor up by its position in the file descriptor's message
        // list, so the index has to match that list or reflection would describe a different type.
        get { return global::Elraria.Api.ManipulationApiReflection.Descriptor.MessageTypes[14]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ManipulationApiRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ManipulationApiRequest(ManipulationApiRequest other) : this() {
        // Submessages are cloned rather than shared, so later edits to the copy cannot reach the
        // source. A null field stays null.
        header_ = other.header_ != null ? other.header_.Clone() : null;
        lease_ = other.lease_ != null ? other.lease_.Clone() : null;
        // Only the active command is cloned. When the source case is None no branch runs, and the
        // new object keeps its default None case with a null slot.
        switch (other.ManipulationCmdCase) {
            case ManipulationCmdOneofCase.WalkToObjectRayInWorld:
                WalkToObjectRayInWorld = other.WalkToObjectRayInWorld.Clone();
                break;
            case ManipulationCmdOneofCase.WalkToObjectInImage:
                WalkToObjectInImage = other.WalkToObjectInImage.Clone();
                break;
            case ManipulationCmdOneofCase.PickObject:
                PickObject = other.PickObject.Clone();
                break;
            case ManipulationCmdOneofCase.PickObjectInImage:
                PickObjectInImage = other.PickObjectInImage.Clone();
                break;
            case ManipulationCmdOneofCase.PickObjectRayInWorld:
                PickObjectRayInWorld = other.PickObjectRayInWorld.Clone();
                break;
            case ManipulationCmdOneofCase.PickObjectExecutePlan:
                PickObjectExecutePlan = other.PickObjectExecutePlan.Clone();
                break;
        }

        // The unknown-field set is cloned as well, so the copy re-emits the same unrecognised
        // bytes as the source.
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ManipulationApiRequest Clone() {
        // Deep copy through the copy constructor; the result is equal to this object under Equals
        // but shares no mutable submessage with it.
        return new ManipulationApiRequest(this);
    }

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    /// <summary>
    /// Null means the header is absent: WriteTo skips it, CalculateSize adds nothing and MergeFrom
    /// creates it on demand.
    /// </summary>
    private global::Elraria.Api.RequestHeader header_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.RequestHeader Header {
        get { return header_; }
        set {
            // Assigning null clears the header, and nothing more than a reference is stored, so
            // the caller and this message share the object.
            header_ = value;
        }
    }

    /// <summary>Field number for the "lease" field.</summary>
    public const int LeaseFieldNumber = 2;
    /// <summary>
    /// Same absent-when-null rule as header_, written with tag 18 (field 2, length-delimited).
    /// </summary>
    private global::Elraria.Api.Lease lease_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Lease Lease {
        get { return lease_; }
        set {
            lease_ = value;
        }
    }

    /// <summary>Field number for the "walk_to_object_ray_in_world" field.</summary>
    public const int WalkToObjectRayInWorldFieldNumber = 12;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.WalkToObjectRayInWorld WalkToObjectRayInWorld {
        // Returns the object only while the case says this member is active; otherwise it returns
        // null, even though the shared slot may hold another command.
        get { return manipulationCmdCase_ == ManipulationCmdOneofCase.WalkToObjectRayInWorld ? (global::Elraria.Api.WalkToObjectRayInWorld) manipulationCmd_ : null; }
        set {
            // Writing the slot and the case together is what keeps the oneof single-valued. For
            // example, setting PickObject after this member switches the case to PickObject, and
            // this getter then returns null.
            manipulationCmd_ = value;
            // A null value resets the case to None, so assigning null to any command member clears
            // the whole oneof, including a different active member.
            manipulationCmdCase_ = value == null ? ManipulationCmdOneofCase.None : ManipulationCmdOneofCase.WalkToObjectRayInWorld;
        }
    }

    /// <summary>Field number for the "walk_to_object_in_image" field.</summary>
    public const int WalkToObjectInImageFieldNumber = 13;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.WalkToObjectInImage WalkToObjectInImage {
        get { return manipulationCmdCase_ == ManipulationCmdOneofCase.WalkToObjectInImage ? (global::Elraria.Api.WalkToObjectInImage) manipulationCmd_ : null; }
        set {
            manipulationCmd_ = value;
            manipulationCmdCase_ = value == null ? ManipulationCmdOneofCase.None : ManipulationCmdOneofCase.WalkToObjectInImage;
        }
    }

    /// <summary>Field number for the "pick_object" field.</summary>
    public const int PickObjectFieldNumber = 10;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.PickObject PickObject {
        get { return manipulationCmdCase_ == ManipulationCmdOneofCase.PickObject ? (global::Elraria.Api.PickObject) manipulationCmd_ : null; }
        set {
            manipulationCmd_ = value;
            manipulationCmdCase_ = value == null ? ManipulationCmdOneofCase.None : ManipulationCmdOneofCase.PickObject;
        }
    }

    /// <summary>Field number for the "pick_object_in_image" field.</summary>
    public const int PickObjectInImageFieldNumber = 11;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.PickObjectInImage PickObjectInImage {
        get { return manipulationCmdCase_ == ManipulationCmdOneofCase.PickObjectInImage ? (global::Elraria.Api.PickObjectInImage) manipulationCmd_ : null; }
        set {
            manipulationCmd_ = value;
            manipulationCmdCase_ = value == null ? ManipulationCmdOneofCase.None : ManipulationCmdOneofCase.PickObjectInImage;
        }
    }

    /// <summary>Field number for the "pick_object_ray_in_world" field.</summary>
    public const int PickObjectRayInWorldFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.PickObjectRayInWorld PickObjectRayInWorld {
        get { return manipulationCmdCase_ == ManipulationCmdOneofCase.PickObjectRayInWorld ? (global::Elraria.Api.PickObjectRayInWorld) manipulationCmd_ : null; }
        set {
            manipulationCmd_ = value;
            manipulationCmdCase_ = value == null ? ManipulationCmdOneofCase.None : ManipulationCmdOneofCase.PickObjectRayInWorld;
        }
    }

    /// <summary>Field number for the "pick_object_execute_plan" field.</summary>
    public const int PickObjectExecutePlanFieldNumber = 14;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.PickObjectExecutePlan PickObjectExecutePlan {
        get { return manipulationCmdCase_ == ManipulationCmdOneofCase.PickObjectExecutePlan ? (global::Elraria.Api.PickObjectExecutePlan) manipulationCmd_ : null; }
        set {
            manipulationCmd_ = value;
            manipulationCmdCase_ = value == null ? ManipulationCmdOneofCase.None : ManipulationCmdOneofCase.PickObjectExecutePlan;
        }
    }

    /// <summary>
    /// Single storage slot for whichever command is active; its runtime type matches
    /// manipulationCmdCase_ whenever the case is not None.
    /// </summary>
    private object manipulationCmd_;
    /// <summary>Enum of possible cases for the "manipulation_cmd" oneof.</summary>
    public enum ManipulationCmdOneofCase {
        /// <summary>
        /// Each case value equals the field number of its member, for example PickObjectRayInWorld
        /// = 4. None = 0 marks that no command is set.
        /// </summary>
        None = 0,
        WalkToObjectRayInWorld = 12,
        WalkToObjectInImage = 13,
        PickObject = 10,
        PickObjectInImage = 11,
        PickObjectRayInWorld = 4,
        PickObjectExecutePlan = 14,
    }
    /// <summary>
    /// Starts at None, so a fresh request has no command and every command getter returns null.
    /// </summary>
    private ManipulationCmdOneofCase manipulationCmdCase_ = ManipulationCmdOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ManipulationCmdOneofCase ManipulationCmdCase {
        get { return manipulationCmdCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearManipulationCmd() {
        // Clears both the case and the slot, which drops any reference to the former command.
        manipulationCmdCase_ = ManipulationCmdOneofCase.None;
        manipulationCmd_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
        // A plain cast with as turns any other type, or null, into null, and the typed Equals
        // returns false for that.
        return Equals(other as ManipulationApiRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ManipulationApiRequest other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        // object.Equals treats two nulls as equal and otherwise defers to the submessage's own
        // Equals, so absent fields match absent fields.
        if (!object.Equals(Header, other.Header)) return false;
        if (!object.Equals(Lease, other.Lease)) return false;
        // Inactive command getters return null on both sides, so only the active member is really
        // compared in these six checks.
        if (!object.Equals(WalkToObjectRayInWorld, other.WalkToObjectRayInWorld)) return false;
        if (!object.Equals(WalkToObjectInImage, other.WalkToObjectInImage)) return false;
        if (!object.Equals(PickObject, other.PickObject)) return false;
        if (!object.Equals(PickObjectInImage, other.PickObjectInImage)) return false;
        if (!object.Equals(PickObjectRayInWorld, other.PickObjectRayInWorld)) return false;
        if (!object.Equals(PickObjectExecutePlan, other.PickObjectExecutePlan)) return false;
        // The case check still matters when both active members are equal by value, because the
        // commands could be of different types.
        if (ManipulationCmdCase != other.ManipulationCmdCase) return false;
        // Unknown fields take part in equality, so two requests that differ only in unrecognised
        // wire data are not equal.
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
        // XOR-combines the hashes of present fields; absent fields contribute nothing, in line
        // with Equals treating nulls as equal.
        int hash = 1;
        if (header_ != null) hash ^= Header.GetHashCode();
        if (lease_ != null) hash ^= Lease.GetHashCode();
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.WalkToObjectRayInWorld) hash ^= WalkToObjectRayInWorld.GetHashCode();
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.WalkToObjectInImage) hash ^= WalkToObjectInImage.GetHashCode();
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.PickObject) hash ^= PickObject.GetHashCode();
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.PickObjectInImage) hash ^= PickObjectInImage.GetHashCode();
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.PickObjectRayInWorld) hash ^= PickObjectRayInWorld.GetHashCode();
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.PickObjectExecutePlan) hash ^= PickObjectExecutePlan.GetHashCode();
        // The case number is mixed in separately, so the same command content under different
        // cases tends to hash apart.
        hash ^= (int) manipulationCmdCase_;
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
        // Fields are written in ascending field number: 1, 2, then the oneof members 4, 10, 11,
        // 12, 13, 14.
        if (header_ != null) {
            // Tag byte 10 is field 1 with wire type 2 (1 × 8 + 2); the message is written after it
            // with a length prefix.
            output.WriteRawTag(10);
            output.WriteMessage(Header);
        }
        if (lease_ != null) {
            output.WriteRawTag(18);
            output.WriteMessage(Lease);
        }
        // Tag 34 is field 4 with wire type 2 (4 × 8 + 2). The later tags follow the same rule: 82,
        // 90, 98, 106 and 114 for fields 10 to 14.
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.PickObjectRayInWorld) {
            output.WriteRawTag(34);
            output.WriteMessage(PickObjectRayInWorld);
        }
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.PickObject) {
            output.WriteRawTag(82);
            output.WriteMessage(PickObject);
        }
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.PickObjectInImage) {
            output.WriteRawTag(90);
            output.WriteMessage(PickObjectInImage);
        }
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.WalkToObjectRayInWorld) {
            output.WriteRawTag(98);
            output.WriteMessage(WalkToObjectRayInWorld);
        }
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.WalkToObjectInImage) {
            output.WriteRawTag(106);
            output.WriteMessage(WalkToObjectInImage);
        }
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.PickObjectExecutePlan) {
            output.WriteRawTag(114);
            output.WriteMessage(PickObjectExecutePlan);
        }
        // Unknown fields go last, keeping bytes from other schema versions in the output.
        if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
        // Must equal the byte count WriteTo produces; the order of the terms differs from WriteTo,
        // but the sum does not.
        int size = 0;
        if (header_ != null) {
            // The leading 1 is the tag byte. Every field number here is at most 15, so each tag
            // fits in one varint byte, and ComputeMessageSize adds the length prefix plus the
            // body.
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
        }
        if (lease_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Lease);
        }
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.WalkToObjectRayInWorld) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(WalkToObjectRayInWorld);
        }
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.WalkToObjectInImage) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(WalkToObjectInImage);
        }
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.PickObject) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(PickObject);
        }
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.PickObjectInImage) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(PickObjectInImage);
        }
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.PickObjectRayInWorld) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(PickObjectRayInWorld);
        }
        if (manipulationCmdCase_ == ManipulationCmdOneofCase.PickObjectExecutePlan) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(PickObjectExecutePlan);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ManipulationApiRequest other) {
        // Merging from null is a no-op rather than an error.
        if (other == null) {
            return;
        }
        // Present submessages are merged field by field into ours, creating an empty one first, so
        // values already set here survive unless the source overrides them.
        if (other.header_ != null) {
            if (header_ == null) {
                Header = new global::Elraria.Api.RequestHeader();
            }
            Header.MergeFrom(other.Header);
        }
        if (other.lease_ != null) {
            if (lease_ == null) {
                Lease = new global::Elraria.Api.Lease();
            }
            Lease.MergeFrom(other.Lease);
        }
        // When the source command differs from ours, our getter for that case returns null. A new
        // instance is then assigned, which replaces our old command, and the source is merged into
        // it.
        switch (other.ManipulationCmdCase) {
            case ManipulationCmdOneofCase.WalkToObjectRayInWorld:
                // The null test goes through the case-checked getter, not the slot, so a command
                // of another type in the slot still counts as absent.
                if (WalkToObjectRayInWorld == null) {
                    WalkToObjectRayInWorld = new global::Elraria.Api.WalkToObjectRayInWorld();
                }
                WalkToObjectRayInWorld.MergeFrom(other.WalkToObjectRayInWorld);
                break;
            case ManipulationCmdOneofCase.WalkToObjectInImage:
                if (WalkToObjectInImage == null) {
                    WalkToObjectInImage = new global::Elraria.Api.WalkToObjectInImage();
                }
                WalkToObjectInImage.MergeFrom(other.WalkToObjectInImage);
                break;
            case ManipulationCmdOneofCase.PickObject:
                if (PickObject == null) {
                    PickObject = new global::Elraria.Api.PickObject();
                }
                PickObject.MergeFrom(other.PickObject);
                break;
            case ManipulationCmdOneofCase.PickObjectInImage:
                if (PickObjectInImage == null) {
                    PickObjectInImage = new global::Elraria.Api.PickObjectInImage();
                }
                PickObjectInImage.MergeFrom(other.PickObjectInImage);
                break;
            case ManipulationCmdOneofCase.PickObjectRayInWorld:
                if (PickObjectRayInWorld == null) {
                    PickObjectRayInWorld = new global::Elraria.Api.PickObjectRayInWorld();
                }
                PickObjectRayInWorld.MergeFrom(other.PickObjectRayInWorld);
                break;
            case ManipulationCmdOneofCase.PickObjectExecutePlan:
                if (PickObjectExecutePlan == null) {
                    PickObjectExecutePlan = new global::Elraria.Api.PickObjectExecutePlan();
                }
                PickObjectExecutePlan.MergeFrom(other.PickObjectExecutePlan);
                break;
        }

        // Unknown fields from both sides are combined instead of replaced.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        // ReadTag returns 0 at the end of the input, which ends the loop. Each tag is then
        // dispatched to its field.
        while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                    // Unrecognised tags are stored with their data rather than skipped, so WriteTo
                    // can reproduce them.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                    break;
                // A repeated header field merges into the existing header rather than replacing
                // it, because ReadMessage fills the object it is given.
                case 10: {
                    if (header_ == null) {
                        Header = new global::Elraria.Api.RequestHeader();
                    }
                    input.ReadMessage(Header);
                    break;
                }
                case 18: {
                    if (lease_ == null) {
                        Lease = new global::Elraria.Api.Lease();
                    }
                    input.ReadMessage(Lease);
                    break;
                }
                case 34: {
                    // Each oneof member is parsed into a fresh builder. If the same member is
                    // already active, its current contents are merged in first, so repeated
                    // occurrences of a field accumulate.
                    global::Elraria.Api.PickObjectRayInWorld subBuilder = new global::Elraria.Api.PickObjectRayInWorld();
                    if (manipulationCmdCase_ == ManipulationCmdOneofCase.PickObjectRayInWorld) {
                        subBuilder.MergeFrom(PickObjectRayInWorld);
                    }
                    // ReadMessage reads the length prefix and fills subBuilder from exactly that
                    // many bytes.
                    input.ReadMessage(subBuilder);
                    // Assigning through the setter switches the case. When another member was
                    // active before this tag, it is discarded, so the last command on the wire
                    // wins.
                    PickObjectRayInWorld = subBuilder;
                    break;
                }
                case 82: {
                    global::Elraria.Api.PickObject subBuilder = new global::Elraria.Api.PickObject();
                    if (manipulationCmdCase_ == ManipulationCmdOneofCase.PickObject) {
                        subBuilder.MergeFrom(PickObject);
                    }
                    input.ReadMessage(subBuilder);
                    PickObject = subBuilder;
                    break;
                }
                case 90: {
                    global::Elraria.Api.PickObjectInImage subBuilder = new global::Elraria.Api.PickObjectInImage();
                    if (manipulationCmdCase_ == ManipulationCmdOneofCase.PickObjectInImage) {
                        subBuilder.MergeFrom(PickObjectInImage);
                    }
                    input.ReadMessage(subBuilder);
                    PickObjectInImage = subBuilder;
                    break;
                }
                case 98: {
                    global::Elraria.Api.WalkToObjectRayInWorld subBuilder = new global::Elraria.Api.WalkToObjectRayInWorld();
                    if (manipulationCmdCase_ == ManipulationCmdOneofCase.WalkToObjectRayInWorld) {
                        subBuilder.MergeFrom(WalkToObjectRayInWorld);
                    }
                    input.ReadMessage(subBuilder);
                    WalkToObjectRayInWorld = subBuilder;
                    break;
                }
                case 106: {
                    global::Elraria.Api.WalkToObjectInImage subBuilder = new global::Elraria.Api.WalkToObjectInImage();
                    if (manipulationCmdCase_ == ManipulationCmdOneofCase.WalkToObjectInImage) {
                        subBuilder.MergeFrom(WalkToObjectInImage);
                    }
                    input.ReadMessage(subBuilder);
                    WalkToObjectInImage = subBuilder;
                    break;
                }
                case 114: {
                    global::Elraria.Api.PickObjectExecutePlan subBuilder = new global::Elraria.Api.PickObjectExecutePlan();
                    if (manipulationCmdCase_ == ManipulationCmdOneofCase.PickObjectExecutePlan) {
                        subBuilder.MergeFrom(PickObjectExecutePlan);
                    }
                    input.ReadMessage(subBuilder);
                    PickObjectExecutePlan = subBuilder;
                    break;
                }
            }
        }
    }

}

/// <summary>
/// Grasp override message holding one enum field; the value Unknown (0) counts as unset throughout.
/// </summary>
public sealed class ApiGraspOverride : pb::IMessage<ApiGraspOverride> {
    private static readonly pb::MessageParser<ApiGraspOverride> _parser = new pb::MessageParser<ApiGraspOverride>(() => new ApiGraspOverride());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ApiGraspOverride> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
        get { return global::Elraria.Api.ManipulationApiReflection.Descriptor.MessageTypes[15]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ApiGraspOverride() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ApiGraspOverride(ApiGraspOverride other) : this() {
        // An enum is a value type, so plain assignment copies it; only the unknown-field set needs
        // a separate clone.
        overrideRequest_ = other.overrideRequest_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ApiGraspOverride Clone() {
        return new ApiGraspOverride(this);
    }

    /// <summary>Field number for the "override_request" field.</summary>
    public const int OverrideRequestFieldNumber = 1;
    /// <summary>
    /// Defaults to Unknown, so a new message and one parsed from empty input look the same.
    /// </summary>
    private global::Elraria.Api.ApiGraspOverride.Types.Override overrideRequest_ = global::Elraria.Api.ApiGraspOverride.Types.Override.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.ApiGraspOverride.Types.Override OverrideRequest {
        get { return overrideRequest_; }
        set {
            overrideRequest_ = value;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
        return Equals(other as ApiGraspOverride);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ApiGraspOverride other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        // Compared directly, so an explicit Unknown and the default are the same state.
        if (OverrideRequest != other.OverrideRequest) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
        int hash = 1;
        // Unknown contributes nothing, which keeps the hash of a default message equal to one that
        // was never set.
        if (OverrideRequest != global::Elraria.Api.ApiGraspOverride.Types.Override.Unknown) hash ^= OverrideRequest.GetHashCode();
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
        // Unknown is omitted from the output, so writing a default message produces no bytes for
        // this field.
        if (OverrideRequest != global::Elraria.Api.ApiGraspOverride.Types.Override.Unknown) {
            // Tag 8 is field 1 with wire type 0 (1 × 8 + 0), followed by the enum's integer as a
            // varint.
            output.WriteRawTag(8);
            output.WriteEnum((int) OverrideRequest);
        }
        if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
        int size = 0;
        // One tag byte plus the varint size of the enum value, and only when WriteTo would write
        // it. For example, Holding (1) costs 2 bytes in total.
        if (OverrideRequest != global::Elraria.Api.ApiGraspOverride.Types.Override.Unknown) {
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) OverrideRequest);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ApiGraspOverride other) {
        if (other == null) {
            return;
        }
        // Only a set value overrides ours, so merging a default message leaves our current value
        // unchanged.
        if (other.OverrideRequest != global::Elraria.Api.ApiGraspOverride.Types.Override.Unknown) {
            OverrideRequest = other.OverrideRequest;
        }
        // Unknown fields from the source are added to ours instead of replacing them.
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
                case 8: {
                    // The integer is cast straight to the enum, so a number outside the named
                    // members is kept as is, and WriteTo writes it back out.
                    OverrideRequest = (global::Elraria.Api.ApiGraspOverride.Types.Override) input.ReadEnum();
                    break;
                }
            }
        }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the ApiGraspOverride message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
        /// <summary>
        /// Values of the override request. Unknown = 0 is the default and is never written to the
        /// wire.
        /// </summary>
        public enum Override {
            [pbr::OriginalName("OVERRIDE_UNKNOWN")] Unknown = 0,
            [pbr::OriginalName("OVERRIDE_HOLDING")] Holding = 1,
            [pbr::OriginalName("OVERRIDE_NOT_HOLDING")] NotHolding = 2,
        }

    }
    #endregion

}

#endregion

}
