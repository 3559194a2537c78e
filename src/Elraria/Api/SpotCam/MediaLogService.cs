#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.SpotCam {
  public static class MediaLogService
  {
    static readonly string __ServiceName = "elraria.api.spot_cam.MediaLogService";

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

    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.StoreRequest> __Marshaller_elraria_api_spot_cam_StoreRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.StoreRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.StoreResponse> __Marshaller_elraria_api_spot_cam_StoreResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.StoreResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetStatusRequest> __Marshaller_elraria_api_spot_cam_GetStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetStatusRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetStatusResponse> __Marshaller_elraria_api_spot_cam_GetStatusResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetStatusResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.TagRequest> __Marshaller_elraria_api_spot_cam_TagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.TagRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.TagResponse> __Marshaller_elraria_api_spot_cam_TagResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.TagResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.DebugRequest> __Marshaller_elraria_api_spot_cam_DebugRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.DebugRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.DebugResponse> __Marshaller_elraria_api_spot_cam_DebugResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.DebugResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.ListCamerasRequest> __Marshaller_elraria_api_spot_cam_ListCamerasRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.ListCamerasRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.ListCamerasResponse> __Marshaller_elraria_api_spot_cam_ListCamerasResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.ListCamerasResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.RetrieveRawDataRequest> __Marshaller_elraria_api_spot_cam_RetrieveRawDataRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.RetrieveRawDataRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.RetrieveRawDataResponse> __Marshaller_elraria_api_spot_cam_RetrieveRawDataResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.RetrieveRawDataResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.RetrieveRequest> __Marshaller_elraria_api_spot_cam_RetrieveRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.RetrieveRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.RetrieveResponse> __Marshaller_elraria_api_spot_cam_RetrieveResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.RetrieveResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.DeleteRequest> __Marshaller_elraria_api_spot_cam_DeleteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.DeleteRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.DeleteResponse> __Marshaller_elraria_api_spot_cam_DeleteResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.DeleteResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.ListLogpointsRequest> __Marshaller_elraria_api_spot_cam_ListLogpointsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.ListLogpointsRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.ListLogpointsResponse> __Marshaller_elraria_api_spot_cam_ListLogpointsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.ListLogpointsResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetPassphraseRequest> __Marshaller_elraria_api_spot_cam_SetPassphraseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetPassphraseRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetPassphraseResponse> __Marshaller_elraria_api_spot_cam_SetPassphraseResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetPassphraseResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.SpotCam.StoreRequest, global::Elraria.Api.SpotCam.StoreResponse> __Method_Store = new grpc::Method<global::Elraria.Api.SpotCam.StoreRequest, global::Elraria.Api.SpotCam.StoreResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Store",
        __Marshaller_elraria_api_spot_cam_StoreRequest,
        __Marshaller_elraria_api_spot_cam_StoreResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.GetStatusRequest, global::Elraria.Api.SpotCam.GetStatusResponse> __Method_GetStatus = new grpc::Method<global::Elraria.Api.SpotCam.GetStatusRequest, global::Elraria.Api.SpotCam.GetStatusResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetStatus",
        __Marshaller_elraria_api_spot_cam_GetStatusRequest,
        __Marshaller_elraria_api_spot_cam_GetStatusResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.TagRequest, global::Elraria.Api.SpotCam.TagResponse> __Method_Tag = new grpc::Method<global::Elraria.Api.SpotCam.TagRequest, global::Elraria.Api.SpotCam.TagResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Tag",
        __Marshaller_elraria_api_spot_cam_TagRequest,
        __Marshaller_elraria_api_spot_cam_TagResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.DebugRequest, global::Elraria.Api.SpotCam.DebugResponse> __Method_EnableDebug = new grpc::Method<global::Elraria.Api.SpotCam.DebugRequest, global::Elraria.Api.SpotCam.DebugResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableDebug",
        __Marshaller_elraria_api_spot_cam_DebugRequest,
        __Marshaller_elraria_api_spot_cam_DebugResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.ListCamerasRequest, global::Elraria.Api.SpotCam.ListCamerasResponse> __Method_ListCameras = new grpc::Method<global::Elraria.Api.SpotCam.ListCamerasRequest, global::Elraria.Api.SpotCam.ListCamerasResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListCameras",
        __Marshaller_elraria_api_spot_cam_ListCamerasRequest,
        __Marshaller_elraria_api_spot_cam_ListCamerasResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.RetrieveRawDataRequest, global::Elraria.Api.SpotCam.RetrieveRawDataResponse> __Method_RetrieveRawData = new grpc::Method<global::Elraria.Api.SpotCam.RetrieveRawDataRequest, global::Elraria.Api.SpotCam.RetrieveRawDataResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "RetrieveRawData",
        __Marshaller_elraria_api_spot_cam_RetrieveRawDataRequest,
        __Marshaller_elraria_api_spot_cam_RetrieveRawDataResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.RetrieveRequest, global::Elraria.Api.SpotCam.RetrieveResponse> __Method_Retrieve = new grpc::Method<global::Elraria.Api.SpotCam.RetrieveRequest, global::Elraria.Api.SpotCam.RetrieveResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "Retrieve",
        __Marshaller_elraria_api_spot_cam_RetrieveRequest,
        __Marshaller_elraria_api_spot_cam_RetrieveResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.DeleteRequest, global::Elraria.Api.SpotCam.DeleteResponse> __Method_Delete = new grpc::Method<global::Elraria.Api.SpotCam.DeleteRequest, global::Elraria.Api.SpotCam.DeleteResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Delete",
        __Marshaller_elraria_api_spot_cam_DeleteRequest,
        __Marshaller_elraria_api_spot_cam_DeleteResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.ListLogpointsRequest, global::Elraria.Api.SpotCam.ListLogpointsResponse> __Method_ListLogpoints = new grpc::Method<global::Elraria.Api.SpotCam.ListLogpointsRequest, global::Elraria.Api.SpotCam.ListLogpointsResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "ListLogpoints",
        __Marshaller_elraria_api_spot_cam_ListLogpointsRequest,
        __Marshaller_elraria_api_spot_cam_ListLogpointsResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.SetPassphraseRequest, global::Elraria.Api.SpotCam.SetPassphraseResponse> __Method_SetPassphrase = new grpc::Method<global::Elraria.Api.SpotCam.SetPassphraseRequest, global::Elraria.Api.SpotCam.SetPassphraseResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetPassphrase",
        __Marshaller_elraria_api_spot_cam_SetPassphraseRequest,
        __Marshaller_elraria_api_spot_cam_SetPassphraseResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.SpotCam.ServiceReflection.Descriptor.Services[4]; }
    }

    /// <summary>Base class for server-side implementations of MediaLogService</summary>
    [grpc::BindServiceMethod(typeof(MediaLogService), "BindService")]
    public abstract class MediaLogServiceBase
    {
      /// <summary>
      ///store data
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.StoreResponse> Store(global::Elraria.Api.SpotCam.StoreRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///get status
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.GetStatusResponse> GetStatus(global::Elraria.Api.SpotCam.GetStatusRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///tag a piece of data
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.TagResponse> Tag(global::Elraria.Api.SpotCam.TagRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///enable debug
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.DebugResponse> EnableDebug(global::Elraria.Api.SpotCam.DebugRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///list cameras
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.ListCamerasResponse> ListCameras(global::Elraria.Api.SpotCam.ListCamerasRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Stream Raw data.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      public virtual global::System.Threading.Tasks.Task RetrieveRawData(global::Elraria.Api.SpotCam.RetrieveRawDataRequest request, grpc::IServerStreamWriter<global::Elraria.Api.SpotCam.RetrieveRawDataResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Stream Processed Data.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      public virtual global::System.Threading.Tasks.Task Retrieve(global::Elraria.Api.SpotCam.RetrieveRequest request, grpc::IServerStreamWriter<global::Elraria.Api.SpotCam.RetrieveResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Delete data.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.DeleteResponse> Delete(global::Elraria.Api.SpotCam.DeleteRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// List available logpoints
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      public virtual global::System.Threading.Tasks.Task ListLogpoints(global::Elraria.Api.SpotCam.ListLogpointsRequest request, grpc::IServerStreamWriter<global::Elraria.Api.SpotCam.ListLogpointsResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Set passphase
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.SetPassphraseResponse> SetPassphrase(global::Elraria.Api.SpotCam.SetPassphraseRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for MediaLogService</summary>
    public class MediaLogServiceClient : grpc::ClientBase<MediaLogServiceClient>
    {
      /// <summary>Creates a new client for MediaLogService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public MediaLogServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for MediaLogService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public MediaLogServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected MediaLogServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected MediaLogServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      ///store data
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.StoreResponse Store(global::Elraria.Api.SpotCam.StoreRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Store(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///store data
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.StoreResponse Store(global::Elraria.Api.SpotCam.StoreRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Store, null, options, request);
      }
      /// <summary>
      ///store data
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.StoreResponse> StoreAsync(global::Elraria.Api.SpotCam.StoreRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StoreAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///store data
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.StoreResponse> StoreAsync(global::Elraria.Api.SpotCam.StoreRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Store, null, options, request);
      }
      /// <summary>
      ///get status
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetStatusResponse GetStatus(global::Elraria.Api.SpotCam.GetStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///get status
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetStatusResponse GetStatus(global::Elraria.Api.SpotCam.GetStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetStatus, null, options, request);
      }
      /// <summary>
      ///get status
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetStatusResponse> GetStatusAsync(global::Elraria.Api.SpotCam.GetStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///get status
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetStatusResponse> GetStatusAsync(global::Elraria.Api.SpotCam.GetStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetStatus, null, options, request);
      }
      /// <summary>
      ///tag a piece of data
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.TagResponse Tag(global::Elraria.Api.SpotCam.TagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Tag(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tag a piece of data
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.TagResponse Tag(global::Elraria.Api.SpotCam.TagRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Tag, null, options, request);
      }
      /// <summary>
      ///tag a piece of data
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.TagResponse> TagAsync(global::Elraria.Api.SpotCam.TagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return TagAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tag a piece of data
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.TagResponse> TagAsync(global::Elraria.Api.SpotCam.TagRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Tag, null, options, request);
      }
      /// <summary>
      ///enable debug
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.DebugResponse EnableDebug(global::Elraria.Api.SpotCam.DebugRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return EnableDebug(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///enable debug
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.DebugResponse EnableDebug(global::Elraria.Api.SpotCam.DebugRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_EnableDebug, null, options, request);
      }
      /// <summary>
      ///enable debug
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.DebugResponse> EnableDebugAsync(global::Elraria.Api.SpotCam.DebugRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return EnableDebugAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///enable debug
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.DebugResponse> EnableDebugAsync(global::Elraria.Api.SpotCam.DebugRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_EnableDebug, null, options, request);
      }
      /// <summary>
      ///list cameras
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.ListCamerasResponse ListCameras(global::Elraria.Api.SpotCam.ListCamerasRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListCameras(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///list cameras
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.ListCamerasResponse ListCameras(global::Elraria.Api.SpotCam.ListCamerasRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ListCameras, null, options, request);
      }
      /// <summary>
      ///list cameras
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.ListCamerasResponse> ListCamerasAsync(global::Elraria.Api.SpotCam.ListCamerasRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListCamerasAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///list cameras
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.ListCamerasResponse> ListCamerasAsync(global::Elraria.Api.SpotCam.ListCamerasRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ListCameras, null, options, request);
      }
      /// <summary>
      ///Stream Raw data.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Elraria.Api.SpotCam.RetrieveRawDataResponse> RetrieveRawData(global::Elraria.Api.SpotCam.RetrieveRawDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveRawData(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///Stream Raw data.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Elraria.Api.SpotCam.RetrieveRawDataResponse> RetrieveRawData(global::Elraria.Api.SpotCam.RetrieveRawDataRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_RetrieveRawData, null, options, request);
      }
      /// <summary>
      /// Stream Processed Data.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Elraria.Api.SpotCam.RetrieveResponse> Retrieve(global::Elraria.Api.SpotCam.RetrieveRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Retrieve(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Stream Processed Data.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Elraria.Api.SpotCam.RetrieveResponse> Retrieve(global::Elraria.Api.SpotCam.RetrieveRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_Retrieve, null, options, request);
      }
      /// <summary>
      /// Delete data.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.DeleteResponse Delete(global::Elraria.Api.SpotCam.DeleteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Delete(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Delete data.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.DeleteResponse Delete(global::Elraria.Api.SpotCam.DeleteRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Delete, null, options, request);
      }
      /// <summary>
      /// Delete data.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.DeleteResponse> DeleteAsync(global::Elraria.Api.SpotCam.DeleteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Delete data.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.DeleteResponse> DeleteAsync(global::Elraria.Api.SpotCam.DeleteRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Delete, null, options, request);
      }
      /// <summary>
      /// List available logpoints
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Elraria.Api.SpotCam.ListLogpointsResponse> ListLogpoints(global::Elraria.Api.SpotCam.ListLogpointsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListLogpoints(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// List available logpoints
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Elraria.Api.SpotCam.ListLogpointsResponse> ListLogpoints(global::Elraria.Api.SpotCam.ListLogpointsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_ListLogpoints, null, options, request);
      }
      /// <summary>
      /// Set passphase
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.SetPassphraseResponse SetPassphrase(global::Elraria.Api.SpotCam.SetPassphraseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetPassphrase(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Set passphase
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.SetPassphraseResponse SetPassphrase(global::Elraria.Api.SpotCam.SetPassphraseRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetPassphrase, null, options, request);
      }
      /// <summary>
      /// Set passphase
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetPassphraseResponse> SetPassphraseAsync(global::Elraria.Api.SpotCam.SetPassphraseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetPassphraseAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Set passphase
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetPassphraseResponse> SetPassphraseAsync(global::Elraria.Api.SpotCam.SetPassphraseRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetPassphrase, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override MediaLogServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new MediaLogServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(MediaLogServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_Store, serviceImpl.Store)
          .AddMethod(__Method_GetStatus, serviceImpl.GetStatus)
          .AddMethod(__Method_Tag, serviceImpl.Tag)
          .AddMethod(__Method_EnableDebug, serviceImpl.EnableDebug)
          .AddMethod(__Method_ListCameras, serviceImpl.ListCameras)
          .AddMethod(__Method_RetrieveRawData, serviceImpl.RetrieveRawData)
          .AddMethod(__Method_Retrieve, serviceImpl.Retrieve)
          .AddMethod(__Method_Delete, serviceImpl.Delete)
          .AddMethod(__Method_ListLogpoints, serviceImpl.ListLogpoints)
          .AddMethod(__Method_SetPassphrase, serviceImpl.SetPassphrase).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, MediaLogServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_Store, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.StoreRequest, global::Elraria.Api.SpotCam.StoreResponse>(serviceImpl.Store));
      serviceBinder.AddMethod(__Method_GetStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.GetStatusRequest, global::Elraria.Api.SpotCam.GetStatusResponse>(serviceImpl.GetStatus));
      serviceBinder.AddMethod(__Method_Tag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.TagRequest, global::Elraria.Api.SpotCam.TagResponse>(serviceImpl.Tag));
      serviceBinder.AddMethod(__Method_EnableDebug, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.DebugRequest, global::Elraria.Api.SpotCam.DebugResponse>(serviceImpl.EnableDebug));
      serviceBinder.AddMethod(__Method_ListCameras, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.ListCamerasRequest, global::Elraria.Api.SpotCam.ListCamerasResponse>(serviceImpl.ListCameras));
      serviceBinder.AddMethod(__Method_RetrieveRawData, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Elraria.Api.SpotCam.RetrieveRawDataRequest, global::Elraria.Api.SpotCam.RetrieveRawDataResponse>(serviceImpl.RetrieveRawData));
      serviceBinder.AddMethod(__Method_Retrieve, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Elraria.Api.SpotCam.RetrieveRequest, global::Elraria.Api.SpotCam.RetrieveResponse>(serviceImpl.Retrieve));
      serviceBinder.AddMethod(__Method_Delete, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.DeleteRequest, global::Elraria.Api.SpotCam.DeleteResponse>(serviceImpl.Delete));
      serviceBinder.AddMethod(__Method_ListLogpoints, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Elraria.Api.SpotCam.ListLogpointsRequest, global::Elraria.Api.SpotCam.ListLogpointsResponse>(serviceImpl.ListLogpoints));
      serviceBinder.AddMethod(__Method_SetPassphrase, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.SetPassphraseRequest, global::Elraria.Api.SpotCam.SetPassphraseResponse>(serviceImpl.SetPassphrase));
    }

  }
}
#endregion
