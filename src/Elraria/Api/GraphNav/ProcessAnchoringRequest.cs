/*
 * Defines the ProcessAnchoringRequest protobuf message and its nested Params, OptimizerParams,
 * MeasurementParams and Weights messages, each able to read itself from and write itself to the
 * protobuf binary wire format. The outer message carries a header, a Params tree, an initial hint
 * and two flags, and Params nests the three parameter messages plus a Vec3 gravity field. WriteTo
 * and CalculateSize walk down through every submessage that is set, while
 * MergeFrom(CodedInputStream) reads tags in a loop and creates submessages on first sight before
 * merging into them. Nullable wrapper fields tell "unset" apart from false or zero, whereas plain
 * bool and double fields treat their default as absent. Fields the parser does not recognize are
 * kept in each message's unknown-field set and written back out, so they survive a
 * read-modify-write round trip.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Elraria.Api.GraphNav {
  #region Messages
  /// <summary>
  /// Top-level request message; every field is optional on the wire, and a freshly constructed
  /// instance has all three submessages null and both flags false.
  /// </summary>
  public sealed class ProcessAnchoringRequest : pb::IMessage<ProcessAnchoringRequest> {
    /// <summary>
    /// Shared parser whose factory builds a new empty ProcessAnchoringRequest for each parse, so
    /// parsed results never share state with one another.
    /// </summary>
    private static readonly pb::MessageParser<ProcessAnchoringRequest> _parser = new pb::MessageParser<ProcessAnchoringRequest>(() => new ProcessAnchoringRequest());
    /// <summary>
    /// Holds fields read from the wire whose tags none of the cases below match; stays null until
    /// the first such field arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ProcessAnchoringRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the schema descriptor by position 7 in the file-level descriptor's message list,
      // so this index must match where ProcessAnchoringRequest sits in that list.
      get { return global::Elraria.Api.GraphNav.MapProcessingReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProcessAnchoringRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProcessAnchoringRequest(ProcessAnchoringRequest other) : this() {
      // Each submessage is cloned rather than shared, so editing the copy's Header, Params or
      // InitialHint leaves the source untouched; a null source field stays null.
      header_ = other.header_ != null ? other.header_.Clone() : null;
      params_ = other.params_ != null ? other.params_.Clone() : null;
      initialHint_ = other.initialHint_ != null ? other.initialHint_.Clone() : null;
      // The two flags are value types and are copied directly.
      modifyAnchoringOnServer_ = other.modifyAnchoringOnServer_;
      streamIntermediateResults_ = other.streamIntermediateResults_;
      // Unknown fields are cloned too, so the copy re-serializes to the same bytes as the
      // original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ProcessAnchoringRequest Clone() {
      return new ProcessAnchoringRequest(this);
    }

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    /// <summary>
    /// Null means the header field is absent; it is then skipped by WriteTo, CalculateSize and
    /// GetHashCode.
    /// </summary>
    private global::Elraria.Api.RequestHeader header_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.RequestHeader Header {
      get { return header_; }
      set {
        // No validation: assigning null clears the field, and assigning an instance stores that
        // reference without copying it.
        header_ = value;
      }
    }

    /// <summary>Field number for the "params" field.</summary>
    public const int ParamsFieldNumber = 2;
    /// <summary>
    /// Null means no Params were sent; MergeFrom creates one on demand when a Params field arrives.
    /// </summary>
    private global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params params_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params Params {
      get { return params_; }
      set {
        params_ = value;
      }
    }

    /// <summary>Field number for the "initial_hint" field.</summary>
    public const int InitialHintFieldNumber = 3;
    /// <summary>
    /// Null means no initial hint; the same lazy creation applies as for Params and Header.
    /// </summary>
    private global::Elraria.Api.GraphNav.AnchoringHint initialHint_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.GraphNav.AnchoringHint InitialHint {
      get { return initialHint_; }
      set {
        initialHint_ = value;
      }
    }

    /// <summary>Field number for the "modify_anchoring_on_server" field.</summary>
    public const int ModifyAnchoringOnServerFieldNumber = 4;
    /// <summary>
    /// Plain proto3 bool: false is the default and is indistinguishable from "not sent", because
    /// WriteTo only emits the field when it is true.
    /// </summary>
    private bool modifyAnchoringOnServer_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ModifyAnchoringOnServer {
      get { return modifyAnchoringOnServer_; }
      set {
        modifyAnchoringOnServer_ = value;
      }
    }

    /// <summary>Field number for the "stream_intermediate_results" field.</summary>
    public const int StreamIntermediateResultsFieldNumber = 5;
    /// <summary>
    /// Same presence rule as ModifyAnchoringOnServer: only a true value reaches the wire.
    /// </summary>
    private bool streamIntermediateResults_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool StreamIntermediateResults {
      get { return streamIntermediateResults_; }
      set {
        streamIntermediateResults_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast turns any object that is not a ProcessAnchoringRequest into null, which the
      // typed overload then reports as unequal.
      return Equals(other as ProcessAnchoringRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ProcessAnchoringRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Static object.Equals treats two null submessages as equal and one null as unequal,
      // otherwise defers to the submessage's own Equals, so comparison is deep.
      if (!object.Equals(Header, other.Header)) return false;
      if (!object.Equals(Params, other.Params)) return false;
      if (!object.Equals(InitialHint, other.InitialHint)) return false;
      if (ModifyAnchoringOnServer != other.ModifyAnchoringOnServer) return false;
      if (StreamIntermediateResults != other.StreamIntermediateResults) return false;
      // Unknown fields take part in equality, so two messages differing only in unrecognized wire
      // data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs the hash of every set field into a seed of 1, skipping null submessages and false
      // flags so that default values hash the same as absent ones, matching Equals.
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      if (params_ != null) hash ^= Params.GetHashCode();
      if (initialHint_ != null) hash ^= InitialHint.GetHashCode();
      // bool.GetHashCode is 1 for true, so with only this flag set the hash is 1 ^ 1 = 0, and with
      // both flags set it returns to 1, the same as an empty message; equal hashes do not imply
      // Equals.
      if (ModifyAnchoringOnServer != false) hash ^= ModifyAnchoringOnServer.GetHashCode();
      if (StreamIntermediateResults != false) hash ^= StreamIntermediateResults.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as diagnostic JSON text, which is intended for logging rather than for
      // parsing back.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes set fields in ascending field-number order, then any unknown fields; the caller must
    /// size buffers with CalculateSize, which has to stay in step with this method.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (header_ != null) {
        // Tag 10 is (field 1 << 3) | wire type 2, a length-delimited nested message; WriteMessage
        // writes the length prefix and then the header bytes.
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      if (params_ != null) {
        // Tag 18 = (2 << 3) | 2 for the nested Params message.
        output.WriteRawTag(18);
        output.WriteMessage(Params);
      }
      if (initialHint_ != null) {
        // Tag 26 = (3 << 3) | 2 for the nested InitialHint message.
        output.WriteRawTag(26);
        output.WriteMessage(InitialHint);
      }
      // A false flag is skipped entirely, so a reader sees it as absent and falls back to false.
      if (ModifyAnchoringOnServer != false) {
        // Tag 32 = (4 << 3) | 0, a varint; true is then written as the single byte 1.
        output.WriteRawTag(32);
        output.WriteBool(ModifyAnchoringOnServer);
      }
      if (StreamIntermediateResults != false) {
        // Tag 40 = (5 << 3) | 0 for the second flag, also a one-byte varint.
        output.WriteRawTag(40);
        output.WriteBool(StreamIntermediateResults);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after all known fields, in the order they were read.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must produce exactly the number of bytes WriteTo emits; each branch mirrors a WriteTo
      // branch.
      int size = 0;
      if (header_ != null) {
        // One byte for the tag, since field numbers 1 to 15 with any wire type fit in a single tag
        // byte, plus ComputeMessageSize, which covers the length prefix and the nested payload.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      if (params_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Params);
      }
      if (initialHint_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(InitialHint);
      }
      if (ModifyAnchoringOnServer != false) {
        // One tag byte plus one varint byte for the value true; for example, both flags set add 4
        // bytes.
        size += 1 + 1;
      }
      if (StreamIntermediateResults != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ProcessAnchoringRequest other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      if (other.header_ != null) {
        if (header_ == null) {
          // Creates an empty header only when none exists, then merges field by field, so an
          // existing header keeps any values that other does not set.
          Header = new global::Elraria.Api.RequestHeader();
        }
        Header.MergeFrom(other.Header);
      }
      if (other.params_ != null) {
        if (params_ == null) {
          Params = new global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params();
        }
        // Params is merged recursively, so its own wrapper and zero-value rules below apply at
        // each level.
        Params.MergeFrom(other.Params);
      }
      if (other.initialHint_ != null) {
        if (initialHint_ == null) {
          InitialHint = new global::Elraria.Api.GraphNav.AnchoringHint();
        }
        InitialHint.MergeFrom(other.InitialHint);
      }
      // Only a true flag is copied; merging a message whose flag is false never clears a true flag
      // already set here.
      if (other.ModifyAnchoringOnServer != false) {
        ModifyAnchoringOnServer = other.ModifyAnchoringOnServer;
      }
      if (other.StreamIntermediateResults != false) {
        StreamIntermediateResults = other.StreamIntermediateResults;
      }
      // Unknown fields from both sides are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; each case reads exactly
      // one field's value.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unmatched tag, including a known field number arriving with a different wire
            // type, is stored in the unknown-field set instead of throwing.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (header_ == null) {
              Header = new global::Elraria.Api.RequestHeader();
            }
            // ReadMessage merges into the existing header, so if tag 10 appears twice the two
            // occurrences are combined rather than the second replacing the first.
            input.ReadMessage(Header);
            break;
          }
          case 18: {
            if (params_ == null) {
              Params = new global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params();
            }
            input.ReadMessage(Params);
            break;
          }
          case 26: {
            if (initialHint_ == null) {
              InitialHint = new global::Elraria.Api.GraphNav.AnchoringHint();
            }
            input.ReadMessage(InitialHint);
            break;
          }
          case 32: {
            // Scalars simply overwrite: if tag 32 appears twice, the last value read wins.
            ModifyAnchoringOnServer = input.ReadBool();
            break;
          }
          case 40: {
            StreamIntermediateResults = input.ReadBool();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the ProcessAnchoringRequest message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Parameters to configure the graph anchoring optimization for map processing.
      /// </summary>
      public sealed class Params : pb::IMessage
          <Params>
      {
        /// <summary>
        /// Shared parser building empty Params instances for each parse.
        /// </summary>
        private static readonly pb::MessageParser<Params> _parser = new pb::MessageParser<Params>(() => new Params());
        /// <summary>
        /// Unrecognized Params fields, kept for round-tripping in the same way as on the outer
        /// message.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Params> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Params is the first nested message type declared inside ProcessAnchoringRequest, hence
          // index 0.
          get { return global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Params() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Params(Params other) : this() {
          // Submessages are deep-cloned so the copy owns independent OptimizerParams,
          // MeasurementParams, Weights and gravity objects.
          optimizerParams_ = other.optimizerParams_ != null ? other.optimizerParams_.Clone() : null;
          measurementParams_ = other.measurementParams_ != null ? other.measurementParams_.Clone() : null;
          weights_ = other.weights_ != null ? other.weights_.Clone() : null;
          // A nullable bool copies by value, and null is preserved, so an unset source stays unset
          // in the copy.
          OptimizeExistingAnchoring = other.OptimizeExistingAnchoring;
          gravityEwrtSeed_ = other.gravityEwrtSeed_ != null ? other.gravityEwrtSeed_.Clone() : null;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Params Clone() {
          return new Params(this);
        }

        /// <summary>Field number for the "optimizer_params" field.</summary>
        public const int OptimizerParamsFieldNumber = 1;
        private global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.OptimizerParams optimizerParams_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.OptimizerParams OptimizerParams {
          get { return optimizerParams_; }
          set {
            optimizerParams_ = value;
          }
        }

        /// <summary>Field number for the "measurement_params" field.</summary>
        public const int MeasurementParamsFieldNumber = 2;
        private global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.MeasurementParams measurementParams_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.MeasurementParams MeasurementParams {
          get { return measurementParams_; }
          set {
            measurementParams_ = value;
          }
        }

        /// <summary>Field number for the "weights" field.</summary>
        public const int WeightsFieldNumber = 3;
        private global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.Weights weights_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.Weights Weights {
          get { return weights_; }
          set {
            weights_ = value;
          }
        }

        /// <summary>Field number for the "optimize_existing_anchoring" field.</summary>
        public const int OptimizeExistingAnchoringFieldNumber = 4;
        /// <summary>
        /// Codec for a wrapped bool sent as a small nested message under tag 34 = (4 &lt;&lt; 3) |
        /// 2; because the wrapper itself can be absent, null, false and true are three distinct
        /// states.
        /// </summary>
        private static readonly pb::FieldCodec<bool?> _single_optimizeExistingAnchoring_codec = pb::FieldCodec.ForStructWrapper<bool>(34);
        /// <summary>
        /// Null means "not specified", as opposed to an explicit false.
        /// </summary>
        private bool? optimizeExistingAnchoring_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool? OptimizeExistingAnchoring {
          get { return optimizeExistingAnchoring_; }
          set {
            optimizeExistingAnchoring_ = value;
          }
        }

        /// <summary>Field number for the "gravity_ewrt_seed" field.</summary>
        public const int GravityEwrtSeedFieldNumber = 5;
        /// <summary>
        /// Null means no gravity vector was supplied; WriteTo then omits field 5.
        /// </summary>
        private global::Elraria.Api.Vec3 gravityEwrtSeed_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::Elraria.Api.Vec3 GravityEwrtSeed {
          get { return gravityEwrtSeed_; }
          set {
            gravityEwrtSeed_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as Params);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(Params other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (!object.Equals(OptimizerParams, other.OptimizerParams)) return false;
          if (!object.Equals(MeasurementParams, other.MeasurementParams)) return false;
          if (!object.Equals(Weights, other.Weights)) return false;
          // Nullable comparison: null differs from false, so an unset value and an explicit false
          // make the messages unequal.
          if (OptimizeExistingAnchoring != other.OptimizeExistingAnchoring) return false;
          if (!object.Equals(GravityEwrtSeed, other.GravityEwrtSeed)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          if (optimizerParams_ != null) hash ^= OptimizerParams.GetHashCode();
          if (measurementParams_ != null) hash ^= MeasurementParams.GetHashCode();
          if (weights_ != null) hash ^= Weights.GetHashCode();
          // Only a non-null wrapper contributes to the hash, so unset and explicit false hash
          // differently, in line with Equals.
          if (optimizeExistingAnchoring_ != null) hash ^= OptimizeExistingAnchoring.GetHashCode();
          if (gravityEwrtSeed_ != null) hash ^= GravityEwrtSeed.GetHashCode();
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
          if (optimizerParams_ != null) {
            output.WriteRawTag(10);
            output.WriteMessage(OptimizerParams);
          }
          if (measurementParams_ != null) {
            output.WriteRawTag(18);
            output.WriteMessage(MeasurementParams);
          }
          if (weights_ != null) {
            output.WriteRawTag(26);
            output.WriteMessage(Weights);
          }
          if (optimizeExistingAnchoring_ != null) {
            // The codec writes tag 34 followed by the wrapper message, which for a false value is
            // still emitted, so an explicit false survives the round trip.
            _single_optimizeExistingAnchoring_codec.WriteTagAndValue(output, OptimizeExistingAnchoring);
          }
          if (gravityEwrtSeed_ != null) {
            output.WriteRawTag(42);
            output.WriteMessage(GravityEwrtSeed);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (optimizerParams_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(OptimizerParams);
          }
          if (measurementParams_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(MeasurementParams);
          }
          if (weights_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Weights);
          }
          if (optimizeExistingAnchoring_ != null) {
            // Size comes from the same codec that writes the field, keeping CalculateSize in
            // agreement with WriteTo.
            size += _single_optimizeExistingAnchoring_codec.CalculateSizeWithTag(OptimizeExistingAnchoring);
          }
          if (gravityEwrtSeed_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(GravityEwrtSeed);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Params other) {
          if (other == null) {
            return;
          }
          if (other.optimizerParams_ != null) {
            if (optimizerParams_ == null) {
              OptimizerParams = new global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.OptimizerParams();
            }
            OptimizerParams.MergeFrom(other.OptimizerParams);
          }
          if (other.measurementParams_ != null) {
            if (measurementParams_ == null) {
              MeasurementParams = new global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.MeasurementParams();
            }
            MeasurementParams.MergeFrom(other.MeasurementParams);
          }
          if (other.weights_ != null) {
            if (weights_ == null) {
              Weights = new global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.Weights();
            }
            Weights.MergeFrom(other.Weights);
          }
          if (other.optimizeExistingAnchoring_ != null) {
            // Copies when nothing is set here yet or when other holds true. For example: here
            // null, other false gives false; here true, other false keeps true; here false, other
            // true gives true.
            if (optimizeExistingAnchoring_ == null || other.OptimizeExistingAnchoring != false) {
              OptimizeExistingAnchoring = other.OptimizeExistingAnchoring;
            }
          }
          if (other.gravityEwrtSeed_ != null) {
            if (gravityEwrtSeed_ == null) {
              GravityEwrtSeed = new global::Elraria.Api.Vec3();
            }
            // The gravity vector is merged into a lazily created Vec3 rather than being replaced
            // by reference.
            GravityEwrtSeed.MergeFrom(other.GravityEwrtSeed);
          }
          // Unknown fields from other are combined with this instance's own.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Reads one field per iteration until ReadTag returns 0 at the end of the Params bytes.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                break;
              case 10: {
                if (optimizerParams_ == null) {
                  OptimizerParams = new global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.OptimizerParams();
                }
                input.ReadMessage(OptimizerParams);
                break;
              }
              case 18: {
                if (measurementParams_ == null) {
                  MeasurementParams = new global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.MeasurementParams();
                }
                input.ReadMessage(MeasurementParams);
                break;
              }
              case 26: {
                if (weights_ == null) {
                  Weights = new global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Types.Weights();
                }
                input.ReadMessage(Weights);
                break;
              }
              case 34: {
                // The codec reads the nested wrapper message under tag 34 and yields its value.
                bool? value = _single_optimizeExistingAnchoring_codec.Read(input);
                // Same rule as the object merge: a wrapped false arriving after an earlier true on
                // the wire does not clear it, while a true always wins.
                if (optimizeExistingAnchoring_ == null || value != false) {
                  OptimizeExistingAnchoring = value;
                }
                break;
              }
              case 42: {
                if (gravityEwrtSeed_ == null) {
                  GravityEwrtSeed = new global::Elraria.Api.Vec3();
                }
                // ReadMessage merges into any existing vector, so repeated tag 42 occurrences
                // combine.
                input.ReadMessage(GravityEwrtSeed);
                break;
              }
            }
          }
        }

        #region Nested types
        /// <summary>Container for nested types declared in the Params message type.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static class Types {
          /// <summary>
          /// Parameters to the graph-based anchoring optimization.
          /// </summary>
          public sealed class OptimizerParams : pb::IMessage
              <OptimizerParams>
          {
            /// <summary>
            /// Shared parser building empty OptimizerParams instances.
            /// </summary>
            private static readonly pb::MessageParser<OptimizerParams> _parser = new pb::MessageParser<OptimizerParams>(() => new OptimizerParams());
            private pb::UnknownFieldSet _unknownFields;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pb::MessageParser<OptimizerParams> Parser { get { return _parser; } }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pbr::MessageDescriptor Descriptor {
              // OptimizerParams is the first type nested in Params, hence index 0.
              get { return global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Descriptor.NestedTypes[0]; }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            pbr::MessageDescriptor pb::IMessage.Descriptor {
              get { return Descriptor; }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public OptimizerParams() {
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public OptimizerParams(OptimizerParams other) : this() {
              // Both limits are nullable value types, so they are copied directly, including null.
              MaxIters = other.MaxIters;
              MaxTimeSeconds = other.MaxTimeSeconds;
              _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public OptimizerParams Clone() {
              return new OptimizerParams(this);
            }

            /// <summary>Field number for the "max_iters" field.</summary>
            public const int MaxItersFieldNumber = 1;
            /// <summary>
            /// Wrapped int under tag 10 = (1 &lt;&lt; 3) | 2; null means no iteration limit was
            /// given, which is different from an explicit 0.
            /// </summary>
            private static readonly pb::FieldCodec<int?> _single_maxIters_codec = pb::FieldCodec.ForStructWrapper<int>(10);
            private int? maxIters_;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public int? MaxIters {
              get { return maxIters_; }
              set {
                maxIters_ = value;
              }
            }

            /// <summary>Field number for the "max_time_seconds" field.</summary>
            public const int MaxTimeSecondsFieldNumber = 2;
            /// <summary>
            /// Wrapped double under tag 18 = (2 &lt;&lt; 3) | 2, with the same null-versus-zero
            /// distinction as MaxIters.
            /// </summary>
            private static readonly pb::FieldCodec<double?> _single_maxTimeSeconds_codec = pb::FieldCodec.ForStructWrapper<double>(18);
            private double? maxTimeSeconds_;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double? MaxTimeSeconds {
              get { return maxTimeSeconds_; }
              set {
                maxTimeSeconds_ = value;
              }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override bool Equals(object other) {
              return Equals(other as OptimizerParams);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool Equals(OptimizerParams other) {
              if (ReferenceEquals(other, null)) {
                return false;
              }
              if (ReferenceEquals(other, this)) {
                return true;
              }
              // Nullable int comparison: unset and an explicit 0 count as different values.
              if (MaxIters != other.MaxIters) return false;
              // Compares doubles by their bit patterns rather than by ==, so two identical NaN
              // values are equal to each other, and 0.0 and -0.0 are unequal.
              if (!pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(MaxTimeSeconds, other.MaxTimeSeconds)) return false;
              return Equals(_unknownFields, other._unknownFields);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override int GetHashCode() {
              int hash = 1;
              if (maxIters_ != null) hash ^= MaxIters.GetHashCode();
              // Uses the bitwise comparer's hash so that hashing agrees with the bitwise Equals
              // above.
              if (maxTimeSeconds_ != null) hash ^= pbc::ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(MaxTimeSeconds);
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
              if (maxIters_ != null) {
                // The wrapper is written even when its value is 0, since only null means absent.
                _single_maxIters_codec.WriteTagAndValue(output, MaxIters);
              }
              if (maxTimeSeconds_ != null) {
                _single_maxTimeSeconds_codec.WriteTagAndValue(output, MaxTimeSeconds);
              }
              if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
              }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public int CalculateSize() {
              int size = 0;
              if (maxIters_ != null) {
                // Size of the tag plus the wrapper message, computed by the same codec that writes
                // it.
                size += _single_maxIters_codec.CalculateSizeWithTag(MaxIters);
              }
              if (maxTimeSeconds_ != null) {
                size += _single_maxTimeSeconds_codec.CalculateSizeWithTag(MaxTimeSeconds);
              }
              if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
              }
              return size;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void MergeFrom(OptimizerParams other) {
              if (other == null) {
                return;
              }
              if (other.maxIters_ != null) {
                // Copies when nothing is set here or other holds a nonzero count. For example:
                // here 100, other 0 keeps 100; here null, other 0 gives 0; here 100, other 50
                // gives 50.
                if (maxIters_ == null || other.MaxIters != 0) {
                  MaxIters = other.MaxIters;
                }
              }
              if (other.maxTimeSeconds_ != null) {
                // Same rule for time; because -0.0 != 0D is false under IEEE comparison, a -0.0
                // from other is treated like 0 and does not overwrite an existing limit.
                if (maxTimeSeconds_ == null || other.MaxTimeSeconds != 0D) {
                  MaxTimeSeconds = other.MaxTimeSeconds;
                }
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
                    int? value = _single_maxIters_codec.Read(input);
                    // A wrapped 0 read after an earlier nonzero limit in the same input is
                    // ignored, while any nonzero value replaces it.
                    if (maxIters_ == null || value != 0) {
                      MaxIters = value;
                    }
                    break;
                  }
                  case 18: {
                    double? value = _single_maxTimeSeconds_codec.Read(input);
                    // Same rule for the time limit, using the floating-point comparison against 0.
                    if (maxTimeSeconds_ == null || value != 0D) {
                      MaxTimeSeconds = value;
                    }
                    break;
                  }
                }
              }
            }

          }

          /// <summary>
          /// Parameters to configure which measurement types are considered in the graph-based anchoring optimization.
          /// </summary>
          public sealed class MeasurementParams : pb::IMessage
              <MeasurementParams>
          {
            /// <summary>
            /// Shared parser building empty MeasurementParams instances.
            /// </summary>
            private static readonly pb::MessageParser<MeasurementParams> _parser = new pb::MessageParser<MeasurementParams>(() => new MeasurementParams());
            private pb::UnknownFieldSet _unknownFields;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pb::MessageParser<MeasurementParams> Parser { get { return _parser; } }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pbr::MessageDescriptor Descriptor {
              // MeasurementParams is the second type nested in Params, hence index 1.
              get { return global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Descriptor.NestedTypes[1]; }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            pbr::MessageDescriptor pb::IMessage.Descriptor {
              get { return Descriptor; }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public MeasurementParams() {
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public MeasurementParams(MeasurementParams other) : this() {
              // All five switches are nullable bools copied by value, preserving null for unset
              // ones.
              UseKinematicOdometry = other.UseKinematicOdometry;
              UseVisualOdometry = other.UseVisualOdometry;
              UseGyroscopeMeasurements = other.UseGyroscopeMeasurements;
              UseLoopClosures = other.UseLoopClosures;
              UseWorldObjects = other.UseWorldObjects;
              _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public MeasurementParams Clone() {
              return new MeasurementParams(this);
            }

            /// <summary>Field number for the "use_kinematic_odometry" field.</summary>
            public const int UseKinematicOdometryFieldNumber = 1;
            /// <summary>
            /// All five switches use wrapped-bool codecs with tags 10, 18, 26, 34 and 42, that is
            /// field numbers 1 to 5 with wire type 2.
            /// </summary>
            private static readonly pb::FieldCodec<bool?> _single_useKinematicOdometry_codec = pb::FieldCodec.ForStructWrapper<bool>(10);
            /// <summary>
            /// Null means the caller expressed no preference for this measurement type, which is
            /// distinct from an explicit false.
            /// </summary>
            private bool? useKinematicOdometry_;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool? UseKinematicOdometry {
              get { return useKinematicOdometry_; }
              set {
                useKinematicOdometry_ = value;
              }
            }

            /// <summary>Field number for the "use_visual_odometry" field.</summary>
            public const int UseVisualOdometryFieldNumber = 2;
            private static readonly pb::FieldCodec<bool?> _single_useVisualOdometry_codec = pb::FieldCodec.ForStructWrapper<bool>(18);
            private bool? useVisualOdometry_;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool? UseVisualOdometry {
              get { return useVisualOdometry_; }
              set {
                useVisualOdometry_ = value;
              }
            }

            /// <summary>Field number for the "use_gyroscope_measurements" field.</summary>
            public const int UseGyroscopeMeasurementsFieldNumber = 3;
            private static readonly pb::FieldCodec<bool?> _single_useGyroscopeMeasurements_codec = pb::FieldCodec.ForStructWrapper<bool>(26);
            private bool? useGyroscopeMeasurements_;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool? UseGyroscopeMeasurements {
              get { return useGyroscopeMeasurements_; }
              set {
                useGyroscopeMeasurements_ = value;
              }
            }

            /// <summary>Field number for the "use_loop_closures" field.</summary>
            public const int UseLoopClosuresFieldNumber = 4;
            private static readonly pb::FieldCodec<bool?> _single_useLoopClosures_codec = pb::FieldCodec.ForStructWrapper<bool>(34);
            private bool? useLoopClosures_;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool? UseLoopClosures {
              get { return useLoopClosures_; }
              set {
                useLoopClosures_ = value;
              }
            }

            /// <summary>Field number for the "use_world_objects" field.</summary>
            public const int UseWorldObjectsFieldNumber = 5;
            private static readonly pb::FieldCodec<bool?> _single_useWorldObjects_codec = pb::FieldCodec.ForStructWrapper<bool>(42);
            private bool? useWorldObjects_;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool? UseWorldObjects {
              get { return useWorldObjects_; }
              set {
                useWorldObjects_ = value;
              }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override bool Equals(object other) {
              return Equals(other as MeasurementParams);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool Equals(MeasurementParams other) {
              if (ReferenceEquals(other, null)) {
                return false;
              }
              if (ReferenceEquals(other, this)) {
                return true;
              }
              // Each switch is compared as a nullable bool, so null, false and true are three
              // distinct values.
              if (UseKinematicOdometry != other.UseKinematicOdometry) return false;
              if (UseVisualOdometry != other.UseVisualOdometry) return false;
              if (UseGyroscopeMeasurements != other.UseGyroscopeMeasurements) return false;
              if (UseLoopClosures != other.UseLoopClosures) return false;
              if (UseWorldObjects != other.UseWorldObjects) return false;
              return Equals(_unknownFields, other._unknownFields);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override int GetHashCode() {
              int hash = 1;
              // Only switches that are set, whether true or false, contribute to the hash.
              if (useKinematicOdometry_ != null) hash ^= UseKinematicOdometry.GetHashCode();
              if (useVisualOdometry_ != null) hash ^= UseVisualOdometry.GetHashCode();
              if (useGyroscopeMeasurements_ != null) hash ^= UseGyroscopeMeasurements.GetHashCode();
              if (useLoopClosures_ != null) hash ^= UseLoopClosures.GetHashCode();
              if (useWorldObjects_ != null) hash ^= UseWorldObjects.GetHashCode();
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
              if (useKinematicOdometry_ != null) {
                // Each set switch is written as tag plus wrapper message, an explicit false
                // included, in field-number order.
                _single_useKinematicOdometry_codec.WriteTagAndValue(output, UseKinematicOdometry);
              }
              if (useVisualOdometry_ != null) {
                _single_useVisualOdometry_codec.WriteTagAndValue(output, UseVisualOdometry);
              }
              if (useGyroscopeMeasurements_ != null) {
                _single_useGyroscopeMeasurements_codec.WriteTagAndValue(output, UseGyroscopeMeasurements);
              }
              if (useLoopClosures_ != null) {
                _single_useLoopClosures_codec.WriteTagAndValue(output, UseLoopClosures);
              }
              if (useWorldObjects_ != null) {
                _single_useWorldObjects_codec.WriteTagAndValue(output, UseWorldObjects);
              }
              if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
              }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public int CalculateSize() {
              int size = 0;
              if (useKinematicOdometry_ != null) {
                // Each set switch contributes its tag plus the wrapper's encoded size; unset
                // switches contribute nothing.
                size += _single_useKinematicOdometry_codec.CalculateSizeWithTag(UseKinematicOdometry);
              }
              if (useVisualOdometry_ != null) {
                size += _single_useVisualOdometry_codec.CalculateSizeWithTag(UseVisualOdometry);
              }
              if (useGyroscopeMeasurements_ != null) {
                size += _single_useGyroscopeMeasurements_codec.CalculateSizeWithTag(UseGyroscopeMeasurements);
              }
              if (useLoopClosures_ != null) {
                size += _single_useLoopClosures_codec.CalculateSizeWithTag(UseLoopClosures);
              }
              if (useWorldObjects_ != null) {
                size += _single_useWorldObjects_codec.CalculateSizeWithTag(UseWorldObjects);
              }
              if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
              }
              return size;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void MergeFrom(MeasurementParams other) {
              if (other == null) {
                return;
              }
              if (other.useKinematicOdometry_ != null) {
                // A switch is taken from other when it is unset here or other holds true, so a
                // merged false never clears a true already here, while a merged true always wins.
                if (useKinematicOdometry_ == null || other.UseKinematicOdometry != false) {
                  UseKinematicOdometry = other.UseKinematicOdometry;
                }
              }
              if (other.useVisualOdometry_ != null) {
                if (useVisualOdometry_ == null || other.UseVisualOdometry != false) {
                  UseVisualOdometry = other.UseVisualOdometry;
                }
              }
              if (other.useGyroscopeMeasurements_ != null) {
                if (useGyroscopeMeasurements_ == null || other.UseGyroscopeMeasurements != false) {
                  UseGyroscopeMeasurements = other.UseGyroscopeMeasurements;
                }
              }
              if (other.useLoopClosures_ != null) {
                if (useLoopClosures_ == null || other.UseLoopClosures != false) {
                  UseLoopClosures = other.UseLoopClosures;
                }
              }
              if (other.useWorldObjects_ != null) {
                if (useWorldObjects_ == null || other.UseWorldObjects != false) {
                  UseWorldObjects = other.UseWorldObjects;
                }
              }
              // Unknown fields from both messages are combined.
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
                    bool? value = _single_useKinematicOdometry_codec.Read(input);
                    // The same false-does-not-clear-true rule applies when the switch is read from
                    // the wire, for every one of the five switches.
                    if (useKinematicOdometry_ == null || value != false) {
                      UseKinematicOdometry = value;
                    }
                    break;
                  }
                  case 18: {
                    bool? value = _single_useVisualOdometry_codec.Read(input);
                    if (useVisualOdometry_ == null || value != false) {
                      UseVisualOdometry = value;
                    }
                    break;
                  }
                  case 26: {
                    bool? value = _single_useGyroscopeMeasurements_codec.Read(input);
                    if (useGyroscopeMeasurements_ == null || value != false) {
                      UseGyroscopeMeasurements = value;
                    }
                    break;
                  }
                  case 34: {
                    bool? value = _single_useLoopClosures_codec.Read(input);
                    if (useLoopClosures_ == null || value != false) {
                      UseLoopClosures = value;
                    }
                    break;
                  }
                  case 42: {
                    bool? value = _single_useWorldObjects_codec.Read(input);
                    // Last switch, tag 42; after it the loop continues until end of input.
                    if (useWorldObjects_ == null || value != false) {
                      UseWorldObjects = value;
                    }
                    break;
                  }
                }
              }
            }

          }

          /// <summary>
          /// Weights to configure the anchoring optimization.
          /// </summary>
          public sealed class Weights : pb::IMessage
              <Weights>
          {
            /// <summary>
            /// Shared parser building empty Weights instances.
            /// </summary>
            private static readonly pb::MessageParser<Weights> _parser = new pb::MessageParser<Weights>(() => new Weights());
            private pb::UnknownFieldSet _unknownFields;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pb::MessageParser<Weights> Parser { get { return _parser; } }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public static pbr::MessageDescriptor Descriptor {
              // Weights is the third type nested in Params, hence index 2.
              get { return global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Types.Params.Descriptor.NestedTypes[2]; }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            pbr::MessageDescriptor pb::IMessage.Descriptor {
              get { return Descriptor; }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public Weights() {
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public Weights(Weights other) : this() {
              // Weights holds only plain doubles, so a field-by-field copy is already a full copy.
              kinematicOdometryWeight_ = other.kinematicOdometryWeight_;
              visualOdometryWeight_ = other.visualOdometryWeight_;
              worldObjectWeight_ = other.worldObjectWeight_;
              hintWeight_ = other.hintWeight_;
              gyroscopeWeight_ = other.gyroscopeWeight_;
              loopClosureWeight_ = other.loopClosureWeight_;
              _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public Weights Clone() {
              return new Weights(this);
            }

            /// <summary>Field number for the "kinematic_odometry_weight" field.</summary>
            public const int KinematicOdometryWeightFieldNumber = 1;
            /// <summary>
            /// Plain double: 0 is the default and counts as absent, so an explicit zero weight
            /// cannot be told apart from an unset one.
            /// </summary>
            private double kinematicOdometryWeight_;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double KinematicOdometryWeight {
              get { return kinematicOdometryWeight_; }
              set {
                kinematicOdometryWeight_ = value;
              }
            }

            /// <summary>Field number for the "visual_odometry_weight" field.</summary>
            public const int VisualOdometryWeightFieldNumber = 2;
            private double visualOdometryWeight_;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double VisualOdometryWeight {
              get { return visualOdometryWeight_; }
              set {
                visualOdometryWeight_ = value;
              }
            }

            /// <summary>Field number for the "world_object_weight" field.</summary>
            public const int WorldObjectWeightFieldNumber = 3;
            private double worldObjectWeight_;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double WorldObjectWeight {
              get { return worldObjectWeight_; }
              set {
                worldObjectWeight_ = value;
              }
            }

            /// <summary>Field number for the "hint_weight" field.</summary>
            public const int HintWeightFieldNumber = 4;
            private double hintWeight_;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double HintWeight {
              get { return hintWeight_; }
              set {
                hintWeight_ = value;
              }
            }

            /// <summary>Field number for the "gyroscope_weight" field.</summary>
            public const int GyroscopeWeightFieldNumber = 5;
            private double gyroscopeWeight_;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double GyroscopeWeight {
              get { return gyroscopeWeight_; }
              set {
                gyroscopeWeight_ = value;
              }
            }

            /// <summary>Field number for the "loop_closure_weight" field.</summary>
            public const int LoopClosureWeightFieldNumber = 6;
            private double loopClosureWeight_;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public double LoopClosureWeight {
              get { return loopClosureWeight_; }
              set {
                loopClosureWeight_ = value;
              }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override bool Equals(object other) {
              return Equals(other as Weights);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public bool Equals(Weights other) {
              if (ReferenceEquals(other, null)) {
                return false;
              }
              if (ReferenceEquals(other, this)) {
                return true;
              }
              // Each weight is compared by its bit pattern; for example a NaN weight equals an
              // identical NaN, while 0.0 and -0.0 differ.
              if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(KinematicOdometryWeight, other.KinematicOdometryWeight)) return false;
              if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(VisualOdometryWeight, other.VisualOdometryWeight)) return false;
              if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(WorldObjectWeight, other.WorldObjectWeight)) return false;
              if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(HintWeight, other.HintWeight)) return false;
              if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(GyroscopeWeight, other.GyroscopeWeight)) return false;
              if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LoopClosureWeight, other.LoopClosureWeight)) return false;
              return Equals(_unknownFields, other._unknownFields);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override int GetHashCode() {
              int hash = 1;
              // Zero weights are skipped, which matches WriteTo treating them as absent; nonzero
              // ones use the bitwise hash to agree with Equals.
              if (KinematicOdometryWeight != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(KinematicOdometryWeight);
              if (VisualOdometryWeight != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(VisualOdometryWeight);
              if (WorldObjectWeight != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(WorldObjectWeight);
              if (HintWeight != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(HintWeight);
              if (GyroscopeWeight != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(GyroscopeWeight);
              if (LoopClosureWeight != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LoopClosureWeight);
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
              // A zero weight is not written; -0.0 also compares equal to 0D here, so it is
              // omitted too and reads back as 0.
              if (KinematicOdometryWeight != 0D) {
                // Tag 9 = (1 << 3) | 1, wire type 1 being a fixed 64-bit value, followed by the
                // eight bytes of the double.
                output.WriteRawTag(9);
                output.WriteDouble(KinematicOdometryWeight);
              }
              if (VisualOdometryWeight != 0D) {
                // Tag 17 = (2 << 3) | 1 for the visual odometry weight.
                output.WriteRawTag(17);
                output.WriteDouble(VisualOdometryWeight);
              }
              if (WorldObjectWeight != 0D) {
                // Tag 25 = (3 << 3) | 1 for the world object weight.
                output.WriteRawTag(25);
                output.WriteDouble(WorldObjectWeight);
              }
              if (HintWeight != 0D) {
                // Tag 33 = (4 << 3) | 1 for the hint weight.
                output.WriteRawTag(33);
                output.WriteDouble(HintWeight);
              }
              if (GyroscopeWeight != 0D) {
                // Tag 41 = (5 << 3) | 1 for the gyroscope weight.
                output.WriteRawTag(41);
                output.WriteDouble(GyroscopeWeight);
              }
              if (LoopClosureWeight != 0D) {
                // Tag 49 = (6 << 3) | 1 for the loop closure weight.
                output.WriteRawTag(49);
                output.WriteDouble(LoopClosureWeight);
              }
              if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
              }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public int CalculateSize() {
              int size = 0;
              if (KinematicOdometryWeight != 0D) {
                // Every nonzero weight costs a fixed 9 bytes, one tag byte plus eight value bytes;
                // all six set gives 54 bytes before unknown fields.
                size += 1 + 8;
              }
              if (VisualOdometryWeight != 0D) {
                size += 1 + 8;
              }
              if (WorldObjectWeight != 0D) {
                size += 1 + 8;
              }
              if (HintWeight != 0D) {
                size += 1 + 8;
              }
              if (GyroscopeWeight != 0D) {
                size += 1 + 8;
              }
              if (LoopClosureWeight != 0D) {
                size += 1 + 8;
              }
              if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
              }
              return size;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void MergeFrom(Weights other) {
              if (other == null) {
                return;
              }
              // Only nonzero weights overwrite, so merging a message with a zero weight keeps the
              // existing value rather than clearing it.
              if (other.KinematicOdometryWeight != 0D) {
                KinematicOdometryWeight = other.KinematicOdometryWeight;
              }
              if (other.VisualOdometryWeight != 0D) {
                VisualOdometryWeight = other.VisualOdometryWeight;
              }
              if (other.WorldObjectWeight != 0D) {
                WorldObjectWeight = other.WorldObjectWeight;
              }
              if (other.HintWeight != 0D) {
                HintWeight = other.HintWeight;
              }
              if (other.GyroscopeWeight != 0D) {
                GyroscopeWeight = other.GyroscopeWeight;
              }
              if (other.LoopClosureWeight != 0D) {
                LoopClosureWeight = other.LoopClosureWeight;
              }
              // Unknown fields from other are combined with this instance's own.
              _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public void MergeFrom(pb::CodedInputStream input) {
              uint tag;
              // Reads one weight per iteration until ReadTag returns 0 at the end of the Weights
              // bytes.
              while ((tag = input.ReadTag()) != 0) {
              switch(tag) {
                  default:
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                    break;
                  case 9: {
                    // Reads the fixed eight-byte value; unlike the merge-from-message path, an
                    // explicit 0 on the wire does overwrite, and if a tag repeats the last value
                    // wins.
                    KinematicOdometryWeight = input.ReadDouble();
                    break;
                  }
                  case 17: {
                    VisualOdometryWeight = input.ReadDouble();
                    break;
                  }
                  case 25: {
                    WorldObjectWeight = input.ReadDouble();
                    break;
                  }
                  case 33: {
                    HintWeight = input.ReadDouble();
                    break;
                  }
                  case 41: {
                    GyroscopeWeight = input.ReadDouble();
                    break;
                  }
                  case 49: {
                    // Last known field; any other tag falls to the default case and is kept as an
                    // unknown field.
                    LoopClosureWeight = input.ReadDouble();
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
    #endregion
  }

  #endregion
}

#endregion Designer generated code
