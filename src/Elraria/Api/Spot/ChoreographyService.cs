#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.Spot {
  public static class ChoreographyService
  {
    static readonly string __ServiceName = "elraria.api.spot.ChoreographyService";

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

    static readonly grpc::Marshaller<global::Elraria.Api.Spot.ListAllMovesRequest> __Marshaller_elraria_api_spot_ListAllMovesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Spot.ListAllMovesRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Spot.ListAllMovesResponse> __Marshaller_elraria_api_spot_ListAllMovesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Spot.ListAllMovesResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Spot.UploadChoreographyRequest> __Marshaller_elraria_api_spot_UploadChoreographyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Spot.UploadChoreographyRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Spot.UploadChoreographyResponse> __Marshaller_elraria_api_spot_UploadChoreographyResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Spot.UploadChoreographyResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Spot.ExecuteChoreographyRequest> __Marshaller_elraria_api_spot_ExecuteChoreographyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Spot.ExecuteChoreographyRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Spot.ExecuteChoreographyResponse> __Marshaller_elraria_api_spot_ExecuteChoreographyResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Spot.ExecuteChoreographyResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.Spot.ListAllMovesRequest, global::Elraria.Api.Spot.ListAllMovesResponse> __Method_ListAllMoves = new grpc::Method<global::Elraria.Api.Spot.ListAllMovesRequest, global::Elraria.Api.Spot.ListAllMovesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListAllMoves",
        __Marshaller_elraria_api_spot_ListAllMovesRequest,
        __Marshaller_elraria_api_spot_ListAllMovesResponse);

    static readonly grpc::Method<global::Elraria.Api.Spot.UploadChoreographyRequest, global::Elraria.Api.Spot.UploadChoreographyResponse> __Method_UploadChoreography = new grpc::Method<global::Elraria.Api.Spot.UploadChoreographyRequest, global::Elraria.Api.Spot.UploadChoreographyResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadChoreography",
        __Marshaller_elraria_api_spot_UploadChoreographyRequest,
        __Marshaller_elraria_api_spot_UploadChoreographyResponse);

    static readonly grpc::Method<global::Elraria.Api.Spot.ExecuteChoreographyRequest, global::Elraria.Api.Spot.ExecuteChoreographyResponse> __Method_ExecuteChoreography = new grpc::Method<global::Elraria.Api.Spot.ExecuteChoreographyRequest, global::Elraria.Api.Spot.ExecuteChoreographyResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ExecuteChoreography",
        __Marshaller_elraria_api_spot_ExecuteChoreographyRequest,
        __Marshaller_elraria_api_spot_ExecuteChoreographyResponse);

    /// <summary>Descriptor for this service.</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.Spot.ChoreographyServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of ChoreographyService</summary>
    [grpc::BindServiceMethod(typeof(ChoreographyService), "BindService")]
    public abstract class ChoreographyServiceBase
    {
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Spot.ListAllMovesResponse> ListAllMoves(global::Elraria.Api.Spot.ListAllMovesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Spot.UploadChoreographyResponse> UploadChoreography(global::Elraria.Api.Spot.UploadChoreographyRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Spot.ExecuteChoreographyResponse> ExecuteChoreography(global::Elraria.Api.Spot.ExecuteChoreographyRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for ChoreographyService</summary>
    public class ChoreographyServiceClient : grpc::ClientBase<ChoreographyServiceClient>
    {
      /// <summary>Creates a new client for ChoreographyService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public ChoreographyServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for ChoreographyService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public ChoreographyServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected ChoreographyServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected ChoreographyServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      public virtual global::Elraria.Api.Spot.ListAllMovesResponse ListAllMoves(global::Elraria.Api.Spot.ListAllMovesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListAllMoves(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.Spot.ListAllMovesResponse ListAllMoves(global::Elraria.Api.Spot.ListAllMovesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ListAllMoves, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Spot.ListAllMovesResponse> ListAllMovesAsync(global::Elraria.Api.Spot.ListAllMovesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListAllMovesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Spot.ListAllMovesResponse> ListAllMovesAsync(global::Elraria.Api.Spot.ListAllMovesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ListAllMoves, null, options, request);
      }
      public virtual global::Elraria.Api.Spot.UploadChoreographyResponse UploadChoreography(global::Elraria.Api.Spot.UploadChoreographyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UploadChoreography(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.Spot.UploadChoreographyResponse UploadChoreography(global::Elraria.Api.Spot.UploadChoreographyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_UploadChoreography, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Spot.UploadChoreographyResponse> UploadChoreographyAsync(global::Elraria.Api.Spot.UploadChoreographyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UploadChoreographyAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Spot.UploadChoreographyResponse> UploadChoreographyAsync(global::Elraria.Api.Spot.UploadChoreographyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_UploadChoreography, null, options, request);
      }
      public virtual global::Elraria.Api.Spot.ExecuteChoreographyResponse ExecuteChoreography(global::Elraria.Api.Spot.ExecuteChoreographyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ExecuteChoreography(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.Spot.ExecuteChoreographyResponse ExecuteChoreography(global::Elraria.Api.Spot.ExecuteChoreographyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ExecuteChoreography, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Spot.ExecuteChoreographyResponse> ExecuteChoreographyAsync(global::Elraria.Api.Spot.ExecuteChoreographyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ExecuteChoreographyAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Spot.ExecuteChoreographyResponse> ExecuteChoreographyAsync(global::Elraria.Api.Spot.ExecuteChoreographyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ExecuteChoreography, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override ChoreographyServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new ChoreographyServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(ChoreographyServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_ListAllMoves, serviceImpl.ListAllMoves)
          .AddMethod(__Method_UploadChoreography, serviceImpl.UploadChoreography)
          .AddMethod(__Method_ExecuteChoreography, serviceImpl.ExecuteChoreography).Build();
    }

    /// <summary>Register an implementation of <c>ChoreographyService</c> with the given <c>ServiceBinderBase</c>.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, ChoreographyServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_ListAllMoves, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Spot.ListAllMovesRequest, global::Elraria.Api.Spot.ListAllMovesResponse>(serviceImpl.ListAllMoves));
      serviceBinder.AddMethod(__Method_UploadChoreography, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Spot.UploadChoreographyRequest, global::Elraria.Api.Spot.UploadChoreographyResponse>(serviceImpl.UploadChoreography));
      serviceBinder.AddMethod(__Method_ExecuteChoreography, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Spot.ExecuteChoreographyRequest, global::Elraria.Api.Spot.ExecuteChoreographyResponse>(serviceImpl.ExecuteChoreography));
    }

  }
}
#endregion
