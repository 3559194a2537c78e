#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api {
  public static class DataAcquisitionService
  {
    static readonly string __ServiceName = "elraria.api.DataAcquisitionService";

    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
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
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    static readonly grpc::Marshaller<global::Elraria.Api.AcquireDataRequest> __Marshaller_elraria_api_AcquireDataRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.AcquireDataRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.AcquireDataResponse> __Marshaller_elraria_api_AcquireDataResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.AcquireDataResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GetStatusRequest> __Marshaller_elraria_api_GetStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GetStatusRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GetStatusResponse> __Marshaller_elraria_api_GetStatusResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GetStatusResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GetServiceInfoRequest> __Marshaller_elraria_api_GetServiceInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GetServiceInfoRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.GetServiceInfoResponse> __Marshaller_elraria_api_GetServiceInfoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.GetServiceInfoResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.CancelAcquisitionRequest> __Marshaller_elraria_api_CancelAcquisitionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.CancelAcquisitionRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.CancelAcquisitionResponse> __Marshaller_elraria_api_CancelAcquisitionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.CancelAcquisitionResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.AcquireDataRequest, global::Elraria.Api.AcquireDataResponse> __Method_AcquireData = new grpc::Method<global::Elraria.Api.AcquireDataRequest, global::Elraria.Api.AcquireDataResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AcquireData",
        __Marshaller_elraria_api_AcquireDataRequest,
        __Marshaller_elraria_api_AcquireDataResponse);

    static readonly grpc::Method<global::Elraria.Api.GetStatusRequest, global::Elraria.Api.GetStatusResponse> __Method_GetStatus = new grpc::Method<global::Elraria.Api.GetStatusRequest, global::Elraria.Api.GetStatusResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetStatus",
        __Marshaller_elraria_api_GetStatusRequest,
        __Marshaller_elraria_api_GetStatusResponse);

    static readonly grpc::Method<global::Elraria.Api.GetServiceInfoRequest, global::Elraria.Api.GetServiceInfoResponse> __Method_GetServiceInfo = new grpc::Method<global::Elraria.Api.GetServiceInfoRequest, global::Elraria.Api.GetServiceInfoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetServiceInfo",
        __Marshaller_elraria_api_GetServiceInfoRequest,
        __Marshaller_elraria_api_GetServiceInfoResponse);

    static readonly grpc::Method<global::Elraria.Api.CancelAcquisitionRequest, global::Elraria.Api.CancelAcquisitionResponse> __Method_CancelAcquisition = new grpc::Method<global::Elraria.Api.CancelAcquisitionRequest, global::Elraria.Api.CancelAcquisitionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CancelAcquisition",
        __Marshaller_elraria_api_CancelAcquisitionRequest,
        __Marshaller_elraria_api_CancelAcquisitionResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.DataAcquisitionServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of DataAcquisitionService</summary>
    [grpc::BindServiceMethod(typeof(DataAcquisitionService), "BindService")]
    public abstract class DataAcquisitionServiceBase
    {
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.AcquireDataResponse> AcquireData(global::Elraria.Api.AcquireDataRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GetStatusResponse> GetStatus(global::Elraria.Api.GetStatusRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.GetServiceInfoResponse> GetServiceInfo(global::Elraria.Api.GetServiceInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.CancelAcquisitionResponse> CancelAcquisition(global::Elraria.Api.CancelAcquisitionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for DataAcquisitionService</summary>
    public class DataAcquisitionServiceClient : grpc::ClientBase<DataAcquisitionServiceClient>
    {
      /// <summary>Creates a new client for DataAcquisitionService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public DataAcquisitionServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for DataAcquisitionService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public DataAcquisitionServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected DataAcquisitionServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected DataAcquisitionServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      public virtual global::Elraria.Api.AcquireDataResponse AcquireData(global::Elraria.Api.AcquireDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AcquireData(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.AcquireDataResponse AcquireData(global::Elraria.Api.AcquireDataRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AcquireData, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.AcquireDataResponse> AcquireDataAsync(global::Elraria.Api.AcquireDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AcquireDataAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.AcquireDataResponse> AcquireDataAsync(global::Elraria.Api.AcquireDataRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AcquireData, null, options, request);
      }
      public virtual global::Elraria.Api.GetStatusResponse GetStatus(global::Elraria.Api.GetStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.GetStatusResponse GetStatus(global::Elraria.Api.GetStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetStatus, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GetStatusResponse> GetStatusAsync(global::Elraria.Api.GetStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GetStatusResponse> GetStatusAsync(global::Elraria.Api.GetStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetStatus, null, options, request);
      }
      public virtual global::Elraria.Api.GetServiceInfoResponse GetServiceInfo(global::Elraria.Api.GetServiceInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetServiceInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.GetServiceInfoResponse GetServiceInfo(global::Elraria.Api.GetServiceInfoRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetServiceInfo, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GetServiceInfoResponse> GetServiceInfoAsync(global::Elraria.Api.GetServiceInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetServiceInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.GetServiceInfoResponse> GetServiceInfoAsync(global::Elraria.Api.GetServiceInfoRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetServiceInfo, null, options, request);
      }
      public virtual global::Elraria.Api.CancelAcquisitionResponse CancelAcquisition(global::Elraria.Api.CancelAcquisitionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CancelAcquisition(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.CancelAcquisitionResponse CancelAcquisition(global::Elraria.Api.CancelAcquisitionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_CancelAcquisition, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.CancelAcquisitionResponse> CancelAcquisitionAsync(global::Elraria.Api.CancelAcquisitionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CancelAcquisitionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.CancelAcquisitionResponse> CancelAcquisitionAsync(global::Elraria.Api.CancelAcquisitionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CancelAcquisition, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override DataAcquisitionServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new DataAcquisitionServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(DataAcquisitionServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_AcquireData, serviceImpl.AcquireData)
          .AddMethod(__Method_GetStatus, serviceImpl.GetStatus)
          .AddMethod(__Method_GetServiceInfo, serviceImpl.GetServiceInfo)
          .AddMethod(__Method_CancelAcquisition, serviceImpl.CancelAcquisition).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, DataAcquisitionServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_AcquireData, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.AcquireDataRequest, global::Elraria.Api.AcquireDataResponse>(serviceImpl.AcquireData));
      serviceBinder.AddMethod(__Method_GetStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GetStatusRequest, global::Elraria.Api.GetStatusResponse>(serviceImpl.GetStatus));
      serviceBinder.AddMethod(__Method_GetServiceInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.GetServiceInfoRequest, global::Elraria.Api.GetServiceInfoResponse>(serviceImpl.GetServiceInfo));
      serviceBinder.AddMethod(__Method_CancelAcquisition, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.CancelAcquisitionRequest, global::Elraria.Api.CancelAcquisitionResponse>(serviceImpl.CancelAcquisition));
    }

  }
}
#endregion
