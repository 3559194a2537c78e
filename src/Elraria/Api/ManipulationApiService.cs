#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using System;
using System.Threading;
using System.Threading.Tasks;
using grpc = global::Grpc.Core;

namespace Elraria.Api {
  /// <summary>
  ///V2 version of a grasping/manipulation service interface.
  /// </summary>
  public static class ManipulationApiService
  {
    static readonly string __ServiceName = "elraria.api.ManipulationApiService";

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

    static readonly grpc::Marshaller<global::Elraria.Api.ManipulationApiRequest> __Marshaller_elraria_api_ManipulationApiRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ManipulationApiRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ManipulationApiResponse> __Marshaller_elraria_api_ManipulationApiResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ManipulationApiResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ManipulationApiFeedbackRequest> __Marshaller_elraria_api_ManipulationApiFeedbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ManipulationApiFeedbackRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ManipulationApiFeedbackResponse> __Marshaller_elraria_api_ManipulationApiFeedbackResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ManipulationApiFeedbackResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ApiGraspOverrideRequest> __Marshaller_elraria_api_ApiGraspOverrideRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ApiGraspOverrideRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ApiGraspOverrideResponse> __Marshaller_elraria_api_ApiGraspOverrideResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ApiGraspOverrideResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.ManipulationApiRequest, global::Elraria.Api.ManipulationApiResponse> __Method_ManipulationApi = new grpc::Method<global::Elraria.Api.ManipulationApiRequest, global::Elraria.Api.ManipulationApiResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ManipulationApi",
        __Marshaller_elraria_api_ManipulationApiRequest,
        __Marshaller_elraria_api_ManipulationApiResponse);

