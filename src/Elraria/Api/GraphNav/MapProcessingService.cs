#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.GraphNav {
  /// <summary>
  /// Interface for tasks related to building and transforming maps.
  /// </summary>
  public static class MapProcessingService
  {
    static readonly string __ServiceName = "elraria.api.graph_nav.MapProcessingService";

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

    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.ProcessTopologyRequest> __Marshaller_elraria_api_graph_nav_ProcessTopologyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.ProcessTopologyRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.ProcessTopologyResponse> __Marshaller_elraria_api_graph_nav_ProcessTopologyResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.ProcessTopologyResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.ProcessAnchoringRequest> __Marshaller_elraria_api_graph_nav_ProcessAnchoringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.ProcessAnchoringRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.ProcessAnchoringResponse> __Marshaller_elraria_api_graph_nav_ProcessAnchoringResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.ProcessAnchoringResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.GraphNav.ProcessTopologyRequest, global::Elraria.Api.GraphNav.ProcessTopologyResponse> __Method_ProcessTopology = new grpc::Method<global::Elraria.Api.GraphNav.ProcessTopologyRequest, global::Elraria.Api.GraphNav.ProcessTopologyResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "ProcessTopology",
        __Marshaller_elraria_api_graph_nav_ProcessTopologyRequest,
        __Marshaller_elraria_api_graph_nav_ProcessTopologyResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.ProcessAnchoringRequest, global::Elraria.Api.GraphNav.ProcessAnchoringResponse> __Method_ProcessAnchoring = new grpc::Method<global::Elraria.Api.GraphNav.ProcessAnchoringRequest, global::Elraria.Api.GraphNav.ProcessAnchoringResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "ProcessAnchoring",
        __Marshaller_elraria_api_graph_nav_ProcessAnchoringRequest,
        __Marshaller_elraria_api_graph_nav_ProcessAnchoringResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.GraphNav.MapProcessingServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of MapProcessingService</summary>
    [grpc::BindServiceMethod(typeof(MapProcessingService), "BindService")]
    public abstract class MapProcessingServiceBase
    {
      public virtual global::System.Threading.Tasks.Task ProcessTopology(global::Elraria.Api.GraphNav.ProcessTopologyRequest request, grpc::IServerStreamWriter<global::Elraria.Api.GraphNav.ProcessTopologyResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task ProcessAnchoring(global::Elraria.Api.GraphNav.ProcessAnchoringRequest request, grpc::IServerStreamWriter<global::Elraria.Api.GraphNav.ProcessAnchoringResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for MapProcessingService</summary>
    public class MapProcessingServiceClient : grpc::ClientBase<MapProcessingServiceClient>
    {
      /// <summary>Creates a new client for MapProcessingService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public MapProcessingServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for MapProcessingService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public MapProcessingServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected MapProcessingServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected MapProcessingServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Create a new topology that can be used for localizing to the given map of this robot.
      /// The current robot map is the combined map of all known waypoints and waypoint edges. This
      /// can get processed to produce a simple map that can be used with Spot and Spot Explore to
      /// localize. This returns a status and progress. The full processed map is stored in the blob
      /// store.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Elraria.Api.GraphNav.ProcessTopologyResponse> ProcessTopology(global::Elraria.Api.GraphNav.ProcessTopologyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ProcessTopology(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Create a new topology that can be used for localizing to the given map of this robot.
      /// The current robot map is the combined map of all known waypoints and waypoint edges. This
      /// can get processed to produce a simple map that can be used with Spot and Spot Explore to
      /// localize. This returns a status and progress. The full processed map is stored in the blob
      /// store.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Elraria.Api.GraphNav.ProcessTopologyResponse> ProcessTopology(global::Elraria.Api.GraphNav.ProcessTopologyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_ProcessTopology, null, options, request);
      }
      /// <summary>
      /// Create a new map with the given ID and anchor the processed map in the blob store onto the 3D
      /// graph and provided waypoint snapshots.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Elraria.Api.GraphNav.ProcessAnchoringResponse> ProcessAnchoring(global::Elraria.Api.GraphNav.ProcessAnchoringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ProcessAnchoring(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Create a new map with the given ID and anchor the processed map in the blob store onto the 3D
      /// graph and provided waypoint snapshots.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Elraria.Api.GraphNav.ProcessAnchoringResponse> ProcessAnchoring(global::Elraria.Api.GraphNav.ProcessAnchoringRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_ProcessAnchoring, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override MapProcessingServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new MapProcessingServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(MapProcessingServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_ProcessTopology, serviceImpl.ProcessTopology)
          .AddMethod(__Method_ProcessAnchoring, serviceImpl.ProcessAnchoring).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, MapProcessingServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_ProcessTopology, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Elraria.Api.GraphNav.ProcessTopologyRequest, global::Elraria.Api.GraphNav.ProcessTopologyResponse>(serviceImpl.ProcessTopology));
      serviceBinder.AddMethod(__Method_ProcessAnchoring, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Elraria.Api.GraphNav.ProcessAnchoringRequest, global::Elraria.Api.GraphNav.ProcessAnchoringResponse>(serviceImpl.ProcessAnchoring));
    }

  }
}
#endregion
