#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.GraphNav {
  public static partial class GraphNavRecordingService
  {
    static readonly string __ServiceName = "elraria.api.graph_nav.GraphNavRecordingService";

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

    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.StartRecordingRequest> __Marshaller_elraria_api_graph_nav_StartRecordingRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.StartRecordingRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.StartRecordingResponse> __Marshaller_elraria_api_graph_nav_StartRecordingResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.StartRecordingResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.StopRecordingRequest> __Marshaller_elraria_api_graph_nav_StopRecordingRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.StopRecordingRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.StopRecordingResponse> __Marshaller_elraria_api_graph_nav_StopRecordingResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.StopRecordingResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.CreateWaypointRequest> __Marshaller_elraria_api_graph_nav_CreateWaypointRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.CreateWaypointRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.CreateWaypointResponse> __Marshaller_elraria_api_graph_nav_CreateWaypointResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.CreateWaypointResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.SetRecordingEnvironmentRequest> __Marshaller_elraria_api_graph_nav_SetRecordingEnvironmentRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.SetRecordingEnvironmentRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.SetRecordingEnvironmentResponse> __Marshaller_elraria_api_graph_nav_SetRecordingEnvironmentResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.SetRecordingEnvironmentResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.CreateEdgeRequest> __Marshaller_elraria_api_graph_nav_CreateEdgeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.CreateEdgeRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.CreateEdgeResponse> __Marshaller_elraria_api_graph_nav_CreateEdgeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.CreateEdgeResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.GetRecordStatusRequest> __Marshaller_elraria_api_graph_nav_GetRecordStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.GetRecordStatusRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GraphNav.GetRecordStatusResponse> __Marshaller_elraria_api_graph_nav_GetRecordStatusResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GraphNav.GetRecordStatusResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.GraphNav.StartRecordingRequest, global::Elraria.Api.GraphNav.StartRecordingResponse> __Method_StartRecording = new grpc::Method<global::Elraria.Api.GraphNav.StartRecordingRequest, global::Elraria.Api.GraphNav.StartRecordingResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StartRecording",
        __Marshaller_elraria_api_graph_nav_StartRecordingRequest,
        __Marshaller_elraria_api_graph_nav_StartRecordingResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.StopRecordingRequest, global::Elraria.Api.GraphNav.StopRecordingResponse> __Method_StopRecording = new grpc::Method<global::Elraria.Api.GraphNav.StopRecordingRequest, global::Elraria.Api.GraphNav.StopRecordingResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopRecording",
        __Marshaller_elraria_api_graph_nav_StopRecordingRequest,
        __Marshaller_elraria_api_graph_nav_StopRecordingResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.CreateWaypointRequest, global::Elraria.Api.GraphNav.CreateWaypointResponse> __Method_CreateWaypoint = new grpc::Method<global::Elraria.Api.GraphNav.CreateWaypointRequest, global::Elraria.Api.GraphNav.CreateWaypointResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateWaypoint",
        __Marshaller_elraria_api_graph_nav_CreateWaypointRequest,
        __Marshaller_elraria_api_graph_nav_CreateWaypointResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.SetRecordingEnvironmentRequest, global::Elraria.Api.GraphNav.SetRecordingEnvironmentResponse> __Method_SetRecordingEnvironment = new grpc::Method<global::Elraria.Api.GraphNav.SetRecordingEnvironmentRequest, global::Elraria.Api.GraphNav.SetRecordingEnvironmentResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetRecordingEnvironment",
        __Marshaller_elraria_api_graph_nav_SetRecordingEnvironmentRequest,
        __Marshaller_elraria_api_graph_nav_SetRecordingEnvironmentResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.CreateEdgeRequest, global::Elraria.Api.GraphNav.CreateEdgeResponse> __Method_CreateEdge = new grpc::Method<global::Elraria.Api.GraphNav.CreateEdgeRequest, global::Elraria.Api.GraphNav.CreateEdgeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateEdge",
        __Marshaller_elraria_api_graph_nav_CreateEdgeRequest,
        __Marshaller_elraria_api_graph_nav_CreateEdgeResponse);

    static readonly grpc::Method<global::Elraria.Api.GraphNav.GetRecordStatusRequest, global::Elraria.Api.GraphNav.GetRecordStatusResponse> __Method_GetRecordStatus = new grpc::Method<global::Elraria.Api.GraphNav.GetRecordStatusRequest, global::Elraria.Api.GraphNav.GetRecordStatusResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRecordStatus",
        __Marshaller_elraria_api_graph_nav_GetRecordStatusRequest,
        __Marshaller_elraria_api_graph_nav_GetRecordStatusResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.GraphNav.RecordingServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of GraphNavRecordingService</summary>
    [grpc::BindServiceMethod(typeof(GraphNavRecordingService), "BindService")]
    public abstract partial class GraphNavRecordingServiceBase
    {
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.StartRecordingResponse> StartRecording(global::Elraria.Api.GraphNav.StartRecordingRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.StopRecordingResponse> StopRecording(global::Elraria.Api.GraphNav.StopRecordingRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.CreateWaypointResponse> CreateWaypoint(global::Elraria.Api.GraphNav.CreateWaypointRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.SetRecordingEnvironmentResponse> SetRecordingEnvironment(global::Elraria.Api.GraphNav.SetRecordingEnvironmentRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.CreateEdgeResponse> CreateEdge(global::Elraria.Api.GraphNav.CreateEdgeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GraphNav.GetRecordStatusResponse> GetRecordStatus(global::Elraria.Api.GraphNav.GetRecordStatusRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
    }

    /// <summary>Client for GraphNavRecordingService</summary>
    public partial class GraphNavRecordingServiceClient : grpc::ClientBase<GraphNavRecordingServiceClient>
    {
      /// <summary>Creates a new client for GraphNavRecordingService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public GraphNavRecordingServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for GraphNavRecordingService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public GraphNavRecordingServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected GraphNavRecordingServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected GraphNavRecordingServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.StartRecordingResponse StartRecording(global::Elraria.Api.GraphNav.StartRecordingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StartRecording(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.StartRecordingResponse StartRecording(global::Elraria.Api.GraphNav.StartRecordingRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_StartRecording, null, options, request);
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.StartRecordingResponse> StartRecordingAsync(global::Elraria.Api.GraphNav.StartRecordingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StartRecordingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.StartRecordingResponse> StartRecordingAsync(global::Elraria.Api.GraphNav.StartRecordingRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_StartRecording, null, options, request);
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.StopRecordingResponse StopRecording(global::Elraria.Api.GraphNav.StopRecordingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopRecording(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.StopRecordingResponse StopRecording(global::Elraria.Api.GraphNav.StopRecordingRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_StopRecording, null, options, request);
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.StopRecordingResponse> StopRecordingAsync(global::Elraria.Api.GraphNav.StopRecordingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopRecordingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.StopRecordingResponse> StopRecordingAsync(global::Elraria.Api.GraphNav.StopRecordingRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_StopRecording, null, options, request);
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.CreateWaypointResponse CreateWaypoint(global::Elraria.Api.GraphNav.CreateWaypointRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateWaypoint(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.CreateWaypointResponse CreateWaypoint(global::Elraria.Api.GraphNav.CreateWaypointRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_CreateWaypoint, null, options, request);
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.CreateWaypointResponse> CreateWaypointAsync(global::Elraria.Api.GraphNav.CreateWaypointRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateWaypointAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.CreateWaypointResponse> CreateWaypointAsync(global::Elraria.Api.GraphNav.CreateWaypointRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CreateWaypoint, null, options, request);
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.SetRecordingEnvironmentResponse SetRecordingEnvironment(global::Elraria.Api.GraphNav.SetRecordingEnvironmentRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetRecordingEnvironment(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.SetRecordingEnvironmentResponse SetRecordingEnvironment(global::Elraria.Api.GraphNav.SetRecordingEnvironmentRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetRecordingEnvironment, null, options, request);
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.SetRecordingEnvironmentResponse> SetRecordingEnvironmentAsync(global::Elraria.Api.GraphNav.SetRecordingEnvironmentRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetRecordingEnvironmentAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.SetRecordingEnvironmentResponse> SetRecordingEnvironmentAsync(global::Elraria.Api.GraphNav.SetRecordingEnvironmentRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetRecordingEnvironment, null, options, request);
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.CreateEdgeResponse CreateEdge(global::Elraria.Api.GraphNav.CreateEdgeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateEdge(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.CreateEdgeResponse CreateEdge(global::Elraria.Api.GraphNav.CreateEdgeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_CreateEdge, null, options, request);
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.CreateEdgeResponse> CreateEdgeAsync(global::Elraria.Api.GraphNav.CreateEdgeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateEdgeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.CreateEdgeResponse> CreateEdgeAsync(global::Elraria.Api.GraphNav.CreateEdgeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CreateEdge, null, options, request);
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.GetRecordStatusResponse GetRecordStatus(global::Elraria.Api.GraphNav.GetRecordStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecordStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.GraphNav.GetRecordStatusResponse GetRecordStatus(global::Elraria.Api.GraphNav.GetRecordStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetRecordStatus, null, options, request);
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.GetRecordStatusResponse> GetRecordStatusAsync(global::Elraria.Api.GraphNav.GetRecordStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecordStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request received from the client.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GraphNav.GetRecordStatusResponse> GetRecordStatusAsync(global::Elraria.Api.GraphNav.GetRecordStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetRecordStatus, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override GraphNavRecordingServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new GraphNavRecordingServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(GraphNavRecordingServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_StartRecording, serviceImpl.StartRecording)
          .AddMethod(__Method_StopRecording, serviceImpl.StopRecording)
          .AddMethod(__Method_CreateWaypoint, serviceImpl.CreateWaypoint)
          .AddMethod(__Method_SetRecordingEnvironment, serviceImpl.SetRecordingEnvironment)
          .AddMethod(__Method_CreateEdge, serviceImpl.CreateEdge)
          .AddMethod(__Method_GetRecordStatus, serviceImpl.GetRecordStatus).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, GraphNavRecordingServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_StartRecording, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GraphNav.StartRecordingRequest, global::Elraria.Api.GraphNav.StartRecordingResponse>(serviceImpl.StartRecording));
      serviceBinder.AddMethod(__Method_StopRecording, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GraphNav.StopRecordingRequest, global::Elraria.Api.GraphNav.StopRecordingResponse>(serviceImpl.StopRecording));
      serviceBinder.AddMethod(__Method_CreateWaypoint, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GraphNav.CreateWaypointRequest, global::Elraria.Api.GraphNav.CreateWaypointResponse>(serviceImpl.CreateWaypoint));
      serviceBinder.AddMethod(__Method_SetRecordingEnvironment, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GraphNav.SetRecordingEnvironmentRequest, global::Elraria.Api.GraphNav.SetRecordingEnvironmentResponse>(serviceImpl.SetRecordingEnvironment));
      serviceBinder.AddMethod(__Method_CreateEdge, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GraphNav.CreateEdgeRequest, global::Elraria.Api.GraphNav.CreateEdgeResponse>(serviceImpl.CreateEdge));
      serviceBinder.AddMethod(__Method_GetRecordStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GraphNav.GetRecordStatusRequest, global::Elraria.Api.GraphNav.GetRecordStatusResponse>(serviceImpl.GetRecordStatus));
    }

  }
}
#endregion
