#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.SensorPointing {
  /// <summary>
  ///  Advanced Sensor Pointing API:
  /// </summary>
  public static class AdvancedSensorService
  {
    static readonly string __ServiceName = "elraria.api.sensor_pointing.AdvancedSensorService";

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

    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.SensorServiceInfoRequest> __Marshaller_elraria_api_sensor_pointing_SensorServiceInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, (context) => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.SensorServiceInfoRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.SensorServiceInfoResponse> __Marshaller_elraria_api_sensor_pointing_SensorServiceInfoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, (context) => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.SensorServiceInfoResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.PointSensorCommandRequest> __Marshaller_elraria_api_sensor_pointing_PointSensorCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, (context) => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.PointSensorCommandRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.PointSensorCommandResponse> __Marshaller_elraria_api_sensor_pointing_PointSensorCommandResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, (context) => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.PointSensorCommandResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest> __Marshaller_elraria_api_sensor_pointing_PointSensorCommandFeedbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, (context) => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse> __Marshaller_elraria_api_sensor_pointing_PointSensorCommandFeedbackResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, (context) => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.SensorPointing.SensorServiceInfoRequest, global::Elraria.Api.SensorPointing.SensorServiceInfoResponse> __Method_GetAdvancedSensorServiceInfo = new grpc::Method<global::Elraria.Api.SensorPointing.SensorServiceInfoRequest, global::Elraria.Api.SensorPointing.SensorServiceInfoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAdvancedSensorServiceInfo",
        __Marshaller_elraria_api_sensor_pointing_SensorServiceInfoRequest,
        __Marshaller_elraria_api_sensor_pointing_SensorServiceInfoResponse);

    static readonly grpc::Method<global::Elraria.Api.SensorPointing.PointSensorCommandRequest, global::Elraria.Api.SensorPointing.PointSensorCommandResponse> __Method_PointAdvancedSensorCommand = new grpc::Method<global::Elraria.Api.SensorPointing.PointSensorCommandRequest, global::Elraria.Api.SensorPointing.PointSensorCommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PointAdvancedSensorCommand",
        __Marshaller_elraria_api_sensor_pointing_PointSensorCommandRequest,
        __Marshaller_elraria_api_sensor_pointing_PointSensorCommandResponse);

    static readonly grpc::Method<global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest, global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse> __Method_PointAdvancedSensorCommandFeedback = new grpc::Method<global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest, global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PointAdvancedSensorCommandFeedback",
        __Marshaller_elraria_api_sensor_pointing_PointSensorCommandFeedbackRequest,
        __Marshaller_elraria_api_sensor_pointing_PointSensorCommandFeedbackResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.SensorPointing.SensorPointingAdvancedServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of AdvancedSensorService</summary>
    [grpc::BindServiceMethod(typeof(AdvancedSensorService), "BindService")]
    public abstract class AdvancedSensorServiceBase
    {
      /// <summary>
      /// Universal function to request service metadata information.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SensorPointing.SensorServiceInfoResponse> GetAdvancedSensorServiceInfo(global::Elraria.Api.SensorPointing.SensorServiceInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Send a command to point any sensor carried by the robot, such as Spot's arm (see Arm Sensor)
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SensorPointing.PointSensorCommandResponse> PointAdvancedSensorCommand(global::Elraria.Api.SensorPointing.PointSensorCommandRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Request feedback for the in-progress command from the PointAdvancedSensorCommand endpoint.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse> PointAdvancedSensorCommandFeedback(global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for AdvancedSensorService</summary>
    public class AdvancedSensorServiceClient : grpc::ClientBase<AdvancedSensorServiceClient>
    {
      /// <summary>Creates a new client for AdvancedSensorService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public AdvancedSensorServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for AdvancedSensorService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public AdvancedSensorServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected AdvancedSensorServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected AdvancedSensorServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Universal function to request service metadata information.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SensorPointing.SensorServiceInfoResponse GetAdvancedSensorServiceInfo(global::Elraria.Api.SensorPointing.SensorServiceInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAdvancedSensorServiceInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Universal function to request service metadata information.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SensorPointing.SensorServiceInfoResponse GetAdvancedSensorServiceInfo(global::Elraria.Api.SensorPointing.SensorServiceInfoRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetAdvancedSensorServiceInfo, null, options, request);
      }
      /// <summary>
      /// Universal function to request service metadata information.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.SensorServiceInfoResponse> GetAdvancedSensorServiceInfoAsync(global::Elraria.Api.SensorPointing.SensorServiceInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAdvancedSensorServiceInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Universal function to request service metadata information.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.SensorServiceInfoResponse> GetAdvancedSensorServiceInfoAsync(global::Elraria.Api.SensorPointing.SensorServiceInfoRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAdvancedSensorServiceInfo, null, options, request);
      }
      /// <summary>
      /// Send a command to point any sensor carried by the robot, such as Spot's arm (see Arm Sensor)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SensorPointing.PointSensorCommandResponse PointAdvancedSensorCommand(global::Elraria.Api.SensorPointing.PointSensorCommandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PointAdvancedSensorCommand(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Send a command to point any sensor carried by the robot, such as Spot's arm (see Arm Sensor)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SensorPointing.PointSensorCommandResponse PointAdvancedSensorCommand(global::Elraria.Api.SensorPointing.PointSensorCommandRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_PointAdvancedSensorCommand, null, options, request);
      }
      /// <summary>
      /// Send a command to point any sensor carried by the robot, such as Spot's arm (see Arm Sensor)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.PointSensorCommandResponse> PointAdvancedSensorCommandAsync(global::Elraria.Api.SensorPointing.PointSensorCommandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PointAdvancedSensorCommandAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Send a command to point any sensor carried by the robot, such as Spot's arm (see Arm Sensor)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.PointSensorCommandResponse> PointAdvancedSensorCommandAsync(global::Elraria.Api.SensorPointing.PointSensorCommandRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_PointAdvancedSensorCommand, null, options, request);
      }
      /// <summary>
      /// Request feedback for the in-progress command from the PointAdvancedSensorCommand endpoint.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse PointAdvancedSensorCommandFeedback(global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PointAdvancedSensorCommandFeedback(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Request feedback for the in-progress command from the PointAdvancedSensorCommand endpoint.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse PointAdvancedSensorCommandFeedback(global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_PointAdvancedSensorCommandFeedback, null, options, request);
      }
      /// <summary>
      /// Request feedback for the in-progress command from the PointAdvancedSensorCommand endpoint.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse> PointAdvancedSensorCommandFeedbackAsync(global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PointAdvancedSensorCommandFeedbackAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Request feedback for the in-progress command from the PointAdvancedSensorCommand endpoint.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse> PointAdvancedSensorCommandFeedbackAsync(global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_PointAdvancedSensorCommandFeedback, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override AdvancedSensorServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new AdvancedSensorServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(AdvancedSensorServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetAdvancedSensorServiceInfo, serviceImpl.GetAdvancedSensorServiceInfo)
          .AddMethod(__Method_PointAdvancedSensorCommand, serviceImpl.PointAdvancedSensorCommand)
          .AddMethod(__Method_PointAdvancedSensorCommandFeedback, serviceImpl.PointAdvancedSensorCommandFeedback).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, AdvancedSensorServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_GetAdvancedSensorServiceInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SensorPointing.SensorServiceInfoRequest, global::Elraria.Api.SensorPointing.SensorServiceInfoResponse>(serviceImpl.GetAdvancedSensorServiceInfo));
      serviceBinder.AddMethod(__Method_PointAdvancedSensorCommand, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SensorPointing.PointSensorCommandRequest, global::Elraria.Api.SensorPointing.PointSensorCommandResponse>(serviceImpl.PointAdvancedSensorCommand));
      serviceBinder.AddMethod(__Method_PointAdvancedSensorCommandFeedback, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest, global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse>(serviceImpl.PointAdvancedSensorCommandFeedback));
    }

  }
}
#endregion
