#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api {
  /// <summary>
  ///   The robot state service is used to get the latest robot state
  /// </summary>
  public static class RobotStateService
  {
    /// <summary>
    /// Together with each method name this forms the call path, for example
    /// "/elraria.api.RobotStateService/GetRobotState". Client and server must agree on it exactly,
    /// or the server answers with status Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "elraria.api.RobotStateService";

    /// <summary>
    /// Marked as non-user code so the debugger steps over these helpers; the attribute has no
    /// effect at run time.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// Evaluated once per message type, because each closed generic gets its own static field.
      /// The reflection check runs on the first use of T, not on every call.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages that support buffer writing are encoded straight into gRPC's output buffer.
      // Others take the byte-array path below, which allocates an extra copy.
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The size is announced before writing so the context can reserve one buffer of the right
        // length. The size comes from the message as it is now, so the message must not change
        // between here and the write.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete with no argument seals what was written through the buffer writer. The early
        // return keeps the fallback Complete from running a second time on the same context.
        context.Complete();
        return;
      }
      #endif
      // Fallback for messages without buffer support: the whole message is serialized into a new
      // array and handed over in one call.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // The cached flag only picks the parser overload. Both paths yield an equal message and
      // differ only in copying.
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parses directly from the received payload segments without first joining them into one
        // array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      // Copies the payload into a freshly allocated array before parsing, costing one allocation
      // per message.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller pairs the shared serializer with the parser for one message type. Request
    /// and response get separate marshallers because they parse into different types.
    /// </summary>
    static readonly grpc::Marshaller<global::Elraria.Api.RobotStateRequest> __Marshaller_elraria_api_RobotStateRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.RobotStateRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.RobotStateResponse> __Marshaller_elraria_api_RobotStateResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.RobotStateResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.RobotMetricsRequest> __Marshaller_elraria_api_RobotMetricsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.RobotMetricsRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.RobotMetricsResponse> __Marshaller_elraria_api_RobotMetricsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.RobotMetricsResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.RobotHardwareConfigurationRequest> __Marshaller_elraria_api_RobotHardwareConfigurationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.RobotHardwareConfigurationRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.RobotHardwareConfigurationResponse> __Marshaller_elraria_api_RobotHardwareConfigurationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.RobotHardwareConfigurationResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.RobotLinkModelRequest> __Marshaller_elraria_api_RobotLinkModelRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.RobotLinkModelRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.RobotLinkModelResponse> __Marshaller_elraria_api_RobotLinkModelResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.RobotLinkModelResponse.Parser));

    /// <summary>
    /// All four RPCs are unary: one request, one response. The name string is sent as given, so it
    /// must match the RPC name character for character.
    /// </summary>
    static readonly grpc::Method<global::Elraria.Api.RobotStateRequest, global::Elraria.Api.RobotStateResponse> __Method_GetRobotState = new grpc::Method<global::Elraria.Api.RobotStateRequest, global::Elraria.Api.RobotStateResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRobotState",
        __Marshaller_elraria_api_RobotStateRequest,
        __Marshaller_elraria_api_RobotStateResponse);

    static readonly grpc::Method<global::Elraria.Api.RobotMetricsRequest, global::Elraria.Api.RobotMetricsResponse> __Method_GetRobotMetrics = new grpc::Method<global::Elraria.Api.RobotMetricsRequest, global::Elraria.Api.RobotMetricsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRobotMetrics",
        __Marshaller_elraria_api_RobotMetricsRequest,
        __Marshaller_elraria_api_RobotMetricsResponse);

    static readonly grpc::Method<global::Elraria.Api.RobotHardwareConfigurationRequest, global::Elraria.Api.RobotHardwareConfigurationResponse> __Method_GetRobotHardwareConfiguration = new grpc::Method<global::Elraria.Api.RobotHardwareConfigurationRequest, global::Elraria.Api.RobotHardwareConfigurationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRobotHardwareConfiguration",
        __Marshaller_elraria_api_RobotHardwareConfigurationRequest,
        __Marshaller_elraria_api_RobotHardwareConfigurationResponse);

    static readonly grpc::Method<global::Elraria.Api.RobotLinkModelRequest, global::Elraria.Api.RobotLinkModelResponse> __Method_GetRobotLinkModel = new grpc::Method<global::Elraria.Api.RobotLinkModelRequest, global::Elraria.Api.RobotLinkModelResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRobotLinkModel",
        __Marshaller_elraria_api_RobotLinkModelRequest,
        __Marshaller_elraria_api_RobotLinkModelResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 picks the first service declared in the reflection descriptor. This service must
      // stay first in its descriptor file for the lookup to return it.
      get { return global::Elraria.Api.RobotStateServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of RobotStateService</summary>
    [grpc::BindServiceMethod(typeof(RobotStateService), "BindService")]
    public abstract class RobotStateServiceBase
    {
      /// <summary>
      /// RPC that retrieves RobotState.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.RobotStateResponse> GetRobotState(global::Elraria.Api.RobotStateRequest request, grpc::ServerCallContext context)
      {
        // This is the default for every RPC: the client receives status Unimplemented with an
        // empty detail string until a subclass overrides the method. Overrides return a task, so a
        // handler may finish asynchronously.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// RPC that retrieves RobotMetrics.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.RobotMetricsResponse> GetRobotMetrics(global::Elraria.Api.RobotMetricsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// RPC that retrieves the hardware configuration of a robot's payloads.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.RobotHardwareConfigurationResponse> GetRobotHardwareConfiguration(global::Elraria.Api.RobotHardwareConfigurationRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// RPC that retrieves the link model for the specified robot link model.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.RobotLinkModelResponse> GetRobotLinkModel(global::Elraria.Api.RobotLinkModelRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for RobotStateService</summary>
    public class RobotStateServiceClient : grpc::ClientBase<RobotStateServiceClient>
    {
      /// <summary>Creates a new client for RobotStateService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public RobotStateServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for RobotStateService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public RobotStateServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected RobotStateServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected RobotStateServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// RPC that retrieves RobotState.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.RobotStateResponse GetRobotState(global::Elraria.Api.RobotStateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A null deadline means the call never times out by itself. A robot that stops answering
        // then holds the call until the token cancels or the channel fails.
        return GetRobotState(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// RPC that retrieves RobotState.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.RobotStateResponse GetRobotState(global::Elraria.Api.RobotStateRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the response arrives, the deadline passes or the token
        // cancels. A non-OK status is thrown as RpcException. On Unity's main thread this stalls
        // frames for the whole round trip.
        return CallInvoker.BlockingUnaryCall(__Method_GetRobotState, null, options, request);
      }
      /// <summary>
      /// RPC that retrieves RobotState.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.RobotStateResponse> GetRobotStateAsync(global::Elraria.Api.RobotStateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRobotStateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// RPC that retrieves RobotState.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.RobotStateResponse> GetRobotStateAsync(global::Elraria.Api.RobotStateRequest request, grpc::CallOptions options)
      {
        // Returns at once, and the response or failing status arrives through the returned call
        // object. Disposing that object before completion cancels the call. The null host lets the
        // channel use its own target.
        return CallInvoker.AsyncUnaryCall(__Method_GetRobotState, null, options, request);
      }
      /// <summary>
      /// RPC that retrieves RobotMetrics.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.RobotMetricsResponse GetRobotMetrics(global::Elraria.Api.RobotMetricsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRobotMetrics(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// RPC that retrieves RobotMetrics.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.RobotMetricsResponse GetRobotMetrics(global::Elraria.Api.RobotMetricsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetRobotMetrics, null, options, request);
      }
      /// <summary>
      /// RPC that retrieves RobotMetrics.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.RobotMetricsResponse> GetRobotMetricsAsync(global::Elraria.Api.RobotMetricsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRobotMetricsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// RPC that retrieves RobotMetrics.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.RobotMetricsResponse> GetRobotMetricsAsync(global::Elraria.Api.RobotMetricsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetRobotMetrics, null, options, request);
      }
      /// <summary>
      /// RPC that retrieves the hardware configuration of a robot's payloads.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.RobotHardwareConfigurationResponse GetRobotHardwareConfiguration(global::Elraria.Api.RobotHardwareConfigurationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRobotHardwareConfiguration(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// RPC that retrieves the hardware configuration of a robot's payloads.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.RobotHardwareConfigurationResponse GetRobotHardwareConfiguration(global::Elraria.Api.RobotHardwareConfigurationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetRobotHardwareConfiguration, null, options, request);
      }
      /// <summary>
      /// RPC that retrieves the hardware configuration of a robot's payloads.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.RobotHardwareConfigurationResponse> GetRobotHardwareConfigurationAsync(global::Elraria.Api.RobotHardwareConfigurationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRobotHardwareConfigurationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// RPC that retrieves the hardware configuration of a robot's payloads.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.RobotHardwareConfigurationResponse> GetRobotHardwareConfigurationAsync(global::Elraria.Api.RobotHardwareConfigurationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetRobotHardwareConfiguration, null, options, request);
      }
      /// <summary>
      /// RPC that retrieves the link model for the specified robot link model.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.RobotLinkModelResponse GetRobotLinkModel(global::Elraria.Api.RobotLinkModelRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRobotLinkModel(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// RPC that retrieves the link model for the specified robot link model.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.RobotLinkModelResponse GetRobotLinkModel(global::Elraria.Api.RobotLinkModelRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetRobotLinkModel, null, options, request);
      }
      /// <summary>
      /// RPC that retrieves the link model for the specified robot link model.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.RobotLinkModelResponse> GetRobotLinkModelAsync(global::Elraria.Api.RobotLinkModelRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRobotLinkModelAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// RPC that retrieves the link model for the specified robot link model.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.RobotLinkModelResponse> GetRobotLinkModelAsync(global::Elraria.Api.RobotLinkModelRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetRobotLinkModel, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "RCS1090:Call 'ConfigureAwait(false)'.", Justification = "Generated code.")]
      protected override RobotStateServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it derives a client with changed configuration, so the
        // derived client keeps this type and its generated methods.
        return new RobotStateServiceClient(configuration);
      }
    }

    /// <summary>Creates a service definition that can be registered with a server.</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(RobotStateServiceBase serviceImpl)
    {
      // Unlike the binder overload below, this one needs a non-null implementation. A null
      // argument throws when the first handler delegate is created.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetRobotState, new grpc::UnaryServerMethod<global::Elraria.Api.RobotStateRequest, global::Elraria.Api.RobotStateResponse>(serviceImpl.GetRobotState))
          .AddMethod(__Method_GetRobotMetrics, new grpc::UnaryServerMethod<global::Elraria.Api.RobotMetricsRequest, global::Elraria.Api.RobotMetricsResponse>(serviceImpl.GetRobotMetrics))
          .AddMethod(__Method_GetRobotHardwareConfiguration, new grpc::UnaryServerMethod<global::Elraria.Api.RobotHardwareConfigurationRequest, global::Elraria.Api.RobotHardwareConfigurationResponse>(serviceImpl.GetRobotHardwareConfiguration))
          .AddMethod(__Method_GetRobotLinkModel, new grpc::UnaryServerMethod<global::Elraria.Api.RobotLinkModelRequest, global::Elraria.Api.RobotLinkModelResponse>(serviceImpl.GetRobotLinkModel))
          .Build();
    }

    /// <summary>Registers the service methods with a service binder, with or without an implementation.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, RobotStateServiceBase serviceImpl)
    {
      // A null implementation still registers each method, with a null handler. This lets a binder
      // collect the method descriptors without a live service object.
      serviceBinder.AddMethod(__Method_GetRobotState, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.RobotStateRequest, global::Elraria.Api.RobotStateResponse>(serviceImpl.GetRobotState));
      serviceBinder.AddMethod(__Method_GetRobotMetrics, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.RobotMetricsRequest, global::Elraria.Api.RobotMetricsResponse>(serviceImpl.GetRobotMetrics));
      serviceBinder.AddMethod(__Method_GetRobotHardwareConfiguration, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.RobotHardwareConfigurationRequest, global::Elraria.Api.RobotHardwareConfigurationResponse>(serviceImpl.GetRobotHardwareConfiguration));
      serviceBinder.AddMethod(__Method_GetRobotLinkModel, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.RobotLinkModelRequest, global::Elraria.Api.RobotLinkModelResponse>(serviceImpl.GetRobotLinkModel));
    }

  }
}
#endregion
