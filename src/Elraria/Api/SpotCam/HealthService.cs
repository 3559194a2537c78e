#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.SpotCam {
  /// <summary>
  /// Service for obtaining status information for the pose system.
  /// </summary>
  public static class HealthService
  {
    /// <summary>
    /// Calls are routed by the full path "/" + service name + "/" + method name, so GetTemperature
    /// goes to "/elraria.api.spot_cam.HealthService/GetTemperature". The server matches this string
    /// exactly, and any change here makes every call in this service fail with status
    /// Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "elraria.api.spot_cam.HealthService";

    /// <summary>
    /// Messages that implement IBufferMessage are written straight into the transport's buffer
    /// writer instead of an intermediate array. The payload length has to be set before the writer
    /// is taken and written to, and the early return keeps the fallback from completing the context
    /// a second time.
    /// </summary>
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
      // Fallback for messages without buffer support: the whole message is copied into a new byte
      // array and handed over in one piece.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// A static readonly field of a generic class is computed once for each closed T, so the
    /// reflection check runs on the first use of a message type rather than on every call.
    /// </summary>
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Buffer-capable messages parse directly from the received segments. Others need the payload
    /// copied into a fresh array first, which costs one allocation of the payload size per message.
    /// </summary>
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

    /// <summary>
    /// One marshaller per request and response type, used by both the client and the server side of
    /// each method. Each parses with its own type's Parser, so these types must match the ones the
    /// server uses, or parsing fails or fills the wrong fields.
    /// </summary>
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetTemperatureRequest> __Marshaller_elraria_api_spot_cam_GetTemperatureRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetTemperatureRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetTemperatureResponse> __Marshaller_elraria_api_spot_cam_GetTemperatureResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetTemperatureResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetBITStatusRequest> __Marshaller_elraria_api_spot_cam_GetBITStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetBITStatusRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetBITStatusResponse> __Marshaller_elraria_api_spot_cam_GetBITStatusResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetBITStatusResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.ClearBITEventsRequest> __Marshaller_elraria_api_spot_cam_ClearBITEventsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.ClearBITEventsRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.ClearBITEventsResponse> __Marshaller_elraria_api_spot_cam_ClearBITEventsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.ClearBITEventsResponse.Parser));

    /// <summary>
    /// Unary means exactly one request and one response per call. The name string must equal the
    /// method name the server registers under this service, and the two marshallers fix the request
    /// and response types for both directions.
    /// </summary>
    static readonly grpc::Method<global::Elraria.Api.SpotCam.GetTemperatureRequest, global::Elraria.Api.SpotCam.GetTemperatureResponse> __Method_GetTemperature = new grpc::Method<global::Elraria.Api.SpotCam.GetTemperatureRequest, global::Elraria.Api.SpotCam.GetTemperatureResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTemperature",
        __Marshaller_elraria_api_spot_cam_GetTemperatureRequest,
        __Marshaller_elraria_api_spot_cam_GetTemperatureResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.GetBITStatusRequest, global::Elraria.Api.SpotCam.GetBITStatusResponse> __Method_GetBITStatus = new grpc::Method<global::Elraria.Api.SpotCam.GetBITStatusRequest, global::Elraria.Api.SpotCam.GetBITStatusResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetBITStatus",
        __Marshaller_elraria_api_spot_cam_GetBITStatusRequest,
        __Marshaller_elraria_api_spot_cam_GetBITStatusResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.ClearBITEventsRequest, global::Elraria.Api.SpotCam.ClearBITEventsResponse> __Method_ClearBITEvents = new grpc::Method<global::Elraria.Api.SpotCam.ClearBITEventsRequest, global::Elraria.Api.SpotCam.ClearBITEventsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearBITEvents",
        __Marshaller_elraria_api_spot_cam_ClearBITEventsRequest,
        __Marshaller_elraria_api_spot_cam_ClearBITEventsResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 7 is this service's position in the list of services declared in the shared file
      // descriptor, with NetworkService right after it at 8. Adding, removing or reordering
      // services there shifts the index, and this then returns another service's descriptor
      // without any error.
      get { return global::Elraria.Api.SpotCam.ServiceReflection.Descriptor.Services[7]; }
    }

    /// <summary>Base class for server-side implementations of HealthService</summary>
    [grpc::BindServiceMethod(typeof(HealthService), "BindService")]
    public abstract class HealthServiceBase
    {
      /// <summary>
      /// Given a camera's name, this rpc returns temperature information about the specified camera.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.GetTemperatureResponse> GetTemperature(global::Elraria.Api.SpotCam.GetTemperatureRequest request, grpc::ServerCallContext context)
      {
        // Default for any method a subclass does not override. BindService still binds it, so a
        // client reaching it gets an RpcException with status Unimplemented and an empty detail
        // string.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Get the summary of active BIT events on device.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.GetBITStatusResponse> GetBITStatus(global::Elraria.Api.SpotCam.GetBITStatusRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Clear one or more events from the device's event database. These events are no longer returned via the GetBITStatus RPC.
      ///
      /// * Note that events are not removed from the robot log, they are only removed from the event database used with the
      /// GetBITStatus RPC. This new database feature is used to intentionally clean events from the event database once the
      /// relevant issues are resolved.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.ClearBITEventsResponse> ClearBITEvents(global::Elraria.Api.SpotCam.ClearBITEventsRequest request, grpc::ServerCallContext context)
      {
        // Clearing is the only call in this service that changes device state. Without an
        // override, requests fail with Unimplemented and no events are cleared.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for HealthService</summary>
    public class HealthServiceClient : grpc::ClientBase<HealthServiceClient>
    {
      /// <summary>Creates a new client for HealthService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public HealthServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for HealthService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public HealthServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected HealthServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected HealthServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Given a camera's name, this rpc returns temperature information about the specified camera.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetTemperatureResponse GetTemperature(global::Elraria.Api.SpotCam.GetTemperatureRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional headers, deadline and token into CallOptions and forwards them. A
        // null deadline gives the call no time limit, and the blocking form holds the calling
        // thread until the server answers, so on Unity's main thread a slow or unreachable camera
        // stalls the frame. Non-OK statuses are thrown here as RpcException.
        return GetTemperature(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Given a camera's name, this rpc returns temperature information about the specified camera.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetTemperatureResponse GetTemperature(global::Elraria.Api.SpotCam.GetTemperatureRequest request, grpc::CallOptions options)
      {
        // A null host sends the call to the channel's own target.
        return CallInvoker.BlockingUnaryCall(__Method_GetTemperature, null, options, request);
      }
      /// <summary>
      /// Given a camera's name, this rpc returns temperature information about the specified camera.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetTemperatureResponse> GetTemperatureAsync(global::Elraria.Api.SpotCam.GetTemperatureRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTemperatureAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Given a camera's name, this rpc returns temperature information about the specified camera.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetTemperatureResponse> GetTemperatureAsync(global::Elraria.Api.SpotCam.GetTemperatureRequest request, grpc::CallOptions options)
      {
        // Returns at once. The response arrives through the call object's ResponseAsync, and a
        // non-OK status is thrown as RpcException when that is awaited. The call object is
        // disposable, and disposing it before completion cancels the call.
        return CallInvoker.AsyncUnaryCall(__Method_GetTemperature, null, options, request);
      }
      /// <summary>
      /// Get the summary of active BIT events on device.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetBITStatusResponse GetBITStatus(global::Elraria.Api.SpotCam.GetBITStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetBITStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the summary of active BIT events on device.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetBITStatusResponse GetBITStatus(global::Elraria.Api.SpotCam.GetBITStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetBITStatus, null, options, request);
      }
      /// <summary>
      /// Get the summary of active BIT events on device.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetBITStatusResponse> GetBITStatusAsync(global::Elraria.Api.SpotCam.GetBITStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetBITStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the summary of active BIT events on device.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetBITStatusResponse> GetBITStatusAsync(global::Elraria.Api.SpotCam.GetBITStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetBITStatus, null, options, request);
      }
      /// <summary>
      /// Clear one or more events from the device's event database. These events are no longer returned via the GetBITStatus RPC.
      ///
      /// * Note that events are not removed from the robot log, they are only removed from the event database used with the
      /// GetBITStatus RPC. This new database feature is used to intentionally clean events from the event database once the
      /// relevant issues are resolved.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.ClearBITEventsResponse ClearBITEvents(global::Elraria.Api.SpotCam.ClearBITEventsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearBITEvents(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Clear one or more events from the device's event database. These events are no longer returned via the GetBITStatus RPC.
      ///
      /// * Note that events are not removed from the robot log, they are only removed from the event database used with the
      /// GetBITStatus RPC. This new database feature is used to intentionally clean events from the event database once the
      /// relevant issues are resolved.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.ClearBITEventsResponse ClearBITEvents(global::Elraria.Api.SpotCam.ClearBITEventsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ClearBITEvents, null, options, request);
      }
      /// <summary>
      /// Clear one or more events from the device's event database. These events are no longer returned via the GetBITStatus RPC.
      ///
      /// * Note that events are not removed from the robot log, they are only removed from the event database used with the
      /// GetBITStatus RPC. This new database feature is used to intentionally clean events from the event database once the
      /// relevant issues are resolved.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.ClearBITEventsResponse> ClearBITEventsAsync(global::Elraria.Api.SpotCam.ClearBITEventsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearBITEventsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Clear one or more events from the device's event database. These events are no longer returned via the GetBITStatus RPC.
      ///
      /// * Note that events are not removed from the robot log, they are only removed from the event database used with the
      /// GetBITStatus RPC. This new database feature is used to intentionally clean events from the event database once the
      /// relevant issues are resolved.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.ClearBITEventsResponse> ClearBITEventsAsync(global::Elraria.Api.SpotCam.ClearBITEventsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ClearBITEvents, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override HealthServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase uses this to build copies of the client, for instance with a different host
        // or added interceptors. It must return this same type, built from the given
        // configuration, or those copies lose that configuration.
        return new HealthServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(HealthServiceBase serviceImpl)
    {
      // Every method is bound to the given implementation, including ones it does not override,
      // which then answer Unimplemented. serviceImpl must not be null here, because taking its
      // methods as delegates dereferences it; only the binder overload below accepts null.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetTemperature, serviceImpl.GetTemperature)
          .AddMethod(__Method_GetBITStatus, serviceImpl.GetBITStatus)
          .AddMethod(__Method_ClearBITEvents, serviceImpl.ClearBITEvents).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, HealthServiceBase serviceImpl)
    {
      // A null serviceImpl registers each method with a null handler, so the binder learns the
      // method names and marshallers with no implementation behind them.
      serviceBinder.AddMethod(__Method_GetTemperature, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.GetTemperatureRequest, global::Elraria.Api.SpotCam.GetTemperatureResponse>(serviceImpl.GetTemperature));
      serviceBinder.AddMethod(__Method_GetBITStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.GetBITStatusRequest, global::Elraria.Api.SpotCam.GetBITStatusResponse>(serviceImpl.GetBITStatus));
      serviceBinder.AddMethod(__Method_ClearBITEvents, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.ClearBITEventsRequest, global::Elraria.Api.SpotCam.ClearBITEventsResponse>(serviceImpl.ClearBITEvents));
    }

  }
}
#endregion
