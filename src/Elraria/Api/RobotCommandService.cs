#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api {
  /// <summary>
  /// Service for sending commands to a robot.
  /// </summary>
  public static class RobotCommandService
  {
    static readonly string __ServiceName = "elraria.api.RobotCommandService";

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

    static readonly grpc::Marshaller<global::Elraria.Api.RobotCommandRequest> __Marshaller_elraria_api_RobotCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.RobotCommandRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.RobotCommandResponse> __Marshaller_elraria_api_RobotCommandResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.RobotCommandResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.RobotCommandFeedbackRequest> __Marshaller_elraria_api_RobotCommandFeedbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.RobotCommandFeedbackRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.RobotCommandFeedbackResponse> __Marshaller_elraria_api_RobotCommandFeedbackResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.RobotCommandFeedbackResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ClearBehaviorFaultRequest> __Marshaller_elraria_api_ClearBehaviorFaultRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ClearBehaviorFaultRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ClearBehaviorFaultResponse> __Marshaller_elraria_api_ClearBehaviorFaultResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ClearBehaviorFaultResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.RobotCommandRequest, global::Elraria.Api.RobotCommandResponse> __Method_RobotCommand = new grpc::Method<global::Elraria.Api.RobotCommandRequest, global::Elraria.Api.RobotCommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RobotCommand",
        __Marshaller_elraria_api_RobotCommandRequest,
        __Marshaller_elraria_api_RobotCommandResponse);

    static readonly grpc::Method<global::Elraria.Api.RobotCommandFeedbackRequest, global::Elraria.Api.RobotCommandFeedbackResponse> __Method_RobotCommandFeedback = new grpc::Method<global::Elraria.Api.RobotCommandFeedbackRequest, global::Elraria.Api.RobotCommandFeedbackResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RobotCommandFeedback",
        __Marshaller_elraria_api_RobotCommandFeedbackRequest,
        __Marshaller_elraria_api_RobotCommandFeedbackResponse);

    static readonly grpc::Method<global::Elraria.Api.ClearBehaviorFaultRequest, global::Elraria.Api.ClearBehaviorFaultResponse> __Method_ClearBehaviorFault = new grpc::Method<global::Elraria.Api.ClearBehaviorFaultRequest, global::Elraria.Api.ClearBehaviorFaultResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearBehaviorFault",
        __Marshaller_elraria_api_ClearBehaviorFaultRequest,
        __Marshaller_elraria_api_ClearBehaviorFaultResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.RobotCommandServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of RobotCommandService</summary>
    [grpc::BindServiceMethod(typeof(RobotCommandService), "BindService")]
    public abstract class RobotCommandServiceBase
    {
      /// <summary>
      /// Commands the body.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.RobotCommandResponse> RobotCommand(global::Elraria.Api.RobotCommandRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Gets a feedback response.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.RobotCommandFeedbackResponse> RobotCommandFeedback(global::Elraria.Api.RobotCommandFeedbackRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Clear a behavior fault on the robot.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.ClearBehaviorFaultResponse> ClearBehaviorFault(global::Elraria.Api.ClearBehaviorFaultRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for RobotCommandService</summary>
    public class RobotCommandServiceClient : grpc::ClientBase<RobotCommandServiceClient>
    {
      /// <summary>Creates a new client for RobotCommandService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public RobotCommandServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for RobotCommandService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public RobotCommandServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected RobotCommandServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected RobotCommandServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Commands the body.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.RobotCommandResponse RobotCommand(global::Elraria.Api.RobotCommandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RobotCommand(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Commands the body.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.RobotCommandResponse RobotCommand(global::Elraria.Api.RobotCommandRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RobotCommand, null, options, request);
      }
      /// <summary>
      /// Commands the body.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.RobotCommandResponse> RobotCommandAsync(global::Elraria.Api.RobotCommandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RobotCommandAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Commands the body.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.RobotCommandResponse> RobotCommandAsync(global::Elraria.Api.RobotCommandRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RobotCommand, null, options, request);
      }
      /// <summary>
      /// Gets a feedback response.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.RobotCommandFeedbackResponse RobotCommandFeedback(global::Elraria.Api.RobotCommandFeedbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RobotCommandFeedback(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Gets a feedback response.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.RobotCommandFeedbackResponse RobotCommandFeedback(global::Elraria.Api.RobotCommandFeedbackRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RobotCommandFeedback, null, options, request);
      }
      /// <summary>
      /// Gets a feedback response.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.RobotCommandFeedbackResponse> RobotCommandFeedbackAsync(global::Elraria.Api.RobotCommandFeedbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RobotCommandFeedbackAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Gets a feedback response.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.RobotCommandFeedbackResponse> RobotCommandFeedbackAsync(global::Elraria.Api.RobotCommandFeedbackRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RobotCommandFeedback, null, options, request);
      }
      /// <summary>
      /// Clear a behavior fault on the robot.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ClearBehaviorFaultResponse ClearBehaviorFault(global::Elraria.Api.ClearBehaviorFaultRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearBehaviorFault(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Clear a behavior fault on the robot.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ClearBehaviorFaultResponse ClearBehaviorFault(global::Elraria.Api.ClearBehaviorFaultRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ClearBehaviorFault, null, options, request);
      }
      /// <summary>
      /// Clear a behavior fault on the robot.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ClearBehaviorFaultResponse> ClearBehaviorFaultAsync(global::Elraria.Api.ClearBehaviorFaultRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearBehaviorFaultAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Clear a behavior fault on the robot.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ClearBehaviorFaultResponse> ClearBehaviorFaultAsync(global::Elraria.Api.ClearBehaviorFaultRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ClearBehaviorFault, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override RobotCommandServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new RobotCommandServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(RobotCommandServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_RobotCommand, serviceImpl.RobotCommand)
          .AddMethod(__Method_RobotCommandFeedback, serviceImpl.RobotCommandFeedback)
          .AddMethod(__Method_ClearBehaviorFault, serviceImpl.ClearBehaviorFault).Build();
    }

    /// <summary>Register an implementation of service method with the specified service binder</summary>
    /// <remarks>Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</remarks>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, RobotCommandServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_RobotCommand, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.RobotCommandRequest, global::Elraria.Api.RobotCommandResponse>(serviceImpl.RobotCommand));
      serviceBinder.AddMethod(__Method_RobotCommandFeedback, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.RobotCommandFeedbackRequest, global::Elraria.Api.RobotCommandFeedbackResponse>(serviceImpl.RobotCommandFeedback));
      serviceBinder.AddMethod(__Method_ClearBehaviorFault, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.ClearBehaviorFaultRequest, global::Elraria.Api.ClearBehaviorFaultResponse>(serviceImpl.ClearBehaviorFault));
    }

  }
}
#endregion
