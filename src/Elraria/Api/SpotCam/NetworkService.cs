#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.SpotCam {
  /// <summary>
  /// Service for controlling network connectivity.
  /// </summary>
  public static class NetworkService
  {
    /// <summary>
    /// The server matches the full path exactly, for example
    /// "/elraria.api.spot_cam.NetworkService/SetICEConfiguration". Changing this string makes both
    /// calls fail with status Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "elraria.api.spot_cam.NetworkService";

    /// <summary>
    /// The payload length must be set before writing into the buffer writer, and the early return
    /// prevents the context from being completed twice. Messages without IBufferMessage are copied
    /// into a byte array instead.
    /// </summary>
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Evaluated once per closed message type T, so the reflection check is not repeated on each
    /// call.
    /// </summary>
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Buffer-capable messages parse from the received segments without a copy. Others get the
    /// payload copied into a new array of its full size first.
    /// </summary>
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller parses with its own type's Parser and is shared by the client and server
    /// sides. The request and response types must match the server's, or parsing fails or fills the
    /// wrong fields.
    /// </summary>
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetICEConfigurationRequest> __Marshaller_elraria_api_spot_cam_SetICEConfigurationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetICEConfigurationRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetICEConfigurationResponse> __Marshaller_elraria_api_spot_cam_SetICEConfigurationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetICEConfigurationResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetICEConfigurationRequest> __Marshaller_elraria_api_spot_cam_GetICEConfigurationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetICEConfigurationRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetICEConfigurationResponse> __Marshaller_elraria_api_spot_cam_GetICEConfigurationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetICEConfigurationResponse.Parser));

    /// <summary>
    /// This is the only method in this service that changes device settings. The name string must
    /// equal the one the server registers.
    /// </summary>
    static readonly grpc::Method<global::Elraria.Api.SpotCam.SetICEConfigurationRequest, global::Elraria.Api.SpotCam.SetICEConfigurationResponse> __Method_SetICEConfiguration = new grpc::Method<global::Elraria.Api.SpotCam.SetICEConfigurationRequest, global::Elraria.Api.SpotCam.SetICEConfigurationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetICEConfiguration",
        __Marshaller_elraria_api_spot_cam_SetICEConfigurationRequest,
        __Marshaller_elraria_api_spot_cam_SetICEConfigurationResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.GetICEConfigurationRequest, global::Elraria.Api.SpotCam.GetICEConfigurationResponse> __Method_GetICEConfiguration = new grpc::Method<global::Elraria.Api.SpotCam.GetICEConfigurationRequest, global::Elraria.Api.SpotCam.GetICEConfigurationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetICEConfiguration",
        __Marshaller_elraria_api_spot_cam_GetICEConfigurationRequest,
        __Marshaller_elraria_api_spot_cam_GetICEConfigurationResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 8 is this service's position in the shared file descriptor's service list, right
      // after HealthService at 7. Reordering or inserting services there silently points this at
      // another service.
      get { return global::Elraria.Api.SpotCam.ServiceReflection.Descriptor.Services[8]; }
    }

    /// <summary>Base class for server-side implementations of NetworkService</summary>
    [grpc::BindServiceMethod(typeof(NetworkService), "BindService")]
    public abstract class NetworkServiceBase
    {
      /// <summary>
      /// Set the ICE configuration for the device. This method can be used to update the available STUN and TURN
      /// servers, as well as other ICE-related configuration values (such as the ICE gathering policy).
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.SetICEConfigurationResponse> SetICEConfiguration(global::Elraria.Api.SpotCam.SetICEConfigurationRequest request, grpc::ServerCallContext context)
      {
        // Default when a subclass does not override it. The client gets status Unimplemented with
        // an empty detail string, and the device's STUN and TURN settings stay unchanged.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Get the ICE configuration for the device.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.GetICEConfigurationResponse> GetICEConfiguration(global::Elraria.Api.SpotCam.GetICEConfigurationRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for NetworkService</summary>
    public class NetworkServiceClient : grpc::ClientBase<NetworkServiceClient>
    {
      /// <summary>Creates a new client for NetworkService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public NetworkServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for NetworkService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public NetworkServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected NetworkServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected NetworkServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Set the ICE configuration for the device. This method can be used to update the available STUN and TURN
      /// servers, as well as other ICE-related configuration values (such as the ICE gathering policy).
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.SetICEConfigurationResponse SetICEConfiguration(global::Elraria.Api.SpotCam.SetICEConfigurationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs headers, deadline and token into CallOptions. With a null deadline the call has no
        // time limit, and this overload blocks the calling thread until the reply, so on Unity's
        // main thread it stalls the frame. Non-OK statuses are thrown as RpcException.
        return SetICEConfiguration(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Set the ICE configuration for the device. This method can be used to update the available STUN and TURN
      /// servers, as well as other ICE-related configuration values (such as the ICE gathering policy).
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.SetICEConfigurationResponse SetICEConfiguration(global::Elraria.Api.SpotCam.SetICEConfigurationRequest request, grpc::CallOptions options)
      {
        // A null host sends the call to the channel's own target.
        return CallInvoker.BlockingUnaryCall(__Method_SetICEConfiguration, null, options, request);
      }
      /// <summary>
      /// Set the ICE configuration for the device. This method can be used to update the available STUN and TURN
      /// servers, as well as other ICE-related configuration values (such as the ICE gathering policy).
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetICEConfigurationResponse> SetICEConfigurationAsync(global::Elraria.Api.SpotCam.SetICEConfigurationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetICEConfigurationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Set the ICE configuration for the device. This method can be used to update the available STUN and TURN
      /// servers, as well as other ICE-related configuration values (such as the ICE gathering policy).
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetICEConfigurationResponse> SetICEConfigurationAsync(global::Elraria.Api.SpotCam.SetICEConfigurationRequest request, grpc::CallOptions options)
      {
        // Returns immediately. The result comes through ResponseAsync, where failures are thrown
        // as RpcException. Disposing the call object before completion cancels the call.
        return CallInvoker.AsyncUnaryCall(__Method_SetICEConfiguration, null, options, request);
      }
      /// <summary>
      /// Get the ICE configuration for the device.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetICEConfigurationResponse GetICEConfiguration(global::Elraria.Api.SpotCam.GetICEConfigurationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetICEConfiguration(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the ICE configuration for the device.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetICEConfigurationResponse GetICEConfiguration(global::Elraria.Api.SpotCam.GetICEConfigurationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetICEConfiguration, null, options, request);
      }
      /// <summary>
      /// Get the ICE configuration for the device.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetICEConfigurationResponse> GetICEConfigurationAsync(global::Elraria.Api.SpotCam.GetICEConfigurationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetICEConfigurationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the ICE configuration for the device.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetICEConfigurationResponse> GetICEConfigurationAsync(global::Elraria.Api.SpotCam.GetICEConfigurationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetICEConfiguration, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override NetworkServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this to make configured copies, for example with another host or
        // interceptors. It must return this type built from the given configuration.
        return new NetworkServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(NetworkServiceBase serviceImpl)
    {
      // Both methods are bound even if the implementation overrides neither, and unoverridden ones
      // answer Unimplemented. serviceImpl must not be null here, because its methods are taken as
      // delegates.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SetICEConfiguration, serviceImpl.SetICEConfiguration)
          .AddMethod(__Method_GetICEConfiguration, serviceImpl.GetICEConfiguration).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, NetworkServiceBase serviceImpl)
    {
      // With a null serviceImpl, each method is registered with a null handler, describing names
      // and marshallers only.
      serviceBinder.AddMethod(__Method_SetICEConfiguration, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.SetICEConfigurationRequest, global::Elraria.Api.SpotCam.SetICEConfigurationResponse>(serviceImpl.SetICEConfiguration));
      serviceBinder.AddMethod(__Method_GetICEConfiguration, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.GetICEConfigurationRequest, global::Elraria.Api.SpotCam.GetICEConfigurationResponse>(serviceImpl.GetICEConfiguration));
    }

  }
}
#endregion
