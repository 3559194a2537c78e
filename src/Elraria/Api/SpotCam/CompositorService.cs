#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.SpotCam {
  public static class CompositorService
  {
    static readonly string __ServiceName = "elraria.api.spot_cam.CompositorService";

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

    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetScreenRequest> __Marshaller_elraria_api_spot_cam_SetScreenRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetScreenRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetScreenResponse> __Marshaller_elraria_api_spot_cam_SetScreenResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetScreenResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetScreenRequest> __Marshaller_elraria_api_spot_cam_GetScreenRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetScreenRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetScreenResponse> __Marshaller_elraria_api_spot_cam_GetScreenResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetScreenResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.ListScreensRequest> __Marshaller_elraria_api_spot_cam_ListScreensRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.ListScreensRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.ListScreensResponse> __Marshaller_elraria_api_spot_cam_ListScreensResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.ListScreensResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetVisibleCamerasRequest> __Marshaller_elraria_api_spot_cam_GetVisibleCamerasRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetVisibleCamerasRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetVisibleCamerasResponse> __Marshaller_elraria_api_spot_cam_GetVisibleCamerasResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetVisibleCamerasResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetIrColormapRequest> __Marshaller_elraria_api_spot_cam_SetIrColormapRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetIrColormapRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetIrColormapResponse> __Marshaller_elraria_api_spot_cam_SetIrColormapResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetIrColormapResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetIrColormapRequest> __Marshaller_elraria_api_spot_cam_GetIrColormapRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetIrColormapRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetIrColormapResponse> __Marshaller_elraria_api_spot_cam_GetIrColormapResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetIrColormapResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetIrMeterOverlayRequest> __Marshaller_elraria_api_spot_cam_SetIrMeterOverlayRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetIrMeterOverlayRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetIrMeterOverlayResponse> __Marshaller_elraria_api_spot_cam_SetIrMeterOverlayResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetIrMeterOverlayResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.SpotCam.SetScreenRequest, global::Elraria.Api.SpotCam.SetScreenResponse> __Method_SetScreen = new grpc::Method<global::Elraria.Api.SpotCam.SetScreenRequest, global::Elraria.Api.SpotCam.SetScreenResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetScreen",
        __Marshaller_elraria_api_spot_cam_SetScreenRequest,
        __Marshaller_elraria_api_spot_cam_SetScreenResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.GetScreenRequest, global::Elraria.Api.SpotCam.GetScreenResponse> __Method_GetScreen = new grpc::Method<global::Elraria.Api.SpotCam.GetScreenRequest, global::Elraria.Api.SpotCam.GetScreenResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetScreen",
        __Marshaller_elraria_api_spot_cam_GetScreenRequest,
        __Marshaller_elraria_api_spot_cam_GetScreenResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.ListScreensRequest, global::Elraria.Api.SpotCam.ListScreensResponse> __Method_ListScreens = new grpc::Method<global::Elraria.Api.SpotCam.ListScreensRequest, global::Elraria.Api.SpotCam.ListScreensResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListScreens",
        __Marshaller_elraria_api_spot_cam_ListScreensRequest,
        __Marshaller_elraria_api_spot_cam_ListScreensResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.GetVisibleCamerasRequest, global::Elraria.Api.SpotCam.GetVisibleCamerasResponse> __Method_GetVisibleCameras = new grpc::Method<global::Elraria.Api.SpotCam.GetVisibleCamerasRequest, global::Elraria.Api.SpotCam.GetVisibleCamerasResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetVisibleCameras",
        __Marshaller_elraria_api_spot_cam_GetVisibleCamerasRequest,
        __Marshaller_elraria_api_spot_cam_GetVisibleCamerasResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.SetIrColormapRequest, global::Elraria.Api.SpotCam.SetIrColormapResponse> __Method_SetIrColormap = new grpc::Method<global::Elraria.Api.SpotCam.SetIrColormapRequest, global::Elraria.Api.SpotCam.SetIrColormapResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetIrColormap",
        __Marshaller_elraria_api_spot_cam_SetIrColormapRequest,
        __Marshaller_elraria_api_spot_cam_SetIrColormapResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.GetIrColormapRequest, global::Elraria.Api.SpotCam.GetIrColormapResponse> __Method_GetIrColormap = new grpc::Method<global::Elraria.Api.SpotCam.GetIrColormapRequest, global::Elraria.Api.SpotCam.GetIrColormapResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetIrColormap",
        __Marshaller_elraria_api_spot_cam_GetIrColormapRequest,
        __Marshaller_elraria_api_spot_cam_GetIrColormapResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.SetIrMeterOverlayRequest, global::Elraria.Api.SpotCam.SetIrMeterOverlayResponse> __Method_SetIrMeterOverlay = new grpc::Method<global::Elraria.Api.SpotCam.SetIrMeterOverlayRequest, global::Elraria.Api.SpotCam.SetIrMeterOverlayResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetIrMeterOverlay",
        __Marshaller_elraria_api_spot_cam_SetIrMeterOverlayRequest,
        __Marshaller_elraria_api_spot_cam_SetIrMeterOverlayResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.SpotCam.ServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of CompositorService</summary>
    [grpc::BindServiceMethod(typeof(CompositorService), "BindService")]
    public abstract class CompositorServiceBase
    {
      /// <summary>
      /// Set a new screen configuration.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.SetScreenResponse> SetScreen(global::Elraria.Api.SpotCam.SetScreenRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Query for currently set screen.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.GetScreenResponse> GetScreen(global::Elraria.Api.SpotCam.GetScreenRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// List all available screens.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.ListScreensResponse> ListScreens(global::Elraria.Api.SpotCam.ListScreensRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Get a list of cameras the compositor is currently displaying.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.GetVisibleCamerasResponse> GetVisibleCameras(global::Elraria.Api.SpotCam.GetVisibleCamerasRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Set IR colormaps.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.SetIrColormapResponse> SetIrColormap(global::Elraria.Api.SpotCam.SetIrColormapRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Get currently set IR colormaps.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.GetIrColormapResponse> GetIrColormap(global::Elraria.Api.SpotCam.GetIrColormapRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Enable/disable meter reading extracted from IR image.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.SetIrMeterOverlayResponse> SetIrMeterOverlay(global::Elraria.Api.SpotCam.SetIrMeterOverlayRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for CompositorService</summary>
    public class CompositorServiceClient : grpc::ClientBase<CompositorServiceClient>
    {
      /// <summary>Creates a new client for CompositorService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public CompositorServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for CompositorService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public CompositorServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected CompositorServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected CompositorServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Set a new screen configuration.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.SetScreenResponse SetScreen(global::Elraria.Api.SpotCam.SetScreenRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetScreen(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Set a new screen configuration.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.SetScreenResponse SetScreen(global::Elraria.Api.SpotCam.SetScreenRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetScreen, null, options, request);
      }
      /// <summary>
      /// Set a new screen configuration.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetScreenResponse> SetScreenAsync(global::Elraria.Api.SpotCam.SetScreenRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetScreenAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Set a new screen configuration.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetScreenResponse> SetScreenAsync(global::Elraria.Api.SpotCam.SetScreenRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetScreen, null, options, request);
      }
      /// <summary>
      /// Query for currently set screen.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetScreenResponse GetScreen(global::Elraria.Api.SpotCam.GetScreenRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetScreen(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Query for currently set screen.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetScreenResponse GetScreen(global::Elraria.Api.SpotCam.GetScreenRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetScreen, null, options, request);
      }
      /// <summary>
      /// Query for currently set screen.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetScreenResponse> GetScreenAsync(global::Elraria.Api.SpotCam.GetScreenRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetScreenAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Query for currently set screen.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetScreenResponse> GetScreenAsync(global::Elraria.Api.SpotCam.GetScreenRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetScreen, null, options, request);
      }
      /// <summary>
      /// List all available screens.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.ListScreensResponse ListScreens(global::Elraria.Api.SpotCam.ListScreensRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListScreens(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// List all available screens.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.ListScreensResponse ListScreens(global::Elraria.Api.SpotCam.ListScreensRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ListScreens, null, options, request);
      }
      /// <summary>
      /// List all available screens.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.ListScreensResponse> ListScreensAsync(global::Elraria.Api.SpotCam.ListScreensRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListScreensAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// List all available screens.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.ListScreensResponse> ListScreensAsync(global::Elraria.Api.SpotCam.ListScreensRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ListScreens, null, options, request);
      }
      /// <summary>
      /// Get a list of cameras the compositor is currently displaying.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetVisibleCamerasResponse GetVisibleCameras(global::Elraria.Api.SpotCam.GetVisibleCamerasRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetVisibleCameras(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get a list of cameras the compositor is currently displaying.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetVisibleCamerasResponse GetVisibleCameras(global::Elraria.Api.SpotCam.GetVisibleCamerasRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetVisibleCameras, null, options, request);
      }
      /// <summary>
      /// Get a list of cameras the compositor is currently displaying.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetVisibleCamerasResponse> GetVisibleCamerasAsync(global::Elraria.Api.SpotCam.GetVisibleCamerasRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetVisibleCamerasAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get a list of cameras the compositor is currently displaying.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetVisibleCamerasResponse> GetVisibleCamerasAsync(global::Elraria.Api.SpotCam.GetVisibleCamerasRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetVisibleCameras, null, options, request);
      }
      /// <summary>
      /// Set IR colormaps.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.SetIrColormapResponse SetIrColormap(global::Elraria.Api.SpotCam.SetIrColormapRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetIrColormap(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Set IR colormaps.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.SetIrColormapResponse SetIrColormap(global::Elraria.Api.SpotCam.SetIrColormapRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetIrColormap, null, options, request);
      }
      /// <summary>
      /// Set IR colormaps.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetIrColormapResponse> SetIrColormapAsync(global::Elraria.Api.SpotCam.SetIrColormapRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetIrColormapAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Set IR colormaps.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetIrColormapResponse> SetIrColormapAsync(global::Elraria.Api.SpotCam.SetIrColormapRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetIrColormap, null, options, request);
      }
      /// <summary>
      /// Get currently set IR colormaps.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetIrColormapResponse GetIrColormap(global::Elraria.Api.SpotCam.GetIrColormapRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetIrColormap(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get currently set IR colormaps.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetIrColormapResponse GetIrColormap(global::Elraria.Api.SpotCam.GetIrColormapRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetIrColormap, null, options, request);
      }
      /// <summary>
      /// Get currently set IR colormaps.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetIrColormapResponse> GetIrColormapAsync(global::Elraria.Api.SpotCam.GetIrColormapRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetIrColormapAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get currently set IR colormaps.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetIrColormapResponse> GetIrColormapAsync(global::Elraria.Api.SpotCam.GetIrColormapRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetIrColormap, null, options, request);
      }
      /// <summary>
      /// Enable/disable meter reading extracted from IR image.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.SetIrMeterOverlayResponse SetIrMeterOverlay(global::Elraria.Api.SpotCam.SetIrMeterOverlayRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetIrMeterOverlay(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Enable/disable meter reading extracted from IR image.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.SetIrMeterOverlayResponse SetIrMeterOverlay(global::Elraria.Api.SpotCam.SetIrMeterOverlayRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetIrMeterOverlay, null, options, request);
      }
      /// <summary>
      /// Enable/disable meter reading extracted from IR image.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetIrMeterOverlayResponse> SetIrMeterOverlayAsync(global::Elraria.Api.SpotCam.SetIrMeterOverlayRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetIrMeterOverlayAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Enable/disable meter reading extracted from IR image.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetIrMeterOverlayResponse> SetIrMeterOverlayAsync(global::Elraria.Api.SpotCam.SetIrMeterOverlayRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetIrMeterOverlay, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override CompositorServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new CompositorServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(CompositorServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SetScreen, serviceImpl.SetScreen)
          .AddMethod(__Method_GetScreen, serviceImpl.GetScreen)
          .AddMethod(__Method_ListScreens, serviceImpl.ListScreens)
          .AddMethod(__Method_GetVisibleCameras, serviceImpl.GetVisibleCameras)
          .AddMethod(__Method_SetIrColormap, serviceImpl.SetIrColormap)
          .AddMethod(__Method_GetIrColormap, serviceImpl.GetIrColormap)
          .AddMethod(__Method_SetIrMeterOverlay, serviceImpl.SetIrMeterOverlay).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, CompositorServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_SetScreen, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.SetScreenRequest, global::Elraria.Api.SpotCam.SetScreenResponse>(serviceImpl.SetScreen));
      serviceBinder.AddMethod(__Method_GetScreen, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.GetScreenRequest, global::Elraria.Api.SpotCam.GetScreenResponse>(serviceImpl.GetScreen));
      serviceBinder.AddMethod(__Method_ListScreens, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.ListScreensRequest, global::Elraria.Api.SpotCam.ListScreensResponse>(serviceImpl.ListScreens));
      serviceBinder.AddMethod(__Method_GetVisibleCameras, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.GetVisibleCamerasRequest, global::Elraria.Api.SpotCam.GetVisibleCamerasResponse>(serviceImpl.GetVisibleCameras));
      serviceBinder.AddMethod(__Method_SetIrColormap, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.SetIrColormapRequest, global::Elraria.Api.SpotCam.SetIrColormapResponse>(serviceImpl.SetIrColormap));
      serviceBinder.AddMethod(__Method_GetIrColormap, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.GetIrColormapRequest, global::Elraria.Api.SpotCam.GetIrColormapResponse>(serviceImpl.GetIrColormap));
      serviceBinder.AddMethod(__Method_SetIrMeterOverlay, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.SetIrMeterOverlayRequest, global::Elraria.Api.SpotCam.SetIrMeterOverlayResponse>(serviceImpl.SetIrMeterOverlay));
    }

  }
}
#endregion
