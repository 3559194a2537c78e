#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.SensorPointing {
  /// <summary>
  ///  A PTZ Sensor Service, for services that accept point commands for PTZ gimbal assemblies to be used
  ///  as part of a sensor pointing keyframe.
  /// </summary>
  public static class PtzSensorService
  {
    static readonly string __ServiceName = "elraria.api.sensor_pointing.PtzSensorService";

    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.SensorServiceInfoRequest> __Marshaller_elraria_api_sensor_pointing_SensorServiceInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.SensorServiceInfoRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.SensorServiceInfoResponse> __Marshaller_elraria_api_sensor_pointing_SensorServiceInfoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.SensorServiceInfoResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.PointPtzSensorCommandRequest> __Marshaller_elraria_api_sensor_pointing_PointPtzSensorCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.PointPtzSensorCommandRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.PointPtzSensorCommandResponse> __Marshaller_elraria_api_sensor_pointing_PointPtzSensorCommandResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.PointPtzSensorCommandResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackRequest> __Marshaller_elraria_api_sensor_pointing_PointPtzSensorCommandFeedbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackResponse> __Marshaller_elraria_api_sensor_pointing_PointPtzSensorCommandFeedbackResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.GetPtzPositionRequest> __Marshaller_elraria_api_sensor_pointing_GetPtzPositionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.GetPtzPositionRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.GetPtzPositionResponse> __Marshaller_elraria_api_sensor_pointing_GetPtzPositionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.GetPtzPositionResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.SensorPointing.SensorServiceInfoRequest, global::Elraria.Api.SensorPointing.SensorServiceInfoResponse> __Method_GetPtzSensorServiceInfo = new grpc::Method<global::Elraria.Api.SensorPointing.SensorServiceInfoRequest, global::Elraria.Api.SensorPointing.SensorServiceInfoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPtzSensorServiceInfo",
        __Marshaller_elraria_api_sensor_pointing_SensorServiceInfoRequest,
        __Marshaller_elraria_api_sensor_pointing_SensorServiceInfoResponse);

    static readonly grpc::Method<global::Elraria.Api.SensorPointing.PointPtzSensorCommandRequest, global::Elraria.Api.SensorPointing.PointPtzSensorCommandResponse> __Method_PointPtzSensorCommand = new grpc::Method<global::Elraria.Api.SensorPointing.PointPtzSensorCommandRequest, global::Elraria.Api.SensorPointing.PointPtzSensorCommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PointPtzSensorCommand",
        __Marshaller_elraria_api_sensor_pointing_PointPtzSensorCommandRequest,
        __Marshaller_elraria_api_sensor_pointing_PointPtzSensorCommandResponse);

    static readonly grpc::Method<global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackRequest, global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackResponse> __Method_PointPtzSensorCommandFeedback = new grpc::Method<global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackRequest, global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PointPtzSensorCommandFeedback",
        __Marshaller_elraria_api_sensor_pointing_PointPtzSensorCommandFeedbackRequest,
        __Marshaller_elraria_api_sensor_pointing_PointPtzSensorCommandFeedbackResponse);

    static readonly grpc::Method<global::Elraria.Api.SensorPointing.GetPtzPositionRequest, global::Elraria.Api.SensorPointing.GetPtzPositionResponse> __Method_GetPtzPosition = new grpc::Method<global::Elraria.Api.SensorPointing.GetPtzPositionRequest, global::Elraria.Api.SensorPointing.GetPtzPositionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPtzPosition",
        __Marshaller_elraria_api_sensor_pointing_GetPtzPositionRequest,
        __Marshaller_elraria_api_sensor_pointing_GetPtzPositionResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.SensorPointing.SensorPointingPtzServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of PtzSensorService</summary>
    [grpc::BindServiceMethod(typeof(PtzSensorService), "BindService")]
    public abstract partial class PtzSensorServiceBase
    {
      /// <summary>
      /// Return information about this service's capabilities.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SensorPointing.SensorServiceInfoResponse> GetPtzSensorServiceInfo(global::Elraria.Api.SensorPointing.SensorServiceInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Issue a PTZ point command.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SensorPointing.PointPtzSensorCommandResponse> PointPtzSensorCommand(global::Elraria.Api.SensorPointing.PointPtzSensorCommandRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Get the state of a previously issued command.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackResponse> PointPtzSensorCommandFeedback(global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Get the current PTZ sensor position.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SensorPointing.GetPtzPositionResponse> GetPtzPosition(global::Elraria.Api.SensorPointing.GetPtzPositionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
    }

    /// <summary>Client for PtzSensorService</summary>
    public partial class PtzSensorServiceClient : grpc::ClientBase<PtzSensorServiceClient>
    {
      /// <summary>Creates a new client for PtzSensorService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public PtzSensorServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for PtzSensorService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public PtzSensorServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected PtzSensorServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected PtzSensorServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Return information about this service's capabilities.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SensorPointing.SensorServiceInfoResponse GetPtzSensorServiceInfo(global::Elraria.Api.SensorPointing.SensorServiceInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPtzSensorServiceInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Return information about this service's capabilities.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SensorPointing.SensorServiceInfoResponse GetPtzSensorServiceInfo(global::Elraria.Api.SensorPointing.SensorServiceInfoRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPtzSensorServiceInfo, null, options, request);
      }
      /// <summary>
      /// Return information about this service's capabilities.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.SensorServiceInfoResponse> GetPtzSensorServiceInfoAsync(global::Elraria.Api.SensorPointing.SensorServiceInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPtzSensorServiceInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Return information about this service's capabilities.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.SensorServiceInfoResponse> GetPtzSensorServiceInfoAsync(global::Elraria.Api.SensorPointing.SensorServiceInfoRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPtzSensorServiceInfo, null, options, request);
      }
      /// <summary>
      /// Issue a PTZ point command.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SensorPointing.PointPtzSensorCommandResponse PointPtzSensorCommand(global::Elraria.Api.SensorPointing.PointPtzSensorCommandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PointPtzSensorCommand(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Issue a PTZ point command.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SensorPointing.PointPtzSensorCommandResponse PointPtzSensorCommand(global::Elraria.Api.SensorPointing.PointPtzSensorCommandRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_PointPtzSensorCommand, null, options, request);
      }
      /// <summary>
      /// Issue a PTZ point command.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.PointPtzSensorCommandResponse> PointPtzSensorCommandAsync(global::Elraria.Api.SensorPointing.PointPtzSensorCommandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PointPtzSensorCommandAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Issue a PTZ point command.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.PointPtzSensorCommandResponse> PointPtzSensorCommandAsync(global::Elraria.Api.SensorPointing.PointPtzSensorCommandRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_PointPtzSensorCommand, null, options, request);
      }
      /// <summary>
      /// Get the state of a previously issued command.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackResponse PointPtzSensorCommandFeedback(global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PointPtzSensorCommandFeedback(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the state of a previously issued command.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackResponse PointPtzSensorCommandFeedback(global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_PointPtzSensorCommandFeedback, null, options, request);
      }
      /// <summary>
      /// Get the state of a previously issued command.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackResponse> PointPtzSensorCommandFeedbackAsync(global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PointPtzSensorCommandFeedbackAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the state of a previously issued command.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackResponse> PointPtzSensorCommandFeedbackAsync(global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_PointPtzSensorCommandFeedback, null, options, request);
      }
      /// <summary>
      /// Get the current PTZ sensor position.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SensorPointing.GetPtzPositionResponse GetPtzPosition(global::Elraria.Api.SensorPointing.GetPtzPositionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPtzPosition(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the current PTZ sensor position.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SensorPointing.GetPtzPositionResponse GetPtzPosition(global::Elraria.Api.SensorPointing.GetPtzPositionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPtzPosition, null, options, request);
      }
      /// <summary>
      /// Get the current PTZ sensor position.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.GetPtzPositionResponse> GetPtzPositionAsync(global::Elraria.Api.SensorPointing.GetPtzPositionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPtzPositionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the current PTZ sensor position.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.GetPtzPositionResponse> GetPtzPositionAsync(global::Elraria.Api.SensorPointing.GetPtzPositionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPtzPosition, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override PtzSensorServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new PtzSensorServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(PtzSensorServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetPtzSensorServiceInfo, serviceImpl.GetPtzSensorServiceInfo)
          .AddMethod(__Method_PointPtzSensorCommand, serviceImpl.PointPtzSensorCommand)
          .AddMethod(__Method_PointPtzSensorCommandFeedback, serviceImpl.PointPtzSensorCommandFeedback)
          .AddMethod(__Method_GetPtzPosition, serviceImpl.GetPtzPosition).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, PtzSensorServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_GetPtzSensorServiceInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SensorPointing.SensorServiceInfoRequest, global::Elraria.Api.SensorPointing.SensorServiceInfoResponse>(serviceImpl.GetPtzSensorServiceInfo));
      serviceBinder.AddMethod(__Method_PointPtzSensorCommand, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SensorPointing.PointPtzSensorCommandRequest, global::Elraria.Api.SensorPointing.PointPtzSensorCommandResponse>(serviceImpl.PointPtzSensorCommand));
      serviceBinder.AddMethod(__Method_PointPtzSensorCommandFeedback, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackRequest, global::Elraria.Api.SensorPointing.PointPtzSensorCommandFeedbackResponse>(serviceImpl.PointPtzSensorCommandFeedback));
      serviceBinder.AddMethod(__Method_GetPtzPosition, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SensorPointing.GetPtzPositionRequest, global::Elraria.Api.SensorPointing.GetPtzPositionResponse>(serviceImpl.GetPtzPosition));
    }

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

    #region Client-side Cache
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }
    #endregion
  }
}
#endregion
