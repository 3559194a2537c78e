#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.GraphNav {
  public static class GraphNavService
  {
    static readonly string __ServiceName = "elraria.api.graph_nav.GraphNavService";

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

    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser)
        where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.SetLocalizationRequest> __Marshaller_elraria_api_graph_nav_SetLocalizationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.SetLocalizationRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.SetLocalizationResponse> __Marshaller_elraria_api_graph_nav_SetLocalizationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.SetLocalizationResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.NavigateRouteRequest> __Marshaller_elraria_api_graph_nav_NavigateRouteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.NavigateRouteRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.NavigateRouteResponse> __Marshaller_elraria_api_graph_nav_NavigateRouteResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.NavigateRouteResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.NavigateToRequest> __Marshaller_elraria_api_graph_nav_NavigateToRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.NavigateToRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.NavigateToResponse> __Marshaller_elraria_api_graph_nav_NavigateToResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.NavigateToResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.NavigateToAnchorRequest> __Marshaller_elraria_api_graph_nav_NavigateToAnchorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.NavigateToAnchorRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.NavigateToAnchorResponse> __Marshaller_elraria_api_graph_nav_NavigateToAnchorResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.NavigateToAnchorResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.NavigationFeedbackRequest> __Marshaller_elraria_api_graph_nav_NavigationFeedbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.NavigationFeedbackRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.NavigationFeedbackResponse> __Marshaller_elraria_api_graph_nav_NavigationFeedbackResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.NavigationFeedbackResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.GetLocalizationStateRequest> __Marshaller_elraria_api_graph_nav_GetLocalizationStateRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.GetLocalizationStateRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.GetLocalizationStateResponse> __Marshaller_elraria_api_graph_nav_GetLocalizationStateResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.GetLocalizationStateResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.ClearGraphRequest> __Marshaller_elraria_api_graph_nav_ClearGraphRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.ClearGraphRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.ClearGraphResponse> __Marshaller_elraria_api_graph_nav_ClearGraphResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.ClearGraphResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.DownloadGraphRequest> __Marshaller_elraria_api_graph_nav_DownloadGraphRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.DownloadGraphRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.DownloadGraphResponse> __Marshaller_elraria_api_graph_nav_DownloadGraphResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.DownloadGraphResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.UploadGraphRequest> __Marshaller_elraria_api_graph_nav_UploadGraphRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.UploadGraphRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.UploadGraphResponse> __Marshaller_elraria_api_graph_nav_UploadGraphResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.UploadGraphResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.UploadWaypointSnapshotRequest> __Marshaller_elraria_api_graph_nav_UploadWaypointSnapshotRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.UploadWaypointSnapshotRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.UploadWaypointSnapshotResponse> __Marshaller_elraria_api_graph_nav_UploadWaypointSnapshotResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.UploadWaypointSnapshotResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.UploadEdgeSnapshotRequest> __Marshaller_elraria_api_graph_nav_UploadEdgeSnapshotRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.UploadEdgeSnapshotRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.UploadEdgeSnapshotResponse> __Marshaller_elraria_api_graph_nav_UploadEdgeSnapshotResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.UploadEdgeSnapshotResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.DownloadWaypointSnapshotRequest> __Marshaller_elraria_api_graph_nav_DownloadWaypointSnapshotRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.DownloadWaypointSnapshotRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.DownloadWaypointSnapshotResponse> __Marshaller_elraria_api_graph_nav_DownloadWaypointSnapshotResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.DownloadWaypointSnapshotResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.DownloadEdgeSnapshotRequest> __Marshaller_elraria_api_graph_nav_DownloadEdgeSnapshotRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.DownloadEdgeSnapshotRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.DownloadEdgeSnapshotResponse> __Marshaller_elraria_api_graph_nav_DownloadEdgeSnapshotResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.DownloadEdgeSnapshotResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.GraphNav.SetLocalizationRequest, global::Elraria.Api.GraphNav.SetLocalizationResponse> __Method_SetLocalization = new grpc::Method<global::Elraria.Api.GraphNav.SetLocalizationRequest, global::Elraria.Api.GraphNav.SetLocalizationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetLocalization",
        __Marshaller_elraria_api_graph_nav_SetLocalizationRequest,
        __Marshaller_elraria_api_graph_nav_SetLocalizationResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.NavigateRouteRequest, global::Elraria.Api.GraphNav.NavigateRouteResponse> __Method_NavigateRoute = new grpc::Method<global::Elraria.Api.GraphNav.NavigateRouteRequest, global::Elraria.Api.GraphNav.NavigateRouteResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "NavigateRoute",
        __Marshaller_elraria_api_graph_nav_NavigateRouteRequest,
        __Marshaller_elraria_api_graph_nav_NavigateRouteResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.NavigateToRequest, global::Elraria.Api.GraphNav.NavigateToResponse> __Method_NavigateTo = new grpc::Method<global::Elraria.Api.GraphNav.NavigateToRequest, global::Elraria.Api.GraphNav.NavigateToResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "NavigateTo",
        __Marshaller_elraria_api_graph_nav_NavigateToRequest,
        __Marshaller_elraria_api_graph_nav_NavigateToResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.NavigateToAnchorRequest, global::Elraria.Api.GraphNav.NavigateToAnchorResponse> __Method_NavigateToAnchor = new grpc::Method<global::Elraria.Api.GraphNav.NavigateToAnchorRequest, global::Elraria.Api.GraphNav.NavigateToAnchorResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "NavigateToAnchor",
        __Marshaller_elraria_api_graph_nav_NavigateToAnchorRequest,
        __Marshaller_elraria_api_graph_nav_NavigateToAnchorResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.NavigationFeedbackRequest, global::Elraria.Api.GraphNav.NavigationFeedbackResponse> __Method_NavigationFeedback = new grpc::Method<global::Elraria.Api.GraphNav.NavigationFeedbackRequest, global::Elraria.Api.GraphNav.NavigationFeedbackResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "NavigationFeedback",
        __Marshaller_elraria_api_graph_nav_NavigationFeedbackRequest,
        __Marshaller_elraria_api_graph_nav_NavigationFeedbackResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.GetLocalizationStateRequest, global::Elraria.Api.GraphNav.GetLocalizationStateResponse> __Method_GetLocalizationState = new grpc::Method<global::Elraria.Api.GraphNav.GetLocalizationStateRequest, global::Elraria.Api.GraphNav.GetLocalizationStateResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetLocalizationState",
        __Marshaller_elraria_api_graph_nav_GetLocalizationStateRequest,
        __Marshaller_elraria_api_graph_nav_GetLocalizationStateResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.ClearGraphRequest, global::Elraria.Api.GraphNav.ClearGraphResponse> __Method_ClearGraph = new grpc::Method<global::Elraria.Api.GraphNav.ClearGraphRequest, global::Elraria.Api.GraphNav.ClearGraphResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearGraph",
        __Marshaller_elraria_api_graph_nav_ClearGraphRequest,
        __Marshaller_elraria_api_graph_nav_ClearGraphResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.DownloadGraphRequest, global::Elraria.Api.GraphNav.DownloadGraphResponse> __Method_DownloadGraph = new grpc::Method<global::Elraria.Api.GraphNav.DownloadGraphRequest, global::Elraria.Api.GraphNav.DownloadGraphResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadGraph",
        __Marshaller_elraria_api_graph_nav_DownloadGraphRequest,
        __Marshaller_elraria_api_graph_nav_DownloadGraphResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.UploadGraphRequest, global::Elraria.Api.GraphNav.UploadGraphResponse> __Method_UploadGraph = new grpc::Method<global::Elraria.Api.GraphNav.UploadGraphRequest, global::Elraria.Api.GraphNav.UploadGraphResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadGraph",
        __Marshaller_elraria_api_graph_nav_UploadGraphRequest,
        __Marshaller_elraria_api_graph_nav_UploadGraphResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.UploadWaypointSnapshotRequest, global::Elraria.Api.GraphNav.UploadWaypointSnapshotResponse> __Method_UploadWaypointSnapshot = new grpc::Method<global::Elraria.Api.GraphNav.UploadWaypointSnapshotRequest, global::Elraria.Api.GraphNav.UploadWaypointSnapshotResponse>(
        grpc::MethodType.ClientStreaming,
        __ServiceName,
        "UploadWaypointSnapshot",
        __Marshaller_elraria_api_graph_nav_UploadWaypointSnapshotRequest,
        __Marshaller_elraria_api_graph_nav_UploadWaypointSnapshotResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.UploadEdgeSnapshotRequest, global::Elraria.Api.GraphNav.UploadEdgeSnapshotResponse> __Method_UploadEdgeSnapshot = new grpc::Method<global::Elraria.Api.GraphNav.UploadEdgeSnapshotRequest, global::Elraria.Api.GraphNav.UploadEdgeSnapshotResponse>(
        grpc::MethodType.ClientStreaming,
        __ServiceName,
        "UploadEdgeSnapshot",
        __Marshaller_elraria_api_graph_nav_UploadEdgeSnapshotRequest,
        __Marshaller_elraria_api_graph_nav_UploadEdgeSnapshotResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.DownloadWaypointSnapshotRequest, global::Elraria.Api.GraphNav.DownloadWaypointSnapshotResponse> __Method_DownloadWaypointSnapshot = new grpc::Method<global::Elraria.Api.GraphNav.DownloadWaypointSnapshotRequest, global::Elraria.Api.GraphNav.DownloadWaypointSnapshotResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadWaypointSnapshot",
        __Marshaller_elraria_api_graph_nav_DownloadWaypointSnapshotRequest,
        __Marshaller_elraria_api_graph_nav_DownloadWaypointSnapshotResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.DownloadEdgeSnapshotRequest, global::Elraria.Api.GraphNav.DownloadEdgeSnapshotResponse> __Method_DownloadEdgeSnapshot = new grpc::Method<global::Elraria.Api.GraphNav.DownloadEdgeSnapshotRequest, global::Elraria.Api.GraphNav.DownloadEdgeSnapshotResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadEdgeSnapshot",
        __Marshaller_elraria_api_graph_nav_DownloadEdgeSnapshotRequest,
        __Marshaller_elraria_api_graph_nav_DownloadEdgeSnapshotResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.GraphNav.GraphNavServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of GraphNavService</summary>
    [grpc::BindServiceMethod(typeof(GraphNavService), "BindService")]
    public abstract class GraphNavServiceBase
    {
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.SetLocalizationResponse> SetLocalization(global::Elraria.Api.GraphNav.SetLocalizationRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.NavigateRouteResponse> NavigateRoute(global::Elraria.Api.GraphNav.NavigateRouteRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.NavigateToResponse> NavigateTo(global::Elraria.Api.GraphNav.NavigateToRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.NavigateToAnchorResponse> NavigateToAnchor(global::Elraria.Api.GraphNav.NavigateToAnchorRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.NavigationFeedbackResponse> NavigationFeedback(global::Elraria.Api.GraphNav.NavigationFeedbackRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.GetLocalizationStateResponse> GetLocalizationState(global::Elraria.Api.GraphNav.GetLocalizationStateRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.ClearGraphResponse> ClearGraph(global::Elraria.Api.GraphNav.ClearGraphRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.DownloadGraphResponse> DownloadGraph(global::Elraria.Api.GraphNav.DownloadGraphRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.UploadGraphResponse> UploadGraph(global::Elraria.Api.GraphNav.UploadGraphRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="requestStream">Used for reading requests from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.UploadWaypointSnapshotResponse> UploadWaypointSnapshot(grpc::IAsyncStreamReader<global::Elraria.Api.GraphNav.UploadWaypointSnapshotRequest> requestStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="requestStream">Used for reading requests from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.UploadEdgeSnapshotResponse> UploadEdgeSnapshot(grpc::IAsyncStreamReader<global::Elraria.Api.GraphNav.UploadEdgeSnapshotRequest> requestStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      public virtual global::System.Threading.Tasks.Task DownloadWaypointSnapshot(global::Elraria.Api.GraphNav.DownloadWaypointSnapshotRequest request, grpc::IServerStreamWriter<global::Elraria.Api.GraphNav.DownloadWaypointSnapshotResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      public virtual global::System.Threading.Tasks.Task DownloadEdgeSnapshot(global::Elraria.Api.GraphNav.DownloadEdgeSnapshotRequest request, grpc::IServerStreamWriter<global::Elraria.Api.GraphNav.DownloadEdgeSnapshotResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for GraphNavService</summary>
    public class GraphNavServiceClient : grpc::ClientBase<GraphNavServiceClient>
    {
      /// <summary>Creates a new client for GraphNavService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public GraphNavServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for GraphNavService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public GraphNavServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected GraphNavServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected GraphNavServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.SetLocalizationResponse SetLocalization(global::Elraria.Api.GraphNav.SetLocalizationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetLocalization(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.SetLocalizationResponse SetLocalization(global::Elraria.Api.GraphNav.SetLocalizationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetLocalization, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.SetLocalizationResponse> SetLocalizationAsync(global::Elraria.Api.GraphNav.SetLocalizationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetLocalizationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.SetLocalizationResponse> SetLocalizationAsync(global::Elraria.Api.GraphNav.SetLocalizationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetLocalization, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.NavigateRouteResponse NavigateRoute(global::Elraria.Api.GraphNav.NavigateRouteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return NavigateRoute(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.NavigateRouteResponse NavigateRoute(global::Elraria.Api.GraphNav.NavigateRouteRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_NavigateRoute, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.NavigateRouteResponse> NavigateRouteAsync(global::Elraria.Api.GraphNav.NavigateRouteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return NavigateRouteAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.NavigateRouteResponse> NavigateRouteAsync(global::Elraria.Api.GraphNav.NavigateRouteRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_NavigateRoute, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.NavigateToResponse NavigateTo(global::Elraria.Api.GraphNav.NavigateToRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return NavigateTo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.NavigateToResponse NavigateTo(global::Elraria.Api.GraphNav.NavigateToRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_NavigateTo, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.NavigateToResponse> NavigateToAsync(global::Elraria.Api.GraphNav.NavigateToRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return NavigateToAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.NavigateToResponse> NavigateToAsync(global::Elraria.Api.GraphNav.NavigateToRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_NavigateTo, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.NavigateToAnchorResponse NavigateToAnchor(global::Elraria.Api.GraphNav.NavigateToAnchorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return NavigateToAnchor(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.NavigateToAnchorResponse NavigateToAnchor(global::Elraria.Api.GraphNav.NavigateToAnchorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_NavigateToAnchor, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.NavigateToAnchorResponse> NavigateToAnchorAsync(global::Elraria.Api.GraphNav.NavigateToAnchorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return NavigateToAnchorAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.NavigateToAnchorResponse> NavigateToAnchorAsync(global::Elraria.Api.GraphNav.NavigateToAnchorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_NavigateToAnchor, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.NavigationFeedbackResponse NavigationFeedback(global::Elraria.Api.GraphNav.NavigationFeedbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return NavigationFeedback(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.NavigationFeedbackResponse NavigationFeedback(global::Elraria.Api.GraphNav.NavigationFeedbackRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_NavigationFeedback, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.NavigationFeedbackResponse> NavigationFeedbackAsync(global::Elraria.Api.GraphNav.NavigationFeedbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return NavigationFeedbackAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.NavigationFeedbackResponse> NavigationFeedbackAsync(global::Elraria.Api.GraphNav.NavigationFeedbackRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_NavigationFeedback, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.GetLocalizationStateResponse GetLocalizationState(global::Elraria.Api.GraphNav.GetLocalizationStateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetLocalizationState(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.GetLocalizationStateResponse GetLocalizationState(global::Elraria.Api.GraphNav.GetLocalizationStateRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetLocalizationState, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.GetLocalizationStateResponse> GetLocalizationStateAsync(global::Elraria.Api.GraphNav.GetLocalizationStateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetLocalizationStateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.GetLocalizationStateResponse> GetLocalizationStateAsync(global::Elraria.Api.GraphNav.GetLocalizationStateRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetLocalizationState, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.ClearGraphResponse ClearGraph(global::Elraria.Api.GraphNav.ClearGraphRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearGraph(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.ClearGraphResponse ClearGraph(global::Elraria.Api.GraphNav.ClearGraphRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ClearGraph, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.ClearGraphResponse> ClearGraphAsync(global::Elraria.Api.GraphNav.ClearGraphRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearGraphAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.ClearGraphResponse> ClearGraphAsync(global::Elraria.Api.GraphNav.ClearGraphRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ClearGraph, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.DownloadGraphResponse DownloadGraph(global::Elraria.Api.GraphNav.DownloadGraphRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DownloadGraph(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.DownloadGraphResponse DownloadGraph(global::Elraria.Api.GraphNav.DownloadGraphRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DownloadGraph, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.DownloadGraphResponse> DownloadGraphAsync(global::Elraria.Api.GraphNav.DownloadGraphRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DownloadGraphAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.DownloadGraphResponse> DownloadGraphAsync(global::Elraria.Api.GraphNav.DownloadGraphRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DownloadGraph, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.UploadGraphResponse UploadGraph(global::Elraria.Api.GraphNav.UploadGraphRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UploadGraph(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.UploadGraphResponse UploadGraph(global::Elraria.Api.GraphNav.UploadGraphRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_UploadGraph, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.UploadGraphResponse> UploadGraphAsync(global::Elraria.Api.GraphNav.UploadGraphRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UploadGraphAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.UploadGraphResponse> UploadGraphAsync(global::Elraria.Api.GraphNav.UploadGraphRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_UploadGraph, null, options, request);
      }
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncClientStreamingCall<global::Elraria.Api.GraphNav.UploadWaypointSnapshotRequest, global::Elraria.Api.GraphNav.UploadWaypointSnapshotResponse> UploadWaypointSnapshot(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UploadWaypointSnapshot(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncClientStreamingCall<global::Elraria.Api.GraphNav.UploadWaypointSnapshotRequest, global::Elraria.Api.GraphNav.UploadWaypointSnapshotResponse> UploadWaypointSnapshot(grpc::CallOptions options)
      {
        return CallInvoker.AsyncClientStreamingCall(__Method_UploadWaypointSnapshot, null, options);
      }
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncClientStreamingCall<global::Elraria.Api.GraphNav.UploadEdgeSnapshotRequest, global::Elraria.Api.GraphNav.UploadEdgeSnapshotResponse> UploadEdgeSnapshot(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UploadEdgeSnapshot(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncClientStreamingCall<global::Elraria.Api.GraphNav.UploadEdgeSnapshotRequest, global::Elraria.Api.GraphNav.UploadEdgeSnapshotResponse> UploadEdgeSnapshot(grpc::CallOptions options)
      {
        return CallInvoker.AsyncClientStreamingCall(__Method_UploadEdgeSnapshot, null, options);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Elraria.Api.GraphNav.DownloadWaypointSnapshotResponse> DownloadWaypointSnapshot(global::Elraria.Api.GraphNav.DownloadWaypointSnapshotRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DownloadWaypointSnapshot(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Elraria.Api.GraphNav.DownloadWaypointSnapshotResponse> DownloadWaypointSnapshot(global::Elraria.Api.GraphNav.DownloadWaypointSnapshotRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_DownloadWaypointSnapshot, null, options, request);
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      ///  <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      ///  <param name="cancellationToken">An optional token for canceling the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Elraria.Api.GraphNav.DownloadEdgeSnapshotResponse> DownloadEdgeSnapshot(global::Elraria.Api.GraphNav.DownloadEdgeSnapshotRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DownloadEdgeSnapshot(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      ///  <param name="request">The request to send to the server.</param>
      ///  <param name="options">The options for the call.</param>
      ///  <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Elraria.Api.GraphNav.DownloadEdgeSnapshotResponse> DownloadEdgeSnapshot(global::Elraria.Api.GraphNav.DownloadEdgeSnapshotRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_DownloadEdgeSnapshot, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override GraphNavServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new GraphNavServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(GraphNavServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SetLocalization, serviceImpl.SetLocalization)
          .AddMethod(__Method_NavigateRoute, serviceImpl.NavigateRoute)
          .AddMethod(__Method_NavigateTo, serviceImpl.NavigateTo)
          .AddMethod(__Method_NavigateToAnchor, serviceImpl.NavigateToAnchor)
          .AddMethod(__Method_NavigationFeedback, serviceImpl.NavigationFeedback)
          .AddMethod(__Method_GetLocalizationState, serviceImpl.GetLocalizationState)
          .AddMethod(__Method_ClearGraph, serviceImpl.ClearGraph)
          .AddMethod(__Method_DownloadGraph, serviceImpl.DownloadGraph)
          .AddMethod(__Method_UploadGraph, serviceImpl.UploadGraph)
          .AddMethod(__Method_UploadWaypointSnapshot, serviceImpl.UploadWaypointSnapshot)
          .AddMethod(__Method_UploadEdgeSnapshot, serviceImpl.UploadEdgeSnapshot)
          .AddMethod(__Method_DownloadWaypointSnapshot, serviceImpl.DownloadWaypointSnapshot)
          .AddMethod(__Method_DownloadEdgeSnapshot, serviceImpl.DownloadEdgeSnapshot).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, GraphNavServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_SetLocalization, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GraphNav.SetLocalizationRequest, global::Elraria.Api.GraphNav.SetLocalizationResponse>(serviceImpl.SetLocalization));
      serviceBinder.AddMethod(__Method_NavigateRoute, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GraphNav.NavigateRouteRequest, global::Elraria.Api.GraphNav.NavigateRouteResponse>(serviceImpl.NavigateRoute));
      serviceBinder.AddMethod(__Method_NavigateTo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GraphNav.NavigateToRequest, global::Elraria.Api.GraphNav.NavigateToResponse>(serviceImpl.NavigateTo));
      serviceBinder.AddMethod(__Method_NavigateToAnchor, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GraphNav.NavigateToAnchorRequest, global::Elraria.Api.GraphNav.NavigateToAnchorResponse>(serviceImpl.NavigateToAnchor));
      serviceBinder.AddMethod(__Method_NavigationFeedback, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GraphNav.NavigationFeedbackRequest, global::Elraria.Api.GraphNav.NavigationFeedbackResponse>(serviceImpl.NavigationFeedback));
      serviceBinder.AddMethod(__Method_GetLocalizationState, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GraphNav.GetLocalizationStateRequest, global::Elraria.Api.GraphNav.GetLocalizationStateResponse>(serviceImpl.GetLocalizationState));
      serviceBinder.AddMethod(__Method_ClearGraph, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GraphNav.ClearGraphRequest, global::Elraria.Api.GraphNav.ClearGraphResponse>(serviceImpl.ClearGraph));
      serviceBinder.AddMethod(__Method_DownloadGraph, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GraphNav.DownloadGraphRequest, global::Elraria.Api.GraphNav.DownloadGraphResponse>(serviceImpl.DownloadGraph));
      serviceBinder.AddMethod(__Method_UploadGraph, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GraphNav.UploadGraphRequest, global::Elraria.Api.GraphNav.UploadGraphResponse>(serviceImpl.UploadGraph));
      serviceBinder.AddMethod(__Method_UploadWaypointSnapshot, serviceImpl == null ? null : new grpc::ClientStreamingServerMethod<global::Elraria.Api.GraphNav.UploadWaypointSnapshotRequest, global::Elraria.Api.GraphNav.UploadWaypointSnapshotResponse>(serviceImpl.UploadWaypointSnapshot));
      serviceBinder.AddMethod(__Method_UploadEdgeSnapshot, serviceImpl == null ? null : new grpc::ClientStreamingServerMethod<global::Elraria.Api.GraphNav.UploadEdgeSnapshotRequest, global::Elraria.Api.GraphNav.UploadEdgeSnapshotResponse>(serviceImpl.UploadEdgeSnapshot));
      serviceBinder.AddMethod(__Method_DownloadWaypointSnapshot, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Elraria.Api.GraphNav.DownloadWaypointSnapshotRequest, global::Elraria.Api.GraphNav.DownloadWaypointSnapshotResponse>(serviceImpl.DownloadWaypointSnapshot));
      serviceBinder.AddMethod(__Method_DownloadEdgeSnapshot, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Elraria.Api.GraphNav.DownloadEdgeSnapshotRequest, global::Elraria.Api.GraphNav.DownloadEdgeSnapshotResponse>(serviceImpl.DownloadEdgeSnapshot));
    }

  }
}
#endregion
