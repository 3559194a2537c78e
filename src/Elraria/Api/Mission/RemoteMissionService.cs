#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.Mission {
  /// <summary>
  ///Service to manage a mission that is directing an autonomous client on the robot.
  /// </summary>
  public static class RemoteMissionService
  {
    static readonly string __ServiceName = "elraria.api.mission.RemoteMissionService";

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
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

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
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

    static readonly grpc::Marshaller<global::Elraria.Api.Mission.EstablishSessionRequest> __Marshaller_elraria_api_mission_EstablishSessionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.EstablishSessionRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.EstablishSessionResponse> __Marshaller_elraria_api_mission_EstablishSessionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.EstablishSessionResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.TickRequest> __Marshaller_elraria_api_mission_TickRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.TickRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.TickResponse> __Marshaller_elraria_api_mission_TickResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.TickResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.StopRequest> __Marshaller_elraria_api_mission_StopRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.StopRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.StopResponse> __Marshaller_elraria_api_mission_StopResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.StopResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.TeardownSessionRequest> __Marshaller_elraria_api_mission_TeardownSessionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.TeardownSessionRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.TeardownSessionResponse> __Marshaller_elraria_api_mission_TeardownSessionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.TeardownSessionResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.Mission.EstablishSessionRequest, global::Elraria.Api.Mission.EstablishSessionResponse> __Method_EstablishSession = new grpc::Method<global::Elraria.Api.Mission.EstablishSessionRequest, global::Elraria.Api.Mission.EstablishSessionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EstablishSession",
        __Marshaller_elraria_api_mission_EstablishSessionRequest,
        __Marshaller_elraria_api_mission_EstablishSessionResponse);

    static readonly grpc::Method<global::Elraria.Api.Mission.TickRequest, global::Elraria.Api.Mission.TickResponse> __Method_Tick = new grpc::Method<global::Elraria.Api.Mission.TickRequest, global::Elraria.Api.Mission.TickResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Tick",
        __Marshaller_elraria_api_mission_TickRequest,
        __Marshaller_elraria_api_mission_TickResponse);

    static readonly grpc::Method<global::Elraria.Api.Mission.StopRequest, global::Elraria.Api.Mission.StopResponse> __Method_Stop = new grpc::Method<global::Elraria.Api.Mission.StopRequest, global::Elraria.Api.Mission.StopResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Stop",
        __Marshaller_elraria_api_mission_StopRequest,
        __Marshaller_elraria_api_mission_StopResponse);

    static readonly grpc::Method<global::Elraria.Api.Mission.TeardownSessionRequest, global::Elraria.Api.Mission.TeardownSessionResponse> __Method_TeardownSession = new grpc::Method<global::Elraria.Api.Mission.TeardownSessionRequest, global::Elraria.Api.Mission.TeardownSessionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "TeardownSession",
        __Marshaller_elraria_api_mission_TeardownSessionRequest,
        __Marshaller_elraria_api_mission_TeardownSessionResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.Mission.RemoteServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of RemoteMissionService</summary>
    [grpc::BindServiceMethod(typeof(RemoteMissionService), "BindService")]
    public abstract class RemoteMissionServiceBase
    {
      /// <summary>
      /// When the autonomous client starts running and is able to send messages, it will do so via the EstablishSession rpc.
      /// If that succeeds, the client can then call the Tick rpc regularly from the same thread. 
      /// The rpcs must happen in this order -> EstablishSession, then Ticks, then TeardownSession
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Mission.EstablishSessionResponse> EstablishSession(global::Elraria.Api.Mission.EstablishSessionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Regular Tick call to synchronize the robot mission with the client's autonomy. Ticks can be called at different rates,
      /// as long as they are not too frequent and both the client and robot behave well regardless of the rate.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Mission.TickResponse> Tick(global::Elraria.Api.Mission.TickRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// To terminate the mission, due to client or robot error, or as a result of a TickResponse indicating a STATUS_COMPLETE, 
      /// the client should send the Stop rpc.
      /// Once a STATUS_COMPLETE is received, the client should then call TeardownSession.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Mission.StopResponse> Stop(global::Elraria.Api.Mission.StopRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The TeardownSession rpc allows the client to cleanly exit their connection to the server before the next mission is started.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Mission.TeardownSessionResponse> TeardownSession(global::Elraria.Api.Mission.TeardownSessionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for RemoteMissionService</summary>
    public class RemoteMissionServiceClient : grpc::ClientBase<RemoteMissionServiceClient>
    {
      /// <summary>Creates a new client for RemoteMissionService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public RemoteMissionServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for RemoteMissionService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public RemoteMissionServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected RemoteMissionServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected RemoteMissionServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// When the autonomous client starts running and is able to send messages, it will do so via the EstablishSession rpc.
      /// If that succeeds, the client can then call the Tick rpc regularly from the same thread. 
      /// The rpcs must happen in this order -> EstablishSession, then Ticks, then TeardownSession
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.EstablishSessionResponse EstablishSession(global::Elraria.Api.Mission.EstablishSessionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return EstablishSession(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// When the autonomous client starts running and is able to send messages, it will do so via the EstablishSession rpc.
      /// If that succeeds, the client can then call the Tick rpc regularly from the same thread. 
      /// The rpcs must happen in this order -> EstablishSession, then Ticks, then TeardownSession
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.EstablishSessionResponse EstablishSession(global::Elraria.Api.Mission.EstablishSessionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_EstablishSession, null, options, request);
      }
      /// <summary>
      /// When the autonomous client starts running and is able to send messages, it will do so via the EstablishSession rpc.
      /// If that succeeds, the client can then call the Tick rpc regularly from the same thread. 
      /// The rpcs must happen in this order -> EstablishSession, then Ticks, then TeardownSession
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.EstablishSessionResponse> EstablishSessionAsync(global::Elraria.Api.Mission.EstablishSessionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return EstablishSessionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// When the autonomous client starts running and is able to send messages, it will do so via the EstablishSession rpc.
      /// If that succeeds, the client can then call the Tick rpc regularly from the same thread. 
      /// The rpcs must happen in this order -> EstablishSession, then Ticks, then TeardownSession
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.EstablishSessionResponse> EstablishSessionAsync(global::Elraria.Api.Mission.EstablishSessionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_EstablishSession, null, options, request);
      }
      /// <summary>
      /// Regular Tick call to synchronize the robot mission with the client's autonomy. Ticks can be called at different rates,
      /// as long as they are not too frequent and both the client and robot behave well regardless of the rate.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.TickResponse Tick(global::Elraria.Api.Mission.TickRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Tick(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Regular Tick call to synchronize the robot mission with the client's autonomy. Ticks can be called at different rates,
      /// as long as they are not too frequent and both the client and robot behave well regardless of the rate.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.TickResponse Tick(global::Elraria.Api.Mission.TickRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Tick, null, options, request);
      }
      /// <summary>
      /// Regular Tick call to synchronize the robot mission with the client's autonomy. Ticks can be called at different rates,
      /// as long as they are not too frequent and both the client and robot behave well regardless of the rate.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.TickResponse> TickAsync(global::Elraria.Api.Mission.TickRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return TickAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Regular Tick call to synchronize the robot mission with the client's autonomy. Ticks can be called at different rates,
      /// as long as they are not too frequent and both the client and robot behave well regardless of the rate.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.TickResponse> TickAsync(global::Elraria.Api.Mission.TickRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Tick, null, options, request);
      }
      /// <summary>
      /// To terminate the mission, due to client or robot error, or as a result of a TickResponse indicating a STATUS_COMPLETE, 
      /// the client should send the Stop rpc.
      /// Once a STATUS_COMPLETE is received, the client should then call TeardownSession.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.StopResponse Stop(global::Elraria.Api.Mission.StopRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Stop(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// To terminate the mission, due to client or robot error, or as a result of a TickResponse indicating a STATUS_COMPLETE, 
      /// the client should send the Stop rpc.
      /// Once a STATUS_COMPLETE is received, the client should then call TeardownSession.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.StopResponse Stop(global::Elraria.Api.Mission.StopRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Stop, null, options, request);
      }
      /// <summary>
      /// To terminate the mission, due to client or robot error, or as a result of a TickResponse indicating a STATUS_COMPLETE, 
      /// the client should send the Stop rpc.
      /// Once a STATUS_COMPLETE is received, the client should then call TeardownSession.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.StopResponse> StopAsync(global::Elraria.Api.Mission.StopRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// To terminate the mission, due to client or robot error, or as a result of a TickResponse indicating a STATUS_COMPLETE, 
      /// the client should send the Stop rpc.
      /// Once a STATUS_COMPLETE is received, the client should then call TeardownSession.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.StopResponse> StopAsync(global::Elraria.Api.Mission.StopRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Stop, null, options, request);
      }
      /// <summary>
      /// The TeardownSession rpc allows the client to cleanly exit their connection to the server before the next mission is started.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.TeardownSessionResponse TeardownSession(global::Elraria.Api.Mission.TeardownSessionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return TeardownSession(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The TeardownSession rpc allows the client to cleanly exit their connection to the server before the next mission is started.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.TeardownSessionResponse TeardownSession(global::Elraria.Api.Mission.TeardownSessionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_TeardownSession, null, options, request);
      }
      /// <summary>
      /// The TeardownSession rpc allows the client to cleanly exit their connection to the server before the next mission is started.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.TeardownSessionResponse> TeardownSessionAsync(global::Elraria.Api.Mission.TeardownSessionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return TeardownSessionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The TeardownSession rpc allows the client to cleanly exit their connection to the server before the next mission is started.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.TeardownSessionResponse> TeardownSessionAsync(global::Elraria.Api.Mission.TeardownSessionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_TeardownSession, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override RemoteMissionServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new RemoteMissionServiceClient(configuration);
      }
    }

    /// <summary>Builds a service definition for registering an implementation with a server.</summary>
    /// <param name="serviceImpl">The server-side implementation of the service.</param>
    public static grpc::ServerServiceDefinition BindService(RemoteMissionServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_EstablishSession, new grpc::UnaryServerMethod<global::Elraria.Api.Mission.EstablishSessionRequest, global::Elraria.Api.Mission.EstablishSessionResponse>(serviceImpl.EstablishSession))
          .AddMethod(__Method_Tick, new grpc::UnaryServerMethod<global::Elraria.Api.Mission.TickRequest, global::Elraria.Api.Mission.TickResponse>(serviceImpl.Tick))
          .AddMethod(__Method_Stop, new grpc::UnaryServerMethod<global::Elraria.Api.Mission.StopRequest, global::Elraria.Api.Mission.StopResponse>(serviceImpl.Stop))
          .AddMethod(__Method_TeardownSession, new grpc::UnaryServerMethod<global::Elraria.Api.Mission.TeardownSessionRequest, global::Elraria.Api.Mission.TeardownSessionResponse>(serviceImpl.TeardownSession)).Build();
    }

    /// <summary>Registers the service methods with a service binder, with or without an implementation.</summary>
    /// <param name="serviceBinder">The binder that receives the methods.</param>
    /// <param name="serviceImpl">The server-side implementation of the service, or null.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, RemoteMissionServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_EstablishSession, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Mission.EstablishSessionRequest, global::Elraria.Api.Mission.EstablishSessionResponse>(serviceImpl.EstablishSession));
      serviceBinder.AddMethod(__Method_Tick, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Mission.TickRequest, global::Elraria.Api.Mission.TickResponse>(serviceImpl.Tick));
      serviceBinder.AddMethod(__Method_Stop, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Mission.StopRequest, global::Elraria.Api.Mission.StopResponse>(serviceImpl.Stop));
      serviceBinder.AddMethod(__Method_TeardownSession, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Mission.TeardownSessionRequest, global::Elraria.Api.Mission.TeardownSessionResponse>(serviceImpl.TeardownSession));
    }
  }
}
#endregion
