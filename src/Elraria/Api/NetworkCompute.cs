/*
 * Defines three protobuf messages for a network compute call: a request that wraps a header, input
 * data and a server configuration; input data whose image is a oneof of an inline Image or an
 * ImageSourceAndService reference, plus opaque Any data, a model name, a confidence threshold and
 * a rotation mode; and the source-and-service pair itself. Each type parses in
 * MergeFrom(CodedInputStream), serializes through matching WriteTo and CalculateSize walks, and
 * compares via Equals and GetHashCode. Default values (null message, empty string, zero, Unknown)
 * are skipped on write, and unrecognised tags are kept and written back.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using wkt = global::Google.Protobuf.WellKnownTypes;
namespace Elraria.Api {

  #region Messages
  /// <summary>
  /// Message to run a Network Compute Computation on a set of input data
  /// </summary>
  public sealed class NetworkComputeRequest : pb::IMessage<NetworkComputeRequest> {
    /// <summary>
    /// Holds fields read from the wire whose tags no case in MergeFrom recognises. It stays null
    /// until the first such field arrives. It is written back after the known fields, so
    /// unrecognised data survives a parse-and-write round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NetworkComputeRequest> Parser { get { return _parser; } }
    /// <summary>
    /// The factory lambda gives each parse a fresh empty instance, which MergeFrom then fills.
    /// </summary>
    private static readonly pb::MessageParser<NetworkComputeRequest> _parser = new pb::MessageParser<NetworkComputeRequest>(() => new NetworkComputeRequest());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 is this message's position in the file descriptor's message list, so it must stay
      // aligned with the order of messages in that descriptor. A wrong index would hand reflection
      // and JSON formatting the descriptor of a different message.
      get { return global::Elraria.Api.NetworkComputeBridgeReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NetworkComputeRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NetworkComputeRequest(NetworkComputeRequest other) : this() {
      // Each sub-message is cloned rather than shared, so changing the copy's header, input data
      // or server config never reaches the source. A null field stays null.
      header_ = other.header_ != null ? other.header_.Clone() : null;
      inputData_ = other.inputData_ != null ? other.inputData_.Clone() : null;
      serverConfig_ = other.serverConfig_ != null ? other.serverConfig_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NetworkComputeRequest Clone() {
      return new NetworkComputeRequest(this);
    }

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    /// <summary>
    /// Null means the header is absent. WriteTo and CalculateSize skip it, and Equals treats two
    /// nulls as equal.
    /// </summary>
    private global::Elraria.Api.RequestHeader header_;
    /// <summary>
    /// Common request header.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.RequestHeader Header {
      get { return header_; }
      // Unlike the string setters in this file, null is accepted here and simply marks the field
      // as unset.
      set {
        header_ = value;
      }
    }

    /// <summary>Field number for the "input_data" field.</summary>
    public const int InputDataFieldNumber = 2;
    private global::Elraria.Api.NetworkComputeInputData inputData_;
    /// <summary>
    /// Input data for the compute
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.NetworkComputeInputData InputData {
      get { return inputData_; }
      set {
        inputData_ = value;
      }
    }

    /// <summary>Field number for the "server_config" field.</summary>
    public const int ServerConfigFieldNumber = 3;
    private global::Elraria.Api.NetworkComputeServerConfiguration serverConfig_;
    /// <summary>
    /// Server configurations
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.NetworkComputeServerConfiguration ServerConfig {
      get { return serverConfig_; }
      set {
        serverConfig_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, and the typed overload answers null with
      // false.
      return Equals(other as NetworkComputeRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NetworkComputeRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals returns true when both sides are null; otherwise it delegates to the
      // sub-message's own field-by-field Equals.
      if (!object.Equals(Header, other.Header)) return false;
      if (!object.Equals(InputData, other.InputData)) return false;
      if (!object.Equals(ServerConfig, other.ServerConfig)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in the hash of each set field, so unset fields contribute
      // nothing. Equal messages therefore hash alike, because Equals also treats unset fields on
      // both sides as equal.
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      if (inputData_ != null) hash ^= InputData.GetHashCode();
      if (serverConfig_ != null) hash ^= ServerConfig.GetHashCode();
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
      if (header_ != null) {
        // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10. Likewise 18
        // and 26 below are fields 2 and 3. WriteMessage then writes the sub-message's length
        // followed by its bytes.
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (inputData_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(InputData);
      }
      if (serverConfig_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(ServerConfig);
      }
      // Unknown fields go last, after the known ones, exactly as they were captured while parsing.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (header_ != null) {
        // The 1 counts the single tag byte, which is enough because field numbers up to 15 encode
        // in one byte. ComputeMessageSize adds the length prefix and the nested message's own
        // CalculateSize.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (inputData_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(InputData);
      }
      if (serverConfig_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ServerConfig);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NetworkComputeRequest other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      if (other.header_ != null) {
        // A sub-message set on other is merged into this one field by field instead of replacing
        // it, creating an empty instance first when this side has none. A sub-message unset on
        // other leaves this side untouched.
        if (header_ == null) {
          Header = new global::Elraria.Api.RequestHeader();
        }
        Header.MergeFrom(other.Header);
      }
      if (other.inputData_ != null) {
        if (inputData_ == null) {
          InputData = new global::Elraria.Api.NetworkComputeInputData();
        }
        InputData.MergeFrom(other.InputData);
      }
      if (other.serverConfig_ != null) {
        if (serverConfig_ == null) {
          ServerConfig = new global::Elraria.Api.NetworkComputeServerConfiguration();
        }
        ServerConfig.MergeFrom(other.ServerConfig);
      }
      // Combines both unknown-field sets; either may be null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the end of an enclosing length-limited
      // message, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below is preserved in _unknownFields instead of being rejected.
            // This includes a known field number arriving with an unexpected wire type, since each
            // case matches the full tag.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If the header appears more than once in the stream, later occurrences are read into
            // the existing instance and merge with it rather than replacing it.
            if (header_ == null) {
              Header = new global::Elraria.Api.RequestHeader();
            }
            input.ReadMessage(Header);
            break;
          }
          case 18: {
            if (inputData_ == null) {
              InputData = new global::Elraria.Api.NetworkComputeInputData();
            }
            input.ReadMessage(InputData);
            break;
          }
          case 26: {
            if (serverConfig_ == null) {
              ServerConfig = new global::Elraria.Api.NetworkComputeServerConfiguration();
            }
            input.ReadMessage(ServerConfig);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// ImageSource and ImageService, that can be used as inputs for NetworkCompute
  /// Corresponds to NetworkComputeInputData.image_source_and_service
  /// </summary>
  public sealed class ImageSourceAndService : pb::IMessage<ImageSourceAndService> {
    /// <summary>
    /// Captures unrecognised tags so that WriteTo can emit them unchanged after the two string
    /// fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ImageSourceAndService> Parser { get { return _parser; } }
    private static readonly pb::MessageParser<ImageSourceAndService> _parser = new pb::MessageParser<ImageSourceAndService>(() => new ImageSourceAndService());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 4 in the same descriptor message list; it must stay aligned with the message order
      // there.
      get { return global::Elraria.Api.NetworkComputeBridgeReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ImageSourceAndService() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ImageSourceAndService(ImageSourceAndService other) : this() {
      // Strings are immutable, so copying the references gives an independent copy without any
      // cloning.
      imageSource_ = other.imageSource_;
      imageService_ = other.imageService_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ImageSourceAndService Clone() {
      return new ImageSourceAndService(this);
    }

    /// <summary>Field number for the "image_source" field.</summary>
    public const int ImageSourceFieldNumber = 1;
    /// <summary>
    /// Defaults to the empty string rather than null. Empty means unset and is not written to the
    /// wire.
    /// </summary>
    private string imageSource_ = "";
    /// <summary>
    /// An image source name from an ImageSource service.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ImageSource {
      get { return imageSource_; }
      set {
        // CheckNotNull throws ArgumentNullException for null. This keeps the field non-null, so
        // the Length checks below never dereference null.
        imageSource_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "image_service" field.</summary>
    public const int ImageServiceFieldNumber = 2;
    private string imageService_ = "";
    /// <summary>
    /// The service that provides the image source. If set, it would only try to get the image from the specified
    /// ImageService.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ImageService {
      get { return imageService_; }
      set {
        imageService_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ImageSourceAndService);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ImageSourceAndService other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The string != operator compares by value, character by character.
      if (ImageSource != other.ImageSource) return false;
      if (ImageService != other.ImageService) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings are skipped, matching WriteTo, so an instance with both strings empty and no
      // unknown fields hashes to 1.
      if (ImageSource.Length != 0) hash ^= ImageSource.GetHashCode();
      if (ImageService.Length != 0) hash ^= ImageService.GetHashCode();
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
      // Tag 10 is field 1, length-delimited. WriteString emits the UTF-8 byte length followed by
      // the bytes.
      if (ImageSource.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ImageSource);
      }
      if (ImageService.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ImageService);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ImageSource.Length != 0) {
        // One tag byte, plus the length prefix and the UTF-8 bytes of the string.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ImageSource);
      }
      if (ImageService.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ImageService);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ImageSourceAndService other) {
      if (other == null) {
        return;
      }
      // Only non-empty strings overwrite, so merging cannot clear a value. An empty ImageSource on
      // other leaves this one as it was.
      if (other.ImageSource.Length != 0) {
        ImageSource = other.ImageSource;
      }
      if (other.ImageService.Length != 0) {
        ImageService = other.ImageService;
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
            // A later occurrence of the same tag overwrites the earlier value, so the last one
            // wins.
            ImageSource = input.ReadString();
            break;
          }
          case 18: {
            ImageService = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Input Data for the compute
  /// </summary>
  public sealed class NetworkComputeInputData : pb::IMessage<NetworkComputeInputData> {
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NetworkComputeInputData> Parser { get { return _parser; } }
    private static readonly pb::MessageParser<NetworkComputeInputData> _parser = new pb::MessageParser<NetworkComputeInputData>(() => new NetworkComputeInputData());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 5 in the same descriptor message list.
      get { return global::Elraria.Api.NetworkComputeBridgeReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NetworkComputeInputData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NetworkComputeInputData(NetworkComputeInputData other) : this() {
      // OtherData is cloned deeply. The model name, confidence and rotation are copied directly.
      otherData_ = other.otherData_ != null ? other.otherData_.Clone() : null;
      modelName_ = other.modelName_;
      minConfidence_ = other.minConfidence_;
      rotateImage_ = other.rotateImage_;
      // Only the active oneof member is cloned, and assigning it through the property also sets
      // inputCase_. When InputCase is None nothing is assigned, and the copy keeps its default of
      // None.
      switch (other.InputCase) {
        case InputOneofCase.ImageSourceAndService:
          ImageSourceAndService = other.ImageSourceAndService.Clone();
          break;
        case InputOneofCase.Image:
          Image = other.Image.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NetworkComputeInputData Clone() {
      return new NetworkComputeInputData(this);
    }

    /// <summary>Field number for the "image_source_and_service" field.</summary>
    public const int ImageSourceAndServiceFieldNumber = 7;
    /// <summary>
    /// ImageSourceAndService is an image source name from an ImageSource, and the ImageService that provides the image
    /// source. If set, the input image would be the image from this ImageSource.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.ImageSourceAndService ImageSourceAndService {
      // The getter returns null whenever another case is active. Reading ImageSourceAndService
      // after Image was set therefore yields null, not a stale value.
      get { return inputCase_ == InputOneofCase.ImageSourceAndService ? (global::Elraria.Api.ImageSourceAndService) input_ : null; }
      set {
        // Setting a value replaces whatever input_ held, including an Image, and switches the
        // case. Setting null clears the oneof to None, even when Image was the active case.
        input_ = value;
        inputCase_ = value == null ? InputOneofCase.None : InputOneofCase.ImageSourceAndService;
      }
    }

    /// <summary>Field number for the "image" field.</summary>
    public const int ImageFieldNumber = 2;
    /// <summary>
    /// Single image to use as the input for the prediction
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.Image Image {
      get { return inputCase_ == InputOneofCase.Image ? (global::Elraria.Api.Image) input_ : null; }
      set {
        // Shares input_ with ImageSourceAndService, so assigning an Image discards a previously
        // set ImageSourceAndService.
        input_ = value;
        inputCase_ = value == null ? InputOneofCase.None : InputOneofCase.Image;
      }
    }

    /// <summary>Field number for the "other_data" field.</summary>
    public const int OtherDataFieldNumber = 3;
    /// <summary>
    /// Null means absent. The Any wraps a packed message together with its type URL.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Any otherData_;
    /// <summary>
    /// "Opaque" data to accompany the image.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Any OtherData {
      get { return otherData_; }
      set {
        otherData_ = value;
      }
    }

    /// <summary>Field number for the "model_name" field.</summary>
    public const int ModelNameFieldNumber = 4;
    /// <summary>
    /// Empty means unset: the model name is then neither written, hashed nor merged over another
    /// value.
    /// </summary>
    private string modelName_ = "";
    /// <summary>
    /// Which model to use for inference
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ModelName {
      get { return modelName_; }
      set {
        modelName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "min_confidence" field.</summary>
    public const int MinConfidenceFieldNumber = 5;
    /// <summary>
    /// Zero counts as unset: it is neither written nor merged. An explicit threshold of 0 and no
    /// threshold therefore look the same on the wire.
    /// </summary>
    private float minConfidence_;
    /// <summary>
    /// Minimum confidence an object must have to be returned to the service
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float MinConfidence {
      get { return minConfidence_; }
      set {
        minConfidence_ = value;
      }
    }

    /// <summary>Field number for the "rotate_image" field.</summary>
    public const int RotateImageFieldNumber = 6;
    /// <summary>
    /// Starts as Unknown (0), the enum's default. That value is treated as unset and is never
    /// written.
    /// </summary>
    private global::Elraria.Api.NetworkComputeInputData.Types.RotateImage rotateImage_ = global::Elraria.Api.NetworkComputeInputData.Types.RotateImage.Unknown;
    /// <summary>
    /// Whether or not the image needs to be rotated, and if so, how.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.NetworkComputeInputData.Types.RotateImage RotateImage {
      get { return rotateImage_; }
      set {
        rotateImage_ = value;
      }
    }

    /// <summary>
    /// Holds the single active oneof member as an object. inputCase_ records which type it is, and
    /// the typed getters cast only when the case matches.
    /// </summary>
    private object input_;
    /// <summary>Enum of possible cases for the "input" oneof.</summary>
    public enum InputOneofCase {
      None = 0,
      /// <summary>
      /// Case values equal the members' field numbers: 7 for image_source_and_service and 2 for
      /// image.
      /// </summary>
      ImageSourceAndService = 7,
      Image = 2,
    }
    private InputOneofCase inputCase_ = InputOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public InputOneofCase InputCase {
      get { return inputCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearInput() {
      // Resets both the discriminator and the stored object, so neither typed getter returns a
      // value afterwards.
      inputCase_ = InputOneofCase.None;
      input_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NetworkComputeInputData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NetworkComputeInputData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both oneof getters return null for the inactive case, so these two checks compare only the
      // member each side actually holds.
      if (!object.Equals(ImageSourceAndService, other.ImageSourceAndService)) return false;
      if (!object.Equals(Image, other.Image)) return false;
      if (!object.Equals(OtherData, other.OtherData)) return false;
      if (ModelName != other.ModelName) return false;
      // Compares the floats' bit patterns, so two NaN values with identical bits count as equal,
      // which the == operator would not do.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(MinConfidence, other.MinConfidence)) return false;
      if (RotateImage != other.RotateImage) return false;
      if (InputCase != other.InputCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only the active oneof member is hashed. The case number itself is XORed in further below.
      if (inputCase_ == InputOneofCase.ImageSourceAndService) hash ^= ImageSourceAndService.GetHashCode();
      if (inputCase_ == InputOneofCase.Image) hash ^= Image.GetHashCode();
      if (otherData_ != null) hash ^= OtherData.GetHashCode();
      if (ModelName.Length != 0) hash ^= ModelName.GetHashCode();
      // Uses the bitwise comparer's hash so that it stays consistent with the bitwise Equals.
      if (MinConfidence != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(MinConfidence);
      if (RotateImage != global::Elraria.Api.NetworkComputeInputData.Types.RotateImage.Unknown) hash ^= RotateImage.GetHashCode();
      hash ^= (int) inputCase_;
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
      // Fields are written in ascending field-number order: image (2), other_data (3), model_name
      // (4), min_confidence (5), rotate_image (6), and image_source_and_service (7) last, even
      // though it is declared first. At most one of the two oneof members is written.
      if (inputCase_ == InputOneofCase.Image) {
        output.WriteRawTag(18);
        output.WriteMessage(Image);
      }
      if (otherData_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(OtherData);
      }
      if (ModelName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(ModelName);
      }
      if (MinConfidence != 0F) {
        // Tag 45 is field 5 with wire type 5 (fixed 32-bit): (5 << 3) | 5 = 45. The float then
        // takes exactly four bytes.
        output.WriteRawTag(45);
        output.WriteFloat(MinConfidence);
      }
      if (RotateImage != global::Elraria.Api.NetworkComputeInputData.Types.RotateImage.Unknown) {
        // Tag 48 is field 6 with wire type 0 (varint): (6 << 3) | 0 = 48. The enum is written as
        // its integer value, so AlignWithBody goes out as 2.
        output.WriteRawTag(48);
        output.WriteEnum((int) RotateImage);
      }
      if (inputCase_ == InputOneofCase.ImageSourceAndService) {
        // Tag 58 is field 7, length-delimited: (7 << 3) | 2 = 58.
        output.WriteRawTag(58);
        output.WriteMessage(ImageSourceAndService);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // The summation order differs from WriteTo, but the total is the same.
      if (inputCase_ == InputOneofCase.ImageSourceAndService) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ImageSourceAndService);
      }
      if (inputCase_ == InputOneofCase.Image) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Image);
      }
      if (otherData_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OtherData);
      }
      if (ModelName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ModelName);
      }
      if (MinConfidence != 0F) {
        // One tag byte plus a fixed four bytes for the float, whatever its value.
        size += 1 + 4;
      }
      if (RotateImage != global::Elraria.Api.NetworkComputeInputData.Types.RotateImage.Unknown) {
        // ComputeEnumSize gives the varint length of the integer value. Each written value, 1 to
        // 3, takes one byte, so this adds 2 in total.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RotateImage);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NetworkComputeInputData other) {
      if (other == null) {
        return;
      }
      if (other.otherData_ != null) {
        if (otherData_ == null) {
          OtherData = new global::Google.Protobuf.WellKnownTypes.Any();
        }
        OtherData.MergeFrom(other.OtherData);
      }
      if (other.ModelName.Length != 0) {
        ModelName = other.ModelName;
      }
      // Non-zero scalars and non-Unknown enums overwrite; defaults on other leave this side's
      // values in place.
      if (other.MinConfidence != 0F) {
        MinConfidence = other.MinConfidence;
      }
      if (other.RotateImage != global::Elraria.Api.NetworkComputeInputData.Types.RotateImage.Unknown) {
        RotateImage = other.RotateImage;
      }
      // When other has an active input, it is merged into this side's member of the same case. If
      // this side held the other case, the getter returns null, so a fresh instance is created,
      // and assigning it replaces the previous member. If other's case is None, this side keeps
      // its input.
      switch (other.InputCase) {
        case InputOneofCase.ImageSourceAndService:
          if (ImageSourceAndService == null) {
            ImageSourceAndService = new global::Elraria.Api.ImageSourceAndService();
          }
          ImageSourceAndService.MergeFrom(other.ImageSourceAndService);
          break;
        case InputOneofCase.Image:
          if (Image == null) {
            Image = new global::Elraria.Api.Image();
          }
          Image.MergeFrom(other.Image);
          break;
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
          case 18: {
            // A fresh Image is pre-filled from the current one only when Image is already the
            // active case, then read into and assigned. This merges repeated occurrences and also
            // switches the oneof away from ImageSourceAndService if that was set.
            global::Elraria.Api.Image subBuilder = new global::Elraria.Api.Image();
            if (inputCase_ == InputOneofCase.Image) {
              subBuilder.MergeFrom(Image);
            }
            input.ReadMessage(subBuilder);
            Image = subBuilder;
            break;
          }
          case 26: {
            if (otherData_ == null) {
              OtherData = new global::Google.Protobuf.WellKnownTypes.Any();
            }
            input.ReadMessage(OtherData);
            break;
          }
          case 34: {
            ModelName = input.ReadString();
            break;
          }
          case 45: {
            MinConfidence = input.ReadFloat();
            break;
          }
          case 48: {
            // The raw integer is cast directly and stored in the field without passing through the
            // setter. A number outside the declared values is kept as that number rather than
            // mapped to Unknown.
            rotateImage_ = (global::Elraria.Api.NetworkComputeInputData.Types.RotateImage) input.ReadEnum();
            break;
          }
          case 58: {
            // Same pattern as case 18: it merges only into an existing ImageSourceAndService,
            // otherwise it starts empty. The assignment makes this the active oneof case.
            global::Elraria.Api.ImageSourceAndService subBuilder = new global::Elraria.Api.ImageSourceAndService();
            if (inputCase_ == InputOneofCase.ImageSourceAndService) {
              subBuilder.MergeFrom(ImageSourceAndService);
            }
            input.ReadMessage(subBuilder);
            ImageSourceAndService = subBuilder;
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the NetworkComputeInputData message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Rotating an image so its orientation makes more sense for the neural-net to predict
      /// on.
      /// </summary>
      public enum RotateImage {
        /// <summary>
        /// Unknown (0) is the default and marks the field as unset, so it is never written or
        /// merged over another value. The declared numbers are not in list order: NoRotation is 3.
        /// </summary>
        [pbr::OriginalName("ROTATE_IMAGE_UNKNOWN")] Unknown = 0,
        /// <summary>
        /// No rotation
        /// </summary>
        [pbr::OriginalName("ROTATE_IMAGE_NO_ROTATION")] NoRotation = 3,
        /// <summary>
        /// rotate so the head is on the right
        /// </summary>
        [pbr::OriginalName("ROTATE_IMAGE_ALIGN_HORIZONTAL")] AlignHorizontal = 1,
        /// <summary>
        /// Use the body pose to rotate the image
        /// </summary>
        [pbr::OriginalName("ROTATE_IMAGE_ALIGN_WITH_BODY")] AlignWithBody = 2,
      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
