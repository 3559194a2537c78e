#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api {
  public static class DataService
  {
    static readonly string __ServiceName = "elraria.api.DataService";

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

    static readonly grpc::Marshaller<global::Elraria.Api.GetDataIndexRequest> __Marshaller_elraria_api_GetDataIndexRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GetDataIndexRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GetDataIndexResponse> __Marshaller_elraria_api_GetDataIndexResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GetDataIndexResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GetEventsCommentsRequest> __Marshaller_elraria_api_GetEventsCommentsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GetEventsCommentsRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GetEventsCommentsResponse> __Marshaller_elraria_api_GetEventsCommentsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GetEventsCommentsResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GetDataBufferStatusRequest> __Marshaller_elraria_api_GetDataBufferStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GetDataBufferStatusRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GetDataBufferStatusResponse> __Marshaller_elraria_api_GetDataBufferStatusResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GetDataBufferStatusResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GetDataPagesRequest> __Marshaller_elraria_api_GetDataPagesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GetDataPagesRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GetDataPagesResponse> __Marshaller_elraria_api_GetDataPagesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GetDataPagesResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.DeleteDataPagesRequest> __Marshaller_elraria_api_DeleteDataPagesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.DeleteDataPagesRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.DeleteDataPagesResponse> __Marshaller_elraria_api_DeleteDataPagesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.DeleteDataPagesResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.GetDataIndexRequest, global::Elraria.Api.GetDataIndexResponse> __Method_GetDataIndex = new grpc::Method<global::Elraria.Api.GetDataIndexRequest, global::Elraria.Api.GetDataIndexResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDataIndex",
        __Marshaller_elraria_api_GetDataIndexRequest,
        __Marshaller_elraria_api_GetDataIndexResponse);

    static readonly grpc::Method<global::Elraria.Api.GetEventsCommentsRequest, global::Elraria.Api.GetEventsCommentsResponse> __Method_GetEventsComments = new grpc::Method<global::Elraria.Api.GetEventsCommentsRequest, global::Elraria.Api.GetEventsCommentsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetEventsComments",
        __Marshaller_elraria_api_GetEventsCommentsRequest,
        __Marshaller_elraria_api_GetEventsCommentsResponse);

    static readonly grpc::Method<global::Elraria.Api.GetDataBufferStatusRequest, global::Elraria.Api.GetDataBufferStatusResponse> __Method_GetDataBufferStatus = new grpc::Method<global::Elraria.Api.GetDataBufferStatusRequest, global::Elraria.Api.GetDataBufferStatusResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDataBufferStatus",
        __Marshaller_elraria_api_GetDataBufferStatusRequest,
        __Marshaller_elraria_api_GetDataBufferStatusResponse);

    static readonly grpc::Method<global::Elraria.Api.GetDataPagesRequest, global::Elraria.Api.GetDataPagesResponse> __Method_GetDataPages = new grpc::Method<global::Elraria.Api.GetDataPagesRequest, global::Elraria.Api.GetDataPagesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDataPages",
        __Marshaller_elraria_api_GetDataPagesRequest,
        __Marshaller_elraria_api_GetDataPagesResponse);

    static readonly grpc::Method<global::Elraria.Api.DeleteDataPagesRequest, global::Elraria.Api.DeleteDataPagesResponse> __Method_DeleteDataPages = new grpc::Method<global::Elraria.Api.DeleteDataPagesRequest, global::Elraria.Api.DeleteDataPagesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteDataPages",
        __Marshaller_elraria_api_DeleteDataPagesRequest,
        __Marshaller_elraria_api_DeleteDataPagesResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.DataServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of DataService</summary>
    [grpc::BindServiceMethod(typeof(DataService), "BindService")]
    public abstract class DataServiceBase
    {
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GetDataIndexResponse> GetDataIndex(global::Elraria.Api.GetDataIndexRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GetEventsCommentsResponse> GetEventsComments(global::Elraria.Api.GetEventsCommentsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GetDataBufferStatusResponse> GetDataBufferStatus(global::Elraria.Api.GetDataBufferStatusRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GetDataPagesResponse> GetDataPages(global::Elraria.Api.GetDataPagesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.DeleteDataPagesResponse> DeleteDataPages(global::Elraria.Api.DeleteDataPagesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for DataService</summary>
    public class DataServiceClient : grpc::ClientBase<DataServiceClient>
    {
      /// <summary>Creates a new client for DataService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public DataServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for DataService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public DataServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected DataServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected DataServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      public virtual global::Elraria.Api.GetDataIndexResponse GetDataIndex(global::Elraria.Api.GetDataIndexRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDataIndex(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.GetDataIndexResponse GetDataIndex(global::Elraria.Api.GetDataIndexRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetDataIndex, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GetDataIndexResponse> GetDataIndexAsync(global::Elraria.Api.GetDataIndexRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDataIndexAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GetDataIndexResponse> GetDataIndexAsync(global::Elraria.Api.GetDataIndexRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetDataIndex, null, options, request);
      }
      public virtual global::Elraria.Api.GetEventsCommentsResponse GetEventsComments(global::Elraria.Api.GetEventsCommentsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEventsComments(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.GetEventsCommentsResponse GetEventsComments(global::Elraria.Api.GetEventsCommentsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetEventsComments, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GetEventsCommentsResponse> GetEventsCommentsAsync(global::Elraria.Api.GetEventsCommentsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEventsCommentsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GetEventsCommentsResponse> GetEventsCommentsAsync(global::Elraria.Api.GetEventsCommentsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetEventsComments, null, options, request);
      }
      public virtual global::Elraria.Api.GetDataBufferStatusResponse GetDataBufferStatus(global::Elraria.Api.GetDataBufferStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDataBufferStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.GetDataBufferStatusResponse GetDataBufferStatus(global::Elraria.Api.GetDataBufferStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetDataBufferStatus, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GetDataBufferStatusResponse> GetDataBufferStatusAsync(global::Elraria.Api.GetDataBufferStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDataBufferStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GetDataBufferStatusResponse> GetDataBufferStatusAsync(global::Elraria.Api.GetDataBufferStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetDataBufferStatus, null, options, request);
      }
      public virtual global::Elraria.Api.GetDataPagesResponse GetDataPages(global::Elraria.Api.GetDataPagesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDataPages(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.GetDataPagesResponse GetDataPages(global::Elraria.Api.GetDataPagesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetDataPages, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GetDataPagesResponse> GetDataPagesAsync(global::Elraria.Api.GetDataPagesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDataPagesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GetDataPagesResponse> GetDataPagesAsync(global::Elraria.Api.GetDataPagesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetDataPages, null, options, request);
      }
      public virtual global::Elraria.Api.DeleteDataPagesResponse DeleteDataPages(global::Elraria.Api.DeleteDataPagesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteDataPages(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.DeleteDataPagesResponse DeleteDataPages(global::Elraria.Api.DeleteDataPagesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DeleteDataPages, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.DeleteDataPagesResponse> DeleteDataPagesAsync(global::Elraria.Api.DeleteDataPagesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteDataPagesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.DeleteDataPagesResponse> DeleteDataPagesAsync(global::Elraria.Api.DeleteDataPagesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DeleteDataPages, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override DataServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new DataServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(DataServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetDataIndex, serviceImpl.GetDataIndex)
          .AddMethod(__Method_GetEventsComments, serviceImpl.GetEventsComments)
          .AddMethod(__Method_GetDataBufferStatus, serviceImpl.GetDataBufferStatus)
          .AddMethod(__Method_GetDataPages, serviceImpl.GetDataPages)
          .AddMethod(__Method_DeleteDataPages, serviceImpl.DeleteDataPages).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, DataServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_GetDataIndex, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GetDataIndexRequest, global::Elraria.Api.GetDataIndexResponse>(serviceImpl.GetDataIndex));
      serviceBinder.AddMethod(__Method_GetEventsComments, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GetEventsCommentsRequest, global::Elraria.Api.GetEventsCommentsResponse>(serviceImpl.GetEventsComments));
      serviceBinder.AddMethod(__Method_GetDataBufferStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GetDataBufferStatusRequest, global::Elraria.Api.GetDataBufferStatusResponse>(serviceImpl.GetDataBufferStatus));
      serviceBinder.AddMethod(__Method_GetDataPages, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GetDataPagesRequest, global::Elraria.Api.GetDataPagesResponse>(serviceImpl.GetDataPages));
      serviceBinder.AddMethod(__Method_DeleteDataPages, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.DeleteDataPagesRequest, global::Elraria.Api.DeleteDataPagesResponse>(serviceImpl.DeleteDataPages));
    }

  }
}
#endregion
