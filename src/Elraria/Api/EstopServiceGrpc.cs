#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api {
  /// <summary>
  ///* A service that exposes information about and control over the E-stop circuit.
  /// </summary>
  public static partial class EstopService
  {
    static readonly string __ServiceName = "elraria.api.EstopService";

    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      #endif
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    static readonly grpc::Marshaller<global::Elraria.Api.RegisterEstopEndpointRequest> __Marshaller_elraria_api_RegisterEstopEndpointRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.RegisterEstopEndpointRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.RegisterEstopEndpointResponse> __Marshaller_elraria_api_RegisterEstopEndpointResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.RegisterEstopEndpointResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.DeregisterEstopEndpointRequest> __Marshaller_elraria_api_DeregisterEstopEndpointRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.DeregisterEstopEndpointRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.DeregisterEstopEndpointResponse> __Marshaller_elraria_api_DeregisterEstopEndpointResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.DeregisterEstopEndpointResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.EstopCheckInRequest> __Marshaller_elraria_api_EstopCheckInRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.EstopCheckInRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.EstopCheckInResponse> __Marshaller_elraria_api_EstopCheckInResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.EstopCheckInResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GetEstopConfigRequest> __Marshaller_elraria_api_GetEstopConfigRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GetEstopConfigRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GetEstopConfigResponse> __Marshaller_elraria_api_GetEstopConfigResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GetEstopConfigResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SetEstopConfigRequest> __Marshaller_elraria_api_SetEstopConfigRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SetEstopConfigRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SetEstopConfigResponse> __Marshaller_elraria_api_SetEstopConfigResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SetEstopConfigResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GetEstopSystemStatusRequest> __Marshaller_elraria_api_GetEstopSystemStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GetEstopSystemStatusRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GetEstopSystemStatusResponse> __Marshaller_elraria_api_GetEstopSystemStatusResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GetEstopSystemStatusResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.RegisterEstopEndpointRequest, global::Elraria.Api.RegisterEstopEndpointResponse> __Method_RegisterEstopEndpoint = new grpc::Method<global::Elraria.Api.RegisterEstopEndpointRequest, global::Elraria.Api.RegisterEstopEndpointResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RegisterEstopEndpoint",
        __Marshaller_elraria_api_RegisterEstopEndpointRequest,
        __Marshaller_elraria_api_RegisterEstopEndpointResponse);

    static readonly grpc::Method<global::Elraria.Api.DeregisterEstopEndpointRequest, global::Elraria.Api.DeregisterEstopEndpointResponse> __Method_DeregisterEstopEndpoint = new grpc::Method<global::Elraria.Api.DeregisterEstopEndpointRequest, global::Elraria.Api.DeregisterEstopEndpointResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeregisterEstopEndpoint",
        __Marshaller_elraria_api_DeregisterEstopEndpointRequest,
        __Marshaller_elraria_api_DeregisterEstopEndpointResponse);

    static readonly grpc::Method<global::Elraria.Api.EstopCheckInRequest, global::Elraria.Api.EstopCheckInResponse> __Method_EstopCheckIn = new grpc::Method<global::Elraria.Api.EstopCheckInRequest, global::Elraria.Api.EstopCheckInResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EstopCheckIn",
        __Marshaller_elraria_api_EstopCheckInRequest,
        __Marshaller_elraria_api_EstopCheckInResponse);

    static readonly grpc::Method<global::Elraria.Api.GetEstopConfigRequest, global::Elraria.Api.GetEstopConfigResponse> __Method_GetEstopConfig = new grpc::Method<global::Elraria.Api.GetEstopConfigRequest, global::Elraria.Api.GetEstopConfigResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetEstopConfig",
        __Marshaller_elraria_api_GetEstopConfigRequest,
        __Marshaller_elraria_api_GetEstopConfigResponse);

    static readonly grpc::Method<global::Elraria.Api.SetEstopConfigRequest, global::Elraria.Api.SetEstopConfigResponse> __Method_SetEstopConfig = new grpc::Method<global::Elraria.Api.SetEstopConfigRequest, global::Elraria.Api.SetEstopConfigResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetEstopConfig",
        __Marshaller_elraria_api_SetEstopConfigRequest,
        __Marshaller_elraria_api_SetEstopConfigResponse);

    static readonly grpc::Method<global::Elraria.Api.GetEstopSystemStatusRequest, global::Elraria.Api.GetEstopSystemStatusResponse> __Method_GetEstopSystemStatus = new grpc::Method<global::Elraria.Api.GetEstopSystemStatusRequest, global::Elraria.Api.GetEstopSystemStatusResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetEstopSystemStatus",
        __Marshaller_elraria_api_GetEstopSystemStatusRequest,
        __Marshaller_elraria_api_GetEstopSystemStatusResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.EstopServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of EstopService</summary>
    [grpc::BindServiceMethod(typeof(EstopService), "BindService")]
    public abstract partial class EstopServiceBase
    {
      /// <summary>
      /// Non-authenticated API used by E-stop clients for discovery and registration into
      /// the E-stop configuration.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.RegisterEstopEndpointResponse> RegisterEstopEndpoint(global::Elraria.Api.RegisterEstopEndpointRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Non-authenticated API used by E-stop clients to deregister from the E-stop
      /// configuration.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.DeregisterEstopEndpointResponse> DeregisterEstopEndpoint(global::Elraria.Api.DeregisterEstopEndpointRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// API for E-stop clients to check in and maintain E-stop control.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.EstopCheckInResponse> EstopCheckIn(global::Elraria.Api.EstopCheckInRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Query the serial numbers of registered E-stop endpoints and their roles.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GetEstopConfigResponse> GetEstopConfig(global::Elraria.Api.GetEstopConfigRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Set the serial numbers of registered endpoints and their roles.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SetEstopConfigResponse> SetEstopConfig(global::Elraria.Api.SetEstopConfigRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Returns live-updating status of the overall system and all endpoints.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GetEstopSystemStatusResponse> GetEstopSystemStatus(global::Elraria.Api.GetEstopSystemStatusRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for EstopService</summary>
    public partial class EstopServiceClient : grpc::ClientBase<EstopServiceClient>
    {
      /// <summary>Creates a new client for EstopService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public EstopServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for EstopService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public EstopServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected EstopServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected EstopServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Non-authenticated API used by E-stop clients for discovery and registration into
      /// the E-stop configuration.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.RegisterEstopEndpointResponse RegisterEstopEndpoint(global::Elraria.Api.RegisterEstopEndpointRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RegisterEstopEndpoint(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Non-authenticated API used by E-stop clients for discovery and registration into
      /// the E-stop configuration.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.RegisterEstopEndpointResponse RegisterEstopEndpoint(global::Elraria.Api.RegisterEstopEndpointRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RegisterEstopEndpoint, null, options, request);
      }
      /// <summary>
      /// Non-authenticated API used by E-stop clients for discovery and registration into
      /// the E-stop configuration.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.RegisterEstopEndpointResponse> RegisterEstopEndpointAsync(global::Elraria.Api.RegisterEstopEndpointRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RegisterEstopEndpointAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Non-authenticated API used by E-stop clients for discovery and registration into
      /// the E-stop configuration.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.RegisterEstopEndpointResponse> RegisterEstopEndpointAsync(global::Elraria.Api.RegisterEstopEndpointRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RegisterEstopEndpoint, null, options, request);
      }
      /// <summary>
      ///Non-authenticated API used by E-stop clients to deregister from the E-stop
      /// configuration.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.DeregisterEstopEndpointResponse DeregisterEstopEndpoint(global::Elraria.Api.DeregisterEstopEndpointRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeregisterEstopEndpoint(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///Non-authenticated API used by E-stop clients to deregister from the E-stop
      /// configuration.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.DeregisterEstopEndpointResponse DeregisterEstopEndpoint(global::Elraria.Api.DeregisterEstopEndpointRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DeregisterEstopEndpoint, null, options, request);
      }
      /// <summary>
      ///Non-authenticated API used by E-stop clients to deregister from the E-stop
      /// configuration.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.DeregisterEstopEndpointResponse> DeregisterEstopEndpointAsync(global::Elraria.Api.DeregisterEstopEndpointRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeregisterEstopEndpointAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///Non-authenticated API used by E-stop clients to deregister from the E-stop
      /// configuration.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.DeregisterEstopEndpointResponse> DeregisterEstopEndpointAsync(global::Elraria.Api.DeregisterEstopEndpointRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DeregisterEstopEndpoint, null, options, request);
      }
      /// <summary>
      /// API for E-stop clients to check in and maintain E-stop control.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.EstopCheckInResponse EstopCheckIn(global::Elraria.Api.EstopCheckInRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return EstopCheckIn(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// API for E-stop clients to check in and maintain E-stop control.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.EstopCheckInResponse EstopCheckIn(global::Elraria.Api.EstopCheckInRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_EstopCheckIn, null, options, request);
      }
      /// <summary>
      /// API for E-stop clients to check in and maintain E-stop control.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.EstopCheckInResponse> EstopCheckInAsync(global::Elraria.Api.EstopCheckInRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return EstopCheckInAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// API for E-stop clients to check in and maintain E-stop control.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.EstopCheckInResponse> EstopCheckInAsync(global::Elraria.Api.EstopCheckInRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_EstopCheckIn, null, options, request);
      }
      /// <summary>
      /// Query the serial numbers of registered E-stop endpoints and their roles.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GetEstopConfigResponse GetEstopConfig(global::Elraria.Api.GetEstopConfigRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEstopConfig(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Query the serial numbers of registered E-stop endpoints and their roles.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GetEstopConfigResponse GetEstopConfig(global::Elraria.Api.GetEstopConfigRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetEstopConfig, null, options, request);
      }
      /// <summary>
      /// Query the serial numbers of registered E-stop endpoints and their roles.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GetEstopConfigResponse> GetEstopConfigAsync(global::Elraria.Api.GetEstopConfigRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEstopConfigAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Query the serial numbers of registered E-stop endpoints and their roles.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GetEstopConfigResponse> GetEstopConfigAsync(global::Elraria.Api.GetEstopConfigRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetEstopConfig, null, options, request);
      }
      /// <summary>
      /// Set the serial numbers of registered endpoints and their roles.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SetEstopConfigResponse SetEstopConfig(global::Elraria.Api.SetEstopConfigRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetEstopConfig(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Set the serial numbers of registered endpoints and their roles.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SetEstopConfigResponse SetEstopConfig(global::Elraria.Api.SetEstopConfigRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetEstopConfig, null, options, request);
      }
      /// <summary>
      /// Set the serial numbers of registered endpoints and their roles.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SetEstopConfigResponse> SetEstopConfigAsync(global::Elraria.Api.SetEstopConfigRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetEstopConfigAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Set the serial numbers of registered endpoints and their roles.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SetEstopConfigResponse> SetEstopConfigAsync(global::Elraria.Api.SetEstopConfigRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetEstopConfig, null, options, request);
      }
      /// <summary>
      /// Returns live-updating status of the overall system and all endpoints.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GetEstopSystemStatusResponse GetEstopSystemStatus(global::Elraria.Api.GetEstopSystemStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEstopSystemStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns live-updating status of the overall system and all endpoints.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GetEstopSystemStatusResponse GetEstopSystemStatus(global::Elraria.Api.GetEstopSystemStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetEstopSystemStatus, null, options, request);
      }
      /// <summary>
      /// Returns live-updating status of the overall system and all endpoints.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GetEstopSystemStatusResponse> GetEstopSystemStatusAsync(global::Elraria.Api.GetEstopSystemStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEstopSystemStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns live-updating status of the overall system and all endpoints.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GetEstopSystemStatusResponse> GetEstopSystemStatusAsync(global::Elraria.Api.GetEstopSystemStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetEstopSystemStatus, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override EstopServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new EstopServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(EstopServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_RegisterEstopEndpoint, serviceImpl.RegisterEstopEndpoint)
          .AddMethod(__Method_DeregisterEstopEndpoint, serviceImpl.DeregisterEstopEndpoint)
          .AddMethod(__Method_EstopCheckIn, serviceImpl.EstopCheckIn)
          .AddMethod(__Method_GetEstopConfig, serviceImpl.GetEstopConfig)
          .AddMethod(__Method_SetEstopConfig, serviceImpl.SetEstopConfig)
          .AddMethod(__Method_GetEstopSystemStatus, serviceImpl.GetEstopSystemStatus).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, EstopServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_RegisterEstopEndpoint, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.RegisterEstopEndpointRequest, global::Elraria.Api.RegisterEstopEndpointResponse>(serviceImpl.RegisterEstopEndpoint));
      serviceBinder.AddMethod(__Method_DeregisterEstopEndpoint, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.DeregisterEstopEndpointRequest, global::Elraria.Api.DeregisterEstopEndpointResponse>(serviceImpl.DeregisterEstopEndpoint));
      serviceBinder.AddMethod(__Method_EstopCheckIn, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.EstopCheckInRequest, global::Elraria.Api.EstopCheckInResponse>(serviceImpl.EstopCheckIn));
      serviceBinder.AddMethod(__Method_GetEstopConfig, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GetEstopConfigRequest, global::Elraria.Api.GetEstopConfigResponse>(serviceImpl.GetEstopConfig));
      serviceBinder.AddMethod(__Method_SetEstopConfig, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SetEstopConfigRequest, global::Elraria.Api.SetEstopConfigResponse>(serviceImpl.SetEstopConfig));
      serviceBinder.AddMethod(__Method_GetEstopSystemStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GetEstopSystemStatusRequest, global::Elraria.Api.GetEstopSystemStatusResponse>(serviceImpl.GetEstopSystemStatus));
    }

  }
}
#endregion
