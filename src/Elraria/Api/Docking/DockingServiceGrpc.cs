/*
 * Declares the client and server bindings for a service with four unary calls: DockingCommand,
 * DockingCommandFeedback, GetDockingConfig and GetDockingState. A reflection holder builds the
 * service's file descriptor from an embedded serialized form plus the docking message descriptors.
 * DockingService pairs each request and response type with a marshaller built on two shared
 * helpers, then combines them with the service name into Method objects. The same Method objects
 * drive both sides. The client's blocking and async overloads pass them to CallInvoker, and
 * BindService maps them onto an overridable DockingServiceBase, so both ends agree on paths and
 * encoding.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using grpc = global::Grpc.Core;

namespace Elraria.Api.Docking {
  /// <summary>Holder for reflection information generated from elraria/api/docking/docking_service.proto</summary>
  public static partial class DockingServiceReflection {
    #region Descriptor
    /// <summary>File descriptor for elraria/api/docking/docking_service.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor always runs before this getter can return, so the descriptor is
      // already built.
      get { return descriptor; }
    }
    /// <summary>
    /// Written once by the static constructor below.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per process, before the first static access; the DockingService.Descriptor
    /// property reaches it indirectly.
    /// </summary>
    static DockingServiceReflection() {
      // The concatenated base64 text is the serialized descriptor of the service file; decoding
      // fails with FormatException if any piece is altered.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cihib3NkeW4vYXBpL2RvY2tpbmcvZG9ja2luZ19zZXJ2aWNlLnByb3RvEhJi",
            "b3NkeW4uYXBpLmRvY2tpbmcaIGJvc2R5bi9hcGkvZG9ja2luZy9kb2NraW5n",
            "LnByb3RvMt4DCg5Eb2NraW5nU2VydmljZRJpCg5Eb2NraW5nQ29tbWFuZBIp",
            "LmJvc2R5bi5hcGkuZG9ja2luZy5Eb2NraW5nQ29tbWFuZFJlcXVlc3QaKi5i",
            "b3NkeW4uYXBpLmRvY2tpbmcuRG9ja2luZ0NvbW1hbmRSZXNwb25zZSIAEoEB",
            "ChZEb2NraW5nQ29tbWFuZEZlZWRiYWNrEjEuYm9zZHluLmFwaS5kb2NraW5n",
            "LkRvY2tpbmdDb21tYW5kRmVlZGJhY2tSZXF1ZXN0GjIuYm9zZHluLmFwaS5k",
            "b2NraW5nLkRvY2tpbmdDb21tYW5kRmVlZGJhY2tSZXNwb25zZSIAEm8KEEdl",
            "dERvY2tpbmdDb25maWcSKy5ib3NkeW4uYXBpLmRvY2tpbmcuR2V0RG9ja2lu",
            "Z0NvbmZpZ1JlcXVlc3QaLC5ib3NkeW4uYXBpLmRvY2tpbmcuR2V0RG9ja2lu",
            "Z0NvbmZpZ1Jlc3BvbnNlIgASbAoPR2V0RG9ja2luZ1N0YXRlEiouYm9zZHlu",
            "LmFwaS5kb2NraW5nLkdldERvY2tpbmdTdGF0ZVJlcXVlc3QaKy5ib3NkeW4u",
            "YXBpLmRvY2tpbmcuR2V0RG9ja2luZ1N0YXRlUmVzcG9uc2UiAEIVQhNEb2Nr",
            "aW5nU2VydmljZVByb3RvYgZwcm90bzM="));
      // The docking message file's descriptor is passed as the one dependency, so its reflection
      // class initialises first. The all-null type info means no message or enum classes are
      // registered here; only the service is taken from this file.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.Docking.DockingReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, null));
    }
    #endregion

  }
}
#endregion

#region Designer generated code
namespace Elraria.Api.Docking {
  /// <summary>
  /// Service to start and stop the docking state machine.
  /// </summary>
  public static partial class DockingService
  {
    /// <summary>
    /// Full service name, joined with each method name into the call path (for example
    /// "/elraria.api.docking.DockingService/DockingCommand"). It must match the server's
    /// package-qualified name exactly, or every call fails as unimplemented.
    /// </summary>
    static readonly string __ServiceName = "elraria.api.docking.DockingService";

    /// <summary>
    /// Serializes any protobuf message into a gRPC payload and is shared by every marshaller in
    /// this class. Messages that support buffer writing go straight into the transport's writer.
    /// All others are first copied into a byte array.
    /// </summary>
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // Computing the size before fetching the writer lets the context size its buffer up front
        // instead of growing it while writing.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // The no-argument Complete marks the bytes already written to the buffer writer as the
        // entire payload.
        context.Complete();
        // Returning here keeps the byte-array path below from completing the same context a second
        // time.
        return;
      }
      // Fallback path: the message is fully serialized into a new array, which becomes the payload
      // in one step.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// A static field of a generic class is initialised once per closed type, so the interface
    /// check runs once for each message type rather than on every call.
    /// </summary>
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T implements IBufferMessage, for example DockingCommandRequest if its class
      /// does.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Parses an incoming payload with the given type's parser and picks the cheaper input form
    /// based on the cached check.
    /// </summary>
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage) 
      {
        // Buffer-capable messages parse straight from the received segments without first joining
        // them into one array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Other messages need one contiguous array, so the payload is copied into a new buffer
      // before parsing.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller couples the shared serializer with a deserializer bound to one message
    /// type's static Parser, giving eight marshallers for the four request and four response types.
    /// </summary>
    static readonly grpc::Marshaller<global::Elraria.Api.Docking.DockingCommandRequest> __Marshaller_elraria_api_docking_DockingCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Docking.DockingCommandRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Docking.DockingCommandResponse> __Marshaller_elraria_api_docking_DockingCommandResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Docking.DockingCommandResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Docking.DockingCommandFeedbackRequest> __Marshaller_elraria_api_docking_DockingCommandFeedbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Docking.DockingCommandFeedbackRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Docking.DockingCommandFeedbackResponse> __Marshaller_elraria_api_docking_DockingCommandFeedbackResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Docking.DockingCommandFeedbackResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Docking.GetDockingConfigRequest> __Marshaller_elraria_api_docking_GetDockingConfigRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Docking.GetDockingConfigRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Docking.GetDockingConfigResponse> __Marshaller_elraria_api_docking_GetDockingConfigResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Docking.GetDockingConfigResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Docking.GetDockingStateRequest> __Marshaller_elraria_api_docking_GetDockingStateRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Docking.GetDockingStateRequest.Parser));
    /// <summary>
    /// The lambdas capture nothing but a static parser, so every marshaller can be built once and
    /// reused by all calls and all client instances.
    /// </summary>
    static readonly grpc::Marshaller<global::Elraria.Api.Docking.GetDockingStateResponse> __Marshaller_elraria_api_docking_GetDockingStateResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Docking.GetDockingStateResponse.Parser));

    /// <summary>
    /// Declares DockingCommand as unary, meaning one request and one response. Its call path is the
    /// service name plus this method name, so renaming the string breaks calls between old and new
    /// peers.
    /// </summary>
    static readonly grpc::Method<global::Elraria.Api.Docking.DockingCommandRequest, global::Elraria.Api.Docking.DockingCommandResponse> __Method_DockingCommand = new grpc::Method<global::Elraria.Api.Docking.DockingCommandRequest, global::Elraria.Api.Docking.DockingCommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DockingCommand",
        __Marshaller_elraria_api_docking_DockingCommandRequest,
        __Marshaller_elraria_api_docking_DockingCommandResponse);

    /// <summary>
    /// Same shape as DockingCommand; its request and response use the feedback marshallers.
    /// </summary>
    static readonly grpc::Method<global::Elraria.Api.Docking.DockingCommandFeedbackRequest, global::Elraria.Api.Docking.DockingCommandFeedbackResponse> __Method_DockingCommandFeedback = new grpc::Method<global::Elraria.Api.Docking.DockingCommandFeedbackRequest, global::Elraria.Api.Docking.DockingCommandFeedbackResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DockingCommandFeedback",
        __Marshaller_elraria_api_docking_DockingCommandFeedbackRequest,
        __Marshaller_elraria_api_docking_DockingCommandFeedbackResponse);

    /// <summary>
    /// Unary method whose request and response use the config marshallers.
    /// </summary>
    static readonly grpc::Method<global::Elraria.Api.Docking.GetDockingConfigRequest, global::Elraria.Api.Docking.GetDockingConfigResponse> __Method_GetDockingConfig = new grpc::Method<global::Elraria.Api.Docking.GetDockingConfigRequest, global::Elraria.Api.Docking.GetDockingConfigResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDockingConfig",
        __Marshaller_elraria_api_docking_GetDockingConfigRequest,
        __Marshaller_elraria_api_docking_GetDockingConfigResponse);

    /// <summary>
    /// Unary method whose request and response use the state marshallers.
    /// </summary>
    static readonly grpc::Method<global::Elraria.Api.Docking.GetDockingStateRequest, global::Elraria.Api.Docking.GetDockingStateResponse> __Method_GetDockingState = new grpc::Method<global::Elraria.Api.Docking.GetDockingStateRequest, global::Elraria.Api.Docking.GetDockingStateResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDockingState",
        __Marshaller_elraria_api_docking_GetDockingStateRequest,
        __Marshaller_elraria_api_docking_GetDockingStateResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Takes the first service in the service file's descriptor; the first access also runs
      // DockingServiceReflection's static constructor.
      get { return global::Elraria.Api.Docking.DockingServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of DockingService</summary>
    [grpc::BindServiceMethod(typeof(DockingService), "BindService")]
    public abstract partial class DockingServiceBase
    {
      /// <summary>
      /// Every default handler throws an RpcException with StatusCode.Unimplemented and empty
      /// detail, so a subclass overrides only what it supports and clients get that status for the
      /// rest.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Docking.DockingCommandResponse> DockingCommand(global::Elraria.Api.Docking.DockingCommandRequest request, grpc::ServerCallContext context)
      {
        // The exception is thrown before any Task exists, so the server sees it raised
        // synchronously from the handler call.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Not overriding this makes every feedback request fail with Unimplemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Docking.DockingCommandFeedbackResponse> DockingCommandFeedback(global::Elraria.Api.Docking.DockingCommandFeedbackRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Not overriding this makes every config request fail with Unimplemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Docking.GetDockingConfigResponse> GetDockingConfig(global::Elraria.Api.Docking.GetDockingConfigRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Not overriding this makes every state request fail with Unimplemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Docking.GetDockingStateResponse> GetDockingState(global::Elraria.Api.Docking.GetDockingStateRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for DockingService</summary>
    public partial class DockingServiceClient : grpc::ClientBase<DockingServiceClient>
    {
      /// <summary>Creates a new client for DockingService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public DockingServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for DockingService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public DockingServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected DockingServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected DockingServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Convenience overload that packs headers, deadline and cancellation token into CallOptions;
      /// leaving all three at their defaults sends no extra metadata, sets no deadline and cannot
      /// be cancelled.
      /// </summary>
      public virtual global::Elraria.Api.Docking.DockingCommandResponse DockingCommand(global::Elraria.Api.Docking.DockingCommandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DockingCommand(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.Docking.DockingCommandResponse DockingCommand(global::Elraria.Api.Docking.DockingCommandRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the response arrives or the call fails; failures surface
        // as RpcException. The null host argument keeps the channel's own target.
        return CallInvoker.BlockingUnaryCall(__Method_DockingCommand, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Docking.DockingCommandResponse> DockingCommandAsync(global::Elraria.Api.Docking.DockingCommandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same packing as the blocking overload, then hands off to the options-based async form.
        return DockingCommandAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Docking.DockingCommandResponse> DockingCommandAsync(global::Elraria.Api.Docking.DockingCommandRequest request, grpc::CallOptions options)
      {
        // Returns at once; awaiting the returned call yields the response or throws RpcException,
        // and its response headers and final status can be read from the same object.
        return CallInvoker.AsyncUnaryCall(__Method_DockingCommand, null, options, request);
      }
      /// <summary>
      /// Blocking feedback call; its options are built exactly as for DockingCommand.
      /// </summary>
      public virtual global::Elraria.Api.Docking.DockingCommandFeedbackResponse DockingCommandFeedback(global::Elraria.Api.Docking.DockingCommandFeedbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DockingCommandFeedback(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.Docking.DockingCommandFeedbackResponse DockingCommandFeedback(global::Elraria.Api.Docking.DockingCommandFeedbackRequest request, grpc::CallOptions options)
      {
        // Uses the feedback Method object, so the request goes to the DockingCommandFeedback path.
        return CallInvoker.BlockingUnaryCall(__Method_DockingCommandFeedback, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Docking.DockingCommandFeedbackResponse> DockingCommandFeedbackAsync(global::Elraria.Api.Docking.DockingCommandFeedbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DockingCommandFeedbackAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async form of the feedback call; it starts the call without waiting.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Docking.DockingCommandFeedbackResponse> DockingCommandFeedbackAsync(global::Elraria.Api.Docking.DockingCommandFeedbackRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DockingCommandFeedback, null, options, request);
      }
      /// <summary>
      /// Blocking config read; headers, deadline and token become CallOptions as above.
      /// </summary>
      public virtual global::Elraria.Api.Docking.GetDockingConfigResponse GetDockingConfig(global::Elraria.Api.Docking.GetDockingConfigRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDockingConfig(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.Docking.GetDockingConfigResponse GetDockingConfig(global::Elraria.Api.Docking.GetDockingConfigRequest request, grpc::CallOptions options)
      {
        // Uses the GetDockingConfig Method object with the config marshallers.
        return CallInvoker.BlockingUnaryCall(__Method_GetDockingConfig, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Docking.GetDockingConfigResponse> GetDockingConfigAsync(global::Elraria.Api.Docking.GetDockingConfigRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDockingConfigAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Docking.GetDockingConfigResponse> GetDockingConfigAsync(global::Elraria.Api.Docking.GetDockingConfigRequest request, grpc::CallOptions options)
      {
        // Async config read that returns the pending call right away.
        return CallInvoker.AsyncUnaryCall(__Method_GetDockingConfig, null, options, request);
      }
      /// <summary>
      /// Blocking state read; the options packing is the same as for the other calls.
      /// </summary>
      public virtual global::Elraria.Api.Docking.GetDockingStateResponse GetDockingState(global::Elraria.Api.Docking.GetDockingStateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDockingState(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.Docking.GetDockingStateResponse GetDockingState(global::Elraria.Api.Docking.GetDockingStateRequest request, grpc::CallOptions options)
      {
        // Uses the GetDockingState Method object with the state marshallers.
        return CallInvoker.BlockingUnaryCall(__Method_GetDockingState, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Docking.GetDockingStateResponse> GetDockingStateAsync(global::Elraria.Api.Docking.GetDockingStateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDockingStateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Docking.GetDockingStateResponse> GetDockingStateAsync(global::Elraria.Api.Docking.GetDockingStateRequest request, grpc::CallOptions options)
      {
        // Async state read; the caller awaits the returned call for the response.
        return CallInvoker.AsyncUnaryCall(__Method_GetDockingState, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override DockingServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it derives a reconfigured copy, for example through WithHost,
        // so the copy keeps this concrete client type.
        return new DockingServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(DockingServiceBase serviceImpl)
    {
      // Builds a server definition that routes each of the four Method objects to the matching
      // virtual handler on serviceImpl. Handlers left un-overridden still answer with
      // Unimplemented.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_DockingCommand, serviceImpl.DockingCommand)
          .AddMethod(__Method_DockingCommandFeedback, serviceImpl.DockingCommandFeedback)
          .AddMethod(__Method_GetDockingConfig, serviceImpl.GetDockingConfig)
          .AddMethod(__Method_GetDockingState, serviceImpl.GetDockingState).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, DockingServiceBase serviceImpl)
    {
      // When serviceImpl is null each method is added with a null handler, so the binder still
      // gets every method's path and marshallers without an implementation.
      serviceBinder.AddMethod(__Method_DockingCommand, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Docking.DockingCommandRequest, global::Elraria.Api.Docking.DockingCommandResponse>(serviceImpl.DockingCommand));
      serviceBinder.AddMethod(__Method_DockingCommandFeedback, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Docking.DockingCommandFeedbackRequest, global::Elraria.Api.Docking.DockingCommandFeedbackResponse>(serviceImpl.DockingCommandFeedback));
      serviceBinder.AddMethod(__Method_GetDockingConfig, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Docking.GetDockingConfigRequest, global::Elraria.Api.Docking.GetDockingConfigResponse>(serviceImpl.GetDockingConfig));
      // All four methods are registered in the same order as in the builder-based BindService
      // above.
      serviceBinder.AddMethod(__Method_GetDockingState, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Docking.GetDockingStateRequest, global::Elraria.Api.Docking.GetDockingStateResponse>(serviceImpl.GetDockingState));
    }

  }
}
#endregion