    static readonly grpc::Method<global::Elraria.Api.ManipulationApiFeedbackRequest, global::Elraria.Api.ManipulationApiFeedbackResponse> __Method_ManipulationApiFeedback = new grpc::Method<global::Elraria.Api.ManipulationApiFeedbackRequest, global::Elraria.Api.ManipulationApiFeedbackResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ManipulationApiFeedback",
        __Marshaller_elraria_api_ManipulationApiFeedbackRequest,
        __Marshaller_elraria_api_ManipulationApiFeedbackResponse);

    static readonly grpc::Method<global::Elraria.Api.ApiGraspOverrideRequest, global::Elraria.Api.ApiGraspOverrideResponse> __Method_OverrideGrasp = new grpc::Method<global::Elraria.Api.ApiGraspOverrideRequest, global::Elraria.Api.ApiGraspOverrideResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "OverrideGrasp",
        __Marshaller_elraria_api_ApiGraspOverrideRequest,
        __Marshaller_elraria_api_ApiGraspOverrideResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.ManipulationApiServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of ManipulationApiService</summary>
    [grpc::BindServiceMethod(typeof(ManipulationApiService), "BindService")]
    public abstract class ManipulationApiServiceBase
    {
      /// <summary>
      ///V2 version of ManipulationApiRequest
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.ManipulationApiResponse> ManipulationApi(global::Elraria.Api.ManipulationApiRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///V2 version of ManipulationApiFeedbackRequest
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.ManipulationApiFeedbackResponse> ManipulationApiFeedback(global::Elraria.Api.ManipulationApiFeedbackRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///This method overrides the collected data for an already completed grasp.
      ///This can be used to the change the collected annotations after the grasp has already finished.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.ApiGraspOverrideResponse> OverrideGrasp(global::Elraria.Api.ApiGraspOverrideRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for ManipulationApiService</summary>
    public class ManipulationApiServiceClient : grpc::ClientBase<ManipulationApiServiceClient>
    {
      /// <summary>Creates a new client for ManipulationApiService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public ManipulationApiServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for ManipulationApiService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public ManipulationApiServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected ManipulationApiServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected ManipulationApiServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      ///V2 version of ManipulationApiRequest
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ManipulationApiResponse ManipulationApi(global::Elraria.Api.ManipulationApiRequest request, grpc::Metadata headers = null, DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ManipulationApi(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///V2 version of ManipulationApiRequest
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ManipulationApiResponse ManipulationApi(global::Elraria.Api.ManipulationApiRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ManipulationApi, null, options, request);
      }
      /// <summary>
      ///V2 version of ManipulationApiRequest
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ManipulationApiResponse> ManipulationApiAsync(global::Elraria.Api.ManipulationApiRequest request, grpc::Metadata headers = null, DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ManipulationApiAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///V2 version of ManipulationApiRequest
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ManipulationApiResponse> ManipulationApiAsync(global::Elraria.Api.ManipulationApiRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ManipulationApi, null, options, request);
      }
      /// <summary>
      ///V2 version of ManipulationApiFeedbackRequest
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ManipulationApiFeedbackResponse ManipulationApiFeedback(global::Elraria.Api.ManipulationApiFeedbackRequest request, grpc::Metadata headers = null, DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ManipulationApiFeedback(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///V2 version of ManipulationApiFeedbackRequest
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ManipulationApiFeedbackResponse ManipulationApiFeedback(global::Elraria.Api.ManipulationApiFeedbackRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ManipulationApiFeedback, null, options, request);
      }
      /// <summary>
      ///V2 version of ManipulationApiFeedbackRequest
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ManipulationApiFeedbackResponse> ManipulationApiFeedbackAsync(global::Elraria.Api.ManipulationApiFeedbackRequest request, grpc::Metadata headers = null, DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ManipulationApiFeedbackAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///V2 version of ManipulationApiFeedbackRequest
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ManipulationApiFeedbackResponse> ManipulationApiFeedbackAsync(global::Elraria.Api.ManipulationApiFeedbackRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ManipulationApiFeedback, null, options, request);
      }
      /// <summary>
      ///This method overrides the collected data for an already completed grasp.
      ///This can be used to the change the collected annotations after the grasp has already finished.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ApiGraspOverrideResponse OverrideGrasp(global::Elraria.Api.ApiGraspOverrideRequest request, grpc::Metadata headers = null, DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return OverrideGrasp(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///This method overrides the collected data for an already completed grasp.
      ///This can be used to the change the collected annotations after the grasp has already finished.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ApiGraspOverrideResponse OverrideGrasp(global::Elraria.Api.ApiGraspOverrideRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_OverrideGrasp, null, options, request);
      }
      /// <summary>
      ///This method overrides the collected data for an already completed grasp.
      ///This can be used to the change the collected annotations after the grasp has already finished.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ApiGraspOverrideResponse> OverrideGraspAsync(global::Elraria.Api.ApiGraspOverrideRequest request, grpc::Metadata headers = null, DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return OverrideGraspAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///This method overrides the collected data for an already completed grasp.
      ///This can be used to the change the collected annotations after the grasp has already finished.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ApiGraspOverrideResponse> OverrideGraspAsync(global::Elraria.Api.ApiGraspOverrideRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_OverrideGrasp, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override ManipulationApiServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new ManipulationApiServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(ManipulationApiServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_ManipulationApi, serviceImpl.ManipulationApi)
          .AddMethod(__Method_ManipulationApiFeedback, serviceImpl.ManipulationApiFeedback)
          .AddMethod(__Method_OverrideGrasp, serviceImpl.OverrideGrasp).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, ManipulationApiServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_ManipulationApi, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.ManipulationApiRequest, global::Elraria.Api.ManipulationApiResponse>(serviceImpl.ManipulationApi));
      serviceBinder.AddMethod(__Method_ManipulationApiFeedback, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.ManipulationApiFeedbackRequest, global::Elraria.Api.ManipulationApiFeedbackResponse>(serviceImpl.ManipulationApiFeedback));
      serviceBinder.AddMethod(__Method_OverrideGrasp, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.ApiGraspOverrideRequest, global::Elraria.Api.ApiGraspOverrideResponse>(serviceImpl.OverrideGrasp));
    }
  }
}
#endregion
