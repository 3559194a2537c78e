#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api {
  /// <summary>
  ///  TimeSync service provides grpcs to get updated converstion from robots time to computers time
  /// </summary>
  public static class TimeSyncService
  {
    static readonly string __ServiceName = "elraria.api.TimeSyncService";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// Cached once per message type through the generic static class, so the reflection check is
      /// not repeated per call.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Buffer-capable messages are written straight into gRPC's buffer after the size is set. The
      // return prevents a second Complete on the same context.
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      #endif
      // Other messages are serialized into a new array first, costing one extra copy per message.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // The sequence overload parses the received segments in place, while the array overload
      // copies the payload first. Both give the same message.
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    static readonly grpc::Marshaller<global::Elraria.Api.TimeSyncUpdateRequest> __Marshaller_elraria_api_TimeSyncUpdateRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.TimeSyncUpdateRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.TimeSyncUpdateResponse> __Marshaller_elraria_api_TimeSyncUpdateResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.TimeSyncUpdateResponse.Parser));

    /// <summary>
    /// This is the only RPC in this service, and it is unary. Its path
    /// "/elraria.api.TimeSyncService/TimeSyncUpdate" is built from the service name and this string,
    /// so both must match the peer exactly.
    /// </summary>
    static readonly grpc::Method<global::Elraria.Api.TimeSyncUpdateRequest, global::Elraria.Api.TimeSyncUpdateResponse> __Method_TimeSyncUpdate = new grpc::Method<global::Elraria.Api.TimeSyncUpdateRequest, global::Elraria.Api.TimeSyncUpdateResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "TimeSyncUpdate",
        __Marshaller_elraria_api_TimeSyncUpdateRequest,
        __Marshaller_elraria_api_TimeSyncUpdateResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Services[0] is the first service declared in this descriptor file. It must stay first
      // there for this lookup to return it.
      get { return global::Elraria.Api.TimeSyncServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of TimeSyncService</summary>
    [grpc::BindServiceMethod(typeof(TimeSyncService), "BindService")]
    public abstract class TimeSyncServiceBase
    {
      /// <summary>
      /// TimeSyncUpdate GetRPC is described below. Nothing on the server needs to be implemented, but clients should use the
      /// returned data to build their Time Conversion object.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.TimeSyncUpdateResponse> TimeSyncUpdate(global::Elraria.Api.TimeSyncUpdateRequest request, grpc::ServerCallContext context)
      {
        // Until a subclass overrides this, clients calling it receive status Unimplemented with an
        // empty detail string.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for TimeSyncService</summary>
    public class TimeSyncServiceClient : grpc::ClientBase<TimeSyncServiceClient>
    {
      /// <summary>Creates a new client for TimeSyncService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public TimeSyncServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for TimeSyncService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public TimeSyncServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected TimeSyncServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected TimeSyncServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// TimeSyncUpdate GetRPC is described below. Nothing on the server needs to be implemented, but clients should use the
      /// returned data to build their Time Conversion object.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.TimeSyncUpdateResponse TimeSyncUpdate(global::Elraria.Api.TimeSyncUpdateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A null deadline means no time limit, so an unanswered update waits until the token
        // cancels or the channel fails.
        return TimeSyncUpdate(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// TimeSyncUpdate GetRPC is described below. Nothing on the server needs to be implemented, but clients should use the
      /// returned data to build their Time Conversion object.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.TimeSyncUpdateResponse TimeSyncUpdate(global::Elraria.Api.TimeSyncUpdateRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread for a full round trip and throws RpcException on a non-OK
        // status.
        return CallInvoker.BlockingUnaryCall(__Method_TimeSyncUpdate, null, options, request);
      }
      /// <summary>
      /// TimeSyncUpdate GetRPC is described below. Nothing on the server needs to be implemented, but clients should use the
      /// returned data to build their Time Conversion object.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.TimeSyncUpdateResponse> TimeSyncUpdateAsync(global::Elraria.Api.TimeSyncUpdateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return TimeSyncUpdateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// TimeSyncUpdate GetRPC is described below. Nothing on the server needs to be implemented, but clients should use the
      /// returned data to build their Time Conversion object.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.TimeSyncUpdateResponse> TimeSyncUpdateAsync(global::Elraria.Api.TimeSyncUpdateRequest request, grpc::CallOptions options)
      {
        // Returns at once; read the response through the returned call object and dispose it when
        // done. Disposing cancels the call if it has not finished.
        return CallInvoker.AsyncUnaryCall(__Method_TimeSyncUpdate, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "RCS1090:Call 'ConfigureAwait(false)'.", Justification = "Generated code.")]
      protected override TimeSyncServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new TimeSyncServiceClient(configuration);
      }
    }

    /// <summary>Creates a service definition that can be registered with a server.</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(TimeSyncServiceBase serviceImpl)
    {
      // This overload needs a non-null implementation. A null argument throws when the handler
      // delegate is built.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_TimeSyncUpdate, new grpc::UnaryServerMethod<global::Elraria.Api.TimeSyncUpdateRequest, global::Elraria.Api.TimeSyncUpdateResponse>(serviceImpl.TimeSyncUpdate))
          .Build();
    }

    /// <summary>Registers the service methods with a service binder, with or without an implementation.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, TimeSyncServiceBase serviceImpl)
    {
      // A null implementation registers the method with a null handler, letting a binder read the
      // method descriptor without a server object.
      serviceBinder.AddMethod(__Method_TimeSyncUpdate, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.TimeSyncUpdateRequest, global::Elraria.Api.TimeSyncUpdateResponse>(serviceImpl.TimeSyncUpdate));
    }

  }
}
#endregion
