#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.SpotCam {
  /// <summary>
  /// The StreamQualityService offers an interface to congestion control.
  /// </summary>
  public static partial class StreamQualityService
  {
    static readonly string __ServiceName = "elraria.api.spot_cam.StreamQualityService";

    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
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
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetStreamParamsRequest> __Marshaller_elraria_api_spot_cam_SetStreamParamsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetStreamParamsRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetStreamParamsResponse> __Marshaller_elraria_api_spot_cam_SetStreamParamsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetStreamParamsResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetStreamParamsRequest> __Marshaller_elraria_api_spot_cam_GetStreamParamsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetStreamParamsRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetStreamParamsResponse> __Marshaller_elraria_api_spot_cam_GetStreamParamsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetStreamParamsResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.EnableCongestionControlRequest> __Marshaller_elraria_api_spot_cam_EnableCongestionControlRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.EnableCongestionControlRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.EnableCongestionControlResponse> __Marshaller_elraria_api_spot_cam_EnableCongestionControlResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.EnableCongestionControlResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.SpotCam.SetStreamParamsRequest, global::Elraria.Api.SpotCam.SetStreamParamsResponse> __Method_SetStreamParams = new grpc::Method<global::Elraria.Api.SpotCam.SetStreamParamsRequest, global::Elraria.Api.SpotCam.SetStreamParamsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetStreamParams",
        __Marshaller_elraria_api_spot_cam_SetStreamParamsRequest,
        __Marshaller_elraria_api_spot_cam_SetStreamParamsResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.GetStreamParamsRequest, global::Elraria.Api.SpotCam.GetStreamParamsResponse> __Method_GetStreamParams = new grpc::Method<global::Elraria.Api.SpotCam.GetStreamParamsRequest, global::Elraria.Api.SpotCam.GetStreamParamsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetStreamParams",
        __Marshaller_elraria_api_spot_cam_GetStreamParamsRequest,
        __Marshaller_elraria_api_spot_cam_GetStreamParamsResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.EnableCongestionControlRequest, global::Elraria.Api.SpotCam.EnableCongestionControlResponse> __Method_EnableCongestionControl = new grpc::Method<global::Elraria.Api.SpotCam.EnableCongestionControlRequest, global::Elraria.Api.SpotCam.EnableCongestionControlResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableCongestionControl",
        __Marshaller_elraria_api_spot_cam_EnableCongestionControlRequest,
        __Marshaller_elraria_api_spot_cam_EnableCongestionControlResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.SpotCam.ServiceReflection.Descriptor.Services[1]; }
    }

    /// <summary>Base class for server-side implementations of StreamQualityService</summary>
    [grpc::BindServiceMethod(typeof(StreamQualityService), "BindService")]
    public abstract partial class StreamQualityServiceBase
    {
      /// <summary>
      /// Sets the stream quality.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.SetStreamParamsResponse> SetStreamParams(global::Elraria.Api.SpotCam.SetStreamParamsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Gets the stream quality.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.GetStreamParamsResponse> GetStreamParams(global::Elraria.Api.SpotCam.GetStreamParamsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Configures and enables/disables congestion control.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.EnableCongestionControlResponse> EnableCongestionControl(global::Elraria.Api.SpotCam.EnableCongestionControlRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for StreamQualityService</summary>
    public partial class StreamQualityServiceClient : grpc::ClientBase<StreamQualityServiceClient>
    {
      /// <summary>Creates a new client for StreamQualityService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public StreamQualityServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for StreamQualityService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public StreamQualityServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected StreamQualityServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected StreamQualityServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Sets the stream quality.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.SetStreamParamsResponse SetStreamParams(global::Elraria.Api.SpotCam.SetStreamParamsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetStreamParams(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Sets the stream quality.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.SetStreamParamsResponse SetStreamParams(global::Elraria.Api.SpotCam.SetStreamParamsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetStreamParams, null, options, request);
      }
      /// <summary>
      /// Sets the stream quality.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetStreamParamsResponse> SetStreamParamsAsync(global::Elraria.Api.SpotCam.SetStreamParamsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetStreamParamsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Sets the stream quality.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetStreamParamsResponse> SetStreamParamsAsync(global::Elraria.Api.SpotCam.SetStreamParamsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetStreamParams, null, options, request);
      }
      /// <summary>
      /// Gets the stream quality.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetStreamParamsResponse GetStreamParams(global::Elraria.Api.SpotCam.GetStreamParamsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetStreamParams(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Gets the stream quality.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetStreamParamsResponse GetStreamParams(global::Elraria.Api.SpotCam.GetStreamParamsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetStreamParams, null, options, request);
      }
      /// <summary>
      /// Gets the stream quality.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetStreamParamsResponse> GetStreamParamsAsync(global::Elraria.Api.SpotCam.GetStreamParamsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetStreamParamsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Gets the stream quality.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetStreamParamsResponse> GetStreamParamsAsync(global::Elraria.Api.SpotCam.GetStreamParamsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetStreamParams, null, options, request);
      }
      /// <summary>
      /// Configures and enables/disables congestion control.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.EnableCongestionControlResponse EnableCongestionControl(global::Elraria.Api.SpotCam.EnableCongestionControlRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return EnableCongestionControl(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Configures and enables/disables congestion control.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.EnableCongestionControlResponse EnableCongestionControl(global::Elraria.Api.SpotCam.EnableCongestionControlRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_EnableCongestionControl, null, options, request);
      }
      /// <summary>
      /// Configures and enables/disables congestion control.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.EnableCongestionControlResponse> EnableCongestionControlAsync(global::Elraria.Api.SpotCam.EnableCongestionControlRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return EnableCongestionControlAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Configures and enables/disables congestion control.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.EnableCongestionControlResponse> EnableCongestionControlAsync(global::Elraria.Api.SpotCam.EnableCongestionControlRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_EnableCongestionControl, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override StreamQualityServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new StreamQualityServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(StreamQualityServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SetStreamParams, serviceImpl.SetStreamParams)
          .AddMethod(__Method_GetStreamParams, serviceImpl.GetStreamParams)
          .AddMethod(__Method_EnableCongestionControl, serviceImpl.EnableCongestionControl).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, StreamQualityServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_SetStreamParams, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.SetStreamParamsRequest, global::Elraria.Api.SpotCam.SetStreamParamsResponse>(serviceImpl.SetStreamParams));
      serviceBinder.AddMethod(__Method_GetStreamParams, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.GetStreamParamsRequest, global::Elraria.Api.SpotCam.GetStreamParamsResponse>(serviceImpl.GetStreamParams));
      serviceBinder.AddMethod(__Method_EnableCongestionControl, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.EnableCongestionControlRequest, global::Elraria.Api.SpotCam.EnableCongestionControlResponse>(serviceImpl.EnableCongestionControl));
    }

  }
}
#endregion
