#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api {
  /// <summary>
  /// Interface exported by the server.
  /// </summary>
  public static partial class DataAcquisitionStoreService
  {
    static readonly string __ServiceName = "elraria.api.DataAcquisitionStoreService";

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

    static readonly grpc::Marshaller<global::Elraria.Api.ListCaptureActionsRequest> __Marshaller_elraria_api_ListCaptureActionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ListCaptureActionsRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ListCaptureActionsResponse> __Marshaller_elraria_api_ListCaptureActionsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ListCaptureActionsResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ListStoredDataRequest> __Marshaller_elraria_api_ListStoredDataRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ListStoredDataRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ListStoredDataResponse> __Marshaller_elraria_api_ListStoredDataResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ListStoredDataResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.StoreDataRequest> __Marshaller_elraria_api_StoreDataRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.StoreDataRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.StoreDataResponse> __Marshaller_elraria_api_StoreDataResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.StoreDataResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ListStoredImagesRequest> __Marshaller_elraria_api_ListStoredImagesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ListStoredImagesRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ListStoredImagesResponse> __Marshaller_elraria_api_ListStoredImagesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ListStoredImagesResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.StoreImageRequest> __Marshaller_elraria_api_StoreImageRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.StoreImageRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.StoreImageResponse> __Marshaller_elraria_api_StoreImageResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.StoreImageResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ListStoredMetadataRequest> __Marshaller_elraria_api_ListStoredMetadataRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ListStoredMetadataRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ListStoredMetadataResponse> __Marshaller_elraria_api_ListStoredMetadataResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ListStoredMetadataResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.StoreMetadataRequest> __Marshaller_elraria_api_StoreMetadataRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.StoreMetadataRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.StoreMetadataResponse> __Marshaller_elraria_api_StoreMetadataResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.StoreMetadataResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.ListCaptureActionsRequest, global::Elraria.Api.ListCaptureActionsResponse> __Method_ListCaptureActions = new grpc::Method<global::Elraria.Api.ListCaptureActionsRequest, global::Elraria.Api.ListCaptureActionsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListCaptureActions",
        __Marshaller_elraria_api_ListCaptureActionsRequest,
        __Marshaller_elraria_api_ListCaptureActionsResponse);

    static readonly grpc::Method<global::Elraria.Api.ListStoredDataRequest, global::Elraria.Api.ListStoredDataResponse> __Method_ListStoredData = new grpc::Method<global::Elraria.Api.ListStoredDataRequest, global::Elraria.Api.ListStoredDataResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListStoredData",
        __Marshaller_elraria_api_ListStoredDataRequest,
        __Marshaller_elraria_api_ListStoredDataResponse);

    static readonly grpc::Method<global::Elraria.Api.StoreDataRequest, global::Elraria.Api.StoreDataResponse> __Method_StoreData = new grpc::Method<global::Elraria.Api.StoreDataRequest, global::Elraria.Api.StoreDataResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StoreData",
        __Marshaller_elraria_api_StoreDataRequest,
        __Marshaller_elraria_api_StoreDataResponse);

    static readonly grpc::Method<global::Elraria.Api.ListStoredImagesRequest, global::Elraria.Api.ListStoredImagesResponse> __Method_ListStoredImages = new grpc::Method<global::Elraria.Api.ListStoredImagesRequest, global::Elraria.Api.ListStoredImagesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListStoredImages",
        __Marshaller_elraria_api_ListStoredImagesRequest,
        __Marshaller_elraria_api_ListStoredImagesResponse);

    static readonly grpc::Method<global::Elraria.Api.StoreImageRequest, global::Elraria.Api.StoreImageResponse> __Method_StoreImage = new grpc::Method<global::Elraria.Api.StoreImageRequest, global::Elraria.Api.StoreImageResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StoreImage",
        __Marshaller_elraria_api_StoreImageRequest,
        __Marshaller_elraria_api_StoreImageResponse);

    static readonly grpc::Method<global::Elraria.Api.ListStoredMetadataRequest, global::Elraria.Api.ListStoredMetadataResponse> __Method_ListStoredMetadata = new grpc::Method<global::Elraria.Api.ListStoredMetadataRequest, global::Elraria.Api.ListStoredMetadataResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListStoredMetadata",
        __Marshaller_elraria_api_ListStoredMetadataRequest,
        __Marshaller_elraria_api_ListStoredMetadataResponse);

    static readonly grpc::Method<global::Elraria.Api.StoreMetadataRequest, global::Elraria.Api.StoreMetadataResponse> __Method_StoreMetadata = new grpc::Method<global::Elraria.Api.StoreMetadataRequest, global::Elraria.Api.StoreMetadataResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StoreMetadata",
        __Marshaller_elraria_api_StoreMetadataRequest,
        __Marshaller_elraria_api_StoreMetadataResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.DataAcquisitionStoreServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of DataAcquisitionStoreService</summary>
    [grpc::BindServiceMethod(typeof(DataAcquisitionStoreService), "BindService")]
    public abstract partial class DataAcquisitionStoreServiceBase
    {
      /// <summary>
      /// Request a list of actions.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.ListCaptureActionsResponse> ListCaptureActions(global::Elraria.Api.ListCaptureActionsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// List available data.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.ListStoredDataResponse> ListStoredData(global::Elraria.Api.ListStoredDataRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Store data.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.StoreDataResponse> StoreData(global::Elraria.Api.StoreDataRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// List images that were stored by an action.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.ListStoredImagesResponse> ListStoredImages(global::Elraria.Api.ListStoredImagesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Deprecated: Use StoreData instead.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.StoreImageResponse> StoreImage(global::Elraria.Api.StoreImageRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// List supplemental metadata associated with an action's result.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.ListStoredMetadataResponse> ListStoredMetadata(global::Elraria.Api.ListStoredMetadataRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Deprecated: Use StoreData instead.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.StoreMetadataResponse> StoreMetadata(global::Elraria.Api.StoreMetadataRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for DataAcquisitionStoreService</summary>
    public partial class DataAcquisitionStoreServiceClient : grpc::ClientBase<DataAcquisitionStoreServiceClient>
    {
      /// <summary>Creates a new client for DataAcquisitionStoreService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public DataAcquisitionStoreServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for DataAcquisitionStoreService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public DataAcquisitionStoreServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected DataAcquisitionStoreServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected DataAcquisitionStoreServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Request a list of actions.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ListCaptureActionsResponse ListCaptureActions(global::Elraria.Api.ListCaptureActionsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListCaptureActions(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Request a list of actions.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ListCaptureActionsResponse ListCaptureActions(global::Elraria.Api.ListCaptureActionsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ListCaptureActions, null, options, request);
      }
      /// <summary>
      /// Request a list of actions.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ListCaptureActionsResponse> ListCaptureActionsAsync(global::Elraria.Api.ListCaptureActionsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListCaptureActionsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Request a list of actions.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ListCaptureActionsResponse> ListCaptureActionsAsync(global::Elraria.Api.ListCaptureActionsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ListCaptureActions, null, options, request);
      }
      /// <summary>
      /// List available data.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ListStoredDataResponse ListStoredData(global::Elraria.Api.ListStoredDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListStoredData(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// List available data.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ListStoredDataResponse ListStoredData(global::Elraria.Api.ListStoredDataRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ListStoredData, null, options, request);
      }
      /// <summary>
      /// List available data.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ListStoredDataResponse> ListStoredDataAsync(global::Elraria.Api.ListStoredDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListStoredDataAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// List available data.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ListStoredDataResponse> ListStoredDataAsync(global::Elraria.Api.ListStoredDataRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ListStoredData, null, options, request);
      }
      /// <summary>
      /// Store data.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.StoreDataResponse StoreData(global::Elraria.Api.StoreDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StoreData(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Store data.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.StoreDataResponse StoreData(global::Elraria.Api.StoreDataRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_StoreData, null, options, request);
      }
      /// <summary>
      /// Store data.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.StoreDataResponse> StoreDataAsync(global::Elraria.Api.StoreDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StoreDataAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Store data.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.StoreDataResponse> StoreDataAsync(global::Elraria.Api.StoreDataRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_StoreData, null, options, request);
      }
      /// <summary>
      /// List images that were stored by an action.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ListStoredImagesResponse ListStoredImages(global::Elraria.Api.ListStoredImagesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListStoredImages(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// List images that were stored by an action.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ListStoredImagesResponse ListStoredImages(global::Elraria.Api.ListStoredImagesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ListStoredImages, null, options, request);
      }
      /// <summary>
      /// List images that were stored by an action.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ListStoredImagesResponse> ListStoredImagesAsync(global::Elraria.Api.ListStoredImagesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListStoredImagesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// List images that were stored by an action.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ListStoredImagesResponse> ListStoredImagesAsync(global::Elraria.Api.ListStoredImagesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ListStoredImages, null, options, request);
      }
      /// <summary>
      /// Deprecated: Use StoreData instead.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.StoreImageResponse StoreImage(global::Elraria.Api.StoreImageRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StoreImage(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Deprecated: Use StoreData instead.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.StoreImageResponse StoreImage(global::Elraria.Api.StoreImageRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_StoreImage, null, options, request);
      }
      /// <summary>
      /// Deprecated: Use StoreData instead.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.StoreImageResponse> StoreImageAsync(global::Elraria.Api.StoreImageRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StoreImageAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Deprecated: Use StoreData instead.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.StoreImageResponse> StoreImageAsync(global::Elraria.Api.StoreImageRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_StoreImage, null, options, request);
      }
      /// <summary>
      /// List supplemental metadata associated with an action's result.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ListStoredMetadataResponse ListStoredMetadata(global::Elraria.Api.ListStoredMetadataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListStoredMetadata(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// List supplemental metadata associated with an action's result.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ListStoredMetadataResponse ListStoredMetadata(global::Elraria.Api.ListStoredMetadataRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ListStoredMetadata, null, options, request);
      }
      /// <summary>
      /// List supplemental metadata associated with an action's result.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ListStoredMetadataResponse> ListStoredMetadataAsync(global::Elraria.Api.ListStoredMetadataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListStoredMetadataAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// List supplemental metadata associated with an action's result.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ListStoredMetadataResponse> ListStoredMetadataAsync(global::Elraria.Api.ListStoredMetadataRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ListStoredMetadata, null, options, request);
      }
      /// <summary>
      /// Deprecated: Use StoreData instead.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.StoreMetadataResponse StoreMetadata(global::Elraria.Api.StoreMetadataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StoreMetadata(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Deprecated: Use StoreData instead.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.StoreMetadataResponse StoreMetadata(global::Elraria.Api.StoreMetadataRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_StoreMetadata, null, options, request);
      }
      /// <summary>
      /// Deprecated: Use StoreData instead.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.StoreMetadataResponse> StoreMetadataAsync(global::Elraria.Api.StoreMetadataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StoreMetadataAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Deprecated: Use StoreData instead.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.StoreMetadataResponse> StoreMetadataAsync(global::Elraria.Api.StoreMetadataRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_StoreMetadata, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override DataAcquisitionStoreServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new DataAcquisitionStoreServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(DataAcquisitionStoreServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_ListCaptureActions, serviceImpl.ListCaptureActions)
          .AddMethod(__Method_ListStoredData, serviceImpl.ListStoredData)
          .AddMethod(__Method_StoreData, serviceImpl.StoreData)
          .AddMethod(__Method_ListStoredImages, serviceImpl.ListStoredImages)
          .AddMethod(__Method_StoreImage, serviceImpl.StoreImage)
          .AddMethod(__Method_ListStoredMetadata, serviceImpl.ListStoredMetadata)
          .AddMethod(__Method_StoreMetadata, serviceImpl.StoreMetadata).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, DataAcquisitionStoreServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_ListCaptureActions, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.ListCaptureActionsRequest, global::Elraria.Api.ListCaptureActionsResponse>(serviceImpl.ListCaptureActions));
      serviceBinder.AddMethod(__Method_ListStoredData, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.ListStoredDataRequest, global::Elraria.Api.ListStoredDataResponse>(serviceImpl.ListStoredData));
      serviceBinder.AddMethod(__Method_StoreData, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.StoreDataRequest, global::Elraria.Api.StoreDataResponse>(serviceImpl.StoreData));
      serviceBinder.AddMethod(__Method_ListStoredImages, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.ListStoredImagesRequest, global::Elraria.Api.ListStoredImagesResponse>(serviceImpl.ListStoredImages));
      serviceBinder.AddMethod(__Method_StoreImage, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.StoreImageRequest, global::Elraria.Api.StoreImageResponse>(serviceImpl.StoreImage));
      serviceBinder.AddMethod(__Method_ListStoredMetadata, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.ListStoredMetadataRequest, global::Elraria.Api.ListStoredMetadataResponse>(serviceImpl.ListStoredMetadata));
      serviceBinder.AddMethod(__Method_StoreMetadata, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.StoreMetadataRequest, global::Elraria.Api.StoreMetadataResponse>(serviceImpl.StoreMetadata));
    }

  }
}
#endregion
